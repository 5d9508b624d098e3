/*
 * Defines a product entity with the keyword "IFCSTRUCTURALLOAD". Parsing reads only the IfcProduct
 * fields. Its constructor from an existing product attaches one representation item with no type
 * and no placement. It throws unless the model view is one of the two NotAssigned values.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class ProductEntity : IfcProduct
{
    public override string KeyWord { get { return ProductKeyword; } }
    internal ProductEntity(ProductEntity p) : base(p) { ;}
    internal ProductEntity() : base() { ;}
    internal ProductEntity(IfcProduct p, IfcRepresentationItem rep, List<int> genData) : base(p, (IfcTypeProduct)null, (IfcObjectPlacement)null, rep, genData) {
        if ((p.model.IFCModelView != ModelView.If2x3NotAssigned) && (p.model.IFCModelView != ModelView.Ifc4NotAssigned))
        {
            throw new Exception(ResourceStrings.LookupString(3577) + p.model.IFCModelView.ToString());
        }
    }
    internal static ProductEntity Parse(String strDef)
    {
        int iPos = 0;
        ProductEntity ret = new ProductEntity();
        
        ReadProductFields(ret, UtilityIFC.Options.commaSplitter(strDef), ref iPos);
        return ret;
    }
    internal static void ReadProductFields(ProductEntity i, List<String> arrFields, ref int ipos)
    {
        IfcProduct.parseFields(i, arrFields, ref ipos);
    }
    internal static string ProductKeyword = "IFCSTRUCTURALLOAD";
}
