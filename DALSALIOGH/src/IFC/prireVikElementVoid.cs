/*
 * Grasshopper components that build IFC entities: openings and voiding features cut into an
 * element, fills relations, and a mechanical fastener drawn from points on a plane. Each
 * SolveInstance reads its inputs by position and passes one shared index list to every IFC
 * constructor it calls. It then hands that list to setData and puts a wrapped result on output 0.
 * The opening and voiding components remember each related element they receive and set it
 * invisible again in ClearData. The file schema decides what the voiding component builds and
 * whether ObjectType is filled from the enum name.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using Rhino.Geometry;
using Grasshopper.Kernel.Parameters;
using System.Windows.Forms;

namespace DALSALIO.GH.IFC {
  public class ggCreateIFCOpeningElement : ggCreateIFCElementGeneric {
    /// <summary>
    /// Related elements collected over every solve since the last ClearData; each solve appends
    /// one, so the list keeps growing until ClearData hides them all and empties it.
    /// </summary>
    List<GH_IFCElement> elements = new List<GH_IFCElement> ();
    public ggCreateIFCOpeningElement ()
      : base (ggUtil.Category + ggStrings.Get (229016), ggStrings.Get (229032), ggStrings.Get (229024), ggUtil.TabName, ggUtil.ggreg + ggStrings.Get (150599)) {
      Hidden = true;
    }

    public override GH_Exposure Exposure {
      get { return GH_Exposure.tertiary; }
    }

    /// <summary>
    /// Input order fixes the indices SolveInstance reads: 0 related element, 1 element parameters,
    /// 2 opening geometry, 3 type integer. pManager[3] only exists after the integer parameter is
    /// added, so SetEnumNames must follow it; only index 1 is optional.
    /// </summary>
    protected override void RegisterInputParams (GH_InputParamManager pManager) {
      int parameter2 = pManager.AddGenericParameter ("Related Element", "Elements", "IfcElementEntityType?\nElement which is to relate with this element.", GH_ParamAccess.item);
      int paramManger = pManager.AddGenericParameter ("IfcElementParameters", ggStrings.Get (112340), "IfcElementParameters", GH_ParamAccess.item);
      int element = pManager.AddGeometryParameter (ggStrings.Get (144502), "Opening", ggStrings.Get (144502), GH_ParamAccess.item);
      string[] names = Enum.GetNames (typeof (IfcOpeningElementTypeEnum));
      pManager.AddIntegerParameter (ggStrings.Get (227805), ggStrings.Get (29784), ggStrings.Get (227805) + ggGHBasic.EnumNamesText (names), GH_ParamAccess.item, 0);
      ggGHBasic.SetEnumNames (pManager [3] as Param_Integer, names);

      pManager [1].Optional = true;
    }

    protected override void RegisterOutputParams (GH_OutputParamManager pManager) {
      pManager.AddGeometryParameter (ggStrings.Get (191847), ggStrings.Get (111775), ggStrings.Get (191847), GH_ParamAccess.item);
    }
    protected override void SolveInstance (IGH_DataAccess DA) {
      base.SolveInstance (DA);

      GH_IFCRepresentationItem representation = null;
      // Missing geometry or a missing related element ends the solve before anything is recorded
      // or built.
      if (!DA.GetData (2, ref representation)) { return; }

      GH_IFCElement relElement = null;
      if (!DA.GetData (0, ref relElement)) { return; }
      GH_IFCElemParams param = new GH_IFCElemParams ();
      // With no parameters, or parameters lacking a GlobalId, a fresh id from getGuid("") is
      // attached through WithGuid; GetData leaves the new empty GH_IFCElemParams in place when
      // nothing is connected.
      if (!DA.GetData (1, ref param) || string.IsNullOrEmpty (param.Value.GlobalId)) {
        param = param.WithGuid(getGuid (""));
      }
      // The element is recorded on every solve so ClearData can hide it later, but here it is
      // hidden now only when the file's OverWriteInputElements is set.
      elements.Add (relElement);
      if (m_file.OverWriteInputElements) {
        relElement.Visible = false;
      }
      int type_int = 0;
      IfcOpeningElementTypeEnum opening = IfcOpeningElementTypeEnum.OPENING;
      // The integer is cast directly to the enum; when no value is read, OPENING stays.
      if (DA.GetData (3, ref type_int)) {
        try {
          opening = (IfcOpeningElementTypeEnum)type_int;
        } catch (Exception) {
        }
      }
      // Shared list passed to each IFC constructor below and then to setData, so the same instance
      // must be used throughout the solve.
      List<int> index = new List<int> ();

      // Only for Ifc2x3 and an empty ObjectType is the enum name copied in, e.g. OPENING gives
      // ObjectType "OPENING"; a supplied ObjectType is kept.
      if (m_file.Schema == Schema.Ifc2x3 && string.IsNullOrEmpty (param.Value.ObjectType)) {
        param.Value.ObjectType = opening.ToString ();
      }

      IfcRepresentationItem item = representation.Value as IfcRepresentationItem;
      IfcElement element = relElement.Value as IfcElement;

      // Compares axis-aligned boxes of the opening geometry and the element; when they do not
      // overlap the intersection box is invalid and only a warning is raised, so the opening is
      // still built.
      BoundingBox eleBbox = item.GetBoundingBox (false);
      BoundingBox rrBBox = element.GetBoundingBox (false);
      BoundingBox intersection = BoundingBox.Intersection (eleBbox, rrBBox);
      if (!intersection.IsValid) {
        AddRuntimeMessage (GH_RuntimeMessageLevel.Warning, "Opening element " + element.Runtimelabel + "is not crossed with " + item.KeyWord + " #" + item.Index + ". Please check your setting.");
      }

      IfcOpeningElement void_ = new IfcOpeningElement (item, opening, index) {
        GlobalId = param.Value.GlobalId,
        Name = param.Value.Name,
        Description = param.Value.Description,
        ObjectType = param.Value.ObjectType,
        Tag = param.Value.Tag
      };

      // Transforms the origin and the unit X and Y points by the element's placement; all three
      // must stay within m_file.Tolerance of where they started, meaning no translation and
      // unchanged X and Y axes. Only then is the opening's placement parented to the element's. A
      // placement moved by (5,0,0) sends the origin to (5,0,0), 5 exceeds the tolerance, and no
      // parent is set.
      IfcLocalPlacement eleProduct = element.Placement as IfcLocalPlacement;
      if (eleProduct != null) {
        // check placement
        Transform tra = eleProduct.Transform;
        Point3d point = new Point3d (0, 0, 0);
        Point3d pointX = new Point3d (1, 0, 0);
        Point3d pointY = new Point3d (0, 1, 0);
        point.Transform (tra);
        pointX.Transform (tra);
        pointY.Transform (tra);
        double tol = m_file.Tolerance;
        if (point.DistanceTo (new Point3d (0, 0, 0)) < tol && pointX.DistanceTo (new Point3d (1, 0, 0)) < tol && pointY.DistanceTo (new Point3d (0, 1, 0)) < tol) {
          IfcLocalPlacement voidPlacement = void_.Placement as IfcLocalPlacement;
          if (voidPlacement != null) {
            voidPlacement.ParentPlacement = eleProduct;
          }
        }
      }
      // The relation is built for the effect of its constructor and the shared index list; the
      // local rel is not read again.
      IfcRelVoidsElement rel = new IfcRelVoidsElement (element, void_, index);
      GH_IFCOpeningElement relVoid = new GH_IFCOpeningElement (void_);

      // Called after every entity of this solve has been constructed, so the index list is
      // complete.
      setData (index);

      DA.SetData (0, relVoid);
    }

    /// <summary>
    /// Hides every element remembered since the last clear, then empties the list so the next run
    /// starts fresh.
    /// </summary>
    public override void ClearData () {
      base.ClearData ();

      // リスト内のIDをすべてFALSEに
      for (int i = 0; i < elements.Count; i++) {
        GH_IFCElement viewer = elements [i];
        viewer.Visible = false;
      }

      // リストをクリア
      elements.Clear ();
    }

    public override Guid ComponentGuid {
      get { return new Guid ("{D11E6878-7B0C-483D-8FA7-933A3CDEB805}"); }
    }

    protected override System.Drawing.Bitmap Icon {
      get {
        return Properties.Resources.qdp;
      }
    }
  }

  public class ggCreateIFCVoidingFeature : ggCreateIFCElementGeneric {
    List<GH_IFCElement> elements = new List<GH_IFCElement> ();
    public ggCreateIFCVoidingFeature ()
      : base (ggUtil.Category + ggStrings.Get (227664), ggStrings.Get (227680), ggStrings.Get (227705), ggUtil.TabName, ggUtil.ggreg + ggStrings.Get (150599)) {
      Hidden = true;
    }

    public override GH_Exposure Exposure {
      get { return GH_Exposure.tertiary; }
    }

    protected override void RegisterInputParams (GH_InputParamManager pManager) {
      // Same input layout as the opening component, with IfcVoidingFeatureTypeEnum names on index
      // 3 and a default of 7 instead of 0.
      int parameter2 = pManager.AddGenericParameter ("Related Element", "Elements", "IfcElementEntityType?\nElement which is to relate with this element.", GH_ParamAccess.item);
      int paramManger = pManager.AddGenericParameter ("IfcElementParameters", ggStrings.Get (112340), "IfcElementParameters", GH_ParamAccess.item);
      int element = pManager.AddGeometryParameter (ggStrings.Get (144502), "Opening", ggStrings.Get (144502), GH_ParamAccess.item);
      string[] names = Enum.GetNames (typeof (IfcVoidingFeatureTypeEnum));
      pManager.AddIntegerParameter (ggStrings.Get (227590), ggStrings.Get (29784), ggStrings.Get (227590) + ggGHBasic.EnumNamesText (names), GH_ParamAccess.item, 7);
      ggGHBasic.SetEnumNames (pManager [3] as Param_Integer, names);

      pManager [1].Optional = true;
    }

    protected override void RegisterOutputParams (GH_OutputParamManager pManager) {
      pManager.AddGeometryParameter ("Opening", "Opening", "IfcFeatureElementSubtractionEntityType?\n prireVik's Default IfcFeatureElementSubtractionEntityType is BEAM.", GH_ParamAccess.item);
    }
    protected override void SolveInstance (IGH_DataAccess DA) {
      base.SolveInstance (DA);

      GH_IFCRepresentationItem representation = null;
      if (!DA.GetData (2, ref representation)) { return; }
      GH_IFCElement relElement = null;
      if (!DA.GetData (0, ref relElement)) { return; }
      // Unlike the opening component, the related element is always hidden here, whatever
      // OverWriteInputElements says.
      elements.Add (relElement);
      relElement.Visible = false;

      GH_IFCElemParams param = new GH_IFCElemParams ();
      if (!DA.GetData (1, ref param) || string.IsNullOrEmpty (param.Value.GlobalId)) {
        param = param.WithGuid(getGuid (""));
      }

      int type_int = 0;
      // NOTDEFINED stays when no type integer is read.
      IfcVoidingFeatureTypeEnum opening = IfcVoidingFeatureTypeEnum.NOTDEFINED;
      if (DA.GetData (3, ref type_int)) {
        try {
          opening = (IfcVoidingFeatureTypeEnum)type_int;
        } catch (Exception) {
        }
      }
      List<int> index = new List<int> ();

      IfcFeatureElementSubtraction void_ = null;
      GH_IFCElement relVoid;
      // Under Ifc2x3 an IfcOpeningElement is built with type NOTDEFINED, and the chosen voiding
      // type survives only as ObjectType when none was given. Other schemas build an
      // IfcVoidingFeature carrying the chosen type and leave ObjectType as supplied. The output
      // wrapper matches: GH_IFCOpeningElement or plain GH_IFCElement.
      if (m_file.Schema == Schema.Ifc2x3) {
        if (string.IsNullOrEmpty (param.Value.ObjectType)) {
          param.Value.ObjectType = opening.ToString ();
        }
        void_ = new IfcOpeningElement ((representation.Value as IfcRepresentationItem), IfcOpeningElementTypeEnum.NOTDEFINED, index) {
          GlobalId = param.Value.GlobalId,
          Name = param.Value.Name,
          Description = param.Value.Description,
          ObjectType = param.Value.ObjectType,
          Tag = param.Value.Tag
        };
        relVoid = new GH_IFCOpeningElement ((IfcOpeningElement)void_);
      } else {
        void_ = new IfcVoidingFeature ((representation.Value as IfcRepresentationItem), opening, index) {
          GlobalId = param.Value.GlobalId,
          Name = param.Value.Name,
          Description = param.Value.Description,
          ObjectType = param.Value.ObjectType,
          Tag = param.Value.Tag
        };
        relVoid = new GH_IFCElement ((IfcElement)void_);
      }

      if (void_ == null) {
        return;
      }

      // The cast requires the related input to hold an IfcElement; any other value makes it throw
      // here.
      new IfcRelVoidsElement ((IfcElement)relElement.Value, void_, index);

      setData (index);

      DA.SetData (0, relVoid);
    }

    public override void ClearData () {
      base.ClearData ();

      // リスト内のIDをすべてFALSEに
      for (int i = 0; i < elements.Count; i++) {
        GH_IFCElement viewer = elements [i];
        viewer.Visible = false;
      }

      // リストをクリア
      elements.Clear ();
    }

    public override Guid ComponentGuid {
      get { return new Guid ("{A8222DA2-BD26-4029-AA02-D7EA2576B4EF}"); }
    }

    protected override System.Drawing.Bitmap Icon {
      get {
        return Properties.Resources.qdp;
      }
    }
  }

  public class ggCreateIFCFills : ggGHComp {

    public ggCreateIFCFills ()
      : base (ggUtil.Category + ggStrings.Get (227576), ggStrings.Get (159513), ggStrings.Get (227466), ggUtil.TabName, ggUtil.ggreg + ggStrings.Get (150599)) {
    }

    public override GH_Exposure Exposure {
      get { return GH_Exposure.tertiary; }
    }

    /// <summary>
    /// Inputs: 0 the opening, 1 the element that fills it, 2 name and 3 description; only the last
    /// two are optional.
    /// </summary>
    protected override void RegisterInputParams (GH_InputParamManager pManager) {
      int k = pManager.AddGenericParameter (ggStrings.Get (229016), "Opening", ggStrings.Get (229016), GH_ParamAccess.item);
      int parameter2 = pManager.AddGenericParameter (ggStrings.Get (31971), ggStrings.Get (111775), ggStrings.Get (31971), GH_ParamAccess.item);
      pManager.AddTextParameter (ggStrings.Get (107970), "Name", ggStrings.Get (107970), GH_ParamAccess.item);
      pManager.AddTextParameter ("Desc.", ggStrings.Get (9244), "Sets the Description attribute with a string value.", GH_ParamAccess.item);
      pManager [2].Optional = pManager [3].Optional = true;
    }

    protected override void RegisterOutputParams (GH_OutputParamManager pManager) {
      pManager.AddGenericParameter ("IfcEntity", ggStrings.Get (9242), "Assinged IfcRelFillsElementEntityType?", GH_ParamAccess.item);
    }
    protected override void SolveInstance (IGH_DataAccess DA) {
      // The whole solve is wrapped, so any exception becomes an error message with its stack trace
      // instead of propagating.
      try {
        base.SolveInstance (DA);

        GH_IFCOpeningElement open = null;
        if (!DA.GetData (0, ref open)) { return; }
        GH_IFCElement ele = null;
        if (!DA.GetData (1, ref ele)) { return; }
        // Default name joins the filling element's name, a separator string and the opening's
        // name. GetData below leaves a variable untouched when its input is empty, so a supplied
        // name or description replaces the default.
        GH_String name = new GH_String (((IfcElement)ele.Value).Name + ggStrings.Get (227494) + ((IfcOpeningElement)open.Value).Name);
        GH_String desc = new GH_String ("");

        DA.GetData (2, ref name);
        DA.GetData (3, ref desc);

        List<int> index = new List<int> ();

        // The opening is passed first and the filling element second; both inputs must hold those
        // IFC types or the casts throw into the catch above.
        IfcRelFillsElement p = new IfcRelFillsElement ((IfcOpeningElement)open.Value, (IfcElement)ele.Value, index) {
          Name = name.Value,
          Description = desc.Value,
        };
        DA.SetData (0, new GH_IFCEntity (p));
        setData (index);
      } catch (Exception e) {
        AddRuntimeMessage (GH_RuntimeMessageLevel.Error, "Exception:" + e.Message + e.StackTrace);
      }
    }

    public override Guid ComponentGuid {
      get { return new Guid ("{34DF53B9-B8D9-4bb5-BF4E-1077E6E62C15}"); }
    }

    protected override System.Drawing.Bitmap Icon {
      get {
        return Properties.Resources.qdp;
      }
    }
  }

  public class ggCreateIFCBoltXY : ggGHComp {

    public ggCreateIFCBoltXY ()
      : base (ggUtil.Category + ggStrings.Get (227415), "prireVikBoltXY", ggStrings.Get (227447), ggUtil.TabName, ggUtil.ggreg) {
    }

    public override GH_Exposure Exposure {
      get { return GH_Exposure.hidden; }
    }

    /// <summary>
    /// Inputs: 0 base plane, 1 bolt points, 2 fastener type, 3 reference element, 4 connected
    /// elements (optional list), 5 optional, 6 auto orient defaulting to true. Index 6 is added
    /// after 4 and 5 are marked optional.
    /// </summary>
    protected override void RegisterInputParams (GH_InputParamManager pManager) {
      int basePlane = pManager.AddPlaneParameter ("Base plane", ggStrings.Get (112340), "Plane on panel which located at padius of hole", GH_ParamAccess.item);
      int position = pManager.AddPointParameter ("ｐoint XY", "ｐt", "XY Point on origin plane which located on center of bolt", GH_ParamAccess.list);
      int type = pManager.AddGenericParameter ("Mechanical Fastener Type", ggStrings.Get (29784), "Mechanical Fastener Type", GH_ParamAccess.item);
      pManager.AddGeometryParameter (ggStrings.Get (228228), ggStrings.Get (112340), ggStrings.Get (228228), GH_ParamAccess.item);
      pManager.AddGeometryParameter (ggStrings.Get (228247), ggStrings.Get (112340), ggStrings.Get (228247), GH_ParamAccess.list);
      pManager.AddGenericParameter (ggStrings.Get (228263), ggStrings.Get (9242), ggStrings.Get (228275), GH_ParamAccess.item);
      pManager [4].Optional = pManager [5].Optional = true;
      pManager.AddBooleanParameter ("Auto orient", ggStrings.Get (9244), "Auto orirent to element", GH_ParamAccess.item, true);
    }

    protected override void RegisterOutputParams (GH_OutputParamManager pManager) {
      pManager.AddGeometryParameter ("IfcBolt XY", "IfcBolt", "IfcBolt XY", GH_ParamAccess.item);
    }
    protected override void SolveInstance (IGH_DataAccess DA) {

      GH_Plane planeOri = null;
      if (!DA.GetData (0, ref planeOri)) { return; }
      List<GH_Point> goo_points = new List<GH_Point> ();
      bool result = DA.GetDataList (1, goo_points);
      if (!result) { return; }
      GH_IFCMechanicalFastenerType fastener = null;
      if (!DA.GetData (2, ref fastener)) { return; }
      GH_IFCElement refElement = null;
      DA.GetData (3, ref refElement);

      List<GH_IFCElement> elements = new List<GH_IFCElement> ();
      DA.GetDataList (4, elements);

      GH_Boolean autoOrient = new GH_Boolean (true);
      DA.GetData (6, ref autoOrient);

      Plane plane = planeOri.Value;

      // With auto orient and at least two points, the origin moves to the first point's
      // projection, X points toward the second point's projection and Y = Z × X keeps Z and a
      // right-handed frame. For the world XY plane and points (2,0,5) and (2,3,5): origin (2,0,0),
      // X (0,1,0), Y (-1,0,0).
      if (autoOrient.Value && goo_points.Count > 1) {
        // Rebound Origin and Axises.
        plane.Origin = plane.ClosestPoint (goo_points [0].Value);
        Vector3d vxx = plane.ClosestPoint (goo_points [1].Value) - plane.Origin;
        vxx.Unitize ();
        Vector3d vyy = Vector3d.CrossProduct (plane.ZAxis, vxx);
        plane.XAxis = vxx;
        plane.YAxis = vyy;
      }

      double d_u, d_v;
      Point3d point, origin = plane.Origin;

      List<Point2d> points = new List<Point2d> (goo_points.Count);
      // Each point becomes plane coordinates (u,v) measured along XAxis and YAxis from the origin.
      // Null or invalid points and failed projections are skipped, so points may be shorter than
      // goo_points. In the frame above, (2,3,5) gives (3,0).
      for (int i = 0; i < goo_points.Count; i++) {
        if (goo_points [i] != null && goo_points [i].IsValid) {
          point = goo_points [i].Value;
          if (plane.ClosestParameter (point, out d_u, out d_v)) {
            points.Add (new Point2d (d_u, d_v));
          }
        }
      }
      // localizing origin of result.

      origin = plane.Origin;

      List<IfcGeometricRepresentationItem> items = new List<IfcGeometricRepresentationItem> ();
      double height = ((IfcMechanicalFastenerType)fastener.Value).Length;
      List<int> index = new List<int> ();
      for (int i = 0; i < points.Count; i++) {
        Point2d p = points [i];
        // Each bolt is a line in plane-local coordinates, going from the plane down along negative
        // Z by the fastener type's Length; a point at (u,v)=(3,4) with Length 10 gives (3,4,0) to
        // (3,4,-10).
        IfcPolyline poly = new IfcPolyline (m_file, new Line (new Point3d (p.X, p.Y, 0), new Point3d (p.X, p.Y, -height)), index);
        items.Add (poly);
      }

      IfcElement refEle = refElement.Value as IfcElement;
      // With no usable point nothing has been built yet, so the solve stops with an error and sets
      // no output.
      if (items.Count == 0) {
        AddRuntimeMessage (GH_RuntimeMessageLevel.Error, "error");
        return;
      }
      IfcShapeRepresentation rep = new IfcShapeRepresentation (items.ConvertAll (x => (IfcRepresentationItem)x), index);

      // The placement uses the frame's origin and axes, so the plane-local bolt lines land on the
      // plane. Its parent is the reference element's containing structure when one exists,
      // otherwise null.
      IfcLocalPlacement place = new IfcLocalPlacement (m_file, refEle.ContainedInStructure != null
        ? refEle.ContainedInStructure.RelatingStructure : null,
        null, new Plane (origin, plane.XAxis, plane.YAxis), index);

      // The product passed to the fastener is the containing structure, or failing that the object
      // the reference element decomposes, or null when it has neither.
      IfcProduct building = refEle.ContainedInStructure != null ? (refEle.ContainedInStructure.RelatingStructure) : refEle.Decomposes != null ? (IfcProduct)refEle.Decomposes.RelatingObject : null;

      IfcMechanicalFastener bolt = new IfcMechanicalFastener (
        building, place, rep, (IfcMechanicalFastenerType)fastener.Value, index);

      // With no connected elements a single IfcRelConnectsElements joins the reference element and
      // the bolt. Otherwise one IfcRelConnectsWithRealizingElements is made per listed element,
      // linking the reference element to it with the bolt as the realizing element.
      if (elements.Count == 0) {
        new IfcRelConnectsElements ((IfcElement)refElement.Value, bolt, index);
      } else {
        for (int i = 0; i < elements.Count; i++) {
          new IfcRelConnectsWithRealizingElements (null, (IfcElement)refElement.Value, (IfcElement)elements [i].Value, bolt, "rb", index);
        }
      }

      // Output is set before setData; both receive the one fastener built in this solve.
      DA.SetData (0, new GH_IFCProduct (bolt));

      setData (index);

    }
    public override Guid ComponentGuid {
      get { return new Guid ("{833A95A0-D9A4-4b90-B362-AEA34FA6990B}"); }
    }

    protected override System.Drawing.Bitmap Icon {
      get {
        return Properties.Resources.qdx;
      }
    }
  }
}
