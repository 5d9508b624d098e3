/*
 * Holds model state shared across all models: document options, a keyword translator and a
 * catalogue that is created lazily. It also holds per-model tolerances and ID counters.
 */
using Rhino;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

using DALSALIO.SectionCatalogue;


namespace DALSALIO.Structure {
	public class StructModelBase {
		internal static StructDocOptions	mDocOptions = new StructDocOptions();
		internal static KeywordTranslator	mKeywords;

		internal bool mUpdated;
		internal bool	mImported;

		internal static string	mReadVersion;
		internal static string	mWriteVersion;

		private static StructCatalogueCollection mCatalogueCollection;
		/// <summary>
		/// Replaces the catalogue with a new one; the next mCatalogue read returns it.
		/// </summary>
		public static void resetCatalogue() {
			mCatalogueCollection = new StructCatalogueCollection();
		}
		public static StructCatalogueCollection mCatalogue {
			get {
				if (mCatalogueCollection == null) {
					mCatalogueCollection = new StructCatalogueCollection();
				}
				return mCatalogueCollection;
			}
		}
		/// <summary>
		/// Takes the tolerance from the active Rhino document, or 0.001 when no document is open.
		/// </summary>
		internal StructModelBase() : this((RhinoDoc.ActiveDoc == null) ? 0.001 : RhinoDoc.ActiveDoc.ModelAbsoluteTolerance) {
		}
		/// <summary>
		/// Static field initializers run before this body, so mDocOptions already exists here and
		/// the catalogue starts out null.
		/// </summary>
		static StructModelBase() {
			mReadVersion = "v1.0";
			mWriteVersion = "v1.0";
			mCatalogueCollection = null;
		}
		/// <summary>
		/// Cosine of 1 degree, about 0.99985, kept apart from mAngleTol, which is 5 degrees or
		/// about 0.0873 rad.
		/// </summary>
		internal double		mCosAngleTol = Math.Cos(Math.PI / 180 * 1);
		internal double		mTolerance = 0.001;
		internal double		mAngleTol = 5 * Math.PI / 180;
		internal bool		mCheckDuplicates = true;
		internal int		mNextID = 1;
		internal ulong		mMaxID = ulong.MaxValue;
		internal bool		mValidate = true;
		internal double		mScale = 1;

		internal Dictionary<string, string> mNameMap = new Dictionary<string, string>();
		internal Dictionary<string, string> mAliasMap = new Dictionary<string, string>();

		/// <summary>
		/// The tolerance argument is stored in mTolerance. Every construction
		/// replaces the shared static translator.
		/// </summary>
		internal StructModelBase(double tolerance) {
			mTolerance = tolerance;
			mKeywords = new KeywordTranslator();
		}

		
		/// <summary>
		/// The base returns -1 and the next method returns false unless a subclass overrides them.
		/// </summary>
		internal virtual double getIndex(string a) {
			return -1;
		}

		internal virtual bool isValid(string[] a) {
			return false;
		}

	}
}
