/*
 * Represents presentation entities of a STEP model: colour lists, named styles, named presentation
 * items, single RGB colours and curve styles. Each type reads itself from a list of string fields
 * through ReadFields, which advances a shared position by one per field. STPData then writes the
 * object back by appending its own fields to the base output, so the field order in ReadFields and
 * STPData must match. Colour components are kept as fractions from 0 to 1 and converted to and
 * from System.Drawing.Color bytes. Names are stored encoded, and a resource sentinel string stands
 * for no name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using System.Drawing;
using Rhino.DocObjects;

using DALSALIO.IFC;

namespace DALSALIO.IFC
{
    public class IfcColourRgbList : IfcPresentationItem
    {
        // Specifies a list of colours as RGB triples.
        internal static string ColourRgbListKeyword = ResourceStrings.LookupString(17458);
        public override string KeyWord { get { return ColourRgbListKeyword; } }
        /// <summary>
        /// Holds one triple of fractions from 0 to 1 per colour, and starts as an empty array
        /// rather than null.
        /// </summary>
        internal Tuple<double, double, double>[] Colours = new Tuple<double, double, double>[0];

        internal IfcColourRgbList()
        {
        }
        internal IfcColourRgbList(IfcColourRgbList i)
        {
            // Assigns the same array, so the copy and the source share the colour triples.
            Colours = i.Colours;
        }
        public IfcColourRgbList(STPModelData m, IEnumerable<Color> colourList)
            : this(m, colourList, new List<int>())
        {
        }
        internal IfcColourRgbList(STPModelData m, IEnumerable<Color> colourList, List<int> iData)
            : base(m, iData)
        {
            // Each byte channel is divided by 255, so Color (255, 51, 0) becomes (1.0, 0.2, 0.0).
            Colours = new Tuple<double, double, double>[colourList.Count()];
            int ccount = colourList.Count();
            for (int i = 0; i < ccount; ++i)
            {
                Color cc = colourList.ElementAt(i);
                Colours[i] = new Tuple<double, double, double>(cc.R / 255.0, cc.G / 255.0, cc.B / 255.0);
            }
        }
        internal static void ReadFields(IfcColourRgbList c, List<string> arrFields, ref int ipos)
        {
            // The whole list of triples sits in one field, so exactly one position is consumed.
            c.Colours = UtilityIFC.Options.ParseRealTriples(arrFields[ipos++]);
        }
        internal static IfcColourRgbList Parse(string strDef)
        {
            IfcColourRgbList c = new IfcColourRgbList();
            int ipos = 0;
            ReadFields(c, UtilityIFC.Options.Split(strDef), ref ipos);
            return c;
        }
        internal override string STPData()
        {
            // The first triple follows resource 1321 and each later one follows resource 1290,
            // with resource 5752 between components; resource 246 closes the list.
            Tuple<double, double, double> colour = Colours[0];
            string ifcIFN = base.STPData() + ResourceStrings.LookupString(1321) + UtilityIFC.Options.FormatReal(colour.Item1) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(colour.Item2) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(colour.Item3);

            for (int i = 1; i < Colours.Length; ++i)
            {
                colour = Colours[i];
                ifcIFN += ResourceStrings.LookupString(1290) + UtilityIFC.Options.FormatReal(colour.Item1) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(colour.Item2) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(colour.Item3);
            }

            return ifcIFN + ResourceStrings.LookupString(246);
        }
        /// <summary>
        /// Builds new Color values on each read; the int cast truncates, so 0.5 gives 127 rather
        /// than 128.
        /// </summary>
        internal List<Color> ColourList
        {
            get
            {
                List<Color> col = new List<Color>();
                foreach (Tuple<double, double, double> tp in Colours)
                    col.Add(Color.FromArgb((int)(tp.Item1 * 255.0), (int)(tp.Item2 * 255.0), (int)(tp.Item3 * 255.0)));
                return col;
            }
        }
    }
    /// <summary>
    /// Base for named styles: the name is stored encoded, and a sentinel resource string stands for
    /// no name, which Name maps to an empty string and STPData writes as resource 6051.
    /// </summary>
    public abstract class IfcPresentationStyle : STPEntity, IfcStyleAssignmentSelect, IfcPresentationStyleSelect, IfcInterface
    {
        public abstract IfcStyleAssignmentSelect Duplicate();
        public override string Name
        {
            get
            {
                return this.styleName == ResourceStrings.LookupString(6139) ? string.Empty : UtilityIFC.Options.Decode(styleName);
            }

            set
            {
                // A null or empty value resets the name to the sentinel; otherwise occurrences of
                // resource 6137 are removed before encoding, since STPData wraps the stored name
                // in resource 6027 and 6137.
                this.styleName = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), ""));
            }
        }
        private string styleName = ResourceStrings.LookupString(6139);
        /// <summary>
        /// The copy constructor does not carry this over, so a copy starts with an empty list.
        /// </summary>
        internal List<IfcStyledItem> styledItemList = new List<IfcStyledItem>();
        public List<IfcStyledItem> StyledItems
        {
            get
            {
                return styledItemList;
            }
        }

        protected IfcPresentationStyle()
        {
        }

        protected IfcPresentationStyle(IfcPresentationStyle i)
        {
            styleName = i.styleName;
        }
        protected IfcPresentationStyle(
            STPModelData m,
            string name,
            List<int> genData)
            : base(m, genData)
        {

            // Goes through the Name setter, so the name is encoded and an empty name becomes the
            // sentinel.
            Name = name.Replace(ResourceStrings.LookupString(6137), "");
        }

        protected static void parseFields(IfcPresentationStyle s, List<string> arrFields, ref int ipos)
        {

            // Stores the field as read, without decoding, since Name decodes on access.
            s.styleName = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), "");
        }

        internal override string STPData()
        {
            return base.STPData() + (styleName == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(6027) + styleName + ResourceStrings.LookupString(6137));
        }
        /// <summary>
        /// Does nothing here; subclasses can override it to act on Rhino object attributes.
        /// </summary>
        public virtual void setAtts(ObjectAttributes atts)
        {

        }
    }
}

/// <summary>
/// Uses the same naming scheme as IfcPresentationStyle, but its Name setter ignores null or empty
/// input and keeps the current name.
/// </summary>
internal abstract class PresentationItemBase : IfcPresentationItem, IColorful, IfcInterface
{
    public override string Name
    {
        get
        {
            return this.itemName == ResourceStrings.LookupString(6139) ? string.Empty : UtilityIFC.Options.Decode(itemName);
        }

        set
        {
            if (!string.IsNullOrEmpty(value))
                this.itemName = UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), ""));
        }
    }
    private string itemName = ResourceStrings.LookupString(6139);

    protected PresentationItemBase()
    {
    }
    protected PresentationItemBase(PresentationItemBase i)
    {
        itemName = i.itemName;
    }
    protected PresentationItemBase(STPModelData m, string name, List<int> genData)
        : base(m, genData)
    {
        // Stores the name with resource 6137 removed but without encoding, unlike the Name setter.
        if (name != "")
            itemName = name.Replace(ResourceStrings.LookupString(6137), "");
    }
    protected static void ReadName(PresentationItemBase p, List<string> arrFields, ref int ipos)
    {
        p.itemName = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), "");
    }
    internal override string STPData()
    {
        return base.STPData() + (itemName == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(6027) + itemName + ResourceStrings.LookupString(6137));
    }
    /// <summary>
    /// Always Color.Empty, and Color returns the same value.
    /// </summary>
    public Color DisplayColour
    {
        get
        {
            return Color.Empty;
        }
    }
    public Color Color { get { return DisplayColour; } }
}

internal class ColourRgbItem : PresentationItemBase, ColourSpecification
{
    internal static string ColourRgbKeyword = ResourceStrings.LookupString(17415);
    public override string KeyWord { get { return ColourRgbKeyword; } }
    /// <summary>
    /// Components are fractions of 255 as stored in the file; Colour scales them back and
    /// truncates, so 0.2 gives 51.
    /// </summary>
    internal double Red;
    internal double Green;
    internal double Blue;

    internal Color Colour
    {
        get
        {
            return Color.FromArgb((int)(Red * 255.0), (int)(Green * 255.0), (int)(Blue * 255.0));
        }
    }

    internal ColourRgbItem()
    {
    }
    internal ColourRgbItem(ColourRgbItem i)
        : base(i)
    {
        Red = i.Red;
        Green = i.Green;
        Blue = i.Blue;
    }
    internal ColourRgbItem(STPModelData m, string name, Color colour, List<int> genData)
        : base(m, name, genData)
    {
        Red = colour.R / 255.0;
        Green = colour.G / 255.0;
        Blue = colour.B / 255.0;
    }
    internal static ColourRgbItem Parse(string strDef)
    {
        ColourRgbItem c = new ColourRgbItem();
        int ipos = 0;
        ReadFields(c, UtilityIFC.Options.Split(strDef), ref ipos);
        return c;
    }
    internal static void ReadFields(ColourRgbItem c, List<string> arrFields, ref int ipos)
    {
        // Fields are read in the order name, red, green, blue, which matches STPData.
        ReadName(c, arrFields, ref ipos);
        c.Red = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
        c.Green = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
        c.Blue = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
    }
    internal override string STPData()
    {
        // With output suppressed, the record is written as an empty string.
        if (ModelContext.SuppressOutput)
            return "";
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(Red) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(Green) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(Blue);
    }
}

internal class IfcCurveStyle : IfcPresentationStyle, IStepSerializable2, IfcInterface
{
    internal static string StyleKeyword = ResourceStrings.LookupString(17445);
    public override string KeyWord { get { return StyleKeyword; } }
    /// <summary>
    /// Holds the Index of the colour entity given to the constructor, or a parsed reference value.
    /// </summary>
    internal int SourceIndex;
    /// <summary>
    /// Keeps the measure text exactly as written, and defaults to the no-value sentinel.
    /// </summary>
    internal string StyleText = ResourceStrings.LookupString(6139);
    /// <summary>
    /// Index of the referenced colourful item within ModelContext.Entities.
    /// </summary>
    internal int RegistryIndex;
    internal bool IsEnabled = true;

    internal IColorful ReferencedItem
    {
        get
        {
            // Returns null when the entity at that index does not implement IColorful.
            return ModelContext.Entities[RegistryIndex] as IColorful;
        }
    }

    internal IfcCurveStyle()
    {
    }
    internal IfcCurveStyle(IfcCurveStyle s)
        : base(s)
    {
        SourceIndex = s.SourceIndex;
        StyleText = s.StyleText;
        RegistryIndex = s.RegistryIndex;
        IsEnabled = s.IsEnabled;
    }
    internal IfcCurveStyle(STPModelData m, string name, IColoured colour, IMeasureSelect measure, IColorful item, List<int> genData)
        : base(m, name, genData)
    {
        // A null argument leaves the matching field at its default.
        if (colour != null)
            SourceIndex = colour.Index;
        if (measure != null)
            StyleText = measure.ToString();
        if (item != null)
            RegistryIndex = item.Index;
    }
    internal static void ReadFields(IfcCurveStyle s, List<string> arrFields, ref int ipos)
    {
        IfcPresentationStyle.parseFields(s, arrFields, ref ipos);
        s.SourceIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
        s.StyleText = arrFields[ipos++];
        s.RegistryIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
        // The enabled flag is read only when the schema is not IFC2x3; otherwise IsEnabled keeps
        // its default of true.
        if (UtilityIFC.ModelData.ExportFlag != Schema.IFC2x3)
            s.IsEnabled = UtilityIFC.Options.ParseFlag(arrFields[ipos++]);
    }
    internal static IfcCurveStyle Parse(string strDef)
    {
        IfcCurveStyle s = new IfcCurveStyle();
        int ipos = 0;
        ReadFields(s, UtilityIFC.Options.Split(strDef), ref ipos);
        return s;
    }
    internal override string STPData()
    {
        string data;
        if (ModelContext.SuppressOutput)
            data = "";
        else
            data = base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(SourceIndex) + ResourceStrings.LookupString(5752) + StyleText + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(RegistryIndex);
        // The flag is appended whenever the export schema is not IFC2x3, whether or not output is
        // suppressed, which matches the extra field ReadFields reads.
        return data + (ModelContext.ExportFlag != Schema.IFC2x3 ? ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatBool(IsEnabled) : "");
    }
    public override IfcStyleAssignmentSelect Duplicate()
    {
        // The copy has StepId set to 0 while keeping every other field.
        return new IfcCurveStyle(this) { StepId = 0 };
    }
}
