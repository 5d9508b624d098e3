/*
 * Grasshopper component that creates an IfcLightFixtureType from a light fixture type value, one
 * representation map, an optional material and text attributes. The type input, the representation
 * map and the name must all be present; otherwise the solve ends without output. The method reads
 * the optional text inputs into strings that default to empty, then builds the type with a
 * single-item RepresentationMaps list. It passes the ids gathered during construction to setData
 * and outputs the result wrapped as a GH_IFCTypeProduct. Unlike the element components, it
 * attaches nothing to a spatial structure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.GUI.Base;
using Grasshopper.GUI;

using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Transform = Rhino.Geometry.Transform;



using DALSALIO.IFC;

using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCLightFixtureType : ggGuidComp
    {
        public ggCreateIFCLightFixtureType()
            : base(Subcat.IfcDistributionFlowElements + "Create", "IfcLightFixtureType",
                  "Create Ifc Light Fixture Type", Tab.Grasshopper, SubTab.IFC + " Extended")
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            ParamIfcLightFixtureType param = new ParamIfcLightFixtureType();
            // A default value is stored in the type parameter, so input 0 yields data even when
            // nothing is wired to it.
            param.PersistentData.Append(new GH_IFCLightFixtureType());
            int index0 = pManager.AddParameter(param, "Ifc Light Fixture Type", "LightFixtureType", "Ifc Light Fixture Type", GH_ParamAccess.item);
            // These are generic parameters, but SolveInstance asks for a GH_IFCRepresentationMap
            // at index 1 and a GH_IFCMaterial at index 2.
            int index1 = pManager.AddGenericParameter("Shape Rep*", "RepMap", "List of Shape Representations.", GH_ParamAccess.item);
            int index2 = pManager.AddGenericParameter("Ifc Material", "Mat", "Ifc Material", GH_ParamAccess.item);
            // The Guid, Description, Tag and Elem ID inputs default to an empty string.
            pManager.AddTextParameter("Guid", "Guid", "Object Guid", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Name", "Name", "Object Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Desc", "Object Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "Tag", "Object Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Elem ID", "ElemId", "Element Id", GH_ParamAccess.item, "");

            // Inputs 2, 3, 5, 6 and 7 are optional. Inputs 0, 1 and 4 (type, representation map
            // and name) must resolve, or nothing is output.
            pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Lamp Type", "LightFixtureType", "Ifc Light Fixture Type", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            //get input data to local variables
            GH_IFCLightFixtureType m_LampType = new GH_IFCLightFixtureType();
            if (DA.GetData(0, ref m_LampType))
            {
                GH_IFCRepresentationMap m_ShapeRepMap = null;
                if (DA.GetData(1, ref m_ShapeRepMap))
                {
                    // Material.
                    GH_IFCMaterial m_ObMaterial = null;
                    IfcMaterial m_Material = null;
                    // MaterialSelect stays null when no material is connected.
                    if (DA.GetData(2, ref m_ObMaterial)) m_Material = (IfcMaterial)m_ObMaterial.Value;


                    string m_GUID = "";
                    string m_Name = "";
                    string m_Description = "";
                    string m_Tag = "";
                    string m_ElementId = "";

                    // A missing Guid input keeps "", which is passed to getGuid below.
                    DA.GetData(3, ref m_GUID);
                    // The name is checked last among the required inputs. For example, with a type
                    // and a map but no name, the method returns with no output.
                    if (DA.GetData(4, ref m_Name))
                    {
                        DA.GetData(5, ref m_Description);
                        DA.GetData(6, ref m_Tag);
                        DA.GetData(7, ref m_ElementId);


                        List<int> entityIds = new List<int>();

                        // Tab.Database is passed as the first constructor argument, together with
                        // the name, the chosen type value and the list that collects entity ids.
                        IfcLightFixtureType m_LightFixtureType = new IfcLightFixtureType(Tab.Database, m_Name, m_LampType.Value, entityIds)
                        {
                            Guid = getGuid(m_GUID),
                            Description = m_Description,

                            Tag = m_Tag,
                            ElementType = m_ElementId,

                            MaterialSelect = m_Material,
                            RepresentationMaps = new List<IfcRepresentationMap> { (IfcRepresentationMap)m_ShapeRepMap.Value },
                        };

                        GH_IFCTypeProduct m_Goo = new GH_IFCTypeProduct(m_LightFixtureType);

                        // Entity ids gathered during construction are recorded before the result
                        // is output.
                        setData(entityIds);
                        DA.SetData(0, m_Goo);
                    }
                }
            }
        }



        public override Guid ComponentGuid
        {
            get { return new Guid("8F534ACF-F11A-4724-9CEE-DB0F031702AF"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qff;
            }
        }
    }
}
