/*
 * Base for ports, the connection points of products, linking each port to its owning element or
 * element type and to other ports. How a port is tied to its element depends on the model's export
 * schema. IFC2x3 models use a PortLinkRecord, while later schemas nest the port under the element
 * through an IfcRelNests relation. GetPortElement reads back whichever link the schema uses, and
 * Destruct and RequestNodes follow the port-to-port relations held in StartTie and EndTie.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// AN abstract class indentifying a connection point of a product..
    /// </summary>
    public abstract class IfcPort : IfcProduct
    {
        /// <summary>
        /// Used for IFC2x3-style links; GetPortElement reads the element from it and RequestNodes
        /// shows it.
        /// </summary>
        internal PortLinkRecord PortLinkRecord;
        internal IfcRelConnectsPorts StartTie;
        internal IfcRelConnectsPorts EndTie;

        protected IfcPort() { }
        protected IfcPort(IfcPort q) : base(q) { }
        internal IfcPort(STPModelData repo, List<int> genData) : base(repo, genData) { }

        /// <summary>
        /// This constructor does not store the PortLinkRecord it creates.
        /// </summary>
        internal IfcPort(IfcElement container, List<int> genData) : base(container.Model, genData)
        {
            if (container.Model.ExportFlag == Schema.IFC2x3)
                new PortLinkRecord(this, container, genData);
            else
            {
                // Reuses the element's first nesting relation when one exists, so several ports
                // share one relation instead of each adding its own.
                if (container.Nests.Count != 0)
                    container.Nests[0].AddNested(this);
                else
                {
                    container.Nests.Add(new IfcRelNests(container, this, genData));
                }
            }
        }

        internal IfcPort(IfcElementType e, List<int> genData) : base(e.Model, genData)
        {
            if (e.Nests.Count != 0)
                e.Nests[0].AddNested(this);
            else
                e.Nests.Add(new IfcRelNests(e, this, genData));
        }

        /// <summary>
        /// Unlike the two-argument element constructor, this one always adds a new nesting relation
        /// in non-IFC2x3 models rather than reusing the first.
        /// </summary>
        internal IfcPort(IfcElement container, IfcPort flowDirection, List<int> genData) : base(container.Model, genData)
        {
            if (container.Model.ExportFlag == Schema.IFC2x3)
                new PortLinkRecord(this, container, genData);
            else
                container.Nests.Add(new IfcRelNests(container, this, genData));

            // A null flowDirection creates no port connection. Otherwise a new IfcRelConnectsPorts
            // links this port and flowDirection, and it is not stored here.
            if (flowDirection != null)
            {
                new IfcRelConnectsPorts(this, flowDirection, null, genData);
            }
        }

        protected static void parseFields(IfcPort p, List<string> arrFields, ref int ipos) => IfcProduct.parseFields(p, arrFields, ref ipos);

        public override bool Destruct(bool children)
        {
            // When children is set, the element on each tie is destroyed recursively before the
            // tie itself is destroyed with false. Base cleanup runs last.
            if (StartTie != null)
            {
                if (children && StartTie.Element != null)
                    StartTie.Element.Destruct(true);
                StartTie.Destruct(false);
            }
            if (EndTie != null)
            {
                if (children && EndTie.Element != null)
                    EndTie.Element.Destruct(true);
                EndTie.Destruct(false);
            }

            return base.Destruct(children);
        }

        internal IfcElement GetPortElement()
        {
            // In IFC2x3 the element link is a record, not a nesting relation, so the element is
            // taken from that record.
            if (Model.ExportFlag == Schema.IFC2x3)
                return PortLinkRecord != null ? PortLinkRecord.Element : null;

            if (NestingRelation != null)
                return NestingRelation.RelatingObject as IfcElement;

            return null;
        }

        public IfcMaterialSelect Material { get { return GetMaterialSelect(); } }
        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand) => base.RequestRootNode(node, true);
        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Adds the linked element under this node without expanding it.
            if (PortLinkRecord != null)
                Model.IDDictionary[PortLinkRecord.ElementIndex].RequestRootNode(node, false);
            // Uses RelatedPortIndex unless it is 0, in which case RelatingPortIndex is used. For
            // example, related 0 and relating 57 looks up entry 57.
            if (StartTie != null)
                Model.IDDictionary[(StartTie.RelatedPortIndex == 0 ? StartTie.RelatingPortIndex : StartTie.RelatedPortIndex)].RequestRootNode(node, false);
            if (EndTie != null)
                Model.IDDictionary[(EndTie.RelatedPortIndex == 0 ? EndTie.RelatingPortIndex : EndTie.RelatedPortIndex)].RequestRootNode(node, false);
        }
    }
}
