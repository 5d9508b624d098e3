/*
 * Groups the profile families of one catalogue region under a title. It answers name lookups by
 * delegating to each family's StructPropCollection, and answers dimension matches through
 * MatchSectionName.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

namespace DALSALIO.SectionCatalogue
{
    public class StructRegCollection
    {
        public override string ToString()
        {
            return strTitle;
        }

        public List<StructPropCollection> profileList = new List<StructPropCollection>();
        public int currIndex;
        public string strTitle;

        public StructRegCollection(string Denom)
        {
            this.strTitle = Denom;
        }
        internal bool AddProfile(StructPropCollection propCol)
        {
            profileList.Add(propCol);
            return true;
        }

        /// <summary>
        /// Case-insensitive match on the family title; the first match in list order is returned,
        /// or null.
        /// </summary>
        internal StructPropCollection FindProfile(string strProf)
        {
            foreach (StructPropCollection sectCol in profileList)
            {
                if (string.Compare(sectCol.strTitle, strProf, true) == 0)
                {
                    return sectCol;

                }
            }
            return null;
        }

        internal Structure.Props.StructBaseProperties FindSectionProperties(string strDen, string strProf, bool bLowerCase)
        {
            string strRHSDen = strDen;
            string strSectProf = strProf;

            // Any denomination starting with "Angle", in any case, is folded to "Angle". This
            // covers "Angle_Asic_Imperial" and "Angle " from the catalogue lookup.
            bool bCheckAngle = strRHSDen.StartsWith("Angle", StringComparison.InvariantCultureIgnoreCase);
            if (bCheckAngle)
            {
                strRHSDen = "Angle";
            }

            if (string.Compare(strRHSDen, "RHS/", true) == 0)
            {
                strSectProf = strSectProf.Replace("[.T.]", "");
            }

            // Angle names are compared without the "[.T.]" marker, slashes or underscores.
            if (string.Compare(strRHSDen, "Angle", true) == 0)
            {
                strSectProf = strSectProf.Replace("[.T.]", "");
                strSectProf = strSectProf.Replace("/","");
                strSectProf = strSectProf.Replace("_", "");
            }

            foreach (StructPropCollection propCol in profileList)
            {
                // An empty denomination searches every family. Families created with an empty
                // abbreviation, as for IFC-loaded profiles, are reached only that way. The
                // adjusted name is tried before the original one.
                if (string.Compare(propCol.abrev, strRHSDen, true) == 0 || string.IsNullOrEmpty(strRHSDen))
                {
                    Structure.Props.StructBaseProperties sp = propCol.FindSection(strSectProf, bLowerCase);
                    if (sp != null)
                        return sp;

                    sp = propCol.FindSection(strProf, bLowerCase);
                    if (sp != null)
                        return sp;
                }
            }

            // A PFC name, e.g. "PFC150x75", is retried as "150x75_Channel" across all families
            // with case-insensitive matching.
            if (string.Compare("PFC", strDen, true) == 0 && strProf.StartsWith("PFC"))
            {
                return FindSectionProperties("", strProf.Substring(3) + "_Channel", true);
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-empty title found by the families in list order, or "" when none
        /// match.
        /// </summary>
        internal string MatchSectionName(Structure.Props.StructIProperties strStrand, double tol)
        {
            if (strStrand == null)
                return "";

            foreach (StructPropCollection StPrCol in profileList)
            {
                string strFound = StPrCol.MatchSectionTitle(strStrand, tol);
                if (strFound != "")
                    return strFound;
            }

            return "";
        }
    }
}
