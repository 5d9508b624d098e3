/*
 * Wraps IFC geometry entities as Grasshopper goo so they can be previewed, bounded, cast and baked
 * in Rhino. Constructors cache Rhino geometry taken from the wrapped entity, such as a curve or
 * plane, and preview, bounding-box and cast members read that cache. The static ConvertFrom
 * methods step down the entity's type and return the most specific wrapper defined here, for
 * example geometric item, then solid model, then swept solid, then extruded solid.
 * GH_IFCRepresentationMap works differently: it loads its geometry into three lists only when
 * first needed, and the draw and bounding-box members share those lists and the cached box mBB.
 */
using mh = global::IfcGridAxis;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Keeps one curve built from the grid axis. Preview, both bounding boxes and the curve casts
	/// all use it, and each falls back to the base member when no curve exists, as after the
	/// parameterless constructor.
	/// </summary>
	public class GH_IFCGridAxis : GH_IFCGEntity
	{
		public GH_IFCGridAxis()
		{
		}

		internal GH_IFCGridAxis(GH_IFCGridAxis a)
			: base(a.Value)
		{
			// Calls BuildCurve again on the shared value instead of reusing a.mCrv.
			mCrv = ((mh)a.Value).BuildCurve();
		}

		internal GH_IFCGridAxis(mh a)
			: base(a)
		{
			mCrv = a.BuildCurve();
		}

		internal override void DrawVPWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
		{
			if (mCrv != null)
			{
				args.Pipeline.DrawCurve(mCrv, args.Color);
			}
		}

		public override Rhino.Geometry.BoundingBox CalculateBoundingBox()
		{
			if (mCrv == null)
			{
				return base.CalculateBoundingBox();
			}
			// Passing accurate false gives Rhino's quick box, which may be somewhat larger than
			// the exact one.
			return mCrv.GetBoundingBox(accurate: false);
		}

		public override Rhino.Geometry.BoundingBox GetBoundingBox(Rhino.Geometry.Transform xform)
		{
			if (mCrv != null)
			{
				// Transforms a duplicate so that the cached curve, which preview and casts keep
				// using, stays in place.
				Rhino.Geometry.Curve curve = mCrv.DuplicateCurve();
				curve.Transform(xform);
				return curve.GetBoundingBox(accurate: false);
			}
			return base.GetBoundingBox(xform);
		}

		public override bool CastTo<T>(out T target)
		{
			// The check matches GH_Curve and any of its base types, so asking for object, IGH_Goo
			// or IGH_GeometricGoo also gets a GH_Curve. Only an exact Rhino curve request falls
			// through to the next branch.
			if (typeof(T).IsAssignableFrom(Grasshopper.Kernel.GH_TypeLib.t_gh_curve))
			{
				// Hands mCrv to GH_Curve directly, while the Rhino curve branch below gives out a
				// duplicate.
				object obj = new Grasshopper.Kernel.Types.GH_Curve(mCrv);
				target = (T)obj;
				return true;
			}
			if (typeof(T).IsAssignableFrom(Grasshopper.Kernel.GH_TypeLib.t_rc_curve))
			{
				// A duplicate means edits the caller makes to the returned curve do not reach the
				// cached one.
				object obj2 = mCrv.DuplicateCurve();
				target = (T)obj2;
				return true;
			}
			return base.CastTo<T>(out target);
		}
	}

	public class GH_IFCMaterialProfile : GH_IFCMaterialDefinition
	{
		public GH_IFCMaterialProfile()
		{
		}

		internal GH_IFCMaterialProfile(DALSALIO.IFC.IfcMaterialProfile a)
			: base(a)
		{
		}

		internal GH_IFCMaterialProfile(GH_IFCMaterialProfile a)
			: this((DALSALIO.IFC.IfcMaterialProfile)a.Value)
		{
		}

		public override string ToString()
		{
			string text = base.ToString();
			// The fixed label is used only when base text is null or empty and a value is wrapped;
			// with no value the empty or null text is returned as is.
			if (string.IsNullOrEmpty(text) && Value != null)
			{
				text = "Ifc Material Profile";
			}
			return text;
		}
	}

	public class GH_IFCGeometricRepresentationItem : GH_IFCRepresentationItem
	{
		public GH_IFCGeometricRepresentationItem()
		{
		}

		internal GH_IFCGeometricRepresentationItem(DALSALIO.IFC.IfcGeometricRepresentationItem a)
			: base(a)
		{
		}

		internal GH_IFCGeometricRepresentationItem(GH_IFCGeometricRepresentationItem a)
			: base((DALSALIO.IFC.IfcRepresentationItem)a.Value)
		{
		}

		public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
		{
			return new GH_IFCGeometricRepresentationItem(this);
		}

		/// <summary>
		/// The order of tests matters: a geometric set becomes GH_IFCGeometricSet, a solid goes on
		/// to the solid-model factory, and any other item gets this generic wrapper. For example,
		/// an IfcExtrudedAreaSolid passes through here, then ConvertFrom_IfcSolidModel, then
		/// ConvertFrom_IfcSweptAreaSolid, and ends as GH_IFCExtrudedAreaSolid. A null input matches
		/// neither `is` test and is wrapped as null.
		/// </summary>
		internal static GH_IFCGeometricRepresentationItem ConvertFrom_IfcGeometricRepresentationItem(DALSALIO.IFC.IfcGeometricRepresentationItem a)
		{
			if (a is DALSALIO.IFC.IfcGeometricSet geoSet)
			{
				return new GH_IFCGeometricSet(geoSet);
			}
			if (a is DALSALIO.IFC.IfcSolidModel item)
			{
				return GH_IFCSolidModel.ConvertFrom_IfcSolidModel(item);
			}
			return new GH_IFCGeometricRepresentationItem(a);
		}
		// Other names of ConvertFrom_IfcGeometricRepresentationItem.
		internal static GH_IFCGeometricRepresentationItem _create(DALSALIO.IFC.IfcGeometricRepresentationItem a) { return ConvertFrom_IfcGeometricRepresentationItem(a); }
		internal static GH_IFCGeometricRepresentationItem CreateNew(DALSALIO.IFC.IfcGeometricRepresentationItem a) { return ConvertFrom_IfcGeometricRepresentationItem(a); }
	}

	public class GH_IFCStyledItem : GH_IFCRepresentationItem
	{
		public GH_IFCStyledItem()
		{
		}

		internal GH_IFCStyledItem(GH_IFCStyledItem a)
			: base((DALSALIO.IFC.IfcStyledItem)a.Value)
		{
		}

		internal GH_IFCStyledItem(DALSALIO.IFC.IfcStyledItem a)
			: base(a)
		{
		}
	}

	public class GH_IFCCartesianTransformationOperator : GH_IFCGeometricRepresentationItem
	{
		public GH_IFCCartesianTransformationOperator()
		{
		}

		/// <summary>
		/// The direct cast throws InvalidCastException when a.Value holds some other type; a null
		/// value passes through.
		/// </summary>
		internal GH_IFCCartesianTransformationOperator(GH_IFCCartesianTransformationOperator a)
			: base((DALSALIO.IFC.IfcCartesianTransformationOperator)a.Value)
		{
		}

		internal GH_IFCCartesianTransformationOperator(DALSALIO.IFC.IfcCartesianTransformationOperator a)
			: base(a)
		{
		}
	}

	public class GH_IFCCartesianTransformationOperator2D : GH_IFCCartesianTransformationOperator
	{
		public GH_IFCCartesianTransformationOperator2D()
		{
		}

		internal GH_IFCCartesianTransformationOperator2D(GH_IFCCartesianTransformationOperator2D a)
			: base((DALSALIO.IFC.IfcCartesianTransformationOperator2D)a.Value)
		{
		}

		internal GH_IFCCartesianTransformationOperator2D(DALSALIO.IFC.IfcCartesianTransformationOperator2D a)
			: base(a)
		{
		}
	}

	public class GH_IFCCartesianTransformationOperator3D : GH_IFCCartesianTransformationOperator
	{
		public GH_IFCCartesianTransformationOperator3D()
		{
		}

		internal GH_IFCCartesianTransformationOperator3D(GH_IFCCartesianTransformationOperator3D a)
			: base((DALSALIO.IFC.IfcCartesianTransformationOperator3D)a.Value)
		{
		}

		internal GH_IFCCartesianTransformationOperator3D(DALSALIO.IFC.IfcCartesianTransformationOperator3D a)
			: base(a)
		{
		}
	}

	/// <summary>
	/// Caches the curve from getCurve at construction. Duplicate and DuplicateGeometry both build a
	/// new wrapper, which calls getCurve again.
	/// </summary>
	public class GH_IFCCurve : GH_IFCGeometricRepresentationItem
	{
		public GH_IFCCurve()
		{
		}

		internal GH_IFCCurve(GH_IFCCurve a)
			: base((DALSALIO.IFC.IfcGeometricRepresentationItem)a.Value)
		{
			// The cast needs a.Value to be an IfcCurve; a wrapper from the parameterless
			// constructor holds null here and the call would fail.
			mCrv = ((DALSALIO.IFC.IfcCurve)a.Value).getCurve();
		}

		internal GH_IFCCurve(DALSALIO.IFC.IfcCurve a)
			: base(a)
		{
			mCrv = a.getCurve();
		}

		public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
		{
			return new GH_IFCCurve(this);
		}

		public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
		{
			return new GH_IFCCurve(this);
		}
	}

	public class GH_IFCGeometricSet : GH_IFCGeometricRepresentationItem
	{
		public GH_IFCGeometricSet()
		{
		}

		internal GH_IFCGeometricSet(DALSALIO.IFC.IfcGeometricSet geomSet)
			: base(geomSet)
		{
		}

		internal GH_IFCGeometricSet(GH_IFCGeometricSet a)
			: base((DALSALIO.IFC.IfcGeometricSet)a.Value)
		{
		}
	}

	public class GH_IFCPlacement : GH_IFCGeometricRepresentationItem
	{
		/// <summary>
		/// Plane.Unset is not valid, so a placement made with the parameterless constructor draws
		/// nothing.
		/// </summary>
		internal Rhino.Geometry.Plane mPlane = Rhino.Geometry.Plane.Unset;

		public GH_IFCPlacement()
		{
		}

		internal GH_IFCPlacement(GH_IFCPlacement a)
			: base((DALSALIO.IFC.IfcPlacement)a.Value)
		{
			mPlane = ((DALSALIO.IFC.IfcPlacement)a.Value).Plane;
		}

		internal GH_IFCPlacement(DALSALIO.IFC.IfcPlacement a)
			: base(a)
		{
			mPlane = a.Plane;
		}

		public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
		{
			return new GH_IFCPlacement(this);
		}

		/// <summary>
		/// Always refuses, so no input, not even a Rhino plane, can be turned into a placement
		/// wrapper.
		/// </summary>
		public override bool CastFrom(object source)
		{
			return false;
		}

		public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
		{
			return new GH_IFCPlacement(this);
		}

		internal override void DrawVPWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
		{
			if (mPlane.IsValid)
			{
				double previewPlaneRadius = Grasshopper.CentralSettings.PreviewPlaneRadius;
				// Only a preview colour of exactly R150 G0 B0, with alpha ignored, switches the
				// plane's main colour to gray. Any other colour, even R150 G0 B1, is passed on
				// unchanged. The two axis colours stay fixed in both branches.
				if (args.Color.R == 150 && args.Color.G == 0 && args.Color.B == 0)
				{
					Grasshopper.Kernel.Types.GH_Plane.DrawPlane(args.Pipeline, mPlane, previewPlaneRadius, 4, System.Drawing.Color.Gray, System.Drawing.Color.DarkRed, System.Drawing.Color.DarkGreen);
				}
				else
				{
					Grasshopper.Kernel.Types.GH_Plane.DrawPlane(args.Pipeline, mPlane, previewPlaneRadius, 4, args.Color, System.Drawing.Color.DarkRed, System.Drawing.Color.DarkGreen);
				}
				// Base wires are drawn only inside the valid-plane branch, so an unset plane
				// suppresses them too.
				base.DrawVPWires(args);
			}
		}
	}

	public class GH_IFCAxis2Placement2D : GH_IFCPlacement, IGH_IfcAxis2Placement
	{
		public GH_IFCAxis2Placement2D()
		{
		}

		internal GH_IFCAxis2Placement2D(DALSALIO.IFC.IfcAxis2Placement2D a)
			: base(a)
		{
		}

		internal GH_IFCAxis2Placement2D(GH_IFCAxis2Placement2D a)
			: base((DALSALIO.IFC.IfcAxis2Placement2D)a.Value)
		{
		}

		/// <summary>
		/// Uses `as`, so this returns null rather than throwing when the wrapped value is not an
		/// IfcAxis2Placement.
		/// </summary>
		public DALSALIO.IFC.IfcAxis2Placement IfcAxis2Placement => Value as DALSALIO.IFC.IfcAxis2Placement;
	}

	public class GH_IFCSolidModel : GH_IFCGeometricRepresentationItem
	{
		public GH_IFCSolidModel()
		{
		}

		internal GH_IFCSolidModel(GH_IFCSolidModel a)
			: this((DALSALIO.IFC.IfcSolidModel)a.Value)
		{
		}

		internal GH_IFCSolidModel(DALSALIO.IFC.IfcSolidModel a)
			: base(a)
		{
		}

		public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
		{
			return new GH_IFCSolidModel(this);
		}

		public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
		{
			return new GH_IFCSolidModel(this);
		}

		public override string TypeDescription
		{
			get
			{
				// Both name properties report the wrapped entity's own keyword, so a subtype shows
				// its specific name, and fall back to the fixed text only when no value is set.
				if (Value == null)
				{
					return "IfcSolidModel";
				}
				return Value.KeyWord;
			}
		}

		public override string TypeName
		{
			get
			{
				if (Value == null)
				{
					return "IfcSolidModel";
				}
				return Value.KeyWord;
			}
		}

		/// <summary>
		/// Swept solids go on to their own factory; every other solid, including faceted breps,
		/// gets the plain solid-model wrapper.
		/// </summary>
		internal static GH_IFCSolidModel ConvertFrom_IfcSolidModel(DALSALIO.IFC.IfcSolidModel a)
		{
			if (a is DALSALIO.IFC.IfcSweptAreaSolid a2)
			{
				return GH_IFCSweptAreaSolid.ConvertFrom_IfcSweptAreaSolid(a2);
			}
			return new GH_IFCSolidModel(a);
		}
	}

	public class GH_IFCFacetedBrep : GH_IFCSolidModel
	{
		public GH_IFCFacetedBrep()
		{
		}

		internal GH_IFCFacetedBrep(DALSALIO.IFC.IfcFacetedBrep a)
			: base(a)
		{
		}

		internal GH_IFCFacetedBrep(GH_IFCFacetedBrep a)
			: base((DALSALIO.IFC.IfcFacetedBrep)a.Value)
		{
		}

		internal override void setGeom(MeshGenerator.MeshQuality meshSettings)
		{
			// The flag is set before meshing, so a failed attempt is not retried on later calls.
			mGeometryLoaded = true;
			// The MeshQuality value is passed as a MeshOption by its underlying number. A null
			// result, or a value that is not an IfcFacetedBrep, falls back to the base mesh logic.
			if (Value is DALSALIO.IFC.IfcFacetedBrep ifcFacetedBrep && ifcFacetedBrep.getMesh((MeshBuilder.MeshOption)meshSettings) is Rhino.Geometry.Mesh mesh)
			{
				mMesh = mesh;
			}
			else
			{
				base.setGeom(meshSettings);
			}
		}
	}

	public class GH_IFCSweptAreaSolid : GH_IFCSolidModel
	{
		internal override MeshGenerator.MeshQuality MeshSettings
		{
			get
			{
				// When the global flag is off, swept solids use Tiny quality; when it is on, they
				// use Small.
				if (!DALSALIO.IFC.MeshDisplaySettings.Global.TessOnlyDefaultSize)
				{
					return MeshGenerator.MeshQuality.Tiny;
				}
				return MeshGenerator.MeshQuality.Small;
			}
		}

		public GH_IFCSweptAreaSolid()
		{
		}

		internal GH_IFCSweptAreaSolid(DALSALIO.IFC.IfcSweptAreaSolid a)
			: base(a)
		{
		}

		internal GH_IFCSweptAreaSolid(GH_IFCSweptAreaSolid a)
			: base((DALSALIO.IFC.IfcSolidModel)a.Value)
		{
		}

		internal static GH_IFCSweptAreaSolid ConvertFrom_IfcSweptAreaSolid(DALSALIO.IFC.IfcSweptAreaSolid a)
		{
			// Only extruded solids get a more specific wrapper; other swept solids keep this
			// class.
			if (a is DALSALIO.IFC.IfcExtrudedAreaSolid a2)
			{
				return new GH_IFCExtrudedAreaSolid(a2);
			}
			return new GH_IFCSweptAreaSolid(a);
		}
	}

	public class GH_IFCExtrudedAreaSolid : GH_IFCSweptAreaSolid
	{
		public GH_IFCExtrudedAreaSolid()
		{
		}

		internal GH_IFCExtrudedAreaSolid(DALSALIO.IFC.IfcExtrudedAreaSolid a)
			: base(a)
		{
		}

		internal GH_IFCExtrudedAreaSolid(GH_IFCExtrudedAreaSolid a)
			: base((DALSALIO.IFC.IfcSweptAreaSolid)a.Value)
		{
		}
	}

	public class GH_IFCSectionedSpine : GH_IFCGeometricRepresentationItem
	{
		public GH_IFCSectionedSpine()
		{
		}

		internal GH_IFCSectionedSpine(GH_IFCSectionedSpine a)
			: this((DALSALIO.IFC.IfcSectionedSpine)a.Value)
		{
		}

		internal GH_IFCSectionedSpine(DALSALIO.IFC.IfcSectionedSpine a)
			: base(a)
		{
		}

		public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
		{
			return new GH_IFCSectionedSpine(this);
		}

		public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
		{
			return new GH_IFCSectionedSpine(this);
		}
	}

	public class GH_IFCSurface : GH_IFCGeometricRepresentationItem
	{
		public GH_IFCSurface()
		{
		}

		internal GH_IFCSurface(GH_IFCSurface a)
			: this((DALSALIO.IFC.IfcSurface)a.Value)
		{
		}

		internal GH_IFCSurface(DALSALIO.IFC.IfcSurface a)
			: base(a)
		{
		}

		public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
		{
			return new GH_IFCSurface(this);
		}

		/// <summary>
		/// Builds a new brep from the wrapped surface on every call; nothing is cached here.
		/// </summary>
		internal override Rhino.Geometry.Brep GetBrep()
		{
			return (Value as DALSALIO.IFC.IfcSurface).getBrep();
		}

		public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
		{
			return new GH_IFCSurface(this);
		}
	}

	public class GH_IFCTopologicalRepresentationItem : GH_IFCRepresentationItem
	{
		public GH_IFCTopologicalRepresentationItem()
		{
		}

		internal GH_IFCTopologicalRepresentationItem(DALSALIO.IFC.IfcTopologicalRepresentationItem a)
			: base(a)
		{
		}

		internal GH_IFCTopologicalRepresentationItem(GH_IFCTopologicalRepresentationItem a)
			: base((DALSALIO.IFC.IfcTopologicalRepresentationItem)a.Value)
		{
		}
	}

	public class GH_IFCMappedItem : GH_IFCRepresentationItem
	{
		public GH_IFCMappedItem()
		{
		}

		internal GH_IFCMappedItem(GH_IFCMappedItem a)
			: base((DALSALIO.IFC.IfcGeometricRepresentationItem)a.Value)
		{
		}

		internal GH_IFCMappedItem(DALSALIO.IFC.IfcMappedItem a)
			: base(a)
		{
		}
	}

	public class GH_IFCRepresentationMap : GH_IFCGEntity
	{
		// The entity name shown in messages about wrong inputs.
		internal static string NAME = "IfcRepresentationMap";
		/// <summary>
		/// The three lists are filled once by setGeom, hold geometry in the map's own coordinates,
		/// and are read by the draw and bounding-box members.
		/// </summary>
		internal System.Collections.Generic.List<Rhino.Geometry.Brep> mBreps = new System.Collections.Generic.List<Rhino.Geometry.Brep>();

		internal System.Collections.Generic.List<Rhino.Geometry.Mesh> mMeshs = new System.Collections.Generic.List<Rhino.Geometry.Mesh>();

		internal System.Collections.Generic.List<Rhino.Geometry.Curve> mPolyCrvs = new System.Collections.Generic.List<Rhino.Geometry.Curve>();

		public GH_IFCRepresentationMap()
		{
		}

		internal GH_IFCRepresentationMap(DALSALIO.IFC.IfcRepresentationMap a)
			: base(a)
		{
		}

		internal GH_IFCRepresentationMap(GH_IFCRepresentationMap a)
			: base(a.Value)
		{
		}

		/// <summary>
		/// Fills the three geometry lists from the map's geometry and sets mGeometryLoaded first,
		/// so callers that check the flag run this at most once. Nothing clears the lists here, so
		/// a second call would append the same items again. A null list from getGeom leaves all
		/// three lists empty but still marks them as computed. Null entries and any type other than
		/// Brep, Mesh or Curve are dropped.
		/// </summary>
		internal virtual void setGeom()
		{
			mGeometryLoaded = true;
			// The cast throws InvalidCastException if the wrapped value is not an
			// IfcRepresentationMap.
			System.Collections.Generic.List<Rhino.Geometry.GeometryBase> geom = ((DALSALIO.IFC.IfcRepresentationMap)Value).getGeom();
			if (geom == null)
			{
				return;
			}
			for (int i = 0; i < geom.Count; i++)
			{
				Rhino.Geometry.GeometryBase geometryBase = geom[i];
				if (geometryBase == null)
				{
					continue;
				}
				// Each item goes into only the first list whose type it matches, checking Brep,
				// then Mesh, then Curve.
				if (geometryBase is Rhino.Geometry.Brep item)
				{
					mBreps.Add(item);
					continue;
				}
				if (geometryBase is Rhino.Geometry.Mesh item2)
				{
					mMeshs.Add(item2);
					continue;
				}
				if (!(geometryBase is Rhino.Geometry.Curve item3))
				{
					continue;
				}
				mPolyCrvs.Add(item3);
			}
		}

		/// <summary>
		/// Boxes transformed copies of every cached item and joins them, starting from Empty, so a
		/// map with no geometry returns an empty box. Boxing the moved geometry fits tighter than
		/// moving a box: a curve rotated 45 degrees gets a snug box here, but would get a larger
		/// one if its untransformed box were rotated.
		/// </summary>
		public override Rhino.Geometry.BoundingBox GetBoundingBox(Rhino.Geometry.Transform xform)
		{
			if (!mGeometryLoaded)
			{
				GH_IFCRepresentationMap gH_IFCRepresentationMap = this;
				gH_IFCRepresentationMap.setGeom();
			}
			Rhino.Geometry.BoundingBox boundingBox = Rhino.Geometry.BoundingBox.Empty;
			if (mPolyCrvs.Count > 0)
			{
				for (int i = 0; i < mPolyCrvs.Count; i++)
				{
					if (mPolyCrvs[i] != null)
					{
						Rhino.Geometry.Curve curve = mPolyCrvs[i].DuplicateCurve();
						curve.Transform(xform);
						boundingBox.Union(curve.GetBoundingBox(accurate: false));
					}
				}
			}
			if (mMeshs.Count > 0)
			{
				for (int j = 0; j < mMeshs.Count; j++)
				{
					if (mMeshs[j] != null)
					{
						Rhino.Geometry.Mesh mesh = mMeshs[j].DuplicateMesh();
						mesh.Transform(xform);
						boundingBox.Union(mesh.GetBoundingBox(accurate: false));
					}
				}
			}
			if (mBreps.Count > 0)
			{
				for (int k = 0; k < mBreps.Count; k++)
				{
					if (mBreps[k] != null)
					{
						Rhino.Geometry.Brep brep = mBreps[k].DuplicateBrep();
						brep.Transform(xform);
						boundingBox.Union(brep.GetBoundingBox(accurate: false));
					}
				}
			}
			return boundingBox;
		}

		public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
		{
			return new GH_IFCRepresentationMap(this);
		}

		public override Rhino.Geometry.BoundingBox CalculateBoundingBox()
		{
			// mBB is shared with the transform overload below, so whichever runs first fills it
			// and the other reuses that result. Here it comes from the entity's untransformed box,
			// not from the loaded lists. When the value is not a map, the still-invalid mBB is
			// returned.
			if (!mBB.IsValid)
			{
				if (!(Value is DALSALIO.IFC.IfcRepresentationMap ifcRepresentationMap))
				{
					return mBB;
				}
				mBB = ifcRepresentationMap.CalculateBB_Untransformed(false);
			}
			return mBB;
		}

		public override Rhino.Geometry.BoundingBox CalculateBoundingBox(Rhino.Geometry.Transform tr)
		{
			if (!mGeometryLoaded)
			{
				GH_IFCRepresentationMap gH_IFCRepresentationMap = this;
				gH_IFCRepresentationMap.setGeom();
			}
			// Fills mBB from the untransformed item boxes only while it is invalid, so later calls
			// skip this step.
			if (!mBB.IsValid)
			{
				if (mPolyCrvs != null)
				{
					for (int i = 0; i < mPolyCrvs.Count; i++)
					{
						mBB.Union(mPolyCrvs[i].GetBoundingBox(accurate: false));
					}
				}
				if (mMeshs != null)
				{
					for (int j = 0; j < mMeshs.Count; j++)
					{
						mBB.Union(mMeshs[j].GetBoundingBox(accurate: false));
					}
				}
				if (mBreps != null)
				{
					for (int k = 0; k < mBreps.Count; k++)
					{
						mBB.Union(mBreps[k].GetBoundingBox(accurate: false));
					}
				}
			}
			// BoundingBox is a struct, so transforming this copy leaves the cached mBB in map
			// coordinates. The result boxes the moved corners and can be larger than what
			// GetBoundingBox(xform) returns.
			Rhino.Geometry.BoundingBox result = mBB;
			result.Transform(tr);
			return result;
		}

		public override bool BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, out System.Guid obj_guid)
		{
			if (Value is DALSALIO.IFC.IfcRepresentationMap ifcRepresentationMap)
			{
				int errorCount = 0;
				// Collects the ids of the objects AddRhino creates for this map.
				System.Collections.Generic.List<System.Guid> list = ifcRepresentationMap.AddRhino(null, 1.0, Rhino.Geometry.Transform.Identity, att, false, ref errorCount);
				// Only the first id is reported through obj_guid, even when several objects were
				// added. An empty list, or a value that is not a map, reports Guid.Empty and
				// false.
				if (list.Count > 0)
				{
					obj_guid = list[0];
					return true;
				}
			}
			obj_guid = System.Guid.Empty;
			return false;
		}

		internal override void DrawVPMeshes(Grasshopper.Kernel.GH_PreviewMeshArgs args)
		{
			// Loads the geometry before the shading check, so even a pipeline without shading
			// fills the lists.
			if (!mGeometryLoaded)
			{
				setGeom();
			}
			if (!args.Pipeline.SupportsShading)
			{
				return;
			}
			// The shaded pass draws meshes and breps only; curves appear only in the wire pass.
			if (mMeshs != null)
			{
				for (int i = 0; i < mMeshs.Count; i++)
				{
					args.Pipeline.DrawMeshShaded(mMeshs[i], args.Material);
				}
			}
			if (mBreps == null)
			{
				return;
			}
			for (int j = 0; j < mBreps.Count; j++)
			{
				args.Pipeline.DrawBrepShaded(mBreps[j], args.Material);
			}
		}

		internal override void DrawVPWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
		{
			if (!mGeometryLoaded)
			{
				setGeom();
			}
			// The wire pass draws meshes, then curves, then breps, all in the single preview
			// colour.
			if (mMeshs != null)
			{
				for (int i = 0; i < mMeshs.Count; i++)
				{
					args.Pipeline.DrawMeshWires(mMeshs[i], args.Color);
				}
			}
			if (mPolyCrvs != null)
			{
				for (int j = 0; j < mPolyCrvs.Count; j++)
				{
					args.Pipeline.DrawCurve(mPolyCrvs[j], args.Color);
				}
			}
			if (mBreps == null)
			{
				return;
			}
			for (int k = 0; k < mBreps.Count; k++)
			{
				args.Pipeline.DrawBrepWires(mBreps[k], args.Color);
			}
		}

		/// <summary>
		/// Draws duplicates moved by tr, so the cached lists stay in map coordinates across calls
		/// with different transforms.
		/// </summary>
		protected virtual void DrawVPMeshes(Grasshopper.Kernel.GH_PreviewMeshArgs args, Rhino.Geometry.Transform tr)
		{
			if (!mGeometryLoaded)
			{
				setGeom();
			}
			if (!args.Pipeline.SupportsShading)
			{
				return;
			}
			if (mMeshs != null)
			{
				for (int i = 0; i < mMeshs.Count; i++)
				{
					Rhino.Geometry.Mesh mesh = mMeshs[i].DuplicateMesh();
					mesh.Transform(tr);
					args.Pipeline.DrawMeshShaded(mesh, args.Material);
				}
			}
			if (mBreps == null)
			{
				return;
			}
			for (int j = 0; j < mBreps.Count; j++)
			{
				Rhino.Geometry.Brep brep = mBreps[j].DuplicateBrep();
				brep.Transform(tr);
				args.Pipeline.DrawBrepShaded(brep, args.Material);
			}
		}

		/// <summary>
		/// Works like the shaded overload but also draws curves, and draws breps before curves.
		/// </summary>
		protected virtual void DrawVPWires(Grasshopper.Kernel.GH_PreviewWireArgs args, Rhino.Geometry.Transform tr)
		{
			if (!mGeometryLoaded)
			{
				setGeom();
			}
			if (mMeshs != null)
			{
				for (int i = 0; i < mMeshs.Count; i++)
				{
					Rhino.Geometry.Mesh mesh = mMeshs[i].DuplicateMesh();
					mesh.Transform(tr);
					args.Pipeline.DrawMeshWires(mesh, args.Color);
				}
			}
			if (mBreps != null)
			{
				for (int j = 0; j < mBreps.Count; j++)
				{
					Rhino.Geometry.Brep brep = mBreps[j].DuplicateBrep();
					brep.Transform(tr);
					args.Pipeline.DrawBrepWires(brep, args.Color);
				}
			}
			if (mPolyCrvs == null)
			{
				return;
			}
			for (int k = 0; k < mPolyCrvs.Count; k++)
			{
				Rhino.Geometry.Curve curve = mPolyCrvs[k].DuplicateCurve();
				curve.Transform(tr);
				args.Pipeline.DrawCurve(curve, args.Color);
			}
		}
	}
}
