/*
 * Connects two ports, optionally through a realizing element, by storing three entity indices and
 * resolving them through mModel.Entities when read. ParseFields and STPData use the order relating
 * port, related port, realizing element. LinkToPorts, run after loading, makes the relating port's
 * StartTie and the related port's EndTie point to this relation. The constructor does not set
 * these ties.
 */
using System.Collections.Generic;

using DALSALIO.Forms;
using DALSALIO.IFC;

internal class IfcRelConnectsPorts : IfcRelConnects
{
	internal static string TypeKeyword = "IFCRELCONNECTSPORTS";

	internal int RelatingPortIndex;

	internal int RelatedPortIndex;

	internal int RealizingElementIndex;

	public override string KeyWord => TypeKeyword;
	internal IfcPort RelatingPort => mModel.Entities[RelatingPortIndex] as IfcPort;

	internal IfcPort RelatedPort => mModel.Entities[RelatedPortIndex] as IfcPort;

	internal IfcElement Element => mModel.Entities[RealizingElementIndex] as IfcElement;

	internal IfcRelConnectsPorts()
	{
	}

	internal IfcRelConnectsPorts(IfcRelConnectsPorts a)
		: base(a)
	{
		RelatingPortIndex = a.RelatingPortIndex;
		RelatedPortIndex = a.RelatedPortIndex;
		RealizingElementIndex = a.RealizingElementIndex;
	}

	internal IfcRelConnectsPorts(IfcPort a, IfcPort b, IfcElement c, List<int> d)
		: base(a.mModel, d)
	{
		RelatingPortIndex = a.StepId;
		RelatedPortIndex = b.StepId;
		// Without a realizing element, the index stays 0.
		if (c != null)
		{
			RealizingElementIndex = c.StepId;
		}
	}

	internal static IfcRelConnectsPorts Parse(string strDef)
	{
		IfcRelConnectsPorts portConnectionRecord = new IfcRelConnectsPorts();
		int ipos = 0;
		ParseFields(portConnectionRecord, UtilityIFC.Options.Split(strDef), ref ipos);
		return portConnectionRecord;
	}

	internal static void ParseFields(IfcRelConnectsPorts i, List<string> arrFields, ref int ipos)
	{
		parseFields(i, arrFields, ref ipos);
		i.RelatingPortIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		i.RelatedPortIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		i.RealizingElementIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
	}

	internal override string STPData()
	{
		// Unlike the element relations, this writes the record even when an index is 0.
		return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(RelatingPortIndex) + "," + UtilityIFC.Options.FormatRefValue(RelatedPortIndex) + "," + UtilityIFC.Options.FormatRefValue(RealizingElementIndex);
	}

	internal override void LinkToPorts()
	{
		IfcPort relatingPort = RelatingPort;
		IfcPort relatedPort = RelatedPort;
		relatingPort.StartTie = this;
		relatedPort.EndTie = this;
	}

	/// <summary>
	/// Returns the related port unless a is the related port itself, in which case it returns the
	/// relating port. With relating #4 and related #9, #4 gives #9 and #9 gives #4. An unrelated
	/// #11 gives #9.
	/// </summary>
	internal IfcPort GetOppositePort(IfcPort a)
	{
		return mModel.Entities[(RelatedPortIndex != a.StepId) ? RelatedPortIndex : RelatingPortIndex] as IfcPort;
	}
}
