/*
 * Holds three integers and converts them to and from text, where they are joined by the string
 * from ResourceStrings.LookupString(7916); Parse splits on each character of that string and reads
 * the first three parts as integers.
 */
using System;

namespace DALSALIO.SectionCatalogue {
    public class CatalogueIndex {
        public CatalogueIndex() { }

        public int regIndex;
        public int typeIndex;
        public int serialIndex;
        internal CatalogueIndex(int reg, int type, int serial) {
            regIndex = reg;
            typeIndex = type;
            serialIndex = serial;
        }
        public static CatalogueIndex Parse(string str) {
            string[] attrs = str.Split(ResourceStrings.LookupString(7916).ToCharArray());
            CatalogueIndex ci = new CatalogueIndex(int.Parse(attrs[0])
                , int.Parse(attrs[1]), int.Parse(attrs[2]));
            return ci;
        }
        public override string ToString() {
            return regIndex + ResourceStrings.LookupString(7916) + typeIndex + ResourceStrings.LookupString(7916) + serialIndex;
        }
    }
}
