/*
 * Describes a trapezoidal cross-section of depth h with separate top and bottom widths, both
 * centred on the Z axis. Interpolated and scaled copies are new unnamed instances. genGeomXSect
 * passes a closed four-sided polyline to calcXSectFromCurve to fill mGeom, and meshSection builds
 * capped and uncapped meshes from the same four corners.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

namespace DALSALIO.Structure.Props
{
	public class StructTaperProperties : StructBasePropertiesTypPerim
	{
		internal double WidthTop;
		internal double WidthBottom;

		public StructTaperProperties(StructTaperProperties p) : base(p)
		{
			WidthTop = p.WidthTop;
			WidthBottom = p.WidthBottom;
		}

		public StructTaperProperties(String name, double depth, double widthTop, double widthBot) : base(name)
		{
			h = depth;
			WidthTop = widthTop;
			WidthBottom = widthBot;
		}

		/// <summary>
		/// Blends depth and both widths linearly toward sect2, which must be a
		/// StructTaperProperties; e.g. WidthTop going from 300 to 400 at scale 0.25 gives 325.
		/// </summary>
		public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
		{
			var _sect2 = (StructTaperProperties)sect2;
			var depth = h + (_sect2.h - h) * scale;
			var pivot = WidthTop + (_sect2.WidthTop - WidthTop) * scale;
			var base_ = WidthBottom + (_sect2.WidthBottom - WidthBottom) * scale;

			return new StructTaperProperties("", depth, pivot, base_);
		}

		public override StructBaseProperties extrapSect2d(double scale)
		{
			return new StructTaperProperties("", h * scale, WidthTop * scale, WidthBottom * scale);
		}

		public override StructBaseProperties scale(double scale)
		{
			return (new StructTaperProperties("", h * scale, WidthTop * scale, WidthBottom * scale));
		}

		public override void genGeomXSect(double tol)
		{
			// Create Geometric section	
			double scale = 1;
			var pts = new List<Point3d>();
			pts.Add(new Point3d(0, scale * WidthTop / 2, scale * h / 2));
			pts.Add(new Point3d(0, -scale * WidthTop / 2, scale * h / 2));
			pts.Add(new Point3d(0, -scale * WidthBottom / 2, -scale * h / 2));
			pts.Add(new Point3d(0, scale * WidthBottom / 2, -scale * h / 2));
			pts.Add(new Point3d(0, scale * WidthTop / 2, scale * h / 2));
			var lin = new PolylineCurve(pts);
			List<Curve> liEll = new List<Curve> { lin };
			mGeom = calcXSectFromCurve(liEll, null,  tol);
		}

		internal override bool meshSection(double len, ref Mesh mesh3d, ref Mesh mesh3dNoCap, ref Mesh mesh3dNoFillet, ref Mesh mesh3dNoCapNoFillet)
		{
			var pts = new List<Rhino.Geometry.Point3d>(4);
			// Corners run top-left, top-right, bottom-right, bottom-left, so consecutive pairs in
			// crvLns trace the perimeter and capPts covers the whole end face.
			pts.Add(new Rhino.Geometry.Point3d(0, -WidthTop / 2, h / 2));
			pts.Add(new Rhino.Geometry.Point3d(0, WidthTop / 2, h / 2));
			pts.Add(new Rhino.Geometry.Point3d(0, WidthBottom / 2, -h / 2));
			pts.Add(new Rhino.Geometry.Point3d(0, -WidthBottom / 2, -h / 2));
			List<int> capPts = new List<int>() { 0, 1, 2, 3 };
			List<int> crvLns = new List<int>() { 0, 1, 1, 2, 2, 3, 3, 0 };
			

			var msh = GeomXsect.CreateMeshFromSection(new StructSectMesh(pts, capPts, crvLns), 1.0);
			mesh3dNoCap = GeomXsect.CreateMeshFromSection(new StructSectMesh(pts, new List<int>(), crvLns), 1.0);
			mesh3dNoFillet = msh.DuplicateMesh();				//	No fillet adjustments for this section, so just duplicating
			mesh3dNoCapNoFillet = mesh3dNoCap.DuplicateMesh();
			mesh3d = msh;
				
			return true;
		}

		public override String ToString()
		{
			if (!haveRealName)
			{
				// Unnamed sections print as depth, top width and bottom width joined by x inside
				// brackets, using ggBasic.NumberInfo formatting.
				String[] str = new string[]{
					"(",
					h.ToString(ggBasic.NumberInfo),
					"x",
					WidthTop.ToString(ggBasic.NumberInfo),
					"x",
					WidthBottom.ToString(ggBasic.NumberInfo),
					")"
				};
				return String.Concat(str);
			}
			else
			{
				return mName;
			}
		}
	}
}
