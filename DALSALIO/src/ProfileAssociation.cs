/*
 * Associates profile properties with objects, together with an optional auxiliary entity and a
 * last value. That value is either a plane angle measure or an entity reference. hasMeasureValue
 * records which form the value took when parsed, and STPData writes it back in that form. The
 * constructor works only when the model exports IFC2x3, and records with no related objects write
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using DALSALIO.Forms;
using DALSALIO.IFC;

internal class ProfileAssociation : IfcRelAssociates
{
	internal static string TypeKeyword = "IFCRELASSOCIATESPROFILEPROPERTIES";

	private int profilePropertiesIndex;

	internal int AuxiliaryIndex;

	internal double Magnitude;

	private bool hasMeasureValue = true;

	public override string KeyWord => TypeKeyword;
	internal IfcProfileProperties ProfileProperties => mModel.Entities[profilePropertiesIndex] as IfcProfileProperties;

	internal ProfileAssociation()
	{
	}

	internal ProfileAssociation(ProfileAssociation a)
		: base(a)
	{
		profilePropertiesIndex = a.profilePropertiesIndex;
		AuxiliaryIndex = a.AuxiliaryIndex;
		Magnitude = a.Magnitude;
		hasMeasureValue = a.hasMeasureValue;
	}

	internal ProfileAssociation(IfcProfileProperties a, List<int> b)
		: base(a.mModel, b)
	{
		if (a.mModel.ExportFlag != Schema.IFC2x3)
		{
			// Any other export schema rejects construction with an exception.
			throw new Exception(TypeKeyword + "；");
		}
		profilePropertiesIndex = a.StepId;
	}

	internal static ProfileAssociation Parse(string strDef)
	{
		ProfileAssociation profileAssociation = new ProfileAssociation();
		int ipos = 0;
		ParseFields(profileAssociation, UtilityIFC.Options.Split(strDef), ref ipos);
		return profileAssociation;
	}

	internal static void ParseFields(ProfileAssociation profileAssociation, List<string> arrFields, ref int ipos)
	{
		parseFields(profileAssociation, arrFields, ref ipos);
		profileAssociation.profilePropertiesIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		profileAssociation.AuxiliaryIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		// Case-insensitive test for the typed measure.
		if (arrFields[ipos].StartsWith("IFCPLANEANGLEMEASURE", true, CultureInfo.CurrentCulture))
		{
			string text = arrFields[ipos++];
			// Strips the 21-character prefix with its opening parenthesis, and the closing
			// parenthesis. For IFCPLANEANGLEMEASURE(1.5), of length 25, Substring(21, 3) gives
			// 1.5, which is parsed with ggBasic.NumberInfo.
			profileAssociation.Magnitude = double.Parse(text.Substring(21, text.Length - 22), DALSALIO.ggBasic.NumberInfo);
		}
		else
		{
			// Otherwise the field is taken as a reference, and its index is stored in Magnitude as
			// a double.
			profileAssociation.hasMeasureValue = false;
			profileAssociation.Magnitude = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		}
	}

	internal override string STPData()
	{
		// When RelatedObjectIndices has no entries, nothing is written.
		if (RelatedObjectIndices.Count == 0)
		{
			return "";
		}
		string text = base.STPData() + "," + UtilityIFC.Options.FormatRefValue(profilePropertiesIndex) + "," + UtilityIFC.Options.FormatRefValue(AuxiliaryIndex) + ",";
		if (hasMeasureValue)
		{
			// A zero angle is written as $ rather than as a measure.
			if (Magnitude == 0.0)
			{
				return text + "$";
			}
			return text + "IFCPLANEANGLEMEASURE(" + UtilityIFC.Options.FormatReal(Magnitude) + ")";
		}
		// The reference form casts Magnitude back to the integer index it was parsed from.
		return text + UtilityIFC.Options.FormatRefValue((int)Magnitude);
	}

	public override void RequestRootNode(TreeNodeBase node, bool expand)
	{
		// The node is opened whatever the caller passes.
		base.RequestRootNode(node, expand: true);
	}

	public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
	{
		base.RequestNodes(treeView, node);
		// The profile properties are added as a child first, and the auxiliary entity only when
		// its index is above zero.
		mModel.Entities[profilePropertiesIndex].RequestRootNode(node, expand: false);
		if (AuxiliaryIndex > 0)
		{
			mModel.Entities[AuxiliaryIndex].RequestRootNode(node, expand: false);
		}
	}
}
