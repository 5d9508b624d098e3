/*
 * Base for spatial element types: stores an optional element type string in STEP form and reads
 * and writes it after the type-product fields. The value is kept encoded and without single
 * quotes. The property converts it between that stored form and the plain string that callers use.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public abstract class IfcSpatialElementType : IfcTypeProduct
    {
        internal string ElementTypeValue = "$";
        /// <summary>
        /// Returns an empty string when unset. The setter turns null or empty into IFC.NOTDEF, and
        /// otherwise removes single quotes and encodes the value.
        /// </summary>
        public string ElementType {
            get
            {
                if (ElementTypeValue != IFC.NOTDEF)
                    return UtilityIFC.Options.STPUnTrim(ElementTypeValue);
                return "";
            }
            set
            {
                ElementTypeValue = string.IsNullOrEmpty(value) ? IFC.NOTDEF : UtilityIFC.Options.Encode(value.Replace("\'", ""));
            }
        }

        protected IfcSpatialElementType() : base() { }
        protected IfcSpatialElementType(IfcSpatialElementType t) : base(t) { ElementTypeValue = t.ElementTypeValue; }
        protected IfcSpatialElementType(STPModelData m, string name, List<int> genData) : base(m, name, genData) { }

        protected static void parseFields(IfcSpatialElementType t, List<string> arrFields, ref int ipos)
        {
            IfcTypeProduct.ParseProductFields(t, arrFields, ref ipos);
            t.ElementTypeValue = arrFields[ipos++].Replace("\'", "");
        }
        /// <summary>
        /// Both the initial "$" and IFC.NOTDEF are written as IFC.NOTDEF. Any other value is
        /// wrapped in single quotes.
        /// </summary>
        internal override string STPData()
        {
            return base.STPData()
                + (ElementTypeValue == "$" || ElementTypeValue == IFC.NOTDEF ? IFC.NOTDEF : ",'" + ElementTypeValue + "'");
        }

    }
}
