/*
 * Holds two integers and an ahead-or-behind enumeration, read from and written to a STEP record in
 * that order after the base fields. Parse splits the record text and ParseSequenceFields consumes
 * three tokens with a shared index. STPData writes the integers plainly and the enum between dots.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class SequencePosition : STPEntity
{
    internal int Position, Offset;
    internal IfcAheadOrBehind Direction;

    public override string KeyWord
    {
        get { return SequenceKeyWord; }
    }

    internal SequencePosition(SequencePosition o)
    {
        Position = o.Position;
        Offset = o.Offset;
        Direction = o.Direction;
    }

    internal SequencePosition()
    {
    }

    // methods
    internal static void ParseSequenceFields(SequencePosition o, List<string> strList, ref int p)
    {
        // int.Parse throws on $ or any non-integer token, so both numbers must be present.
        o.Position = int.Parse(strList[p++]);
        o.Offset = int.Parse(strList[p++]);
        o.Direction = (IfcAheadOrBehind) Enum.Parse(typeof (IfcAheadOrBehind), strList[p++].Replace(".", ""));
    }

    internal static SequencePosition Parse(string strDef)
    {
        SequencePosition o = new SequencePosition();
        int startIndex = 0;
        ParseSequenceFields(o, UtilityIFC.Options.Split(strDef), ref startIndex);
        return o;
    }

    internal override string STPData()
    {
        // Example: Position 3 and Offset 0 give ,3,0, followed by the enum name between dots.
        return base.STPData() + "," + Position + "," + Offset + ",." + Direction + ".";
    }

    // data
    internal static string SequenceKeyWord = "IFCPOINTONCURVE";
}
