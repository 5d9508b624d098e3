/*
 * Abstract base for material usage definitions: it exposes the material, gives the model through
 * IfcMaterialSelect, and keeps the IfcRelAssociatesMaterial relations that link it to objects.
 */
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Collections;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public abstract class IfcMaterialUsageDefinition : STPEntity, IfcMaterialSelect, IfcInterface
    {
        internal List<IfcRelAssociatesMaterial> Associations = new List<IfcRelAssociatesMaterial>();
        /// <summary>
        /// Reading this on an empty list creates a relation first; setting it appends rather than
        /// replacing.
        /// </summary>
        public IfcRelAssociatesMaterial Associates
        {
            get
            {
                if (Associations.Count == 0)
                {
                    List<int> genData = new List<int>();
                    Associations.Add(new IfcRelAssociatesMaterial(this, genData));
                }
                return Associations[0];
            }
            set
            {
                Associations.Add(value);
            }
        }

        STPModelData IfcMaterialSelect.Model
        {
            get { return model; }
        }

        public abstract IfcMaterial Material { get; }

        protected IfcMaterialUsageDefinition() : base() { }
        protected IfcMaterialUsageDefinition(IfcMaterialUsageDefinition other) { }
        /// <summary>
        /// The relation created here is not added to Associations.
        /// </summary>
        protected IfcMaterialUsageDefinition(STPModelData m, List<int> genData) : base(m, genData)
        {
            new IfcRelAssociatesMaterial(this, genData);
        }

        protected static void parseFields(IfcMaterialUsageDefinition m, List<string> arrFields, ref int ipos)
        {
        }
        /// <summary>
        /// Defaults to the entity id.
        /// </summary>
        internal virtual int EntityIndex
        {
            get
            {
                return id;
            }
        }
    }
}
