/*
 * A dimensional extent entity with no attributes beyond those of EntityTypeBase. Parsing reads
 * only the base fields, and the class supplies its own keyword.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class SimpleDimensionEntity : EntityTypeBase
{
    public override string KeyWord
    {
        get
        {
            return SimpleDimensionKeyWord;
        }
    }

    // ---------------------------------------------------------------------------------------------------

    internal SimpleDimensionEntity()
    {
    }

    internal SimpleDimensionEntity(SimpleDimensionEntity d) : base(d)
    {
    }

    // ---------------------------------------------------------------------------------------------------
    // ---------------------------------------------------------------------------------------------------

    internal static SimpleDimensionEntity Parse(string strDef)
    {
        SimpleDimensionEntity ent = new SimpleDimensionEntity();
        int ipos = 0;
        ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
        return ent;
    }

    // ---------------------------------------------------------------------------------------------------

    internal static void ParseAttributes(SimpleDimensionEntity p, List<string> arrFields, ref int ipos)
    {
        // Reads only the inherited fields and leaves ipos after them. The class has no STPData
        // override, so its output is the base output.
        parseFields(p, arrFields, ref ipos);
    }

    internal static string SimpleDimensionKeyWord = "IFCDIMENSIONALEXTENT";
}
