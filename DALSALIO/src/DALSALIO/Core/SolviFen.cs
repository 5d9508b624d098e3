using System.Collections.Generic;
using System.Drawing;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.DALSALIORhino
{
    /// <summary>
    /// Another name of <see cref="GGRhino"/>: each member forwards to it.
    /// </summary>
    public static partial class SolviFen
    {
        public static double mScaleToCAD { get { return GGRhino.mScaleToCAD; } set { GGRhino.mScaleToCAD = value; } }
        public static double mScaleFromCAD { get { return GGRhino.mScaleFromCAD; } set { GGRhino.mScaleFromCAD = value; } }
        public static Layer findLayer(string name, Layer container, bool createLayer) { return GGRhino.findLayer(name, container, createLayer); }
        public static Layer findLayer(string name, Layer container, bool createLayer, Color color) { return GGRhino.findLayer(name, container, createLayer, color); }
        public static Layer CreateLayer(string name, Layer parent, Color col) { return GGRhino.CreateLayer(name, parent, col); }
        internal static Brep LoftCurves(List<Curve> profiles, LoftType lt, bool closed, double tol, out List<Curve> adjusted) { return GGRhino.LoftCurves(profiles, lt, closed, tol, out adjusted); }
    }
}
