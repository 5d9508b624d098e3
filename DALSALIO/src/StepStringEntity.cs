/*
 * An abstract STEP entity adds one string attribute, written after the base fields. The value $
 * stands for unset and is written bare.
 */
using DALSALIO.IFC;
using System.Collections.Generic;

internal abstract class StepStringEntity : STPEntity
{
    internal string StringValue = "$";

    protected StepStringEntity() { }
    
    protected StepStringEntity(StepStringEntity orig) : base(orig) { StringValue = orig.StringValue; }

    protected static void ParseStringField(StepStringEntity p, List<string> arrFields, ref int ipos)
    {
        // All single quotes are removed, so a quoted field 'abc' becomes abc, while $ stays $.
        p.StringValue = arrFields[ipos++].Replace("'", "");
    }
    
    internal override string STPData()
    {
        // Other values are quoted, with any inner quote doubled.
        return base.STPData() + (StringValue == "$" ? ",$" : ",'" + StringValue.Replace("'", "''") + "'");
    }
}
