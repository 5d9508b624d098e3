/*
 * Three minimal presentation entities, FillStyleEntry, TextStyleEntry and ShadingStyleEntry, share
 * one pattern. Each reports its own keyword and copies through the base constructor. Each parses
 * by splitting the definition into fields and reading only the label through ParsedEntityBase.
 * None holds data beyond what the base classes keep, so the classes differ only in the keyword
 * string they return.
 */
using DALSALIO.DALSALIORhino;
using DALSALIO.IFC;
using Rhino.Geometry;

using System.Collections.Generic;


internal class FillStyleEntry : ParsedEntityBase {
    public override string KeyWord { get { return KeyWordValue; } }
    internal FillStyleEntry() : base() {
    }
    internal FillStyleEntry( FillStyleEntry from ) : base(from) {
  }

    internal static FillStyleEntry Parse(string strDef)
    {
	FillStyleEntry a = new FillStyleEntry();
	int pos = 0;
	// pos starts at 0 because the label is read from the first field of the definition.
	ParseFields(a,UtilityIFC.Options.ParseFields(strDef),ref pos);
	return a;
    }

    internal static void ParseFields(FillStyleEntry a, List<string> arrFields,ref int pos) {
        ParsedEntityBase.ParseFields(a,arrFields,ref pos);
    }
    internal static string KeyWordValue = "IFCREFERENCESVALUEDOCUMENT";

  } // FillStyleEntry

  internal class TextStyleEntry : ParsedEntityBase {
    public override string KeyWord { get { return KeyWordValue; } }
    internal TextStyleEntry() : base() {
    }
    internal TextStyleEntry( TextStyleEntry from ) : base(from) {
  }

    /// <summary>
    /// Same steps as FillStyleEntry.Parse; only the type created differs.
    /// </summary>
    internal static TextStyleEntry Parse(string strDef)
    {
	TextStyleEntry a = new TextStyleEntry();
	int pos = 0;
	ParseFields(a,UtilityIFC.Options.ParseFields(strDef),ref pos);
	return a;
    }

    internal static void ParseFields(TextStyleEntry a, List<string> arrFields,ref int pos) {
        ParsedEntityBase.ParseFields(a,arrFields,ref pos);
    }
    internal static string KeyWordValue = "IFCSTAIRFLIGHT";

  } // TextStyleEntry

  internal class ShadingStyleEntry : ParsedEntityBase {
    public override string KeyWord { get { return KeyWordValue; } }
    internal ShadingStyleEntry() : base() {
    }
    internal ShadingStyleEntry( ShadingStyleEntry from ) : base(from) {
  }

    /// <summary>
    /// Same steps again, creating a ShadingStyleEntry.
    /// </summary>
    internal static ShadingStyleEntry Parse(string strDef)
    {
	ShadingStyleEntry a = new ShadingStyleEntry();
	int pos = 0;
	ParseFields(a,UtilityIFC.Options.ParseFields(strDef),ref pos);
	return a;
    }

    internal static void ParseFields(ShadingStyleEntry a, List<string> arrFields,ref int pos) {
        ParsedEntityBase.ParseFields(a,arrFields,ref pos);
    }
    internal static string KeyWordValue = "IFCTEXTSTYLE";

  } // ShadingStyleEntry
