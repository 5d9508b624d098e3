/*
 * Groups IFC geometry items into one IFC geometric set. Each input is sorted as a point, a curve
 * or a surface, and any other item ends the solve with an error and no output. When no surface is
 * present, IfcGeometricCurveSet is built instead of IfcGeometricSet. The ids of the entities
 * created go to setData.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCGeometricSet : ggGHComp
    {
        public ggCreateIFCGeometricSet()
            : base("IfcGeometricSet", "IfcGmtrcSt", "Make IfcGeometricSet", "YJ", "BIM")
        { }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Elements", "Elements", "IfcGeometricRepresentationItems", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcGeometricSet", "IfcSrf", "IfcGeometricSet", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            List<GH_IFCGeometricRepresentationItem> def = new List<GH_IFCGeometricRepresentationItem>();
            if (!DA.GetDataList(0, def))
                return;

            List<IfcGeometricSetSelect> models = new List<IfcGeometricSetSelect>(def.Count);
            // Stays true while only points and curves are seen, and the first surface clears it.
            // For example, a point plus a line gives a curve set, while a line plus a surface
            // gives a general set.
            bool curvesOnly = true;
            for (int i = 0; i < def.Count; i++)
            {
                // A value that is not an IFC geometry item fails the whole solve, even when
                // earlier items were valid.
                IfcGeometricRepresentationItem item = def[i].Value as IfcGeometricRepresentationItem;
                if (item == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input is not IFC geometry.");
                    return;
                }

                // Points and curves are added without touching curvesOnly, so they never force the
                // general set.
                IfcPoint pnt = item as IfcPoint;
                if (pnt != null)
                {
                    models.Add(pnt);
                    continue;
                }

                IfcCurve crv = item as IfcCurve;
                if (crv != null)
                {
                    models.Add(crv);
                    continue;
                }

                // Only items that are neither point nor curve reach this line; an item that then
                // also fails the surface test returns with an error, so the cleared flag is never
                // used in that case.
                curvesOnly = false;
                IfcSurface sur = item as IfcSurface;
                if (sur != null)
                {
                    models.Add(sur);
                    continue;
                }

                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input is not IFC geometry.");
                return;
            }

            // Catches an input that yields no items, where the loop adds nothing to models.
            if (models.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No valid data");
                return;
            }
            List<int> entityIds = new List<int>();
            IfcGeometricSet result;
            if (curvesOnly)
                result = new IfcGeometricCurveSet(IFCFile.File, models, entityIds);
            else
                result = new IfcGeometricSet(IFCFile.File, models, entityIds);
            // Ids are recorded only after every item has passed the type checks, so an error
            // return never records any.
            setData(entityIds);

            DA.SetData(0, new GH_IFCGeometricRepresentationItem(result));
        }

        public override Guid ComponentGuid => new Guid("787F7731-CFF4-4095-8EF6-B3E6A12626DA");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcgeometricset;
    }
}
