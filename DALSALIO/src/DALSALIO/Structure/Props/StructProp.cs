/*
 * Base for structural property objects (material and shape elements) that adds a material name to
 * the identity fields of StructObj. Constructors copy another StructProp through the StructObj
 * copy path, copy an IStructProperty field by field, or pass ID and name down to StructObj, which
 * strips underscores and spaces from the name. genName builds a zero-padded ID_name label from
 * them.
 */
using System;
using System.Linq;
using DALSALIO.IFC;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// 構造物の材料、形状要素の抽象クラス
    /// </summary>

    public abstract class StructProp : StructObj, IStructProperty
    {
        //*********メンバー*****************
        //==非継承
        internal int ReservedIndex;

        /// <summary>
        /// IFC用のレイヤー　Material:構造体そのもの
        /// </summary>
        protected int mIndCLLayer = -1;

        /// <summary>
        ///  IFC用の3Dレイヤー　Material:material3D　クラスごとに用意している
        /// </summary>
        protected int mInd3DLayer = -1;

        /// <summary>
        /// 材料名
        /// </summary>
        protected string mStrMaterial = "";

        //********Functions***************
        /// <summary>
        /// Materialプロパティ
        /// </summary>
        public string Material
        {
            get
            {
                return getMaterial();
            }
            set
            {
                mStrMaterial = value;
            }
        }
        protected string getMaterial()
        {
            return mStrMaterial;
        }


        //********コンストラクタ*******************
        protected StructProp(StructProp prop)
            : base((StructObj)prop)
        {
            mStrMaterial = prop.mStrMaterial;
        }

        /// <summary>
        /// Starts from the parameterless StructObj constructor, then overwrites the ID, name and
        /// Uuid from p; the Dummy flag and colour are not taken from p.
        /// </summary>
        protected StructProp(IStructProperty p)
        {
            mStrMaterial = p.Material;
            mID = p.ID;
            mName = p.Name;
            mGlobalID = p.Uuid;
        }

        protected StructProp()
        { }

        protected StructProp(int id) : base(id, "") { }

        protected StructProp(int id, string name)
            : base(id, name)
        { }

        protected StructProp(int ID, string name, string material)
            : base(ID, name)
        {
            if (material != "")
                mStrMaterial = material;
        }



        public override string ToString()
        {
            return "";
        }

        protected virtual string genName(int prefixLength)
        {
            string s = "";
            // Adds prefixLength minus floor(log10(ID)) zeros, so the number is prefixLength+1
            // characters wide for IDs up to that width: prefixLength 3 and mID 42 give
            // floor(1.62)=1, two zeros and "0042_name"; an mID of 0 is treated as 1 and gives
            // "0000_name".
            for (int i = 0; i < (prefixLength - Math.Floor(Math.Log10(Math.Max(mID, 1)))); i++)
                s += "0";
            return s + mID + "_" + mName;
        }
    }

}
