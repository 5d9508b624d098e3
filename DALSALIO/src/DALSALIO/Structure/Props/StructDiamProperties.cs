/*
 * Describes a diamond-shaped (rhombus) cross-section with corners at plus and minus half the width
 * on Y and plus and minus half the depth on Z, with X held at zero. The interpolation and scaling
 * methods each return a new unnamed instance and leave this one unchanged. genGeomXSect passes a
 * closed outline to calcXSectFromCurve to fill mGeom, while meshSection builds meshes directly
 * from the four corners.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.Structure.Props
{
	public class StructDiamProperties : StructBasePropertiesTyp
	{
		public StructDiamProperties(String name, double depth, double width) : base(name)
		{
			h = depth;
			b = width;
		}

		public StructDiamProperties(StructDiamProperties p) : base(p)
		{
			h = p.h;
			b = p.b;
		}


		/// <summary>
		/// Blends linearly from this section toward sect2: scale 0 keeps this section's sizes and 1
		/// reaches sect2's, e.g. h 200 and sect2.h 300 at scale 0.5 give depth 250. sect2 must be a
		/// StructDiamProperties or the cast throws.
		/// </summary>
		public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
		{
			var _sect2 = (StructDiamProperties)sect2;
			var depth = h + (_sect2.h - h) * scale;
			var width = b + (_sect2.b - b) * scale;

			return new StructDiamProperties("", depth, width);
		}

		public override StructBaseProperties extrapSect2d(double scale)
		{
			return new StructDiamProperties("", h * scale, b * scale);
		}

		public override StructBaseProperties scale(double scale)
		{
			return new StructDiamProperties("", h * scale, b * scale);
		}

		public override void genGeomXSect(double tol)
		{
			// Create Geometric section	
			var pts = new List<Point3d>();
			// The fifth point repeats the first so the polyline is closed before it reaches
			// calcXSectFromCurve.
			pts.Add(new Point3d(0, b / 2, 0));
			pts.Add(new Point3d(0, 0, -h / 2));
			pts.Add(new Point3d(0, -b / 2, 0));
			pts.Add(new Point3d(0, 0, h / 2));
			pts.Add(new Point3d(0, b / 2, 0));
			var lin = new PolylineCurve(pts);
			List<Curve> liEll = new List<Curve> { lin };
			mGeom = calcXSectFromCurve(liEll, null,  tol);
		}

		internal override bool meshSection(double len, ref Mesh mesh3d, ref Mesh mesh3dNoCap, ref Mesh mesh3dNoFillet, ref Mesh mesh3dNoCapNoFillet)
		{
			var pts = new List<Point3d>(4);
			pts.Add(new Point3d(0, b / 2, 0));
			pts.Add(new Point3d(0, 0, h / 2));
			pts.Add(new Point3d(0, -b / 2, 0));
			pts.Add(new Point3d(0, 0, -h / 2));
			// capPts lists the corners that form the end face; crvLns holds index pairs for the
			// four edges, with 3 joining back to 0.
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
				// Unnamed sections print as depth and width joined by x, with a Dia suffix, in
				// ggBasic.NumberInfo formatting.
				String[] str = new string[]{
					"(",
					h.ToString(ggBasic.NumberInfo),
					"x",
					b.ToString(ggBasic.NumberInfo),
					"Dia)"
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
