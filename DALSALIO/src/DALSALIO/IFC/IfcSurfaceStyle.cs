/*
 * A surface style that records which side it applies to and refers to its style elements (shading,
 * lighting, refraction, textures or an external style) by their entity indices in the owning
 * model. Constructors take the model from the first non-null element and collect the indices in a
 * fixed order. ParseFields reads the side and the index list after the presentation-style fields,
 * and STPData writes them back. Elements are resolved through Model.Entities only when needed, so
 * GetElements, FindShading, setAtts and the tree-node requests all rely on the referenced entities
 * being present in that model.
 */
using DALSALIO.Forms;

using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.DocObjects;
using Rhino;
namespace DALSALIO.IFC
{
    /// <summary>
    /// ENTITY IfcSurfaceStyle;
    /// SUBTYPE OF (IfcPresentationStyle);
    ///    Side        : IfcSurfaceSide;
    ///    Styles      : SET[1:5] OF IfcSurfaceStyleElementSelect;
    ///    END_ENTITY;
    /// </summary>
    public class IfcSurfaceStyle:IfcPresentationStyle, IStepSerializable2, IfcInterface
    {
        #region stp stuff 

        public override string KeyWord { get { return KeyWordText; } }


        /// <summary>
        /// Defaults to BOTH, and ParseFields keeps this default when the side field does not start
        /// with a dot.
        /// </summary>
        internal IfcSurfaceSide Side = IfcSurfaceSide.BOTH;
        /// <summary>
        /// Entity indices into Model.Entities, in the order they were added or read from the file.
        /// STPData writes them as references, and GetElements resolves them.
        /// </summary>
        internal List<int> ElementIndices = new List<int>();

        internal static string KeyWordText = "IFCSURFACESTYLE";


        #endregion

        #region constructors

        internal IfcSurfaceStyle() : base() { }
        /// <summary>
        /// Copies the index list, so the copy refers to the same element entities as the source
        /// rather than to clones of them.
        /// </summary>
        internal IfcSurfaceStyle(IfcSurfaceStyle i) : base(i)
        {
            this.Side = i.Side;
            this.ElementIndices.AddRange(i.ElementIndices);
        }

        public IfcSurfaceStyle(string name, IfcSurfaceSide side, IfcSurfaceStyleElementSelect style):this(name,side,style,new List<int>())
        {
        }
        /// <summary>
        /// The model is taken from the single element, so a null style throws when its Model is
        /// read.
        /// </summary>
        internal IfcSurfaceStyle(string name, IfcSurfaceSide side, IfcSurfaceStyleElementSelect style, List<int> genData):base(style.Model,name,genData)
        {
            this.Side = side;
            this.ElementIndices.Add(style.Index);
   
        }

        public IfcSurfaceStyle (string name, IfcSurfaceSide side,
            IfcSurfaceStyleShading ss, IfcSurfaceStyleLighting sl, IfcSurfaceStyleRefraction sr, IfcSurfaceStyleWithTextures st, IfcExternallyDefinedSurfaceStyle ess) 
            : this(name,side,ss,sl,sr,st,ess,new List<int>())
        {
            
        }

