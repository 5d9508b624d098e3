/*
 * Holds the identity shared by structural objects (integer ID, name, keyword, colour, status and
 * IFC type enums) and ties it to a Rhino object through mGlobalID. Deleting, the visibility test
 * and reading colour and name all look that Guid up in RhinoDoc.ActiveDoc, so mGlobalID must hold
 * the Rhino object's ID before these calls do anything. Naming is left to subclasses: genName and
 * ToString are virtual, and getObjAtts and setObjectAtts call genName, so the subclass override
 * decides the label that is written to Rhino attributes and compared against them.
 */
using DALSALIO.IFC;
using Rhino;
using Rhino.DocObjects;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using Rhino.Geometry;

namespace DALSALIO.Structure
{
    /// <summary>
    /// 構造物の抽象クラス
    /// </summary>

    public abstract class StructObj : IStructObj, ISerializable, IDisposable
    {
        internal enum STATUS { DOC, VIRTUALGH, VIRTUALEXT };
        /// <summary>
        /// Plain attribute bundle; the parameterless constructor leaves mLowID and mGroup at 1,
        /// mDummy false, the colour empty and mGlobalID at Guid.Empty.
        /// </summary>
        public class StructAtts
        {
            public StructAtts() { }
            public StructAtts(int lowID, string name, int group, Color col, bool dummy)
            {
                mLowID = lowID;
                mName = name;
                mGroup = group;
                mCol = col;
                mDummy = dummy;
            }
            public int mLowID = 1;
            internal string mName = "";
            public bool mDummy = false;
            public int mGroup = 1;
            internal Color mCol = Color.Empty;
            public Guid mGlobalID = Guid.Empty;
        }
        internal static string mGHgenKey = "gh:";
        internal static string g_strIFCRI { get { return Common.GGStringConstants.IFC_KEY; } }
        internal static string g_strIFCSEntSite { get { return Common.GGStringConstants.IFC_COMMON_SITE; } }
        internal static string g_strIFCAttSectionBuilding { get { return Common.GGStringConstants.IFC_COMMON_BUILDING; } }
        //********メンバー******************
        //==非継承

        /// <summary>
        /// オブジェクトID
        /// </summary>
        internal int mID = new int();

        /// <summary>
        /// オブジェクトグループID
        /// </summary>
        internal int mGroupID = new int();

        /// <summary>
        /// ダミーオブジェクトならtrue
        /// </summary>
        internal bool mDummy = false;

        /// <summary>
        /// 色
        /// </summary>
        internal Color mColor = Color.Empty;

        /// <summary>
        /// 表示,解析判定のステータス初期値は0、非表示のものや解析対象外にしたい場合に設定
        /// </summary>
        internal STATUS mStatus = STATUS.DOC;

        /// <summary>
        /// 鉄骨筋違種別・柱常時の構造種別
        /// </summary>
        internal IfcMemberTypeEnum mBraceType = IfcMemberTypeEnum.NOTDEFINED;

        /// <summary>
        ///  梁種別
        /// </summary>
        internal IfcBeamTypeEnum mBeamType = IfcBeamTypeEnum.NOTDEFINED;

        /// <summary>
        /// 柱種別
        /// </summary>
        internal IfcColumnTypeEnum mColumnType = IfcColumnTypeEnum.NOTDEFINED;
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get { return mID; } set { mID = value; } }
        /// <summary>
        /// 構造要素名
        /// </summary>
        public string Name { get { return mName; } set { mName = value; } }
        internal string mName = "";
        internal string mSID = "";
        internal string mKeyWord = "";
        /// <summary>
        /// RHino上でのオブジェクトのUUID
        /// </summary>
        public Guid Uuid
        {
            get { return mGlobalID; }
            set { mGlobalID = value; }
        }

        /// <summary>
        /// RhinoドキュメントのオブジェクトID
        /// </summary>
        internal Guid mGlobalID = Guid.Empty;

        public bool Dummy { get { return mDummy; } set { mDummy = value; } }
        public Color Color { get { return mColor; } set { mColor = value; } }

        /// <summary>
        /// 3DジオメトリのID
        /// </summary>
        internal Guid mUuid3d = Guid.Empty;

