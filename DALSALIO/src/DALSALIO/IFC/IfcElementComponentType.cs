/*
 * Abstract base for element component type objects. It forwards construction and parsing to
 * IfcElementType unchanged, adding no fields.
 */
using System.Collections.Generic;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public abstract class IfcElementComponentType : IfcElementType
    {
        protected IfcElementComponentType()
        {
        }
        protected IfcElementComponentType(IfcElementComponentType el) : base(el)
        {
        }
        protected IfcElementComponentType(STPModelData m, string name, List<int> genData) : base(m, name, genData)
        {
        }

        /// <summary>
        /// Adds no fields, so ipos ends where IfcElementType leaves it.
        /// </summary>
        protected static void parseFields(IfcElementComponentType t, List<string> arrFields, ref int ipos)
        {
            IfcElementType.parseFields(t, arrFields, ref ipos);
        }
    }
}
