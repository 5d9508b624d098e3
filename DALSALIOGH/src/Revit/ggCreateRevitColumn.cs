/*
 * Grasshopper component that turns a column type, a line and an optional reference direction into
 * a column instance placed in the uppermost building of the project held by the shared
 * GHConstants.rvtModel. SolveInstance runs the base class step first and then reads the required
 * type and line inputs. It builds an IfcColumnStandardCase with a fixed MID cardinal point and
 * attaches a property set when the Pset list yields data. It then hands the collected myResults
 * list to setData and outputs the wrapped element. Any exception clears the output and shows an
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// Shares ggCreateIFCElementGeneric as base class with the framing component, and calls its
    /// SolveInstance before reading any input of its own.
    /// </summary>
    public class ggCreateRevitColumn : ggCreateIFCElementGeneric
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
        public ggCreateRevitColumn()
          : base(ggGlobals.prireVik_Prefix + "Create Column", "CreateColumn",
              "Represents structural columns",
              ggGlobals.prireVik_Category, ggGlobals.prireVik_Ver + "IFC")
        {
        }

        #region Register I/0
        /// <summary>
        /// Register all input parameters.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Column Type", "Type", "Column Type", GH_ParamAccess.item);
            pManager.AddTextParameter("Tag", "Tag", "Tag", GH_ParamAccess.item, "");
            pManager.AddLineParameter("Line", "Line", "Structural geometry", GH_ParamAccess.item);
            pManager.AddVectorParameter("ReferenceDirection", "RefDir", "ReferenceDirection", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "Material", "Material", GH_ParamAccess.item);
            pManager.AddGenericParameter("PropertySet", "Pset", "PropertySet", GH_ParamAccess.list);

            pManager.AddGenericParameter("Geometry", "Geometry", "Could also be curves, points, or meshes", GH_ParamAccess.item);

            // Only Column Type (0) and Line (2) must be supplied; Tag, RefDir, Material, Pset and
            // Geometry may be left empty, and Tag then falls back to its empty-string default.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }
        /// <summary>
        /// Register all output parameters.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "Geometry", "Represents a column's line", GH_ParamAccess.item);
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
                // The base step runs inside the try, so an exception thrown there is reported by
                // the same catch block as the rest of the solve.
                base.SolveInstance(DA);
                #endregion

                #region input
                string t = "";
                DA.GetData(1, ref t);

                GH_RvtColumnType type = null;
                // A missing type or line ends the solve with a null output and no error message.
                if (!DA.GetData(0, ref type)) { DA.SetData(0, null); return; }
                Line l = Line.Unset;
                if (!DA.GetData(2, ref l)) { DA.SetData(0, null); return; }
                // Without a RefDir input the vector stays Vector3d.Unset and is passed to the
                // column constructor unchanged.
                GH_Vector v = new GH_Vector(Vector3d.Unset);
                DA.GetData(3, ref v);

                // Create column
                List<int> myResults = new List<int>();
                // The same shared model is later handed to setData, so the column and its records
                // end up in one project.
                IfcBuilding building = GHConstants.rvtModel.Project.UppermostBuilding;

                // type.Value is cast directly to IfcColumnType, the kind ggCreateRevitColumnType
                // outputs; a value of another kind throws here and ends in the catch block.
                // myResults is the same list later given to the property set and to setData.
                IfcColumnStandardCase test = new IfcColumnStandardCase(
                    building,
                    (IfcColumnType)type.Value,
                    l,
                    v.Value,
                    IfcCardinalPointReference.MID,
                    null,
                    myResults)
                {
                    Guid = getGuid(""),
                    Tag = t
                };
                if (test == null) { DA.SetData(0, null); return; }

                GH_RvtElement column = new GH_RvtElement(test);

                #region Properties
                var rvtProps = new List<GH_RvtParameter>();
                // retrieve structural parameter array
                if (DA.GetDataList(5, rvtProps))
                {
                    IfcPropertySet property_set = new IfcPropertySet(
                      "GgRevitGH Framing", rvtProps.ConvertAll((x) => x.Value as IfcProperty), myResults);
                    // An instance takes the set through its DefinesByProperties relation, whereas
                    // the column type component calls AddTypeObject instead.
                    property_set.DefinesByProperties.AddRelatedObject(test);
                }
                #endregion

                setData(GHConstants.rvtModel, myResults); // add this info to externally saved IFC objects
                DA.SetData(0, column);
                #endregion
            }
            catch (Exception e)
            {
                DA.SetData(0, null);
                // Message and stack trace are joined with no separator into one runtime error.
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
            get { return new Guid("{9B555C6B-F39C-4F04-985D-72B14FB5CE90}"); }
        }
        /// <summary>
        /// Image for button.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ggColumnIcon; }
        }
        #endregion
    }
}
