/*
 * Base for solids made by sweeping a profile, storing the profile's id and an optional position
 * id; a position id of 0 is written as "$" and read as the identity transform. The Plane
 * constructor avoids creating a placement for a world-aligned plane: under IFC2X3 it reuses the
 * model's global placement, and otherwise it leaves the position at 0. TranslateSchema switches
 * between these two forms when the schema changes. isDuplicate compares the referenced entities
 * when ids differ, and the geometry methods map profile curves through the position.
 */
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO.Forms;
namespace DALSALIO.IFC {
	public abstract class IfcSweptAreaSolid : IfcSolidModel {
		int profileId;
		int positionId;

		#region XBIMPROPERTIES

		internal IfcProfileDef Profile {
			get { return model.IFCObjects[profileId] as IfcProfileDef; }
			// value.lid is read directly, so setting null throws.
			set { profileId = value.lid; }
		}
		internal IfcProfileDef SweptArea { get { return Profile; } set { Profile = value; } }

		internal IfcAxis2Placement3D Position {
			get { return model.IFCObjects[positionId] as IfcAxis2Placement3D; }
			// Null clears the position to 0, which is written as "$".
			set { positionId = (value == null ? 0 : value.lid); }
		}
		#endregion XBIMPROPERTIES
		protected IfcSweptAreaSolid() { }

		protected IfcSweptAreaSolid(IfcSweptAreaSolid p)
		  : base(p) {
			profileId = p.profileId;
			positionId = p.positionId;
		}

		protected internal IfcSweptAreaSolid(
		  STPModelData m,
		  List<int> genData
		) : base(m, genData) { }

		protected internal IfcSweptAreaSolid(
		  IfcProfileDef profDef,
		  Plane placement,
		  List<int> genData
		) : base(profDef.model, genData) {
			this.profileId = profDef.lid;

			STPModelData model = profDef.model;

			// A plane within tolerance of the origin whose X and Y axes point the same way as
			// world X and Y (IsParallelTo returns 1, not -1) reuses model.global3DPlacement
			// instead of creating a new placement.
			if (model.ExportFlag == Schema.IFC2X3) {
				Point3d org = placement.Origin;
				if (org.DistanceTo(Point3d.Origin) < model.Tolerance) {
					Vector3d vx = placement.XAxis;
					if (vx.IsParallelTo(Vector3d.XAxis) == 1) {
						Vector3d vy = placement.YAxis;
						if (vy.IsParallelTo(Vector3d.YAxis) == 1) {
							this.positionId = model.global3DPlacement.lid;

							return;
						}
					}
				}
			}
			else if (placement.Origin.DistanceTo(Point3d.Origin) <= model.Tolerance &&
			  placement.XAxis.IsParallelTo(Vector3d.XAxis) == 1 &&
			  placement.YAxis.IsParallelTo(Vector3d.YAxis) == 1) {
				// A world-aligned plane under the other schemas leaves positionId at 0.
				return;
			}
			this.positionId = new IfcAxis2Placement3D(model, placement, genData).lid;
		}

		protected internal IfcSweptAreaSolid(
		  IfcProfileDef pd,
		  IfcAxis2Placement3D pl,
		  List<int> genData
		) : base(pd.model, genData) {
			this.profileId = pd.lid;
			this.positionId = pl.lid;
		}

		/// <summary>
		/// The position is written as a reference, and "$" is written when its id is zero.
		/// </summary>
		internal override string STPData() {
			return
			base.STPData() + "," +
			UtilityIFC.Options.STPWrite(profileId) +
			(positionId > 0 ? "," + UtilityIFC.Options.STPWrite(positionId) : ",$");
		}

		#region Parsing
		protected static void parseFields(
		  IfcSweptAreaSolid slr,
		  List<string> arrFields,
		  ref int ipos
		) {
			IfcSolidModel.ReadSolidFields(slr, arrFields, ref ipos);
			slr.profileId = UtilityIFC.Options.parseStr(arrFields[ipos++]);
			slr.positionId = UtilityIFC.Options.parseStr(arrFields[ipos++]);
		}
		#endregion Parsing
		#region Write
		/// <summary>
		/// When ids differ, the referenced profiles and placements are compared by content. A
		/// position id that does not resolve to a placement counts as not a duplicate.
		/// </summary>
		internal override bool isDuplicate(STPEntity e) {
			IfcSweptAreaSolid swas = e as IfcSweptAreaSolid;

			if (swas == null) return false;

			if (this.profileId != swas.profileId) {
				IfcProfileDef p0 = model.IFCObjects[this.profileId] as IfcProfileDef;

				IfcProfileDef p1 = model.IFCObjects[swas.profileId] as IfcProfileDef;

				if (!p0.isDuplicate(p1)) return false;
			}

			if (this.positionId != swas.positionId) {
				IfcAxis2Placement3D pl0 = model.IFCObjects[this.positionId] as IfcAxis2Placement3D;
				IfcAxis2Placement3D pl1 = model.IFCObjects[swas.positionId] as IfcAxis2Placement3D;

				if (pl0 == null || !pl0.isDuplicate(pl1))
					return false;
			}

			return base.isDuplicate(e);
		}

