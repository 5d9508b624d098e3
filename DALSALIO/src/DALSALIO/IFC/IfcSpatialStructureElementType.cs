/*
 * Adds no fields to spatial element types. Its constructors and parseFields pass straight through
 * to IfcSpatialElementType.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public abstract class IfcSpatialStructureElementType : IfcSpatialElementType
    {
        protected IfcSpatialStructureElementType() : base() { }
        protected IfcSpatialStructureElementType(IfcSpatialStructureElementType be) : base(be) { }
        protected IfcSpatialStructureElementType(STPModelData m, string name, List<int> genData) : base(m, name, genData) { }
        protected static void parseFields(IfcSpatialStructureElementType t, List<string> arrFields, ref int ipos)
        {
            IfcSpatialElementType.parseFields(t, arrFields, ref ipos);
        }
    }
}