        /// <summary>
        /// The model comes from the first non-null argument in the order ss, sl, sr, st, ess, and
        /// if all five are null, reading ess.Model throws. Indices are then added in that same
        /// order, skipping nulls. For example, passing only shading and refraction gives
        /// ElementIndices = [ss.Index, sr.Index].
        /// </summary>
        internal IfcSurfaceStyle(string name, IfcSurfaceSide side,
            IfcSurfaceStyleShading ss, IfcSurfaceStyleLighting sl, IfcSurfaceStyleRefraction sr, IfcSurfaceStyleWithTextures st, IfcExternallyDefinedSurfaceStyle ess,  List<int> genData):
            base((ss!=null)?ss.Model:(sl!=null)?sl.Model:(sr!=null)?sr.Model:(st!=null)?st.Model:ess.Model,name,genData)
        {
            this.Side = side;
            if (ss != null)
            {
                this.ElementIndices.Add(ss.Index);
            }
            if (sl != null)
            {
                this.ElementIndices.Add(sl.Index);
            }
            if (sr != null)
            {
                this.ElementIndices.Add(sr.Index);
            }
            if (st != null) 
            {
                this.ElementIndices.Add(st.Index);
            }
            if (ess != null) 
            {
                this.ElementIndices.Add(ess.Index);
            }

        }
        internal static void ParseFields(IfcSurfaceStyle s, List<string> arrFields, ref int ipos)
        {
            IfcPresentationStyle.parseFields(s, arrFields, ref ipos);
            // The side is an enumeration token such as .BOTH., and its dots are stripped before
            // Enum.Parse. A dotted name that is not in IfcSurfaceSide makes Enum.Parse throw. Text
            // without a leading dot leaves Side unchanged.
            string side = arrFields[ipos++];
            if (side.StartsWith("."))
            {
                s.Side = (IfcSurfaceSide)Enum.Parse(typeof(IfcSurfaceSide), side.Replace(".", ""));
            }

            // The second field is a reference list, and it replaces the index list wholesale
            // rather than adding to it.
            s.ElementIndices = UtilityIFC.Options.Parse_List_Of_Integers(arrFields[ipos++]);
        }
        internal static IfcSurfaceStyle Parse(string strDef)
        {
            IfcSurfaceStyle instance = new IfcSurfaceStyle();
            int parsePosition = 0;
            ParseFields(instance, UtilityIFC.Options.SplitLineFields(strDef), ref parsePosition);

            return instance;

        }
        /// <summary>
        /// Returns an empty string when Model.ForIFC is set. Otherwise it appends the side and the
        /// references to the base fields. ElementIndices[0] is read unconditionally, so an empty
        /// index list throws.
        /// </summary>
        internal override string STPData()
        {
            if (!this.Model.ForIFC)
            {
                string data = base.STPData() + ResourceStrings.LookupString(5656) + this.Side.ToString() + ResourceStrings.LookupString(14312) + UtilityIFC.Options.Format_Ref(ElementIndices[0]);
                // The remaining references are joined with commas. For example, indices 12 and 15
                // produce two references separated by a single comma.
                for (int i = 1; i < ElementIndices.Count; i++)
                {
                    data += "," + UtilityIFC.Options.Format_Ref(ElementIndices[i]);
                }
                return data + ResourceStrings.LookupString(5920);
            }
            return "";
        }
        #endregion

        #region methods

        /// <summary>
        /// Returns the first element, in index-list order, that is an IfcSurfaceStyleShading or a
        /// subtype of it, or null when none is.
        /// </summary>
        internal IfcSurfaceStyleShading FindShading()
        {
            foreach (int ii in ElementIndices)
            {
                var shading = this.Model.Entities[ii] as IfcSurfaceStyleShading;
                if (shading != null) 
                {
                    return shading;
                }
            }
            return null;
        }
        /// <summary>
        /// The copy gets Index 0 instead of the source's index, and it shares the source's element
        /// indices.
        /// </summary>
        public override IfcStyleAssignmentSelect Duplicate()
        {
            return new IfcSurfaceStyle(this){Index=0};
        }
        #endregion

        #region custom
        /// <summary>
        /// An entity that is not an IfcSurfaceStyleElementSelect comes back as null in the list
        /// GetElements returns.
        /// </summary>
        private IfcSurfaceStyleElementSelect ShadingSelector(int x) 
        {
            return this.Model.Entities[x] as IfcSurfaceStyleElementSelect;
        }
        internal List<IfcSurfaceStyleElementSelect> GetElements() 
        { 
            return this.ElementIndices.ConvertAll<IfcSurfaceStyleElementSelect>(ShadingSelector);
        }

        /// <summary>
        /// Sets the color and other Rhino attributes when the geometry is decoded from file
        /// </summary>
        /// <param name="atts"></param>
        public override void setAtts(ObjectAttributes atts)
        {
            // Elements apply their attributes one after another in index order, so a later element
            // can overwrite what an earlier one set.
            List<IfcSurfaceStyleElementSelect> lss = this.GetElements();
            foreach (IfcSurfaceStyleElementSelect ss in lss) 
            {
                 ss.setAtts(atts);
            }
            
        }
        #endregion

        /// <summary>
        /// Always asks the base for an expanded node, whatever value expand has.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node,true);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Each referenced element adds itself as an unexpanded child under this style's node.
            foreach (int ss in this.ElementIndices)
            {
                var att = (Model.Entities[ss]);
                att.RequestRootNode(node, false);
            }
        }
    }
}
