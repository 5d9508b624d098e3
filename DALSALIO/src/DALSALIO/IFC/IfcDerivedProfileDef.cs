/*
 * Represents a profile made by applying a 2D Cartesian transformation operator to a parent
 * profile; both are held as step ids into ModelContext.Entities and resolved on use. Parsing reads
 * base fields, the parent reference, the operator reference and a label, which is the order
 * STPData writes them. Curves and polylines come from the parent and are moved by the operator's
 * transformation. The Transform property stacks the operator on top of the base transform, so
 * callers pick up the derivation automatically. The tree view lists the parent and the operator as
 * child nodes.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  public class IfcDerivedProfileDef : IfcProfileDef
  {
    internal static string DerivedKeyWord = ResourceStrings.LookupString(20965);

    private int mParentProfile;
    private int mOperator;
    internal string Label = ResourceStrings.LookupString(6139);

    public override string KeyWord => DerivedKeyWord;

    internal IfcProfileDef BaseProfile
    {
      get
      {
        // Resolves the stored id at each access; a null result means the entity is not a profile.
        return ModelContext.Entities[mParentProfile] as IfcProfileDef;
      }
    }

    internal IfcCartesianTransformationOperator2D Operator
    {
      get
      {
        return ModelContext.Entities[mOperator] as IfcCartesianTransformationOperator2D;
      }
    }

    internal IfcDerivedProfileDef()
    {
    }

    internal IfcDerivedProfileDef(IfcDerivedProfileDef other)
      : base(other)
    {
      mParentProfile = other.mParentProfile;
      mOperator = other.mOperator;
      Label = other.Label;
    }

    internal IfcDerivedProfileDef(
      STPModelData model,
      string name,
      IfcProfileDef parentProfile,
      IfcCartesianTransformationOperator2D transformOperator,
      string label,
      List<int> genData)
      : base(model, name, genData)
    {
      // Refuses construction while the current model view is Ifc4NotAssigned, appending the
      // model's view to the message.
      if (ModelContext.CurrentModelView == ModelView.Ifc4NotAssigned)
        throw new Exception(ResourceStrings.LookupString(20948) + model.IFCModelView);
      // Stores only step ids, so the parent and the operator must stay registered in Entities for
      // later lookups.
      mParentProfile = parentProfile.StepId;
      mOperator = transformOperator.StepId;
      if (string.IsNullOrEmpty(label))
        return;
      // Removes the closing lookup string from the label so that STPData's wrapping does not
      // double it.
      Label = label.Replace(ResourceStrings.LookupString(6137), "");
    }

    internal static void ReadDerivedFields(IfcDerivedProfileDef profile, List<string> arrFields, ref int ipos)
    {
      IfcProfileDef.parseFields(profile, arrFields, ref ipos);
      // The parent reference comes before the operator reference, and the label is the last field.
      profile.mParentProfile = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
      profile.mOperator = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
      profile.Label = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), "");
    }

    internal static IfcDerivedProfileDef Parse(string strDef)
    {
      int ipos = 0;
      IfcDerivedProfileDef derivedProfileDef = new IfcDerivedProfileDef();
      ReadDerivedFields(derivedProfileDef, UtilityIFC.Options.Split(strDef), ref ipos);
      return derivedProfileDef;
    }

    internal override bool isParameterized()
    {
      // Reports parameterized exactly when the parent profile does.
      return (ModelContext.Entities[mParentProfile] as IfcProfileDef).isParameterized();
    }

    internal override string STPData()
    {
      // A default label writes a fixed token; any other label is wrapped between a prefix and the
      // closing lookup string.
      return string.Concat(base.STPData(), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatRefValue(mParentProfile), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatRefValue(mOperator), Label == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(6027) + Label + ResourceStrings.LookupString(6137));
    }

    protected override void fillProfileCurves(bool precise)
    {
      IfcProfileDef parent = ModelContext.Entities[mParentProfile] as IfcProfileDef;
      IfcCartesianTransformationOperator2D transformOperator = ModelContext.Entities[mOperator] as IfcCartesianTransformationOperator2D;
      // Takes fresh curves from the parent and transforms them in place by the operator, storing
      // them in mCurves for precise requests or mCurvesSimp otherwise.
      if (precise)
      {
        mCurves = parent.getProfileCurves(true);
        Transform xform = transformOperator.Transformation;
        for (int index = 0; index < mCurves.Count; ++index)
          mCurves[index].Transform(xform);
      }
      else
      {
        mCurvesSimp = parent.getProfileCurves(true);
        Transform xform = transformOperator.Transformation;
        for (int index = 0; index < mCurvesSimp.Count; ++index)
          mCurvesSimp[index].Transform(xform);
      }
    }

    internal override Curve getOuterProfileCurve(bool precise)
    {
      // Defers entirely to the base outline, returning null when the base has none.
      Curve outerProfileCurve = base.getOuterProfileCurve(precise);
      if (outerProfileCurve != null)
        return outerProfileCurve;
      return null;
    }

    internal override Transform Transform
    {
      get
      {
        // Multiplies the base transform by the operator's transformation, so the operator acts on
        // points first and the base placement after.
        return base.Transform * (ModelContext.Entities[mOperator] as IfcCartesianTransformationOperator2D).Transformation;
      }
    }

    internal override Polyline getPolyline(bool precise)
    {
      // Returns null unchanged when the parent has no polyline for the requested precision.
      Polyline polyline = (ModelContext.Entities[mParentProfile] as IfcProfileDef).getPolyline(precise);
      if (polyline != null)
        polyline.Transform(Transform);
      return polyline;
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
      // Always expands this node, whatever the caller passes.
      base.RequestRootNode(node, true);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      ModelContext.Entities[mParentProfile].RequestRootNode(node, false);
      ModelContext.Entities[mOperator].RequestRootNode(node, false);
    }
  }
}
