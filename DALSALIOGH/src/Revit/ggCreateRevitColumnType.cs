/*
 * Grasshopper component that builds a column type from a profile, a material and naming inputs;
 * its GH_RvtColumnType output is what ggCreateRevitColumn reads as its Column Type input.
 * SolveInstance runs the base step, requires a profile, and takes the profile's name unless a Name
 * is supplied. It then requires a material, combines profile and material into an
 * IfcMaterialProfile, and wraps that in an IfcColumnType of kind COLUMN. An optional property set
 * is attached to the type, and myResults goes to setData with GHConstants.rvtModel. Failures give
 * a null output, some with an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.GH.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// Derives from ggGuidComp, not from the ggCreateIFCElementGeneric base that the instance
    /// components use.
    /// </summary>
    public class ggCreateRevitColumnType : ggGuidComp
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
        public ggCreateRevitColumnType()
          : base(ggGlobals.prireVik_Prefix + "Create Column Type", "CreateColumnType",
              "Represents a column Type",
              ggGlobals.prireVik_Category, ggGlobals.prireVik_Ver + "IFC")
        {
        }

        #region Register I/0
        /// <summary>
        /// Register all input parameters.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item);
            pManager.AddGenericParameter("Profile", "Profile", "Column profile def", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "Material", "Column material", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Desc", "Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "Tag", "Tag", GH_ParamAccess.item, "");
            pManager.AddBooleanParameter("UserDefined", "UserDef", "UserDefined", GH_ParamAccess.item, true);
            pManager.AddGenericParameter("PropertySet", "Pset", "PropertySet", GH_ParamAccess.list);

            pManager.AddGenericParameter("Geometry", "Geometry", "Could also be curves, points, or meshes", GH_ParamAccess.item);

            // Profile (1) and Material (2) are the required inputs; Name is optional because it
            // can fall back to the profile's own name.
            pManager[0].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }
        /// <summary>
        /// Register all output parameters.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Column Type", "Type", "Column Type", GH_ParamAccess.item);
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
                GH_RvtProfileDef profile = null;
                // A missing profile ends the solve with a null output and no message.
                if (!DA.GetData(1, ref profile)) { DA.SetData(0, null); return; }
                // A profile value that is not an IfcProfileDef leaves prodef null, so reading its
                // Name on the next step throws and the catch block reports the error.
                IfcProfileDef prodef = profile.Value as IfcProfileDef;

                // n starts as the profile's name and is replaced only when the Name input supplies
                // a value; for example, a profile named P1 with Name unconnected gives a type
                // called P1.
                string n = prodef.Name;
                string d = "", t = "";
                DA.GetData(0, ref n);
                // An empty result, from an unnamed profile with no Name input or from an empty
                // Name string, is reported as an error before anything is created.
                if (string.IsNullOrEmpty(n))
                {
                    DA.SetData(0, null);
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Name is an empty/invalid string.");
                    return;
                }
                DA.GetData(3, ref d);
                DA.GetData(4, ref t);

                // Create column
                List<int> myResults = new List<int>();

                GH_RvtMaterial material = null;
                // Material is read only after the name check, so a bad name is reported even when
                // the material is missing too; a missing material alone returns null without a
                // message.
                if (!DA.GetData(2, ref material)) { DA.SetData(0, null); return; }

                // The material is converted with as, so a value that is not an IfcMaterial arrives
                // here as null.
                IfcMaterialProfile matpro = new IfcMaterialProfile(GHConstants.rvtModel, n, material.Value as IfcMaterial,
                  profile.Value as IfcProfileDef, 0d, "", myResults);
                // The description is set after construction, on the material profile as well as on
                // the type below.
                matpro.Description = d;
                // The type shares the name n with its material profile and is always created with
                // kind COLUMN.
                IfcColumnType column = new IfcColumnType(n, matpro, IfcColumnTypeEnum.COLUMN,
                  myResults)
                {
                    Guid = getGuid(""),
                    Description = d,
                    Tag = t
                };

                #region Properties
                var rvtParams = new List<GH_RvtParameter>();
                // retrieve structural parameter array
                if (DA.GetDataList(6, rvtParams))
                {
                    IfcPropertySet property_set = new IfcPropertySet(
                      "GgRevitGH Framing", rvtParams.ConvertAll((x) => x.Value as IfcProperty), myResults);
                    // A type takes the set through AddTypeObject, not through DefinesByProperties
                    // as the instance components do.
                    property_set.AddTypeObject(column);
                }
                #endregion

                setData(GHConstants.rvtModel, myResults); // add this info to externally saved IFC objects
                // Wrapping in GH_RvtColumnType gives the value ggCreateRevitColumn reads at its
                // input 0 and casts back to IfcColumnType.
                DA.SetData(0, new GH_RvtColumnType(column));
                #endregion
            }
            catch (Exception e)
            {
                DA.SetData(0, null);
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
            get { return new Guid("{33A2FB0D-9196-44B8-9C99-4EFB1CB67685}"); }
        }
        /// <summary>
        /// Image for button.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            // Uses the same icon as the column instance component.
            get { return Properties.Resources.ggColumnIcon; }
        }
        #endregion
    }
}
