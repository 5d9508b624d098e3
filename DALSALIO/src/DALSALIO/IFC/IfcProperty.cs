/*
 * Base for IFC properties: it keeps the name and description in their encoded file form and
 * converts them in the accessors. The description uses '$' as the not-set marker: the getter turns
 * it into an empty string and STPData writes it bare, while the name is always written in quotes.
 * There are two parsers: parseFields decodes and re-encodes split fields, and parseString reads
 * raw parameters from a string position and only strips quotes.
 */
namespace DALSALIO.IFC
{
	using System.Collections.Generic;

	using Rhino.DocObjects;

	public abstract class IfcProperty : IfcPropertyAbstraction
	{
		#region Properties
		public override string Name
		{
			get
			{
				return (propertyName == "$") ? 
					"" : UtilityIFC.Options.parseString(propertyName);
			}
			set
			{
				// A null or empty name is ignored, so the previous name stays.
				if(!string.IsNullOrEmpty(value))
					propertyName = UtilityIFC.Options.streamString(
						value.Replace("$", ""));
			}
		}

		public string Description
		{
			get
			{
				return (propertyDescription == "$") ? 
					"" : UtilityIFC.Options.parseString(propertyDescription);
			}
			set
			{
				// A null or empty value sets the description back to the '$' marker, and dollar
				// signs in any other text are removed before encoding.
				propertyDescription = string.IsNullOrEmpty(value) ? 
					"$" : UtilityIFC.Options.streamString(value.Replace("$", ""));
			}
		}
		#endregion

		#region Variables
		internal string propertyName="";
		internal string propertyDescription="$";
		#endregion

		#region Constructors
		protected IfcProperty(IfcProperty r)
		{
			propertyName = r.propertyName;
			propertyDescription = r.propertyDescription;
		}
		protected IfcProperty()
		{}

		protected IfcProperty(STPModelData m, string name, string desc, List<int> genData)
			: base(m, genData)
		{
			this.propertyName = UtilityIFC.Options.streamString(name.Replace("$", ""));
			if(!string.IsNullOrEmpty(desc))
				this.propertyDescription = UtilityIFC.Options.streamString(desc.Replace("$", ""));
		}
		#endregion

		#region ParseFields
		protected static void parseFields(IfcProperty p, List<string> arrFields, ref int ipos)
		{
			// The fields are read without their quotes, which STPData adds again; "$" stays the
			// not-set description.
			p.propertyName = UtilityIFC.Options.streamString(UtilityIFC.Options.parseString(arrFields[ipos++]));
			string desc = arrFields[ipos++];
			p.propertyDescription = desc == "$" ? "$" : UtilityIFC.Options.streamString(UtilityIFC.Options.parseString(desc));
		}

		protected static void parseString(IfcProperty p, string str, ref int pos)
		{
			// pos advances past each parameter, so the name must be read before the description.
			p.propertyName = UtilityIFC.Options.GetNextParameter(str, ref pos).Replace("'", "");
			p.propertyDescription = UtilityIFC.Options.GetNextParameter(str, ref pos).Replace("'", "");
		}
		#endregion

		#region STPData
		internal override string STPData()
		{
			return base.STPData()+ ",'" + this.propertyName + "'" + (propertyDescription=="$"? ",$" : ",'" + propertyDescription + "'");
		}
		#endregion
		/// <summary>
		/// The default ignores the attributes, and subclasses can override it.
		/// </summary>
		internal virtual void setAtts(ObjectAttributes atts)
		{}
	}
}
