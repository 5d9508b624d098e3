/*
 * Builds an IFC cable segment type from a segment-type integer, a material and text fields, using
 * the same input layout and material handling as the cable carrier segment type component.
 * SolveInstance reads inputs by the indices set in RegisterInputParams. It turns a single material
 * profile into a new one-profile set or takes a given set as is, then creates the type in
 * IFCSettings.Database. All constructors record their entities in one entityLabels list, which
 * setData receives before the goo is output.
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
    public class ggCreateIFCCableSegmentType : ggGuidComp
    {
        public override GH_Exposure Exposure => GH_Exposure.tertiary;
        public ggCreateIFCCableSegmentType()
            : base(Ds.ggFLOW, Cs.gwj, Ds.gdo, Cs.tg, "Type") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            string[] types = Enum.GetNames(typeof(IfcCableSegmentTypeEnum));
            // The input's persistent default is BUSBARSEGMENT, while SolveInstance falls back to
            // CABLESEGMENT only when input 0 yields no data at all.
            pManager.AddIntegerParameter(Ms.hwh, Es.hwl, "Segment Type" + ggGHBasic.enumList(types), GH_ParamAccess.item, (int)IfcCableSegmentTypeEnum.BUSBARSEGMENT); ggGHBasic.enumItemList(pManager[0] as Param_Integer, types);
            pManager.AddGenericParameter("Material", Ps.hrd, "Material", GH_ParamAccess.item);
            pManager.AddTextParameter(Ms.hwh, Es.hwl, Ms.hwg, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ms.hwj, Es.hwl, Ms.hwj, GH_ParamAccess.item);
            pManager.AddTextParameter(Fs.jka, Fs.jgh, Fs.jbi, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ns.hqv, Ms.hwj, Ns.hqv, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ms.hwk, Es.jgi, Es.hci, GH_ParamAccess.item, string.Empty);
            // Material is flagged optional, but a missing material still makes SolveInstance
            // return without output; name, at index 3, is required.
            pManager[1].Optional = pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true; 
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGenericParameter("Type", "Type", "Type", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            int st = 0;
            IfcCableSegmentTypeEnum cmt = IfcCableSegmentTypeEnum.CABLESEGMENT;
            if (DA.GetData<int>(0, ref st))
                try {
                    cmt = (IfcCableSegmentTypeEnum)st;
                } catch (Exception) { }
            IfcMaterialProfileSet ss = null;
            IGH_Goo goo = null;
            // Material is read as generic goo so that either a single profile or a whole profile
            // set can be accepted below.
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
                // Under any schema other than IFC2x3, a profile already held by a profile set is
                // refused with an error and no output.
                if (materialProfile.ProfileSet != null && IFCSettings.Database.Schema != Schema.IFC2x3) {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid material profile.");
                    return;
                }
                // Example: a profile given with the name input "CS-1" yields a one-profile set
                // also named "CS-1", carrying the description input.
                ss = new IfcMaterialProfileSet(name, profile.Value as IfcMaterialProfile, entityLabels) { Description = description };
            } else {
                GH_IFCMaterialProfileSet profileSet = goo as GH_IFCMaterialProfileSet;
                if (profileSet == null) {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid material input.");
                    return;
                }
                ss = profileSet.Value as IfcMaterialProfileSet;
            }
            // Here the material set is passed to the constructor rather than set as a property;
            // the GUID comes from getGuid applied to the GUID text.
            IfcCableSegmentType cst = new IfcCableSegmentType(IFCSettings.Database, name, ss, cmt, entityLabels) { Guid = getGuid(guid), Description = description, Tag = tag, ElementType = objectType, };
            setData(entityLabels);
            DA.SetData(0, new GH_IFCCableSegmentType(cst));
        }
        /// <summary>
        /// This GUID identifies the component in saved definitions, so changing it breaks files
        /// that already use the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("71461E4E-F39E-4bf7-877F-FE632B2F516A");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfm;
    }
}
