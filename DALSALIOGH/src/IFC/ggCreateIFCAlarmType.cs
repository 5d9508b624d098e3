/*
 * Creates an IFC alarm type object from a predefined alarm type, one representation map, an
 * optional material and text attributes, and emits it wrapped as a Grasshopper type product. The
 * alarm type input has a default persistent value, while the representation map and the name have
 * to be provided. When any of those three reads fails, the solve ends with no output. Optional
 * text defaults to empty and an absent material leaves MaterialSelect null. After construction,
 * the indices list that was passed to the IfcAlarmType constructor goes to setData.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

using DALSALIO.Forms;
using DALSALIO.IFC;

using Dai = Grasshopper.Instances.DocumentEditor;
using Dialog = Rhino.UI.Dialogs;
using Mole = Rhino.RhinoDoc;

using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCAlarmType : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCAlarmType class.
        /// </summary>
        public ggCreateIFCAlarmType()
          : base(Strings.GUID_PREFIX + "ggCreateIFCAlarmType", "ggCreateIFCAlarmType", "ggCreateIFCAlarmType", Strings.CATEGORY_NAME, Strings.SUBCATEGORY_NAME_GENERIC + Strings.SUBCATEGORY_NAME_BUILTELEMENTS)
        {
            // Setting Hidden disables the viewport preview for this component.
            Hidden = true;
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            var ifcAlarmType = new ParamIfcAlarmType();
            // Seeding a default alarm type as persistent data lets input 0 produce a value without
            // a connected source.
            ifcAlarmType.PersistentData.Append(new GH_IFCAlarmType());
            pManager.AddParameter(ifcAlarmType, "AlarmType", "T", "IfcAlarmType", GH_ParamAccess.item);

            pManager.AddGenericParameter("RepresentationMap", "RM", "IfcRepresentationMap", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "Mt", "IfcMaterial(Layer, LayerSet, ProfileDef)", GH_ParamAccess.item);
            
            pManager.AddTextParameter("GlobalId", "Id", "IfcGlobalId", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "n", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "d", "IfcText", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Predefined Type", "pT", "IfcLabel", GH_ParamAccess.item, "");

            // Material, GlobalId, description, tag and element type (indices 2, 3, 5, 6, 7) are
            // optional. The type, the map and the name (0, 1, 4) are not, and the name input has
            // no default to fall back on.
            pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("AlarmType", "T", "IfcAlarmType", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCAlarmType tIfcAlarmType = new GH_IFCAlarmType();
            bool tSuccess = DA.GetData(0, ref tIfcAlarmType);
            if (!tSuccess) return;

            GH_IFCRepresentationMap ghRprsMap = null;
            bool hasRprsMap = DA.GetData(1, ref ghRprsMap);
            if (!hasRprsMap) return;

            GH_IFCMaterial ghMtrl = null;
            IfcMaterial mtrl = null;
            // A null mtrl results when no material arrives, and that null is assigned to
            // MaterialSelect below.
            if (DA.GetData(2, ref ghMtrl)) mtrl = (IfcMaterial)ghMtrl.Value;

            string aGuid = ""; string gName = ""; string gDescr = ""; string gTag = ""; string gPreType = "";
            DA.GetData(3, ref aGuid);
            // Name is the only text input read with a check: without it the method returns and the
            // output stays unset.
            if (!DA.GetData(4,ref gName)) return;
            DA.GetData(5,ref gDescr);
            DA.GetData(6,ref gTag);
            DA.GetData(7, ref gPreType);

            List<int> indices = new List<int>();
            // The representation map is placed in a fresh list holding just that one map, and
            // getGuid is called with the GlobalId text, which defaults to empty.
            var _IfcTypeProduct = new IfcAlarmType(GHConstants.ifcModel, gName, tIfcAlarmType.Value,indices)
            {
                Guid = getGuid(aGuid),
                Description = gDescr,
                Tag = gTag,
                ElementType = gPreType,
                MaterialSelect = mtrl,
                RepresentationMaps = new List<IfcRepresentationMap>() { (IfcRepresentationMap)ghRprsMap.Value }
            };

            var ifcTypeProduct = new GH_IFCTypeProduct(_IfcTypeProduct);
            // The indices list shared with the constructor is handed to setData before the wrapped
            // result is set as output.
            setData(indices);
            DA.SetData(0, ifcTypeProduct);
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.Iobj_AlarmType_24; }
        }
        public override Guid ComponentGuid
        {
            // Grasshopper matches this fixed value against saved documents, so altering it breaks
            // files that already use the component.
            get { return new Guid("8108b206-435c-419c-922d-d6db8eccade9"); }
        }
    }
}
