/*
 * Models an advanced Brep solid with voids: the inherited outer solid plus a list of closed
 * shells, stored as STEP line numbers, that are subtracted from it. Parse reads the base fields
 * and then the shell list, and STPData writes that list after the base data. For precise geometry,
 * the result of the subtraction is cached in mBrepPrecise and callers receive copies.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;
using DALSALIO.IFC;

class IfcAdvancedBrepWithVoids : IfcAdvancedBrep
{
    internal new static string KeyWordValue = "IFCADVANCEDBREPWITHVOIDS";
    public override string KeyWord
    {
        get { return KeyWordValue; }
    }

    /// <summary>
    /// Void shell ids in stored order; ClosedShells looks them up on each call.
    /// </summary>
    private List<int> mlsClosedShell = new List<int>();

    internal List<IfcClosedShell> ClosedShells
    {
        get { return mlsClosedShell.ConvertAll(x => ModelContext.mSTPObjects[x] as IfcClosedShell); }
    }

    internal IfcAdvancedBrepWithVoids()
    {
    }

    internal IfcAdvancedBrepWithVoids(IfcAdvancedBrepWithVoids el) : base(el)
    {
        mlsClosedShell = new List<int>(el.mlsClosedShell.ToArray());
    }

    internal IfcAdvancedBrepWithVoids(STPModelData m, Brep b, List<IfcClosedShell> a, List<int> genData)
            : base(m, b, genData)
    {
        mlsClosedShell = a.ConvertAll(x => x.mnSTPLineNumber);
    }

    internal static IfcAdvancedBrepWithVoids Parse(string strDef)
    {
        IfcAdvancedBrepWithVoids solid = new IfcAdvancedBrepWithVoids();
        int pos = 0;
        List<string> args = UtilityIFC.Options.matchTwoLevelSplitArgsRegExMax(strDef);

        ParseVoidIds(solid, args, ref pos);

        return solid;
    }

    internal static void ParseVoidIds(IfcAdvancedBrepWithVoids o, List<string> arrFields, ref int ipos)
    {
        IfcAdvancedBrep.parseFields(o, arrFields, ref ipos);
        // The shell list is the field right after the base fields.
        o.mlsClosedShell = UtilityIFC.Options.matchTwoLevelLineNum(arrFields[ipos++]);
    }

    internal override string STPData()
    {
        // Appends the shell list as a parenthesised, comma-separated group, giving ,() when there
        // are no voids.
        string strRes = base.STPData() + ",(";
        int n = mlsClosedShell.Count;

        if (n > 0)
        {
            strRes = strRes + UtilityIFC.Options.FormatRefValue(mlsClosedShell[0]);

            for (int i = 1; i < mlsClosedShell.Count; i++)
                strRes = strRes + ',' + UtilityIFC.Options.FormatRefValue(mlsClosedShell[i]);
        }
        strRes = strRes + ")";
        return strRes;
    }

    public override Brep GetBrep(bool precise)
    {
        if (precise)
        {
            // The boolean difference is computed once and cached; later precise calls reuse
            // mBrepPrecise.
            if (mBrepPrecise == null)
            {
                IfcAdvancedBrepWithVoids ret = this;
                ret.mBrepPrecise = base.GetBrep(true);

                List<Brep> voids = new List<Brep>(mlsClosedShell.Count);
                for (int i = 0; i < mlsClosedShell.Count; i++)
                {
                    IfcClosedShell current = (IfcClosedShell)ModelContext.mSTPObjects[mlsClosedShell[i]];
                    // Shells whose Brep comes back null are left out of the subtraction.
                    Brep cc = current.getBrep(0);
                    if (cc != null)
                        voids.Add(cc);
                }
                if (voids.Count > 0)
                {
                    // Subtracts all voids in one call and keeps only the first resulting Brep; if
                    // the operation returns null, the uncut outer solid stays cached.
                    Brep[] bd = Brep.CreateBooleanDifference(new Brep[] { mBrepPrecise }, voids, ModelContext.Tolerance);
                    if (bd != null)
                        mBrepPrecise = bd[0];
                }
            }
            // Returns a copy so callers cannot change the cached Brep.
            return mBrepPrecise.DuplicateBrep();
        }
        // Non-precise requests skip the voids and return the base geometry.
        return base.GetBrep(false);
    }
}
