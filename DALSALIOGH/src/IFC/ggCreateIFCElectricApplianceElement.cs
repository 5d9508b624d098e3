using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Component that creates an electric appliance element from a representation, a spatial
    /// placement, an optional name and an optional appliance type.
    /// </summary>
    public class ggCreateIFCElectricApplianceElement : ggGuidComp
    {
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        public ggCreateIFCElectricApplianceElement()
            : base(DALSALIO.IFC.Language.prireVikEntityCategory.IfcPrefix + DALSALIO.IFC.Language.prireVikEntityName.IfcElectricAppliance,
                DALSALIO.IFC.Language.prireVikEntityMarker.IfcElectricAppliance,
                DALSALIO.IFC.Language.prireVikEntityDescription.IfcElectricAppliance,
                DALSALIO.IFC.Language.prireVikEntityCategory.IfcKernel, DALSALIO.IFC.Language.prireVikEntityCategory.IfcPanel + DALSALIO.IFC.Language.prireVikEntitySubCategory.IfcCreateElement)
        {
            this.Hidden = true;
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quarternary; }
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            int Representation = pManager.AddGeometryParameter(DALSALIO.IFC.Language.prireVikTarget.IfcRepresentation, DALSALIO.IFC.Language.ggIFCtTargetDescription.IfcRepresentation, DALSALIO.IFC.Language.prireVikCommentary.IfcRepresentation, GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "Element", GH_ParamAccess.item);//Optional
            pManager.AddGeometryParameter("Placement", "Place", "Placement", GH_ParamAccess.item);
            ParamIfcElectricApplianceType iFCElectricApplianceType = new ParamIfcElectricApplianceType();
            pManager.AddParameter(iFCElectricApplianceType, "IfcElectricApplianceType", "IfcElectApp", "IfcElectricApplianceType", GH_ParamAccess.item);
            // Name (1) and type (3) are optional. Representation (0) and placement (2) must be
            // present or no output is set.
            pManager[1].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcElectricAppliance", "IfcElectApp", "IfcElectricAppliance", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters 
        /// and to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base solve runs before any inputs are read.
            base.SolveInstance(DA);
            GH_IFCRepresentationItem Representation = null;
            // Without a representation the method returns with no output.
            if (DA.GetData(0, ref Representation))
            {
                // The name is read as a plain string and stays empty when input 1 is not
                // connected.
                string Name = "";
                DA.GetData(1, ref Name);
                GH_IFCSpatialStructureElement Placement = null;
                // Without a placement no element is built.
                if (DA.GetData(2, ref Placement))
                {
                    // When input 3 is empty the type stays default-constructed.
                    GH_IFCElectricApplianceType PT = new GH_IFCElectricApplianceType();
                    DA.GetData(3, ref PT);
                    List<int> entityIds = new List<int>();
                    // The argument order differs from the air terminal constructor: here the
                    // representation comes second and null third.
                    DALSALIO.IFC.IfcElectricAppliance appliance = new DALSALIO.IFC.IfcElectricAppliance((DALSALIO.IFC.IfcSpatialStructureElement)Placement.Value, (DALSALIO.IFC.IfcRepresentationItem)Representation.Value, null, entityIds);
                    // An empty string is passed to getGuid, because this component has no Guid
                    // input.
                    appliance.Guid = base.getGuid("");
                    appliance.Name = Name;
                    appliance.PredefinedType = PT.Value;
                    GH_IFCElement element = new GH_IFCElement(appliance);
                    // entityIds is forwarded only after construction, once the element constructor may
                    // have filled it.
                    base.setData(entityIds);
                    DA.SetData(0, element);
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("2dff2540-cf8b-4a87-b851-a37b3b80909f"); }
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
