/*
 * Defines three presentation item families, each an abstract base plus one concrete class, that
 * carry only the inherited label. Every concrete Parse splits the definition, starts at position
 * zero and hands the fields down to its base, which reads the label. The bases differ mainly in
 * the interfaces they declare, and each concrete class takes its keyword from a static string
 * field.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using System.Drawing;
using DALSALIO.IFC;

using UtilityIFC = DALSALIO.IFC.UtilityIFC;

/// <summary>
/// Both colour properties report Color.Empty, with Color forwarding to DrawingColour, so styles in
/// this family carry no colour of their own.
/// </summary>
internal abstract class PresentationStyleBase : PresentationItemNamed, IColorful, IfcInterface
{
  protected PresentationStyleBase() { }

  protected PresentationStyleBase(PresentationStyleBase other) : base(other) { }

  protected static void ParseStyleBase(PresentationStyleBase style, List<String> fields, ref int pos)
  {
    PresentationItemNamed.ParseLabel(style, fields, ref pos);
  }

  public Color DrawingColour { get { return Color.Empty; } }
  public Color Color { get { return DrawingColour; } }
}

internal class SimpleStyle : PresentationStyleBase
{
  public override string KeyWord
  {
    get
    {
      return SimpleStyleKeyword;
    }
  }

  internal SimpleStyle()
    : base() { }

  internal SimpleStyle(SimpleStyle other)
    : base(other)
  {
  }

  internal static SimpleStyle Parse(string strDef)
  {
    SimpleStyle style = new SimpleStyle();
    int ist_scope = 0;

    ParseSimpleStyle(style, UtilityIFC.Options.Split(strDef), ref ist_scope);

    return style;
  }

  /// <summary>
  /// Reads nothing beyond the label, so the position ends one field past where it started.
  /// </summary>
  internal static void ParseSimpleStyle(SimpleStyle style, List<string> fields, ref int pos)
  {
    PresentationStyleBase.ParseStyleBase(style, fields, ref pos);
  }

  internal static string SimpleStyleKeyword = "IFCCIRCLE";
}

/// <summary>
/// Declares fill and colour interfaces but adds no members of its own; parsing reads only the
/// label.
/// </summary>
internal abstract class ColourRgbBase : PresentationItemNamed, IFillable, IColoured, IfcInterface
{
  protected ColourRgbBase() { }

  protected ColourRgbBase(ColourRgbBase other) : base(other) { }

  protected static void ParseColourRgbBase(ColourRgbBase colour, List<String> fields, ref int pos)
  {
    PresentationItemNamed.ParseLabel(colour, fields, ref pos);
  }
}

internal class ColourRgbStyle : ColourRgbBase
{
  public override string KeyWord
  {
    get
    {
      return ColourRgbStyle.ColourRgbStyleKeyword;
    }
  }

  internal ColourRgbStyle()
    : base() { }

  internal ColourRgbStyle(ColourRgbStyle other)
    : base(other)
  {
  }

  /// <summary>
  /// Follows the same sequence as the other Parse methods: a fresh object, position zero, then the
  /// label.
  /// </summary>
  internal static ColourRgbStyle Parse(string strDef)
  {
    ColourRgbStyle colour = new ColourRgbStyle();
    int ist_scope = 0;

    ParseColourRgbStyle(colour, UtilityIFC.Options.Split(strDef), ref ist_scope);

    return colour;
  }

  internal static void ParseColourRgbStyle(ColourRgbStyle colour, List<string> fields, ref int pos)
  {
    ColourRgbBase.ParseColourRgbBase(colour, fields, ref pos);
  }

  internal static string ColourRgbStyleKeyword = "IFCELLIPSE";
}

/// <summary>
/// Implements no extra interfaces, unlike the other two bases.
/// </summary>
internal abstract class FillStyleBase : PresentationItemNamed
{
  protected FillStyleBase()
    : base() { }

  protected FillStyleBase(FillStyleBase other)
    : base(other)
  {
  }
  protected static void ParseFillStyleBase(FillStyleBase fill, List<String> fields, ref int pos)
  {
    PresentationItemNamed.ParseLabel(fill, fields, ref pos);
  }
}

internal class FillStyle : FillStyleBase
{
  public override string KeyWord
  {
    get
    {
      return FillStyle.FillStyleKeyword;
    }
  }

  internal FillStyle()
    : base() { }

  internal FillStyle(FillStyle other)
    : base(other)
  {
  }

  internal static FillStyle Parse(string strDef)
  {
    FillStyle fill = new FillStyle();
    int ist_scope = 0;

    ParseFillStyle(fill, UtilityIFC.Options.Split(strDef), ref ist_scope);

    return fill;
  }

  internal static void ParseFillStyle(FillStyle fill, List<string> fields, ref int pos)
  {
    // Fill styles read and write only the label field, like the other two families.
    FillStyleBase.ParseFillStyleBase(fill, fields, ref pos);
  }

  internal static string FillStyleKeyword = "IFCRECTANGLEPROFILEDEF";
}
