/*
 * Abstract step between IfcProperty and the concrete simple properties; it adds no state and
 * forwards each constructor and the field parsing unchanged to IfcProperty.
 */
namespace DALSALIO.IFC
{
	using System.Collections.Generic;

	public abstract class IfcSimpleProperty : IfcProperty
	{
		#region Constructors
		protected IfcSimpleProperty(IfcSimpleProperty p)
			: base(p) {}

		protected IfcSimpleProperty()
		{}

		protected IfcSimpleProperty(STPModelData m, string name, string desc, List<int> genData)
			: base(m, name, desc, genData) {}
		#endregion

		#region Parse
		protected static void parseFields(IfcSimpleProperty p, List<string> arrPropDef, ref int ipos)
		{
			IfcProperty.parseFields(p, arrPropDef, ref ipos);
		}
		#endregion

	}
}
