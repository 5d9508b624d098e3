using System.Collections.Generic;

namespace DALSALIO.SectionCatalogue
{
    public partial class StructCatalogueCollection
    {
        /// <summary>
        /// The catalogue holds the sections found in the user's catalogue folder.
        /// </summary>
        void fillCatalogueCollection()
        {
            regCollections = new List<StructRegCollection>();
            LoadFromUserDirectory();
        }

        internal Structure.Props.StructBaseProperties FindSection(string strProf)
        {
            return ResolveProperties(strProf);
        }

        internal Structure.Props.StructBaseProperties FindSectionInLibrary(string strDen, string strProf, bool bLowerCaps)
        {
            return LookupProperties(strDen, strProf, bLowerCaps);
        }

        internal List<StructRegCollection> qde
        {
            get { return Groups; }
        }

        /// <summary>
        /// The region whose families hold a section of this title, or null.
        /// </summary>
        internal StructRegCollection hfy(string title)
        {
            foreach (StructRegCollection regCol in Groups)
                foreach (StructPropCollection propCol in regCol.profileList)
                    if (propCol.FindSection(title, true) != null)
                        return regCol;
            return null;
        }

        internal string MatchSection(Structure.Props.StructIProperties strStrand, double tol, Region region)
        {
            return LookupSectionName(strStrand, tol, region);
        }
    }
}
