/*
 * Provides solid-model representation items: an abstract IfcSolidModel, IfcManifoldSolidBrep,
 * which refers to a closed shell by instance id, and IfcAdvancedBrep. CreateRepresentation
 * converts a solid Rhino brep by trying an extrusion first, then a faceted closed shell, and,
 * under IFC4, an advanced brep. Geometry getters hand out duplicates of cached or stored breps, so
 * callers can transform and scale the result without touching the cache. Baking into the active
 * document transforms into document units before adding the brep.
 */
#pragma warning disable 1591

namespace DALSALIO.IFC {
using System;
using System.Collections.Generic;

	using System.Linq;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Display;
	using Rhino.FileIO;

	using DALSALIO.DALSALIORhino;
	using Rhino;

	using DALSALIO.Forms;
#region IfcGeometricRepresentationItem
	#region IfcSolidModel
	public abstract class IfcSolidModel : IfcGeometricRepresentationItem, IfcBooleanOperand, IfcInterface {
		#region Members
		/// <summary>
		/// Lazily built caches for the coarse and precise breps; GetBrep returns copies of them.
		/// </summary>
		protected Brep mBrepCoarse;
		protected Brep mBrepPrecise;
		protected Mesh mMesh;
		#endregion

		#region Constructors
		protected IfcSolidModel() { }

		protected IfcSolidModel(IfcSolidModel p) :
			base(p) {
		}

		protected IfcSolidModel(STPModelData m, List<int> genData)
			: base(m, genData) {
		}
		#endregion
		#region File In/Out
		internal static void ReadSolidFields(IfcSolidModel p, List<string> arrFields, ref int ipos) {
			IfcGeometricRepresentationItem.parseFields(p, arrFields, ref ipos);
		}
		#endregion

		#region Methods
		public override Rhino.Geometry.GeometryBase getGeom(bool precise) {
			return GetBrep(precise);
		}
		/// <summary>
		/// Default for solids that do not compute a box; returns an unset bounding box.
		/// </summary>
		internal virtual BoundingBox ComputeBoundingBox(Transform tf) {
			return BoundingBox.Unset;
		}

