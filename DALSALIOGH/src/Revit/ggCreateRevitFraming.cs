/*
 * Grasshopper component that creates a structural framing member from a member type and a planar
 * curve, choosing the IFC form from the curve's shape. SolveInstance maps the integer Object Type
 * to an IFC member kind, requires the type and curve, and rejects non-planar curves. It collapses
 * a polyline whose vertices all lie on its start-to-end segment into a line. It then reads the
 * reference direction and a justification integer. Three builders are tried in order on a copy of
 * the curve: a straight IfcMemberStandardCase, an arc IfcMemberStandardCase, and a general
 * IfcMember. Each branch attaches the optional property set, passes myResults to setData and
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.GH.IFC;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// Shares ggCreateIFCElementGeneric as base class with the column component.
    /// </summary>
    public class ggCreateRevitFraming : ggCreateIFCElementGeneric
    {
        #region Properties
        /// <summary>
        /// Exposure overridden to allow appearance in the "Revit" 
        /// tab of the Grasshopper ribbon
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public ggCreateRevitFraming()
          : base(ggGlobals.prireVik_Prefix + "Create Framing Element", "CreateFramingElement",
              "Represents structural framing",
              ggGlobals.prireVik_Category, ggGlobals.prireVik_Ver + "IFC")
        {
        }

        #region Register I/0
        /// <summary>
        /// Register all input parameters.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The same name list feeds both the description text and the range setup, so the two
            // stay in step with the RevitStructuralInstanceUsage enum.
            string[] enum_names = Enum.GetNames(typeof(RevitStructuralInstanceUsage));
            int i_s_u = pManager.AddIntegerParameter
              (
                "Object Type",
                "OType",
                "IFC Object Type Description\n" + ggGHBasic.getEnumDescription(enum_names),
                GH_ParamAccess.item,
                (int)RevitStructuralInstanceUsage.Girder);
            // pManager[0] is the parameter just added, because it is the first input registered.
            Param_Integer i_s_u_param = pManager[0] as Param_Integer;
            ggGHBasic.setEnumRange(i_s_u_param, enum_names);

            pManager.AddGenericParameter("FramingMemberType", "Type", "Revit framing Type", GH_ParamAccess.item);
            pManager.AddTextParameter("Tag", "Tg", "Tag", GH_ParamAccess.item, "");
            pManager.AddCurveParameter("Curve", "Crv", "Geometry", GH_ParamAccess.item);
            pManager.AddVectorParameter("ReferenceDirection", "RefDir", "ReferenceDirection", GH_ParamAccess.item);
            string[] cpr_names = Enum.GetNames(typeof(RvtJustification));
            // The default is the integer value of RvtJustification.MID, since GetHashCode on an
            // enum returns its underlying integer value.
            pManager.AddIntegerParameter(
              "CPR",
              "CPR",
              "Structure justification identifier.\n" + ggGHBasic.getEnumDescription(cpr_names),
              GH_ParamAccess.item,
              RvtJustification.MID.GetHashCode());
            // Index 5 points at CPR only while the inputs registered above keep their order.
            var cpr_param = pManager[5] as Param_Integer;
            ggGHBasic.setEnumRange(cpr_param, cpr_names);
            pManager.AddGenericParameter("Material", "Material", "Material", GH_ParamAccess.item);
            pManager.AddGenericParameter("PropertySet", "Pset", "PropertySet", GH_ParamAccess.list);

            pManager.AddGenericParameter("Geometry", "Geometry", "Could also be curves, points, or meshes", GH_ParamAccess.item);

            // FramingMemberType (1) and Curve (3) are required; Object Type and CPR are not marked
            // optional but carry defaults.
            pManager[2].Optional = pManager[4].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = true;
        }
        /// <summary>
        /// Register all output parameters.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "Geometry", "Representation of the structural member as a Profile swept along a curve", GH_ParamAccess.item);
        }
        #endregion

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                #region SolveInstance base
                base.SolveInstance(DA);
                #endregion

                #region input
                RevitStructuralInstanceUsage u = RevitStructuralInstanceUsage.Girder;
                int temp = 0;
                // Without an Object Type value, u stays Girder.
                if (DA.GetData(0, ref temp))
                {
                    try
                    {
                        // Casting an int to an enum accepts any number, so a value with no name,
                        // say 99, reaches the switch below, falls to USERDEFINED and later gives
                        // ObjectType "99".
                        u = (RevitStructuralInstanceUsage)temp;
                    }
                    catch (Exception e) { System.Diagnostics.Debug.WriteLine("PrireVik: " + e.Message); };
                }

                // Only Brace, TrussChord and Purlin have their own IFC member kinds; everything
                // else, Girder included, becomes USERDEFINED and writes its enum name as ObjectType.
                IfcMemberTypeEnum s;
                switch (u)
                {
                    case RevitStructuralInstanceUsage.Brace:
                        s = IfcMemberTypeEnum.BRACE;
                        break;
                    case RevitStructuralInstanceUsage.TrussChord:
                        s = IfcMemberTypeEnum.CHORD;
                        break;
                    case RevitStructuralInstanceUsage.Purlin:
                        s = IfcMemberTypeEnum.PURLIN;
                        break;
                    default:
                        s = IfcMemberTypeEnum.USERDEFINED;
                        break;
                }
                string t = "";
                DA.GetData(2, ref t);

                GH_RvtMemberType type = null;
                // A missing type or curve ends the solve with a null output and no message.
                if (!DA.GetData(1, ref type)) { DA.SetData(0, null); return; }
                GH_Curve c = null;
                if (!DA.GetData(3, ref c)) { DA.SetData(0, null); return; }
                Plane pl;
                // Planarity is tested with the active Rhino document's absolute tolerance, the
                // same tolerance every shape test below uses; a non-planar curve is rejected with
                // an error.
                if (!c.Value.TryGetPlane(out pl, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    DA.SetData(0, null);
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Non-planar curve set.");
                    return;
                }
                // Only PolylineCurve inputs get the collinearity check; other curve kinds go
                // straight on to the shape tests.
                PolylineCurve pc = c.Value as PolylineCurve;
                if (pc != null)
                {
                    // l runs from the polyline's first point to its last, and every interior
                    // vertex is measured against it.
                    Line l = new Line(pc.PointAtStart, pc.PointAtEnd);
                    Polyline pl_l;
                    if (!pc.TryGetPolyline(out pl_l))
                    {
                        DA.SetData(0, null);
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Non-linear polyline curve set.");
                        return;
                    }
                    bool isLinear = true;
                    // The loop skips the first and last vertices because they lie on l by
                    // construction; a two-point polyline never enters the loop and counts as
                    // linear.
                    for (int i = 1; i < pl_l.Count - 1; i++)
                    {
                        // Passing true limits ClosestPoint to the finite segment. Example:
                        // vertices (0,0,0), (5,0.0001,0), (10,0,0) with tolerance 0.001 give a
                        // distance of 0.0001, so the polyline becomes a line from (0,0,0) to
                        // (10,0,0).
                        if (l.ClosestPoint(pl_l[i], true).DistanceTo(pl_l[i]) > RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)
                        {
                            isLinear = false;
                            break;
                        }
                    }
                    // Replacing c with a LineCurve sends a collinear polyline into the line branch
                    // below; a bent polyline is rejected here and never reaches the general curve
                    // branch.
                    if (isLinear) c = new GH_Curve(new LineCurve(l));
                    else
                    {
                        DA.SetData(0, null);
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Polyline curve is not linear.");
                        return;
                    }
                }

                GH_Vector v = new GH_Vector(Vector3d.Unset);
                // Without a RefDir input, v stays Vector3d.Unset and is passed unchanged to
                // whichever constructor runs.
                DA.GetData(4, ref v);

                IfcCardinalPointReference cpr = IfcCardinalPointReference.MID;

                temp = 5;
                if (DA.GetData(5, ref temp))
                {
                    try
                    {
                        // The integer is shifted up by one before the cast, so input 0 selects the
                        // IfcCardinalPointReference member whose value is 1, and input n selects
                        // value n+1; without a value, cpr stays MID.
                        cpr = (IfcCardinalPointReference)(temp + 1);
                    }
                    catch (Exception e) { System.Diagnostics.Debug.WriteLine("PrireVik: " + e.Message); };
                }

                // DuplicateCurve gives a separate copy, so the geometry used below is independent
                // of the input curve object.
                var obj = c.Value.DuplicateCurve();

                List<int> myResults = new List<int>();

                // Every framing member goes into the uppermost building of the project held by the
                // shared GHConstants.rvtModel.
                IfcBuilding building = GHConstants.rvtModel.Project.UppermostBuilding;
                // If the curve is linear, use the line form.
                if (obj.IsLinear(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    // Any straight curve, including a converted polyline, is rebuilt as a line
                    // between its end points, so only the end points carry over.
                    Line l = new Line(obj.PointAtStart, obj.PointAtEnd);

                    // ObjectType holds the usage name only for USERDEFINED kinds; for example,
                    // Girder gives "Girder" while Brace gives an empty string. type.Value is cast
                    // directly to IfcMemberType, so a value of another kind throws into the catch
                    // block.
                    IfcMemberStandardCase e = new IfcMemberStandardCase(
                        building,
                        (IfcMemberType)type.Value,
                        l,
                        v.Value,
                        cpr,
                        null,
                        myResults)
                    {
                        Guid = getGuid(""),
                        Tag = t,
                        ObjectType = s == IfcMemberTypeEnum.USERDEFINED ? u.ToString() : ""
                    };
                    if (e == null) { DA.SetData(0, null); return; }
                    GH_RvtElement b = new GH_RvtElement(e);

                    #region Properties
                    var rvtParams = new List<GH_RvtParameter>();
                    // retrieve structural parameter array
                    if (DA.GetDataList(7, rvtParams))
                    {
                        IfcPropertySet property_set = new IfcPropertySet(
                          "GgRevitGH Framing", rvtParams.ConvertAll((x) => x.Value as IfcProperty), myResults);
                        property_set.DefinesByProperties.AddRelatedObject(e);
                    }
                    #endregion

                    setData(GHConstants.rvtModel, myResults); // add this info to externally saved IFC objects
                    DA.SetData(0, b);
                    // Returning here keeps the arc and general branches from creating a second
                    // member.
                    return;
                }
                // if the curve is an arc, use the arc
                Arc arc;
                // Only non-linear curves reach this test; TryGetArc uses the same tolerance, so a
                // curve within tolerance of a circular arc is stored as an arc.
                if (obj.TryGetArc(out arc, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    // Same constructor as in the line branch but with the Arc overload; the Tag,
                    // ObjectType and property set handling repeat unchanged.
                    IfcMemberStandardCase f = new IfcMemberStandardCase(
                        building,
                        (IfcMemberType)type.Value,
                        arc,
                        v.Value,
                        cpr,
                        null,
                        myResults)
                    {
                        Guid = getGuid(""),
                        Tag = t,
                        ObjectType = s == IfcMemberTypeEnum.USERDEFINED ? u.ToString() : ""
                    };
                    if (f == null) { DA.SetData(0, null); return; }
                    GH_RvtElement b = new GH_RvtElement(f);

                    #region Properties
                    var rvtParams = new List<GH_RvtParameter>();
                    // retrieve structural parameter array
                    if (DA.GetDataList(7, rvtParams))
                    {
                        IfcPropertySet property_set = new IfcPropertySet(
                          "GgRevitGH Framing", rvtParams.ConvertAll((x) => x.Value as IfcProperty), myResults);
                        property_set.DefinesByProperties.AddRelatedObject(f);
                    }
                    #endregion

                    setData(GHConstants.rvtModel, myResults); // add this info to externally saved IFC objects
                    DA.SetData(0, b);
                    return;
                }

                // Otherwise, use a generic curve.
                IfcMember g = new IfcMember(
                    building,
                    (IfcMemberType)type.Value,
                    obj,
                    v.Value,
                    cpr,
                    null,
                    RhinoDoc.ActiveDoc.ModelAbsoluteTolerance,
                    myResults)
                {
                    Guid = getGuid(""),
                    Tag = t,
                    ObjectType = s == IfcMemberTypeEnum.USERDEFINED ? u.ToString() : ""
                };
                if (g == null) { DA.SetData(0, null); return; }
                // This branch is reached only by planar curves that are neither straight nor arcs
                // within tolerance, such as a curved spline; IfcMember also receives the document
                // tolerance.
                GH_RvtElement a = new GH_RvtElement(g);

                #region Properties
                var rvtProps = new List<GH_RvtParameter>();
                // retrieve structural parameter array
                if (DA.GetDataList(7, rvtProps))
                {
                    IfcPropertySet property_set = new IfcPropertySet(
                      "GgRevitGH Framing", rvtProps.ConvertAll((x) => x.Value as IfcProperty), myResults);
                    // The set is attached through DefinesByProperties, as in the other two
                    // branches.
                    property_set.DefinesByProperties.AddRelatedObject(g);
                }
                #endregion

                setData(GHConstants.rvtModel, myResults); // add this info to externally saved IFC objects
                DA.SetData(0, a);
                #endregion
            }
            catch (Exception e)
            {
                DA.SetData(0, null);
                // Any exception from the casts, the shape tests or the member constructors clears
                // the output and reports message and stack trace together.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Error: " + e.Message + e.StackTrace);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// GUID.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper identifies saved instances of this component by this fixed GUID, so
            // changing it detaches the component from existing definitions.
            get { return new Guid("{B0BA5943-264F-4F09-95DF-08BE743532A7}"); }
        }
        /// <summary>
        /// Image for button.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ggFramingIcon; }
        }
        #endregion
    }
}
