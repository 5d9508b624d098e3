/*
 * A unit built as a product of derived-unit elements, each pairing a named unit with an integer
 * exponent. The elements are held as entity labels and resolved through the model's instance table
 * on every DerivedElements read, which returns a new list each time. GetConversionFactor
 * multiplies together each element's unit factor raised to its exponent. Parse fills the elements,
 * unit type and label from split fields, and STPData writes them back in that order.
 */
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Forms;
using System;
using System.Collections.Generic;
using System.Linq;

internal class DerivedUnit : STPEntity, IfcUnit, IfcInterface
{
    #region Properties
    public override string KeyWord { get { return DerivedUnitKeyword; }}

    internal List<DerivedUnitElement> DerivedElements
    {
        get
        {
            // A label whose entity is not a DerivedUnitElement becomes a null entry.
            return elements.ConvertAll<DerivedUnitElement>(this.ToDerivedUnitElement);
        }
    }

    internal IfcDerivedUnitEnum UnitType
    { 
        get 
        { return unitType; } 
    }

    STPModelData IfcUnit.Model
    {
        get { return Model; }
    }
    #endregion

    #region Variables
    internal static string DerivedUnitKeyword = ResourceStrings.LookupString(32286);

    private List<int> elements = new List<int>();
    private IfcDerivedUnitEnum unitType;

    private string label = "$";
    #endregion

    #region Constructors
    internal DerivedUnit(DerivedUnit u)
    {
        this.elements = new List<int>(u.elements.ToArray());
        this.unitType = u.unitType;
        this.label = u.label;
    }

    internal DerivedUnit() { }

    internal DerivedUnit(DerivedUnitElement a, IfcDerivedUnitEnum u, List<int> genData)
        :base(a.Model,genData)
    {
        this.elements.Add(a.EntityLabel);
        this.unitType = u;
    }

    /// <summary>
    /// The model is taken from the first element, so the list must not be empty.
    /// </summary>
    internal DerivedUnit(List<DerivedUnitElement> arrU, IfcDerivedUnitEnum u, List<int> genData)
        : base(arrU[0].Model,genData)
    {
        this.elements = arrU.ConvertAll<int>(v =>v.EntityLabel);
        this.unitType = u;
    }
    
    internal DerivedUnit(DerivedUnitElement a, DerivedUnitElement b, IfcDerivedUnitEnum u, List<int> genData)
        : base(a.Model,genData)
    {
        this.elements.Add(a.EntityLabel);
        this.elements.Add(b.EntityLabel);
        this.unitType = u;
    }

    internal DerivedUnit(DerivedUnitElement a, DerivedUnitElement b, DerivedUnitElement c, IfcDerivedUnitEnum u, List<int> genData)
        : base(a.Model,genData)
    {
        this.elements.Add(a.EntityLabel);
        this.elements.Add(b.EntityLabel);
        this.elements.Add(c.EntityLabel);
        this.unitType = u;
    }
    #endregion

    #region ParseFields
    internal static void FillFromFields(DerivedUnit derivedUnit, List<string> arrFields, ref int ipos)
    {
        derivedUnit.elements = UtilityIFC.Options.parseLink(arrFields[ipos++]);
        // Dollar signs are removed from the enum text before parsing, and the label field is
        // stored raw and written back unchanged.
        derivedUnit.unitType = (IfcDerivedUnitEnum)Enum.Parse(typeof(IfcDerivedUnitEnum),arrFields[ipos++].Replace("$", ""));
        derivedUnit.label = arrFields[ipos++];
    }
    #endregion

    #region Parse
    internal static DerivedUnit Parse(string strDef)
    {
        DerivedUnit aDerivedMeasureDimension = new DerivedUnit();
        int ipos = 0;
        FillFromFields(aDerivedMeasureDimension, UtilityIFC.Options.SplitArguments(strDef), ref ipos);
        return aDerivedMeasureDimension;
    }
    #endregion

    #region STPData
    internal override string STPData()
    {
        // elements[0] is read before the loop, so writing needs at least one element; the rest
        // follow, separated by commas, inside the parentheses.
        string strStepData = base.STPData()+"("+UtilityIFC.Options.streamID(elements[0]);

        for (int i = 1; i < elements.Count; i++)
        {
            strStepData += "," + UtilityIFC.Options.streamID(elements[i]);			
        }

        strStepData += "), " + unitType.ToString() + ", " + label;

        return strStepData;
    }
    #endregion

    #region Methods
    internal double GetConversionFactor()
    {
        double d = 1;
        // Example: an element whose unit factor is 0.001 with exponent 2 and one with factor 1 and
        // exponent -1 give 0.001^2 × 1^-1 = 0.000001, and no elements leave d at 1.
        foreach(DerivedUnitElement i in DerivedElements)
        {
            d *= Math.Pow(i.NamedUnit.GetFactor(),i.Exponent);
        }

        return d;
    }
    #endregion

    #region ElementLookup
    private DerivedUnitElement ToDerivedUnitElement(int a)
    {
        return Model.ModelInstances[a] as DerivedUnitElement;
    }
    #endregion
}
