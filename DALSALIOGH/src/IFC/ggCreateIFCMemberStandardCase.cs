/*
 * Grasshopper component that turns an IFC product, a member type and an axis curve into an IFC
 * member and outputs it as a GH_IFCBuildingElement. SolveInstance reads the product, element
 * parameters, type and curve. A polyline whose inner vertices all lie on its start-to-end line is
 * collapsed into a single LineCurve, and any other polyline is rejected. It then reads the
 * optional extrusion vector, cardinal point reference and placement planes and picks a constructor
 * by curve shape: a Line or an Arc gives an IfcMemberStandardCase, any other curve gives an
 * IfcMember built with the document tolerance. Each branch passes the entity ids to setData before
 * setting the output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMemberStandardCase : ggCreateIFCElementGeneric
    {
        public ggCreateIFCMemberStandardCase()
            : base("Create IFC Member Standard Case", "AddMSC", "Create an IfcMemberStandardCase element", DALSALIO.Properties.Resources.tab_name, dalsaLio.component_category)
        { }

        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Curve", "Curve", "Axis curve representation", GH_ParamAccess.item);
            pManager.AddGenericParameter("Element Parameter (PR)", "ElemParam", "Element parameter from IFC BIM element to connect reference, such as building storey and etc.", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC Curtain Wall (CL)", "iDr", "IFC algorithm warpping BIM element", GH_ParamAccess.item);
            pManager.AddCurveParameter("Edge", "ProfileDef", "Profile definition for model representation that the repree", GH_ParamAccess.item);
            pManager.AddVectorParameter("Extruded Axis", "Axis", "Extruded axis direction as profile representation", GH_ParamAccess.item);// extruded axis direction
            // The cardinal point parameter is seeded with a default GH_IFCCardinalPointReference
            // as persistent data, so it supplies a value even when nothing is wired in.
            ParamIfcCardinalPointReference param_Ref = new ParamIfcCardinalPointReference();
            param_Ref.PersistentData.Append(new GH_IFCCardinalPointReference());
            pManager.AddParameter(param_Ref, "Cardinal Point Reference", "CPR", "Cardinal Point Reference", GH_ParamAccess.item);
            // Planes are read as a list; when connected they become the placement axes, otherwise
            // outAxis stays null.
            pManager.AddPlaneParameter("Axis", "Axis", "Local placement", GH_ParamAccess.list);

            // Element parameters, extrusion vector and planes are optional. The product, type and
            // curve inputs are required, and each one stops the solve when absent.
            pManager[1].Optional = pManager[4].Optional = pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Member", "Member", "Member", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCProduct inProduct = null;

            if (DA.GetData(0, ref inProduct))
            {
                GH_IFCElemParams inElemParam = new GH_IFCElemParams();
                bool x = DA.GetData(1, ref inElemParam);
                if (!x)
                {
                    inElemParam.Value.Guid = getGuid(string.Empty);
                }
                GH_IFCMemberType inIfcType = null;
                if (!DA.GetData(2, ref inIfcType)) { return; }
                GH_Curve c = null;
                if (!DA.GetData(3, ref c)) { return; }
                // The cast yields null for any curve that is not a PolylineCurve, so only
                // polylines go through the linearity test below.
                PolylineCurve polyCrv = c.Value as PolylineCurve;
                if (null != polyCrv)
                {
                    // This reference line runs from the first vertex to the last, and the inner
                    // vertices are measured against it.
                    Line li = new Line(polyCrv.PointAtStart, polyCrv.PointAtEnd);
                    Polyline plCvCl = null;
                    if (polyCrv.TryGetPolyline(out plCvCl))
                    {
                        bool linear = true;
                        // The loop skips both end points, which lie on the line by construction.
                        // For example, vertices (0,0,0), (5,0.0005,0), (10,0,0) with a tolerance
                        // of 0.001 give a distance of 0.0005, so the polyline counts as linear. A
                        // middle vertex at (5,1,0) makes it fail.
                        for (int i = 1; i < plCvCl.Count - 1; i++)
                        {
                            // Passing true limits ClosestPoint to the finite segment, so a vertex
                            // beyond either end is measured to the nearest end point.
                            if (li.ClosestPoint(plCvCl[i], true).DistanceTo(plCvCl[i]) > Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance) { linear = false; break; }
                        }
                        // A linear polyline is replaced by a two-point LineCurve, so the IsLinear
                        // branch later builds a standard-case member from a Line.
                        if (linear) { c = new GH_Curve(new LineCurve(li)); }
                        else
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve is not linear.");
                            return;
                        }
                    }
                    else { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve is not linear."); return; }
                }

                // Vector3d.Unset is the value passed on when no extrusion direction is connected.
                GH_Vector v = new GH_Vector(Vector3d.Unset);
                DA.GetData(4, ref v);
                // This wrapper is overwritten by the input's value; because the parameter carries
                // persistent default data, it normally receives one.
                GH_IFCCardinalPointReference cpr = new GH_IFCCardinalPointReference();
                DA.GetData(5, ref cpr);
                List<GH_Plane> outPlane = new List<GH_Plane>();
                List<Plane> outAxis = null; 
                if (DA.GetDataList(6, outPlane))
                {
                    // Each plane is rebuilt from its origin, X axis and Y axis, and Rhino's
                    // constructor derives the normal from those two directions.
                    outAxis = new List<Plane>(outPlane.Count);
                    for (int i = 0; i < outPlane.Count; i++)
                        outAxis.Add(new Rhino.Geometry.Plane(outPlane[i].Value.Origin, outPlane[i].Value.XAxis, outPlane[i].Value.YAxis));
                }
                // Shape tests run on a duplicate of the curve, which may be the LineCurve made
                // above.
                Curve inCurve = c.Value.DuplicateCurve();
                List<int> entityIds = new List<int>();

                // Branch order matters: a straight curve is taken as a Line before the arc test.
                // Only curves that are neither straight nor arcs reach the general IfcMember
                // constructor.
                if (inCurve.IsLinear(Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    // Only the end points are kept, so a straight curve made of several segments
                    // becomes one Line.
                    Line line = new Line(inCurve.PointAtStart, inCurve.PointAtEnd);
                    IfcMemberStandardCase ifc = new IfcMemberStandardCase((IfcProduct)inProduct.Value, (IfcMemberType)inIfcType.Value, line, v.Value, cpr.Value, outAxis, entityIds)
                    {
                        GlobalId = inElemParam.Value.GlobalId,
                        Name = inElemParam.Value.Name,
                        Description = inElemParam.Value.Description,
                        Tag = inElemParam.Value.Tag,
                        ObjectType = inElemParam.Value.InternalObjectType
                    };
                    if (ifc != null)
                    {
                        GH_IFCBuildingElement obj = new GH_IFCBuildingElement(ifc);
                        setData(entityIds);
                        DA.SetData(0, obj);
                    }
                }
                else if (inCurve.TryGetArc(out Arc arc, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    IfcMemberStandardCase ifc = new IfcMemberStandardCase((IfcProduct)inProduct.Value, (IfcMemberType)inIfcType.Value, arc, v.Value, cpr.Value, outAxis, entityIds)
                    {
                        GlobalId = inElemParam.Value.GlobalId,
                        Name = inElemParam.Value.Name,
                        Description = inElemParam.Value.Description,
                        Tag = inElemParam.Value.Tag,
                        ObjectType = inElemParam.Value.InternalObjectType
                    };
                    if (ifc != null)
                    {
                        GH_IFCBuildingElement obj = new GH_IFCBuildingElement(ifc);
                        setData(entityIds);
                        DA.SetData(0, obj);
                    }
                }

                else
                {
                    // The general constructor takes the raw curve and the document tolerance, and
                    // it produces an IfcMember instead of the standard case.
                    IfcMember ifc = new IfcMember((IfcProduct)inProduct.Value, (IfcMemberType)inIfcType.Value, inCurve, v.Value, cpr.Value, outAxis, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, entityIds)
                    {
                        GlobalId = inElemParam.Value.GlobalId,
                        Name = inElemParam.Value.Name,
                        Description = inElemParam.Value.Description,
                        Tag = inElemParam.Value.Tag,
                        ObjectType = inElemParam.Value.InternalObjectType
                    };

                    if (ifc != null)
                    {
                        GH_IFCBuildingElement obj = new GH_IFCBuildingElement(ifc);
                        setData(entityIds);
                        DA.SetData(0, obj);
                    }
                }
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this fixed identifier to reload the component from saved
            // definitions, so it must not change.
            get { return new Guid("178d7594-4c9a-4cd3-9c34-e4c8eb4b5028"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Create_IFC_Member_SC_A;
            }
        }
    }
}
