/*
 * Defines an opening element and its standard case, both subtraction features whose STEP form
 * depends on the export schema. The opening type is read and written only for schemas other than
 * IFC2x3, and NOTDEFINED is written as $. Each public constructor also constructs a voids
 * relationship with the host element and does not keep a reference to it. Voids holds fill
 * relationships, which the tree code lists as children, and baking produces no document objects.
 * The standard case builds from a placement and an extruded solid, and under IFC2x3 it falls back
 * to the base keyword.
 */
using System.Collections.Generic;
using  DALSALIO.Forms;

namespace DALSALIO.IFC
{

    public class IfcOpeningElement : IfcFeatureElementSubtraction
    {
        #region "Properties"
        public override string KeyWord {
            get { return OpeningKeyWord; }
        }
        #endregion

        #region "Variables"
        internal IfcOpeningElementTypeEnum OpeningElementType = IfcOpeningElementTypeEnum.NOTDEFINED;
        internal IfcOpeningElementTypeEnum PredefinedType { get { return OpeningElementType; } set { OpeningElementType = value; } }
        /// <summary>
        /// Fill relationships whose elements appear as child nodes in the tree. IfcFillings returns
        /// this same list.
        /// </summary>
        internal List<IfcRelFillsElement> Voids = new List<IfcRelFillsElement>();
        internal List<IfcRelFillsElement> IfcFillings { get { return Voids; } }
        #endregion

        #region "Constructors"
        internal IfcOpeningElement() { }

        /// <summary>
        /// The copy keeps the opening type but starts with a new, empty Voids list.
        /// </summary>
        internal IfcOpeningElement(IfcOpeningElement d) : base((IfcFeatureElementSubtraction)d) { OpeningElementType = d.OpeningElementType; }

        /// <summary>
        /// The relationship is constructed only for its effect, and nothing here keeps a reference
        /// to it. The internal constructors below do not create one.
        /// </summary>
        public IfcOpeningElement(IfcElement host, IfcRepresentationItem rep, IfcOpeningElementTypeEnum type) : base(rep, new List<int>()) { OpeningElementType = type; new IfcRelVoidsElement(host, (IfcFeatureElementSubtraction)this, new List<int>()); }

        internal IfcOpeningElement(IfcRepresentationItem a, IfcOpeningElementTypeEnum b, List<int> c) : base(a, c) { OpeningElementType = b; }

        internal IfcOpeningElement(IfcProduct a, IfcRepresentationItem b, IfcOpeningElementTypeEnum c, List<int> d) : base(a, b, d) { OpeningElementType = c; }
        #endregion
        #region "STEP Functions"

        internal static IfcOpeningElement Parse(string strDef)
        {
            IfcOpeningElement ifc = new IfcOpeningElement();
            int num = 0;
            IfcOpeningElement.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

            return ifc;
        }

        internal static void ParseFields(IfcOpeningElement a, List<string> b, ref int c)
        {
            // The predefined type exists only beyond IFC2x3, and the schema is taken from the
            // global model data rather than this entity's model. "$" reads as NOTDEFINED.
            IfcFeatureElementSubtraction.parseFields(a, b, ref c); if (UtilityIFC.ModelData.ExportFlag != Schema.IFC2x3) a.OpeningElementType = (IfcOpeningElementTypeEnum)System.Enum.Parse(typeof(IfcOpeningElementTypeEnum), b[c++].Replace(".", "").Replace("$", "NOTDEFINED"));
        }

        internal override string STPData()
        {
            // Under any schema other than IFC2x3, type OPENING adds ",.OPENING." and NOTDEFINED
            // adds ",$". IFC2x3 adds nothing.
            return base.STPData() + ((mModel.ExportFlag == Schema.IFC2x3) ? "" : (OpeningElementType == IfcOpeningElementTypeEnum.NOTDEFINED ? ",$" : ",." + OpeningElementType + "."));
        }
        #endregion
        #region "Geometry"

        /// <summary>
        /// Returns an empty list, so baking adds no objects and leaves d unchanged.
        /// </summary>
        internal override List<System.Guid> BakeIntoDocument(double a, Rhino.DocObjects.Layer b, bool c, ref int d) { return new List<System.Guid>(); }
        #endregion

        #region "Tree"
        public override void RequestRootNode(TreeNodeBase node, bool expand) { base.RequestRootNode(node, expand || Voids.Count > 0); }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Each fill relationship adds its Element as a collapsed child node.
            foreach (IfcRelFillsElement ptVoid in Voids)
                ptVoid.Element.RequestRootNode(node, false);
        }
        #endregion

        #region "Data"
        internal static string OpeningKeyWord = "IFCOPENINGELEMENT";
        #endregion
    }

    public class IfcOpeningStandardCase : IfcOpeningElement
    {

        #region "Properties"

        public override string KeyWord
        {
            get
            {
                // Mirrors ParseFields and STPData, which also treat IFC2x3 as the schema without
                // the extra opening type field.
                if (mModel.ExportFlag != Schema.IFC2x3)
                    return OpeningStandardCaseKeyWord;
                else
                    return IfcOpeningElement.OpeningKeyWord;
            }
        }
        #endregion

        #region "Constructors"

        internal IfcOpeningStandardCase() { }

        internal IfcOpeningStandardCase(IfcOpeningStandardCase d) : base((IfcOpeningElement)d) { }

        /// <summary>
        /// Builds through the internal overload with type OPENING, then constructs the voids
        /// relationship with the host.
        /// </summary>
        public IfcOpeningStandardCase(IfcElement host, IfcObjectPlacement placement, IfcExtrudedAreaSolid eas) : this(host.mModel, placement, eas, new List<int>()) { new IfcRelVoidsElement(host, (IfcFeatureElementSubtraction)this, new List<int>()); }

        /// <summary>
        /// A null placement is allowed and skips the attach step. Otherwise the placement is
        /// attached to this product.
        /// </summary>
        internal IfcOpeningStandardCase(STPModelData a, IfcObjectPlacement b, IfcExtrudedAreaSolid c, List<int> d) : base((IfcRepresentationItem)c, IfcOpeningElementTypeEnum.OPENING, d) { if (b != null) b.AttachProduct(this); }
        #endregion
        #region "STEP Functions"

        internal static IfcOpeningStandardCase Parse(string strDef)
        {
            IfcOpeningStandardCase ifc = new IfcOpeningStandardCase();
            int num = 0;
            IfcOpeningStandardCase.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

            return ifc;
        }

        internal static void ParseFields(IfcOpeningStandardCase a, List<string> b, ref int c)
        {
            // The standard case has no fields of its own, so it parses exactly like the opening
            // element.
            IfcOpeningElement.ParseFields(a, b, ref c);
        }
        #endregion

        #region "Data"
        internal static string OpeningStandardCaseKeyWord = "IFCOPENINGSTANDARDCASE";
        #endregion
    }
}
