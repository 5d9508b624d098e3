/*
 * Grasshopper component that creates an IfcMaterialProfile from an optional name, description,
 * material, offset and category plus a profile input. The profile input is resolved in order. An
 * existing GH_IFCProfileDef is used directly; otherwise its text is parsed into
 * StructBaseProperties and built with the GGRhino scale factor; failing that, a single-face Brep
 * or a curve lying in the world XY plane is converted. The resulting profile, the material and a
 * shared exIds list then feed the IfcMaterialProfile constructor, and exIds goes to setData before
 * output. Geometry off world XY, or input that yields no profile, stops with an error.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using System.Windows.Forms;

using Rhino.Geometry;

using Grasshopper.Kernel;

using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

using DALSALIO.Structure.Props;

using DALSALIO.DALSALIORhino;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMaterialProfile : ggGHComp
    {
        public ggCreateIFCMaterialProfile()
          : base(IFCGGLib.KtQ + "型材", "IfcMaterialProfile", "新建IfcMaterialProfile",
                IFCGGLib.KpI, IFCGGLib.KtR + "IfcMaterialDefinition")
        { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get
            {
                return Grasshopper.Kernel.GH_Exposure.tertiary;
            }
        }

        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "名称", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Desc", "描述", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcMaterial", "Mat", "材料", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddGenericParameter("Profile", "P", "截面", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddNumberParameter("Offset", "OS", "截面偏移量", Grasshopper.Kernel.GH_ParamAccess.item, 0);
            pManager.AddTextParameter("Category", "Cat", "目录", Grasshopper.Kernel.GH_ParamAccess.item, "");
            // Every input except the profile is optional, so only a missing profile ends the solve
            // with no output.
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = true;
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcMaterialProfile", "MP", "型材", Grasshopper.Kernel.GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            #region

            try
            {
                base.SolveInstance(DA);

                string name = ""; string desc = "";

                DA.GetData(0, ref name);
                DA.GetData(1, ref desc);

                GH_IFCMaterial mat = null;
                IfcMaterial mtl = null;
                // Without a material, mtl stays null and is passed on as null. The direct cast
                // throws if the value is not an IfcMaterial.
                if (DA.GetData(2, ref mat))
                {
                    mtl = (IfcMaterial)mat.Value;
                }

                // The profile is read as IGH_Goo so one input can carry a profile definition, a
                // text description, a Brep or a curve.
                IGH_Goo iGoo = null;

                if (DA.GetData(3, ref iGoo))
                {
                    #region 

                    IfcProfileDef ifcProfile = null;

                    GH_IFCProfileDef ifcProfileDef = iGoo as GH_IFCProfileDef;

                    // This list is shared by every creation path and by the IfcMaterialProfile
                    // constructor below, so all ids they produce end up in one list for setData.
                    List<int> exIds = new List<int>();

                    if (ifcProfileDef != null)
                    {
                        ifcProfile = (IfcProfileDef)ifcProfileDef.Value;
                    }
                    else
                    {
                        // Any goo that is not already a profile is turned into text first. The
                        // geometry branches below are reached only when this text yields no
                        // profile.
                        string gHtext = iGoo.ToString();

                        #region 建立IfcSectionProfile

                        if (!string.IsNullOrEmpty(gHtext))
                        {
                            StructBaseProperties sSB = StructBaseProperties.Parse(gHtext as string);
                            if (sSB != null)
                            {
                                // The name input becomes the profile name, and GGRhino.mScaleToCAD
                                // is passed along as the scale for creation.
                                ifcProfile = IfcProfileDef.Create
                                  (GHConstants.ifcModel, name, sSB, exIds,
                                  DALSALIO.DALSALIORhino.GGRhino.mScaleToCAD);
                            }
                        }

                        #endregion

                        if (ifcProfile == null)
                        {
                            #region 建立Arbitrary

                            Brep brep = null;
                            if (iGoo.CastTo(out brep))
                            {
                                // The Brep is duplicated so that work on it while building the
                                // profile leaves the Brep held by the input untouched.
                                brep = brep.DuplicateBrep();
                                Plane localPlane = Plane.WorldXY;
                                // The active Rhino document's absolute tolerance is used for the
                                // planarity check, the on-XY check and the conversion.
                                double tolerance = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

                                // Only a single-face Brep is accepted; zero faces or several faces
                                // stop with an error.
                                if (brep.Faces.Count != 1 || brep.Faces.Count < 1)
                                {
                                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Solid暂不支持多面Polygon 创建");
                                    return;
                                }

                                // The face's plane must pass through world XY within tolerance and
                                // have a Z axis parallel to world Z. For example, a face at z = 5
                                // with tolerance 0.01 lies 5 units from XY and is rejected.
                                // IsParallelTo returns 0 only when not parallel and ±1 otherwise,
                                // so a face whose normal points down still passes.
                                if (brep.Faces[0].TryGetPlane(out localPlane, tolerance))
                                {
                                    if ((Plane.WorldXY.ClosestPoint(localPlane.Origin).DistanceTo
                                        (localPlane.Origin) > tolerance)
                                      || localPlane.ZAxis.IsParallelTo
                                          (Vector3d.ZAxis, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 0)
                                    {
                                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polygon需要在世界坐标XY平面上");
                                        return;
                                    }
                                    // localPlane receives a new value through the out argument,
                                    // but that value is not used afterwards.
                                    ifcProfile = IfcArbitraryClosedProfileDef.CreateFromBrep(GHConstants.ifcModel, name, brep, tolerance,
                                      Vector3d.ZAxis, exIds, out localPlane);
                                }
                                else
                                {
                                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polygon需要在世界坐标XY平面上");
                                    return;
                                }
                            }

                            #endregion
                            else
                            {
                                Curve curve = null;

                                if (iGoo.CastTo(out curve))
                                {
                                    // The curve is copied for the same reason as the Brep above.
                                    curve = curve.DuplicateCurve();
                                    Plane localPlane = Plane.WorldXY;
                                    double tolerance = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

                                    // The curve must be planar within tolerance, its plane's
                                    // origin must lie on world XY, and its normal must be parallel
                                    // or antiparallel to world Z. These are the same checks as for
                                    // the Brep.
                                    if (curve.TryGetPlane(out localPlane, tolerance))
                                    {
                                        if ((Plane.WorldXY.ClosestPoint(localPlane.Origin).DistanceTo
                                        (localPlane.Origin) > tolerance)
                                          || localPlane.ZAxis.IsParallelTo(Vector3d.ZAxis,
                                              Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 0)
                                        {
                                            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve Polygon需要在世界坐标XY平面上");
                                            return;
                                        }
                                        ifcProfile = IfcProfileDef.FromCurve(GHConstants.ifcModel,
                                          name, curve, tolerance, exIds);
                                    }
                                    else
                                    {
                                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve Polygon需要在世界坐标XY平面上");
                                        return;
                                    }
                                }
                                else
                                {
                                    // Input that is neither a profile, parsable text, a Brep nor a
                                    // curve ends here.
                                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "截面数据输入错误"); return;
                                }
                            }
                        }
                    }

                    // This also catches the case where IfcProfileDef.Create or a geometry
                    // conversion returned null.
                    if (ifcProfile == null)
                    {
                        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "截面数据输入错误"); return;
                    }
                    // The offset starts at 0, so it stays zero if reading input 4 fails. The input
                    // itself also defaults to 0.
                    GH_Number os = new GH_Number(0);
                    DA.GetData(4, ref os);

                    string cat = "";
                    DA.GetData(5, ref cat);

                    // An empty name falls back to the profile's own ProfileName. For example, a
                    // parsed profile with no name input keeps the name its creation gave it.
                    IfcMaterialProfile iMP =
                      new IfcMaterialProfile(GHConstants.ifcModel, string.IsNullOrEmpty(name) ? ifcProfile.ProfileName : name, mtl, ifcProfile, os.Value, cat, exIds);
                    // The description is assigned after construction, not passed to the
                    // constructor.
                    iMP.Description = desc;

                    GH_IFCMaterialProfile gh_s = new GH_IFCMaterialProfile(iMP);

                    setData(exIds);
                    DA.SetData(0, gh_s);
                    #endregion
                }
            }
            catch (Exception exc)
            {
                this.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error,
                    "文件错误" + exc.Message + exc.StackTrace);
            }
            #endregion
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("21a5b586-2378-4e46-be4c-b62b7bd52575"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._007_IfcMaterialProfileSet;
            }
        }
    }
}
