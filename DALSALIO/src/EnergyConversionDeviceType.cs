/*
 * Abstract base for energy conversion device types. ReadEnergyTypeFields passes the tokens and
 * index to the flow element type reader, so AirToAirHeatRecoveryType can read its own enum
 * afterwards.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal abstract class EnergyConversionDeviceType : IfcDistributionFlowElementType
{
    protected EnergyConversionDeviceType() { }
    protected EnergyConversionDeviceType(EnergyConversionDeviceType a) : base(a) { }
    protected EnergyConversionDeviceType(STPModelData a, string b, List<int> c) : base(a, b, c) { }

    protected static void ReadEnergyTypeFields(EnergyConversionDeviceType a, List<string> b, ref int c)
    {
        IfcDistributionFlowElementType.parseFields(a, b, ref c);
    }
}
