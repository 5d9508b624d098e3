/*
 * Grasshopper component that builds an IfcOutlet element from a representation item placed in a
 * spatial-structure element. Its optional inputs are a name and an outlet type. Once both required
 * inputs are read, it constructs the outlet, records the entity ids gathered during construction
 * through setData, and passes the wrapped element to the placement's SetSpatialStructureElement.
 * It then outputs that wrapped element. Nothing is output when the representation or the placement
 * is missing.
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
    public class ggCreateIFCOutletElement : ggGuidComp
    {
        public ggCreateIFCOutletElement()
            : base(Subcat.IfcDistributionFlowElements + "Create", "IfcOutlet",
                  "Create Ifc Outlet Plug Element", Tab.Grasshopper, SubTab.IFC + " Extended")
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }

        /// <summary>
        /// Input positions are fixed by SolveInstance: 0 representation, 1 name, 2 placement, 3
        /// outlet type.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int index;
            index = pManager.AddGeometryParameter("Represantation", "Repres", "Product Shape Aspect", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "Creat Name", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Placement", "place", "Local Placement", GH_ParamAccess.item);

            ParamIfcOutletType param = new ParamIfcOutletType();
            pManager.AddParameter(param, "Ifc Outlet Type", "OutletType", "Ifc Outlet Type", GH_ParamAccess.item);

            // The name and the outlet type may be left empty, while the representation and the
            // placement are required.
            pManager[1].Optional = true;
            pManager[3].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Outlet product", "Product", "Outlet product", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            //get input data to local variables
            GH_IFCRepresentationItem m_RepItemShape = null;
            if (DA.GetData(0, ref m_RepItemShape))
            {
                GH_String m_Name = new GH_String("");
                // An unconnected name keeps the empty GH_String, so the outlet's name becomes "".
                DA.GetData(1, ref m_Name);

                GH_IFCSpatialStructureElement m_PlaceRelTo = null;
                // Only a placement that is read successfully continues the solve. Its Value must
                // cast to IfcProduct, or the cast throws.
                if (DA.GetData(2, ref m_PlaceRelTo))
                {
                    // Ifc Outlet Type.
                    GH_IFCOutletType m_OutletType = new GH_IFCOutletType();
                    // The default GH_IFCOutletType value is used when input 3 has no data.
                    DA.GetData(3, ref m_OutletType);

                    // Collects the ids of entities created by the element constructor.
                    List<int> entityIds = new List<int>();

                    // Unlike the lamp and light fixture constructors, this one takes four
                    // arguments, with no second null after the representation item.
                    IfcOutlet m_Outlet = new IfcOutlet((IfcProduct)m_PlaceRelTo.Value, null,
                        (IfcRepresentationItem)m_RepItemShape.Value, entityIds)
                    {
                        Guid = getGuid(""),
                        Name = m_Name.Value,
                        PredefinedType = m_OutletType.Value
                    };

                    GH_IFCElement m_Goo = new GH_IFCElement(m_Outlet);

                    // setData is called after construction so that entityIds already holds the
                    // ids. The element is then handed to the placement and output.
                    setData(entityIds);
                    m_PlaceRelTo.SetSpatialStructureElement(m_Goo);
                    DA.SetData(0, m_Goo);
                }
            }
        }



        public override Guid ComponentGuid
        {
            // Saved definitions find this component by this id, so it must not change.
            get { return new Guid("5E54E22F-9D25-44D9-9149-8BE5D5852066"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qft;
            }
        }
    }
}
