/*
 * Pipe fitting instance record, a ported flow element whose keyword and trailing predefined-type
 * field depend on the export schema. The geometry-free constructor places the fitting in the
 * distribution system's spatial element and passes the two ports and the system through. Parse and
 * STPData handle the predefined type after the flow-element fields, and it is written only outside
 * IFC2X3.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rhino.Geometry;
using Rhino.Display;
using Rhino.DocObjects;

internal class IfcPipeFitting : PortedFlowElement
{
    /// <summary>
    /// Outside IFC2X3 the looked-up alternative keyword is used; under IFC2X3 the base keyword is
    /// used.
    /// </summary>
    public override string KeyWord { get { return (mModel.ExportFlag != Schema.IFC2X3) ? altKeyWord : base.KeyWord; } }
    public IfcPipeFittingTypeEnum PredefinedType { get { return predefinedType; } set { predefinedType = value; } }
    internal IfcPipeFittingTypeEnum predefinedType = IfcPipeFittingTypeEnum.NOTDEFINED;
    internal static String altKeyWord = ResourceStrings.LookupString(23471);

    /// <summary>
    /// Parameterless constructor used by Parse before the fields are filled.
    /// </summary>
    internal IfcPipeFitting() { }
    internal IfcPipeFitting(IfcPipeFitting fitting) : base(fitting)
    { predefinedType = fitting.predefinedType; }
    /// <summary>
    /// The container is taken from system.GetSpatialElement(), so system must not be null.
    /// </summary>
    internal IfcPipeFitting(IfcDistributionSystem system, IfcPipeFittingType fittingType, IfcDistributionPort sourcePort, IfcDistributionPort targetPort, List<int> prevDef) : 
        base(system.GetSpatialElement(), fittingType, sourcePort, targetPort, system, prevDef)
    { }

    internal static void ParseFittingFields(IfcPipeFitting fitting, List<String> fields, ref int index)
    {
        PortedFlowElement.ParseFlowFields(fitting, fields, ref index);
        String field;
        // Checked against the field count, so a record without the trailing field, such as IFC2X3
        // output, parses and keeps NOTDEFINED.
        if (index < fields.Count)
        {
            field = fields[index++];
            // The prefix is the token looked up as 8080. Substring then cuts the first and last
            // characters before Enum.Parse.
            if (field.StartsWith(ResourceStrings.LookupString(8080)))
                fitting.predefinedType = (IfcPipeFittingTypeEnum)Enum.Parse(typeof(IfcPipeFittingTypeEnum), field.Substring(1, field.Length - 2));
        }
    }
    internal static IfcPipeFitting Parse(String strDef)
    {
        IfcPipeFitting fitting = new IfcPipeFitting();
        int iField = 0;
        
        ParseFittingFields(fitting, UtilityIFC.Helper.Split(strDef), ref iField);

        return fitting;
    }
    internal override String STPData()
    { return base.STPData() + ((mModel.ExportFlag != Schema.IFC2X3) ? 
        ((predefinedType == IfcPipeFittingTypeEnum.NOTDEFINED) ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(8080)) : "");
    }
}
