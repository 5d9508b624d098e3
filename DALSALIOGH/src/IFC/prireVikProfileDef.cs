/*
 * Reads an IFC profile definition and outputs its name, whether it is an area profile, and a
 * planar Brep built from its curves. SolveInstance casts the wrapped value to IfcProfileDef and
 * copies the two attributes. It then asks the profile for curves and fills them into a surface.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class prireVikProfileDef : ggGHComp
    {
        public prireVikProfileDef()
          : base("IFC_ProfileDef", "IfP", "gg_IFC_ProfileDef", ResourceString.CategoryName_IFC, ResourceString.SubCategory_IFC)
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.quinary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcProfileDef", "IfP", "IfcProfileDef", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("ProfileName", "N", "ProfileName", GH_ParamAccess.item);
            pManager.AddBooleanParameter("SurfaceOrArea?", "S?", "SurfaceOrArea?", GH_ParamAccess.item);
            pManager.AddBrepParameter("Profile", "P", "Profile", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCProfileDef ghIFCProfileDef = null;
            if (DA.GetData(0, ref ghIFCProfileDef))
            {
                IfcProfileDef profileDef = (IfcProfileDef)ghIFCProfileDef.Value;
                // A wrapper with no profile leaves all three outputs empty.
                if (profileDef == null) return;

                DA.SetData(0, profileDef.ProfileName);
                // True only for IfcProfileTypeEnum.AREA; any other profile type gives false.
                DA.SetData(1, profileDef.ProfileType == IfcProfileTypeEnum.AREA);

                Brep brep = null;
                List<Curve> curves = profileDef.getProfileCurves(true);
                if (curves != null && curves.Count > 0)
                {
                    // CreatePlanarBreps nests closed coplanar curves into faces, so an outer
                    // rectangle with an inner circle becomes one face with a hole. Only the first
                    // resulting Brep is kept; others from disjoint curves are dropped.
                    Brep[] createdBreps = Brep.CreatePlanarBreps(curves);
                    if (createdBreps != null && createdBreps.Length > 0) brep = createdBreps[0];
                }

                // If there are no curves or no Brep is created, brep stays null and is still
                // written, wrapped in GH_Brep.
                DA.SetData(2, new GH_Brep(brep));
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("2DC4E283-DFC5-42DC-87D1-4D82A6801373"); }
        }
        protected override System.Drawing.Bitmap Icon { get { return Resources.IFCProfileDef; } }
    }
}
