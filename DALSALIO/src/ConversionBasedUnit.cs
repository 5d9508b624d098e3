/*
 * Represents a named unit defined by conversion from another unit. It stores a name and the entity
 * label of an IfcMeasureWithUnit, and it resolves that label through the model's instance table
 * whenever the measure is needed. Parse splits a definition string, and FillFromFields reads the
 * inherited named-unit fields before its own two, leaving ipos past them so a subclass can read
 * on. STPData writes the same fields in the same order. GetFactor delegates to the measure's
 * scaled value, and the tree-view overrides add the measure as a child node.
 */
using DALSALIO.IFC;
using DALSALIO.Forms;

using System.Collections.Generic;
using System.ComponentModel;

using Rhino.DocObjects;

internal class IfcConversionBasedUnit : IfcNamedUnit, IfcResourceObjectSelect, IfcInterface
{
	public override string KeyWord{get{return conversionKeyword;}}

	#region IfcResourceObjectSelect
	[Browsable(false)]
	public List<IfcExternalReferenceRelationship> HasExternalReferences
	{
		get
		{
			return externalReferences;
		}
	}

	[Browsable(false)]
	public List<IfcResourceConstraintRelationship> HasConstraintRelationships
	{
		get
		{
			return constraintRelationships;
		}
	}
	#endregion
	#region Properties
	public override string Name
	{
		get
		{
			// The name is kept in its encoded form: the getter decodes it and the setter encodes
			// it, so STPData writes the stored text as it is between quotes.
			return UtilityIFC.Options.parseString(name);
		}

		set
		{
			name = UtilityIFC.Options.streamString(value);
		}
	}

	internal IfcMeasureWithUnit Measure
	{
		get
		{
			// group holds an entity label, not an object, and the `as` cast gives null when that
			// label names an entity of another type.
			return Model.ModelInstances[group] as IfcMeasureWithUnit;
		}
	}
	#endregion

	#region Variables
	internal static string conversionKeyword = ResourceStrings.LookupString(32291);

	private string name = "";
	private int group;

	internal List<IfcExternalReferenceRelationship> externalReferences = new List<IfcExternalReferenceRelationship>();
	internal List<IfcResourceConstraintRelationship> constraintRelationships = new List<IfcResourceConstraintRelationship>();
	#endregion

	#region Constructors
	internal IfcConversionBasedUnit(IfcConversionBasedUnit u) : base(u)
	{
		name = u.name;
		group = u.group;
	}

	internal IfcConversionBasedUnit() {}

	internal IfcConversionBasedUnit(IfcUnitEnum unitEnum, string strName, IfcMeasureWithUnit measure, List<int> genData)
		: base(measure.Model, unitEnum, true, genData)
	{
		// Dollar signs are stripped from the name before the setter encodes it.
		this.Name = strName.Replace("$", "");
		this.group = measure.EntityLabel;
	}

	internal static IfcConversionBasedUnit Parse(string strDef)
	{
		IfcConversionBasedUnit aNamedUnit = new IfcConversionBasedUnit();
		int ipos = 0;
		FillFromFields(aNamedUnit, UtilityIFC.Options.SplitArguments(strDef), ref ipos);
		return aNamedUnit;
	}

	internal static void FillFromFields(IfcConversionBasedUnit conversionBasedUnit, List<string> arrFields, ref int ipos)
	{
		IfcNamedUnit.parseFields(conversionBasedUnit, arrFields, ref ipos);
		// After the named-unit fields come the quoted name and then the measure reference, and
		// each read advances ipos by one.
		conversionBasedUnit.name = UtilityIFC.Options.Unquote(arrFields[ipos++].Replace("$", ""));
		conversionBasedUnit.group = UtilityIFC.Options.parseID(arrFields[ipos++]);
	}
	#endregion

	#region STPData
	internal override string STPData()
	{
		return base.STPData() + ",'" + this.name + "'," + UtilityIFC.Options.streamID(group);
	}
	#endregion

	#region Methods
	internal override double GetFactor()
	{
		return Measure.GetScaledValue();
	}
	#endregion

	public override void RequestRootNode(TreeNodeBase node, bool expand)
	{
		base.RequestRootNode(node, expand || group > 0);
	}
	
	public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
	{
		base.RequestNodes(treeView, node);
		Model.ModelInstances[group].RequestRootNode(node, false);
	}
}
