/*
 * Extends general profile properties with sixteen real-valued section quantities: areas, moments
 * of inertia, warping constant, shear centre, shear deformation areas, section moduli and
 * torsional constant. ParseProfileFields reads these values in the same order that STPData writes
 * them, so a change to one order must be made in the other as well. The copy constructor carries
 * all sixteen values across after the base copy.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class ProfileSectionProperties : DALSALIO.IFC.IfcGeneralProfileProperties
{
	#region Name

	/// <summary>
	/// The keyword is looked up once, during static initialisation.
	/// </summary>
	internal static string ProfileSectionKeyword = ResourceStrings.LookupString(17888);
	public override string KeyWord
	{
		get
		{
			return ProfileSectionKeyword;
		}
	}

	#endregion

	/// <summary>
	/// All sixteen values stay 0 until they are parsed or copied.
	/// </summary>
	internal double Area;
	internal double ShearAreaY;
	internal double ShearAreaZ;
	internal double MomentOfInertiaY;
	internal double MomentOfInertiaZ;
	internal double ProductOfInertiaYZ;
	internal double WarpingConstant;
	internal double ShearCenterY;
	internal double ShearCenterZ;
	internal double ShearDeformationAreaY;
	internal double ShearDeformationAreaZ;
	internal double MaximumSectionModulusY;
	internal double MaximumSectionModulusZ;
	internal double MinimumSectionModulusY;
	internal double MinimumSectionModulusZ;
	internal double TorsionalConstant;

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal ProfileSectionProperties()
	{
	}

	/// <summary> Copy Constructor </summary>
	internal ProfileSectionProperties(ProfileSectionProperties other) : base(other)
	{
		// The base copy constructor has already copied the inherited profile fields.
		Area = other.Area;
		ShearAreaY = other.ShearAreaY;
		ShearAreaZ = other.ShearAreaZ;
		MomentOfInertiaY = other.MomentOfInertiaY;
		MomentOfInertiaZ = other.MomentOfInertiaZ;
		ProductOfInertiaYZ = other.ProductOfInertiaYZ;
		WarpingConstant = other.WarpingConstant;
		ShearCenterY = other.ShearCenterY;
		ShearCenterZ = other.ShearCenterZ;
		ShearDeformationAreaY = other.ShearDeformationAreaY;
		ShearDeformationAreaZ = other.ShearDeformationAreaZ;
		MaximumSectionModulusY = other.MaximumSectionModulusY;
		MaximumSectionModulusZ = other.MaximumSectionModulusZ;
		MinimumSectionModulusY = other.MinimumSectionModulusY;
		MinimumSectionModulusZ = other.MinimumSectionModulusZ;
		TorsionalConstant = other.TorsionalConstant;
	}


	#region STEP File Parsing

	internal static void ParseProfileFields(ProfileSectionProperties ent, List<string> arrFields, ref int ipos)
	{
		// The base parser consumes its own fields first, which leaves ipos on the first of the
		// sixteen reals.
		DALSALIO.IFC.IfcGeneralProfileProperties.parseFields(ent, arrFields, ref ipos);
		// Exactly sixteen fields are read in sequence; a shorter list makes the indexer throw
		// partway through, with only the earlier values set.
		ent.Area = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.ShearAreaY = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.ShearAreaZ = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.MomentOfInertiaY = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.MomentOfInertiaZ = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.ProductOfInertiaYZ = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.WarpingConstant = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.ShearCenterY = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.ShearCenterZ = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.ShearDeformationAreaY = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.ShearDeformationAreaZ = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.MaximumSectionModulusY = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.MaximumSectionModulusZ = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.MinimumSectionModulusY = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.MinimumSectionModulusZ = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.TorsionalConstant = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
	}

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static ProfileSectionProperties Parse(string strDef)
	{
		// Starts at field 0 of the split record, so the base fields come first.
		ProfileSectionProperties ent = new ProfileSectionProperties();
		int ipos = 0;
		ParseProfileFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}
	#endregion


	#region STEP File Creation
	internal override string STPData()
	{
		// A single lookup is reused for all sixteen separators.
		string separator = ResourceStrings.LookupString(5752);
		// The array holds the base text plus sixteen values, each preceded by a separator, for 33
		// elements in total.
		var dataFields = new string[]
		{
			base.STPData(), separator,
			UtilityIFC.Options.FormatDouble(this.Area), separator,
			UtilityIFC.Options.FormatDouble(this.ShearAreaY), separator,
			UtilityIFC.Options.FormatDouble(this.ShearAreaZ), separator,
			UtilityIFC.Options.FormatDouble(this.MomentOfInertiaY), separator,
			UtilityIFC.Options.FormatDouble(this.MomentOfInertiaZ), separator,
			UtilityIFC.Options.FormatDouble(this.ProductOfInertiaYZ), separator,
			UtilityIFC.Options.FormatDouble(this.WarpingConstant), separator,
			UtilityIFC.Options.FormatDouble(this.ShearCenterY), separator,
			UtilityIFC.Options.FormatDouble(this.ShearCenterZ), separator,
			UtilityIFC.Options.FormatDouble(this.ShearDeformationAreaY), separator,
			UtilityIFC.Options.FormatDouble(this.ShearDeformationAreaZ), separator,
			UtilityIFC.Options.FormatDouble(this.MaximumSectionModulusY), separator,
			UtilityIFC.Options.FormatDouble(this.MaximumSectionModulusZ), separator,
			UtilityIFC.Options.FormatDouble(this.MinimumSectionModulusY), separator,
			UtilityIFC.Options.FormatDouble(this.MinimumSectionModulusZ), separator,
			UtilityIFC.Options.FormatDouble(this.TorsionalConstant)
		};
		// Joins the pieces with no extra characters, so the separators in the array are the only
		// delimiters.
		return string.Concat(dataFields);
	}
	#endregion

}