		public override bool Destruct(bool children) {
			if (children) {
				IfcProfileDef pd = this.Profile;

				if (pd != null) pd.Destruct(children);

				// The model's shared origin placement is never destructed; any other placement is
				// removed without its children.
				if (positionId != model.originPlacement.lid) {
					IfcAxis2Placement3D pl = this.Position;

					if (pl != null) pl.Destruct(false);
				}
			}
			return base.Destruct(children);
		}

		/// <summary>
		/// The profile and placement are fetched before base translation. IFC2X3 gets a world XY
		/// placement when none exists. Other schemas drop a placement whose origin is within
		/// tolerance of (0,0,0) and whose axis and reference direction match Z and X, with a null
		/// axis or direction taken as that default. Example: origin (0,0,0), axis null,
		/// refdirection (1,0,0) leads to the placement being destructed and positionId set to 0.
		/// </summary>
		internal override void TranslateSchema(
		  Schema schema) {
			IfcProfileDef pd = this.Profile;

			IfcAxis2Placement3D pl =
			  this.model.IFCObjects[this.positionId] as IfcAxis2Placement3D;

			base.TranslateSchema(schema);

			pd.TranslateSchema(schema);

			if (schema == Schema.IFC2X3) {
				if (pl == null) {
					this.Position = new IfcAxis2Placement3D(
					  this.model,
					  Plane.WorldXY);
				}
			}
			// Modify Placement
			else if (pl != null) {
				double tol = this.model.Tolerance;
				IfcDirection axis = pl.Axis;
				Vector3d v3d = axis == null ? Vector3d.ZAxis : axis.DirectionVector;

				if (pl.Origin.DistanceTo(Point3d.Origin) < tol &&
				  new Point3d(0, 0, 1).DistanceTo(
					new Point3d(v3d.X, v3d.Y, v3d.Z)) < tol) {
					axis = pl.RefDirection;

					v3d = axis == null ? Vector3d.XAxis : axis.DirectionVector;

					if (new Point3d(1, 0, 0).DistanceTo(
					  new Point3d(v3d.X, v3d.Y, v3d.Z)) < tol) {
						pl.Destruct(true);

						this.positionId = 0;
					}
				}
			}
		}
		#endregion Write
		#region Geometry
		/// <summary>
		/// The curves returned by the profile are transformed in place into the position's
		/// coordinates.
		/// </summary>
		internal List<Curve> GetProfileCurves(bool trim) {
			List<Curve> crvs = Profile.getProfileCurves(trim);
			Transform tr = PositionTransform;

			for (int i = 0; i < crvs.Count; i++) crvs[i].Transform(tr);

			return crvs;
		}

		internal Transform PositionTransform {
			get {
				// A position id of 0 means the profile is already in place, so the identity
				// transform is used.
				if (this.positionId != 0)
					return Position.Transform;
				else
					return Transform.Identity;
			}
		}

		/// <summary>
		/// The defaults Plane.Unset and null are used by subclasses that do not override these
		/// methods.
		/// </summary>
		internal virtual Plane GetTransformedPlane(Transform trn) { return Plane.Unset; }

		internal virtual Curve GetTransformedCurve(Transform trn) { return null; }
		// The solid's plane under a transform, under the names the subclasses use.
		internal virtual Plane GetOrientationPlane(Transform transform) { return Plane.Unset; }
		internal virtual Plane GetGlobalCoordinateSystem(Transform transform) { return GetOrientationPlane(transform); }
		internal virtual Plane getExtrudedPath(Transform transform) { return GetOrientationPlane(transform); }
		internal virtual Plane GetStartProfilePlane(Transform transform) { return GetOrientationPlane(transform); }
		#endregion
		public override void RequestRootNode(TreeNodeBase node, bool expand) {
			base.RequestRootNode(node, true);
		}
		/// <summary>
		/// The profile is always added as a child node, and the position only when it is set.
		/// </summary>
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
			base.RequestNodes(treeView, node);
			this.model.IFCObjects[this.profileId].RequestRootNode(node, false);
			if(this.positionId > 0) this.model.IFCObjects[this.positionId].RequestRootNode(node, false);
		}
	}
}