        //***************コンストラクタ**************
        protected StructObj(IStructObj structObj)
        {
            mID = structObj.ID;
            mName = structObj.Name;
            mGlobalID = structObj.Uuid;
            mDummy = structObj.Dummy;
        }
        /// <summary>
        /// Copies more than the IStructObj constructor does (SID, keyword, colour, status and 3D
        /// geometry Guid), while mGroupID and the brace, beam and column type fields stay at their
        /// defaults.
        /// </summary>
        protected StructObj(StructObj structObj)
        {
            mID = structObj.mID;
            mName = structObj.mName;
            mGlobalID = structObj.mGlobalID;
            mDummy = structObj.mDummy;
            mSID = structObj.mSID;
            mKeyWord = structObj.mKeyWord;
            mColor = structObj.mColor;
            mStatus = structObj.mStatus;
            mUuid3d = structObj.mUuid3d;
        }

        protected StructObj()
        {
            mGlobalID = new Guid();
        }

        protected StructObj(int ID, string name)
        {
            mGlobalID = new Guid();
            mID = ID;
            // Underscores and spaces are removed only here, so for a name given through this
            // constructor the "_" in StructProp's ID_name label is the only separator; a null name
            // throws.
            mName = name.Replace("_", "");
            mName = mName.Replace(" ", "");
        }

        protected StructObj(int ID)
        {
            mGlobalID = new Guid();
            mID = ID;
        }

        protected StructObj(int ID, string name, Color color)
            : this(ID, name)
        {
            mColor = color;
        }

        //シリアライズ機能のないRh上で削除されたオブジェクトを呼び出すとき用のコンストラクタ
        public StructObj(SerializationInfo info, StreamingContext context) { }
        //GetObjectData メソッド
        [System.Security.Permissions.SecurityPermissionAttribute(
          System.Security.Permissions.SecurityAction.LinkDemand,
          Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData
          (SerializationInfo info, StreamingContext context) { }
    

        public static string[] getFields(string strDef)
        {
            string[] flds = StructModelBase.ModelStore.pvt_split2(strDef);
            // An upper bound below 1 means fewer than two fields, so a definition that splits into
            // one field or none yields null instead of an array.
            if (flds.GetUpperBound(0) < 1)
                return null;
            return flds;
        }
        protected virtual void initFromFields(string[] fields) { }

        /// <summary>
        /// The base version ignores removeHigher and does the same single delete as deleteObj().
        /// </summary>
        public virtual bool deleteObj(bool removeHigher)
        {
            return deleteObj();
        }

        public void Dispose()
        {
        }

        public virtual bool deleteObj()
        {
            RhinoDoc doc = RhinoDoc.ActiveDoc;
            // Deletes the Rhino object whose ID is mGlobalID from the active document with quiet
            // set, and returns false when nothing was deleted.
            return doc.Objects.Delete(mGlobalID, true);
        }


        public virtual string genName()
        {
            return "";
        }

        public virtual string genNamePref()
        {
            return "";
        }

        internal bool isVisible()
        {
            RhinoDoc doc = RhinoDoc.ActiveDoc;
            RhinoObject rhObj = doc.Objects.Find(mGlobalID);
            // An object that is not in the active document counts as not visible; otherwise only
            // IsHidden is checked.
            if (rhObj != null)
                return (!rhObj.IsHidden);
            else
                return false;
        }

        internal string getObjAtts()
        {
            string colStr = "";
            RhinoDoc doc = RhinoDoc.ActiveDoc;
            RhinoObject rhObj = doc.Objects.Find(mGlobalID);
            if (rhObj != null)
            {
                // A colour string is produced only when the object's colour comes from the object
                // itself; any other colour source returns an empty string.
                if (rhObj.Attributes.ColorSource == ObjectColorSource.ColorFromObject)
                {
                    Color col = rhObj.Attributes.ObjectColor;
                    colStr = ggBasic.colorString(col);
                }
                string name = rhObj.Attributes.Name;
                if (name != "")
                {
                    // A non-empty Rhino name replaces mName unless it matches genName() ignoring
                    // case: with genName() "0042_Beam", the name "0042_beam" leaves mName alone
                    // and "B1" sets it. The base genName() returns "", so there any non-empty name
                    // is taken; names taken here keep their underscores and spaces.
                    if (string.Compare(name, genName(), true) != 0)
                        mName = name;
                }
            }
            return colStr;
        }

        internal void setObjectAtts(ObjectAttributes atts)
        {
            // Writes the generated label into the attributes passed in.
            atts.Name = genName();
            string.Concat(mKeyWord, ToString());
        }

        internal virtual string ToBaseString()
        {
            // ToString is virtual, so this returns the text of the most derived override.
            return ToString();
        }

        public override string ToString()
        {
            // Joins keyword, ID and name with spaces: keyword "COL", ID 3 and name "C1" give "COL
            // 3 C1", and an empty keyword leaves a leading space.
            return mKeyWord +" "+ mID +" "+ mName;
        }

    }

}
