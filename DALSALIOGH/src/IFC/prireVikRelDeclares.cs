/*
 * Adds object definitions to an IFC context's declarations and outputs the first entry of that
 * context's Declares collection. Context and object list are both required; work happens only when
 * both are present.
 */
using System;
using System.Collections.Generic;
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
    public class prireVikRelDeclares : ggGHComp
    {
        public prireVikRelDeclares()
            : base(GGConst.ComponentPrefix + "RelDeclares",  "RD", "IFC RelDeclares", GGConst.Category, GGConst.SubCategoryPrefix + "IFC General")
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
            pManager.AddGenericParameter("Context", "C", "IfcContext", GH_ParamAccess.item);
            pManager.AddGenericParameter("Objects", "O", "Objects to be declared", GH_ParamAccess.list);
            
            pManager[0].Optional = pManager[1].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("NewContext", "NC", "NewContext", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_String m_name = new GH_String("");
                GH_String m_description = new GH_String("");
                if (DA.GetData(0, ref m_name))
                {
                }

                if (DA.GetData(1, ref m_description))
                {
                }
                GH_IFCContext m_context = null;
                if (DA.GetData(2, ref m_context))
                {
                    List<GH_IFCObjectDefinition> m_objects = new List<GH_IFCObjectDefinition>();
                    if (DA.GetDataList(3, m_objects))
                    {
                        // A context input that is not an IfcContext leaves context null. The first
                        // AddDeclared call then throws, and the catch below reports it.
                        IfcContext context = m_context.Value as IfcContext;
                        for (int i = 0; i < m_objects.Count; i++)
                        {
                            // Each item is cast to IfcDefinitionSelect and passed on as it is,
                            // including when the cast gives null.
                            IfcDefinitionSelect def = (m_objects[i].Value as IfcDefinitionSelect);
                            context.AddDeclared(def);
                        }
                        // Only the first entry of Declares is output, however many entries the
                        // context holds.
                        DA.SetData(0, new GH_IFCEntity(context.Declares[0]));
                    }
                }
            }
            catch(Exception ex)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, GGConst.ErrorPrefix + ex.Message + ex.StackTrace);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(GGConst.RelDeclaresGuid); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources._97_1_2_4_3_16x16; }
        }
        /// <summary>
        /// Only base data is cleared, since this component keeps no per-solve records.
        /// </summary>
        public override void ClearData()
        {
            base.ClearData();
        }
    }
}
