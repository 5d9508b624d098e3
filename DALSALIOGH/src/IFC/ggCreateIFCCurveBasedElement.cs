/*
 * Grasshopper component that builds an IfcPlate from an axis curve, an IfcPlateType and optional
 * element parameters, an OEV vector and planes. SolveInstance runs the base step first. It then
 * reads the host product, the element parameters, the element type and the curve, and stops
 * without output if a required input is missing. Curves shorter than 0.0005 units are skipped. A
 * plate is created only when the type is an IfcPlateType and the curve is linear within the model
 * tolerance; any other case reports an error. The list filled during construction is passed to
 * setData before the element is output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;

using DALSALIO;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCurveBasedElement : ggCreateIFCElementGeneric
    {
        public ggCreateIFCCurveBasedElement()
          : base("Create IFC/IFCCurveBasedElement", "CurEle", "Create IFC curve based element. Symmetric profile cross sections may be used for linear elements.", aba.hvy, "IFC")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(aba.in_geometry, "G", "Geometry that defines the element. Should be linear for ProfileBasedElements.", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC/ElementParams", "EleParam", "Base element parameters, used to construct IfcElement or IfcElementType", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC/IfcElementType", "EleType", "IfcElementType to be associated with the instance", GH_ParamAccess.item);
            pManager.AddLineParameter("Axis", "A", "", GH_ParamAccess.item);
            pManager.AddVectorParameter("OEV", "OEV", "OEV", GH_ParamAccess.item);
            pManager.AddPlaneParameter(aba.in_plane, aba.in_plane, "Local coordinate system reference planes where component i is on Plane[i]. If the list is shorter than number of components, the remaining components are assumed to be on the world XY-plane.", GH_ParamAccess.list);

            // Element parameters, OEV and planes may be left unconnected. Each missing input is
            // handled when it is read below.
            pManager[1].Optional = pManager[4].Optional = pManager[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC/IfcProfileBasedElement", "Element", "IFC/IfcProfileBasedElement", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCProduct host = null;
            if (!DA.GetData<GH_IFCProduct>(0, ref host)) { return; }

            GH_IFCElemParams param = new GH_IFCElemParams();
            // With no parameters connected, the default GH_IFCElemParams is kept and only its guid
            // is filled by getGuid with an empty string. Name, description, tag and object type
            // keep their defaults.
            if(!DA.GetData<GH_IFCElemParams>(1, ref param))
            {
                param.Value.guid = getGuid("");
            }

            GH_IFCElementType eT = null;
            if (!DA.GetData<GH_IFCElementType>(2, ref eT)) { return; }

            GH_Curve gCrv = null;
            if (!DA.GetData<GH_Curve>(3, ref gCrv)) { return; }
            // Working on a duplicate keeps the incoming curve unchanged.
            Curve crv = gCrv.Value.DuplicateCurve();
            // For example, a curve 0.0003 long falls under the 0.0005 threshold, so it produces a
            // warning and no output.
            if (crv.GetLength() < 0.0005)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Curve length < 0.5mm, skipping.");
                return;
            }

            // When input 4 is unconnected, Vector3d.Unset is the value that reaches the IfcPlate
            // constructor.
            GH_Vector gOEV = new GH_Vector(Vector3d.Unset);
            DA.GetData<GH_Vector>(4, ref gOEV);

            List<int> rel = new List<int>();

            List<GH_Plane> lgpl = new List<GH_Plane>();
            List<Plane> ghpl = null;
            // When no planes are supplied, ghpl stays null and null is passed on to IfcPlate.
            if(DA.GetDataList<GH_Plane>(5, lgpl))
            {
                ghpl = new List<Plane>(lgpl.Count);
                for(int i = 0; i < lgpl.Count; i++)
                {
                    // Each plane is rebuilt from its origin and X and Y axes. RhinoCommon's Plane
                    // constructor unitizes these axes and makes them orthogonal.
                    ghpl.Add(new Plane(lgpl[i].Value.Origin, lgpl[i].Value.XAxis, lgpl[i].Value.YAxis));
                }
            }
            var t = eT.Value as IfcElementType;
            var pbT = t as IfcPlateType;
            // Both conditions must hold. A type that is not a plate type, or a curved axis, takes
            // the error branch.
            if (pbT != null && crv.IsLinear(GHConstants.ifcModel.Tolerance))
            {
                // Only the curve's start and end points are used, so a linear polyline becomes a
                // single Line. The cardinal point is fixed at DEFAULT.
                var pb = new IfcPlate(host.Value as IfcProduct, pbT, new Line(crv.PointAtStart, crv.PointAtEnd), gOEV.Value, IfcCardinalPointReference.DEFAULT, ghpl, rel)
                {
                    GlobalId = param.Value.guid,
                    Name = param.Value.name,
                    Description = param.Value.description,
                    Tag = param.Value.tag,
                    ObjectType = param.Value.objectType
                };

                if (pb != null)
                {
                    var ghIfcEle = new GH_IFCBuildingElement(pb);

                    // setData is called only after the IfcPlate constructor has had the rel list
                    // to fill.
                    setData(rel);

                    DA.SetData(0, ghIfcEle);
                }
            }
            else
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Attempt to create non profile based building element by only providing the wall axis.");
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("efff2356-cdc3-489e-8da7-0fd9c9cb0bd6"); }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resources.qgj; }
        }
    }
}
