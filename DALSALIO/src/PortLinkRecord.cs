/*
 * Links one port to the element that has it through two entity indices, port then element, in both
 * ParseFields and STPData. The constructor and LinkToPortAndElement do the same wiring: the port's
 * PortLinkRecord points to this record, and the record is added to the element's hasPorts list. A
 * parsed record is wired only once LinkToPortAndElement runs.
 */
using System.Collections.Generic;

using DALSALIO.Forms;
using DALSALIO.IFC;

internal class PortLinkRecord : IfcRelConnects
{
	internal static string TypeKeyword = "IFCRELCONNECTSPORTTOELEMENT";

	internal int PortIndex;

	internal int ElementIndex;

	public override string KeyWord => TypeKeyword;
	internal IfcPort Port => mModel.Entities[PortIndex] as IfcPort;

	internal IfcElement Element => mModel.Entities[ElementIndex] as IfcElement;

	internal PortLinkRecord()
	{
	}

	internal PortLinkRecord(PortLinkRecord a)
		: base(a)
	{
		PortIndex = a.PortIndex;
		ElementIndex = a.ElementIndex;
	}

	internal PortLinkRecord(IfcPort a, IfcElement b, List<int> c)
		: base(a.mModel, c)
	{
		PortIndex = a.StepId;
		// A port holds one such record, and a newer one replaces it. The element's hasPorts list gains
		// an entry on every link.
		a.PortLinkRecord = this;
		ElementIndex = b.StepId;
		b.hasPorts.Add(this);
	}

	internal static PortLinkRecord Parse(string strDef)
	{
		PortLinkRecord portLinkRecord = new PortLinkRecord();
		int ipos = 0;
		ParseFields(portLinkRecord, UtilityIFC.Options.Split(strDef), ref ipos);
		return portLinkRecord;
	}

	internal static void ParseFields(PortLinkRecord i, List<string> arrFields, ref int ipos)
	{
		parseFields(i, arrFields, ref ipos);
		i.PortIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		i.ElementIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
	}

	internal override string STPData()
	{
		return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(PortIndex) + "," + UtilityIFC.Options.FormatRefValue(ElementIndex);
	}

	/// <summary>
	/// Calling this more than once adds the record to hasPorts again, as the list is not checked
	/// for an existing entry.
	/// </summary>
	internal override void LinkToPortAndElement()
	{
		IfcPort ifcPort = mModel.Entities[PortIndex] as IfcPort;
		ifcPort.PortLinkRecord = this;
		(mModel.Entities[ElementIndex] as IfcElement).hasPorts.Add(this);
	}
}
