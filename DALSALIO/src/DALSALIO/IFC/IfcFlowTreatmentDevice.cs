/*
 * Defines the generic flow treatment device occurrence, which always writes its own keyword and
 * adds no fields to those of a distribution flow element. Parsing splits the definition and hands
 * every field to the distribution flow element reader. SubTypes lists three subtype names.
 */
using System;
using System.Collections.Generic;
using UtilityIFC = DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
  public class IfcFlowTreatmentDevice : IfcDistributionFlowElement
  {
    /// <summary>
    /// IfcType to STP Data language used as KeyWord
    /// </summary>
    public override string KeyWord
    {
      get { return FlowTreatmentDeviceKeyword; }
    }

    internal static string FlowTreatmentDeviceKeyword = "IFCFLOWTREATMENTDEVICE";

    internal IfcFlowTreatmentDevice()
      : base() { }

    internal IfcFlowTreatmentDevice(IfcFlowTreatmentDevice other)
      : base(other)
    {
    }

    /// <summary>
    /// The type parameter is the shared flow treatment type base, so the duct silencer subclass can
    /// pass in a DuctSilencerType.
    /// </summary>
    internal IfcFlowTreatmentDevice(IfcProduct container, FlowTreatmentDeviceTypeBase type, IfcRepresentationItem item, IfcDistributionSystem system, List<int> genData)
      : base(container, type, item, system, genData)
    {
    }

    internal static void ParseTreatmentFields(IfcFlowTreatmentDevice device, List<String> fields, ref int pos)
    {
      IfcDistributionFlowElement.ReadFields(device, fields, ref pos);
    }

    internal static IfcFlowTreatmentDevice Parse(string strDef)
    {
      IfcFlowTreatmentDevice device = new IfcFlowTreatmentDevice();
      int pos = 0;
      IfcFlowTreatmentDevice.ParseTreatmentFields(device, UtilityIFC.Options.Split(strDef), ref pos);
      return device;
    }

    internal enum SubTypes
    {
      IfcDuctSilencer,
      IfcFilter,
      IfcInterceptor
    }
  }
}
