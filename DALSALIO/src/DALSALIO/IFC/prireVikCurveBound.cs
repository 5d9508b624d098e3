/*
 * Models 2D curve segments. An abstract base holds a start-point reference, a start direction and
 * a length, and a circular-arc subclass adds a radius and a clockwise flag. Each ParseFields reads
 * the inherited fields first, then its own, and STPData writes them in that same order, so a
 * parsed entity writes back with its fields in place. The arc's getCurve returns null, so it
 * yields no Rhino curve.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;
using DALSALIO;

namespace DALSALIO.IFC{
	public abstract class IfcCurveSegment2D : IfcBoundedCurve
	{
        #region DATA
		/// <summary>
		/// Entity id of the start point; StartPoint yields null when the entity there is not an
		/// IfcCartesianPoint.
		/// </summary>
		int startPointIndex = 0;
		internal IfcCartesianPoint StartPoint { get { return ModelContext.Entities[startPointIndex] as IfcCartesianPoint; } }
		double startDirection = 0.0;
		double segmentLength = 0.0;
        #endregion
		
		#region c&d
		protected IfcCurveSegment2D(){}
		protected IfcCurveSegment2D(IfcCurveSegment2D p) : base(p) 
        {
			startPointIndex = p.startPointIndex;
			startDirection = p.startDirection;
			segmentLength = p.segmentLength;
		}
	
        /// <summary>
        /// Takes its model from start, so start must not be null; only the point's Index is stored,
        /// not the point itself.
        /// </summary>
        protected IfcCurveSegment2D(IfcCartesianPoint start, double startDirection, double length, List<int> genData)
            : base(start.mModel, genData)
        {
            startPointIndex = start.Index;
            this.startDirection = startDirection;
            segmentLength = length;
        }
        #endregion

		#region iN&Out
		internal static void ParseFields(IfcCurveSegment2D p, List<string> args, ref int pos)
		{
		    // Fields are read in order: bounded-curve attributes, start reference, start
		    // direction, length.
		    IfcBoundedCurve.parseFields(p, args, ref pos);
		    p.startPointIndex = UtilityIFC.Options.ParseRefValue(args[pos++]);
		    p.startDirection = UtilityIFC.Options.ParseReal(args[pos++]);
		    p.segmentLength = UtilityIFC.Options.ParseReal(args[pos++]);
        }
		/// <summary>
		/// The start reference is written as its plain integer rather than through FormatRefValue.
		/// </summary>
		internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(1242) + startPointIndex +
						ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(startDirection) +
						ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(segmentLength); }
        #endregion

        #region EXTENT Func
        /// <summary>
        /// The node is always expanded, since the start point is always listed as a child.
        /// </summary>
        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand) { base.RequestRootNode(node, true); }
        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {
			base.RequestNodes(treeView, node);
			// The start point is added as a collapsed child.
			ModelContext.Entities[startPointIndex].RequestRootNode(node, false); 
        }
        #endregion
    }
	public class IfcCircularArcSegment2D : IfcCurveSegment2D
	{
        #region DATA
        internal static String sKeyWord = ResourceStrings.LookupString(1247);
		public override string KeyWord { get { return sKeyWord; } }
		double radius = 0.0;
		/// <summary>
		/// Written through FormatBool and read back through ParseFlag.
		/// </summary>
		bool bRotateClockwise = false;
		#endregion

		#region c&d
		internal IfcCircularArcSegment2D() {}
		internal IfcCircularArcSegment2D(IfcCircularArcSegment2D p) : base(p)
		{
			radius = p.radius;
			bRotateClockwise = p.bRotateClockwise;
		}
	
		internal IfcCircularArcSegment2D(IfcCartesianPoint start, double startDirection, double length,
						double radius, bool bRotateClockwise, List<int> genData)
			: base(start, startDirection, length, genData)
		{
			this.radius = radius;
			this.bRotateClockwise = bRotateClockwise;
		}
        #endregion

		#region iN&Out
		internal static void ParseFields(IfcCircularArcSegment2D p, List<string> args, ref int pos)
		{
		    IfcCurveSegment2D.ParseFields(p, args, ref pos);
		    // Radius and flag follow the three inherited segment fields.
		    p.radius = UtilityIFC.Options.ParseReal(args[pos++]);
		    p.bRotateClockwise = UtilityIFC.Options.ParseFlag(args[pos++]);
        }
		internal static IfcCircularArcSegment2D Parse(string strDef)
		{
			IfcCircularArcSegment2D p = new IfcCircularArcSegment2D();
			int pos = 0;
			ParseFields(p, UtilityIFC.Options.Split(strDef), ref pos);
			return p;
		}
		internal override string STPData(){ return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(radius) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatBool(bRotateClockwise); }
        #endregion

        #region EXTENT Func

		/// <summary>
		/// Returns no geometry, so callers get null for this segment.
		/// </summary>
		internal override Curve getCurve() { return null; }

        #endregion

	}
}
