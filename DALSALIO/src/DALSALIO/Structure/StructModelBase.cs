/*
 * Holds the settings of a structural model: tolerances, the alignment angle, aliases and flags,
 * beside static state that all models share (options, keyword translator, model store and section
 * catalogue). Building a model replaces the shared ModelStore and sets its tolerance. The
 * catalogue is created on first read and can be swapped for an empty one by resetCatalogue. The
 * virtual members give base answers: no arguments handled and -1 for any numeric option.
 */
using Rhino;
using System;
using System.Collections.Generic;
using SectCat = DALSALIO.SectionCatalogue;

namespace DALSALIO.Structure
{
    public class StructModelBase
    {
        /// <summary>
        /// The options, model store and catalogue are static, so all models share them.
        /// </summary>
        internal static StructDocOptions DocOptions = new StructDocOptions();
        internal static StepValueConverter ModelStore;
        internal static KeywordTranslator mKeywords = new KeywordTranslator();
        internal bool ShowDialogs = false;
        internal bool ShowMessages = false;
        /// <summary>
        /// Prefix and Suffix are looked up with the same resource key, so they start out equal.
        /// </summary>
        internal static string Prefix = ResourceStrings.LookupString(4997);
        internal static string Suffix = ResourceStrings.LookupString(4997);
        internal static string g_strPlugin = "«g_strPlugin»";
        private static SectCat.StructCatalogueCollection catalogue = null;

        internal double AngleCosineTolerance = Math.Cos(ggBasic.DEGREES_TO_RADIANS);
        internal double Tolerance = 0.001;
        /// <summary>
        /// Five degrees in radians, about 0.0873.
        /// </summary>
        internal double AlignmentAngle = 5.0 * Math.PI / 180.0;
        internal bool UseCatalogue = true;
        internal int Version = 1;
        /// <summary>
        /// Starts at the largest ulong value, 18446744073709551615.
        /// </summary>
        internal ulong MaxId = UInt64.MaxValue;
        internal bool ReportErrors = true;
        internal double ScaleFactor = 1;
        internal Dictionary<string, string> PropertyAliases = new Dictionary<string, string>();
        internal Dictionary<string, string> GroupAliases = new Dictionary<string, string>();

        public static void resetCatalogue()
        {
            // Drops the cached catalogue, so the next read of mCatalogue uses the new empty
            // collection.
            catalogue = new SectCat.StructCatalogueCollection();
        }

        public static SectCat.StructCatalogueCollection mCatalogue
        {
            get
            {
                // Creating the collection on first read means this property never returns null.
                if (catalogue == null)
                {
                    catalogue = new SectCat.StructCatalogueCollection();
                }
                return catalogue;
            }
        }

        /// <summary>
        /// Falls back to 0.001 when there is no open document.
        /// </summary>
        internal StructModelBase() : this(RhinoDoc.ActiveDoc == null ? 0.001 : RhinoDoc.ActiveDoc.ModelAbsoluteTolerance) { }
        /// <summary>
        /// The tolerance is stored as given; nothing here checks its range.
        /// </summary>
        internal StructModelBase(double tol)
        {
            // Every new model replaces the shared static ModelStore.
            ModelStore = new StepValueConverter();
            Tolerance = tol;
        }

        #region VIRTUALS
        virtual internal bool CanHandleArguments(string[] data) { return false; }
        /// <summary>
        /// The base class returns -1 for every UID.
        /// </summary>
        virtual internal double GetNumericOption(string UID)
        {
            return -1;
        }
        #endregion
    }
}
