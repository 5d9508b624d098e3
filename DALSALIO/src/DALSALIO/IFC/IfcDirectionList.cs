/*
 * Holds an ordered list of 3D direction vectors as an IFC geometric representation item and
 * converts it to and from a STEP record. Parse splits a record into fields and lets the base class
 * read its fields first. It then reads the remaining field as the direction list. STPData writes
 * the base fields, then the directions as a nested list. Both steps share the field cursor ipos,
 * so the base fields must be consumed before the list is read.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// A representation by a number of spatial directions.
    /// </summary>
    public class IfcDirectionList : IfcGeometricRepresentationItem
    {
        public override string KeyWord
        {
            get
            {
                return DirectionKeyWord;
            }
        }

        /// <summary>
        /// Starts empty. The copy and data constructors append to it, while ParseAttributes
        /// replaces it with a new list.
        /// </summary>
        internal List<Vector3d> Directions = new List<Vector3d>();

        // ---------------------------------------------------------------------------------------------------

        internal IfcDirectionList()
        {
        }

        internal IfcDirectionList(IfcDirectionList p) : base(p)
        {
            this.Directions.AddRange(p.Directions);
        }

        internal IfcDirectionList(STPModelData repo, List<Vector3d> directionList, List<int> genData) : base(repo, genData)
        {
            this.Directions.AddRange(directionList);
        }

        // ---------------------------------------------------------------------------------------------------
        // ---------------------------------------------------------------------------------------------------

        internal static IfcDirectionList Parse(string strDef)
        {
            IfcDirectionList ent = new IfcDirectionList();
            int ipos = 0;
            // ipos starts at 0 and each ParseAttributes level advances it as it consumes fields.
            ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
            return ent;
        }

        // ---------------------------------------------------------------------------------------------------

        internal static void ParseAttributes(IfcDirectionList p, List<string> arrFields, ref int ipos)
        {
            IfcGeometricRepresentationItem.parseFields(p, arrFields, ref ipos);
            // The base parser has already moved ipos past its own fields, so this reads the next
            // field and advances past it.
            p.Directions = UtilityIFC.Options.ParseDirectionList(arrFields[ipos++]);
        }

        internal override string STPData()
        {
            string str = "";

            // Entries from index 1 onward are gathered first. The entry at index 0 is written
            // separately below because it opens the list with a different resource prefix.
            for (int i = 1; i < this.Directions.Count; i++)
            {
                Vector3d p = this.Directions[i];
                str += ResourceStrings.LookupString(2240) + UtilityIFC.Options.STPReal(p.X) + "," + UtilityIFC.Options.STPReal(p.Y) + "," + UtilityIFC.Options.STPReal(p.Z) + ResourceStrings.LookupString(5920);
            }

            // Requires at least one direction, since an empty list makes this index throw. For
            // example, with three directions the first is written after the opening prefix and the
            // other two follow it from str.
            Vector3d first = this.Directions[0];
            return base.STPData() + ResourceStrings.LookupString(1321) + UtilityIFC.Options.STPReal(first.X) + "," + UtilityIFC.Options.STPReal(first.Y) + "," + UtilityIFC.Options.STPReal(first.Z) + ResourceStrings.LookupString(5920) + str + ResourceStrings.LookupString(5920);
        }

        internal static string DirectionKeyWord = "IFCDIRECTIONLIST";
    }
}
