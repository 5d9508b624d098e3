/*
 * Holds one named group of catalogue sections, such as one profile family, with an abbreviation
 * that denomination lookups match against. FindSection matches sections by title.
 * MatchSectionTitle matches them by height and width within a tolerance.
 */
using DALSALIO.Structure.Props;
using System;
using System.Collections.Generic;

namespace DALSALIO.SectionCatalogue
{
    public class StructPropCollection
    {
        public override string ToString()
        {
            return strTitle;
        }
        public List<StructBaseProperties> sectLib = new List<StructBaseProperties>();
        public int currIndex;
        public string strTitle;
        public string abrev;

        /// <summary>
        /// Denom becomes the display title; abrev is what StructRegCollection.FindSectionProperties
        /// compares denominations with.
        /// </summary>
        internal StructPropCollection(string Denom, string abrev)
        {
            this.strTitle = Denom;
            this.abrev = abrev;
        }
        internal bool AddSection(StructBaseProperties curSect)
        {
            sectLib.Add(curSect);            
            return true;
        }
        /// <summary>
        /// Returns the first section, in insertion order, whose matchTitle accepts the name, or
        /// null.
        /// </summary>
        internal StructBaseProperties FindSection(string strProf, bool bLowerCase)
        {
            foreach (StructBaseProperties curSect in sectLib)
            {
                if (curSect.matchTitle(strProf, bLowerCase))
                {
                    return curSect;
                }
            }
            return null;
        }

        internal string MatchSectionTitle(Structure.Props.StructIProperties strStrand, double tol)
        {
            Structure.Props.StructIProperties sIP = strStrand;
            if (sIP == null)
                return "";
            int i = sectLib.Count;
            if (i <= 0)
                return "";

            Structure.Props.StructIProperties sip1 = sectLib[0] as Structure.Props.StructIProperties;
            // The scan is attempted only when the group's first entry is an I-type section;
            // otherwise nothing matches.
            if (sip1 == null)
                return "";

            //phase 2 - if H > 2h - count from end.
            if (2 * strStrand.h < sip1.h)
            {
                for (int j = sectLib.Count - 1; j >= 0; j--)
                {
                    sip1 = sectLib[j] as Structure.Props.StructIProperties;
                    double dif = sip1.h - strStrand.h;
                    if (dif < tol && dif > -tol)
                    {
                        if (Math.Abs(sip1.b - strStrand.b) < tol)
                            return sip1.Title;
                    }
                }
                return "";
            }

            for (int j = 0; j < sectLib.Count; j++)
            {
                sip1 = sectLib[j] as Structure.Props.StructIProperties;
                double dif = sip1.h - strStrand.h;
                if (dif < tol && dif > -tol)
                {
                    if (Math.Abs(sip1.b - strStrand.b) < tol)
                        return sip1.Title;
                }
            }
            return "";
        }
    }
}
