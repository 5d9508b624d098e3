/*
 * Holds a named list of step ids that refer to other entities. The name is kept in its wrapped
 * STEP form, with $ meaning unset, and the Name property converts between that form and plain
 * text. ParseFields takes the name field as it stands and reads the second field as the id list.
 * STPData writes them back in that order.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

using DALSALIO.IFC;

using Rhino.DocObjects;
using Rhino.Geometry;

internal class NamedReferenceList : IfcPresentationItem, IFillable, IColoured, IfcInterface
{
    internal string ItemName = "$" ;
    internal List<int > ReferencedIndices = new List<int >();
    public override string KeyWord {
        get { return KeyWordValue; }
    }
    public override string Name {
        get {
            if( ItemName != "$" )
                return UtilityIFC.Options.UnwrapBString( ItemName );
            return "" ;
        }
        // Null or empty input is ignored, so this setter cannot clear the name back to $. Single
        // quotes are stripped before wrapping.
        set {
            if( ! string.IsNullOrEmpty( value ) )
		ItemName = UtilityIFC.Options.WrapBString( value.Replace( "'", "" ) );
        }
    }
    internal NamedReferenceList() {
	// make an empty one.
    }
    internal NamedReferenceList( NamedReferenceList from )
    {
        ItemName = from.ItemName;
	ReferencedIndices = new List<int >( from.ReferencedIndices.ToArray() );
    }
    internal static NamedReferenceList Parse( string strDef)
    {
        NamedReferenceList style = new NamedReferenceList();
        int pos = 0;
        ParseFields( style, UtilityIFC.Options.ParseFields( strDef ), ref pos );
        return style;
    }

    internal static void ParseFields(NamedReferenceList style, List<string> args, ref int pos) {
        style.ItemName = args[pos++];
        style.ReferencedIndices = UtilityIFC.Options.ParseAsList( args[pos++] );
    }

    internal override string STPData()
    {
	// The first id is written before the loop, so ReferencedIndices needs at least one entry.
	string newdata = base.STPData() + ", " + ItemName + ", (" + UtilityIFC.Options.FormatRefValue( ReferencedIndices[ 0 ] ) ;
	for( int j = 1; j < ReferencedIndices.Count; j ++ ) {
		newdata += ", " + UtilityIFC.Options.FormatRefValue( ReferencedIndices[ j ] );
	}
	return newdata + ")";
    }

    internal static string KeyWordValue = ResourceStrings.LookupString(17619);
} // NamedReferenceList
