/*
 * Represents a solid swept between two profiles: the start profile held by the base class and an
 * end profile stored as a model id, which is moved along the extrusion direction by the depth.
 * Entities refer to each other through integer ids resolved by StpMdl, so the end profile is
 * looked up every time it is used. Parsing, STEP writing, duplicate checks and destruction each
 * run the base class logic and add the end profile field. GetBrep lofts each start curve to the
 * matching end curve, caps both ends with planar faces, joins the pieces into one solid and caches
 * it per precision.
 */
using System;
using System.Collections.Generic;

using DALSALIO;
using DALSALIO.Geometry;
using DALSALIO.Forms;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public class IfcExtrudedAreaSolidTapered : IfcExtrudedAreaSolid 
	{
		public override string KeyWord
		{
			get 
			{
				return TaperedKeyWord;
			}
		}

        /// <summary>
        /// Resolved through the model on each access; gives null if the id does not refer to an
        /// IfcProfileDef.
        /// </summary>
        internal IfcProfileDef EndProfile
        {
            get
            {
                return StpMdl[mEndSweptArea] as IfcProfileDef;
            }
        }
		

        internal IfcExtrudedAreaSolidTapered() : base() 
		{
		}

		/// <summary>
		/// Only the id is copied, so the copy and the source point at the same end profile entity.
		/// </summary>
		internal IfcExtrudedAreaSolidTapered(IfcExtrudedAreaSolidTapered i) : base(i)
		{
            mEndSweptArea = i.mEndSweptArea;
		}

        /// <summary>
        /// Only the end profile's id is kept, and the base gets an empty generation data list.
        /// </summary>
        public IfcExtrudedAreaSolidTapered(IfcParameterizedProfileDef start, IfcAxis2Placement3D placement, double depth, IfcParameterizedProfileDef end)
            : base(start, placement, depth, new List<int>())
        {
            mEndSweptArea = end.mStpID;
        }

        public IfcExtrudedAreaSolidTapered(IfcDerivedProfileDef start, IfcAxis2Placement3D placement, double depth, IfcDerivedProfileDef end)
            : base(start, placement, depth, new List<int>())
        {
            mEndSweptArea = end.mStpID;
        }

        /// <summary>
        /// The placement is built from a Rhino plane in the start profile's model, and the same
        /// genData goes to both the placement and the base.
        /// </summary>
        internal IfcExtrudedAreaSolidTapered(IfcProfileDef start, Plane plane, double depth, IfcProfileDef end, List<int> genData)
            : base(start, new IfcAxis2Placement3D(start.StpMdl, plane, genData), depth, genData)
		{			
            mEndSweptArea = end.mStpID;
		}

		/// <summary>
		/// When STPFCADExport is set the entity writes nothing. Otherwise the end profile reference
		/// follows the base attributes, which is the order ParseFields reads them back.
		/// </summary>
		internal override string STPData()
		{
			if (StpMdl.STPFCADExport)
				return "";
			else
                return base.STPData() + DALSALIO.Constants.COMMA + UtilityIFC.Options.ConvertToSTPAttribute(mEndSweptArea); 
		}

		/// <summary>
		/// Base fields are read first, then the end profile id at ipos. ipos is left past that
		/// field, so a caller can go on reading from the same position.
		/// </summary>
		internal static void ParseFields(IfcExtrudedAreaSolidTapered b, List<string> arrFields, ref int ipos)
		{
			IfcExtrudedAreaSolid.ParseFields(b, arrFields, ref ipos);
			b.mEndSweptArea = UtilityIFC.Options.ConvertToInteger(arrFields[ipos++]);
		}
		internal static IfcExtrudedAreaSolidTapered Parse(string strDef)
		{
			IfcExtrudedAreaSolidTapered v = new IfcExtrudedAreaSolidTapered();
			int ipos = 0;
			ParseFields(v, UtilityIFC.Options.SplitFields(strDef), ref ipos);
			return v;
		}
        /// <summary>
        /// Any entity that is not a tapered solid is never a duplicate. Different end ids still
        /// count as equal when the two end profiles are duplicates by content. All other attributes
        /// are then compared by the base.
        /// </summary>
        internal override bool isDuplicate(STPEntity entity)
		{
			IfcExtrudedAreaSolidTapered c = entity as IfcExtrudedAreaSolidTapered;
			if (c == null) return false;

            if (mEndSweptArea != c.mEndSweptArea)
            {
                IfcProfileDef p0 = StpMdl[mEndSweptArea] as IfcProfileDef;
                IfcProfileDef p1 = c.StpMdl[c.mEndSweptArea] as IfcProfileDef;
                if (!p0.isDuplicate(p1))
                    return false;
            }
            return base.isDuplicate(entity);
		}
		
		/// <summary>
		/// With children set, the end profile is destroyed before the base destroys its own parts.
		/// A missing end profile is skipped.
		/// </summary>
		public override bool Destruct(bool children)
		{
			if (children)
			{
                IfcProfileDef e = StpMdl[mEndSweptArea] as IfcProfileDef;
                if (e != null)
					e.Destruct(children);
			}
			return base.Destruct(children);
		} 
		
		
		internal override BoundingBox ComputeBoundingBox(Transform xform)
		{
            BoundingBox v = base.ComputeBoundingBox(xform);
            // The end profile box is taken untransformed, moved by the extrusion offset along the
            // depth, then placed and moved by xform.
            IfcProfileDef b = StpMdl[mEndSweptArea] as IfcProfileDef;
            BoundingBox bb = b.GetBoundingBox(false, Transform.Identity);
			// The rightmost transform is applied first. The box is shifted by Depth along the
			// direction in local coordinates, then placed, then moved by xform. For example, depth
			// 3 along (0,0,1) lifts the end profile box 3 units before placement.
			bb.Transform(xform * PositionTransform * Transform.Translation(Depth * ExtrusionDirection.DirectionVector));
			v.Union(bb);
			return v;
		} 
	
		internal override Extrusion BuildExtrusion(double scale, Transform cs)
		{
			return null;
		}
		
		/// <summary>
		/// Cached breps are handed out as copies, so a caller can change the result without
		/// touching the cache.
		/// </summary>
		public override Brep GetBrep(bool precise)
		{	
			if (precise)
			{	
				if (mBrepPrecise != null)
                    return mBrepPrecise.DuplicateBrep();
			}
			else
			{
	            if (mBrepCoarse != null)
                    return mBrepCoarse.DuplicateBrep();
			}
			// An unset direction stops the method before any profile work is done.
			Vector3d direction = ExtrusionDirection.DirectionVector;
            if (direction == Vector3d.Unset)
                return null;

            // Get profiles and check that they are closed
            IfcProfileDef profile = Profile;
            if (profile == null)
            {
                ggBasic.printMessage("Couldn't convert IfcExtrudedAreaSolidTapered to NURBSOBJECT " + ToString());
                return null;
            }
            List<Curve> topProfCurves = profile.getProfileCurves(precise);
            if (topProfCurves == null || topProfCurves.Count == 0)
                return null;
            for (int i = 0; i < topProfCurves.Count; i++)
            {
                // An open curve that can be closed within model tolerance gets its end point
                // snapped to its start. Curves further from closed are left open and can make the
                // caps or the join fail.
                if (!topProfCurves[i].IsClosed && topProfCurves[i].IsClosable(StpMdl.Tolerance))
                    topProfCurves[i].SetEndPoint(topProfCurves[i].PointAtStart);	//Close segment explicitly
            }
            profile = EndProfile;
            if (profile == null)
            {
                ggBasic.printMessage("Couldn't convert IfcExtrudedAreaSolidTapered to NURBSOBJECT " + ToString());
                return null;
            }
            List<Curve> botProfCurves = profile.getProfileCurves(precise);
            if (botProfCurves == null || botProfCurves.Count == 0)
                return null;
            // End curves are shifted in local space. For example, depth 2.5 along (0,0,1) lifts
            // them 2.5 units, so both profiles stay unplaced until the joined brep is transformed.
            Transform zMove = Transform.Translation((Depth * direction));
            for (int i = 0; i < botProfCurves.Count; i++)
            {
                if (!botProfCurves[i].IsClosed && botProfCurves[i].IsClosable(StpMdl.Tolerance))
                    botProfCurves[i].SetEndPoint(botProfCurves[i].PointAtStart);	//Close segment explicitly
                botProfCurves[i].Transform(zMove);
            }

            // Check if we can loft the profiles
            if (topProfCurves.Count != botProfCurves.Count)
            {
                ggBasic.printMessage("Couldn't convert IfcExtrudedAreaSolidTapered to NURBSOBJECT " + ToString());
                return null;
            }

            Brep brp;
            Brep[] breps = null;
            List<Brep> mergedBreps = new List<Brep>();
            // Curves are paired by index, so the i-th start curve is lofted to the i-th end curve.
            // A loft that returns nothing is skipped without a message.
            for (int i = 0; i < topProfCurves.Count; i++)
            {
                breps = Brep.CreateFromLoft(new Curve[] { topProfCurves[i], botProfCurves[i] }, Point3d.Unset, Point3d.Unset, LoftType.Normal, false);
                if (breps != null && breps.Length > 0)
                    mergedBreps.AddRange(breps);
            }
            // Each set of profile curves becomes planar cap faces. When there are several curves,
            // nested ones can become holes in an outer face.
            breps = Brep.CreatePlanarBreps(topProfCurves);
            if (breps != null && breps.Length > 0)
                mergedBreps.AddRange(breps);
            breps = Brep.CreatePlanarBreps(botProfCurves);
            if (breps != null && breps.Length > 0)
                mergedBreps.AddRange(breps);	// Join everything together
            breps = Brep.JoinBreps(mergedBreps, StpMdl.Tolerance);
            // Any result other than exactly one joined piece counts as failure.
            if (breps == null || breps.Length != 1)
            {
                ggBasic.printMessage("Couldn't convert IfcExtrudedAreaSolidTapered to NURBSOBJECT " + ToString());
                return null;
            }
            brp = breps[0];

            if (brp == null || !brp.IsValid)
                return null;
            // Placement is applied only after joining. An inward-facing solid is then flipped so
            // its normals point outward before it is cached.
            brp.Transform(PositionTransform);
            if (brp.SolidOrientation == BrepSolidOrientation.Inward)
                brp.Flip();
			if (precise)
                mBrepPrecise = brp.DuplicateBrep();
			else
                mBrepCoarse = brp.DuplicateBrep();
            return brp;
		}

		internal static string TaperedKeyWord = "IFCEXTRUDEDAREASOLIDTAPERED";
		
		/// <summary>
		/// The root node is always requested expanded, whatever expand says.
		/// </summary>
		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			base.RequestRootNode(node, true);
		}
		/// <summary>
		/// The end profile is added as an extra collapsed child after the base children.
		/// </summary>
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);

            IfcProfileDef e = EndProfile;
			e.RequestRootNode(node, false);
		}

        /// <summary>
        /// Model id of the end profile.
        /// </summary>
        int mEndSweptArea;
	} // IfcExtrudedAreaSolidTapered
} // namespace DALSALIO.IFC
