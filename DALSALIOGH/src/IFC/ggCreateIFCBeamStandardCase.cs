/*
 * Builds a Grasshopper component that turns a product body, beam type and centerline into an IFC
 * beam on its single output, with an optional reference direction, cardinal point and orientation
 * planes. SolveInstance runs the base solve and then reads the inputs by index. It turns a
 * straight polyline centerline into a LineCurve and then picks one of three constructions:
 * IfcBeamStandardCase from a Line, IfcBeamStandardCase from an Arc, or IfcBeam from a duplicated
 * free-form curve. The same geometryLabels list goes to the chosen constructor and then to the
 * inherited setData, so that call has to follow construction.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Relies on ggCreateIFCElementGeneric for getGuid, setData and a base SolveInstance, all of
    /// which are called below.
    /// </summary>
    public class ggCreateIFCBeamStandardCase : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Passes the display name, nickname, description and category, plus a subcategory built
        /// from IFC2X3, a tilde separator and ElementDesign; the column and slab components use the
        /// same subcategory.
        /// </summary>
        public ggCreateIFCBeamStandardCase()
          : base("Create IfcBeamStandardCase", "BeamSC",
              "Creates an Ifc2x3 Beam Standard Case",
              GH_IFCUtil.PluginCategory, GH_IFCUtil.IFC2X3 + " ~ " + GH_IFCUtil.ElementDesign)
        {

        }

        /// <summary>
        /// Secondary exposure places the component in the second section of its subcategory panel
        /// on the Grasshopper toolbar.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // 0
            pManager.AddGeometryParameter("Body", "B", "IfcProductDefinitionShape.Representation.Item", GH_ParamAccess.item);
            // 1
            pManager.AddGenericParameter("IfcElementParams", "eParam", HiddenText.Of("IfcBeamStandardCase.cdm"), GH_ParamAccess.item);
            // 2
            pManager.AddGenericParameter("IfcBeamType", "BT", "IfcBeamType", GH_ParamAccess.item);
            // 3
            pManager.AddCurveParameter("Centerline", "C", "Must be Line for ifc2x3", GH_ParamAccess.item);
            // 4
            pManager.AddVectorParameter("Reference Direction", "V", "Vertical Direction Representation", GH_ParamAccess.item);
            // 5
            ParamIfcCardinalPointReference ccp = new ParamIfcCardinalPointReference();
            // Seeding the parameter with a default GH_IFCCardinalPointReference lets input 5
            // deliver a value when nothing is wired, even though it is not marked optional below.
            ccp.PersistentData.Append(new GH_IFCCardinalPointReference());
            pManager.AddParameter(ccp, "Cardinal Point", "CP", "IfcBeamTypeEnum", GH_ParamAccess.item);
            // 6
            pManager.AddPlaneParameter("Orientation", "O", "Orientation Of Body Representation (Plane)", GH_ParamAccess.list);


            // Only inputs 1, 4 and 6 may be left empty; body, beam type and centerline have no
            // default, and a missing one ends the solve without output.
            pManager[1].Optional = pManager[4].Optional = pManager[6].Optional = true;
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Beam", "B", "Created IfcBeamStandardCase", GH_ParamAccess.item);
        }

        /// <summary>
        /// The solve exits without output when the body, beam type or centerline cannot be read, or
        /// when a polyline centerline is bent; otherwise exactly one of the three branches below
        /// sets output 0.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_IFCProduct aGH_IFCProduct = null;
            // scale stays 1, so the Transform.Scale calls below map every point onto itself and
            // the tolerance given to IfcBeam equals the document's absolute tolerance.
            double scale = 1;

            // Called before any input is read, so the inherited step also runs on solves that stop
            // early below.
            base.SolveInstance(DA);

            if (DA.GetData(0, ref aGH_IFCProduct))
            {
                // create default ifcElementAttributes if no list item is connected to component
                GH_IFCElemParams aGH_IFCElemParams = new GH_IFCElemParams();
                // if not present keep existing settings
                if (DA.GetData(1, ref aGH_IFCElemParams))
                {
                    // A wired params value with a null or empty GlobalId is replaced via WithGuid
                    // with a fresh id from getGuid, and a non-empty one is kept; when nothing is
                    // wired, the default params object gets a fresh id directly.
                    if (string.IsNullOrEmpty(aGH_IFCElemParams.Value.GlobalId))
                        aGH_IFCElemParams = aGH_IFCElemParams.WithGuid(getGuid(""));
                }
                else
                    aGH_IFCElemParams.Value.GlobalId = getGuid("");

                // IfcBeamTypeEnum
                GH_IFCBeamType aGH_IFCBeamType = null;
                if (!DA.GetData(2, ref aGH_IFCBeamType))
                    return;

                // Centerline
                GH_Curve aGH_Curve = null;
                if (!DA.GetData(3, ref aGH_Curve))
                    return;

                // ReferenceDirection
                GH_Vector aGH_Vector = new GH_Vector(Vector3d.Unset);
                // When input 4 is empty the vector stays Vector3d.Unset, and that unset value is
                // passed to the beam constructor.
                DA.GetData(4, ref aGH_Vector);

                // CardinalPoint
                GH_IFCCardinalPointReference aGH_IFCCardinalPointReference = new GH_IFCCardinalPointReference();
                DA.GetData(5, ref aGH_IFCCardinalPointReference);

                //create an empty list to add created geometry label id. will be amended by the method 
                List<int> geometryLabels = new List<int>();

                // check if we are dealing with a PolylineCurve with only two segments
                // if so convert it to a LineCurve
                PolylineCurve plc = aGH_Curve.Value as PolylineCurve;
                // Any polyline is accepted as straight when every interior vertex lies within the
                // model absolute tolerance of the chord from its start point to its end point,
                // whatever its vertex count.
                if (plc != null)
                {
                    // The chord from the first point to the last is the reference line; passing
                    // true to ClosestPoint limits the projection to that finite segment.
                    Line tmpL = new Rhino.Geometry.Line(plc.PointAtStart, plc.PointAtEnd);
                    Polyline tmpPL = null;
                    if (plc.TryGetPolyline(out tmpPL))
                    {
                        bool isTmpPolylineLinear = true;
                        // Only the interior vertices, index 1 to Count-2, are tested, so a
                        // two-point polyline counts as linear. Example with a tolerance of 0.001:
                        // vertices (0,0,0), (5,0.0005,0) and (10,0,0) leave the middle point
                        // 0.0005 from the chord, so the curve becomes a LineCurve from (0,0,0) to
                        // (10,0,0).
                        for (int i = 1; i < tmpPL.Count - 1; i++)
                        {
                            if (tmpL.ClosestPoint(tmpPL[i], true).DistanceTo(tmpPL[i]) > RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)
                            {
                                isTmpPolylineLinear = false;
                                break;
                            }
                        }
                        if (isTmpPolylineLinear)
                        {
                            // The LineCurve replacement makes the IsLinear test below choose the
                            // Line branch.
                            aGH_Curve = new GH_Curve(new LineCurve(tmpL));
                        }
                        else
                        {
                            // A bent polyline ends the solve with a warning and no output instead
                            // of falling through to the free-form IfcBeam branch.
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input curve is not linear for Ifc2x3");
                            return;
                        }
                    }
                    else
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cannot get polyline of input curve");
                        return;
                    }
                }

                List<GH_Plane> aList = new List<GH_Plane>();

                List<Plane> plist = null;
                // When GetDataList fails, plist stays null and the constructors receive null.
                if (DA.GetDataList(6, aList))
                {
                    plist = new List<Plane>(aList.Count);
                    for (int i = 0; i < aList.Count; i++)
                    {
                        // Each plane is rebuilt from its origin, X axis and Y axis as a new Plane
                        // value.
                        plist.Add(new Plane(aList[i].Value.Origin, aList[i].Value.XAxis, aList[i].Value.YAxis));
                    }
                }

                // The order of tests matters: a straight curve takes the Line overload, a curve
                // matching an arc within tolerance takes the Arc overload, and anything else
                // becomes an IfcBeam.
                if (aGH_Curve.Value.IsLinear(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    // Only the end points are kept, so a linear curve with extra control points
                    // becomes a plain two-point Line.
                    Line l = new Line(aGH_Curve.Value.PointAtStart, aGH_Curve.Value.PointAtEnd);
                    l.Transform(Transform.Scale(Point3d.Origin, scale));

                    // The element params fill GlobalId, Name, Description, Tag and ObjectType in
                    // the object initializer, which runs after the constructor has used
                    // geometryLabels.
                    IfcBeamStandardCase aIfcBeamStandardCase = new IfcBeamStandardCase((IfcProduct)aGH_IFCProduct.Value,
                      (IfcBeamType)aGH_IFCBeamType.Value, l,
                      aGH_Vector.Value, aGH_IFCCardinalPointReference.Value, plist, geometryLabels)
                    {
                        // set the attributes of the created IfcBeamStandardCase
                        GlobalId = aGH_IFCElemParams.Value.GlobalId,
                        Name = aGH_IFCElemParams.Value.Name,
                        Description = aGH_IFCElemParams.Value.Description,
                        Tag = aGH_IFCElemParams.Value.Tag,
                        ObjectType = aGH_IFCElemParams.Value.ObjectType
                    };
                    if (aIfcBeamStandardCase == null)
                        return;

                    // The beam is wrapped as GH_IFCBeam, and setData then receives the labels that
                    // construction added to geometryLabels.
                    GH_IFCBeam aGH_IFCBeam = new GH_IFCBeam(aIfcBeamStandardCase);

                    // Set data to Geometry
                    setData(geometryLabels);

                    // set the value to the ouput
                    DA.SetData(0, aGH_IFCBeam);
                }
                else
                {
                    Arc aArc = Arc.Unset;
                    // TryGetArc fills aArc when the curve matches a circular arc within the model
                    // absolute tolerance, and that arc is used in place of the curve.
                    if (aGH_Curve.Value.TryGetArc(out aArc, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                    {
                        aArc.Transform(Transform.Scale(Point3d.Origin, scale));
                        IfcBeamStandardCase aIfcBeamStandardCase = new IfcBeamStandardCase((IfcProduct)aGH_IFCProduct.Value,
                      (IfcBeamType)aGH_IFCBeamType.Value, aArc,
                      aGH_Vector.Value, aGH_IFCCardinalPointReference.Value, plist, geometryLabels)
                        {
                            // set the attributes of the created IfcBeamStandardCase
                            GlobalId = aGH_IFCElemParams.Value.GlobalId,
                            Name = aGH_IFCElemParams.Value.Name,
                            Description = aGH_IFCElemParams.Value.Description,
                            Tag = aGH_IFCElemParams.Value.Tag,
                            ObjectType = aGH_IFCElemParams.Value.ObjectType
                        };
                        if (aIfcBeamStandardCase == null)
                            return;
                        GH_IFCBeam aGH_IFCBeam = new GH_IFCBeam(aIfcBeamStandardCase);

                        // Set data to Geometry
                        setData(geometryLabels);

                        // set the value to the ouput
                        DA.SetData(0, aGH_IFCBeam);
                    }
                    else
                    {
                        // Working on a duplicate leaves the input curve unchanged when it is
                        // scaled and handed to IfcBeam.
                        Curve dupCurve = aGH_Curve.Value.DuplicateCurve();
                        dupCurve.Transform(Transform.Scale(Point3d.Origin, scale));
                        // This branch builds an IfcBeam rather than an IfcBeamStandardCase and
                        // also passes the tolerance, scaled by the same factor as the curve; the
                        // result is still wrapped as GH_IFCBeam.
                        IfcBeam aIfcBeamStandardCase = new IfcBeam((IfcProduct)aGH_IFCProduct.Value,
                          (IfcBeamType)aGH_IFCBeamType.Value, dupCurve,
                          aGH_Vector.Value, aGH_IFCCardinalPointReference.Value, plist,
                          RhinoDoc.ActiveDoc.ModelAbsoluteTolerance * scale, geometryLabels)
                        {
                            // set the attributes of the created IfcBeamStandardCase
                            GlobalId = aGH_IFCElemParams.Value.GlobalId,
                            Name = aGH_IFCElemParams.Value.Name,
                            Description = aGH_IFCElemParams.Value.Description,
                            Tag = aGH_IFCElemParams.Value.Tag,
                            ObjectType = aGH_IFCElemParams.Value.ObjectType
                        };
                        if (aIfcBeamStandardCase == null)
                            return;
                        GH_IFCBeam aGH_IFCBeam = new GH_IFCBeam(aIfcBeamStandardCase);

                        setData(geometryLabels);

                        // set the value to the ouput
                        DA.SetData(0, aGH_IFCBeam);
                    }
                }
            }
        }

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("D7F89C84-27A7-4f9E-AFFB-BE73095A09AA"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qgg;
            }
        }
    }
}
