using System;
using System.Collections.Generic;
using IfcCat = DALSALIO.IFC;
using DALSALIO.IFC;

namespace DALSALIO.Structure {
	/// <summary>
	/// Base for material records: holds elastic and plastic constants, reads and writes text
	/// records, and builds the exchange-format material.
	/// </summary>
	public class StructMaterial : StructObj {
		internal bool mPreset;
		internal string mDescription;
		/// <summary>
		/// The initial modulus of elasticity of the material almost equal to the initial slope of the stress-train curve,
		/// also known as Young's modulus or elastic modulus.
		/// Units: Pa
		/// </summary>
		internal double mE;
		/// <summary>
		/// The poisson's ratio of the material, the ratio of transverse contraction strain to longitudinal extension
		/// strain in the direction of stretching force.
		/// Units: no units
		/// </summary>
		internal double mPoisson;
		/// <summary>
		/// The shear modulus of the material, the ratio of shear stress to the shear strain,also known as Lame's
		/// second parameter.
		/// Units: Pa
		/// </summary>
		internal double mG;
		/// <summary>
		/// The density of the material.
		/// Units: Kg/m3
		/// </summary>
		internal double mDensity;
		/// <summary>
		/// The coefficient of linear thermal expansion.
		/// Units: Degrees C^-1
		/// </summary>
		internal double mAlpha;
		/// <summary>
		/// Yield stress, or yield strength, or yield point of a material defines yield stress which wont cause
		/// any permanent deformation in the material,attained before work hardening
		/// Units: Pa
		/// </summary>
		internal double mYield;
		/// <summary>
		/// Ultimate stress of the material the maximum stress a material can bear.
		/// Units: Pa
		/// </summary>
		internal double mUltimate;
		/// <summary>
		/// Hardening modulus of the material(constant) can be calculated from the ratio of stress to difference in strain,
		/// measured beyond the yielding point during work hardening up to ultimate stress .
		/// Units: Pa
		/// </summary>
		internal double mHardeningModulus;
		/// <summary>
		/// Hardening Exponent (constant) of the material ,shows difference in strain, measured beyond the yielding point
		/// during work hardening up to ultimate stress. 
		/// Units: no units
		/// </summary>
		internal double mHardeningExponent;
		/// <summary>
		/// Stored and written out, but not passed to the exchange-format material.
		/// </summary>
		internal double mDampingRatio;
		/// <summary>
		/// Stays UNDEF unless a preset constructor or the typed ElasticIso constructor sets it. The
		/// exchange-format material takes this name as its category.
		/// </summary>
		internal StructMaterial.MaterialTypes mMaterialType = StructMaterial.MaterialTypes.UNDEF;
		internal IfcMaterial mIfcMaterial;
		public enum MaterialTypes {
			STEEL,
			CONCRETE,
			ALUMINIUM,
			GLASS,
			TIMBER,
			UNDEF
		}
		public string Description {
			get { return mDescription; }
			set { mDescription = value; }
		}
		public StructMaterial() {
		}
		public StructMaterial(int id, string name) : base(id, name) {
		}
		/// <summary>
		/// Constructor of preset materials
		/// </summary>
		public StructMaterial(StructMaterial.MaterialTypes type) {
			mName = type.ToString();
			mPreset = true;
			mMaterialType = type;
		}
		/// create isotropic elastic material
		public StructMaterial(int id, string Name, double E, double ν, double G, double ρ, double α, double DampingRatio) : base(id, Name) {
			mE = E;
			mPoisson = ν;
			// A G of zero or below means it is not given, so it is derived from E and ν. Example:
			// E = 2.05e11 and ν = 0.3 give G = 2.05e11 / 2.6, about 7.88e10 Pa.
			if (G > 0d) {
				mG = G;
			} else {
				mG = E / (2 * (1 + ν));
			}
			mDensity = ρ;
			mAlpha = α;
			mDampingRatio = DampingRatio;
		}

		
		public enum StandardMaterials {
			STEEL,
			CONC_SHORT,
			CONC_LONG,
			ALUMINIUM,
			GLASS
		}
		/// <summary>
		/// Default material = Steel
		/// </summary>
		public static StructMaterial Default() {
			// G is written out from 205e9, which equals E here, so it matches what the constructor
			// would derive. The four plastic constants and damping are zero.
			return new StructMaterialElasticIso(0, "Mat_default", 2.05e11, 0.3, 205e9 / 2 / (1 + 0.3), 7850, 12e-6, 0, 0, 0, 0, 0);
		}
		public static StructMaterial Parse(string str) {
			var arrText = getFields(str);
			return parseFields(arrText);
		}
		/// <summary>
		/// Every record is read as an isotropic elastic one. Any other keyword gives null.
		/// </summary>
		public static StructMaterial parseFields(string[] arrText) {
			return StructMaterialElasticIso.parseFields(arrText);
		}
		internal static string[] getTypeNames() {
			return Enum.GetNames(typeof(StructMaterial.MaterialTypes));
		}
		/// <summary>
		/// Only STEEL and CONCRETE are checked independently. Anything that is not a listed type
		/// name must be an integer, or int.Parse throws. GLASS is not listed, so it reaches
		/// int.Parse and throws.
		/// </summary>
		internal static StructMaterial fromTypeName(string a) {

			if (string.Compare("STEEL", a, true) == 0) {
				return new StructMaterial(StructMaterial.MaterialTypes.STEEL);
			}
			if (string.Compare("CONCRETE", a, true) == 0) {
				return new StructMaterial(StructMaterial.MaterialTypes.CONCRETE);
			} else if (string.Compare("ALUMINIUM", a, true) == 0) {
				return new StructMaterial(StructMaterial.MaterialTypes.ALUMINIUM);
			} else if (string.Compare("UNDEF", a, true) == 0) {
				return new StructMaterial(StructMaterial.MaterialTypes.UNDEF);
			} else if (string.Compare("TIMBER", a, true) == 0) {
				return new StructMaterial(StructMaterial.MaterialTypes.TIMBER);
			} else {
				return new StructMaterial(int.Parse(a), "Mat" + a);
			}
		}
		/// <summary>
		/// Folds case and the forms with and without an underscore into one spelling. Unknown names
		/// come back unchanged.
		/// </summary>
		internal static string normaliseTypeName(string a) {
			if (string.Compare("STEEL", a, true) == 0) {
				return "STEEL";
			}
			if (string.Compare("ALUMINIUM", a, true) == 0) {
				return "ALUMINIUM";
			} else if (string.Compare("STEEL_350", a, true) == 0 || string.Compare("STEEL350", a, true) == 0) {
				return "STEEL_350";
			} else if (string.Compare("STEEL_355", a, true) == 0 || string.Compare("STEEL355", a, true) == 0) {
				return "STEEL_355";
			} else if (string.Compare("STEEL_500", a, true) == 0 || string.Compare("STEEL500", a, true) == 0) {
				return "STEEL_500";
			} else {
				return a;
			}
		}
		public override string ToString() {
			return mName;
		}
		internal void genIfcMaterial(STPModelData a, List<int> b) {
			string name = mName;
			this.mIfcMaterial = new IfcMaterial(a, name, this.mDescription, this.mMaterialType.ToString(), b);
			// Density is divided by 1000 before it is handed over, so kg/m3 becomes a value 1000
			// times smaller.
			this.mIfcMaterial.SetMechanical(0d, this.mE, this.mG, this.mPoisson, this.mAlpha, this.mDensity / 1000.0, b);
		}
	}
}
