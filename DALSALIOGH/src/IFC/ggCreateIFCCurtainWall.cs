/*
 * Grasshopper component that wraps an incoming IFC product into an IfcCurtainWall element and
 * outputs it as a GH_IFCElement. SolveInstance first reads the product, then the optional element
 * parameters and the optional curtain wall type. It builds the wall with the identity fields from
 * those parameters, passes the entity id list to setData and sets the single output. Nothing is
 * produced when the first input has no data.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCurtainWall : ggCreateIFCElementGeneric
    {
        public ggCreateIFCCurtainWall()
            : base("Create IFC Curtain Wall", "IFCCurtainWall", "Create an IfcCurtainWall element", DALSALIO.Properties.Resources.tab_name, dalsaLio.component_category)
        { }

        /// <summary>
        /// Tertiary exposure places the component in the third group of its toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure { get => GH_Exposure.tertiary; }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Closed Curve / Brep", "Curve", "Closed curve / Brep as a sketch for curtain wall", GH_ParamAccess.item);
            pManager.AddGenericParameter("Element Parameter (PR)", "ElemParam", "Element parameter from IFC BIM element to connect reference, such as building storey and etc.", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC Curtain Wall (CL)", "iDr", "IFC algorithm warpping BIM element", GH_ParamAccess.item);

            // Only the element parameters and the type may be left unconnected. The product input
            // stays required, so a missing product skips the whole solve.
            pManager[1].Optional = pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Set of product / Geom", "Ext", "Set of product topolgy based on shape / Geom", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCProduct inProduct = null;

            if (DA.GetData(0, ref inProduct))
            {
                GH_IFCElemParams inElemParam = new GH_IFCElemParams();
                bool x = DA.GetData(1, ref inElemParam);
                // A fresh GlobalId is assigned when no element parameters arrive or when they
                // carry an empty GlobalId, so the wall then takes its id from getGuid.
                if (!x || string.IsNullOrEmpty (inElemParam.Value.GlobalId))
                {
                    inElemParam = inElemParam.WithGuid(getGuid(string.Empty));
                }
                GH_IFCCurtainWallType inIfcType = null;
                DA.GetData(2, ref inIfcType);

                List<int> entityIds = new List<int>();
                // A missing type input and a type wrapper holding a null value both pass a null
                // type to the constructor; the third constructor argument is null in every case
                // here.
                GH_IFCElement ifc = new GH_IFCElement (new IfcCurtainWall((IfcProduct)inProduct.Value, !(inIfcType == null || inIfcType.Value == null) ? (IfcCurtainWallType)inIfcType.Value : null, null, entityIds)
                {
                    GlobalId = inElemParam.Value.GlobalId,
                    Name = inElemParam.Value.Name,
                    Description = inElemParam.Value.Description,
                    ObjectType = inElemParam.Value.InternalObjectType,
                    Tag = inElemParam.Value.Tag
                });

                // The id list handed to the constructor is passed to setData before the output is
                // set.
                setData(entityIds);
                DA.SetData(0, ifc);
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this fixed identifier to match saved definitions to the component,
            // so changing it would stop existing files from finding it.
            get { return new Guid("9982bfc3-c1d2-4591-80c7-5713f5011601"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Create_IFC_CurtainWall_SC_A;
            }
        }
    }
}
