/*
 * Grasshopper component that builds a fire suppression terminal element from a representation
 * item, a placement, an optional name and an optional predefined type. It outputs the result
 * wrapped as a GH_IFCElement. SolveInstance outputs nothing unless both the representation (input
 * 0) and the placement (input 2) arrive. The name falls back to an empty string and the type to a
 * default-constructed value. The base component supplies the element's Guid and receives, through
 * setData, the entity id list handed to the element's constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCFireSuppressionTerminalElement : ggGuidComp
    {
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        public ggCreateIFCFireSuppressionTerminalElement()
            : base(DALSALIO.IFC.Language.prireVikEntityCategory.IfcPrefix + DALSALIO.IFC.Language.prireVikEntityName.IfcFireSuppressionTerminal + "Element",
                DALSALIO.IFC.Language.prireVikEntityMarker.IfcFireSuppressionTerminal,
                DALSALIO.IFC.Language.prireVikEntityDescription.IfcFireSuppressionTerminal,
                DALSALIO.IFC.Language.prireVikEntityCategory.IfcKernel, DALSALIO.IFC.Language.prireVikEntityCategory.IfcPanel + DALSALIO.IFC.Language.prireVikEntitySubCategory.IfcCreateElement)
        {
            // Setting Hidden turns off this component's canvas preview by default.
            this.Hidden = true;
        }
        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar tabs.
            get { return GH_Exposure.hidden; }
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input order matters because SolveInstance reads by index: 0 representation, 1 name,
            // 2 placement, 3 predefined type.
            int Representation = pManager.AddGeometryParameter(DALSALIO.IFC.Language.prireVikTarget.IfcRepresentation, DALSALIO.IFC.Language.ggIFCtTargetDescription.IfcRepresentation, DALSALIO.IFC.Language.prireVikCommentary.IfcRepresentation, GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "Guid", GH_ParamAccess.item);//Optional
            pManager.AddGeometryParameter("Placement", "Place", "Placement", GH_ParamAccess.item);
            // The type input uses the custom parameter so its value can be picked from the
            // right-click menu; no persistent default is stored in it here.
            ParamIfcFireSuppressionTerminalType iFCFireSuppressionTerminalType = new ParamIfcFireSuppressionTerminalType();
            pManager.AddParameter(iFCFireSuppressionTerminalType, DALSALIO.IFC.Language.prireVikTarget.IfcFireSuppressionTerminal + "Type", DALSALIO.IFC.Language.prireVikTarget.IfcFireSuppressionTerminal + "Type", DALSALIO.IFC.Language.prireVikTarget.IfcFireSuppressionTerminal + "Type", GH_ParamAccess.item);
            // Only the name and the type may be left empty; the representation and placement stay
            // required, matching the checks in SolveInstance.
            pManager[1].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // All three labels are the same concatenation of the IfcClass and IfcElement strings.
            pManager.AddGeometryParameter(DALSALIO.IFC.Language.prireVikEntityName.IfcClass+DALSALIO.IFC.Language.prireVikEntityName.IfcElement, DALSALIO.IFC.Language.prireVikEntityName.IfcClass + DALSALIO.IFC.Language.prireVikEntityName.IfcElement, DALSALIO.IFC.Language.prireVikEntityName.IfcClass + DALSALIO.IFC.Language.prireVikEntityName.IfcElement, GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters 
        /// and to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCRepresentationItem Representation = null;
            // Without a representation, nothing is output for this iteration.
            if (DA.GetData(0, ref Representation))
            {
                // Preset to an empty string so that an unconnected Name input still gives the
                // element a name value.
                GH_String name = new GH_String("");
                DA.GetData(1, ref name);
                GH_IFCSpatialStructureElement Placement = null;
                if (DA.GetData(2, ref Placement))
                {
                    // The default-constructed type is what remains when the optional input
                    // supplies nothing.
                    GH_IFCFireSuppressionTerminalType PT = new GH_IFCFireSuppressionTerminalType();
                    DA.GetData(3, ref PT);
                    List<int> entityIds = new List<int>();
                    // The placement is cast to IfcProduct and passed first, then null, then the
                    // representation, then entityIds for the constructor to use.
                    DALSALIO.IFC.IfcFireSuppressionTerminal terminal = new DALSALIO.IFC.IfcFireSuppressionTerminal((DALSALIO.IFC.IfcProduct)((DALSALIO.IFC.IfcSpatialStructureElement)Placement.Value),null, (DALSALIO.IFC.IfcRepresentationItem)Representation.Value, entityIds);
                    // getGuid receives an empty string here; this component has no Guid text
                    // input.
                    terminal.Guid = getGuid("");
                    terminal.Name = name.Value;
                    terminal.PredefinedType = PT.Value;
                    GH_IFCElement element = new GH_IFCElement(terminal);
                    // entityIds reaches setData only after the element is built, so whatever the
                    // constructor put into it is included.
                    setData(entityIds);
                    DA.SetData(0, element);
                }
            }
        }

        /// <summary>
        /// Saved files identify this component by this value, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("7e024ccf-46c6-4c3a-96fa-914e17b22f07"); }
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
