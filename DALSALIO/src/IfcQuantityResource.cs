/*
 * Provides a property base whose field parsing forwards to the property abstraction. It also
 * provides a reinforcing bar property entity holding diameter, designation, surface, area, unit
 * weight and bar count. Parse splits a STEP parameter string, and ParseAttributes reads the six
 * values in the order STPData writes them after the base data.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal abstract class IfcPropertyBase : IfcPropertyAbstraction
{
    protected IfcPropertyBase() { }
    protected IfcPropertyBase(IfcPropertyBase p) : base(p) {}
    protected IfcPropertyBase(STPModelData m, List<int> generatedBy) : base(m, generatedBy) { }

    /// <summary>
    /// Exists so that subclasses parse the abstraction's fields through this base.
    /// </summary>
    protected static void ParseBaseFields(IfcPropertyBase p, List<string> arrFields, ref int ipos)
    {
        IfcPropertyAbstraction.parseFields(p, arrFields, ref ipos);
    }
}

internal class ReinforcingBarProperties : IfcPropertyBase
{
    internal static string KeywordText = ResourceStrings.LookupString(22345);
    public override string KeyWord { get { return KeywordText; } }

    internal double NominalDiameter;
    internal string Designation = "";
    internal IfcReinforcingBarSurfaceEnum SurfaceType = IfcReinforcingBarSurfaceEnum.NONE;
    internal double CrossSectionArea;
    internal double UnitWeight;
    internal int BarCount;

    internal ReinforcingBarProperties() { }
    /// <summary>
    /// Copies only the six bar values. It does not call a base copy constructor, so inherited state
    /// is not copied.
    /// </summary>
    internal ReinforcingBarProperties(ReinforcingBarProperties q)
    {
        NominalDiameter = q.NominalDiameter;
        Designation = q.Designation;
        SurfaceType = q.SurfaceType;
        CrossSectionArea = q.CrossSectionArea;
        UnitWeight = q.UnitWeight;
        BarCount = q.BarCount;
    }
    internal static ReinforcingBarProperties Parse(string strDef)
    {
        ReinforcingBarProperties p = new ReinforcingBarProperties();
        int ipos = 0;
        ReinforcingBarProperties.ParseAttributes(p, UtilityIFC.Options.splitSTPParams(strDef), ref ipos);
        return p;
    }
    /// <summary>
    /// Reads six fields from ipos and advances ipos past them. Designation has every STEP string
    /// delimiter removed, so STPData can quote it again.
    /// </summary>
    internal static void ParseAttributes(ReinforcingBarProperties p, List<string> arrFields, ref int ipos)
    {
        p.NominalDiameter = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
        p.Designation = arrFields[ipos++].Replace(UtilityIFC.STEPStringCommon, "");
        string s = arrFields[ipos++];
        // A surface field without the enum marker leaves NONE. A marked name that is not a member
        // makes Enum.Parse throw.
        if (s.StartsWith(UtilityIFC.STEPStringEnumOpen))
        {
            p.SurfaceType = (IfcReinforcingBarSurfaceEnum)Enum.Parse(typeof(IfcReinforcingBarSurfaceEnum), s.Replace(UtilityIFC.STEPStringEnumOpen, ""));
        }
        p.CrossSectionArea = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
        p.UnitWeight = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
        p.BarCount = UtilityIFC.Options.IntValue(arrFields[ipos++]);
    }

    internal override string STPData()
    {
        // SurfaceType is always written by name, including NONE. The designation sits between the
        // string-open marker and a looked-up separator.
        return base.STPData() + UtilityIFC.STEPParamListCOMMON +
            UtilityIFC.Options.STPDouble(NominalDiameter) +
            UtilityIFC.STEPStringOpen + Designation + ResourceStrings.LookupString(484) +
            SurfaceType.ToString() + UtilityIFC.STEPParamListCLOSE +
            UtilityIFC.Options.STPReal(CrossSectionArea) + UtilityIFC.STEPParamListCOMMON +
            UtilityIFC.Options.STPReal(UnitWeight) + UtilityIFC.STEPParamListCOMMON +
            UtilityIFC.Options.STPInteger(BarCount);
    }
}
