/*
 * Defines cross-section property classes for a tapered I-section, a tapered tee, a tapered angle
 * and a rounded rectangle. Each class lays out its outline in the plane x = 0, with y across the
 * section and z up. genGeomXSect passes the closed outline to calcXSectFromCurve, which fills
 * mGeom. The three tapered shapes also build capped and uncapped meshes through
 * GeomXsect.CreateMeshFromSection. The extrapSect2d overloads derive a new unnamed section by
 * blending or scaling the overall dimensions, while scale multiplies every dimension the
 * constructor takes. ToString builds a label from resource strings unless a real name is set, and
 * the I-section and tee can also produce IFC profiles.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;
namespace DALSALIO.Structure.Props
{
	/// <summary>
	/// Tapered I-section with its own top and bottom flange widths and thicknesses. It is symmetric
	/// about y = 0 and spans z = -h/2 to h/2. The web thickness changes linearly from under the top
	/// flange to the top of the bottom flange.
	/// </summary>
	public class StructTapIProperties : StructBasePropertiesTypPerim
	{
		/// <summary>
		/// Full top flange width; the outline spans ±WidthTop/2 at the top.
		/// </summary>
		internal double WidthTop;

		internal double WidthBot;

		/// <summary>
		/// Web thickness where the web meets the underside of the top flange. The web tapers
		/// straight from this to WebThickBot at the top face of the bottom flange.
		/// </summary>
		internal double WebThickTop;

		internal double WebThickBot;

		/// <summary>
		/// Thickness of the bottom flange, measured up from z = -h/2.
		/// </summary>
		internal double FlangeThickBot;

		/// <summary>
		/// Thickness of the top flange, measured down from z = h/2.
		/// </summary>
		internal double FlangeThickTop;

		public StructTapIProperties(StructTapIProperties p)
			: base(p)
		{
			WidthTop = p.WidthTop;
			WidthBot = p.WidthBot;
			WebThickTop = p.WebThickTop;
			WebThickBot = p.WebThickBot;
			FlangeThickBot = p.FlangeThickBot;
			FlangeThickTop = p.FlangeThickTop;
		}

		/// <summary>
		/// The last two parameters share names with the fields, so the body must assign them
		/// through this; note that the top thickness comes before the bottom one here.
		/// </summary>
		public StructTapIProperties(string name, double depth, double widthTop, double widthBot, double webThickTop, double webThickBot, double FlangeThickTop, double FlangeThickBot)
			: base(name)
		{
			h = depth;
			WidthTop = widthTop;
			WidthBot = widthBot;
			WebThickTop = webThickTop;
			WebThickBot = webThickBot;
			this.FlangeThickTop = FlangeThickTop;
			this.FlangeThickBot = FlangeThickBot;
		}

		/// <summary>
		/// Blends depth and both flange widths linearly, from this section at scale 0 toward sect2
		/// at scale 1; values outside 0 to 1 extrapolate. Thicknesses always come from this
		/// section. Example: h 400 here and 600 in sect2 at scale 0.25 gives 400 + 200 × 0.25 =
		/// 450. The cast throws InvalidCastException when sect2 is another section class.
		/// </summary>
		public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
		{
			StructTapIProperties structTapIProperties = (StructTapIProperties)sect2;
			double num = h + (structTapIProperties.h - h) * scale;
			double num2 = WidthTop + (structTapIProperties.WidthTop - WidthTop) * scale;
			double num3 = WidthBot + (structTapIProperties.WidthBot - WidthBot) * scale;
			return new StructTapIProperties("", num, num2, num3, WebThickTop, WebThickBot, FlangeThickTop, FlangeThickBot);
		}

		/// <summary>
		/// Multiplies only depth and the flange widths; all four thicknesses are kept, unlike
		/// scale, which multiplies all seven values.
		/// </summary>
		public override StructBaseProperties extrapSect2d(double scale)
		{
			return new StructTapIProperties("", h * scale, WidthTop * scale, WidthBot * scale, WebThickTop, WebThickBot, FlangeThickTop, FlangeThickBot);
		}

		/// <summary>
		/// Every dimension is multiplied, so a scale of 2 turns a 10 flange thickness into 20 as
		/// well as doubling the depth.
		/// </summary>
		public override StructBaseProperties scale(double scale)
		{
			return new StructTapIProperties("", h * scale, WidthTop * scale, WidthBot * scale, WebThickTop * scale, WebThickBot * scale, FlangeThickTop * scale, FlangeThickBot * scale);
		}

		/// <summary>
		/// The outline starts at the top-left flange corner and crosses the top flange. It then
		/// goes down the right side of the web and bottom flange and back up the left side. The
		/// first point is repeated at the end to close it.
		/// </summary>
		public override void genGeomXSect(double tol)
		{
			List<Point3d> list = new List<Point3d>();
			list.Add(new Point3d(0.0, (0.0 - WidthTop) / 2.0, h / 2.0));
			list.Add(new Point3d(0.0, WidthTop / 2.0, h / 2.0));
			list.Add(new Point3d(0.0, WidthTop / 2.0, h / 2.0 - FlangeThickTop));
			list.Add(new Point3d(0.0, WebThickTop / 2.0, h / 2.0 - FlangeThickTop));
			// This point and the one before it form the right web edge, which slants from
			// WebThickTop/2 to WebThickBot/2 to make the taper.
			list.Add(new Point3d(0.0, WebThickBot / 2.0, (0.0 - h) / 2.0 + FlangeThickBot));
			list.Add(new Point3d(0.0, WidthBot / 2.0, (0.0 - h) / 2.0 + FlangeThickBot));
			list.Add(new Point3d(0.0, WidthBot / 2.0, (0.0 - h) / 2.0));
			list.Add(new Point3d(0.0, (0.0 - WidthBot) / 2.0, (0.0 - h) / 2.0));
			list.Add(new Point3d(0.0, (0.0 - WidthBot) / 2.0, (0.0 - h) / 2.0 + FlangeThickBot));
			list.Add(new Point3d(0.0, (0.0 - WebThickBot) / 2.0, (0.0 - h) / 2.0 + FlangeThickBot));
			list.Add(new Point3d(0.0, (0.0 - WebThickTop) / 2.0, h / 2.0 - FlangeThickTop));
			list.Add(new Point3d(0.0, (0.0 - WidthTop) / 2.0, h / 2.0 - FlangeThickTop));
			list.Add(new Point3d(0.0, (0.0 - WidthTop) / 2.0, h / 2.0));
			PolylineCurve item = new PolylineCurve(list);
			List<Curve> curves = new List<Curve>(new Curve[1] { item });
			mGeom = calcXSectFromCurve(curves, null, tol);
		}

		/// <summary>
		/// Uses the same 12 corners as genGeomXSect without the closing repeat, because the index
		/// lists below refer to points by their position in this list.
		/// </summary>
		internal override bool meshSection(double len, ref Rhino.Geometry.Mesh mesh3d, ref Rhino.Geometry.Mesh mesh3dNoCap, ref Rhino.Geometry.Mesh mesh3dNoFillet, ref Rhino.Geometry.Mesh mesh3dNoCapNoFillet)
		{
			List<Point3d> list = new List<Point3d>(12);
			list.Add(new Point3d(0.0, (0.0 - WidthTop) / 2.0, h / 2.0));
			list.Add(new Point3d(0.0, WidthTop / 2.0, h / 2.0));
			list.Add(new Point3d(0.0, WidthTop / 2.0, h / 2.0 - FlangeThickTop));
			list.Add(new Point3d(0.0, WebThickTop / 2.0, h / 2.0 - FlangeThickTop));
			list.Add(new Point3d(0.0, WebThickBot / 2.0, (0.0 - h) / 2.0 + FlangeThickBot));
			list.Add(new Point3d(0.0, WidthBot / 2.0, (0.0 - h) / 2.0 + FlangeThickBot));
			list.Add(new Point3d(0.0, WidthBot / 2.0, (0.0 - h) / 2.0));
			list.Add(new Point3d(0.0, (0.0 - WidthBot) / 2.0, (0.0 - h) / 2.0));
			list.Add(new Point3d(0.0, (0.0 - WidthBot) / 2.0, (0.0 - h) / 2.0 + FlangeThickBot));
			list.Add(new Point3d(0.0, (0.0 - WebThickBot) / 2.0, (0.0 - h) / 2.0 + FlangeThickBot));
			list.Add(new Point3d(0.0, (0.0 - WebThickTop) / 2.0, h / 2.0 - FlangeThickTop));
			list.Add(new Point3d(0.0, (0.0 - WidthTop) / 2.0, h / 2.0 - FlangeThickTop));
			// Read in fours, the indices give three quads: the top flange (0,1,2,11), the web
			// trapezoid (10,3,4,9) and the bottom flange (8,5,6,7).
			List<int> connect = new List<int>(new int[12]
			{
				0, 1, 2, 11, 10, 3, 4, 9, 8, 5,
				6, 7
			});
			// Index pairs give the 12 outline edges, walking the corners in list order and closing
			// from 11 back to 0.
			List<int> edgeConnect = new List<int>(new int[24]
			{
				0, 1, 1, 2, 2, 3, 3, 4, 4, 5,
				5, 6, 6, 7, 7, 8, 8, 9, 9, 10,
				10, 11, 11, 0
			});
			mesh3d = GeomXsect.CreateMeshFromSection(new StructSectMesh(list, connect, edgeConnect), 1.0);
			// The uncapped variant passes an empty face list, so only the outline edges go to
			// CreateMeshFromSection.
			mesh3dNoCap = GeomXsect.CreateMeshFromSection(new StructSectMesh(list, new List<int>(), edgeConnect), 1.0);
			// The outline has only sharp corners, so the no-fillet meshes are plain copies of the
			// capped and uncapped ones; DuplicateMesh gives separate objects rather than shared
			// references.
			mesh3dNoFillet = mesh3d.DuplicateMesh();
			mesh3dNoCapNoFillet = mesh3dNoCap.DuplicateMesh();
			return true;
		}

		public override string ToString()
		{
			// When haveRealName is set, the stored name is used as the label instead of the dimension list.
			if (haveRealName)
			{
				return mName;
			}
			// Writes a type prefix followed by the seven dimensions in constructor order. Each
			// value is formatted with ggBasic.NumberInfo, and resource string 6385 separates them.
			return ResourceStrings.LookupString(119482) + h.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + WidthTop.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + WidthBot.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + WebThickTop.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + WebThickBot.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + FlangeThickTop.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + FlangeThickBot.ToString(ggBasic.NumberInfo);
		}

		internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
		{
			// Profile points start and end at the same bottom-right web corner so the polyline is
			// closed, and they run in the opposite direction to the mesh outline.
			IfcPolyline ifcPolyLine = new IfcPolyline(new List<IfcCartesianPoint>
			{
				new IfcCartesianPoint(md, new Point2d(WebThickBot / 2.0, (0.0 - h) / 2.0 + FlangeThickBot), genData),
				new IfcCartesianPoint(md, new Point2d(WebThickTop / 2.0, h / 2.0 - FlangeThickTop), genData),
				new IfcCartesianPoint(md, new Point2d(WidthTop / 2.0, h / 2.0 - FlangeThickTop), genData),
				new IfcCartesianPoint(md, new Point2d(WidthTop / 2.0, h / 2.0), genData),
				new IfcCartesianPoint(md, new Point2d((0.0 - WidthTop) / 2.0, h / 2.0), genData),
				new IfcCartesianPoint(md, new Point2d((0.0 - WidthTop) / 2.0, h / 2.0 - FlangeThickTop), genData),
				new IfcCartesianPoint(md, new Point2d((0.0 - WebThickTop) / 2.0, h / 2.0 - FlangeThickTop), genData),
				new IfcCartesianPoint(md, new Point2d((0.0 - WebThickBot) / 2.0, (0.0 - h) / 2.0 + FlangeThickBot), genData),
				new IfcCartesianPoint(md, new Point2d((0.0 - WidthBot) / 2.0, (0.0 - h) / 2.0 + FlangeThickBot), genData),
				new IfcCartesianPoint(md, new Point2d((0.0 - WidthBot) / 2.0, (0.0 - h) / 2.0), genData),
				new IfcCartesianPoint(md, new Point2d(WidthBot / 2.0, (0.0 - h) / 2.0), genData),
				new IfcCartesianPoint(md, new Point2d(WidthBot / 2.0, (0.0 - h) / 2.0 + FlangeThickBot), genData),
				new IfcCartesianPoint(md, new Point2d(WebThickBot / 2.0, (0.0 - h) / 2.0 + FlangeThickBot), genData)
			}, genData);
			// The 13-point polyline becomes an arbitrary closed profile carrying the given name.
			return new IfcArbitraryClosedProfileDef(name, ifcPolyLine, genData);
		}
	}
	/// <summary>
	/// Tee section whose web can taper. It reuses the base fields h, b and tf for the depth, flange
	/// width and flange thickness.
	/// </summary>
	public class StructTapTeeProperties : StructBasePropertiesTypPerim
	{
		/// <summary>
		/// Web thickness directly under the flange, at z = h/2 - tf.
		/// </summary>
		internal double WebThickTop;

		/// <summary>
		/// Web thickness at the bottom tip, z = -h/2.
		/// </summary>
		internal double WebThickBot;

		public StructTapTeeProperties(StructTapTeeProperties p)
			: base(p)
		{
			WebThickTop = p.WebThickTop;
			WebThickBot = p.WebThickBot;
			// Copies tf into tf, so the copy keeps whatever tf reports for the source.
			tf = p.tf;
		}

		public StructTapTeeProperties(string name, double depth, double width, double webThickTop, double webThickBot, double flangeThick)
			: base(name)
		{
			h = depth;
			b = width;
			WebThickTop = webThickTop;
			WebThickBot = webThickBot;
			tf = flangeThick;
		}

		/// <summary>
		/// Reads a table row. Index 0 is the weight, 1 to 4 are the depth, width, a single web
		/// thickness used for both ends (so the web is untapered) and the flange thickness, and 6
		/// to 18 are the section constants. The array needs at least 19 entries or an
		/// IndexOutOfRangeException is thrown.
		/// </summary>
		public StructTapTeeProperties(string name, double[] dims)
			: base(name)
		{
			weight = dims[0];
			h = dims[1];
			b = dims[2];
			WebThickBot = (WebThickTop = dims[3]);
			tf = dims[4];
			A = dims[6];
			Iyy = dims[7];
			Welyy = dims[8];
			Wplyy = dims[9];
			iy = dims[10];
			Avz = dims[11];
			Izz = dims[12];
			Welzz = dims[13];
			Wplzz = dims[14];
			iz = dims[15];
			ss = dims[16];
			It = dims[17];
			Iw = dims[18];
		}

		/// <summary>
		/// Blends only depth and flange width toward sect2 by scale; web and flange thicknesses
		/// stay from this section. Example: b 200 here and 300 there at scale 0.5 gives 250.
		/// </summary>
		public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
		{
			StructTapTeeProperties structTapTeeProperties = (StructTapTeeProperties)sect2;
			double num = h + (structTapTeeProperties.h - h) * scale;
			double num2 = b + (structTapTeeProperties.b - b) * scale;
			return new StructTapTeeProperties("", num, num2, WebThickTop, WebThickBot, tf);
		}

		/// <summary>
		/// Multiplies depth and width only; the thicknesses are unchanged.
		/// </summary>
		public override StructBaseProperties extrapSect2d(double scale)
		{
			return new StructTapTeeProperties("", h * scale, b * scale, WebThickTop, WebThickBot, tf);
		}

		/// <summary>
		/// Multiplies all five dimensions, but the section constants set by the array constructor
		/// are not passed to the new object.
		/// </summary>
		public override StructBaseProperties scale(double scale)
		{
			return new StructTapTeeProperties("", h * scale, b * scale, WebThickTop * scale, WebThickBot * scale, tf * scale);
		}

		/// <summary>
		/// Tee with the flange at the top of width b and the web narrowing from WebThickTop under
		/// the flange to WebThickBot at the bottom, centred at the origin. The first point is
		/// repeated at the end to close the outline.
		/// </summary>
		public override void genGeomXSect(double tol)
		{
			List<Point3d> list = new List<Point3d>();
			list.Add(new Point3d(0.0, b / 2.0, h / 2.0));
			list.Add(new Point3d(0.0, (0.0 - b) / 2.0, h / 2.0));
			list.Add(new Point3d(0.0, (0.0 - b) / 2.0, h / 2.0 - tf));
			list.Add(new Point3d(0.0, (0.0 - WebThickTop) / 2.0, h / 2.0 - tf));
			list.Add(new Point3d(0.0, (0.0 - WebThickBot) / 2.0, (0.0 - h) / 2.0));
			list.Add(new Point3d(0.0, WebThickBot / 2.0, (0.0 - h) / 2.0));
			list.Add(new Point3d(0.0, WebThickTop / 2.0, h / 2.0 - tf));
			list.Add(new Point3d(0.0, b / 2.0, h / 2.0 - tf));
			list.Add(new Point3d(0.0, b / 2.0, h / 2.0));
			PolylineCurve polylineCurve = new PolylineCurve(list);
			List<Curve> curves = new List<Curve>(new Curve[1] { polylineCurve });
			mGeom = calcXSectFromCurve(curves, null, tol);
		}

		/// <summary>
		/// Uses the eight tee corners without the closing point that genGeomXSect adds.
		/// </summary>
		internal override bool meshSection(double len, ref Rhino.Geometry.Mesh mesh3d, ref Rhino.Geometry.Mesh mesh3dNoCap, ref Rhino.Geometry.Mesh mesh3dNoFillet, ref Rhino.Geometry.Mesh mesh3dNoCapNoFillet)
		{
			List<Point3d> list = new List<Point3d>(8);
			list.Add(new Point3d(0.0, b / 2.0, h / 2.0));
			list.Add(new Point3d(0.0, (0.0 - b) / 2.0, h / 2.0));
			list.Add(new Point3d(0.0, (0.0 - b) / 2.0, h / 2.0 - tf));
			list.Add(new Point3d(0.0, (0.0 - WebThickTop) / 2.0, h / 2.0 - tf));
			list.Add(new Point3d(0.0, (0.0 - WebThickBot) / 2.0, (0.0 - h) / 2.0));
			list.Add(new Point3d(0.0, WebThickBot / 2.0, (0.0 - h) / 2.0));
			list.Add(new Point3d(0.0, WebThickTop / 2.0, h / 2.0 - tf));
			list.Add(new Point3d(0.0, b / 2.0, h / 2.0 - tf));
			// Read in fours, the indices give the flange rectangle (0,1,2,7) and the web trapezoid
			// (3,4,5,6).
			List<int> connect = new List<int>(new int[8] { 0, 1, 2, 7, 3, 4, 5, 6 });
			// Eight edges walk the outline in list order and close from 7 back to 0.
			List<int> edgeConnect = new List<int>(new int[16]
			{
				0, 1, 1, 2, 2, 3, 3, 4, 4, 5,
				5, 6, 6, 7, 7, 0
			});
			mesh3d = GeomXsect.CreateMeshFromSection(new StructSectMesh(list, connect, edgeConnect), 1.0);
			mesh3dNoCap = GeomXsect.CreateMeshFromSection(new StructSectMesh(list, new List<int>(), edgeConnect), 1.0);
			mesh3dNoFillet = mesh3d.DuplicateMesh();
			mesh3dNoCapNoFillet = mesh3dNoCap.DuplicateMesh();
			return true;
		}

		public override string ToString()
		{
			if (haveRealName)
			{
				return mName;
			}
			return ResourceStrings.LookupString(119463) + h.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + b.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + WebThickTop.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + WebThickBot.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + tf.ToString(ggBasic.NumberInfo);
		}

		internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
		{
			// A profile is produced only when both web thicknesses agree within 1e-5, for example
			// 10 and 10.000001. A tapered web returns null, so callers must handle a missing
			// profile.
			if (Math.Abs(WebThickTop - WebThickBot) < 1E-05)
			{
				return new SectionProfileDef(md, name, h, b, WebThickBot, tf, genData);
			}
			return null;
		}
	}
	/// <summary>
	/// Angle section placed with its outer corner at the origin rather than centred. The vertical
	/// leg rises to z = h and the horizontal leg reaches to y = -b.
	/// </summary>
	public class StructTapAngProperties : StructBasePropertiesTypPerim
	{
		internal double WebThickTop;

		internal double WebThickBot;

		public StructTapAngProperties(StructTapAngProperties p)
			: base(p)
		{
			WebThickTop = p.WebThickTop;
			WebThickBot = p.WebThickBot;
			tf = p.tf;
		}

		public StructTapAngProperties(string name, double depth, double width, double webThickTop, double webThickBot, double flangeThick)
			: base(name)
		{
			h = depth;
			b = width;
			WebThickTop = webThickTop;
			WebThickBot = webThickBot;
			tf = flangeThick;
		}

		/// <summary>
		/// Blends depth and leg width toward sect2 by scale; thicknesses are kept. The cast fails
		/// for any other section class.
		/// </summary>
		public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
		{
			StructTapAngProperties structTapAngProperties = (StructTapAngProperties)sect2;
			double num = h + (structTapAngProperties.h - h) * scale;
			double num2 = b + (structTapAngProperties.b - b) * scale;
			return new StructTapAngProperties("", num, num2, WebThickTop, WebThickBot, tf);
		}

		public override StructBaseProperties extrapSect2d(double scale)
		{
			// Multiplies depth and width only; the thicknesses are unchanged.
			return new StructTapAngProperties("", h * scale, b * scale, WebThickTop, WebThickBot, tf);
		}

		public override StructBaseProperties scale(double scale)
		{
			return new StructTapAngProperties("", h * scale, b * scale, WebThickTop * scale, WebThickBot * scale, tf * scale);
		}

		/// <summary>
		/// Angle with its outer corner at the origin. The vertical leg runs up to h at thickness
		/// WebThickTop and the horizontal leg runs out to -b at thickness tf. Dividing by 1.0
		/// has no effect.
		/// </summary>
		public override void genGeomXSect(double tol)
		{
			List<Point3d> list = new List<Point3d>();
			list.Add(new Point3d(0.0, (0.0 - WebThickTop) / 1.0, h / 1.0));
			list.Add(new Point3d(0.0, 0.0, h / 1.0));
			list.Add(new Point3d(0.0, 0.0, 0.0));
			list.Add(new Point3d(0.0, (0.0 - b) / 1.0, 0.0));
			list.Add(new Point3d(0.0, (0.0 - b) / 1.0, tf / 1.0));
			// The inner face of the vertical leg slopes from WebThickTop at the top to WebThickBot
			// where it meets the horizontal leg at height tf.
			list.Add(new Point3d(0.0, (0.0 - WebThickBot) / 1.0, tf / 1.0));
			list.Add(new Point3d(0.0, (0.0 - WebThickTop) / 1.0, h / 1.0));
			PolylineCurve item = new PolylineCurve(list);
			List<Curve> curves = new List<Curve>(new Curve[1] { item });
			mGeom = calcXSectFromCurve(curves, null, tol);
		}

		internal override bool meshSection(double len, ref Rhino.Geometry.Mesh mesh3d, ref Rhino.Geometry.Mesh mesh3dNoCap, ref Rhino.Geometry.Mesh mesh3dNoFillet, ref Rhino.Geometry.Mesh mesh3dNoCapNoFillet)
		{
			List<Point3d> list = new List<Point3d>(6);
			list.Add(new Point3d(0.0, (0.0 - WebThickTop) / 1.0, h / 1.0));
			list.Add(new Point3d(0.0, 0.0, h / 1.0));
			list.Add(new Point3d(0.0, 0.0, 0.0));
			list.Add(new Point3d(0.0, (0.0 - b) / 1.0, 0.0));
			list.Add(new Point3d(0.0, (0.0 - b) / 1.0, tf));
			list.Add(new Point3d(0.0, (0.0 - WebThickBot) / 1.0, tf));
			list.Add(new Point3d(0.0, (0.0 - WebThickTop) / 1.0, h / 1.0));
			// Quads (0,1,2,5) and (2,3,4,5) split the angle into the vertical leg and the foot.
			List<int> connect = new List<int>(new int[8] { 0, 1, 2, 5, 2, 3, 4, 5 });
			// Six edges trace the outline corner by corner and close from 5 back to 0.
			List<int> edgeConnect = new List<int>(new int[12]
			{
				0, 1, 1, 2, 2, 3, 3, 4, 4, 5,
				5, 0
			});
			mesh3d = GeomXsect.CreateMeshFromSection(new StructSectMesh(list, connect, edgeConnect), 1.0);
			mesh3dNoCap = GeomXsect.CreateMeshFromSection(new StructSectMesh(list, new List<int>(), edgeConnect), 1.0);
			// With only sharp corners, the no-fillet variants are copies of the two meshes just
			// built.
			mesh3dNoFillet = mesh3d.DuplicateMesh();
			mesh3dNoCapNoFillet = mesh3dNoCap.DuplicateMesh();
			return true;
		}

		public override string ToString()
		{
			if (haveRealName)
			{
				return mName;
			}
			// The label lists depth, width, both web thicknesses and the flange thickness,
			// separated by resource string 6385.
			return ResourceStrings.LookupString(120144) + h.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + b.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + WebThickTop.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + WebThickBot.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + tf.ToString(ggBasic.NumberInfo);
		}
	}
	/// <summary>
	/// Rounded rectangle of depth h and width b. Its corners are either rounded with Radius or,
	/// when Radius is 0, fully rounded into semicircular ends.
	/// </summary>
	public class StructRectCircProperties : StructBasePropertiesTyp
	{
		/// <summary>
		/// Corner radius. It is 0 unless the four-argument constructor sets it.
		/// </summary>
		internal double Radius;

		public StructRectCircProperties(StructRectCircProperties p)
			: base(p)
		{
			Radius = p.Radius;
		}

		public StructRectCircProperties(string name, double depth, double width)
			: base(name)
		{
			h = depth;
			b = width;
		}

		public StructRectCircProperties(string name, double depth, double width, double radius)
			: base(name)
		{
			h = depth;
			b = width;
			Radius = radius;
		}

		/// <summary>
		/// None of the three derived sections passes Radius on, so each gets Radius 0. genGeomXSect
		/// then draws it with fully rounded ends.
		/// </summary>
		public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
		{
			StructRectCircProperties structRectCircProperties = (StructRectCircProperties)sect2;
			double num = h + (structRectCircProperties.h - h) * scale;
			double num2 = b + (structRectCircProperties.b - b) * scale;
			return new StructRectCircProperties("", num, num2);
		}

		public override StructBaseProperties extrapSect2d(double scale)
		{
			return new StructRectCircProperties("", h * scale, b * scale);
		}

		public override StructBaseProperties scale(double scale)
		{
			return new StructRectCircProperties("", h * scale, b * scale);
		}

		public override void genGeomXSect(double tol)
		{
			PolyCurve polyCurve = new PolyCurve();
			// This branch handles a wide shape or any shape with an explicit radius: straight top
			// and bottom edges with rounded ends. With a radius the corners are rounded by it and
			// straight side edges join them. Without a radius the ends are full semicircles
			// of radius depth/2. Example: depth 100 and width 300 give straight edges at y = ±100
			// and arcs reaching out to y = ±150.
			if (Radius > 0.0 || h < b)
			{
				// Example with a radius: h 200, b 300 and Radius 20 give num 130, num2 100, num3
				// 150 and num9 80. The top edge spans y = ±130 at z = 100, an arc turns down to
				// (150, 80), and a side edge runs from z = 80 to -80.
				double num4 = (Radius > 0.0) ? Radius : (h / 2.0);
				double num = b / 2.0 - num4;
				double num2 = h / 2.0;
				double num3 = b / 2.0;
				double num9 = num2 - num4;
				// Each arc's middle point sits 45° around a circle of radius num4 centred at the
				// corner point (num, num9).
				double num5 = num + num4 / Math.Sqrt(2.0);
				double num6 = num9 + num4 / Math.Sqrt(2.0);
				LineCurve curve = new LineCurve(new Point3d(0.0, 0.0 - num, num2), new Point3d(0.0, num, num2));
				polyCurve.Append(curve);
				Arc arc = new Arc(new Point3d(0.0, num, num2), new Point3d(0.0, num5, num6), new Point3d(0.0, num3, num9));
				polyCurve.Append(new ArcCurve(arc));
				// Side edges are added only when the straight part num9 is positive. For full
				// semicircular ends num9 is 0, and the two arcs on each side meet directly at z =
				// 0.
				if (num9 > 0.0)
				{
					polyCurve.Append(new LineCurve(new Point3d(0.0, num3, num9), new Point3d(0.0, num3, 0.0 - num9)));
				}
				arc = new Arc(new Point3d(0.0, num3, 0.0 - num9), new Point3d(0.0, num5, 0.0 - num6), new Point3d(0.0, num, 0.0 - num2));
				polyCurve.Append(new ArcCurve(arc));
				curve = new LineCurve(new Point3d(0.0, num, 0.0 - num2), new Point3d(0.0, 0.0 - num, 0.0 - num2));
				polyCurve.Append(curve);
				arc = new Arc(new Point3d(0.0, 0.0 - num, 0.0 - num2), new Point3d(0.0, 0.0 - num5, 0.0 - num6), new Point3d(0.0, 0.0 - num3, 0.0 - num9));
				polyCurve.Append(new ArcCurve(arc));
				if (num9 > 0.0)
				{
					polyCurve.Append(new LineCurve(new Point3d(0.0, 0.0 - num3, 0.0 - num9), new Point3d(0.0, 0.0 - num3, num9)));
				}
				arc = new Arc(new Point3d(0.0, 0.0 - num3, num9), new Point3d(0.0, 0.0 - num5, num6), new Point3d(0.0, 0.0 - num, num2));
				polyCurve.Append(new ArcCurve(arc));
			}
			else
			{
				// Tall shape without a radius: straight vertical sides at y = ±b/2 between z = ±(h
				// - b)/2, closed by semicircles of radius b/2. Example: h 300 and b 100 give sides
				// from z = -100 to 100 and caps peaking at z = ±150.
				double num2 = b / 2.0;
				double z = (h - b) / 2.0;
				double num3 = h / 2.0;
				// num7 and num8 place each quarter arc's middle point 45° around its cap circle,
				// whose centre is at (0, ±z).
				double num7 = b / 2.0 / Math.Sqrt(2.0);
				double num8 = z + b / 2.0 / Math.Sqrt(2.0);
				// The outline runs up the left side, over the top cap as two quarter arcs, down
				// the right side and back under the bottom cap. When h equals b, z is 0 and the
				// outline becomes a circle of diameter b.
				LineCurve curve = new LineCurve(new Point3d(0.0, 0.0 - num2, 0.0 - z), new Point3d(0.0, 0.0 - num2, z));
				polyCurve.Append(curve);
				Arc arc = new Arc(new Point3d(0.0, 0.0 - num2, z), new Point3d(0.0, 0.0 - num7, num8), new Point3d(0.0, 0.0, num3));
				polyCurve.Append(new ArcCurve(arc));
				arc = new Arc(new Point3d(0.0, 0.0, num3), new Point3d(0.0, num7, num8), new Point3d(0.0, num2, z));
				polyCurve.Append(new ArcCurve(arc));
				curve = new LineCurve(new Point3d(0.0, num2, z), new Point3d(0.0, num2, 0.0 - z));
				polyCurve.Append(curve);
				arc = new Arc(new Point3d(0.0, num2, 0.0 - z), new Point3d(0.0, num7, 0.0 - num8), new Point3d(0.0, 0.0, 0.0 - num3));
				polyCurve.Append(new ArcCurve(arc));
				arc = new Arc(new Point3d(0.0, 0.0, 0.0 - num3), new Point3d(0.0, 0.0 - num7, 0.0 - num8), new Point3d(0.0, 0.0 - num2, 0.0 - z));
				polyCurve.Append(new ArcCurve(arc));
			}
			List<Curve> curves = new List<Curve>(new Curve[1] { polyCurve });
			mGeom = calcXSectFromCurve(curves, null, tol);
		}

		public override string ToString()
		{
			if (haveRealName)
			{
				return mName;
			}
			// The label shows only depth and width; Radius is not included.
			return ResourceStrings.LookupString(120157) + h.ToString(ggBasic.NumberInfo) + ResourceStrings.LookupString(6385) + b.ToString(ggBasic.NumberInfo);
		}
	}
}
