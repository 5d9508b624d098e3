using System;
using Rhino.Geometry;
using System.Collections.Generic;
using DALSALIO.Geometry;
using DALSALIO.IFC;

/// <summary>
/// <para>A STEP IfcCompositeCurve</para>
/// </summary>
internal class CompositeCurveEntity : IfcCompositeCurve
{

    public override string KeyWord
    { get { return CompositeCurveKeyWord; } }
	
	internal CompositeCurveEntity () { }
	internal CompositeCurveEntity (CompositeCurveEntity pc) : base (pc) {}

    /// <summary>
    /// Composite curves add no fields of their own, so parsing is left to the IfcCompositeCurve
    /// field reader.
    /// </summary>
    internal static void ParseCompositeFields(CompositeCurveEntity cc, List<string> arrFields, ref int ipos)
	{
		IfcCompositeCurve.parseFields (cc, arrFields, ref ipos);
	}
	
	internal static IfcCompositeCurve Parse(string strDef)
	{
		CompositeCurveEntity ret = new CompositeCurveEntity();
		int ipos = 0;
		ParseCompositeFields(ret,UtilityIFC.Options.SplitLineFields(strDef),ref ipos);
		
		return ret;
	}
	internal static string CompositeCurveKeyWord = "IFCCOMPOSITECURVE";
}

namespace DALSALIO.IFC
{
	/// <summary>
	/// <para>A STEP IfcCompositeCurveSegment</para>
	/// <para>fields</para>
	/// <para>CurveContinuous<list type="number"><item>Name - Name</item>
	/// <item>Transition - Transition</item>
	/// <item>SameSense - SameSense</item>
	/// <item>ParentCurve - ParentCurve</item></list></para>
	/// </summary>
	public class IfcCompositeCurveSegment : IfcGeometricRepresentationItem
	{
        internal static string CompositeSegmentKeyWord = "IFCCOMPOSITECURVESEGMENT";
		
		IfcTransitionCode mTransition;
		bool mSameSense;
		int mParentCurve;
		
		public override string KeyWord
		{
			get { return CompositeSegmentKeyWord; }
		}

        internal IfcTransitionCode Transition
		{
			get { return mTransition; }
		}
        internal bool SameSense
		{
			get { return mSameSense; }
		}
        /// <summary>
        /// This reads the linked entity on every access; it is null if the index does not refer to
        /// an IfcBoundedCurve.
        /// </summary>
        internal IfcBoundedCurve ParentCurve
		{
			get { return ModelData.Entities[mParentCurve] as IfcBoundedCurve; }
		}
		
		internal IfcCompositeCurveSegment () {}
		
        internal IfcCompositeCurveSegment(IfcCompositeCurveSegment el) : base(el)
		{
			mTransition = el.mTransition;
			mSameSense = el.mSameSense;
			mParentCurve = el.mParentCurve;
		}
		
        /// <summary>
        /// Construct a new STEP IfcCompositeCurveSegment.
        /// </summary>
        /// <param name="tc">IFC transition code, one of
        /// <list type="bullet">
        /// <item>IfcTransitionCode.CONTINUOUS</item>
        /// <item>IfcTransitionCode.DISCONTINUOUS</item>
        /// <item>IfcTransitionCode.CONTSAMEGRADIENT</item>
        /// <item>IfcTransitionCode.CONSTSAMEGRADIENTSAMECURVATURE</item>
        /// </list>
        /// </param>
        /// <param name="sense">Direction of curve. false if the constructed query goes from end-to-start,
        /// true if the query goes from start-to-end.</param>
        /// <param name="bc">Subclass of IfcBoundedCurve.</param>
        public IfcCompositeCurveSegment(IfcTransitionCode tc, bool sense, IfcBoundedCurve bc)
		    : this(bc, sense, tc,    new List<int>())
		{
		}

        /// <summary>
        /// Construct a new STEP IfcCompositeCurveSegment.
        /// </summary>
        /// <param name="tc">IFC transition code, one of
        /// <list type="bullet">
        /// <item>IfcTransitionCode.CONTINUOUS</item>
        /// <item>IfcTransitionCode.DISCONTINUOUS</item>
        /// <item>IfcTransitionCode.CONTSAMEGRADIENT</item>
        /// <item>IfcTransitionCode.CONSTSAMEGRADIENTSAMECURVATURE</item>
        /// </list>
        /// </param>
        /// <param name="sense">Direction of curve. false if the constructed query goes from end-to-start,
        /// true if the query goes from start-to-end.</param>
        /// <param name="bc">Subclass of IfcBoundedCurve.</param>
        /// <param name="genData">Rhino geometry and attributes information identifiers.</param>
        internal IfcCompositeCurveSegment(IfcBoundedCurve bc, bool sense, IfcTransitionCode tc,
                                        List<int> genData)
            : base(bc.ModelData, genData)
        {
            // Both unassigned views and these two model views accept composite curve segments; in
            // any other view construction throws before any field is set.
            if (ModelData.CurrentModelView != ModelView.Ifc4NotAssigned &&
                ModelData.CurrentModelView != ModelView.If2x3NotAssigned &&
                ModelData.CurrentModelView != ModelView.Ifc4DesignTransfer &&
                ModelData.CurrentModelView != ModelView.Ifc2x3Coordination)
            {
                throw new Exception("Cannot generate IfcCompositeCurveSegment for this ModelView: "+ModelData.IFCModelView.ToString());
            }
            else
            {
                mParentCurve = bc.Index;
                mSameSense = sense;
                mTransition = tc;

            }
        }

