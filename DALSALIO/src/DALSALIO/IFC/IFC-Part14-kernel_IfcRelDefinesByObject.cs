using System;
using System.Collections.Generic;
using Rhino;
using Rhino.DocObjects;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    /// <summary>
    /// The IfcRelDefines defines when object occurrences have the same shape and dimensions. With its abstract subclasses IfcRelDefinesByType and IfcRelDefinesByProperties this relationship is used for statements of occurrence descriptions.
    /// </summary>
    public abstract class IfcRelDefines : IfcRelationship
    {
        /// <summary>
        /// Abstract base for the defines relationships; it adds no fields beyond IfcRelationship.
        /// </summary>
        protected IfcRelDefines()
        {

        }

        protected IfcRelDefines(IfcRelDefines i)
            : base(i) { }

        protected IfcRelDefines(STPModelData m, List<int> genData)
            : base(m, genData) { }

        // Copies what the relation defines onto a Rhino object's attributes; by default nothing.
        internal virtual void SetRhinoAttr(ObjectAttributes attr) { }

        protected static void parseFields(IfcRelDefines r, List<string> arrFields, ref int ipos)
        {
            IfcRelationship.parseFields(r, arrFields, ref ipos);
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to show a preview.
        /// </summary>
        internal virtual void LinePreview(ObjectAttributes atts)
        {

        }
    }

    /// <summary>
    /// The IfcRelDefinesByObject defines when object occurrences have the same shape and dimensions. This type of defining an occurrence is used for parametric libraries with their parameters defined by Ifcpropertydefinition. This object is similar to an Ifctypeobject.
    /// </summary>
    public class IfcRelDefinesByObject : IfcRelDefines
    {
        internal static string EntityKeyword = ResourceStrings.LookupString(19779);

        /// <summary>
        /// Gets the keyword.
        /// </summary>
        public override string KeyWord
        {
            get { return EntityKeyword; }
        }

        /// <summary>
        /// Instance index of the defining object; 0 or below means unset, and LinkInverses then
        /// skips it.
        /// </summary>
        internal int RelatingObjectId;

        /// <summary>
        /// A optional list of IfcObjects which are defined by a common IfcTypeObject; i.e. objects that share a common shape representation.
        /// </summary>
        internal List<int> ObjectIds = new List<int>();
        internal IfcRelDefinesByObject()
        {

        }

        internal IfcRelDefinesByObject(IfcRelDefinesByObject relDefinesByObject)
            : base(relDefinesByObject)
        {
            ObjectIds = new List<int>(relDefinesByObject.ObjectIds.ToArray());
            RelatingObjectId = relDefinesByObject.RelatingObjectId;
        }

        /// <summary>
        /// Makes this the DefinedByObject of the given object; ObjectIds starts empty.
        /// </summary>
        internal IfcRelDefinesByObject(IfcObject o, List<int> genData)
            : base(o.Model, genData)
        {
            RelatingObjectId = o.Index;
            o.DefinedByObject = this;
        }

        /// <summary>
        /// Field order is the inherited fields, then the object list, then the defining object.
        /// With no objects nothing is written.
        /// </summary>
        internal override string STPData()
        {
            if (ObjectIds.Count == 0) return "";

            string outstr = base.STPData() + ",(" + UtilityIFC.Options.STEPString(ObjectIds[0]);

            for (int i = 1; i < ObjectIds.Count; i++)
            {
                outstr += "," + UtilityIFC.Options.STEPString(ObjectIds[i]);
            }

            return outstr + ResourceStrings.LookupString(3962) + UtilityIFC.Options.STEPString(RelatingObjectId);
        }
        
        internal static void ParseFields(IfcRelDefinesByObject r, List<string> arrFields, ref int ipos)
        {
            IfcRelDefines.parseFields(r, arrFields, ref ipos);

            // The read order is the list first, then the defining object, matching STPData.
            r.ObjectIds = UtilityIFC.Options.ParseList(arrFields[ipos++]);
            r.RelatingObjectId = UtilityIFC.Options.ParseTarget(arrFields[ipos++]);
        }

        internal static IfcRelDefinesByObject Parse(string strDef)
        {

            IfcRelDefinesByObject iifcRelDefinesByObject = new IfcRelDefinesByObject();
            int ipos = 0;
            ParseFields(iifcRelDefinesByObject, UtilityIFC.Options.ParseFields(strDef), ref ipos);

            return iifcRelDefinesByObject;
        }

        /// <summary>
        /// The defining object gets DefinedByObject, while each listed object has this added to
        /// DefinedByObjects. Indices that are not IfcObject are skipped.
        /// </summary>
        internal override void LinkInverses()
        {
            //relating object to this relationship
            if (RelatingObjectId > 0)
            {
                IfcObject relating = Model.Instances[RelatingObjectId] as IfcObject;
                if (relating != null) relating.DefinedByObject = this;
            }

            for (int i = 0; i < ObjectIds.Count; i++)
            {
                IfcObject instance = Model.Instances[ObjectIds[i]] as IfcObject;
                if (instance != null) instance.DefinedByObjects.Add(this);
            }
        }

        internal void AddObject(IfcObject ifcObject)
        {
            ObjectIds.Add(ifcObject.Index);
            ifcObject.DefinedByObjects.Add(this);
        }

        internal IfcObject GetRelatingObject()
        {
            return Model.Instances[RelatingObjectId] as IfcObject;
        }

        /// <summary>
        /// An index that is not an IfcObject comes back as a null entry.
        /// </summary>
        internal List<IfcObject> GetRelatedObjects()
        {
            return ObjectIds.ConvertAll<IfcObject>(GetModelObject);
        }


        /// <summary>
        /// Always passes true for expand and ignores the caller's value.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, true);
        }

        /// <summary>
        /// The listed objects go under the node first, and the defining object is added last.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);

            for (int i = 0; i < ObjectIds.Count; i++)
                Model.Instances[ObjectIds[i]].RequestRootNode(node, false);

            Model.Instances[RelatingObjectId].RequestRootNode(node, false);

        }

        private IfcObject GetModelObject(int intIndex)
        {
            return Model.Instances[intIndex] as IfcObject;
        }
    }
}
