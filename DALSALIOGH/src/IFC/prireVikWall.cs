/*
 * Unpacks an IFC wall into identity strings, its type product, its predefined type, a base axis
 * with thickness, angle and flip flag, and its openings. SolveInstance reads one wrapped wall,
 * writes the simple attributes and collects opening elements. It then calls GetBaseCurve, which
 * fills thickness, angle, height and flip through ref parameters. If that call yields no axis, the
 * component warns and stops, so the later outputs stay empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;
using DALSALIO.Properties;
using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
    public class prireVikWall : ggGHComp
    {
        public prireVikWall()
          : base("IFC.Wall", "gg_Wall", "gg_IFC_Wall", ResourceString.CategoryName_IFC, ResourceString.SubCategory_IFC)
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Geometry parameter input; SolveInstance proceeds only when the value reads as
            // GH_IFCWall.
            pManager.AddGeometryParameter("IfcWall", "IfcWallStandardCase", "IfcWall", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("GlobalId", "GlobalId", "GlobalId", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "From Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcTypeProduct", "IfcTypeProduct", "IfcTypeProduct", GH_ParamAccess.item);
            pManager.AddTextParameter("PredefinedType", "PredefinedType", "PredefinedType", GH_ParamAccess.item);
            pManager.AddCurveParameter("Axis", "Axis", "Axis", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thickness", "Thickness", "Thickness", GH_ParamAccess.item);
            pManager.AddNumberParameter("Angle", "Angle", "Angle", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Flip", "Flip", "Flip", GH_ParamAccess.item);
            pManager.AddGeometryParameter("IfcOpenings", "IfcOpenings", "IfcOpenings", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCWall ghIfcWall = null;
            if (DA.GetData(0, ref ghIfcWall))
            {
                IfcWall ifcWall = (IfcWall)ghIfcWall.Value;
                // A wrapper with no wall leaves every output empty.
                if (ifcWall == null) return;

                DA.SetData(0, new GH_String(ifcWall.GlobalId));
                DA.SetData(1, new GH_String(ifcWall.Name));
                DA.SetData(2, new GH_String(ifcWall.Description));
                // The type product output is set only for typed walls, from RelatingType; untyped
                // walls leave it empty.
                if (ifcWall.IsTyped) DA.SetData(3, new GH_IFCTypeProduct(ifcWall.RelatingType));
                DA.SetData(4, new GH_String(ifcWall.PredefinedType.ToString()));
                // Defaults survive only if GetBaseCurve finds no layer set or body; its ref parameters
                // (angle takes the layer offset) are overwritten otherwise.
                double thickness = 0, angle = 0, height = 0;
                // flip starts as true, unlike the numeric defaults, which start at zero.
                bool flip = true;
                if (ifcWall.HasOpenings.Count > 0)
                {
                    List<GH_IFCOpeningElement> ghIfcOpenings = new List<GH_IFCOpeningElement>(ifcWall.IfcOpenings.Count);

                    for (int i = 0; i < ifcWall.IfcOpenings.Count; i++)
                    {
                        IfcFeatureElementSubtraction ifcOpening = ifcWall.IfcOpenings[i].Opening;
                        // Only subtractions that are IfcOpeningElement are kept. Other kinds are
                        // skipped, so the list can be shorter than IfcOpenings.
                        IfcOpeningElement ifcOpeningElement = ifcOpening as IfcOpeningElement;
                        if (ifcOpeningElement != null)
                        {
                            ghIfcOpenings.Add(new GH_IFCOpeningElement(ifcOpeningElement));
                        }
                    }

                    // Openings are written before the axis check, so they are still output when
                    // the wall has no base curve.
                    DA.SetDataList(9, ghIfcOpenings);
                }
                Curve axis = ifcWall.GetBaseCurve(ref height, ref angle, ref thickness, ref flip);
                if (axis != null)
                {
                    DA.SetData(5, axis);
                    // Thickness is written only together with a found axis.
                    DA.SetData(6, thickness);
                }
                else
                {
                    // Without an axis, the warning is raised and the solve returns before outputs
                    // 7 and 8. Angle and flip are therefore left unset rather than showing their
                    // defaults.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                                     "无中心线, 无厚度, 无夹角, 亲, 把Revit里的SAT文件下载下来, 用2013加载项的V3.3方案弄出来新的, 用新的Spatial2!");
                    return;
                }
                // This is reached only when GetBaseCurve returned an axis, so angle and flip hold
                // the values it wrote back.
                DA.SetData(7, angle);
                DA.SetData(8, flip);
            }
        }
        public override Guid ComponentGuid { get { return new Guid("DC89A04E-D24D-4ADE-BDB1-3F6CD3B711D6"); } }
        protected override System.Drawing.Bitmap Icon { get { return Resources.IFCWall; } }
    }
}
