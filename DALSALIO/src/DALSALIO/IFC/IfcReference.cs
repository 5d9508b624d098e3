/*
 * Models a STEP reference that points into an exchange structure. It holds optional type,
 * attribute and instance names, a list of integer positions, and an optional inner reference
 * stored as an entity index. The constructors and ParseAttributes fill the same fields that
 * STPData writes back, in this order: the three strings, the position list, then the inner
 * reference. The tree view methods expand the node and list the entities those indices name.
 * ReferenceStackNode builds a chain of linked references from a child node up to its root.
 */
using DALSALIO.Forms;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.IO;

namespace DALSALIO.IFC
{
    public class IfcReference : STPEntity, IfcMetricValueSelect, IStepSerializable, IfcInterface
    {
        internal static string KeywordText = "IFCREFERENCE";
        public override string KeyWord { get { return KeywordText; } }
        /// <summary>
        /// "$" means the field is unset, and STPData writes it as the empty STEP marker instead of
        /// a quoted string. The same holds for AttributeId and InstanceName.
        /// </summary>
        internal string TypeId = "$";
        internal string AttributeId = "$";
        internal string InstanceName = "$";
        internal List<int> Positions = new List<int>();
        /// <summary>
        /// Index of the inner reference in ModelContext.Entities. It stays 0 when no inner
        /// reference is given, and the tree view code checks for a value above 0 before using it.
        /// </summary>
        int iReferenceIndex;
        /// <summary>
        /// Looks up the inner reference on each read through ModelContext.Entities and casts it
        /// with "as", so the result is null if the entity at that index is not an IfcReference.
        /// </summary>
        internal IfcReference Target { get { return (ModelContext.Entities[iReferenceIndex] as IfcReference); } }

        internal IfcReference() { }

        /// <summary>
        /// Copies the position values into this object's own list, so adding to one list does not
        /// change the other. The inner reference is shared by index.
        /// </summary>
        internal IfcReference(IfcReference i )
        {
            TypeId = i.TypeId;
            AttributeId = i.AttributeId;
            InstanceName = i.InstanceName;
            Positions.AddRange(i.Positions);
            iReferenceIndex = i.iReferenceIndex;
        }

        //TypeIdentifier	IfcIdentifier [0:1]
        /*Specifies the class name (type identifier) in the exchange structure case being referenced.This allows for specific qualification of the resource being referenced.*/

        //AttributeIdentifier	 IfcIdentifier [0:1]
        /*Selects a specific attribute name (attribute identifier) in an exchange structure case.This allows for specific qualification of the resource being referenced.*/

        //InstanceName	 IfcLabel [0:1]
        /*This defines the instance name of the exchange structure case being referenced.This value must match the instance-name defined on the HEADER section of the ISO 10303-21 Physical File format.*/

        //ListPositions	IfcInteger [1:4]
        /*In an EXPRESS file, this defines the nesting that allows the "pointer" to travel through LIST structures.*/
        public IfcReference(STPModelData m, string typeId, string attributeId, string instanceName, IfcReference inner) : this(m, typeId, attributeId, instanceName, inner, new List<int>()) { }
        /// <summary>
        /// Each string argument that is null or empty leaves the field at "$". Each non-empty one
        /// has every occurrence of the STEP string delimiter removed, so STPData can wrap it again
        /// without doubling the delimiter.
        /// </summary>
        internal IfcReference(STPModelData m, string typeId, string attributeId, string instanceName, IfcReference inner, List<int> generatedBy) : base(m, generatedBy)
        {
            if (!String.IsNullOrEmpty(typeId)) TypeId = typeId.Replace(UtilityIFC.STEPStringCommon, "");
            if (!String.IsNullOrEmpty(attributeId)) AttributeId = attributeId.Replace(UtilityIFC.STEPStringCommon, "");
            if (!String.IsNullOrEmpty(instanceName)) InstanceName = instanceName.Replace(UtilityIFC.STEPStringCommon, "");
            // Stores the inner entity's iPos, so the inner reference must be created before any
            // outer reference that points to it.
            if (inner != null) iReferenceIndex = inner.iPos;
        }

        public IfcReference(STPModelData m, string typeId, string attributeId, string instanceName, int position, IfcReference inner) : this(m, typeId, attributeId, instanceName, position, inner, new List<int>()) { }
        /// <summary>
        /// Runs the main constructor first, then appends the single position. The constructor at 59
        /// does the same with a whole list.
        /// </summary>
        internal IfcReference(STPModelData m, string typeId, string attributeId, string instanceName, int position, IfcReference inner, List<int> generatedBy) : this(m, typeId, attributeId, instanceName, inner, generatedBy)
        {
            Positions.Add(position);
        }

        public IfcReference(STPModelData m, string typeId, string attributeId, string instanceName, List<int> positions, IfcReference inner) : this(m, typeId, attributeId, instanceName, positions, inner, new List<int>()) { }
        internal IfcReference(STPModelData m, string typeId, string attributeId, string instanceName, List<int> positions, IfcReference inner, List<int> generatedBy) : this(m, typeId, attributeId, instanceName, inner, generatedBy)
        {
            Positions.AddRange(positions);
        }

