/*
 * Reads and writes isotropic elastic materials as STR_MAT_ELAST_ISO text records. The constructors
 * chain to the base constructor that stores E, ν, G, density, α and damping. When G is not above
 * 0, the base derives it as E/(2(1+ν)); for example, E=2.05e11 and ν=0.3 give about 7.885e10.
 */
using STR = DALSALIO.STRUCTURE;
using DALSALIO.IFC;

namespace DALSALIO.Structure {
	public class StructMaterialElasticIso : StructMaterial {
		public StructMaterialElasticIso() {
		}
		internal StructMaterialElasticIso(int id) : base(id, "") {
		}
		/// create isotropic elastic material
		public StructMaterialElasticIso(int id, string Name, double E, double ν, double G, double ρ, double α, double DampingRatio) : base(id, Name, E, ν, G, ρ, α, DampingRatio) {
		}

		/// create isotropic elastic material with predefined type
		public StructMaterialElasticIso(int id, string name, StructMaterial.MaterialTypes type, double E, double ν, double ρ, double α, double G, double DampingRatio) :
			this(id, name, E, ν, G, ρ, α, DampingRatio) {
			// Set after the chained constructor runs. This overload takes ρ, α, G in a different
			// order and passes them on by position to the matching parameters.
			base.mMaterialType = type;
		}
		/// create inelastic material
		public StructMaterialElasticIso(int id, string Name, double E, double ν, double G, double ρ, double α, double Yield, double Ultimate, double Eh, double β, double Damp) :
			this(id, Name, E, ν, G, ρ, α, Damp) {
			// Plastic values are assigned after the elastic chain, so they are the only fields
			// this overload adds.
			this.mYield = Yield;
			this.mUltimate = Ultimate;
			this.mHardeningModulus = Eh;
			this.mHardeningExponent = β;
		}
		/// <summary>
		/// Returns null when getFields returns null, because parseFields checks for that first.
		/// </summary>
		internal static StructMaterialElasticIso Parse(string str) {
			var arrText = getFields(str);
			return parseFields(arrText);
		}
		internal static StructMaterialElasticIso parseFields(string[] arrText) {
			if (arrText == null) {
				return null;
			}
			// Uses the shared static translator, which StructModelBase replaces on each
			// construction.
			string keyword = StructModelBase.mKeywords.Translate(arrText[0]);
			// The keyword match ignores case. Any other keyword returns null. A matching record
			// needs at least 14 fields, or indexing throws, and unparsable numbers make int.Parse
			// or double.Parse throw.
			if (string.Compare(keyword, "STR_MAT_ELAST_ISO", true) == 0) {
				// The tenth number is damping, so it goes to the last constructor argument.
				StructMaterialElasticIso mat = new StructMaterialElasticIso(int.Parse(arrText[1]), arrText[2], double.Parse(arrText[4], ggBasic.NumberInfo), double.Parse(arrText[5], ggBasic.NumberInfo), double.Parse(arrText[6], ggBasic.NumberInfo), double.Parse(arrText[7], ggBasic.NumberInfo), double.Parse(arrText[8], ggBasic.NumberInfo), double.Parse(arrText[9], ggBasic.NumberInfo), double.Parse(arrText[10], ggBasic.NumberInfo), double.Parse(arrText[11], ggBasic.NumberInfo), double.Parse(arrText[12], ggBasic.NumberInfo), double.Parse(arrText[13], ggBasic.NumberInfo));
				mat.mDescription = arrText[3];
				return mat;
			}
			return null;
		}
		/// <summary>
		/// Field order must stay in step with parseFields. Numbers use the invariant format
		/// ggBasic.NumberInfo, so the record reads back the same on any locale.
		/// </summary>
		public override string ToString() {
			// Writes id, name and description, then the ten numbers in the order parseFields reads
			// them from indices 4 to 13, with mE first and mDampingRatio last.
			return STR.STR_MAT_ELAST_ISO + "(" + 
				mID + "," +
				mName + "," +
				mDescription + "," +
				mE.ToString(ggBasic.NumberInfo) + "," +
				mPoisson.ToString(ggBasic.NumberInfo) + "," +
				mG.ToString(ggBasic.NumberInfo) + "," +
				mDensity.ToString(ggBasic.NumberInfo) + "," +
				mAlpha.ToString(ggBasic.NumberInfo) + "," +
				mYield.ToString(ggBasic.NumberInfo) + "," +
				mUltimate.ToString(ggBasic.NumberInfo) + "," +
				mHardeningModulus.ToString(ggBasic.NumberInfo) + "," +
				mHardeningExponent.ToString(ggBasic.NumberInfo) + "," +
				mDampingRatio.ToString(ggBasic.NumberInfo);
		}
	}
}
