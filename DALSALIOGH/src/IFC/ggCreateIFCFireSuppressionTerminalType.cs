/*
 * Grasshopper component that builds a fire suppression terminal type in the shared model
 * GHConstants.ifcModel and outputs it wrapped as a GH_IFCTypeProduct. SolveInstance works in
 * nested steps. A predefined type (input 0) and a representation map (input 1) must both arrive,
 * and the material is optional. Output appears only when both the Guid text and the Name are read.
 * The Guid text goes to the base component's getGuid, and the entity id list given to the type's
 * constructor is passed on to setData afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCFireSuppressionTerminalType : ggGuidComp
    {
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        public ggCreateIFCFireSuppressionTerminalType()
            : base(DALSALIO.IFC.Language.prireVikEntityCategory.IfcPrefix + DALSALIO.IFC.Language.prireVikEntityName.IfcFireSuppressionTerminal + "Type",
                DALSALIO.IFC.Language.prireVikEntityMarker.IfcFireSuppressionTerminal,
                DALSALIO.IFC.Language.prireVikEntityName.IfcTypeProduct + DALSALIO.IFC.Language.prireVikEntityName.IfcFireSuppressionTerminal + "Type",
                DALSALIO.IFC.Language.prireVikEntityCategory.IfcKernel, DALSALIO.IFC.Language.prireVikEntityCategory.IfcPanel + DALSALIO.IFC.Language.prireVikEntitySubCategory.IfcCreateElement)
        {
            // Setting Hidden turns off this component's canvas preview by default.
            this.Hidden = true;
        }
        public override GH_Exposure Exposure
        {
            // Quarternary exposure places the component in the fourth toolbar group of its panel.
            get { return GH_Exposure.quarternary; }
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            ParamIfcFireSuppressionTerminalType iFCFireSuppressionTerminalType = new ParamIfcFireSuppressionTerminalType();
            // A default-constructed value is stored in the parameter. Input 0 then yields a value
            // with nothing wired, and the menu has exactly one value to preselect.
            iFCFireSuppressionTerminalType.PersistentData.Append(new GH_IFCFireSuppressionTerminalType());
            int IFCFireSuppressionTerminalType = pManager.AddParameter(iFCFireSuppressionTerminalType, DALSALIO.IFC.Language.prireVikTarget.IfcTypeProduct + DALSALIO.IFC.Language.prireVikTarget.PredefinedType, DALSALIO.IFC.Language.prireVikTarget.IfcFireSuppressionTerminal + "Type", DALSALIO.IFC.Language.prireVikTarget.IfcTypeProduct + DALSALIO.IFC.Language.prireVikTarget.IfcFireSuppressionTerminal + "Type", GH_ParamAccess.item);
            // Representation map and material use generic parameters; SolveInstance expects them
            // to carry GH_IFCRepresentationMap and GH_IFCMaterial values.
            int RepresentationMaps = pManager.AddGenericParameter(DALSALIO.IFC.Language.prireVikTarget.IfcRepresentation, DALSALIO.IFC.Language.ggIFCtTargetDescription.IfcRepresentation, DALSALIO.IFC.Language.prireVikCommentary.IfcRepresentation, GH_ParamAccess.item);
            int MaterialSelect = pManager.AddGenericParameter(DALSALIO.IFC.Language.prireVikMaterialTarget.IfcMaterial, DALSALIO.IFC.Language.prireVikMaterialTargetDescription.IfcMaterialTarget, DALSALIO.IFC.Language.prireVikMaterialTarget.IfcMaterial, GH_ParamAccess.item);
            // Guid, Description, Tag and Type carry an empty-string default, so they read
            // successfully when unwired; Name has no default and must be supplied.
            pManager.AddTextParameter("Guid", "Guid", "Guid", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "Tag", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Type", "Type", "Type", GH_ParamAccess.item, "");

            // Indices 2, 3, 5, 6 and 7 are optional, so Name (4) and the representation map (1)
            // stay required; input 0 is not optional but has its own stored default.
            pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional= true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(DALSALIO.IFC.Language.prireVikGoal.IfcTypeProduct, DALSALIO.IFC.Language.prireVikGoal.IfcTypeProduct, "IfcFireSuppressionTerminalType", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters 
        /// and to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCFireSuppressionTerminalType PredefinedType = new GH_IFCFireSuppressionTerminalType();
            // If no predefined type arrives, nothing is output.
            if (DA.GetData(0, ref PredefinedType))
            {
                GH_IFCRepresentationMap RepresentationMaps = null;
                // A missing representation map also ends the solve with no output.
                if (DA.GetData(1, ref RepresentationMaps))
                {
                    GH_IFCMaterial gHMaterial = null;
                    DALSALIO.IFC.IfcMaterial material = null;
                    // material stays null when nothing is connected, and that null is what
                    // MaterialSelect receives.
                    if (DA.GetData(2, ref gHMaterial))
                        material = (IfcMaterial)gHMaterial.Value;
                    string Guid = "";
                    string Name = "";
                    string Description = "";
                    string Tag = "";
                    string Type = "";
                    
                    // Output is produced when a Name is supplied; input 3 gives the Guid text.
                    if (DA.GetData(3, ref Guid) && DA.GetData(4, ref Name))
                    {
                        // Description, Tag and Type keep their empty-string starting values if
                        // reading fails.
                        DA.GetData(5, ref Description);
                        DA.GetData(6, ref Tag);
                        DA.GetData(7, ref Type);
                        List<int> entityIds = new List<int>();
                        // The type is created in the shared model with Name and the enum value
                        // from input 0; entityIds is passed in for the constructor to use.
                        DALSALIO.IFC.IfcFireSuppressionTerminalType terminalType = new DALSALIO.IFC.IfcFireSuppressionTerminalType(GHConstants.ifcModel, Name, PredefinedType.Value, entityIds);
                        // Unlike the element component, getGuid here receives the user's Guid
                        // text, which is an empty string when the input is left at its default.
                        terminalType.Guid = getGuid(Guid);
                        terminalType.Description = Description;
                        terminalType.Tag = Tag;
                        terminalType.ElementType = Type;
                        terminalType.MaterialSelect = material;
                        // The single representation map is wrapped in a new one-item list assigned
                        // to RepresentationMaps.
                        terminalType.RepresentationMaps = new List<IfcRepresentationMap>() { (IfcRepresentationMap)RepresentationMaps.Value };
                        GH_IFCTypeProduct IFCFireSuppressionTerminalTypeGoal = new GH_IFCTypeProduct(terminalType);
                        // entityIds goes to setData only after construction, so it carries
                        // whatever the constructor added.
                        setData(entityIds);
                        DA.SetData(0, IFCFireSuppressionTerminalTypeGoal);
                    }
                }
            }
        }

        /// <summary>
        /// Saved files refer to the component by this value, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("42f0ada8-b58f-40a1-865e-06f26103c373"); }
        }
        
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._4;
            }
        }
    }
}
