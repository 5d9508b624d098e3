/*
 * Declares the property contract, a material name on top of IStructObj, and an abstract base that
 * stores that name. It also builds zero-padded display names from the ID and name.
 */
using Rhino;
using System;

using IfcCat = DALSALIO.IFC;
using DALSALIO.IFC;

namespace DALSALIO.Structure.Props {
	public interface IStructProperty : IStructObj {
		string Material { get; set; }
	}

	public abstract class StructProp : StructObj, IStructProperty {
		internal int mIndLayer;

		protected int mIndCLLayer = -1;
		protected int mInd3DLayer = -1;
		protected string mStrMaterial = "";

		public string Material {
			get { return getMaterial(); }
			set { mStrMaterial = value; }
		}

		protected StructProp(StructProp prop) : base(prop) {
			mStrMaterial = prop.mStrMaterial;
		}

		/// <summary>
		/// Copies ID, name, Uuid and material from any IStructProperty. The copy constructor above
		/// copies only the material and leaves the rest to the base.
		/// </summary>
		protected StructProp(IStructProperty p) {
			mStrMaterial = p.Material;
			mID = p.ID;
			mName = p.Name;
			mGlobalID = p.Uuid;
		}
		protected StructProp() {
		}

		protected StructProp(int id) : base(id, "") {
		}
		protected StructProp(int id, string name) : base(id, name) {
		}
		protected StructProp(int ID, string name, string material) : base(ID, name) {
			// An empty material argument leaves mStrMaterial at its initial "".
			if (material != "") {
				mStrMaterial = material;
			}
		}

		public override string ToString() {
			return "";
		}
		protected virtual string genName(int prefixLength) {
			string lprefixed_name = "";
			// Pads to prefixLength+1 digits for positive IDs. For example, with prefixLength 3 and
			// mID 42, floor(log10 42) is 1, so two zeros give "0042 - name". IDs of 1 or less use
			// log10(1)=0.
			for (int j = 0; j < prefixLength - System.Math.Floor(System.Math.Log10(System.Math.Max(mID, 1))); j++) {
				lprefixed_name = lprefixed_name + "0";
			}
			lprefixed_name = lprefixed_name + mID.ToString() + " - " + mName;
			return lprefixed_name;
		}

		protected string getMaterial() {
			return mStrMaterial;
		}
	}
}
