using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class ProfileSectionProperties : DALSALIO.IFC.IfcGeneralProfileProperties
{
	#region Name

	/// <summary>
	/// Cross-section values are stored as plain doubles; units and sign follow whatever the file
	/// holds.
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

	/// <summary>
	/// The sixteen values are positional: their order here must equal the order in STPData, or
	/// properties end up swapped on a round trip.
	/// </summary>
	internal static void ParseProfileFields(ProfileSectionProperties ent, List<string> arrFields, ref int ipos)
	{
		// Inherited profile fields come first and advance ipos to the first section value.
		DALSALIO.IFC.IfcGeneralProfileProperties.parseFields(ent, arrFields, ref ipos);
		ent.Area = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.ShearAreaY = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.ShearAreaZ = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.MomentOfInertiaY = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.MomentOfInertiaZ = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.ProductOfInertiaYZ = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.WarpingConstant = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.ShearCenterY = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.ShearCenterZ = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.ShearDeformationAreaY = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.ShearDeformationAreaZ = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.MaximumSectionModulusY = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.MaximumSectionModulusZ = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.MinimumSectionModulusY = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.MinimumSectionModulusZ = UtilityIFC.Options.hgf(arrFields[ipos++]);
		ent.TorsionalConstant = UtilityIFC.Options.hgf(arrFields[ipos++]);
	}

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static ProfileSectionProperties Parse(string strDef)
	{
		ProfileSectionProperties ent = new ProfileSectionProperties();
		int ipos = 0;
		ParseProfileFields(ent, UtilityIFC.Options.hfp(strDef), ref ipos);
		return ent;
	}
	#endregion


	#region STEP File Creation
	/// <summary>
	/// Emits the inherited fields, then the sixteen values separated by the same separator, in
	/// parse order.
	/// </summary>
	internal override string STPData()
	{
		string separator = ResourceStrings.LookupString(5752);
		var dataFields = new string[]
		{
			base.STPData(), separator,
			UtilityIFC.Options.hgg(this.Area), separator,
			UtilityIFC.Options.hgg(this.ShearAreaY), separator,
			UtilityIFC.Options.hgg(this.ShearAreaZ), separator,
			UtilityIFC.Options.hgg(this.MomentOfInertiaY), separator,
			UtilityIFC.Options.hgg(this.MomentOfInertiaZ), separator,
			UtilityIFC.Options.hgg(this.ProductOfInertiaYZ), separator,
			UtilityIFC.Options.hgg(this.WarpingConstant), separator,
			UtilityIFC.Options.hgg(this.ShearCenterY), separator,
			UtilityIFC.Options.hgg(this.ShearCenterZ), separator,
			UtilityIFC.Options.hgg(this.ShearDeformationAreaY), separator,
			UtilityIFC.Options.hgg(this.ShearDeformationAreaZ), separator,
			UtilityIFC.Options.hgg(this.MaximumSectionModulusY), separator,
			UtilityIFC.Options.hgg(this.MaximumSectionModulusZ), separator,
			UtilityIFC.Options.hgg(this.MinimumSectionModulusY), separator,
			UtilityIFC.Options.hgg(this.MinimumSectionModulusZ), separator,
			UtilityIFC.Options.hgg(this.TorsionalConstant)
		};
		return string.Concat(dataFields);
	}
	#endregion

}
