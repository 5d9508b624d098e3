/*
 * A representation whose items are styled items. It adds no fields, so its constructors and
 * parsing pass straight through to IfcStyleModel and IfcRepresentation. Two static converters cast
 * between the styled-item and representation-item views of the inherited Items list. StyledItems
 * builds its result from Items each time it is read.
 */
using DALSALIO.Forms;

using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// ENTITY IfcStyledRepresentation;
    /// SUBTYPE OF (IfcStyleModel);
    ///         Items         : SET [1:?] OF IfcStyledItem;
    ///  WHERE
    ///         WR1 : SIZEOF (QUERY (style <* SELF.Items | NOT (SIZEOF (USEDIN (style, 
    ///                  'IFC4.IFCSTYLEDITEM.STYLES')) = 1 )))=0;
    ///         END_ENTITY;
    /// </summary>
    public partial class IfcStyledRepresentation : IfcStyleModel
    {
        #region stp stuff
        private static Converter<IfcStyledItem, IfcRepresentationItem> SelectIRI = x => x;
        /// <summary>
        /// Uses an as-cast, so any entry of Items that is not an IfcStyledItem becomes null in the
        /// converted list instead of throwing.
        /// </summary>
        private static Converter<IfcRepresentationItem, IfcStyledItem> SelectSS = x => x as IfcStyledItem;

        public override string KeyWord { get { return KeyWordText; } }

        internal static string KeyWordText = "IFCSTYLEDREPRESENTATION";

        #endregion

        #region constructors

        internal IfcStyledRepresentation() : base() { }

        internal IfcStyledRepresentation(IfcStyledRepresentation i):base(i)
        { }

        /// <summary>
        /// The first item goes to the base constructor, and items from index 1 onward are appended
        /// by StepId. For example, three items give the base items[0] and then add the StepIds of
        /// items[1] and items[2]. An empty list throws when items[0] is read.
        /// </summary>
        public IfcStyledRepresentation(List<IfcStyledItem> items):this(items[0],new List<int>())
        {
            for (int i = 1; i < items.Count; i++) ItemIds.Add(items[i].StepId);
        }

        internal IfcStyledRepresentation(IfcStyledItem items, List<int> genData):base(items,genData)
        {
        }
        /// <summary>
        /// Splits one record into fields and fills a blank instance, starting at field 0.
        /// </summary>
        internal static IfcStyledRepresentation Parse(string strDef)
        {
            IfcStyledRepresentation instance = new IfcStyledRepresentation();
            int parsePosition = 0;
            ParseFields(instance, UtilityIFC.Options.SplitLineFields(strDef), ref parsePosition);

            return instance;
        }
        internal static void ParseFields(IfcStyledRepresentation ifcStyledRepresentation, List<string> arrFields, ref int ipos)
        {
            IfcStyleModel.parseFields(ifcStyledRepresentation, arrFields, ref ipos);
        }
        #endregion

        #region properties

        /// <summary>
        /// Returns a new list on every read, so changes to that list do not reach Items.
        /// </summary>
        internal List<IfcStyledItem> StyledItems { get { return this.Items.ConvertAll(SelectSS); } }
        #endregion
    }
}
