/*
 * Holds a trimmed surface as its parent's bounded surface data plus a reference id, four parameter
 * values and two flags. Parse lets the parent read its fields and then reads these seven values in
 * a fixed order. STPData appends them in the same order, each after a separator, so reading and
 * writing must change together.
 */
using DALSALIO.IFC;
using Rhino.Geometry;
using System.Collections.Generic;

internal class TrimmedSurface : IfcBoundedSurface
{
	/// <summary>
	/// This is the id of the referenced entity, read with ParseId and written back with
	/// FormatReference.
	/// </summary>
	internal int SurfaceReference;

	/// <summary>
	/// U1, V1, U2 and V2 are read and written in the order U1, V1, U2, V2, not U1, U2.
	/// </summary>
	internal double U1;

	internal double V1;

	internal double U2;

	internal double V2;

	/// <summary>
	/// Both flags are read with ParseBoolean and written with FormatBoolean.
	/// </summary>
	internal bool SameSense;

	internal bool UseOrientation;

	public override string KeyWord
	{
		get
		{
			return TrimmedSurfaceKeyword;
		}
	}

	internal TrimmedSurface()
	{
	}

	internal TrimmedSurface(TrimmedSurface source) : base(source)
	{
		// A field-by-field copy. The reference id is copied as a number, so both surfaces point at
		// the same entity.
		this.SurfaceReference = source.SurfaceReference;
		this.U1 = source.U1;
		this.U2 = source.U2;
		this.V1 = source.V1;
		this.V2 = source.V2;
		this.SameSense = source.SameSense;
		this.UseOrientation = source.UseOrientation;
	}

	internal static void ParseFields(TrimmedSurface surface, List<string> fields, ref int index)
	{
		// The parent's fields come first and advance index. The seven values below must follow in
		// exactly this order, because each read takes the next field.
		IfcBoundedSurface.parseFields(surface, fields, ref index);
		IfcValueConverter converter = UtilityIFC.Options;
		surface.SurfaceReference = converter.ParseId(fields[index++]);
		surface.U1 = converter.ParseDouble(fields[index++]);
		surface.V1 = converter.ParseDouble(fields[index++]);
		surface.U2 = converter.ParseDouble(fields[index++]);
		surface.V2 = converter.ParseDouble(fields[index++]);
		surface.SameSense = converter.ParseBoolean(fields[index++]);
		surface.UseOrientation = converter.ParseBoolean(fields[index++]);
	}

	internal static TrimmedSurface Parse(string strDef)
	{
		TrimmedSurface trimmedSurface;
		trimmedSurface = new TrimmedSurface();
		int index = 0;
		TrimmedSurface.ParseFields(trimmedSurface, UtilityIFC.Options.SplitParameters(strDef), ref index);
		return trimmedSurface;
	}

	internal override string STPData()
	{
		// The base text is followed by seven values, each preceded by the string at lookup 5752.
		// The value order matches ParseFields, so parsing this output restores the same fields.
		string[] str = new string[] { base.STPData(), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatReference(this.SurfaceReference), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.U1), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.V1), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.U2), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.V2), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatBoolean(this.SameSense), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatBoolean(this.UseOrientation) };
		return string.Concat(str);
	}

	internal static string TrimmedSurfaceKeyword = ResourceStrings.LookupString(15438);
}
