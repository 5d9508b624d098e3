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
    /// <summary>
    /// Component that creates an air terminal element from a representation, a spatial placement,
    /// an optional name and an optional air terminal type.
    /// </summary>
    public class ggCreateIFCAirTerminalElement : ggGuidComp
    {
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        public ggCreateIFCAirTerminalElement()
            : base(DALSALIO.IFC.Language.prireVikEntityCategory.IfcPrefix + DALSALIO.IFC.Language.prireVikEntityName.IfcAirTerminal,
                DALSALIO.IFC.Language.prireVikEntityMarker.IfcAirTerminal,
                DALSALIO.IFC.Language.prireVikEntityDescription.IfcAirTerminal,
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
            ParamIfcAirTerminalType iFCAirTerminalType = new ParamIfcAirTerminalType();
            pManager.AddParameter(iFCAirTerminalType, "AirTerminalType", "AirTerm", "AirTerminalType", GH_ParamAccess.item);
            // Name (1) and type (3) are optional. Representation (0) and placement (2) are
            // required, because solving stops without them.
            pManager[1].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcAirTerminal", "AirTermElem", "IfcAirTerminal", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters 
        /// and to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base solve runs first, before any inputs are read.
            base.SolveInstance(DA);
            GH_IFCRepresentationItem Representation = null;
            // With no representation nothing further is read and no output is set.
            if (DA.GetData(0, ref Representation))
            {
                // The name defaults to an empty string when input 1 is not connected.
                GH_String Name = new GH_String("");
                DA.GetData(1, ref Name);
                GH_IFCSpatialStructureElement Placement = null;
                // With no placement no element is created.
                if (DA.GetData(2, ref Placement))
                {
                    // When input 3 is empty the type stays default-constructed.
                    GH_IFCAirTerminalType PT = new GH_IFCAirTerminalType();
                    DA.GetData(3, ref PT);
                    List<int> entityIds = new List<int>();
                    // The constructor takes the placement, null, the representation and the entityIds
                    // list, which is handed on to setData afterwards.
                    DALSALIO.IFC.IfcAirTerminal IAT = new DALSALIO.IFC.IfcAirTerminal((DALSALIO.IFC.IfcSpatialStructureElement)Placement.Value, null, (DALSALIO.IFC.IfcRepresentationItem)Representation.Value, entityIds);
                    // An empty string is passed to getGuid here, because this component has no
                    // Guid input.
                    IAT.Guid = base.getGuid("");
                    IAT.Name = Name.Value;
                    IAT.PredefinedType = PT.Value;
                    GH_IFCElement element = new GH_IFCElement(IAT);
                    // entityIds is passed on only after the element is built, once the constructor has
                    // had the chance to fill it.
                    base.setData(entityIds);
                    DA.SetData(0, element);
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("5a7d8f26-7353-45cd-bea9-d34419138a9a"); }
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
