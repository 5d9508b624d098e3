using System;
using Grasshopper.Kernel;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Represents grasshopper component ggMorphToIFCBuildingElementProxy
    /// </summary>
    public class ggMorphToIFCBuildingElementProxy : ggGHComp
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public ggMorphToIFCBuildingElementProxy()
            : base("Morph to IFC Building Element Proxy", "morphBEP",
          "Morph Ifc Object To IFC Building Element Proxy",
          Constants.GGGH_MAINTAB, "Create IFC") { this.Hidden = true; }

        /// <summary>
        /// Exposure Level
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        /// <summary>
        /// Register input params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input 1 is registered but never read in SolveInstance.
            pManager.AddGeometryParameter("BuildingElement(ID)", "BuildingElement(ID)", "BuildingElement(ID)", GH_ParamAccess.item);
            pManager.AddGenericParameter("其の他建築物要素の型", "CurtainWall", "其の他建築物要素の型", GH_ParamAccess.item);
            // user defined elements
            pManager.AddGenericParameter("要素共通項目値", "式", "要素共通項目値(optional)", GH_ParamAccess.item);
            pManager.AddGeometryParameter("本体履歴", "GH", "本体履歴(optional)", GH_ParamAccess.item);
            // Inputs 1 to 3 are optional, yet SolveInstance never reads them, so only input 0
            // changes the result.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Register output params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Ifc Building Element Proxy(ID)", "IfcBuildingElementProxy(ID)", "Ifc Walls", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCBuildingElement ghIFCBuildingElement = null;
            if (!DA.GetData(0, ref ghIFCBuildingElement)) return;
            // A new IfcBuildingElementProxy is built from the input element, of any building
            // element type.
            IfcBuildingElementProxy ifcBuildingElementProxy = new IfcBuildingElementProxy((IfcBuildingElement)ghIFCBuildingElement.Value);
            ifcBuildingElementProxy.TypeRelation = null;
            // The type link is cleared and the owner history marked MODIFIED on the new proxy.
            ifcBuildingElementProxy.OwnerHistoryIndex = ifcBuildingElementProxy.Model.GetOwnerHistory(IfcChangeActionEnum.MODIFIED).Id;
            ifcBuildingElementProxy.StepId = ghIFCBuildingElement.Value.Id;
            // Registering under the same ID replaces any earlier entry in the shared lookup.
            GHConstants.ifcModel.Entities[ifcBuildingElementProxy.ID] = ifcBuildingElementProxy;
            DA.SetData(0, new GH_IFCBuildingElement(ifcBuildingElementProxy));
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This GUID identifies the component in saved definitions and must stay fixed.
            get { return new Guid("b360ac20-1797-4436-ab84-c1744db8c074"); }
        }

        /// <summary>
        /// Gets the icon
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.ggMorphToIFC;
            }
        }
    }
}
