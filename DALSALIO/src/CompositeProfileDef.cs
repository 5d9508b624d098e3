/*
 * Builds a profile out of several child profiles, which it stores as step ids into
 * ModelContext.Entities. It writes them to STEP text as a reference list followed by a label. The
 * constructors record the child ids. Parse and ReadCompositeFields fill a blank instance from
 * split fields, in the same order that STPData emits them. The geometry methods look up each id
 * only when they are called, so every child must already be registered in Entities before curves
 * or outlines are requested.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class IfcCompositeProfileDef : IfcProfileDef
{
  internal static string CompositeKeyWord = ResourceStrings.LookupString(20799);

  public override string KeyWord => CompositeKeyWord;

  internal List<IfcProfileDef> Profiles
  {
    get
    {
      // Looks up the ids again on every read; an entity that is not a profile appears as a null
      // entry in the returned list.
      return mProfileIds.ConvertAll(id => ModelContext.Entities[id] as IfcProfileDef);
    }
  }

  private List<int> mProfileIds = new List<int>();

  private string mLabel = ResourceStrings.LookupString(6139);

  internal IfcCompositeProfileDef()
  {
  }

  internal IfcCompositeProfileDef(IfcCompositeProfileDef other)
    : base(other)
  {
    // Copies the id list so that later edits to one instance's list leave the other instance's
    // list untouched.
    mProfileIds = new List<int>(other.mProfileIds.ToArray());
    mLabel = other.mLabel;
  }

  private IfcCompositeProfileDef(STPModelData model, string name, string label, List<int> genData)
    : base(model, name, genData)
  {
    // Refuses construction while the current model view is Ifc4NotAssigned; the exception message
    // has the model's view appended.
    if (ModelContext.CurrentModelView == ModelView.Ifc4NotAssigned)
      throw new Exception(ResourceStrings.LookupString(20844) + model.IFCModelView);
    // A null or empty label keeps the default value set by the field initializer.
    if (string.IsNullOrEmpty(label))
      return;
    mLabel = label;
  }

  internal IfcCompositeProfileDef(STPModelData model, string name, List<IfcProfileDef> profiles, string label, List<int> genData)
    : this(model, name, label, genData)
  {
    mProfileIds = profiles.ConvertAll(profile => profile.StepId);
  }

  internal IfcCompositeProfileDef(STPModelData model, string name, IfcProfileDef first, IfcProfileDef second, string label, List<int> genData)
    : this(model, name, label, genData)
  {
    mProfileIds.Add(first.StepId);
    mProfileIds.Add(second.StepId);
  }

  internal static IfcCompositeProfileDef Parse(string strDef)
  {
    IfcCompositeProfileDef profile = new IfcCompositeProfileDef();
    int ipos = 0;
    List<string> arrFields = UtilityIFC.Options.Split(strDef);
    ReadCompositeFields(profile, arrFields, ref ipos);
    return profile;
  }

  internal static void ReadCompositeFields(IfcCompositeProfileDef profile, List<string> arrFields, ref int ipos)
  {
    IfcProfileDef.parseFields(profile, arrFields, ref ipos);
    // The field order must match STPData: base fields first, then the reference list, then the
    // label with the closing lookup string removed.
    profile.mProfileIds = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
    profile.mLabel = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), "");
  }

  internal override string STPData()
  {
    // Expects at least one id: the first is written after a leading token, and each later id gets
    // its own separator.
    string str = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(mProfileIds[0]);
    int index = 1;
    while (index < mProfileIds.Count)
    {
      str = str + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(mProfileIds[index]);
      ++index;
    }
    // A label equal to the default writes a fixed token. Any other label is wrapped between two
    // lookup strings, and the closing one is the string that ReadCompositeFields strips.
    return str + (mLabel == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(3504) : ResourceStrings.LookupString(3468) + mLabel + ResourceStrings.LookupString(6137));
  }

  protected override void fillProfileCurves(bool precise)
  {
    // Precise requests append to mCurves and simplified requests append to mCurvesSimp; ids that
    // do not resolve to a profile are skipped.
    for (int index = 0; index < mProfileIds.Count; ++index)
    {
      IfcProfileDef profile = ModelContext.Entities[mProfileIds[index]] as IfcProfileDef;
      if (profile != null)
      {
        if (precise)
          mCurves.AddRange(profile.getProfileCurves(true));
        else
          mCurvesSimp.AddRange(profile.getProfileCurves(false));
      }
    }
  }

  internal override Curve getOuterProfileCurve(bool precise)
  {
    // Unions the bounding boxes of every child outline; for example, boxes (0,0)-(2,1) and
    // (1,-1)-(3,0) merge to (0,-1)-(3,1).
    BoundingBox empty = BoundingBox.Empty;
    for (int index = 0; index < mProfileIds.Count; ++index)
    {
      IfcProfileDef profile = ModelContext.Entities[mProfileIds[index]] as IfcProfileDef;
      Curve profileCurve = profile.getOuterProfileCurve(precise);
      if (profileCurve != null)
        empty.Union(profileCurve.GetBoundingBox(true));
    }
    Point3d min = empty.Min;
    Point3d max = empty.Max;
    // Returns the merged box as a closed five-point rectangle; the example above gives (0,-1),
    // (3,-1), (3,1), (0,1), (0,-1) when Z is 0.
    return new PolylineCurve(new Polyline
    {
      min,
      new Point3d(max.X, min.Y, max.Z),
      max,
      new Point3d(min.X, max.Y, max.Z),
      min
    });
  }
}
