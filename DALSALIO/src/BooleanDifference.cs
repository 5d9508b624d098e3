// https://standards.buildingsmart.org/IFC/DEV/IFC4_2/FINAL/HTML/schema/ifcgeometryresource/lexical/ifcbooleanresult.htm
using System;
using System.Collections.Generic;

using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.FileIO;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
/// <summary>Boolean difference of a solid and a half space.</summary>
internal class IfcBooleanClippingResult : IfcBooleanResult
{

    internal static string DifferenceKeyWord = "IFCBOOLEANCLIPPINGRESULT";
    public override string KeyWord { get { return DifferenceKeyWord; } }

    /// <summary>Empty constructor for STP file reading.</summary>
    internal IfcBooleanClippingResult() : base() { }

    /// <summary>Copy constructor.</summary>
    /// <param name="c"></param>
    internal IfcBooleanClippingResult(IfcBooleanClippingResult c) : base(c) { }

    /// <summary>Difference of a boolean difference and a half space.</summary>
    /// <param name="c"></param>
    internal IfcBooleanClippingResult(IfcBooleanClippingResult c, IfcHalfSpaceSolid d, List<int> g) : base(IfcBooleanOperator.DIFFERENCE, c, d, g) { }

    /// <summary>Difference of a swept area solid and a half space.</summary>
    /// <param name="c"></param>
    internal IfcBooleanClippingResult(IfcSweptAreaSolid c, IfcHalfSpaceSolid d, List<int> g) : base(IfcBooleanOperator.DIFFERENCE, c, d, g) { }

    /// <summary>
    /// Adds no fields of its own. The record is laid out exactly like a boolean result, with the
    /// operator read from the data rather than fixed to difference.
    /// </summary>
    internal static void ParseDifferenceFields(IfcBooleanClippingResult c, List<string> arrFields, ref int ipos) { IfcBooleanResult.ParseBooleanFields(c, arrFields, ref ipos); }

    /// <summary>Parse STP file data and return the correct object type.</summary>
    /// <param name="strDef">STP file line.</param>
    internal static IfcBooleanClippingResult Parse(string strDef)
    {
        IfcBooleanClippingResult c = new IfcBooleanClippingResult();
        int ipos = 0;
        ParseDifferenceFields(c, UtilityIFC.Options.parseFields(strDef), ref ipos);
        return c;
    }

}
} // class