		/// <summary>
		/// Takes the mesh for MeshOption.Two, applies the transform and then the document scale,
		/// and returns null when no mesh is available.
		/// </summary>
		internal override Mesh getMesh(double docScale, Transform tr) {
			Mesh m = getMesh(MeshBuilder.MeshOption.Two);
			if (m != null) {
				m.Transform(tr);
				m.Scale(docScale);
				return m;
			}
			return null;
		}
		#endregion
		#region Operations
		#region Static methods for conversion from Rhino
		/// <summary>
		/// Uses a precision of 100 times the model tolerance, so a tolerance of 0.001 gives 0.1,
		/// and enables extrusion optimization.
		/// </summary>
		public static IfcGeometricRepresentationItem Convert(STPModelData m, Brep brep) {
			return CreateRepresentation(m, brep, 100 * m.Tolerance, true, "", new List<int>());
		}
		internal static IfcGeometricRepresentationItem Create(STPModelData m, Brep brep, double precision, bool optimize, string note, List<int> genData) { return CreateRepresentation(m, brep, precision, optimize, note, genData); }
		/// <summary>
		/// Only solid breps are converted; null or non-solid breps return null. Extrusion is tried
		/// first, and any failure or exception falls through to shell-based forms.
		/// </summary>
		internal static IfcGeometricRepresentationItem CreateRepresentation(STPModelData m, Brep brep, double precision, bool optimize, string note, List<int> genData) {
			if (brep == null) return null;
			if (brep.IsSolid) {
                double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                try {
                    Extrusion ex = SurfaceIntersectionCommands.convertBrepToExtrusion(brep, tolerance, optimize);
                    if (ex != null) {
                        IfcGeometricRepresentationItem extr = IfcExtrudedAreaSolid.FromRhinoExtrusion(m, ex, genData);
                        if (extr != null) return extr;
                    }
                } catch (Exception ) {
                }
                // Try faceted shell first
                IfcClosedShell shell = null;
                // A shell is built here only if the brep is faceted at this precision.
                if (IfcConnectedFaceSet.IsFaceted(brep, tolerance, precision))
                    shell = IfcClosedShell.FromBrep(m, brep, precision, genData);

                // Outside IFC4, or when precision is at least the document tolerance, the shell is
                // always built, so a faceted brep results. Under IFC4 with, say, tolerance 0.01
                // and precision 0.001, a non-faceted brep gets no shell and becomes an
                // IfcAdvancedBrep.
                if (m.Schema != Release.IFC4 || precision >= tolerance) {
                    shell = IfcClosedShell.FromBrep(m, brep, precision, genData);
                }
				if (shell != null)
					return new IfcFacetedBrep(shell, genData);
				if (m.Schema == Release.IFC4) return new IfcAdvancedBrep(m, brep, genData);
			}
			return null;
		}
        #endregion
		/// <summary>
		/// Works on the copy from GetBrep, transforming to document units and then scaling. A
		/// failed add prints a message and returns an empty list.
		/// </summary>
		internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount) {
			Brep mBrep = GetBrep(true);
			if (mBrep == null) return new List<Guid>();
			bool b = mBrep.Transform(tr);	// transform units to current document
			b = mBrep.Scale(scale);			// transform to RhinoDocument model tolerance
			Guid guid = RhinoDoc.ActiveDoc.Objects.AddBrep(mBrep, atts);
			if (guid != Guid.Empty) {
                return new List<Guid>(new Guid[] { guid });
			}
			ggBasic.printMessage("Adding the brep of \"" + ToString());
            return new List<Guid>();
		}
		/// <summary>
		/// Only the unit transform is applied here; scale and voids are passed to the brep-based
		/// AddRhino overload.
		/// </summary>
		internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount) {
			Brep mBrep = GetBrep(true);
			if (mBrep == null) return new List<Guid>();
			mBrep.Transform(tr);            // Transform units to current document
            return AddRhino(mBrep, scale, atts, voids, forcedLayer, ref errorCount);
		}
		
		#endregion
	}
	#endregion	// IfcSolidModel
	#region IfcManifoldSolidBrep
	public abstract class IfcManifoldSolidBrep : IfcSolidModel {
		#region Members
		/// <summary>
		/// Instance id of the outer closed shell, used as the key into mModel.Instances.
		/// </summary>
		private int mIdxOuter;
		#endregion

		#region Properties
		/// <summary>
		/// Null when the referenced instance is not a closed shell.
		/// </summary>
		internal IfcClosedShell ClosedShell {
			get { return mModel.Instances[mIdxOuter] as IfcClosedShell; }
		}
		#endregion

		#region Constructors
		protected IfcManifoldSolidBrep() { }

		protected IfcManifoldSolidBrep(IfcManifoldSolidBrep p) :
			base(p) {
			mIdxOuter = p.mIdxOuter;
		}

		protected IfcManifoldSolidBrep(IfcClosedShell s, List<int> genData) :
			base(s.mModel, genData) {
			mIdxOuter = s.Id;
		}
		#endregion
		#region Destructors
		/// <summary>
		/// When destroying children, the closed shell is destroyed before this item.
		/// </summary>
		public override bool Destruct(bool children) {
			if (children) {
				ClosedShell.Destruct(true);
			}
			return base.Destruct(children);
		}
		#endregion
		#region File In/Out
		/// <summary>
		/// Reads a single reference to the outer shell after the solid fields.
		/// </summary>
		internal static void ReadBrepFields(IfcManifoldSolidBrep p, List<string> arrFields, ref int ipos) {
			IfcSolidModel.ReadSolidFields(p, arrFields, ref ipos);
			p.mIdxOuter = UtilityIFC.Options.strToInt(arrFields[ipos++]);
		}
		internal override string STPData() {
			return base.STPData() + "," + UtilityIFC.Options.intToStr(mIdxOuter);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Two manifold breps are duplicates exactly when their closed shells are.
		/// </summary>
		internal override bool isDuplicate(STPEntity e) {
			IfcManifoldSolidBrep k = e as IfcManifoldSolidBrep;
			if (k == null) return false;
			return ClosedShell.isDuplicate(k.ClosedShell);
		}
		public override BoundingBox GetBoundingBox(bool accurate) {
			return ClosedShell.GetBoundingBox(accurate);
		}
		/// <summary>
		/// Precise and coarse results are cached separately, but both come from shell.getBrep(0).
		/// Each call returns a duplicate, and null when there is no shell or the shell yields no
		/// brep.
		/// </summary>
		public override Brep GetBrep(bool precise) {
			IfcClosedShell shell = ClosedShell;
			if (shell == null) return null;
			if (precise) {
				if (mBrepPrecise == null) 
					mBrepPrecise = shell.getBrep(0);
				if(mBrepPrecise != null) return mBrepPrecise.DuplicateBrep();
				return null;
			} else {
				if (mBrepCoarse == null)
					mBrepCoarse = shell.getBrep(0);
			}
			if (mBrepCoarse != null)
				return mBrepCoarse.DuplicateBrep();
			return null;
		}
		internal List<List<Curve>> GetCurves() {
			return (mModel.Instances[mIdxOuter] as IfcClosedShell).getCurves();
		}
		internal override Mesh GetDefaultMesh() {
			return ClosedShell.getMesh();
		}
		internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount) {
			return ClosedShell.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
		}
		public override void RequestRootNode(TreeNodeBase node, bool expand) {
			// Expands the node whenever a shell reference is set.
			base.RequestRootNode(node, expand || mIdxOuter > 0);
		}
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
			((IfcClosedShell)mModel.Instances[mIdxOuter]).RequestRootNode(node, false);
			base.RequestNodes(treeView, node);
		}
		#endregion
	}
	#endregion
	#region IfcAdvancedBrep
	public class IfcAdvancedBrep : IfcManifoldSolidBrep {
		#region Constants
		internal static string AdvancedBrepKeyWord = "IFCADVANCEDBREP";
        #endregion
        #region Properties
        public override string KeyWord {
            get { return AdvancedBrepKeyWord; }
        }
        #endregion

		/// <summary>
		/// When set from a Rhino brep, a copy of this is returned, without the
		/// face rebuild.
		/// </summary>
		internal Brep mBrep;
		#region Constructors
		internal IfcAdvancedBrep() { }
		internal IfcAdvancedBrep(IfcAdvancedBrep p) : base(p) {
		}

		/// <summary>
		/// Wraps the advanced faces in a new closed shell, passing empty generation data.
		/// </summary>
		public IfcAdvancedBrep(List<IfcAdvancedFace> faces)
			: base(new IfcClosedShell(
						faces.ConvertAll(
							new Converter<IfcAdvancedFace, IfcFace>(x => x )),
						new List<int>()), new List<int>()) { }

		internal IfcAdvancedBrep(IfcClosedShell s, List<int> genData) : base(s, genData) { }
		public IfcAdvancedBrep(STPModelData m, Brep brep)
			: this(m, brep, new List<int>()) {
		}
		/// <summary>
		/// Keeps the source brep so GetBrep can return copies of it instead of rebuilding from
		/// faces.
		/// </summary>
		internal IfcAdvancedBrep(STPModelData m, Brep brep, List<int> genData)
			: base(new IfcClosedShell(m, brep, genData), genData) {
				mBrep = brep;
		}
		#endregion
		#region File In/Out
		/// <summary>
		/// This class has a string definition in a file. This method then creates an instance of the class,
		/// where strDef is the string representing the rest of the definition
		/// </summary>
		/// <param name="strDef"></param>
		internal static IfcAdvancedBrep Parse(string strDef) {
			IfcAdvancedBrep b = new IfcAdvancedBrep();
			int pos = 0;
			parseFields(b, UtilityIFC.Options.parseFields(strDef), ref pos);
			return b;
		}

		internal static void parseFields(IfcAdvancedBrep b, List<string> arrFields, ref int ipos) {
			IfcManifoldSolidBrep.ReadBrepFields(b, arrFields, ref ipos);
		}

		/// <summary>
		/// Writes no data outside IFC4.
		/// </summary>
		internal override string STPData() {
            if (mModel.Schema == Release.IFC4) {
                return base.STPData();
            }
            return "";
		}
		#endregion
		#region Methods
		/// <summary>
		/// A stored Rhino brep wins. Otherwise, the valid breps of the shell's faces are collected:
		/// one part is returned directly, and none gives null. Several parts are joined at model
		/// tolerance, then retried at document tolerance if that does not give exactly one brep,
		/// and finally merged. Any exception yields null.
		/// </summary>
		public override Brep GetBrep(bool precise) {
			if (mBrep != null)
				return mBrep.DuplicateBrep();
			try {
				List<IfcFace> cfsFaces = ClosedShell.CfsFaces;
				List<Brep> brepParts = new List<Brep>(cfsFaces.Count);
				foreach (IfcFace ifcface in cfsFaces) {
					Brep s = ifcface.GetBrep(precise);
					if (s != null && s.IsValid)
						brepParts.Add(s);
				}
				if (brepParts.Count == 1)
					return brepParts[0];
				if (brepParts.Count == 0)
					return null;
				Brep[] breps = Brep.JoinBreps(brepParts, mModel.Tolerance);
				// Add this because assembly of some models fails to join it, but don't know if it helps
				if (breps == null || breps.Length != 1) {
					Brep[] breps2 = Brep.JoinBreps(brepParts, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
					if (breps2 != null && breps2.Length == 1) {
						return breps2[0];
					}
				}
				if (breps != null && breps.Length == 1) return breps[0];
                return Brep.MergeBreps(breps, mModel.Tolerance);
			}
			catch (Exception ) {
			}
			return null;
		}
		#endregion
	}
	#endregion
#endregion
}
