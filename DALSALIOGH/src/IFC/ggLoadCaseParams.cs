/*
 * Reads five settings, four text values and one gravity vector, and packs them into one
 * LoadCaseParams, wrapped as a GH_IFCLoadCaseParams. Each input falls back to an empty string or a
 * zero vector, so a value is always produced. No state is kept between solves. Unlike the load
 * case component, it derives straight from GH_Component and reports no entity ids. The load case
 * component takes description, object type and owner history from this value; when its Params
 * input is empty it builds its own settings instead.
 */
using System;

using System.ServiceModel;
using System.ServiceModel.Dispatcher;

using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Collects optional load case settings into one LoadCaseParams value for the Params input of
    /// the load case component.
    /// </summary>
    public class ggLoadCaseParams : Grasshopper.Kernel.GH_Component
    {
        public ggLoadCaseParams() : base(ParamIFCComponent.CategoryName + "ggLoadCaseParams", "ggLoadCaseParams", "LoadCaseParams", ParamIFCComponent.CategoryName, ParamIFCComponent.ComptsSubCategoryName)
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.septenary;

        public override void ClearData()
        {
            base.ClearData();
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each text input carries an empty-string default, matching the fallbacks set in
            // SolveInstance.
            pManager.AddTextParameter("Name", "Name", "Name Input is an IfcLabel which the name identifies", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "Description", "GUID", GH_ParamAccess.item, "");
            pManager.AddTextParameter("OwnerHistory.IId", "OwnerHistory.IId", "OwnerHistory.IId", GH_ParamAccess.item, "");
            pManager.AddTextParameter("OwnerHistory.Guid", "OwnerHistory.Guid", "OwnerHistory.Guid", GH_ParamAccess.item, "");
            pManager.AddVectorParameter("Gravity", "Gravity", "Gravity Vector 3D", GH_ParamAccess.item, new Vector3d(0.0, 0.0, 0.0));
            // Every input is optional, so this component gives a result even with nothing
            // connected.
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional= pManager[3].Optional = pManager[4].Optional =  true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("LoadCaseParams", "LoadCaseParams", "LoadCaseParams", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each holder starts as an empty string, and GetData replaces it only when the input
            // yields a value, so an empty input passes "" on.
            GH_String name = new GH_String("");
            GH_String description = new GH_String("");
            GH_String OwnerHistoryId = new GH_String("");
            GH_String OwnerHistoryGuid = new GH_String("");

            DA.GetData(0, ref name);
            DA.GetData(1, ref description);
            DA.GetData(2, ref OwnerHistoryId);
            DA.GetData(3, ref OwnerHistoryGuid);
            // A zero gravity vector is used when none is given.
            GH_Vector vec = new GH_Vector(new Vector3d(0.0, 0.0, 0.0));
            DA.GetData(4, ref vec);
            // The arguments go to the LoadCaseParams constructor in input order: name,
            // description, owner history id, owner history GUID, then the gravity vector.
            DA.SetData(0, (new GH_IFCLoadCaseParams(new LoadCaseParams(name.Value,description.Value,OwnerHistoryId.Value, OwnerHistoryGuid.Value, vec.Value))));
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("8e663adf-ebc2-45ff-882a-80b946d95ef6"); }
        }
        protected override System.Drawing.Bitmap Icon => Properties.Resources.StructuralLoadCase;
    }
}
