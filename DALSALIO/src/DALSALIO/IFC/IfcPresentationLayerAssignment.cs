using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DALSALIO.Forms;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.IFC {
    #region IFC_PresentationLayerAssignment
    /*
        ENTITY IfcPresentationLayerAssignment;
        Name : OPTIONAL IfcLabel;
        Description : OPTIONAL IfcText;
        AssignedItems: SET [1:?] OF IfcLayeredItem;
        Identifier : OPTIONAL IfcIdentifier;
    END_ENTITY;
    */

    /*          source http://www.steptools.com/support/stdev_docs/ifc/page11_6.html
                Attribute		Description
                Name			A label that names the presentation layer.
                Description		Additional information about this presentation layer.
                AssignedItems	The model representation items that are assigned to the presentation layer. An IfcRepresentationItem is only allowed to be assigned to one presentation layer at time. IfcPresentationLayerAssignment is referenced by IfcLayeredItem. (NOTE - This was changed from a SET [1:1] to a set [1:?] for IFC2x2.)
                Identifier		A label that uniquely identifies a presentation layer within a model. Identifier can be used to speed the process of finding a presentation layer.
    */

    /// <summary>
    /// IfcPresentationLayerAssignment provides the grouping mechanism for assigning graphical presentations to defined layers. An IfcRepresentationItem shall be assigned to only one IfcPresentationLayerAssignment at a time (see also IfcLayeredItem). Therefore, this entity has an inverse relationship to IfcLayeredItem, which references the list of assigned layers.
    /// </summary>
    /// 
    public class IfcPresentationLayerAssignment : STPEntity {

        /// <summary>
        /// The document layer matched to this assignment. It is set by setlayer.
        /// </summary>
        internal Layer RhinoLayer;

        #region IFC members
        private string m_Name = "$";
        /// <summary>
        /// Get the name of this layer, a label
        /// that names the presentation layer.
        /// </summary>
        public override string Name {
            // "$" is the file's marker for an omitted name. It reads back as an empty string.
            get { return (m_Name != "$") ? UtilityIFC.Options.UnwrapBString(m_Name) : ""; }
            // Setting a null or empty name stores "$", so the name is written as omitted. Quotes
            // are stripped because they delimit strings in the file.
            set { m_Name = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.WrapBString(value.Replace("'", "")); }
        }

        /// <summary>
        /// Gets a copy of all of the ifc objects contained in
        /// this layer as a list. This may be used to work with
        /// all of the objects in this layer using Linq, or other
        /// core .Net utility.
        /// </summary>
        public List<IfcLayeredItem> AssignedItems {
            get {
                // Builds a new list on each call. Indices that do not resolve to a layered item
                // become null entries.
                return this.ItemIndices.ConvertAll(findLayeredItem);
            }
        }

        internal string Description = "$";
        /// <summary>
        /// Entity numbers of the assigned items, which is the form in which they are stored and
        /// written.
        /// </summary>
        internal List<int > ItemIndices = new List<int >();
        internal string Comments = "$";
        #endregion

        public override string KeyWord {
            get { return KeyWordValue; }
        }

        #region ctor

        /// <summary>
        /// Create a new, empty IfcPresentationLayerAssignment.
        /// </summary>
        internal IfcPresentationLayerAssignment() : base()
        {
        }


        /// <summary>
        /// This constructor is simply a way to craft a copy
        /// of the presentation layer assignment.
        /// </summary>
        /// <param name="from">
        /// </param>
        internal IfcPresentationLayerAssignment(IfcPresentationLayerAssignment from ) {
            // The document layer is not copied, so a copy must be bound again with setlayer.
            this.m_Name = from.m_Name;
            this.Description = from.Description;
            // The list is copied so both objects can be edited separately.
            this.ItemIndices = new List<int >(from.ItemIndices.ToArray());
            this.Comments = from.Comments;
        }


        /// <summary>
        /// Create a new IfcPresentationLayerAssignment.
        /// </summary>
        /// <param name="m">
        /// The parse data, such that we can add this
        /// PresentationLayerItem to the parse data.
        /// </param>
        /// <param name="name">
        /// The name that we will call this layer
        /// </param>
        /// <param name="description">
        /// A user defined description, or empty if you don't want to 
        /// provide a description.
        /// </param>
        /// <param name="assigneditems">
        /// The IfcLayeredItem objects assigned to this layer
        /// </param>
        /// <param name="comments">
        /// A user defined identifier, or empty if you don't want to provide
        /// an identifier.
        /// </param>
        /// <param name="holster">
        /// This is a list of the #xxx integers.
        /// </param>
        internal IfcPresentationLayerAssignment(STPModelData m, string name,
                  string description, List<IfcLayeredItem> assigneditems,
                  string comments, List<int> holster)
            : base(m, holster)
            {
            // Follows the same rule as the Name setter: empty becomes "$", otherwise quotes are
            // removed and the value is wrapped.
            this.m_Name = (string.IsNullOrEmpty(name)) ? "$" : UtilityIFC.Options.WrapBString(name.Replace("'", ""));
            if (!string.IsNullOrEmpty(description)) {
                // The description is kept unwrapped. STPData adds the quotes when writing.
                this.Description = description.Replace("'", "");
            }
            if (!string.IsNullOrEmpty(comments)) {
                this.Comments = comments.Replace("'", "");
            }
            // With no items the index list stays empty, and STPData then writes nothing for this
            // layer.
            if (assigneditems == null) {
                return;
            }
            this.ItemIndices = assigneditems.ConvertAll(ind=>ind.Index);
        }
        #endregion
    
        #region Parsing
        /// <summary>
        /// Create an IfcPresentationLayerAssignment
        /// from its stored definition.
        /// </summary>
        /// <param name="str">
        /// </param>
        internal static IfcPresentationLayerAssignment Parse(string str) {
            IfcPresentationLayerAssignment @as = new IfcPresentationLayerAssignment();
            int pos = 0;
            IfcPresentationLayerAssignment.parseString(@as, str, ref pos);
            return @as;
        }
    
        /// <summary>
        /// This parses this instance of the STP entities from
        /// the stp file.
        /// </summary>
        /// <param name="a">
        /// </param>
        /// <param name="str">
        /// </param>
        /// <param name="pos">
        /// </param>
        protected static void parseString(IfcPresentationLayerAssignment a, string str, ref int pos) {
            // Reads name, description, items and identifier in schema order. Subclasses continue
            // reading from pos after these fields.
            a.m_Name = UtilityIFC.Options.ParseAsString(str, ref pos);
            a.Description = UtilityIFC.Options.ParseAsString(str, ref pos);
            a.ItemIndices = UtilityIFC.Options.ParseList(str, ref pos);
            a.Comments = UtilityIFC.Options.ParseAsString(str, ref pos);
        }
        #endregion
        
        #region STP
        /// <summary>
        /// Write this layer assignment to the STP file.
        /// </summary>
        /// <returns>
        /// The string that will be written, or empty when
        /// there is nothing to write.
        /// </returns>
        internal override string STPData() {
            // An empty layer is left out, because the schema requires at least one assigned item.
            if (ItemIndices.Count < 1 || ModelContext.mbSTEP2) {
                return "";
            }
            // The description is quoted here unless it is the "$" marker. The first item is
            // written before the loops.
            string text = (((base.STPData() + ", " + m_Name) + (this.Description == "$" ? ", $" : ", '" + this.Description + "'")) + ", (" + UtilityIFC.Options.FormatRefValue(this.ItemIndices[0]));
            // Lists longer than 100 items are joined with a StringBuilder to avoid repeated string
            // concatenation.
            if (this.ItemIndices.Count > 100)
            {
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 1; i < this.ItemIndices.Count; i++)
                {
                    stringBuilder.Append("," + UtilityIFC.Options.FormatRefValue(this.ItemIndices[i]));
                }
                text += stringBuilder.ToString();
            }
            else
            {
                for (int j = 1; j < this.ItemIndices.Count; j++)
                {
                    text = text + ", " + UtilityIFC.Options.FormatRefValue(this.ItemIndices[j]);
                }
            }
            // The item list is closed before the identifier. Subclasses append their own fields
            // after the returned text.
            return text + (this.Comments == "$" ? "), $" : "), '" + this.Comments + "'");
        }
        #endregion
        #region from others
        internal void AddRepresentation(IfcRepresentation rep) {
            // Stores only the entity number, so the representation must already be numbered.
            ItemIndices.Add(rep.StepId);
        }

        /// <summary>
        /// Registers this layer assignment with each of its assigned items.
        /// </summary>
        internal void RegisterAssignments() {
            // Items that do not resolve come back as null from AssignedItems and are skipped.
            List<IfcLayeredItem> allAssignedItems = this.AssignedItems;
            foreach (IfcLayeredItem current in allAssignedItems) {
                // Gives each item a back-reference to this layer. Calling this twice adds the
                // layer twice.
                if (current != null)
                    current.LayerAssignments.Add(this);
            }
        }
        #endregion
        internal virtual Color DefaultColour() {
            // Color.Empty means there is no preferred colour. Subclasses supply one from their
            // styles.
            return Color.Empty ;
        }
        internal virtual void setlayer( Layer l ) {
	// Finds or creates the document layer by this layer's name under l, using the default colour.
	RhinoLayer = GGRhino.findLayer( Name, l, true, DefaultColour() );
        }
        #region Duplicates
        /// <summary>
        /// Encapsulate the resolution of the value in the 
        /// Item of interest.
        /// </summary>
        /// <param name="item">
        /// </param>
        private IfcLayeredItem findLayeredItem(int item) {
            return ModelContext.m_ParseData[item] as IfcLayeredItem;
        }
        #endregion
        internal static string KeyWordValue = "IFCPRESENTATIONLAYERASSIGNMENT";
    } // class IfcPresentationLayerAssignment
    #endregion
} // namespace DALSALIO.IFC
