/*
 * Maps colours onto the faces of a tessellated face set by storing step ids instead of object
 * references: one to the face set, one to an IfcColourRgbList, and a list of indices into that
 * colour list. Parse fills these from a STEP definition, and STPData writes them back in the same
 * order, with an unset field between the two references. GetColours and LinkToFaceSet resolve the
 * ids through ModelContext.m_ParseData, so they only work once the referenced entities are loaded
 * there.
 */
using DALSALIO.DALSALIORhino;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.IFC {

    public class IfcIndexedColourMap:IfcPresentationItem {

        #region Variables
        internal int TessellatedFaceSetIndex = 0;
        internal int ColourRgbListIndex = 0;
        internal List<int> ColourIndices = new List<int >();
        #endregion

        public override string KeyWord {
            get { return KeyWordValue; }
        }

        #region ctor
        internal IfcIndexedColourMap() {
        }

        internal IfcIndexedColourMap(IfcIndexedColourMap from )
                : base( from ) {
            TessellatedFaceSetIndex = from.TessellatedFaceSetIndex;
            ColourRgbListIndex = from.ColourRgbListIndex;
            // Builds a new list so the copy and the original do not share indices.
            ColourIndices = new List<int>( from.ColourIndices.ToArray() );
        }
        public IfcIndexedColourMap(STPModelData m, IfcTessellatedFaceSet fs, IfcColourRgbList colours, IEnumerable<int > colourindex )
                : this( m, fs, colours, colourindex, new List<int>() ) {
        }

        internal IfcIndexedColourMap(STPModelData m, IfcTessellatedFaceSet fs, IfcColourRgbList colours, IEnumerable<int > colourindex, List<int> holster)
                : base(m, holster) {
            // Only the step ids are kept; the face set and the colour list are looked up again by
            // id when needed.
            TessellatedFaceSetIndex = fs.StepId;
            ColourRgbListIndex = colours.StepId;
            this.ColourIndices.AddRange( colourindex );
        }
        #endregion

        internal static void ParseFields(IfcIndexedColourMap map, List<string> args, ref int pos) {
	IfcPresentationItem.parseFields( map, args ,ref pos);
            map.TessellatedFaceSetIndex = UtilityIFC.Options.ParseAsInt(args[pos++]);
            // Skips the field between the two references, which STPData writes as $.
            pos++;
            map.ColourRgbListIndex = UtilityIFC.Options.ParseAsInt(args[pos++]);
            map.ColourIndices = UtilityIFC.Options.ParseAsIntList(args[pos++]);
        }

        internal static IfcIndexedColourMap Parse(string strDef) {
            IfcIndexedColourMap map = new IfcIndexedColourMap();
            int pos = 0;
            ParseFields(map, UtilityIFC.Options.ParseFields(strDef), ref pos);
            return map;
        }

        internal override string STPData() {
            if( ModelContext.mbSTEP2 ) {
                return "";
            }
            // For face set 10, colour list 20 and indices [1, 2, 3], this yields the base text,
            // the formatted reference to 10, $, the formatted reference to 20 and (1, 2, 3). The
            // first index is written before the loop, so ColourIndices needs at least one entry.
            string val = base.STPData() + ", " + UtilityIFC.Options.FormatRefValue( TessellatedFaceSetIndex ) + ", $, " + UtilityIFC.Options.FormatRefValue(ColourRgbListIndex) + ", ("+ColourIndices[ 0 ] ;

            for( int i = 1; i < ColourIndices.Count; i ++ ) {
                val += ", " + ColourIndices[ i ];
            }
            return val + ")";
        }
        #region from others
        internal List<Color> GetColours() {
            return (ModelContext.m_ParseData[ColourRgbListIndex] as IfcColourRgbList).ColourList;
        }
        internal void LinkToFaceSet() {
            (ModelContext.m_ParseData[ this.TessellatedFaceSetIndex ] as IfcTessellatedFaceSet).ColourMap = this;
        }
        #endregion

        internal static string KeyWordValue = ResourceStrings.LookupString(17578);
    } // class IfcIndexedColourMap
}
