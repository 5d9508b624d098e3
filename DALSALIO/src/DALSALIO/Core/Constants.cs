using System.Collections.Generic;

/// <summary>
/// STEP syntax tokens used when writing and reading fields; names that stand for the product's
/// own words give placeholders.
/// </summary>
internal partial class Constants
{
    internal const string Comma = ",";
    internal const string COMMA = ",";
    internal const string COMMAOPENBRACKET = ",(";
    internal const string CLOSEBRACKETCLOSEBRACKET = "))";
    internal const string BeginListArray = "(";
    internal const string EndListArray = ")";
    internal const string Quote = "'";
    internal const string STRING_DELIMITER = "'";
    internal const string DOLLAR_STRING = "$";
    internal const string Dollar = "$";
    internal const string notDef = "$";
    internal const string ENUMERATION_START = ".";
    internal const string Point = ".";
    internal const string Envelope = "«Envelope»";
    internal const string DEFAULT = "«DEFAULT»";
    internal const string GGGH_MAINTAB = "«GGGH_MAINTAB»";
    internal static TypicalFacade TYPICAL_FACADE = new TypicalFacade();

    internal class TypicalFacade
    {
        // Write the older, generic keywords for entities the reader may not know.
        internal bool STEPReadOnlyFile;
    }
}

/// <summary>
/// Single STEP tokens.
/// </summary>
internal static partial class CChar
{
    internal const string point = ".";
    internal const string dollar = "$";
}

/// <summary>
/// STEP separators used by the curve writers.
/// </summary>
internal static partial class AppSettings
{
    internal const string COMMA = ",";
    internal const string COMMA_DOT = ",.";
    internal const string STR_DOT = ".";
    internal const string COMMA_OBRAKET = ",(";
    internal const string CBRAKET = ")";
}

/// <summary>
/// Limits on the geometry built from face sets.
/// </summary>
internal partial class GeometryLimits
{
    internal static GeometryLimits Options = new GeometryLimits();
    // 0 means no limit on the faces turned into one Brep.
    internal int maxFaces;
    internal bool cfsMergeFaces;
}

/// <summary>
/// Messages and names of the model code (placeholders).
/// </summary>
internal static partial class CStringModels
{
    internal const string noname = "«noname»";
    internal const string expectedStandardCaseElement = "«expectedStandardCaseElement»";
    internal const string facede_filtered_from_multi = "«facede_filtered_from_multi»";
}

/// <summary>
/// Names of the user strings kept on Rhino objects and layers (placeholders).
/// </summary>
internal static partial class ggSettingsACAD
{
    internal const string g_sObjPropNameIFC_Lname = "«g_sObjPropNameIFC_Lname»";
}

namespace DALSALIO
{
    /// <summary>
    /// Another name of the global <see cref="global::Constants"/>.
    /// </summary>
    internal class Constants : global::Constants { }
}

namespace DALSALIO.IFC
{
    /// <summary>
    /// An unset optional field, written with its leading comma.
    /// </summary>
    internal static partial class IFC
    {
        internal const string NOTDEF = ",$";
    }
}

/// <summary>
/// Names of the user strings that mark objects and layers (placeholders).
/// </summary>
internal static partial class Utility
{
    internal const string UserStringKW = "«UserStringKW»";
    internal const string UserStringDeletable = "«UserStringDeletable»";
}

/// <summary>
/// Names of the user strings that carry IFC ids on layers (placeholders).
/// </summary>
internal static partial class Conversion
{
    internal const string ifcGuidKey = "«ifcGuidKey»";
    internal const string ifcIfcSpaceGuid = "«ifcIfcSpaceGuid»";
}
