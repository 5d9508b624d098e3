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

        internal string MatchSection(Structure.Props.StructIProperties strStrand, double tol, Region region)
        {
            return LookupSectionName(strStrand, tol, region);
        }
    }
}
