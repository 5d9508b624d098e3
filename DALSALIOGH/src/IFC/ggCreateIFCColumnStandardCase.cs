/*
 * Builds a Grasshopper component that turns a product body, column type and axis line into an
 * IfcColumnStandardCase, wrapped as GH_IFCBuildingElement on its single output, with an optional
 * reference direction, cardinal point and orientation planes. SolveInstance runs the base solve
 * and reads the inputs by index. It rejects lines shorter than 1 mm after unit conversion, then
 * builds the column and passes the label list given to the constructor on to the inherited setData
 * before setting the output. A generated GlobalId is used only when no element params are wired.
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
    public class ggCreateIFCColumnStandardCase : ggCreateIFCElementGeneric
    {
        public ggCreateIFCColumnStandardCase()
          : base("Create IfcColumnStandardCase", "ColumnSC",
              "Creates an Ifc2x3 Column Standard Case",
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

            // 0
            pManager.AddGeometryParameter("Body", "B", "IfcProductDefinitionShape.Representation.Item", GH_ParamAccess.item);
            // 1
            pManager.AddGenericParameter("IfcElementParams", "eParam", HiddenText.Of("IfcColumnStandardCase.cdm"), GH_ParamAccess.item);
            // 2
            pManager.AddGenericParameter("IfcColumnType", "CT", "IfcColumnType", GH_ParamAccess.item);
            // 3
            pManager.AddLineParameter("Rep", "L", "Must be Line for ifc2x3", GH_ParamAccess.item);
            // 4
            pManager.AddVectorParameter("Reference Direction", "V", "Vertical Direction Representation", GH_ParamAccess.item);
            // 5
            ParamIfcCardinalPointReference ccp = new ParamIfcCardinalPointReference();
            ccp.PersistentData.Append(new GH_IFCCardinalPointReference());
            // The default cardinal point lets input 5 deliver a value without being optional.
            pManager.AddParameter(ccp, "Cardinal Point", "CP", "IfcColumnTypeEnum", GH_ParamAccess.item);
            // 6
            pManager.AddPlaneParameter("Orientation", "O", "Orientation Of Body Representation (Plane)", GH_ParamAccess.list);


            // Inputs 1, 4 and 6 may be empty; body, column type and line have no default, and a
            // missing one ends the solve without output.
            pManager[1].Optional = pManager[4].Optional = pManager[6].Optional = true;
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Column", "C", "Created IfcColumnStandardCase", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_IFCProduct aGH_IFCProduct = null;

            base.SolveInstance(DA);

            // Everything below runs only when the body can be read; a wired params value is then
            // used as it arrives, its GlobalId included, and only the unwired default gets a fresh
            // id from getGuid.
            if (DA.GetData(0, ref aGH_IFCProduct))
            {
                // create default ifcElementAttributes if no list item is connected to component
                GH_IFCElemParams aGH_IFCElemParams = new GH_IFCElemParams();
                // if not present keep existing settings
                if (!DA.GetData(1, ref aGH_IFCElemParams))
                    aGH_IFCElemParams.Value.GlobalId = getGuid("");

                // IfcColumnTypeEnum
                GH_IFCColumnType aGH_IFCColumnType = null;
                if (!DA.GetData(2, ref aGH_IFCColumnType))
                    return;

                // Line
                GH_Line aGH_Line = null;
                if (!DA.GetData(3, ref aGH_Line))
                    return;
                Line aLine = aGH_Line.Value;
                // The length is multiplied by GH_IFCUtil.RhinoLengthConversionFactor before it is
                // compared with 0.001, the 1 mm limit named in the message. For example, a length
                // of 0.5 with a factor of 0.001 gives 0.0005, so the solve stops with a remark and
                // no output; a zero-length line stops the same way.
                if (aLine.Length * GH_IFCUtil.RhinoLengthConversionFactor < 0.001)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "The IfcColumnStandardCase line-length is shorter than 1 mm!");
                    return;
                }

                // ReferenceDirection
                GH_Vector aGH_Vector = new GH_Vector(Vector3d.Unset);
                // An empty input 4 leaves Vector3d.Unset, which is passed to the constructor
                // unchanged.
                DA.GetData(4, ref aGH_Vector);

                // CardinalPoint
                GH_IFCCardinalPointReference aGH_IFCCardinalPointReference = new GH_IFCCardinalPointReference();
                DA.GetData(5, ref aGH_IFCCardinalPointReference);

                //create an empty list to add created geometry label id. will be amended by the method 
                List<int> geometryLabels = new List<int>();

                // Orientation
                List<GH_Plane> aList = new List<GH_Plane>();

                List<Plane> plist = null;
                // When GetDataList fails, plist stays null and the constructor receives null.
                if (DA.GetDataList(6, aList))
                {
                    plist = new List<Plane>(aList.Count);
                    for (int i = 0; i < aList.Count; i++)
                    {
                        plist.Add(new Plane(aList[i].Value.Origin, aList[i].Value.XAxis, aList[i].Value.YAxis));
                    }
                }

                // The line from input 3 is used as given; there is none of the polyline or arc
                // handling that the beam component has.
                IfcColumnStandardCase aIfcColumnStandardCase = new IfcColumnStandardCase((IfcProduct)aGH_IFCProduct.Value,
                  (IfcColumnType)aGH_IFCColumnType.Value, aLine,
                  aGH_Vector.Value, aGH_IFCCardinalPointReference.Value, plist, geometryLabels)
                {
                    // set the attributes of the created IfcColumnStandardCase
                    GlobalId = aGH_IFCElemParams.Value.GlobalId,
                    Name = aGH_IFCElemParams.Value.Name,
                    Description = aGH_IFCElemParams.Value.Description,
                    Tag = aGH_IFCElemParams.Value.Tag,
                    ObjectType = aGH_IFCElemParams.Value.ObjectType
                };
                if (aIfcColumnStandardCase == null)
                    return;
                // setData has to come after the constructor so that it sees the labels added to
                // geometryLabels.
                GH_IFCBuildingElement aGH_IFCBuildingElement = new GH_IFCBuildingElement(aIfcColumnStandardCase);

                // Set data to Geometry
                setData(geometryLabels);

                // set the value to the ouput
                DA.SetData(0, aGH_IFCBuildingElement);
            }
        }

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("B7528F8C-F416-4392-BBA6-642E10206C7D"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qgj;
            }
        }
    }
}
