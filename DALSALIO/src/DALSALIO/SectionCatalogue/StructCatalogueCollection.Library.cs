using System;
using System.Collections.Generic;
using System.IO;

namespace DALSALIO.SectionCatalogue
{
    public partial class StructCatalogueCollection
    {
        /// <summary>
        /// The catalogue holds the built-in library first, then the sections found in the user's
        /// catalogue folder.
        /// </summary>
        void fillCatalogueCollection()
        {
            regCollections = new List<StructRegCollection>();
            LoadLibrary();
            LoadFromUserDirectory();
        }

        /// <summary>
        /// The built-in library: one file a region, named for it, in the SectionCatalogue folder
        /// beside this assembly. After a header line, each line is a section: family, title, then
        /// its dims in StructIProperties' order (kg/m, metres), tab-separated.
        /// </summary>
        internal void LoadLibrary()
        {
            string pathLib = Path.Combine(Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath), "SectionCatalogue");
            foreach (Region region in Enum.GetValues(typeof(Region)))
            {
                string fileName = Path.Combine(pathLib, region + ".txt");
                if (!File.Exists(fileName))
                    continue;

                StructRegCollection regCol = new StructRegCollection(region.ToString().Replace("_", " "));
                string[] lines = File.ReadAllLines(fileName);
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] cols = lines[i].Split('\t');
                    StructPropCollection propCol = regCol.FindProfile(cols[0]);
                    if (propCol == null)
                    {
                        propCol = new StructPropCollection(cols[0], cols[0]);
                        regCol.AddProfile(propCol);
                    }

                    double[] dims = new double[cols.Length - 2];
                    for (int d = 0; d < dims.Length; d++)
                        dims[d] = double.Parse(cols[d + 2], ggBasic.NumberInfo);
                    Structure.Props.StructIProperties sP = new Structure.Props.StructIProperties(cols[1], dims);
                    sP.isEditable = true;
                    propCol.AddSection(sP);
                }
                regCollections.Add(regCol);
            }
        }

        internal Structure.Props.StructBaseProperties FindSection(string strProf)
        {
            return ResolveProperties(strProf);
        }

        internal Structure.Props.StructBaseProperties FindSectionInLibrary(string strDen, string strProf, bool bLowerCaps)
        {
            return LookupProperties(strDen, strProf, bLowerCaps);
        }

        /// <summary>
        /// The region whose families hold a section of this title, or null.
        /// </summary>
        internal StructRegCollection FindRegionOfSection(string title)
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
