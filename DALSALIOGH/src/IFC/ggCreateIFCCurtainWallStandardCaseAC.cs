/*
 * Builds an IFC curtain wall whose boundary is a polyline. The product comes from input 0, the
 * curtain wall type from input 2 and the curve from input 3. The curve is converted to a Rhino
 * polyline, wrapped as an IfcPolyline in the product's model, and passed with the product and type
 * to the IfcCurtainWall constructor. Element parameters from input 1 are then copied onto the
 * wall. The result is wrapped as a building element, its collected entity ids go to setData, and
 * the element is emitted.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Component that builds an IfcCurtainWallStandardCase from a curve that must convert to a
    /// polyline.
    /// </summary>
    public class ggCreateIFCCurtainWallStandardCaseAC : ggCreateIFCElementGeneric
    {
        public ggCreateIFCCurtainWallStandardCaseAC()
            : base("Create IFC Curtain Wall Standard Case (AC)", "AddCWSCA", "Create an IfcCurtainWallStandardCase element with planar curve", DALSALIO.Properties.Resources.tab_name, dalsaLio.component_category)
        { }

        public override GH_Exposure Exposure { get => GH_Exposure.tertiary; }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input 0 is registered as a geometry parameter, but SolveInstance reads it as a
            // GH_IFCProduct.
            pManager.AddGeometryParameter("Curve", "Curve", "Rectangle as sketch for curtain wall", GH_ParamAccess.item);
            pManager.AddGenericParameter("Element Parameter (PR)", "ElemParam", "Element parameter from IFC BIM element to connect reference, such as building storey and etc.", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC Curtain Wall (CL)", "iDr", "IFC algorithm warpping BIM element", GH_ParamAccess.item);
            pManager.AddCurveParameter ("Polyline Curve", "Polyline", "Polyline curve", GH_ParamAccess.item);

            // Only the element parameters are optional; the type and polyline curve inputs are
            // required.
            pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Set of product / Geom", "Ext", "Set of product topolgy based on shape / Geom", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCProduct inProduct = null;

            // Without a product on input 0, nothing else is read and nothing is output.
            if (DA.GetData(0, ref inProduct))
            {
                GH_IFCCurtainWallType inIfcType = null;
                if (!DA.GetData(2, ref inIfcType)) { return; }
                GH_IFCElemParams inElemParam = new GH_IFCElemParams();
                // Without connected parameters, only the Guid is set, so the name, description,
                // tag and object type copied below come from the default-constructed wrapper.
                if (!DA.GetData(1, ref inElemParam)) { inElemParam.Value.Guid = getGuid(string.Empty); }

                Grasshopper.Kernel.Types.GH_Curve c = null;
                if (!DA.GetData(3, ref c)) { return; }
                // The IfcPolyline and IfcCurtainWall constructors both receive this one list, so
                // it gathers ids from the boundary and the wall together.
                List<int> entityIds = new List<int>();

                Polyline polyline = new Polyline();
                // TryGetPolyline fails for any curve that is not made of straight segments, and
                // the solve stops with an error.
                if (!c.Value.TryGetPolyline(out polyline)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve is not closed."); return; }
                // The polyline is created in the product's own Model, so the boundary entity and
                // the wall share one model.
                IfcCurtainWall ifc = new IfcCurtainWall((IfcProduct)inProduct.Value, (IfcCurtainWallType)inIfcType.Value, new IfcPolyline(inProduct.Value.Model, polyline, entityIds), entityIds) {
                    GlobalId = inElemParam.Value.GlobalId,
                    Name = inElemParam.Value.Name,
                    Description = inElemParam.Value.Description,
                    ObjectType = inElemParam.Value.InternalObjectType,
                    Tag = inElemParam.Value.Tag
                };
                
                // The else branch reports an error and emits nothing when no element is produced.
                if (ifc != null)
                {
                    GH_IFCBuildingElement obj = new GH_IFCBuildingElement(ifc);
                    // setData receives ids from both constructors and is called before the output
                    // is set.
                    setData(entityIds);
                    DA.SetData(0, obj);
                }
                else { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid brep geometry."); return; }
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this Guid to find the component in saved definitions, so changing
            // it stops existing files from resolving it.
            get { return new Guid("f8aa10e8-8e1b-4c6c-8a6f-1ce8608a24c9"); }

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
