/*
 * A rendering surface style that extends shading with a transparency, five optional colour
 * specifications, a specular highlight and a reflectance method. Unlike the base surface colour,
 * these colours are held as values on the object rather than as references to model entities.
 * ParseFields first lets the shading parser consume the surface-colour reference, then reads eight
 * more fields in a fixed order, treating any field equal to one looked-up marker as unset. STPData
 * writes the same values back in the same order and emits another looked-up marker for each null
 * value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

using DALSALIO.IFC;

/// <summary>
/// Shading extended with the rendering values of a surface style.
/// </summary>
internal class IfcSurfaceStyleRendering : IfcSurfaceStyleShading
{
    #region stp stuff

    public override string KeyWord { get { return KeyWordText7; } }

    /// <summary>
    /// Stored exactly as given, with no range enforced here.
    /// </summary>
    internal double Transparency;
    internal ColourSpecification DiffuseColour;
    internal ColourSpecification TransmissionColour;
    internal ColourSpecification DiffuseTransmissionColour;
    internal ColourSpecification ReflectionColour;
    internal ColourSpecification SpecularColour;
    internal IfcSpecularHighlightSelect SpecularHighlight;
    /// <summary>
    /// Keeps NOTDEFINED when the method field in the file equals the unset marker.
    /// </summary>
    internal IfcReflectanceMethodEnum ReflectanceMethod = IfcReflectanceMethodEnum.NOTDEFINED;

    /// <summary>
    /// Taken from the resource-string table, and KeyWord returns it for this type in place of the
    /// shading keyword.
    /// </summary>
    internal static string KeyWordText7 = ResourceStrings.LookupString(17934);

    #endregion

    #region constructors

    /// <summary>
    /// Gives Parse an empty instance for ParseFields to fill.
    /// </summary>
    internal IfcSurfaceStyleRendering() { }

    /// <summary>
    /// The colour specifications and the highlight are copied as references, so the copy and the
    /// source share those objects.
    /// </summary>
    internal IfcSurfaceStyleRendering(IfcSurfaceStyleRendering i) : base(i)
    {
        this.Transparency = i.Transparency;
        this.DiffuseColour = i.DiffuseColour;
        this.TransmissionColour = i.TransmissionColour;
        this.DiffuseTransmissionColour = i.DiffuseTransmissionColour;
        this.ReflectionColour = i.ReflectionColour;
        this.SpecularColour = i.SpecularColour;
        this.SpecularHighlight = i.SpecularHighlight;
        this.ReflectanceMethod = i.ReflectanceMethod;
    }

    /// <summary>
    /// The surface colour goes to the shading base. The other colours become MeasureValue05 values
    /// only when they are non-empty and stay null otherwise. DiffuseTransmissionColour has no
    /// parameter here, so it stays null on this path.
    /// </summary>
    internal IfcSurfaceStyleRendering(STPModelData m, Color surface, double transparency, Color diffuseColour, Color transmissionColour,
        Color reflectionColour, Color specularColour, IfcSpecularHighlightSelect specularHighlight, IfcReflectanceMethodEnum reflectanceMethod, List<int> genData)
        : base(m, surface, genData)
    {
        this.Transparency = transparency;
        if (!diffuseColour.IsEmpty)
        {
            this.DiffuseColour = new MeasureValue05(diffuseColour);
        }
        if (!transmissionColour.IsEmpty)
        {
            this.TransmissionColour = new MeasureValue05(transmissionColour);
        }
        if (!reflectionColour.IsEmpty)
        {
            this.ReflectionColour = new MeasureValue05(reflectionColour);
        }
        if (!specularColour.IsEmpty)
        {
            this.SpecularColour = new MeasureValue05(specularColour);
        }
        this.SpecularHighlight = specularHighlight;
        this.ReflectanceMethod = reflectanceMethod;
    }

    internal static void ParseFields(IfcSurfaceStyleRendering s, List<string> arrFields, ref int ipos)
    {
        IfcSurfaceStyleShading.ParseFields(s, arrFields, ref ipos);
        // Transparency is the first field after the surface-colour reference.
        s.Transparency = UtilityIFC.Options.Parse_Double(arrFields[ipos++]);

        // Each of the five colour fields is compared with the same unset marker. A match leaves
        // the property null, and any other text goes to ParseColourSpecification.
        string field = arrFields[ipos++];
        if (field != ResourceStrings.LookupString(6139))
        {
            s.DiffuseColour = STPEntity.ParseColourSpecification(field);
        }
        field = arrFields[ipos++];
        if (field != ResourceStrings.LookupString(6139))
        {
            s.TransmissionColour = STPEntity.ParseColourSpecification(field);
        }
        field = arrFields[ipos++];
        if (field != ResourceStrings.LookupString(6139))
        {
            s.DiffuseTransmissionColour = STPEntity.ParseColourSpecification(field);
        }
        field = arrFields[ipos++];
        if (field != ResourceStrings.LookupString(6139))
        {
            s.ReflectionColour = STPEntity.ParseColourSpecification(field);
        }
        field = arrFields[ipos++];
        if (field != ResourceStrings.LookupString(6139))
        {
            s.SpecularColour = STPEntity.ParseColourSpecification(field);
        }

        // A prefix test chooses roughness over exponent. Substring then removes a fixed-length
        // leading part and the last character, and the rest is parsed with the invariant culture,
        // so a decimal point is expected whatever the system locale.
        field = arrFields[ipos++];
        if (field != ResourceStrings.LookupString(6139))
        {
            if (field.StartsWith(ResourceStrings.LookupString(17947)))
            {
                s.SpecularHighlight = new IfcSpecularRoughness(double.Parse(field.Substring(21, field.Length - 22), CultureInfo.InvariantCulture));
            }
            else
            {
                s.SpecularHighlight = new IfcSpecularExponent(double.Parse(field.Substring(20, field.Length - 21), CultureInfo.InvariantCulture));
            }
        }

        field = arrFields[ipos++];
        if (field != ResourceStrings.LookupString(6139))
        {
            // A looked-up delimiter is stripped before Enum.Parse, and a name that is not in
            // IfcReflectanceMethodEnum makes Enum.Parse throw.
            s.ReflectanceMethod = (IfcReflectanceMethodEnum)Enum.Parse(typeof(IfcReflectanceMethodEnum), field.Replace(ResourceStrings.LookupString(8080), ""));
        }
    }

    internal static new IfcSurfaceStyleRendering Parse(string strDef)
    {
        IfcSurfaceStyleRendering instance = new IfcSurfaceStyleRendering();
        int parsePosition = 0;
        ParseFields(instance, UtilityIFC.Options.SplitLineFields(strDef), ref parsePosition);

        return instance;
    }

    /// <summary>
    /// Returns an empty string when Model.ForIFC is set. Otherwise each optional value is written
    /// either as the separator followed by its text or as the unset marker on its own. The
    /// reflectance method is written between two looked-up delimiters.
    /// </summary>
    internal override string STPData()
    {
        if (!this.Model.ForIFC)
        {
            string separator = ResourceStrings.LookupString(5752);
            string unset = ResourceStrings.LookupString(6051);
            return base.STPData()
                + separator + UtilityIFC.Options.Format_Double(Transparency)
                + (DiffuseColour == null ? unset : separator + DiffuseColour.ToString())
                + (TransmissionColour == null ? unset : separator + TransmissionColour.ToString())
                + (DiffuseTransmissionColour == null ? unset : separator + DiffuseTransmissionColour)
                + (ReflectionColour == null ? unset : separator + ReflectionColour.ToString())
                + (SpecularColour == null ? unset : separator + SpecularColour.ToString())
                + (SpecularHighlight == null ? unset : separator + SpecularHighlight.ToString())
                + ResourceStrings.LookupString(5656)
                + ReflectanceMethod.ToString()
                + ResourceStrings.LookupString(8080);
        }
        return "";
    }
    #endregion
}
