/*
 * Grasshopper component that builds an IfcLamp element from a representation item, a
 * spatial-structure placement, an optional name and an optional lamp type. When both the
 * representation and the placement are present, it constructs the lamp and records the entity ids
 * gathered during construction through setData. It then passes the wrapped element to the
 * placement's SetSpatialStructureElement and outputs it. If either required input is missing, the
 * component produces no output.
 */
using System;
using System.Collections.Generic;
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
    public class ggCreateIFCLampElement : ggGuidComp
    {
        public ggCreateIFCLampElement()
            : base(Subcat.IfcDistributionFlowElements + "Create", "IfcLamp",
                  "Create Ifc Lamp Element", Tab.Grasshopper, SubTab.IFC + " Extended")
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }

        /// <summary>
        /// SolveInstance reads the inputs by position: 0 representation, 1 name, 2 placement, 3
        /// lamp type. Reordering these lines would change what each index reads.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int index;
            index = pManager.AddGeometryParameter("Represantation", "Repres", "Product Shape Aspect", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "Creat Name", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Placement", "place", "Local Placement", GH_ParamAccess.item);

            ParamIfcLampType param = new ParamIfcLampType();
            pManager.AddParameter(param, "Ifc Lamp Type", "LampType", "Ifc Lamp Type", GH_ParamAccess.item);

            // Name and lamp type are optional. Representation and placement are required, and
            // without them nothing is output.
            pManager[1].Optional = true;
            pManager[3].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Lamp product", "Product", "Lamp product", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            //get input data to local variables
            GH_IFCRepresentationItem m_RepItemShape = null;
            if (DA.GetData(0, ref m_RepItemShape))
            {
                GH_String m_Name = new GH_String("");
                // When no name is connected, the empty GH_String remains, so the lamp's name is an
                // empty string.
                DA.GetData(1, ref m_Name);

                GH_IFCSpatialStructureElement m_PlaceRelTo = null;
                // The placement must be a GH_IFCSpatialStructureElement. The cast of its Value to
                // IfcProduct throws if it holds something else.
                if (DA.GetData(2, ref m_PlaceRelTo))
                {
                    // Ifc Lamp Type.
                    GH_IFCLampType m_LampType = new GH_IFCLampType();
                    // If no type is supplied, the default-constructed GH_IFCLampType supplies the
                    // predefined type.
                    DA.GetData(3, ref m_LampType);

                    // Collects the ids of entities created while the element is built; they are recorded by
                    // setData.
                    List<int> entityIds = new List<int>();

                    IfcLamp m_PureLamp = new IfcLamp((IfcProduct)m_PlaceRelTo.Value, null,
                        (IfcRepresentationItem)m_RepItemShape.Value, null, entityIds)
                    {
                        Guid = getGuid(""),
                        Name = m_Name.Value,
                        PredefinedType = m_LampType.Value
                    };

                    GH_IFCElement m_Goo = new GH_IFCElement(m_PureLamp);

                    // setData runs after the constructor, so it receives the ids the constructor
                    // added to entityIds.
                    setData(entityIds);
                    // Passes the new element to the placement object's SetSpatialStructureElement
                    // before the element is output.
                    m_PlaceRelTo.SetSpatialStructureElement(m_Goo);
                    DA.SetData(0, m_Goo);
                }
            }
        }


        public override Guid ComponentGuid
        {
            // Fixed id by which saved definitions locate this component.
            get { return new Guid("DC79AA71-DFFE-40F1-B63C-F47B70716F60"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qeq;
            }
        }
    }
}
