/*
 * Describes an elliptical cross-section sized by depth h and width b, with interpolated and scaled
 * copies returned as new unnamed instances. genGeomXSect converts the ellipse to a NURBS curve
 * before calcXSectFromCurve fills mGeom, and getIFC exports it through EllipseProfile using
 * half-axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.Structure.Props
{
	public class StructEllipseProperties : StructBasePropertiesTyp
	{
		public StructEllipseProperties(String name, double depth, double width) : base(name)
		{
			h = depth;
			b = width;
		}

		public StructEllipseProperties(StructEllipseProperties p) : base(p)
		{
		}

		/// <summary>
		/// Linear blend toward sect2, which must be a StructEllipseProperties; scale 0 keeps this
		/// section and 1 reaches sect2.
		/// </summary>
		public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
		{
			var _sect2 = (StructEllipseProperties)sect2;
			var depth = h + (_sect2.h - h) * scale;
			var width = b + (_sect2.b - b) * scale;

			return new StructEllipseProperties("", depth, width);
		}

		public override StructBaseProperties extrapSect2d(double scale)
		{
			return new StructEllipseProperties("", h * scale, b * scale);
		}

		public override StructBaseProperties scale(double scale)
		{
			return new StructEllipseProperties("", h * scale, b * scale);
		}

		public override void genGeomXSect(double tol)
		{
			// Create Geometric section
			Plane plOrient = Plane.WorldYZ;
			// The X axis of WorldYZ runs along world Y, so half the width lies on Y and half the
			// depth on Z.
			var xRad = b / 2;
			var yRad = h / 2;
			var ellRat = new Ellipse(plOrient, xRad, yRad);
			NurbsCurve ellNurb = ellRat.ToNurbsCurve();
			
			List<Curve> liEll = new List<Curve> { ellNurb };
			mGeom = calcXSectFromCurve(liEll, null, tol);
		}
		public override String ToString()
		{
			if (!haveRealName)
			{
				String[] str = new string[]{
					"(",
					h.ToString(ggBasic.NumberInfo),
					"x",
					b.ToString(ggBasic.NumberInfo),
					")"
				};
				return String.Concat(str);
			}
			else
			{
				return mName;
			}
		}

		internal override IFC.IfcProfileDef getIFC(IFC.STPModelData md, string name, List<int> genData)
		{
			return new EllipseProfile(md, name, b / 2, h / 2, genData);
		}


	}
}
