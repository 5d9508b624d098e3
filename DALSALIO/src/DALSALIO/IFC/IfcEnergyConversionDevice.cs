/*
 * Energy conversion device element with a fixed keyword and no fields of its own. Parse creates an
 * empty device, splits the definition and hands the tokens to ReadEnergyDeviceFields, which
 * delegates to the flow element reader. IfcAirToAirHeatRecovery chains its constructors through
 * this class.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcEnergyConversionDevice : IfcDistributionFlowElement
    {
        public override string KeyWord { get { return EnergyConversionDeviceKeyWord; } }

        internal IfcEnergyConversionDevice()
        { }
        internal IfcEnergyConversionDevice(IfcEnergyConversionDevice a) : base(a) { }

        /// <summary>
        /// Accepts an EnergyConversionDeviceType and forwards every argument unchanged to the flow
        /// element constructor that takes a representation item and a system.
        /// </summary>
        internal IfcEnergyConversionDevice(IfcProduct a, EnergyConversionDeviceType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }
        internal static void ReadEnergyDeviceFields(IfcEnergyConversionDevice a, List<string> b, ref int c)
        {
            IfcDistributionFlowElement.ReadFields(a, b, ref c);
        }

        internal static IfcEnergyConversionDevice Parse(string strDef)
        {
            IfcEnergyConversionDevice ifcEnergyConversionDevice = new IfcEnergyConversionDevice();
            int ipos = 0;
            do
            {
                ReadEnergyDeviceFields(ifcEnergyConversionDevice, UtilityIFC.Helper.Split(strDef), ref ipos);
            }
            while (false);
            return ifcEnergyConversionDevice;
        }

        internal static string EnergyConversionDeviceKeyWord = ResourceStrings.LookupString(3043);
        internal enum SubTypes { IfcAirToAirHeatRecovery, IfcBoiler, IfcBurner, IfcChiller, IfcCoil, IfcCondenser, IfcCooledBeam, IfcCoolingTower, IfcElectricGenerator, IfcElectricMotor, IfcEngine, IfcEvaporativeCooler, IfcEvaporator, IfcHeatExchanger, IfcHumidifier, IfcMotorConnection, IfcSolarDevice, IfcTransformer, IfcTubeBundle, IfcUnitaryEquipment }
    }
}
