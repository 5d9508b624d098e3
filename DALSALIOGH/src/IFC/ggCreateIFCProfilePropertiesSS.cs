/*
 * Builds an IfcProfileDef from one of three kinds of input, tried in this order: a
 * GH_StructProfile, a string that StructBaseProperties.Parse accepts, or a value that casts to a
 * curve. The first two paths scale the properties by 1/ScaleSI of the current STEP data and call
 * CreateFromSProperties. The boolean input then sets the profile type to AREA or CURVE. The curve
 * path calls CreateFromPlanarCurve with the active Rhino document's absolute tolerance. Each path
 * outputs a GH_IFCProfileDef and calls setData with the collected entity ids only when a profile
 * was produced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO;
using DALSALIO.IFC;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using Grasshopper.Kernel.Parameters;
using Params = Grasshopper.Kernel.Parameters;
using Grasshopper.GUI.Canvas;
using DALSALIO.Structure.Props;
using DALRONEX;

namespace DALSALIO.GH.IFC
{

    /// <summary>
    /// 構造プロファイルに対して、IFCプロファイルプロパティを割り当てる
    /// </summary>
    public class ggCreateIFCProfilePropertiesSS : ggGHComp
    {
        public ggCreateIFCProfilePropertiesSS()
          : base("IFC - プロファイルの作成(構造材)", "CrtIFCStrPrSS", "構造材ライブラリ上の文字列、または(CrvPrAngle2)等で作成される" +
                "断面プロパティー値からプロファイルを作成する",
          "GHIFC", "1.煉瓦-ジオメトリー")
        {
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.senary | GH_Exposure.hidden; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter( "SecProperties", "S", "構造プロファイルまたはライブラリ等での構造プロファイル名", GH_ParamAccess.item);
            pManager.AddTextParameter("ProfileName", "N", Messages.cfs, GH_ParamAccess.item, "");
            pManager.AddBooleanParameter("isArea", "T", "エリアプロファイルタイプ", GH_ParamAccess.item, true);
            pManager[1].Optional = pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcProfileProperties", "P", "IfcProfileProperties", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            IGH_Goo sp = null;
            if (!DA.GetData(0, ref sp)) return;
            // The name defaults to an empty string. Only the string path replaces an empty name
            // with the parsed Title.
            GH_String name = new GH_String("");
            DA.GetData(1, ref name);
            GH_Boolean isarea = new GH_Boolean(true);
            DA.GetData(2, ref isarea);
            // True gives AREA and false gives CURVE. This value is applied only on the
            // structural-properties path.
            IfcProfileTypeEnum pt = isarea.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE;

            GH_StructProfile gs = sp as GH_StructProfile;
            IStructProfile sp2 = null;
            if (gs != null)
            {
                StructBaseProperties sp1 = StructBaseProperties.Create(gs.Value);
                // Values are multiplied by the reciprocal of ScaleSI; for example, a ScaleSI of
                // 1000 multiplies them by 0.001.
                sp1 = sp1.scale((1 / Methods.CURRENT_STP_DATA.ScaleSI));
                sp2 = sp1;
            }
            // This step is reached when the input is not a GH_StructProfile. A string that Parse
            // returns null for leaves sp2 null and falls through to the curve attempt.
            if (sp2 == null)//String
            {
                    GH_String mConfig = sp as GH_String;
                    if (mConfig != null)
                    {
                        StructBaseProperties structParameter = StructBaseProperties.Parse(mConfig.Value);
                        if (structParameter != null)
                        {
                            if (name.Value == "")
                            {
                                name.Value = structParameter.Title;
                            }

                            structParameter = structParameter.scale((1 / Methods.CURRENT_STP_DATA.ScaleSI));

                            sp2 = structParameter;

                        }
                    }          
            }
            List<int> entityIds = new List<int>();
            // The curve path runs only when neither structural path produced properties. It works
            // on a duplicate of the cast curve.
            if (sp2 == null)//エリアプロファイル
            {
                Curve cv = null;
                if (sp.CastTo(out cv))
                {
                    Curve crv = cv.DuplicateCurve();
                    var profile = IfcProfileDef.CreateFromPlanarCurve(Methods.CURRENT_STP_DATA, name.Value, crv, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, entityIds);
                    // If the curve does not cast or no profile is created, sp2 is still null, so
                    // the method ends with no output.
                    if (profile != null)
                    {
                        DA.SetData(0, new GH_IFCProfileDef(profile));
                        setData(entityIds);
                        return;
                    }
                }
            }

            if (sp2 != null)
            {
                var ip = IfcProfileDef.CreateFromSProperties(Methods.CURRENT_STP_DATA, name.Value, sp2 as StructBaseProperties, entityIds, 1);
                if (ip != null)
                {
                    // The profile type is assigned after creation, overriding whatever
                    // CreateFromSProperties set.
                    ip.ProfileType = pt;
                    DA.SetData(0, new GH_IFCProfileDef(ip));
                    setData(entityIds);
                } 
            }


        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{407E0072-5E15-456e-9437-1A1A4C9BAAF0}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.CrtXC; }
        }
    }






}
