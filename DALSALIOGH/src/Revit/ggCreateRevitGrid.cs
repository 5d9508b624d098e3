/*
 * Builds one IFC grid axis from a tag and a curve, adds it to the uppermost building's grid and
 * outputs the axis. If the building has no grid yet, one is created with empty axis lists and a
 * new Guid. Tags that parse as integers go to the U axes and all others go to the V axes. setData
 * then receives the unit assignments collected while converting the curve.
 */
using System;

using Grasshopper.Kernel;
using DALSALIO.GH.IFC;
using System.Runtime.InteropServices;

using Rhino.Geometry;

using DALSALIO.IFC;
using GH_IO.Serialization;
using System.Collections.Generic;

using static DALSALIO.IFC.IfcExporter;

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// Create Grids for Revit
    /// </summary>
    public class ggCreateRevitGrid : ggGuidComp
    {
        public ggCreateRevitGrid() : base("Ifc4Create", "ggCreateRevitGrid", "Create Revit Grid and Grid Axis.\r\nInput curves are usually line", "PrileRiaConv", "create_IFC")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input
            pManager.AddTextParameter("AxisTag", "AxisTag", "AxisTag. It is better to use a string of number", GH_ParamAccess.item);
            pManager.AddCurveParameter("axisCurve", "axisCurve", "Curve of Grid Axis.", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("ifcGridAxis", "IFC", "Export to IFC", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                string axisTag = "";
                // Both the tag and the curve are required; missing either clears the output.
                if (!DA.GetData<string>(0, ref axisTag)) { DA.SetData(0, null); return; }
                Curve axisCurve = null;
                if (!DA.GetData<Curve>(1, ref axisCurve)) { DA.SetData(0, null); return; }

                IfcBuilding building = Context.Project.UppermostBuilding;
                // Reusing the found grid lets several axes from separate solves land in the same
                // grid.
                IfcGrid grid = building.FindGrid();
                if (grid == null)
                    grid = new IfcGrid(building, new List<IfcGridAxis>(), new List<IfcGridAxis>(), new List<IfcGridAxis>(), new List<int>())
                    { Guid = getGuid() };

                int tagAsNumber = 0;
                List<int> unitAsgn = new List<int>();
                // The copy, not the upstream curve, is converted into an IFC bounded curve.
                axisCurve = axisCurve.DuplicateCurve();
                IfcGridAxis ifcgridAxis = new IfcGridAxis(Context, axisTag, IfcBoundedCurve.Create(Context, axisCurve, unitAsgn), true, unitAsgn);
                // For example, "1" or "12" goes to the U axes, while "A" or "1.5" fails
                // int.TryParse and goes to the V axes.
                if (int.TryParse(axisTag, out tagAsNumber)) grid.AddUAxis(ifcgridAxis);
                else grid.AddVAxis(ifcgridAxis);

                DA.SetData(0, new GH_IFCGridAxis(ifcgridAxis));
                setData(Context, unitAsgn);
            }
            catch (Exception ex)
            {
                // Any exception during creation nulls the output and reports the message with its
                // stack trace.
                DA.SetData(0, null);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Error: " + ex.Message + ex.StackTrace);
            }
        }

        public override Guid ComponentGuid => new Guid("8c1e68fd-d529-4ab3-97c8-d630b35c310f");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ggCreateRevitGrid;
    }
}
