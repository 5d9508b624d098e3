/*
 * Grasshopper component that creates an IfcLightFixture element from a representation item placed
 * in a spatial-structure element. It also accepts an optional name and an optional light fixture
 * type. With both required inputs present, it builds the fixture and passes the collected entity
 * ids to setData. It then hands the wrapped element to the placement's SetSpatialStructureElement
 * and sets it as the single output. Missing representation or placement leaves the output empty.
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
    public class ggCreateIFCLightFixtureElement : ggGuidComp
    {
        public ggCreateIFCLightFixtureElement()
            : base(Subcat.IfcDistributionFlowElements + "Create", "IfcLightFixture",
                  "Create Ifc Light Fixture Element", Tab.Grasshopper, SubTab.IFC + " Extended")
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        /// <summary>
        /// The indices matter: SolveInstance reads 0 as the representation, 1 as the name, 2 as the
        /// placement and 3 as the light fixture type.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int index;
            index = pManager.AddGeometryParameter("Represantation", "Repres", "Product Shape Aspect", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "Creat Name", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Placement", "place", "Local Placement", GH_ParamAccess.item);

            ParamIfcLightFixtureType param = new ParamIfcLightFixtureType();
            pManager.AddParameter(param, "Ifc Light Fixture Type", "LightFixtureType", "Ifc Light Fixture Type", GH_ParamAccess.item);

            // Only the name (index 1) and the type (index 3) may be left unconnected.
            pManager[1].Optional = true;
            pManager[3].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Light Fixture product", "Product", "Light Fixture product", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            //get input data to local variables
            GH_IFCRepresentationItem m_RepItemShape = null;
            // Without a representation item the method returns before reading any other input.
            if (DA.GetData(0, ref m_RepItemShape))
            {
                GH_String m_Name = new GH_String("");
                // An unconnected name leaves the pre-set empty GH_String, giving an empty element
                // name.
                DA.GetData(1, ref m_Name);

                GH_IFCSpatialStructureElement m_PlaceRelTo = null;
                // A missing placement also ends the solve with no output. A placement whose Value
                // is not an IfcProduct makes the cast below throw.
                if (DA.GetData(2, ref m_PlaceRelTo))
                {
                    // Ifc Light Fixture Type.
                    GH_IFCLightFixtureType m_LampType = new GH_IFCLightFixtureType();
                    // Keeps the default GH_IFCLightFixtureType when input 3 has no data.
                    DA.GetData(3, ref m_LampType);

                    // Receives the ids of entities created while the element is built.
                    List<int> entityIds = new List<int>();

                    // The constructor receives entityIds and fills it, which is why the list is
                    // created first.
                    IfcLightFixture m_LightFixture = new IfcLightFixture((IfcProduct)m_PlaceRelTo.Value, null,
                        (IfcRepresentationItem)m_RepItemShape.Value, null, entityIds)
                    {
                        Guid = getGuid(""),
                        Name = m_Name.Value,
                        PredefinedType = m_LampType.Value
                    };

                    GH_IFCElement m_Goo = new GH_IFCElement(m_LightFixture);

                    // Records the ids, then hands the element to the placement before outputting
                    // it.
                    setData(entityIds);
                    m_PlaceRelTo.SetSpatialStructureElement(m_Goo);
                    DA.SetData(0, m_Goo);
                }
            }
        }


        public override Guid ComponentGuid
        {
            // Constant id used by Grasshopper to reload this component from saved files.
            get { return new Guid("3D14A27C-1B18-4E4A-BBE3-1EFBC6F64105"); }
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
