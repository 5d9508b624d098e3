/*
 * Creates an IfcRelNests that nests a list of child object definitions under a parent object
 * definition, with the optional name and description. The solve refuses to build the relation if
 * any child already has a Decomposes value. In that case it reports the child and outputs nothing.
 * No state is kept between solves.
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
    public class prireVikRelNests : ggGHComp
    {
        public prireVikRelNests()
            : base(GGConst.ComponentPrefix + "RelNests",  "RN", "IFC RelNests", GGConst.Category, GGConst.SubCategoryPrefix + "IFC General")
        {
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "D", "Description", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("RelatingObject", "RO", "Relating Parent Object", GH_ParamAccess.item);
            pManager.AddGenericParameter("ChildElements", "C", "Child Elements", GH_ParamAccess.list);
            
            pManager[0].Optional = pManager[1].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("RelNests Rel.", "IFCRN", "Nests Relationship IFC entities", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_String m_name = new GH_String("");
                GH_String m_description = new GH_String("");
                if (DA.GetData(0, ref m_name))
                { }

                if (DA.GetData(1, ref m_description))
                { }

                // The parent is required; without it no relation is built.
                GH_IFCObjectDefinition m_parent = null;
                if (DA.GetData(2, ref m_parent))
                {
                    List<GH_IFCObjectDefinition> m_children = new List<GH_IFCObjectDefinition>();
                    if (DA.GetDataList(3, m_children))
                    {
                        // The relation receives an empty index list.
                        List<int> ids = new List<int>();
                        List<IfcObjectDefinition> ChildrenObjects = new List<IfcObjectDefinition>(m_children.Count);
                        for (int i = 0; i < m_children.Count; i++)
                        {
                            // A child that is not an IfcObjectDefinition becomes null here.
                            // Reading Decomposes then throws, and the catch reports it.
                            IfcObjectDefinition obj = m_children[i].Value as IfcObjectDefinition;
                            // The check stops at the first child that already has a Decomposes
                            // value. The error names that child and the method returns, so no
                            // relation is output even if the remaining children would pass.
                            if (obj.Decomposes != null)
                            {
                                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, GGConst.DecomposedWarningPrefix + obj.ToString() + GGConst.DecomposedWarningSuffix);
                                return;
                            }
                            ChildrenObjects.Add(obj);
                        }
                        // Name and Description come from the text inputs and are empty strings
                        // when those are absent. The parent is cast to IfcObjectDefinition before
                        // it is passed in.
                        DA.SetData(0, new GH_IFCEntity (new IfcRelNests(m_parent.Value as IfcObjectDefinition, ChildrenObjects, ids) { Name = m_name.Value, Description = m_description.Value } ));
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
            get { return new Guid(GGConst.RelNestsGuid); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources._97_1_2_4_3_16x16; }
        }
        public override void ClearData()
        {
            base.ClearData();
        }
    }
}
