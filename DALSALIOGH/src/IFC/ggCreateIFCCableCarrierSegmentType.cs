/*
 * Builds an IFC cable carrier segment type from a segment-type integer, a material and text
 * fields, and outputs it as Grasshopper goo. SolveInstance reads inputs by the indices
 * RegisterInputParams sets, so the two must change together. A single material profile is wrapped
 * in a new profile set named after the type, while a given profile set is used as is. Every
 * constructor appends to one shared entityLabels list, which setData receives before the output is
 * set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;
using Rhino;

using DALSALIO.IFC;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Rhino.DocObjects;
using Grasshopper.Kernel.Data;
using Rhino.FileIO;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCableCarrierSegmentType : ggGuidComp
    {
        public override GH_Exposure Exposure => GH_Exposure.tertiary;
        public ggCreateIFCCableCarrierSegmentType()
            : base(Ds.ggFLOW, Cs.gwi, Ds.gej, Cs.tg, "Type") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            string[] types = Enum.GetNames(typeof(IfcCableCarrierSegmentTypeEnum));
            // The integer input defaults to CABLELADDERSEGMENT, and its description and value list
            // are built from the enum names, so they follow the enum's members.
            pManager.AddIntegerParameter(Ms.hwh, Es.hwl, "Segment Type" + ggGHBasic.enumList(types), GH_ParamAccess.item, (int)IfcCableCarrierSegmentTypeEnum.CABLELADDERSEGMENT); ggGHBasic.enumItemList(pManager[0] as Param_Integer, types);
            pManager.AddGenericParameter("Material", Ps.hrd, "Material", GH_ParamAccess.item);
            pManager.AddTextParameter(Ms.hwh, Es.hwl, Ms.hwg, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ms.hwj, Es.hwl, Ms.hwj, GH_ParamAccess.item);
            pManager.AddTextParameter(Fs.jka, Fs.jgh, Fs.jbi, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ns.hqv, Ms.hwj, Ns.hqv, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ms.hwk, Es.jgi, Es.hci, GH_ParamAccess.item, string.Empty);
            // Material is marked optional, yet SolveInstance returns with no output when it is
            // missing; name, at index 3, has no default and no optional flag, so it must be
            // supplied.
            pManager[1].Optional = pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true; 
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGenericParameter("Type", "Type", "Type", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            int st = 0;
            // This value is kept only when input 0 yields no data.
            IfcCableCarrierSegmentTypeEnum cmt = IfcCableCarrierSegmentTypeEnum.CABLELADDERSEGMENT;
            if (DA.GetData<int>(0, ref st))
                try {
                    cmt = (IfcCableCarrierSegmentTypeEnum)st;
                } catch (Exception) { }
            IfcMaterialProfileSet ss = null;
            IGH_Goo goo = null;
            if (!DA.GetData<IGH_Goo>(1, ref goo)) return;
            string guid = string.Empty;
            string name = string.Empty;
            string description = string.Empty;
            string tag = string.Empty;
            string objectType = string.Empty;
            DA.GetData<string>(2, ref guid);
            if (!DA.GetData<string>(3, ref name)) return;
            DA.GetData<string>(4, ref description);
            DA.GetData<string>(5, ref tag);
            DA.GetData<string>(6, ref objectType);
            List<int> entityLabels = new List<int>();
            GH_IFCMaterialProfile profile = goo as GH_IFCMaterialProfile;
            if (profile != null) {
                IfcMaterialProfile materialProfile = profile.Value as IfcMaterialProfile;
                // A profile that already belongs to a profile set is refused, with an error and no
                // output, unless the database schema is IFC2x3, because the next line would wrap
                // it in a second set.
                if (materialProfile.ProfileSet != null && IFCSettings.Database.Schema != Schema.IFC2x3) {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid material profile.");
                    return;
                }
                // The wrapping set takes the type's name and description, and its entity labels go
                // into the same list as the type's.
                ss = new IfcMaterialProfileSet(name, profile.Value as IfcMaterialProfile, entityLabels) { Description = description };
            } else {
                GH_IFCMaterialProfileSet profileSet = goo as GH_IFCMaterialProfileSet;
                if (profileSet == null) {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid material input.");
                    return;
                }
                ss = profileSet.Value as IfcMaterialProfileSet;
            }
            // The material select is assigned as a property after construction, and the GUID comes
            // from getGuid applied to the GUID text, which is empty by default.
            IfcCableCarrierSegmentType cst = new IfcCableCarrierSegmentType(IFCSettings.Database, name, cmt, entityLabels) { Guid = getGuid(guid), Description = description, Tag = tag, ElementType = objectType, MaterialSelect = ss };
            setData(entityLabels);
            DA.SetData(0, new GH_IFCCableCarrierSegmentType(cst));
        }
        /// <summary>
        /// This GUID identifies the component in saved definitions, so changing it breaks files
        /// that already use the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("D9A55AC2-5E40-4be9-86FB-4FF7D7BCF65D");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfm;
    }
}
