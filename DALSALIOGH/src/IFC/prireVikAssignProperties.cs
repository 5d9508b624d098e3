/*
 * Links an IFC property set definition to objects and type objects, then outputs the set's
 * IfcRelDefinesByProperties relation. Each solve sorts its inputs into type objects, attached
 * through AddTypeObject, and other object definitions, added to the relation. It records the set
 * together with both lists. ClearData walks these records to remove every link made since the last
 * clear, so links do not pile up across recomputes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System.Drawing;
using Rhino.Geometry;
using DALSALIO.DALSALIORhino;
using DALSALIO;
using Grasshopper.GUI;

namespace DALSALIO.GH.IFC
{
    public class prireVikAssignProperties : ggGHComp
    {
        /// <summary>
        /// Parallel records of each solve: entry i of all three lists belongs to the same solve,
        /// and ClearData relies on the lists having equal length.
        /// </summary>
        internal List<IfcPropertySetDefinition> m_propSetDef = new List<IfcPropertySetDefinition>();
        internal List<List<IfcObjectDefinitionSelect>> m_objectsLists = new List<List<IfcObjectDefinitionSelect>>();
        internal List<List<IfcTypeObject>> m_types = new List<List<IfcTypeObject>>();
        public prireVikAssignProperties()
            : base(GGConst.ComponentPrefix + "Properties", "Properties", "IFC Property Sets Aggregation", GGConst.Category, GGConst.SubCategoryPrefix + "IFC General")
        {
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("PropertySet", "PSet", "IfcPropertySetDefinition or IfcSimpleProperty",
                GH_ParamAccess.item);
            pManager.AddGenericParameter("Objects", "O", "Objects containing the property sets might be IfcObjectDefinitionSelect or IfcTypeObject",
                GH_ParamAccess.list);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Property Relation", "RELpset", "IfcRelDefinesByProperties", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_IFCPropertySet m_pset = null;
                IfcPropertySetDefinition pdef = null;
                if (DA.GetData(0, ref m_pset))
                {
                    // A set that is not an IfcPropertySetDefinition gives null here. That is
                    // reported only after the object list has been read.
                    pdef = m_pset.Value as IfcPropertySetDefinition;

                    List<GH_IFCObjectDefinition> m_objs = new List<GH_IFCObjectDefinition>();
                    if (DA.GetDataList(1, m_objs))
                    {
                        if (pdef == null)
                        {
                            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, GGConst.MissingPropertySetWarning);
                            return;
                        }

                        List<IfcObjectDefinitionSelect> objs = new List<IfcObjectDefinitionSelect>(m_objs.Count);
                        List<IfcTypeObject> types = new List<IfcTypeObject>(m_objs.Count);

                        for (int i = 0; i < m_objs.Count; i++)
                        {
                            // Type objects are linked through AddTypeObject, not through the
                            // relation; an input matching both casts counts only as a type.
                            IfcTypeObject type = m_objs[i].Value as IfcTypeObject;
                            if ((type) != null)
                            {
                                pdef.AddTypeObject(type);
                                types.Add(type);
                            }
                            else
                            {
                                // Inputs that are neither a type object nor an
                                // IfcObjectDefinitionSelect are dropped without a message.
                                IfcObjectDefinitionSelect single = m_objs[i].Value as IfcObjectDefinitionSelect;
                                if (single != null)
                                {
                                    objs.Add(single);
                                }
                            }
                        }
                        // The relation is extended only when at least one plain object was found.
                        if (objs.Count > 0)
                        {
                            pdef.RelationaDefines.AddRelatedObjects(objs);
                        }

                        // The set is recorded even when both lists are empty, which keeps the
                        // three lists aligned. ClearData skips the removal for empty lists.
                        m_propSetDef.Add(pdef);

                        m_objectsLists.Add(objs);
                        m_types.Add(types);

                        // The output is the set's RelationaDefines relation, not the set itself.
                        DA.SetData(0, new GH_IFCEntity(pdef.RelationaDefines));
                    }
                }
            }
            catch (Exception ex)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, GGConst.ErrorPrefix + ex.Message + ex.StackTrace);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(GGConst.AssignPropertiesGuid); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources._97_1_2_4_3_16x16; }
        }
        /// <summary>
        /// The base data is cleared first, then each recorded solve is undone. Plain objects are
        /// removed from their set's relation and type objects from the set. Finally the records are
        /// emptied so the next solution starts fresh.
        /// </summary>
        public override void ClearData()
        {
            base.ClearData();

            for (int i = 0; i < m_propSetDef.Count; i++)
            {
                int count = m_objectsLists[i].Count;
                if (count > 0)
                {
                    IfcRelDefinesByProperties rel = m_propSetDef[i].RelationaDefines;
                    List<IfcObjectDefinitionSelect> newObj = m_objectsLists[i];

                    rel.RemoveRelatedObjects(newObj);
                }

                if (m_types[i].Count > 0)
                {
                    m_propSetDef[i].RemoveTypeObjects(m_types[i]);
                }
            }
            m_propSetDef.Clear();
            m_objectsLists.Clear();
            m_types.Clear();
        }
    }
}
