/*
 * Represents the non-rational B-spline-with-knots entity, adding only its keyword, construction
 * from a Rhino NurbsCurve and parsing; IfcBSplineCurve keeps and writes all field data.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

/// <summary>
/// Interface for the IFC Schema BSplineCurveWithKnots
/// </summary>
/// 
class NonRationalBSplineCurve : IfcBSplineCurve
{
  internal static string EntityKeyword = "IFCBSPLINECURVEWITHKNOTS";
  #region Constructors

  override public string KeyWord
  {
    get
    {
      return EntityKeyword;
    }
  }

  internal NonRationalBSplineCurve() { }
  internal NonRationalBSplineCurve(NonRationalBSplineCurve a) : base(a) { }
  /// <summary>
  /// The constructor throws when the export flag is IFC2x, as the message names.
  /// </summary>
  internal NonRationalBSplineCurve(STPModelData a, NurbsCurve b, bool c, List<int> d)
    : base(a, b, c, d)
  {
    // The check runs after the base constructor, so the point entities it made already exist when
    // the exception is thrown.
    if (ModelContext.ExportFlag != Schema.IFC2x)
      return;
    throw new System.Exception(KeyWord + " is not support by IFC2x");
  }
  #endregion

  #region Methods
  internal static void ParseFields(NonRationalBSplineCurve c, List<string> arrFields, ref int ipos)
  {
    IfcBSplineCurve.parseFields(c, arrFields, ref ipos);
  }

  internal static NonRationalBSplineCurve Parse(string strDef)
  {
    NonRationalBSplineCurve result = new NonRationalBSplineCurve();
    int pos = 0;
    // Parsing starts at field 0 and reads only the inherited B-spline fields.
    ParseFields(result, UtilityIFC.Options.Split(strDef), ref pos);
    return result;
  }
  
  #endregion
};
