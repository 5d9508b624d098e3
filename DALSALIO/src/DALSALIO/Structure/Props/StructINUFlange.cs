/*
 * Describes an I-shaped section whose outline is driven by four stored fillet points that fix one
 * quarter of the profile. Those points are mirrored in Y and Z to build the rest. The named
 * constructor loads sizes, section properties and fillet points from one array of values. The
 * interpolation and scaling methods derive new instances whose fillet points move with the outer
 * dimensions. genGeomXSect walks the closed outline as alternating lines and three-point arcs,
 * then hands it to calcXSectFromCurve to fill mGeom.
 */
using DALSALIO.DALSALIORhino;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.Structure.Props
{
	public class StructINUFlange :StructIProperties
	{
		internal double ToeRadius;
		/// <summary>
		/// WebDepth sets the length of the straight web faces between the upper and lower root arcs
		/// in genGeomXSect.
		/// </summary>
		internal double WebDepth;
		internal double XFlangeLocation;
		/// <summary>
		/// Each Y/Z pair is a point of the positive-Y, positive-Z quarter of the outline: point 1
		/// ends the root arc, point 2 starts the toe arc, point 3 lies on that arc and point 4 ends
		/// it before the flange tip.
		/// </summary>
		internal double FilletPointY1;
		internal double FilletPointZ1;
		internal double FilletPointY2;
		internal double FilletPointZ2;
		internal double FilletPointY3;
		internal double FilletPointZ3;
		internal double FilletPointY4;
		internal double FilletPointZ4;

		public StructINUFlange(StructINUFlange p) : base(p)
		{
			ToeRadius = p.ToeRadius;
			WebDepth = p.WebDepth;
			XFlangeLocation = p.XFlangeLocation;
			FilletPointY1 = p.FilletPointY1;
			FilletPointZ1 = p.FilletPointZ1;
			FilletPointY2 = p.FilletPointY2;
			FilletPointZ2 = p.FilletPointZ2;
			FilletPointY3 = p.FilletPointY3;
			FilletPointZ3 = p.FilletPointZ3;
			FilletPointY4 = p.FilletPointY4;
			FilletPointZ4 = p.FilletPointZ4;
		}

		/// <summary>
		/// Leaves every fillet point at zero; the extrapolation and scaling methods fill them
		/// through an object initializer right after this call.
		/// </summary>
		public StructINUFlange(double depth, double width, double webThick, double FlangeThick, 
			              double rad1, double rad2, double dweb, double xFlangeLoc) 
		{
			h = depth;
			b = width;
			tw = webThick;
			tf = FlangeThick;
			RootRadius = rad1;
			ToeRadius = rad2;
			WebDepth = dweb;
			XFlangeLocation = xFlangeLoc;
		}
		/// <summary>
		/// dims must hold at least 30 values in a fixed order: weight at 0, sizes at 1 to 8,
		/// section properties at 9 to 21 and fillet-point Y/Z pairs at 22 to 29. A shorter array
		/// throws IndexOutOfRangeException.
		/// </summary>
		public StructINUFlange(String name, double[] dims) 
		{
			mName = name;
			weight = dims[0];
			h = dims[1];
			b = dims[2];
			tw = dims[3];
			tf = dims[4];
			RootRadius = dims[5];
			ToeRadius = dims[6];
			WebDepth = dims[7];
			XFlangeLocation = dims[8];
			A = dims[9];
			Iyy = dims[10];
			Welyy = dims[11];
			Wplyy = dims[12];
			iy = dims[13];
			Avz = dims[14];
			Izz = dims[15];
			Welzz = dims[16];
			Wplzz = dims[17];
			iz = dims[18];
			ss = dims[19];
			It = dims[20];
			Iw = dims[21];
			FilletPointY1 = dims[22];
			FilletPointZ1 = dims[23];
			FilletPointY2 = dims[24];
			FilletPointZ2 = dims[25];
			FilletPointY3 = dims[26];
			FilletPointZ3 = dims[27];
			FilletPointY4 = dims[28];
			FilletPointZ4 = dims[29];
		}

		public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
		{
			// Depth and width blend with sect2, and so do the web depth and fillet points that the
			// outline joins when sect2 is an INU flange too (else this section's are kept);
			// thicknesses and radii stay those of this section.
			var _sect2 = (StructIProperties)sect2;
			var _inu = sect2 as StructINUFlange ?? this;

			var depth = h + (_sect2.h - h) * scale;
			var width = b + (_sect2.b - b) * scale;

			// XFlangeLocation is not blended but recomputed as a quarter of the blended width less
			// the web thickness, e.g. width 200 and tw 8 give 48.
			return new StructINUFlange(depth, width, tw, tf, RootRadius, ToeRadius, WebDepth + (_inu.WebDepth - WebDepth) * scale, (width - tw) / 4)
			{
				FilletPointY1 = FilletPointY1 + (_inu.FilletPointY1 - FilletPointY1) * scale,
				FilletPointZ1 = FilletPointZ1 + (_inu.FilletPointZ1 - FilletPointZ1) * scale,
				FilletPointY2 = FilletPointY2 + (_inu.FilletPointY2 - FilletPointY2) * scale,
				FilletPointZ2 = FilletPointZ2 + (_inu.FilletPointZ2 - FilletPointZ2) * scale,
				FilletPointY3 = FilletPointY3 + (_inu.FilletPointY3 - FilletPointY3) * scale,
				FilletPointZ3 = FilletPointZ3 + (_inu.FilletPointZ3 - FilletPointZ3) * scale,
				FilletPointY4 = FilletPointY4 + (_inu.FilletPointY4 - FilletPointY4) * scale,
				FilletPointZ4 = FilletPointZ4 + (_inu.FilletPointZ4 - FilletPointZ4) * scale
			};
		}

		public override StructBaseProperties extrapSect2d(double scale)
		{
			// Depth, width and the web depth and fillet points of the outline scale here; unlike
			// scale(), plate thicknesses and radii are kept.
			return new StructINUFlange(h * scale, b * scale, tw, tf, RootRadius, ToeRadius, WebDepth * scale, (b * scale - tw) / 4)
			{
				FilletPointY1 = FilletPointY1 * scale,
				FilletPointZ1 = FilletPointZ1 * scale,
				FilletPointY2 = FilletPointY2 * scale,
				FilletPointZ2 = FilletPointZ2 * scale,
				FilletPointY3 = FilletPointY3 * scale,
				FilletPointZ3 = FilletPointZ3 * scale,
				FilletPointY4 = FilletPointY4 * scale,
				FilletPointZ4 = FilletPointZ4 * scale
			};
		}

		public override StructBaseProperties scale(double scale)
		{

			// Scales every stored dimension uniformly, including the fillet points.
			return new StructINUFlange(h * scale, b * scale, tw * scale, tf * scale, RootRadius * scale, ToeRadius * scale, WebDepth * scale, XFlangeLocation * scale)
			{
				FilletPointY1 = FilletPointY1 * scale,
				FilletPointZ1 = FilletPointZ1 * scale,
				FilletPointY2 = FilletPointY2 * scale,
				FilletPointZ2 = FilletPointZ2 * scale,
				FilletPointY3 = FilletPointY3 * scale,
				FilletPointZ3 = FilletPointZ3 * scale,
				FilletPointY4 = FilletPointY4 * scale,
				FilletPointZ4 = FilletPointZ4 * scale
			};

		}

		/// <summary>
		/// Starts at the bottom of the web's right face and goes up, around the top flange, down
		/// the left web face and around the bottom flange, back to the start. Each segment begins
		/// at the previous segment's end point, which keeps the chain continuous. Every arc is
		/// defined by its start, an interior point and its end.
		/// </summary>
		public override void genGeomXSect(double tol)
		{
			Point3d pt0, pt1, pt2;
			Arc crv;
			ArcCurve rad;
			var xSect = new PolyCurve();
			pt0 = new Point3d(0, tw / 2, -WebDepth / 2);
			pt1 = new Point3d(0, tw / 2, WebDepth / 2);
			xSect.Append(new LineCurve(pt0, pt1));

			// Add inner radius
			pt2 = new Point3d(0, tw / 2 + RootRadius * MathConstants.SqrtTwoReciprocalGap,
				WebDepth / 2 + RootRadius - RootRadius * MathConstants.SqrtTwoReciprocalGap);
			// The root arc runs from the top of the web face, through an interior point offset by
			// RootRadius times MathConstants.SqrtTwoReciprocalGap, to fillet point 1.
			pt0 = new Point3d(0, FilletPointY1, FilletPointZ1);		// Radial corner
			crv = new Arc(pt1, pt2, pt0);
			rad = new ArcCurve(crv);
			xSect.Append(rad);

			// Now add Flange
			pt1 = pt0;
			pt0 = new Point3d(0, FilletPointY2, FilletPointZ2);
			xSect.Append(new LineCurve(pt1, pt0));
			// Add outer radius
			pt1 = pt0;
			pt2 = new Point3d(0, FilletPointY3, FilletPointZ3);
			pt0 = new Point3d(0, FilletPointY4, FilletPointZ4);
			crv = new Arc(pt1, pt2, pt0);
			rad = new ArcCurve(crv);
			xSect.Append(rad);

			// Now add top of Flange
			pt1 = pt0;
			// From the end of the toe arc, a straight edge runs to the outer corner at half width
			// and half depth, then the top edge crosses to the other corner.
			pt0 = new Point3d(0, b / 2, h / 2);
			xSect.Append(new LineCurve(pt1, pt0));
			pt1 = pt0;
			pt0 = new Point3d(0, -b / 2, h / 2);
			xSect.Append(new LineCurve(pt1, pt0));

			pt1 = pt0;
			// The left half reuses the same fillet points with Y negated, so the section is
			// symmetric about the Z axis.
			pt0 = new Point3d(0, -FilletPointY4, FilletPointZ4);
			xSect.Append(new LineCurve(pt1, pt0));
			// Add outer radius
			pt1 = pt0;
			pt2 = new Point3d(0, -FilletPointY3, FilletPointZ3);
			pt0 = new Point3d(0, -FilletPointY2, FilletPointZ2);
			crv = new Arc(pt1, pt2, pt0);
			rad = new ArcCurve(crv);
			xSect.Append(rad);

			// Now add Flange (vertical)
			pt1 = pt0;
			pt0 = new Point3d(0, -FilletPointY1, FilletPointZ1);
			xSect.Append(new LineCurve(pt1, pt0));

			// Add inner radius
			pt1 = pt0;
			var ptMid1 = new Point3d(0, -tw / 2 - RootRadius * MathConstants.SqrtTwoReciprocalGap, WebDepth / 2 + RootRadius - RootRadius * MathConstants.SqrtTwoReciprocalGap);
			var ptend = new Point3d(0, -tw / 2, WebDepth / 2);
			crv = new Arc(pt1, ptMid1, ptend);
			rad = new ArcCurve(crv);
			xSect.Append(rad);

			// Now add web vertical section
			pt0 = ptend;
			pt1 = new Point3d(0, -tw / 2, -WebDepth / 2);
			xSect.Append(new LineCurve(pt0, pt1));

			// Web fillet rads
			pt0 = pt1;
			// Below the web every Z is negated as well, mirroring the upper half about the Y axis,
			// and the root arc's interior offsets flip sign to match.
			ptMid1 = new Point3d(0, -tw / 2 - RootRadius * MathConstants.SqrtTwoReciprocalGap, -WebDepth / 2 - RootRadius + RootRadius * MathConstants.SqrtTwoReciprocalGap);
			ptend = new Point3d(0, -FilletPointY1, -FilletPointZ1);
			crv = new Arc(pt0, ptMid1, ptend);
			rad = new ArcCurve(crv);
			xSect.Append(rad);

			pt0 = ptend;
			pt1 = new Point3d(0, -FilletPointY2, -FilletPointZ2);
			xSect.Append(new LineCurve(pt0, pt1));

			// Add outer radius
			pt0 = pt1;
			ptMid1 = new Point3d(0, -FilletPointY3, -FilletPointZ3);
			ptend = new Point3d(0, -FilletPointY4, -FilletPointZ4);
			crv = new Arc(pt0, ptMid1, ptend);
			rad = new ArcCurve(crv);
			xSect.Append(rad);

			// Now add bottom of Flange
			pt0 = ptend;
			pt1 = new Point3d(0, -b / 2, -h / 2);
			xSect.Append(new LineCurve(pt0, pt1));

			pt0 = pt1;
			pt1 = new Point3d(0, b / 2, -h / 2);
			xSect.Append(new LineCurve(pt0, pt1));

			pt0 = pt1;
			pt1 = new Point3d(0, FilletPointY4, -FilletPointZ4);
			xSect.Append(new LineCurve(pt0, pt1));

			// Add outer radius
			pt0 = pt1;
			ptMid1 = new Point3d(0, FilletPointY3, -FilletPointZ3);
			ptend = new Point3d(0, FilletPointY2, -FilletPointZ2);
			crv = new Arc(pt0, ptMid1, ptend);
			rad = new ArcCurve(crv);
			xSect.Append(rad);

			// Now add Flange (vertical)
			pt0 = ptend;
			pt1 = new Point3d(0, FilletPointY1, -FilletPointZ1);
			xSect.Append(new LineCurve(pt0, pt1));

			// Add inner radius
			pt0 = pt1;
			ptMid1 = new Point3d(0, tw / 2 + RootRadius * MathConstants.SqrtTwoReciprocalGap, -WebDepth / 2 - RootRadius + RootRadius * MathConstants.SqrtTwoReciprocalGap);
			// This arc ends at the outline's starting point, closing the loop before
			// calcXSectFromCurve.
			ptend = new Point3d(0, tw / 2, -WebDepth / 2);
			crv = new Arc(pt0, ptMid1, ptend);
			rad = new ArcCurve(crv);
			xSect.Append(rad);

			// Create Geometric section
			var liEll = new List<Curve> { xSect };
			mGeom = calcXSectFromCurve(liEll, null,  tol);
		}
	}
}
