/*
 * Represents a slab element. It reads and writes the slab's STEP record with the predefined type
 * as the last field, extracts the slab's outline from its extruded body, and rewrites that body
 * when openings are folded in or material data is normalised. Parse and ReadSlabFields fill the
 * base fields first and then the type, and STPData appends the type after the base output in the
 * same order. GetProfileCurve and GetProfilePolyline both move the extrusion profile into world
 * coordinates through position and then placement, shifting it to the upper face when the
 * extrusion runs upward. ConvertOpeningElements merges simple extruded openings into the profile
 * as inner curves and destroys the opening objects. repair turns a single plain material into a
 * one-layer set kept in the static msuls list, which every slab shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Collections;
using Rhino.Geometry;
namespace DALSALIO.IFC
{
  public class IfcSlab : IfcBuildingElement
  {
    internal static string KeyWordText = "IFCSLAB";
    public override string KeyWord
    {
      get { return KeyWordText; }
    }
    /// <summary>
    /// PredefinedType of IfcSlab
    /// </summary>
    public IfcSlabTypeEnum PredefinedType
    {
      get { return (PredefinedTypeValue); }
      set { PredefinedTypeValue = value; }
    }

    /// <summary>
    /// Stays NOTDEFINED unless it is set, parsed, or copied from the type in repair; STPData writes
    /// NOTDEFINED as "$".
    /// </summary>
    internal IfcSlabTypeEnum PredefinedTypeValue = IfcSlabTypeEnum.NOTDEFINED;

    internal IfcSlab()
      : base()
    {
    }

    internal IfcSlab(IfcSlab a)
      : base(a)
    {
      PredefinedTypeValue = a.PredefinedTypeValue;
    }

    internal IfcSlab(IfcProduct a, IfcSlabType b, List<int> attributeContributor)
      : base(a, b, null, attributeContributor)
    {
    }


    internal IfcSlab(IfcProduct a, IfcSlabType b, IfcRepresentationItem c, List<int> attributeContributor)
      : base(a, b, null, c, attributeContributor)
    {
    }

    /// <summary>
    /// IfcSlab constructor
    /// </summary>
    /// <param name="container">container object to hold this new item</param>
    /// <param name="optRep">optional IfcRepresntationItem object that holds the shape of the slab</param>
    public IfcSlab(IfcProduct container, IfcRepresentationItem optRep)
      : base(container, optRep, new List<int>())
    { } // new ID, instance of this API class

    internal IfcSlab(IfcProduct a, IfcRepresentationItem b, List<int> attributeContributor)
      : base(a, b, attributeContributor)
    {
    }

    /// <summary>
    /// Splits the record into fields and reads them from position 0 into a new, otherwise empty
    /// slab.
    /// </summary>
    internal static IfcSlab Parse(string strDef)
    {
      IfcSlab slb = new IfcSlab();
      int ipos = 0;
      ReadSlabFields(slb, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return slb;
    }

    /// <summary>
    /// Reads the base fields through parseFields, which advances nAt, and then exactly one more
    /// field as the predefined type; nAt ends just past it, so a subclass reader can continue from
    /// there.
    /// </summary>
    internal static void ReadSlabFields(IfcSlab a, List<string> strProductDef, ref int nAt)
    {
      IfcSlab slb = a;
      List<string> loc = strProductDef;
      parseFields(slb, loc, ref nAt);
      string s = strProductDef[nAt++];
      // An unset "$" leaves NOTDEFINED; otherwise the dots are stripped, so ".USERDEFINED." parses
      // as USERDEFINED, and a name not in the enum makes Enum.Parse throw.
      if (s != "$")
        a.PredefinedTypeValue = (IfcSlabTypeEnum)Enum.Parse(typeof(IfcSlabTypeEnum), s.Replace(".", ""));
    }


    internal override string STPData()
    {
      string sData = base.STPData();

      // NOTDEFINED goes out as ",$" and any other value as ",.NAME.", the same two forms
      // ReadSlabFields accepts.
      return (sData + ((PredefinedTypeValue == IfcSlabTypeEnum.NOTDEFINED) ? ",$" : ",." + PredefinedTypeValue + "."));
    }
    /// <summary>
    /// Returns the outer profile, in world coordinates, of the first extruded solid found either
    /// directly among the representation items or inside a boolean result; thickness receives the
    /// extrusion length. Items of other kinds are skipped, and when nothing qualifies the result is
    /// null and thickness is left as passed in.
    /// </summary>
    internal Curve GetProfileCurve(ref double thickness)
    {
      List<IfcRepresentationItem> leaveRepresentationItems = GetRepresentationItems();
      foreach (IfcRepresentationItem nextItem in leaveRepresentationItems)
      {
        IfcExtrudedAreaSolid e = nextItem as IfcExtrudedAreaSolid;
        if (e != null)
        {
          // The curve is moved by the solid's own position first and by the slab placement second,
          // because the position is the solid's local frame inside that placement.
          Curve rc = e.Profile.getOuterProfileCurve(true);
          rc.Transform(e.PositionTransform);
          Transform m = this.PlacementTransform;
          rc.Transform(m);
          Line l = e.GetExtrusionLine(m);
          // When the extrusion runs upward, the curve is shifted by the whole extrusion vector so
          // the returned outline lies on the top face; for a line from Z 0 to Z 0.25 it ends at Z
          // 0.25, while a downward extrusion leaves the curve where it started.
          if (l.From.Z < l.To.Z)
            rc.Translate(l.To - l.From);
          thickness = l.Length;
          return rc;
        }
        // A boolean result is searched for its swept solid and then handled like a direct
        // extrusion; a boolean whose solid is not extruded is passed over.
        IfcBooleanResult b = nextItem as IfcBooleanResult;
        if (b != null)
        {
          List<IfcBooleanOperand> previousOperands = new List<IfcBooleanOperand>();
          IfcExtrudedAreaSolid extruded = b.FindSweptAreaSolid(previousOperands) as IfcExtrudedAreaSolid;
          if (extruded != null)
          {
            Curve rc = extruded.Profile.getOuterProfileCurve(true);
            rc.Transform(extruded.PositionTransform);
            Transform m = this.PlacementTransform;
            rc.Transform(m);
            Line l = extruded.GetExtrusionLine(m);
            if (l.From.Z < l.To.Z)
              rc.Translate(l.To - l.From);
            thickness = l.Length;
            return rc;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Polyline counterpart of GetProfileCurve for the swept solid that FindBoundedCurve reports.
    /// It gives no thickness, and it returns null when that solid is not extruded or the profile
    /// has no polyline form.
    /// </summary>
    internal Polyline GetProfilePolyline()
    {
      Plane plane = Plane.WorldXY;
      IfcSweptAreaSolid sla = null;
      List<IfcBooleanOperand> operands = new List<IfcBooleanOperand>();
      IfcBoundedCurve ifcBaseCurve = FindBoundedCurve(ref plane, ref sla, operands);
      IfcExtrudedAreaSolid extrudedAreaSolid = sla as IfcExtrudedAreaSolid;
      if (extrudedAreaSolid != null)
      {
        IfcProfileDef prof = extrudedAreaSolid.Profile;
        Polyline polyline1 = prof.getPolyline(true);
        if (polyline1 != null)
        {
          polyline1.Transform(extrudedAreaSolid.PositionTransform);
          Transform m = this.PlacementTransform;
          polyline1.Transform(m);
          Line l = extrudedAreaSolid.GetExtrusionLine(m);
          Point3d f = l.From;
          // Same upward shift as in GetProfileCurve, so both methods give the outline on the top
          // face.
          if (f.Z < l.To.Z)
            polyline1.Transform(Transform.Translation(l.To - l.From));
          return polyline1;
        }
      }
      return null;
    }

    /// <summary>
    /// Folds the slab's openings into its extrusion profile as inner curves. Returns true when
    /// there are no openings or after processing, and false only when the slab has no extruded
    /// solid; openings that are not a single extruded solid stay attached.
    /// </summary>
    public bool ConvertOpeningElements()
    {
      if (HasOpenings.Count == 0)
        return true;

      List<IfcRepresentationItem> representationItems = GetRepresentationItems();
      IfcExtrudedAreaSolid e = null;
      foreach (IfcRepresentationItem it in representationItems)
      {
        e = it as IfcExtrudedAreaSolid;
        if (e != null)
          break;
      }
      if (e == null)
        return false;

      List<Curve> openingCurves = new List<Curve>();
      IfcProfileDef profile = e.Profile;
      IfcArbitraryClosedProfileDef arbitraryProfile = profile as IfcArbitraryClosedProfileDef;
      Curve bc = profile.getOuterProfileCurve(true);
      // pln is the slab profile's plane in world space, and m re-expresses world coordinates
      // relative to it, so opening outlines land in the same frame as the profile's own curves.
      Transform t = PlacementTransform * e.PositionTransform;
      Plane pln = Plane.WorldXY;
      pln.Transform(t);
      Transform m = Transform.ChangeBasis(Plane.WorldXY, pln);
      CompositeClosedProfileDef iPDWV = profile as CompositeClosedProfileDef;
      // Inner curves already on a composite profile seed the list, so new openings are merged with
      // them rather than replacing them.
      if (iPDWV != null)
        openingCurves.AddRange(iPDWV.InnerCurves.ConvertAll<Curve>((IfcCurve a) => a.getCurve()));

      foreach (IfcRelVoidsElement rve in HasOpenings)
      {
        IfcFeatureElementSubtraction fes = rve.VoidElement;
        List<IfcRepresentationItem> opRepItems = fes.GetRepresentationItems();

        if (opRepItems.Count == 1)
        {
          IfcExtrudedAreaSolid op = opRepItems[0] as IfcExtrudedAreaSolid;
          if (op != null)
          {
            Curve c = op.Profile.getOuterProfileCurve(true);
            // The opening's profile is moved by its own position and placement into world space,
            // then by m into the slab profile's frame.
            Transform m2 = m * fes.PlacementTransform * op.PositionTransform;
            c.Transform(m2);
            Polyline c1 = new Polyline();
            double tolerance = ModelData.Tolerance;
            // With nothing in the list yet, the opening is added as is; otherwise it may be
            // absorbed by an existing curve or merged with one.
            if (openingCurves.Count > 0)
            {
              bool foundMatch = c.TryGetPolyline(out c1);
              if (foundMatch)
              {
                foreach (Curve oc in openingCurves)
                {
                  foreach (Point3d p in c1)
                  {
                    if (oc.Contains(p, Plane.WorldXY, tolerance) != PointContainment.Inside)
                    {
                      foundMatch = false;
                      break;
                    }
                  }
                  if (foundMatch)
                    break;
                }
              }
              // foundMatch is still true only if c is a polyline whose vertices all tested inside
              // an existing curve; such an opening adds no curve.
              if (!foundMatch)
              {
                // Iterating backwards keeps RemoveAt from shifting the curves not yet visited.
                // Each existing curve that unites with c into a single curve is absorbed into c
                // and dropped, so overlapping openings end up as one outline added at the end.
                for (int i = openingCurves.Count - 1; i >= 0; i--)
                {
                  Curve[] u = Curve.CreateBooleanUnion(new Curve[] { c, openingCurves[i] });
                  if (u != null && u.Length == 1)
                  {
                    c = u[0];
                    openingCurves.RemoveAt(i);
                  }
                }
                openingCurves.Add(c);
              }
            }
            else
            {
              openingCurves.Add(c);
            }
            // Once its outline is captured, the opening element and its voids relation are
            // destructed, since the hole now lives in the profile.
            fes.Destruct(true);
            rve.Destruct(false);
          }
        }
      }
      if (openingCurves.Count > 0)
      {
        // An arbitrary closed profile keeps its bounded curve in the new composite profile; any
        // other profile type has its outer curve bc rebuilt as a new bounded curve. In both cases
        // the old profile is destructed after the swap.
        if (arbitraryProfile != null)
        {
          e.Profile = new CompositeClosedProfileDef(arbitraryProfile.Name, arbitraryProfile.BoundedCurve, openingCurves.ConvertAll<IfcCurve>((Curve a) => { return IfcCurve.CreateFromCurve(ModelData, a, new List<int>()); }), new List<int>());
          arbitraryProfile.Destruct(false);
        }
        else
        {
          e.Profile = new CompositeClosedProfileDef(profile.Name, IfcBoundedCurve.CreateWithDefaultTolerance(ModelData, bc, new List<int>()),
            openingCurves.ConvertAll<IfcCurve>((Curve a) => { return IfcCurve.CreateFromCurve(ModelData, a, new List<int>()); }), new List<int>());
          profile.Destruct(true);
        }
      }
      return true;
    }

    /// <summary>
    /// Runs the base repair first, then fills a USERDEFINED predefined type from the assigned type,
    /// and turns a plain material on an extruded slab into a single-layer material set usage.
    /// </summary>
    internal override void repair()
    {
      base.repair();

      // Only USERDEFINED is replaced, and only when a type relation exists; the value copied may
      // itself be USERDEFINED.
      if (PredefinedTypeValue == IfcSlabTypeEnum.USERDEFINED)
      {
        if (TypeRelation != null)
        {
          IfcSlabType slbt = TypeObject as IfcSlabType;
          PredefinedTypeValue = slbt.PredefinedTypeValue;
        }
      }
      foreach (IfcRelAssociates ra in AssociationList)
      {
        IfcRelAssociatesMaterial ram = ra as IfcRelAssociatesMaterial;
        if (ram != null)
        {
          IfcMaterialSelect materialSelect = ram.RelatingMaterial;
          MaterialLayerSetUsage mlsu = materialSelect as MaterialLayerSetUsage;
          // Only associations to a single IfcMaterial are converted; layer set usages and other
          // material selections are left as they are.
          if (mlsu == null)
          {
            IfcMaterial material = materialSelect as IfcMaterial;
            if (material != null)
            {
              IfcProductDefinitionShape prdDefShape = Representation as IfcProductDefinitionShape;
              List<IfcRepresentationItem> items = GetRepresentationItems();
              bool mustProcess = false;
              // The conversion runs only if some representation item is an extruded solid, since
              // the layer thickness comes from that solid's Depth.
              for (int i = 0; i < items.Count; i++)
              {
                IfcExtrudedAreaSolid e = items[i] as IfcExtrudedAreaSolid;
                if (e != null)
                {
                  mustProcess = true;
                  break;
                }
              }
              if (mustProcess)
              {
                // Walking from the end, items that are not extruded solids are removed from the
                // shape by index until the last extruded solid is reached; processing finishes
                // with that solid, so earlier items are kept.
                for (int i = items.Count - 1; i >= 0; i--)
                {
                  IfcExtrudedAreaSolid e = items[i] as IfcExtrudedAreaSolid;
                  if (e == null)
                    prdDefShape.RepresentationIds.RemoveAt(i);
                  else
                  {
                    // The material association is dropped: destructed if this slab was its only
                    // member, otherwise this slab alone is removed from it.
                    if (ram.HasAssociations.Count == 1)
                      ram.Destruct(false);
                    else
                      ram.HasAssociations.Remove(STPnr);

                    mustProcess = false;
                    // When there is an object type, a layer set with that name (case-insensitive)
                    // is reused if its thickness equals the depth within tolerance and its first
                    // layer uses this material. A name match that fails these tests sets
                    // mustProcess and falls through to the material-depth naming below; no name
                    // match at all creates a set named after the object type.
                    if (!string.IsNullOrEmpty(ObjectTypeValue))
                    {
                      foreach (IfcMaterialLayerSet ls in msuls)
                      {
                        if (string.Compare(ls.LayerSetName, ObjectType, true) == 0)
                        {
                          if (Math.Abs(ls.RecalculateThickness() - e.Depth) < ModelData.Tolerance && ls.Layers[0].Material.Index == material.STPnr)
                          {
                            // Every reuse or creation attaches this slab through a usage on AXIS3
                            // with positive sense and offset 0, the same parameters throughout
                            // repair.
                            ls.FindOrAddUsage(IfcLayerSetDirectionEnum.AXIS3, IfcDirectionSenseEnum.POSITIVE, 0).Associates.Add(this);
                            return;
                          }
                          mustProcess = true;
                          break;
                        }
                      }
                      if (!mustProcess)
                      {
                        IfcMaterialLayer mlLayer = new IfcMaterialLayer(ModelData, material, e.Depth, false, ObjectTypeValue, "", "", 0);
                        IfcMaterialLayerSet ml = new IfcMaterialLayerSet(mlLayer, ObjectTypeValue, "");
                        ml.FindOrAddUsage(IfcLayerSetDirectionEnum.AXIS3, IfcDirectionSenseEnum.POSITIVE, 0).Associates.Add(this);
                        msuls.Add(ml);
                        return;
                      }
                    }
                    // The fallback name truncates the depth, so material "Concrete" with Depth
                    // 200.7 gives "Concrete-200". A set with that name and a matching thickness
                    // and material is reused; otherwise a new one is made and remembered in msuls.
                    string lsn = material.Name + "-" + ((int)e.Depth);
                    foreach (IfcMaterialLayerSet ls in msuls)
                    {
                      if (string.Compare(ls.LayerSetName, lsn, true) == 0 && Math.Abs(ls.RecalculateThickness() - e.Depth) < ModelData.Tolerance && ls.Layers[0].Material.Index == material.STPnr)
                      {
                        materialSelect.Associates.HasAssociations.Remove(STPnr);
                        ls.FindOrAddUsage(IfcLayerSetDirectionEnum.AXIS3, IfcDirectionSenseEnum.POSITIVE, 0).Associates.Add(this);
                        return;
                      }
                    }
                    IfcMaterialLayer lyr = new IfcMaterialLayer(ModelData, material, e.Depth, false, lsn, "", "", 0);
                    IfcMaterialLayerSet lst = new IfcMaterialLayerSet(lyr, lsn, "");
                    lst.FindOrAddUsage(IfcLayerSetDirectionEnum.AXIS3, IfcDirectionSenseEnum.POSITIVE, 0).Associates.Add(this);
                    msuls.Add(lst);
                    return;
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Because it is static, this list is shared by every slab in the process and persists across
    /// calls to repair, which lets later slabs find layer sets created for earlier ones.
    /// </summary>
    static internal List<IfcMaterialLayerSet> msuls = new List<IfcMaterialLayerSet>();
  }
}
