/*
 * Represents a surface shading style as entity ids for surface colour, transparency and diffuse
 * colour plus a reflectance flag. These are read and written in that order after the presentation
 * style fields. The flag is a fourth attribute present only outside IFC2x3, both when reading and
 * when writing.
 */
using System.Collections.Generic;

using DALSALIO.IFC;

internal class SurfaceShadingStyle : IfcPresentationStyle, IStepSerializable2, IfcInterface
{
    internal static string keyword = "IFCSURFACESTYLESHADING";
    public override string KeyWord { get { return keyword; } }

    /// <summary>
    /// These three hold entity ids, not values; the copy constructor copies the ids, so a copy
    /// points at the same colour entities.
    /// </summary>
    internal int SurfaceColour; // : IfcColourRgb;
    internal int Transparency; // : OPTIONAL IfcNormalisedRatioMeasure;
    internal int DiffuseColour; // : OPTIONAL IfcColourOrFactor;
    internal bool ReflectanceMethod = true;// : IfcReflectanceMethodEnum;

	internal SurfaceShadingStyle() { }

    //Copy constructor
    internal SurfaceShadingStyle(SurfaceShadingStyle other) : base(other)
    {
        SurfaceColour = other.SurfaceColour;
        Transparency = other.Transparency;
        DiffuseColour = other.DiffuseColour;
        ReflectanceMethod = other.ReflectanceMethod;
    }

	static new internal void parseFields(SurfaceShadingStyle entity, List<string> fields, ref int ptr)
	{
		IfcPresentationStyle.parseFields(entity, fields, ref ptr);
		entity.SurfaceColour = UtilityIFC.ent_id(fields[ptr++]);
		entity.Transparency = UtilityIFC.ent_id(fields[ptr++]);
		entity.DiffuseColour = UtilityIFC.ent_id(fields[ptr++]);
		// Parsing checks the flag on UtilityIFC.ModelData while STPData checks ModelContext, so
		// the two must agree for a file to read back the same way.
		if (UtilityIFC.ModelData.ExportFlag != Schema.IFC2_3)
			entity.ReflectanceMethod = UtilityIFC.parse_bool(fields[ptr++]);
	}

	internal static SurfaceShadingStyle Parse(string strDef)
	{
		SurfaceShadingStyle ent = new SurfaceShadingStyle(); int ipos = 0;
		parseFields(ent, UtilityIFC.SplitFields(strDef), ref ipos);
		return ent;
	}
    override internal string STPData()
    {
        string strFields =
              base.STPData()
            + "," + UtilityIFC.ref_entity(SurfaceColour)
            + "," + UtilityIFC.ref_entity(Transparency)
            + "," + UtilityIFC.ref_entity(DiffuseColour);
        if (ModelContext.ExportFlag != Schema.IFC2_3)
            strFields += "," + UtilityIFC.format_bool(ReflectanceMethod);
        return strFields;
    }


    /// <summary>
    /// The copy gets StepId 0, so it carries no entity number of its own yet.
    /// </summary>
    public override IfcStyleAssignmentSelect Duplicate() { return new SurfaceShadingStyle(this) { StepId = 0 }; }
}
