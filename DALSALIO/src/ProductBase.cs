/*
 * Abstract product base whose ReadProductFields forwards the split tokens and shared index to
 * IfcProduct.parseFields.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

abstract class ProductBase : IfcProduct
{
    protected ProductBase() { }
    protected ProductBase(ProductBase a) : base(a) { }

    protected static void ReadProductFields(ProductBase a, List<string> b, ref int c)
    {
        IfcProduct.parseFields(a, b, ref c); 
    }
}