        /// <summary>
        /// Construct IfcCompositeCurveSegment from Rhino.Geometry.Curve.
        /// </summary>
        /// <param name="m">Global STP build information.</param>
        /// <param name="c">The curve to convert.</param>
        /// <param name="sense">Direction of curve. false if the constructed query goes from end-to-start,
        /// true if the query goes from start-to-end.</param>
        /// <param name="tc">Transition code. One of
        /// IfcTransitionCode.CONSTSAMEGRADIENTSAMECURVATURE
        /// IfcTransitionCode.CONTSAMEGRADIENT
        /// IfcTransitionCode.CONTINUOUS
        /// </param>
        /// <param name="optStrt">Previous point.</param>
        /// <param name="genData">Rhino geometry and attributes information identifiers.</param>
        /// <param name="end">Return variable for end point; start for next segment.</param>
        internal IfcCompositeCurveSegment(STPModelData m, Curve c, bool sense, IfcTransitionCode tc,
                                          bool twoD, IfcCartesianPoint optStrt, double tol,
                                          NodeOctTree cpOcTree, List<int> genData, out IfcCartesianPoint end)
            : this(IfcBoundedCurve.BuildCurve(m, c, optStrt, twoD, tol, cpOcTree, genData, out end), sense, tc, genData)
        {        }

        internal static IfcCompositeCurveSegment Parse(string strDef)
		{
			IfcCompositeCurveSegment ret = new IfcCompositeCurveSegment();
			int ipos = 0;
			parseFields(ret,UtilityIFC.Options.SplitLineFields(strDef),ref ipos);
			
			return ret;
		}

        internal static void parseFields(IfcCompositeCurveSegment s, List<string> arrFields, ref int ipos)
		{
			IfcGeometricRepresentationItem.parseFields(s,arrFields,ref ipos);
			// STEP enumerations are written with surrounding dots; they are stripped before
			// Enum.Parse, which throws on an unknown name.
			s.mTransition = (IfcTransitionCode) (Enum.Parse(typeof(IfcTransitionCode),arrFields[ipos++].Replace(".","")));
			s.mSameSense = UtilityIFC.Options.ParseBool(arrFields[ipos++]);
			s.mParentCurve = UtilityIFC.Options.ParseLink(arrFields[ipos++]);
        }
        internal override string STPData()
        {
            // The transition is written back with surrounding dots so that it matches the form
            // parseFields expects.
            return base.STPData() + ",." + mTransition.ToString() + ".," +
                UtilityIFC.Options.FormatBool(mSameSense) + ResourceStrings.LookupString(5752) +
                UtilityIFC.Options.FormatLink(mParentCurve);
        }

        internal Curve getCurve()
        {
            IfcBoundedCurve bc = ModelData.Entities[mParentCurve] as IfcBoundedCurve;
            if (bc == null)
            {
                return null;
            }
            Curve c = bc.getCurve();
            if (c == null)
            {
                return null;
            }
            // A reversed segment flips the Rhino curve so that the composite is traversed in a
            // consistent direction.
            if (!mSameSense) // if the segment says to query from end-to-start
            {
                c.Reverse();
            }
            return c;
        }

        /// <summary>
        /// The domain is the parent curve's domain and ignores SameSense; a missing parent gives
        /// the zero-length interval [0, 0].
        /// </summary>
        internal Interval domain()
        {
            IfcBoundedCurve pc = ParentCurve;
            if (pc == null)
            {
                return new Interval(0.0, 0.0);
            }
            return pc.domain();
        }
        public override BoundingBox GetBoundingBox(bool accurate)
        {
            IfcBoundedCurve pc = ParentCurve;
            if(pc != null)
            {
                return pc.GetBoundingBox(accurate);
            }
            return BoundingBox.Empty;
        }
        /// <summary>
        /// This scales the shared parent entity in place, so any other segment referring to the
        /// same curve changes too.
        /// </summary>
        internal void Scale(double d)
        {
            IfcBoundedCurve pc = ParentCurve;
            if (pc != null)
            {
                pc.Scale(d);
            }
        }
        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
        {
            // The node is expanded when a parent link exists, since that gives it a child to show.
            base.RequestRootNode(node, expand || mParentCurve > 0);
        }
        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            ModelData.Entities[mParentCurve].RequestRootNode(node, false);
        }
    }
}
