/*
 * Models a sensor whose sensor type is read after the distribution control element fields. The
 * sensor keyword and the extra field are written only when the model's ExportFlag is nonzero;
 * otherwise it is written as a plain distribution control element.
 */
using System;
using System.Collections.Generic;
namespace DALSALIO.IFC
{
	/// <summary>
	/// Generic, used to detect events.
	/// </summary>
	public class IfcSensor : IfcDistributionControlElement // IFC2x3
	{
		internal static string SensorKeyword = "IFCSENSOR";
		/// <summary>
		/// Keyword and field count stay in step: ExportFlag zero gives the control element keyword,
		/// and STPData adds no sensor-type field.
		/// </summary>
		public override string KeyWord => stp.ExportFlag != 0 ? SensorKeyword : IfcDistributionControlElement.ControlElementKeyword;
		internal IfcSensorTypeEnum SensorType = IfcSensorTypeEnum.NOTDEFINED;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a">IfcSensor to duplicate</param>
		internal IfcSensor(IfcSensor a) : base(a)
		{
			SensorType = a.SensorType;
		}
		internal IfcSensor() { }

		/// <summary>
		/// The element type passed on is an IfcFlowInstrumentType.
		/// </summary>
		internal IfcSensor(IfcProduct a, IfcFlowInstrumentType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }

		internal static void ParseSensorFields(IfcSensor c, List<string> arrFields, ref int ipos)
		{
			IfcDistributionControlElement.ReadControlElementFields(c, arrFields, ref ipos);
			string pdef = arrFields[ipos++];
			// Only a dotted value is read, and Replace removes every dot, so ".NAME." becomes
			// "NAME"; "$" leaves NOTDEFINED.
			if (pdef.StartsWith("."))
				c.SensorType = (IfcSensorTypeEnum)Enum.Parse(typeof(IfcSensorTypeEnum), pdef.Replace(".", ""));
		}
		internal static IfcSensor Parse(string strDef)
		{
			IfcSensor ret = new IfcSensor();
			int at = 0;
			ParseSensorFields(ret, UtilityIFC.Options.SplitLineFields(strDef), ref at);
			return ret;
		}
		internal override string STPData()
		{
			// With ExportFlag nonzero, NOTDEFINED becomes ",$" and any other value ",.NAME."; with
			// ExportFlag zero nothing is added.
			return base.STPData() + (stp.ExportFlag == 0 ? "" : (SensorType == IfcSensorTypeEnum.NOTDEFINED ? ",$" : ",." + SensorType.ToString() + "."));
		}
	}
}
