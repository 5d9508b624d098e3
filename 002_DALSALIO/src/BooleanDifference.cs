// https://standards.buildingsmart.org/IFC/DEV/IFC4_2/FINAL/HTML/schema/ifcgeometryresource/lexical/ifcbooleanresult.htm
using System;
using System.Collections.Generic;

using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.FileIO;
using DALSALIO.IFC;

/// <summary>Boolean difference of a solid and a half space.</summary>
internal class BooleanDifference : IfcBooleanResult
{

    /// <summary>
    /// This keyword is shared with other complex-entity records rather than marking difference
    /// records alone, so choosing this class depends on the caller.
    /// </summary>
    internal static string DifferenceKeyWord = "COMPLEX";
    public override string KeyWord { get { return DifferenceKeyWord; } }

    /// <summary>Empty constructor for STP file reading.</summary>
    internal BooleanDifference() : base() { }

    /// <summary>Copy constructor.</summary>
    /// <param name="c"></param>
    internal BooleanDifference(BooleanDifference c) : base(c) { }

    /// <summary>Difference of a boolean difference and a half space.</summary>
    /// <param name="c"></param>
    internal BooleanDifference(BooleanDifference c, HalfSpace d, List<int> g) : base(IfcBooleanOperator.DIFFERENCE, c, d, g) { }

    /// <summary>Difference of a swept area solid and a half space.</summary>
    /// <param name="c"></param>
    internal BooleanDifference(IfcSweptAreaSolid c, HalfSpace d, List<int> g) : base(IfcBooleanOperator.DIFFERENCE, c, d, g) { }

    /// <summary>
    /// Adds no fields of its own. The record is laid out exactly like a boolean result, with the
    /// operator read from the data rather than fixed to difference.
    /// </summary>
    internal static void ParseDifferenceFields(BooleanDifference c, List<string> arrFields, ref int ipos) { IfcBooleanResult.ParseBooleanFields(c, arrFields, ref ipos); }

    /// <summary>Parse STP file data and return the correct object type.</summary>
    /// <param name="strDef">STP file line.</param>
    internal static BooleanDifference Parse(string strDef)
    {
        BooleanDifference c = new BooleanDifference();
        int ipos = 0;
        ParseDifferenceFields(c, UtilityIFC.Options.parseFields(strDef), ref ipos);
        return c;
    }

} // class
