/*
 * Grasshopper component that builds an IfcCurtainWall from an IFC product, a curtain wall type, a
 * profile curve, a panel thickness, a wall thickness and a keep-shape flag, then outputs it
 * wrapped as a GH_IFCBuildingElement. SolveInstance reads the inputs in a fixed order and returns
 * without output as soon as the product, type, panel thickness or profile curve is missing. The
 * profile is duplicated before use and the active document's absolute tolerance goes to the
 * constructor. The entity ids go to setData ahead of the output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCurtainWallStandardCase : ggCreateIFCElementGeneric
    {
        public ggCreateIFCCurtainWallStandardCase()
            : base("Create IFC Curtain Wall Standard Case", "AddCWSC", "Create an IfcCurtainWallStandardCase element", DALSALIO.Properties.Resources.tab_name, dalsaLio.component_category)
        { }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Curve", "Curve", "Rectangle as sketch for curtain wall", GH_ParamAccess.item);
            pManager.AddGenericParameter("Element Parameter (PR)", "ElemParam", "Element parameter from IFC BIM element to connect reference, such as building storey and etc.", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC Curtain Wall (CL)", "iDr", "IFC algorithm warpping BIM element", GH_ParamAccess.item);
            // Thickness and the keep flag have defaults of 0 and false, so they still supply a
            // value when left unconnected.
            pManager.AddNumberParameter("Wall Thickness", "Thk", "Thikcness of the wall based on local direction", GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter("Keep Profile Shape", "Keep", "Keep profile shape", GH_ParamAccess.item, false);

            // Profile curve and panel thickness have no default and are not optional, so
            // SolveInstance stops quietly when either is missing.
            pManager.AddCurveParameter("Profile Curve", "(Opt)", "Profile curve", GH_ParamAccess.item);
            pManager.AddNumberParameter("Panel Thickness", "Pan", "Panel thickness", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Custom Axis", "Axis", "Local coordinate system", GH_ParamAccess.item);
            pManager[1].Optional = pManager[7].Optional = true;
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
                Grasshopper.Kernel.Types.GH_Curve c = null;
                GH_IFCCurtainWallType inIfcType = null;
                if (!DA.GetData(2, ref inIfcType)) { return; }
                // n and keep start with the same values as the parameter defaults, so an empty
                // read leaves them at 0 and false.
                GH_Number n = new GH_Number(0.0);
                GH_Number panel = null;
                DA.GetData(3, ref n);
                GH_Boolean keep = new GH_Boolean(false);
                DA.GetData(4, ref keep);
                if (!DA.GetData(6, ref panel)) { return; }
                GH_IFCElemParams inElemParam = new GH_IFCElemParams();
                bool x = DA.GetData(1, ref inElemParam);
                // Without element parameters the empty wrapper gets a new Guid from getGuid; a
                // connected wrapper keeps its own id.
                if (!x)
                {
                    inElemParam.Value.Guid = getGuid(string.Empty);
                }
                if (!DA.GetData(5, ref c)) { return; }
                List<int> entityIds = new List<int>();
                // The profile is duplicated so the constructor works on a copy rather than on the
                // upstream Grasshopper geometry.
                Curve inCurve = c.Value.DuplicateCurve();
                // The tolerance is read from Rhino's active document, so this line needs a
                // document to be open.
                IfcCurtainWall ifc = new IfcCurtainWall(inProduct.Value, inIfcType.Value, inCurve, panel.Value, n.Value, keep.Value, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, entityIds) {
                    GlobalId = inElemParam.Value.GlobalId,
                    Name = inElemParam.Value.Name,
                    Description = inElemParam.Value.Description,
                    ObjectType = inElemParam.Value.InternalObjectType,
                    Tag = inElemParam.Value.Tag
                };

                if (ifc != null)
                {
                    GH_IFCBuildingElement obj = new GH_IFCBuildingElement(ifc);
                    setData(entityIds);
                    DA.SetData(0, obj);
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("cb11c879-9b1c-4108-a27f-e6ba5ed6b1a8"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // Uses the same icon resource as the non-standard curtain wall component.
                return Properties.Resources.Create_IFC_CurtainWall_SC_A;
            }
        }
    }
}
