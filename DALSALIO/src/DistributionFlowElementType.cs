/*
 * Abstract internal base for flow element types. ReadTypeFields exposes the protected flow element
 * type reader to subclasses, which call it before reading their own trailing fields.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal abstract class DistributionFlowElementType : IfcDistributionFlowElementType
{
    protected DistributionFlowElementType() { }
    protected DistributionFlowElementType(DistributionFlowElementType a) : base(a) { }
    protected DistributionFlowElementType(STPModelData a, string b, List<int> c) : base(a, b, c) { }

    protected static void ReadTypeFields(DistributionFlowElementType a, List<string> b, ref int c)
    {
        IfcDistributionFlowElementType.parseFields(a, b, ref c);
    }
}
