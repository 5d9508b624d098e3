/*
 * Extends a product with an object type enumeration and a tag, read from and written to a STEP
 * record. ParseObjectProductFields reads the product fields, then the type and the tag in that
 * order, and STPData appends them in the same order.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class ObjectProduct : IfcProduct
{
    internal IfcObjectTypeEnum ObjectType;
    internal string Tag = ResourceStrings.LookupString(6139);

    public override string KeyWord
    {
        get { return ObjectProductKeyWord; }
    }

    internal ObjectProduct():base() {}

    internal ObjectProduct(ObjectProduct o) : base(o)
    {
        ObjectType = o.ObjectType;
        Tag = o.Tag;
    }

    internal static void ParseObjectProductFields(ObjectProduct a, List<string> lst, ref int icnt)
    {
        IfcProduct.parseFields(a, lst, ref icnt);
        // Enum.Parse throws if the field, once the resource string is removed, names no
        // IfcObjectTypeEnum value, so the type field is required.
        a.ObjectType = (IfcObjectTypeEnum)Enum.Parse(typeof(IfcObjectTypeEnum), lst[icnt++].Replace(ResourceStrings.LookupString(8080), ""));
        a.Tag = lst[icnt++].Replace(ResourceStrings.LookupString(6137), "");
    }

    internal static ObjectProduct Parse(string strDef)
    {
        ObjectProduct a = new ObjectProduct(); int icnt = 0;
        ParseObjectProductFields(a, UtilityIFC.Options.SplitStepFields(strDef), ref icnt); return a;
    }

    /// <summary>
    /// The type is always written. A tag equal to the default string is written bare, and any other
    /// tag is wrapped between two resource strings.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData()
            + ResourceStrings.LookupString(5656) + ObjectType.ToString()
            + ResourceStrings.LookupString(2932)
            + (Tag == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6139) : ResourceStrings.LookupString(6137) + Tag + ResourceStrings.LookupString(6137));
    }

    internal static string ObjectProductKeyWord = ResourceStrings.LookupString(23654);
}