        internal static IfcReference Parse(string strDef)
        {
            IfcReference ifcReference = new IfcReference();
            var ipos = 0;
            IfcReference.ParseAttributes(ifcReference, UtilityIFC.Options.splitSTPParams(strDef), ref ipos);
            return ifcReference;
        }

        /// <summary>
        /// Consumes exactly five fields starting at ipos and advances ipos past them. A caller that
        /// parses further fields after this one relies on that count.
        /// </summary>
        internal static void ParseAttributes(IfcReference c, List<string> arrFields, ref int ipos)
        {
            c.TypeId = arrFields[ipos++].Replace(UtilityIFC.STEPStringCommon, "");
            c.AttributeId = arrFields[ipos++].Replace(UtilityIFC.STEPStringCommon, "");
            c.InstanceName = arrFields[ipos++].Replace(UtilityIFC.STEPStringCommon, "");
            var positions = arrFields[ipos++];
            // A positions field that does not begin with the list-open marker (for example the
            // empty marker) leaves Positions empty.
            if (positions.StartsWith(UtilityIFC.STEPParamListOPEN))
            {
                // Substring drops the first and last character, meaning the list brackets. The
                // inner values are split and converted with int.Parse, which throws on any
                // non-integer item.
                c.Positions = UtilityIFC.Options.splitSTPParams(positions.Substring(1, positions.Length - 2)).ConvertAll(v => int.Parse(v));
            }
            // The last field is the inner reference, read as an entity number.
            c.iReferenceIndex = UtilityIFC.Options.INumberValue(arrFields[ipos++]);
        }
        internal override string STPData()
        {
            var Data = base.STPData() + 
                (this.TypeId == "$" ? UtilityIFC.STEPStringEmpty : (UtilityIFC.STEPStringOpen + this.TypeId + UtilityIFC.STEPStringCommon)) + UtilityIFC.cComma +
                (this.AttributeId == "$" ? UtilityIFC.STEPStringEmpty : (UtilityIFC.STEPStringOpen + this.AttributeId + UtilityIFC.STEPStringCommon)) + UtilityIFC.cComma +
                (this.InstanceName == "$" ? UtilityIFC.STEPStringEmpty : (UtilityIFC.STEPStringOpen + this.InstanceName + UtilityIFC.STEPStringCommon)) + UtilityIFC.cComma;
            // Writes the positions as a bracketed, separated list, so [1, 3] becomes the open
            // marker, 1, the separator, 3, and the close marker. This is the shape ParseAttributes
            // expects back.
            if (Positions.Count > 0)
            {
                Data += UtilityIFC.STEPParamListOPEN + Positions[0];
                for (int i = 1; i < Positions.Count; i++)
                    Data += UtilityIFC.STEPParamListCOMMON + Positions[i];
                Data += UtilityIFC.STEPParamListCLOSE;
            }
            else
            {
                Data += UtilityIFC.STEPStringEmpty;
            }
            // The inner reference is always written, even when iReferenceIndex is 0 because no
            // inner reference was given.
            return Data + UtilityIFC.cComma + UtilityIFC.Options.STPRef(this.iReferenceIndex);
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Forces the node to expand when there are positions or an inner reference, so the
            // children added by RequestNodes are shown.
            base.RequestRootNode(node, expand || Positions.Count > 0 || iReferenceIndex > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Each position value is used directly as an index into ModelContext.Entities.
            foreach (int position in Positions)
                ModelContext.Entities[position].RequestRootNode(node, false);
            if (iReferenceIndex > 0)
                ModelContext.Entities[iReferenceIndex].RequestRootNode(node, false);
        }

        /// <summary>
        /// One level of a nested reference path. Each node keeps its own names and positions plus a
        /// link to its parent level.
        /// </summary>
        internal class ReferenceStackNode
        {
            internal string TypeId = "$";
            internal string AttributeId = "$";
            internal string InstanceName = "$";
            internal List<int> Positions = new List<int>();
            internal ReferenceStackNode Parent = null;
            internal ReferenceStackNode(string i, string n, string d, ReferenceStackNode p)
            {
                TypeId = i;
                AttributeId = n;
                InstanceName = d;
                Parent = p;
            }
            internal ReferenceStackNode(string i, string n, string d, int position, ReferenceStackNode p):this(i, n, d, p)
            {
                Positions.Add(position);
            }
            internal IfcReference Build(STPModelData file, List<int> generatedBy)
            {
                return Build(file, null, generatedBy);
            }
            /// <summary>
            /// Recurses upward. This node's reference is created with clD as its inner reference,
            /// then passed to the parent. For a child B whose parent is A, B is built first with no
            /// inner reference, then A is built with B as its inner reference, and A's reference is
            /// returned.
            /// </summary>
            private IfcReference Build(STPModelData file, IfcReference clD, List<int> generatedBy)
            {
                IfcReference cD = new IfcReference(file, TypeId, AttributeId, InstanceName, Positions, clD, generatedBy);
                if (Parent != null) return Parent.Build(file, cD, generatedBy);
                return cD;
            }
        }
    }
}
