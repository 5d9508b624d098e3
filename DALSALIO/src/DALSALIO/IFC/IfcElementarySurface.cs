/*
 * IfcElementarySurface holds the id of an IfcAxis2Placement3D and adds it after the base surface
 * fields, both when parsing and when writing, and GetPlane reads the surface plane from that
 * placement. IfcEllipse adds two semi-axis lengths after the conic fields, in the same order for
 * parsing and writing, and builds its Rhino geometry on the placement plane.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO.Forms;

namespace DALSALIO.IFC {
	public abstract class IfcElementarySurface : IfcSurface {
		/// <summary>
		/// Lid of the IfcAxis2Placement3D in model.IFCObjects that positions the surface.
		/// </summary>
		int placementId;
		#region XBIMPROPERTIES
		internal IfcAxis2Placement3D Placement {
			get { return model.IFCObjects[placementId] as IfcAxis2Placement3D; }
		}
		#endregion
		protected IfcElementarySurface() : base() { }

		protected IfcElementarySurface(IfcElementarySurface o)
		  : base(o) {
			placementId = o.placementId;
		}

		/// <summary>
		/// Reuses an existing placement, while the Plane overload below creates a new placement on
		/// every call.
		/// </summary>
		protected IfcElementarySurface(
		  IfcAxis2Placement3D placement,
		  List<int> genData)
		  : base(placement.model, genData) {
			placementId = placement.lid;
		}

		protected IfcElementarySurface(
		  STPModelData m,
		  Plane p,
		  List<int> genData
		) : base(m, genData) {
			placementId = new IfcAxis2Placement3D(m, p, genData).lid;
		}
		#region Parsing
		protected static void parseFields(
		  IfcElementarySurface s,
		  List<string> arrFields,
		  ref int ipos
		) {
			IfcSurface.parseFields(s, arrFields, ref ipos);

			// Must be read in the same position that STPData writes it, which is right after the
			// base fields.
			s.placementId = UtilityIFC.Options.parseStr(arrFields[ipos++]);
		}
		#endregion Parsing
		#region Write
		internal override string STPData() {
			return base.STPData() + "," + UtilityIFC.Options.STPWrite(placementId);
		}
		internal override Plane GetPlane() {
			// Uses a direct cast, so an id that resolves to another type throws
			// InvalidCastException, whereas Placement gives null.
			return ((IfcAxis2Placement3D)model.IFCObjects[placementId]).Plane;
		}
		#endregion
		public override void RequestRootNode(TreeNodeBase node, bool expand) {
			// The node is expanded when expand is asked for or when a placement id is set.
			base.RequestRootNode(node, expand || placementId > 0);
		}
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
			base.RequestNodes(treeView, node);
			this.model.IFCObjects[placementId].RequestRootNode( node, false);
		}
	}
}
internal class IfcEllipse : Conic {
	internal double SemiAxis1;
	internal double SemiAxis2;
	#region XBIMPROPERTIES
	public override string KeyWord { get { return EllipseKeyWord; } }
	#endregion
	internal IfcEllipse() { }

	internal IfcEllipse(IfcEllipse ie) : base(ie) {
		this.SemiAxis1 = ie.SemiAxis1;
		this.SemiAxis2 = ie.SemiAxis2;
	}

	/// <summary>
	/// The values are stored as given; nothing checks that the first is the larger one.
	/// </summary>
	internal IfcEllipse(
	  DALSALIO.IFC.IfcAxis2Placement placement,
	  double axisMajor,
	  double axisMin,
	  List<int> genData
	) : base(placement, genData) {
		this.SemiAxis1 = axisMajor;
		this.SemiAxis2 = axisMin;
	}

	internal static void ParseFields(
	  IfcEllipse ent,
	  List<string> arrFields,
	  ref int ipos
	) {
		Conic.ParseFields(ent, arrFields, ref ipos);

		// Both values are read with the culture settings in NumberInfo, in the same order STPData
		// writes them.
		ent.SemiAxis1 =
		  double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);

		ent.SemiAxis2 =
		  double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);
	}

	internal static IfcEllipse Parse(string strDef) {
		IfcEllipse ifcObject = new IfcEllipse();
		int parsePos = 0;

		ParseFields(
		  ifcObject,
		  DALSALIO.IFC.UtilityIFC.Options.extractArguments(strDef),
		  ref parsePos);
		return ifcObject;
	}

	internal override string STPData() {
		return
		  base.STPData() + "," +
		  DALSALIO.IFC.UtilityIFC.Options.STPWrite(SemiAxis1) + "," +
		  DALSALIO.IFC.UtilityIFC.Options.STPWrite(SemiAxis2);
	}

	/// <summary>
	/// Returns the NURBS form of the ellipse built on the placement plane.
	/// </summary>
	internal override Curve getCurve() {
		return ToEllipse().ToNurbsCurve();
	}

	internal Ellipse ToEllipse() {
		return new Ellipse(this.PlacementPlane, this.SemiAxis1, this.SemiAxis2);
	}

	/// <summary>
	/// Angle is in radians: 0 gives the point SemiAxis1 along the plane's X axis, and π/2 gives the
	/// point SemiAxis2 along its Y axis.
	/// </summary>
	internal override Point3d pointAt(double angle) {
		return this.PlacementPlane.PointAt(
		  SemiAxis1 * Math.Cos(angle),
		  SemiAxis2 * Math.Sin(angle));
	}

	internal static string EllipseKeyWord = "IFCELLIPSE";
}
