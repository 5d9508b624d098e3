/*
 * Builds a Grasshopper component that turns a slab type, height, foundation flag and product body,
 * plus a closed planar curve or a Brep, into an IfcSlabStandardCase on its single output.
 * SolveInstance runs the base solve and reads the slab type first, stopping if it is missing. It
 * then gathers the height, flag, element params and optional orientation planes, and subtracts the
 * thickness of the type's material layer set from the height. Brep input is tried first and
 * handled completely; any other input must cast to a closed, planar curve. In both cases the
 * geometry is duplicated, the label list goes to the constructor and then to the inherited
 * setData, and the result is wrapped as GH_IFCSlab.
 */
using DALSALIO.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSlabStandardCase : ggCreateIFCElementGeneric
    {
        public ggCreateIFCSlabStandardCase()
          : base("Create IfcSlabStandardCase", "SlabSC",
              "Creates an Ifc2x3 Slab Standard Case",
              GH_IFCUtil.PluginCategory, GH_IFCUtil.IFC2X3 + " ~ " + GH_IFCUtil.ElementDesign)
        {

        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // 0 Body
            pManager.AddGeometryParameter("Body", "B", "IfcProductDefinitionShape.Representation.Item", GH_ParamAccess.item);
            // 1 IfcSlabStandardCase
            pManager.AddGenericParameter("IfcElementParams", "eP", IfcSlabStandardCase.cdm, GH_ParamAccess.item);
            // 2 IfcSlabType
            pManager.AddGenericParameter("IfcSlabType", "ST", "IfcSlabType", GH_ParamAccess.item);
            // 3 Height
            pManager.AddNumberParameter("Height", "D", "Depth / Height", GH_ParamAccess.item, 0.0);
            // 4 BackGrounded
            pManager.AddBooleanParameter("Foundation", "F", "Foundation Slab, Yes or No, default is No", GH_ParamAccess.item, false);
            // 5 Curve/Brep
            pManager.AddGeometryParameter("CurveOrBrep", "Crv", "Curve(Polycurve) or Brep", GH_ParamAccess.item);
            // 6 Orientation
            pManager.AddPlaneParameter("Orientation", "O", "Orientation Of Body Representation (Plane)", GH_ParamAccess.list);


            // Only element params and orientation are optional; height and foundation still
            // deliver their registered defaults of 0.0 and false, while a missing body, slab type
            // or geometry ends the solve without output.
            pManager[1].Optional = pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Slab", "S", "Created IfcSlabStandardCase", GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCSlabType aGH_IfcSlabType = null;
            // The slab type is read before anything else, so without it the solve stops before the
            // body or geometry are looked at.
            bool testaGH_IfcSlabType = DA.GetData(2, ref aGH_IfcSlabType);
            if (!testaGH_IfcSlabType)
                return;

            // The local defaults of 0.0 and false stay in place if reading input 3 or 4 fails;
            // unwired element params get a fresh GlobalId from getGuid.
            GH_Number aGH_Number = new GH_Number(0.0);
            DA.GetData(3, ref aGH_Number);

            // create default ifcElementAttributes if no list item is connected to component
            GH_IFCElemParams aGH_IFCElemParams = new GH_IFCElemParams();
            GH_Boolean aGH_Boolean = new GH_Boolean(false);
            DA.GetData(4, ref aGH_Boolean);

            // if not present keep existing settings
            if (!DA.GetData(1, ref aGH_IFCElemParams))
                aGH_IFCElemParams.Value.GlobalId = getGuid("");

            GH_IFCProduct aGH_IFCProduct = null;
            if (DA.GetData(0, ref aGH_IFCProduct))
            {
                // Orientation

                //create an empty list to add created geometry label id. will be amended by the method 
                List<int> geometryLabels = new List<int>();


                List<GH_Plane> aList = new List<GH_Plane>();

                List<Plane> plist = null;
                // When GetDataList fails, plist stays null and the constructors receive null.
                if (DA.GetDataList(6, aList))
                {
                    plist = new List<Plane>(aList.Count);
                    for (int i = 0; i < aList.Count; i++)
                    {
                        plist.Add(new Plane(aList[i].Value.Origin, aList[i].Value.XAxis, aList[i].Value.YAxis));
                    }
                }

                IGH_GeometricGoo aGH_IGH_GeometricGoo = null;
                // Input 5 arrives as IGH_GeometricGoo, so CastTo can test it first as a Brep and
                // then as a Curve.
                if (DA.GetData(5, ref aGH_IGH_GeometricGoo))
                {
                    IfcSlabType aIfcSlabType = (IfcSlabType)aGH_IfcSlabType.Value;
                    IfcMaterialLayerSet tmpIfcMatLayerSet = ((IfcTypeObject)aIfcSlabType).GetMaterialLayerSet();
                    // The given height is reduced by the layer set thickness, or by nothing when
                    // the type has no layer set. For example, a height of 0.3 with a thickness of
                    // 0.25 passes 0.05 to the constructor, and with no layer set 0.3 is passed
                    // unchanged.
                    double tmpHeight = aGH_Number.Value - (tmpIfcMatLayerSet == null ? 0 : tmpIfcMatLayerSet.Thickness);

                    Brep aBrep = null;
                    // When the Brep cast succeeds, the method returns after this block whether or
                    // not output was set, so the curve path never sees Brep input.
                    if (aGH_IGH_GeometricGoo.CastTo<Brep>(out aBrep))
                    {
                        // Duplicate Brep so orignal data is not changed
                        aBrep = aBrep.DuplicateBrep();

                        // The Brep overload also receives the model absolute tolerance, which the
                        // curve overload below does not.
                        IfcSlabStandardCase aIfcSlabStandardCase = new IfcSlabStandardCase((IfcProduct)aGH_IFCProduct.Value,
                            aIfcSlabType,
                            aBrep, tmpHeight,
                            aGH_Boolean.Value, plist, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, geometryLabels)
                        {
                            // set the attributes of the created IfcSlabStandardCase
                            GlobalId = aGH_IFCElemParams.Value.GlobalId,
                            Name = aGH_IFCElemParams.Value.Name,
                            Description = aGH_IFCElemParams.Value.Description,
                            ObjectType = aGH_IFCElemParams.Value.ObjectType,
                            Tag = aGH_IFCElemParams.Value.Tag
                        };
                        if (aIfcSlabStandardCase != null)
                        {
                            GH_IFCSlab aGH_IFCSlab = new GH_IFCSlab(aIfcSlabStandardCase);

                            // Set data to Geometry
                            setData(geometryLabels);

                            // set the value to the ouput
                            DA.SetData(0, aGH_IFCSlab);
                        }
                        return;
                    }

                    Curve aCurve = null;
                    // Input that casts to neither a Brep nor a Curve ends the solve silently, with
                    // no message.
                    if (!aGH_IGH_GeometricGoo.CastTo<Curve>(out aCurve))
                        return;
                    // Duplicate Curve so orignal data is not changed
                    aCurve = aCurve.DuplicateCurve();

                    // A curve that is open, or not planar within the model absolute tolerance,
                    // gets a warning and no output; an open polyline tracing three sides of a
                    // rectangle, for instance, is rejected.
                    if (!aCurve.IsClosed || !aCurve.IsPlanar(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Curve is not closed or planar");
                        return;
                    }

                    // The closed planar outline, the reduced height and the foundation flag go to
                    // the curve overload, and the params fill the attributes after construction.
                    IfcSlabStandardCase aIfcSlabStandardCase2 = new IfcSlabStandardCase((IfcProduct)aGH_IFCProduct.Value,
                        aIfcSlabType,
                        aCurve, tmpHeight,
                        aGH_Boolean.Value, plist, geometryLabels)
                    {
                        // set the attributes of the created IfcSlabStandardCase
                        GlobalId = aGH_IFCElemParams.Value.GlobalId,
                        Name = aGH_IFCElemParams.Value.Name,
                        Description = aGH_IFCElemParams.Value.Description,
                        ObjectType = aGH_IFCElemParams.Value.ObjectType,
                        Tag = aGH_IFCElemParams.Value.Tag
                    };
                    if (aIfcSlabStandardCase2 != null)
                    {
                        GH_IFCSlab aGH_IFCSlab = new GH_IFCSlab(aIfcSlabStandardCase2);

                        // Set data to Geometry
                        setData(geometryLabels);

                        // set the value to the ouput
                        DA.SetData(0, aGH_IFCSlab);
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
            get { return new Guid("FD5BFD37-BA3D-419B-BA08-58C877CB009B"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.qdm;
            }
        }
    }
}
