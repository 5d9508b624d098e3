/*
 * Builds an IFC actuator type object from a predefined actuator type, one representation map, an
 * optional material and several text attributes, then outputs it wrapped for Grasshopper. The type
 * input carries a default persistent value so it works unconnected, but the representation map and
 * the name must be supplied. If reading the type, the map or the name fails, SolveInstance returns
 * before any output is set. Missing optional text stays empty and a missing material stays null.
 * The indices list given to the IfcActuatorType constructor is passed to setData afterwards.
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
    public class ggCreateIFCActuatorType : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCActuatorType class.
        /// </summary>
        public ggCreateIFCActuatorType()
          : base(Strings.GUID_PREFIX + "ggCreateIFCActuatorType", "ggCreateIFCActuatorType", "ggCreateIFCActuatorType", Strings.CATEGORY_NAME, Strings.SUBCATEGORY_NAME_GENERIC + Strings.SUBCATEGORY_NAME_BUILTELEMENTS)
        {
            // Hidden turns off this component's geometry preview in the Rhino viewport.
            Hidden = true;
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            var ifcActuatorType = new ParamIfcActuatorType();
            // A default-constructed value is stored as persistent data so input 0 yields a value
            // even with no wire connected.
            ifcActuatorType.PersistentData.Append(new GH_IFCActuatorType());
            pManager.AddParameter(ifcActuatorType, "ActuatorType", "T", "IfcActuatorType", GH_ParamAccess.item);

            pManager.AddGenericParameter("RepresentationMap", "RM", "IfcRepresentationMap", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcMaterial(Layer, LayerSet, ProfileDef)", "Mt", "IfcMaterial(Layer, LayerSet, ProfileDef)", GH_ParamAccess.item);

            pManager.AddTextParameter("GlobalId", "Id", "IfcGlobalId", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "n", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "d", "IfcText", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Predefined Type", "pT", "IfcLabel", GH_ParamAccess.item, "");

            // Inputs 2, 3, 5, 6 and 7 (material, GlobalId, description, tag, element type) may be
            // left empty. Inputs 0, 1 and 4 are required, and because the name has no default
            // value, a missing name stops the solve.
            pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("ActuatorType", "T", "IfcActuatorType", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCActuatorType tIfcActuatorType = new GH_IFCActuatorType();
            bool tSuccess = DA.GetData(0, ref tIfcActuatorType);
            if (!tSuccess) return;

            GH_IFCRepresentationMap ghRprsMap = null;
            bool hasRprsMap = DA.GetData(1, ref ghRprsMap);
            if (!hasRprsMap) return;

            GH_IFCMaterial ghMtrl = null;
            IfcMaterial mtrl = null;
            // The material is cast only when one was read; otherwise mtrl stays null and
            // MaterialSelect is set to null.
            if (DA.GetData(2, ref ghMtrl)) mtrl = (IfcMaterial)ghMtrl.Value;

            // Empty-string starting values keep the optional text fields defined when their inputs
            // give nothing.
            string aGuid = ""; string gName = ""; string gDescr = ""; string gTag = ""; string gPreType = "";
            DA.GetData(3, ref aGuid);
            if (!DA.GetData(4, ref gName)) return;
            DA.GetData(5, ref gDescr);
            DA.GetData(6, ref gTag);
            DA.GetData(7, ref gPreType);

            List<int> indices = new List<int>();
            // The single representation map is wrapped in a new one-element list, and getGuid
            // receives the GlobalId text, which is empty unless supplied.
            var _IfcTypeProduct = new IfcActuatorType(GHConstants.ifcModel, gName, tIfcActuatorType.Value,indices)
            {
                Guid = getGuid(aGuid),
                Description = gDescr,
                Tag = gTag,
                ElementType = gPreType,
                RepresentationMaps = new List<IfcRepresentationMap>() { (IfcRepresentationMap)ghRprsMap.Value },
                MaterialSelect = mtrl
            };

            var ifcTypeProduct = new GH_IFCTypeProduct(_IfcTypeProduct);
            // setData receives the same indices list that was handed to the constructor, and it is
            // called before the output is written.
            setData(indices);
            DA.SetData(0, ifcTypeProduct);
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.Iobj_ActuatorType_24; }
        }
        public override Guid ComponentGuid
        {
            // Fixed identity Grasshopper uses to match this component in saved documents, so
            // changing it stops existing files from finding it.
            get { return new Guid("46f25bf2-2782-12ae-ce47-7ad152efdc42"); }
        }
    }
}
