/*
 * Extends the element connection with a list of realizing element references and a connection type
 * string, both appended after the base fields. ParseFields and STPData keep the same field order,
 * so text written by STPData can be read back by Parse. The constructor that takes a realizing
 * element stores it as the single entry of that list and sets the specification through the base
 * property.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;

internal class IfcRelConnectsWithRealizingElements : IfcRelConnectsElements
{
	internal static string TypeKeyword2 = "IFCRELCONNECTSWITHREALIZINGELEMENTS";

	internal List<int> RelatingPoints = new List<int>();

	internal List<int> RelatedPoints = new List<int>();

	internal IfcConnectionTypeEnum RelatingConnectionType = IfcConnectionTypeEnum.NOTDEFINED;

	internal IfcConnectionTypeEnum RelatedConnectionType = IfcConnectionTypeEnum.NOTDEFINED;

	public override string KeyWord => TypeKeyword2;

	// The first list written after the two elements holds IFC's realizing elements.
	internal List<int> RealizingElements => RelatingPoints;

	internal string ConnectionType;

	internal IfcRelConnectsWithRealizingElements()
	{
	}

	/// <summary>
	/// The connection of relating and related element realized by a third one (a fastener, say);
	/// the connection geometry may be null.
	/// </summary>
	internal IfcRelConnectsWithRealizingElements(StpEntityBase geometry, IfcElement relating, IfcElement related, IfcElement realizing, string connectionType, List<int> genData)
		: base(relating, related, genData)
	{
		// Going through the ConnectionSpec setter turns a null geometry into index 0 instead of
		// dereferencing it.
		ConnectionSpec = geometry;
		// realizing must not be null, since its StepId is read here.
		RealizingElements.Add(realizing.StepId);
		ConnectionType = connectionType;
	}

	internal IfcRelConnectsWithRealizingElements(IfcRelConnectsWithRealizingElements a)
		: base(a)
	{
		// AddRange fills this object's own lists, so later changes to either object's lists do not
		// reach the other.
		RelatingPoints.AddRange(a.RelatingPoints);
		RelatedPoints.AddRange(a.RelatedPoints);
		RelatingConnectionType = a.RelatingConnectionType;
		RelatedConnectionType = a.RelatedConnectionType;
		ConnectionType = a.ConnectionType;
	}

	internal static IfcRelConnectsWithRealizingElements Parse(string strDef)
	{
		IfcRelConnectsWithRealizingElements detailedRelation = new IfcRelConnectsWithRealizingElements();
		int ipos = 0;
		ParseFields(detailedRelation, UtilityIFC.Options.Split(strDef), ref ipos);
		return detailedRelation;
	}

	internal static void ParseFields(IfcRelConnectsWithRealizingElements i, List<string> arrFields, ref int ipos)
	{
		IfcRelConnectsElements.ParseFields(i, arrFields, ref ipos);
		// Read after the base fields, in the order STPData writes them: the realizing elements, then
		// the connection type.
		i.RelatingPoints = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
		// A lone $ field is read as no connection type (null); any other value is unwrapped by
		// UnwrapBString.
		i.ConnectionType = arrFields[ipos] == "$" ? null : UtilityIFC.Options.UnwrapBString(arrFields[ipos]);
		ipos++;
	}

	internal override string STPData()
	{
		// Repeats the base check so nothing is appended to the empty string the base returns for a
		// relation missing an element.
		if (RelatingElementIndex == 0 || RelatedElementIndex == 0)
		{
			return "";
		}
		string text = base.STPData() + ", (";
		// The references are joined with commas inside parentheses, and an empty list gives ().
		// For indices 5 and 7, the loop writes the formatted 5, then a comma and the formatted 7.
		if (RelatingPoints.Count > 0)
		{
			text += UtilityIFC.Options.FormatRefValue(RelatingPoints[0]);
			for (int j = 1; j < RelatingPoints.Count; j++)
			{
				text = text + "," + UtilityIFC.Options.FormatRefValue(RelatingPoints[j]);
			}
		}
		// A null or empty ConnectionType is written as $, which ParseFields turns back into null.
		return text + ")," + (string.IsNullOrEmpty(ConnectionType) ? "$" : UtilityIFC.Options.WrapBString(ConnectionType));
	}
}
