/*
 * The shading part of a surface style: a single surface colour, kept as the index of a colour
 * record in the model. It is the element whose setAtts gives Rhino objects their colour, and it is
 * the base of the rendering style, whose parser runs this ParseFields first. The colour is looked
 * up in Model.Entities each time SurfaceColour is read.
 */
using DALSALIO.Forms;

using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.DocObjects;
using Rhino;
namespace DALSALIO.IFC
{
    //addition to standard
    // https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD1/HTML/schema/ifcpresentationappearanceresource/lexical/ifcsurfacestyleshading.htm
    /// <summary>
    /// ENTITY IfcSurfaceStyleShading;
    /// SUBTYPE OF (IfcPresentationItem);
    ///     SurfaceColour   : IfcColourRgb;
    ///  END_ENTITY;
    /// </summary>
    public class IfcSurfaceStyleShading:IfcPresentationItem, IfcSurfaceStyleElementSelect, IfcInterface
    {
        #region stp stuff 

        public override string KeyWord { get { return KeyWordText; } }

        /// <summary>
        /// Entity index of the colour record. It stays 0 when the constructor received an empty
        /// colour.
        /// </summary>
        private int SurfaceColourIndex;

        internal static string KeyWordText = "IFCSURFACESTYLESHADING";


        #endregion

        #region constructors

        internal IfcSurfaceStyleShading() : base() { }

        /// <summary>
        /// Takes the model from the source through the base, and copies the colour index.
        /// </summary>
        internal IfcSurfaceStyleShading(IfcSurfaceStyleShading i) : base(i)
        {
            this.SurfaceColourIndex = i.SurfaceColourIndex;
        }
        /// <summary>
        /// Public entry point that supplies a new, empty genData list.
        /// </summary>
        public IfcSurfaceStyleShading(STPModelData m, Color surface) : this(m, surface, new List<int>()) { }

        internal IfcSurfaceStyleShading(STPModelData m, Color surface, List<int> genData):base(m,genData)
        {
            if (!surface.IsEmpty)
            {
                ColourRgbItem culdi = new ColourRgbItem(m, "", surface, genData);
                this.SurfaceColourIndex = culdi.Index;
            }
        }
        /// <summary>
        /// Looks the index up in Model.Entities on every read and yields null when that entry is
        /// not a ColourRgbItem.
        /// </summary>
        internal ColourRgbItem SurfaceColour { get { return this.Model.Entities[SurfaceColourIndex] as ColourRgbItem; } }

        /// <summary>
        /// Reads one reference field and moves ipos past it, so a subclass parser continues from
        /// the updated position.
        /// </summary>
        internal static void ParseFields(IfcSurfaceStyleShading s, List<string> arrFields, ref int ipos)
        {
            s.SurfaceColourIndex = UtilityIFC.Options.Parse_Int32_From_Ref(arrFields[ipos++]);
        }

        internal static IfcSurfaceStyleShading Parse(string strDef)
        {
            IfcSurfaceStyleShading instance = new IfcSurfaceStyleShading();
            int parsePosition = 0;
            ParseFields(instance, UtilityIFC.Options.SplitLineFields(strDef), ref parsePosition);

            return instance;
        }

        internal override string STPData()
        {
            return base.STPData() + "," + UtilityIFC.Options.Format_Ref(SurfaceColourIndex);
        }
        #endregion

        #region custom
        public virtual void setAtts(ObjectAttributes atts)
        {
            // With no colour record (an empty colour) the attributes are left as they are.
            if (SurfaceColour == null)
                return;
            // Switching the colour source to the object makes Rhino display ObjectColor instead of
            // the colour from the layer or material.
            atts.ColorSource = ObjectColorSource.ColorFromObject;
            atts.ObjectColor = SurfaceColour.Colour; 

        }
        #endregion

        /// <summary>
        /// Always asks the base for an expanded node, whatever value expand has.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node,true);
        }
        /// <summary>
        /// Adds the colour record as an unexpanded child node when the lookup returns an entity.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            var att = (Model.Entities[this.SurfaceColourIndex]);
            if (att != null)
                att.RequestRootNode(node, false);
        }
    }
}
