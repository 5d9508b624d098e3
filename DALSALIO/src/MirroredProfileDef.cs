/*
 * Makes a derived profile that mirrors its parent across the Y axis by using a fixed
 * transformation operator. It is written under the mirrored keyword except during Ifc2x3 export,
 * where it uses the plain derived keyword, and it reads exactly the same fields as
 * IfcDerivedProfileDef.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class MirroredProfileDef : IfcDerivedProfileDef
{
  internal static string MirroredKeyWord = ResourceStrings.LookupString(20904);

  public override string KeyWord
  {
    get
    {
      // Ifc2x3 export uses the plain derived keyword; every other schema uses the mirrored one.
      return ModelContext.ExportFlag != Schema.Ifc2x3 ? MirroredKeyWord : IfcDerivedProfileDef.DerivedKeyWord;
    }
  }

  internal MirroredProfileDef()
  {
  }

  internal MirroredProfileDef(MirroredProfileDef other)
    : base(other)
  {
  }

  internal MirroredProfileDef(
    STPModelData model,
    string name,
    IfcProfileDef parentProfile,
    string label,
    List<int> genData)
    : base(model, name, parentProfile, new IfcCartesianTransformationOperator2D(model, new Vector2d(-1.0, 0.0), new Vector2d(0.0, 1.0), new Point2d(0.0, 0.0), 1.0, genData), label, genData)
  {
    if (ModelContext.CurrentModelView == ModelView.Ifc4NotAssigned || ModelContext.CurrentModelView == ModelView.If2x3NotAssigned)
      return;
    // Throws, appending the model's view, whenever the current view is neither of the two
    // NotAssigned values.
    throw new Exception(ResourceStrings.LookupString(20888) + model.IFCModelView);
  }

  internal static void ReadMirrorFields(MirroredProfileDef profile, List<string> arrFields, ref int ipos)
  {
    // A mirrored profile has no fields beyond those of a derived profile.
    ReadDerivedFields(profile, arrFields, ref ipos);
  }

  internal static MirroredProfileDef Parse(string strDef)
  {
    int ipos = 0;
    MirroredProfileDef profile = new MirroredProfileDef();
    ReadMirrorFields(profile, UtilityIFC.Options.Split(strDef), ref ipos);
    return profile;
  }
}
