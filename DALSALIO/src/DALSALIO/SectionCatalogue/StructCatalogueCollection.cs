/*
 * Gives lazy access to the catalogue's groups and flattens their group, profile and section titles
 * into one string, which goes onto the Windows clipboard.
 */
using Rhino;
using Rhino.Collections;
using Rhino.Geometry;
using Rhino.Runtime;
using System.Collections.Generic;

namespace DALSALIO.SectionCatalogue
{
    public partial class StructCatalogueCollection
    {
        /// <summary>
        /// Stays null until Groups or getTitles first reads it; both then fill it on demand.
        /// </summary>
        List<StructRegCollection> regCollections;
        internal void Initialize()
        {
        }
        internal List<StructRegCollection> Groups
        {
            get
            {
                if (regCollections == null)
                    fillCatalogueCollection();

                return regCollections;
            }
        }
        public void getTitles()
        {
            string str = "";
            // Same lazy fill as Groups, so getTitles works even if Groups was never read.
            if (regCollections == null)
                fillCatalogueCollection();

            for (int r = 0; r < regCollections.Count; r++)
            {
                StructRegCollection regC = regCollections[r];
                // Every title line ends with resource string 7417; profile lines are prefixed by
                // 29164 and section lines by 28397, so the output shows the nesting.
                str += regC.strTitle + ResourceStrings.LookupString(7417);
                for (int i = 0; i < regC.profileList.Count; i++)
                {
                    StructPropCollection propC = regC.profileList[i];
                    str += ResourceStrings.LookupString(29164) + propC.strTitle + ResourceStrings.LookupString(7417);

                    for (int v = 0; v < propC.sectLib.Count; v++)
                    {
                        str += ResourceStrings.LookupString(28397) + propC.sectLib[v].Title + ResourceStrings.LookupString(7417);
                    }
                }
            }
            // Replaces the clipboard's current text with the accumulated string.
            System.Windows.Forms.Clipboard.SetText(str);
        }
    }
}
