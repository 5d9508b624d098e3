/// <summary>
/// Pairs a numeric id with a new STPModelData built for the given schema.
/// </summary>
internal class ModelDataEntry
{
    internal DALSALIO.IFC.STPModelData ModelData;
    internal ulong Id = ulong.MaxValue;

    internal ModelDataEntry(ulong id, DALSALIO.IFC.Schema schema)
    {
        Id = id;
        ModelData = new DALSALIO.IFC.STPModelData(true, schema);
    }
}
