using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// IfcConstructionResource: the resource fields after the object fields (five, four under
/// IFC2x3) are kept as read; a new one writes them unset, with the reference as its base
/// quantity.
/// </summary>
internal abstract partial class ResourceBase : IfcObject
{
    internal List<string> ResourceFields = new List<string>();

    protected ResourceBase() { }
    protected ResourceBase(ResourceBase r) : base(r) { ResourceFields = new List<string>(r.ResourceFields); }
    protected ResourceBase(STPModelData m, ResourceTypeBase type, ResourceReference reference, List<int> genData) : base(m, type, genData)
    {
        int n = m.ExportFlag == Schema.IFC2x3 ? 4 : 5;
        for (int i = 0; i < n - 1; i++)
            ResourceFields.Add("$");
        ResourceFields.Add(UtilityIFC.Options.FormatId(reference == null ? 0 : reference.Index));
    }

    protected static void ReadResourceFields(ResourceBase r, List<string> arrFields, ref int ipos)
    {
        IfcObject.parseFields(r, arrFields, ref ipos);
        int n = UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3 ? 4 : 5;
        for (int i = 0; i < n && ipos < arrFields.Count; i++)
            r.ResourceFields.Add(arrFields[ipos++]);
    }
    internal override string STPData()
    {
        return base.STPData() + (ResourceFields.Count == 0 ? "" : "," + string.Join(",", ResourceFields.ToArray()));
    }
}

/// <summary>
/// IfcConstructionResourceType: the five type fields after the type object fields are kept as
/// read, unset for a new one.
/// </summary>
internal abstract partial class ResourceTypeBase : IfcTypeObject
{
    internal List<string> ResourceFields = new List<string> { "$", "$", "$", "$", "$" };

    protected ResourceTypeBase() { }
    protected ResourceTypeBase(ResourceTypeBase r) : base(r) { ResourceFields = new List<string>(r.ResourceFields); }
    protected ResourceTypeBase(STPModelData m, string name, List<int> genData) : base(m, name, genData) { }

    internal static void ReadTypeFields(ResourceTypeBase r, List<string> arrFields, ref int ipos)
    {
        parseFields(r, arrFields, ref ipos);
        r.ResourceFields.Clear();
        for (int i = 0; i < 5 && ipos < arrFields.Count; i++)
            r.ResourceFields.Add(arrFields[ipos++]);
    }
    internal override string STPData()
    {
        return base.STPData() + "," + string.Join(",", ResourceFields.ToArray());
    }
}

/// <summary>
/// What a construction resource names as its base quantity.
/// </summary>
internal abstract partial class ResourceReference : STPEntity
{
    protected ResourceReference() { }
    protected ResourceReference(STPModelData m, List<int> genData) : base(m, genData) { }
}
