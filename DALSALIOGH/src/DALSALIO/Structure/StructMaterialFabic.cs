/*
 * Holds a fabric material with separate Ex and Ey moduli plus a compression flag, and writes it as
 * an STR_MAT_FABRIC text record.
 */
using STR = DALSALIO.STRUCTURE;
using DALSALIO.IFC;

namespace DALSALIO.Structure {
	public class StructMaterialFabic : StructMaterial {
	
		internal double mEx;
		internal double mEy;
		private bool mCompression;
		public StructMaterialFabic() {
		}
		/// <summary>
		/// Sets ID and name directly instead of chaining to a base constructor, so mE and the other
		/// inherited values stay at their defaults.
		/// </summary>
		public StructMaterialFabic(int id, string Name, double Ex, double Ey, double ν, double G, bool compression) {
			this.mID = id;
			this.mName = Name;
			this.mEx = Ex;
			this.mEy = Ey;
			this.mPoisson = ν;
			this.mG = G;
			mCompression = compression;

		}
		public override string ToString() {
			string arrInitStr = base.getObjAtts();
			// The name is wrapped in single quotes, the base attributes go before the numbers, and
			// the flag is written as a keyword before ");".
			return STR.STR_MAT_FABRIC + "(" +
				mID + ",\'" +
				mName + "\'," + arrInitStr +
				mEx.ToString(ggBasic.NumberInfo) + "," +
				mEy.ToString(ggBasic.NumberInfo) + "," +
				mPoisson.ToString(ggBasic.NumberInfo) + "," +
				mG.ToString(ggBasic.NumberInfo) + "," +
				(mCompression ? "COMPRESSION_ONLY" : "STRAIN_ONLY") + ");";
		}
	}
}
