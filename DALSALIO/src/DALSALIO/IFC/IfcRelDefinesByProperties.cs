/*
 * Attaches one property set definition to a list of objects. The objects are kept as instance
 * indices, and the property set as a single reference. The constructors and the Add and Remove
 * methods update both sides together: the index list here and each object's IsDefinedBy
 * collection. After parsing, LinkRelations sets the property set's DefinesByProperties
 * back-pointer and adds this relation to each IfcObject's PropertyDefinitions or each IfcContext's
 * definedByProperties. Destruct takes it out of those lists again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Forms;
using Rhino;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    public class IfcRelDefinesByProperties : IfcRelDefines
    {
        internal static string PropertiesKeyword = "IFCRELDEFINESBYPROPERTIES";
        /// <summary>
        /// Keyword name, IFC file identifier.
        /// </summary>
        public override string KeyWord { get { return PropertiesKeyword; } }
        /// <summary>
        /// Objects the property set is assigned to.
        /// </summary>
        public List<IfcObjectDefinition> RelatedObjects
        {
            get { return relatedObjects.ConvertAll<IfcObjectDefinition>(o => Model.Instances[o] as IfcObjectDefinition); }
        }
        /// <summary>
        /// Indices of the objects in Model.Instances. Adding does not check for duplicates, and
        /// List.Remove takes out only the first match.
        /// </summary>
        List<int> relatedObjects = new List<int>();

        int RelatingPropertyDefinitionRef;
        /// <summary>
        /// IfcPropertySetDefinitionSelect.
        /// </summary>
        public IfcPropertySetDefinition RelatingPropertyDefinition { get { return Model.Instances[RelatingPropertyDefinitionRef] as IfcPropertySetDefinition; } }
        internal IfcRelDefinesByProperties()
            : base()
        {
        }
        internal IfcRelDefinesByProperties(IfcRelDefinesByProperties copy)
            : base(copy)
        {
            relatedObjects = new List<int>(copy.relatedObjects.ToArray());
            RelatingPropertyDefinitionRef = copy.RelatingPropertyDefinitionRef;
        }
        /// <summary>
        /// Chains to the private constructor, which sets the default Name and Description before
        /// the property set index is stored.
        /// </summary>
        internal IfcRelDefinesByProperties(IfcPropertySetDefinition relatingPropertyDefinition, List<int> splitEntities)
            : this(relatingPropertyDefinition.Model, splitEntities)
        {
            RelatingPropertyDefinitionRef = relatingPropertyDefinition.Index;
        }

        internal IfcRelDefinesByProperties(IfcObjectDefinitionSelect relatedObject, IfcPropertySetDefinition relatingPropertyDefinition, List<int> splitEntities) 
            : this(new List<IfcObjectDefinitionSelect>() { relatedObject }, relatingPropertyDefinition, splitEntities)
        {
        }

        /// <summary>
        /// Each object's index is appended here, and this relation is added to that object's
        /// IsDefinedBy, keeping both sides in step.
        /// </summary>
        internal IfcRelDefinesByProperties(List<IfcObjectDefinitionSelect> relatedObjects, IfcPropertySetDefinition relatingPropertyDefinition, List<int> splitEntities)
            : this(relatingPropertyDefinition, splitEntities)
        {
            for (int i = 0; i < relatedObjects.Count; i++)
            {
                this.relatedObjects.Add(relatedObjects[i].Index);
                relatedObjects[i].IsDefinedBy.Add(this);
            }
        }

        /// <summary>
        /// Every construction path except Parse and the copy constructor ends up here, so these
        /// relations start with Name "CommonProperties" and the fixed Description.
        /// </summary>
        IfcRelDefinesByProperties(STPModelData model, List<int> splitEntities)
            : base(model, splitEntities)
        {
            Name = "CommonProperties"; Description = "....";
        }

        public override bool Destruct(bool children)
        {
            // Only with children set is the property set itself destructed. Without it, the
            // relation is just detached, which is how repair uses it.
            if (children)
            {
                IfcPropertySetDefinition e =  RelatingPropertyDefinition;
                if (e != null)
                    e.Destruct(children);
            }
            List<IfcObjectDefinition> l = RelatedObjects;
            for (int j = 0; j < l.Count; j++)
            {
                // Objects that are IfcObject lose the relation from PropertyDefinitions,
                // IfcContext objects lose it from definedByProperties, and objects of any other
                // kind are skipped.
                IfcObject o = l[j] as IfcObject;
                if (o != null)
                    o.PropertyDefinitions.Remove(this);
                else
                {
                    IfcContext c = l[j] as IfcContext;
                    if(c!=null)
                        c.definedByProperties.Remove(this);
                }
            }
            return base.Destruct(children);
        }
        internal override String STPData()
        {
            // No record is written when there are no objects, when the property set reference does
            // not resolve, or when the property set itself writes nothing. For example, objects
            // [4, 7] and property set 12 give base + ",(" + W(4) + "," + W(7) + ")," + W(12).
            if (relatedObjects.Count == 0) return "";
            if (RelatingPropertyDefinition == null) return "";
            if (string.IsNullOrEmpty(RelatingPropertyDefinition.STPData())) return "";

            string data = base.STPData() + ",(" + UtilityIFC.Options.WriteEntity(relatedObjects[0]);
            for (int i = 1; i < relatedObjects.Count; i++)
                data += "," + UtilityIFC.Options.WriteEntity(relatedObjects[i]);

            return data + ")," + UtilityIFC.Options.WriteEntity(RelatingPropertyDefinitionRef);
        }
        /// <summary>
        /// Reads straight from the raw line with a moving position instead of a pre-split field
        /// list. The base fields come first, then the object list, then the property set reference.
        /// </summary>
        internal static IfcRelDefinesByProperties Parse(string str)
        {
            IfcRelDefinesByProperties rel = new IfcRelDefinesByProperties();
            int pos = 0;
            IfcRoot.parseString(rel, str, ref pos);
            rel.relatedObjects = UtilityIFC.Options.ParseListRef(str, ref pos);
            rel.RelatingPropertyDefinitionRef = UtilityIFC.Options.ParseRef(str, ref pos);
            return rel;
        }
        internal override void SetRhinoAttr(ObjectAttributes attr)
        {
            base.SetRhinoAttr(attr);
        }
        /// <summary>
        /// Assign and AssignObject below do the same as this method.
        /// </summary>
        internal void AddRelatedObject(IfcObjectDefinitionSelect o)
        {
            relatedObjects.Add(o.Index);
            o.IsDefinedBy.Add(this);
        }
        internal void Assign(IfcObjectDefinitionSelect o) { AddRelatedObject(o); }
        internal void AssignObject(IfcObjectDefinitionSelect o) { AddRelatedObject(o); }
        internal void AddRelatedObjects(List<IfcObjectDefinitionSelect> related)
        {
            for (int i = 0; i < related.Count; i++)
            {
                this.relatedObjects.Add(related[i].Index);
                related[i].IsDefinedBy.Add(this);
            }
        }
        /// <summary>
        /// Removes one index occurrence per object and removes the relation from that object's
        /// IsDefinedBy.
        /// </summary>
        internal void RemoveRelatedObjects(List<IfcObjectDefinitionSelect> related)
        {
            for (int i = 0; i < related.Count; i++)
            {
                this.relatedObjects.Remove(related[i].Index);
                related[i].IsDefinedBy.Remove(this);
            }
        }
        internal void RemoveRelatedObject(IfcObjectDefinitionSelect o)
        {
            relatedObjects.Remove(o.Index);
            o.IsDefinedBy.Remove(this);
        }
        internal override void LinkRelations()
        {
            IfcRelDefinesByProperties rel = this;
            IfcPropertySetDefinition definition = RelatingPropertyDefinition;
            // The property set must resolve here. Its DefinesByProperties is overwritten with this
            // relation.
            definition.DefinesByProperties = rel;

            List<IfcObjectDefinition> l = RelatedObjects;
            // Sorts objects the same way Destruct does, but adds the relation instead of removing
            // it. Repeated calls add repeated entries.
            for (int j = 0; j < l.Count; j++)
            {
                IfcObject o = l[j] as IfcObject;
                if (o != null)
                    o.PropertyDefinitions.Add(this);
                else
                {
                    IfcContext c = l[j] as IfcContext;
                    if(c!=null)
                        c.definedByProperties.Add(this);
                }
            }
        }

        #region Tree
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node opens whenever the caller asks for it or whenever at least one object is
            // attached.
            base.RequestRootNode(node, expand || relatedObjects.Count > 0);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            // Child nodes are added in this order: the base nodes, then each related object, then
            // the property set.
            base.RequestNodes(treeView, node);
            for (int i = 0; i < relatedObjects.Count; i++)
                Model.Instances[relatedObjects[i]].RequestRootNode(node, false);
            Model.Instances[RelatingPropertyDefinitionRef].RequestRootNode(node, false);
        }
        #endregion
        internal override void repair()
        {
            IfcPropertySetDefinition property = RelatingPropertyDefinition;
            // When the property set's ToString is empty, the relation detaches itself from its
            // objects with Destruct(false) and leaves the property set as it is. Base repair runs
            // in either case.
            if (string.IsNullOrEmpty(property.ToString()))
            {
                Destruct(false);
            }
            base.repair();
        }
    }
}
