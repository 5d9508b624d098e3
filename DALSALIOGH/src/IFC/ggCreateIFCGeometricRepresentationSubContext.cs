/*
 * Grasshopper component that creates an IfcGeometricRepresentationSubContext in
 * GHConstants.ifcModel from text, integer, plane, vector, projection and scale inputs. Inputs are
 * read by index, with in-code defaults for the optional ones, and the true-north vector is reduced
 * to its X and Y. The active Rhino document's absolute tolerance is also passed to the
 * constructor. Projection and scale are assigned after construction, the id list goes to setData,
 * and the entity is output as a GH_IFCEntity. Any exception raised in the solve is reported as an
 * error message on the component.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO;
using DALSALIO.GH;
using DALSALIO.IFC;

using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCGeometricRepresentationSubContext : ggGHComp
    {
        public ggCreateIFCGeometricRepresentationSubContext() :
            base("File IFCGeometricRepresentationSubContext", "GeometricRepresentationSubContext", "Create IFC File GeometricRepresentationSubContext", "DALSALIO", "041:IFC IP 06 Geometric Models")
        {
            // Hidden switches off this component's viewport preview.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input indices are 0 identifier, 1 type, 2 dimension, 3 plane, 4 true north, 5
            // projection and 6 scale. SolveInstance reads the inputs by these numbers.
            pManager.AddTextParameter("ContextIdentifier", "ContextIdentifier", "ContextIdentifier", GH_ParamAccess.item, "");
            pManager.AddTextParameter("ContextType", "ContextType", "ContextType", GH_ParamAccess.item);
            pManager.AddIntegerParameter("CoordinateSpaceDimension", "CoordinateSpaceDimension", "CoordinateSpaceDimension", GH_ParamAccess.item, 3);
            {
                pManager.AddPlaneParameter("WorldCoordinateSystem", "WorldCoordinateSystem", "WorldCoordinateSystem", GH_ParamAccess.item);
                pManager.AddVectorParameter("TrueNorth", "TrueNorth", "TrueNorth", GH_ParamAccess.item);
                // Inputs 0, 1, 3 and 4 are optional, and inputs 2 and 6 carry persistent defaults.
                // Input 5, the projection, has neither and must be connected.
                pManager[0].Optional = pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = true;
            }
            {
                pManager.AddGenericParameter("IfcGeometricProjectionEnum", "IfcGeometricProjectionEnum", "IfcGeometricProjectionEnum", GH_ParamAccess.item);
            }
            pManager.AddNumberParameter("Scale", "Scale", "Scale", GH_ParamAccess.item, 1.0);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("STPEntity", "STPEntity", "STPEntity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                #region Input

                base.SolveInstance(DA);

                GH_String gh_String;
                gh_String = null;
                // If no identifier can be read, the solve stops with no output.
                if (!DA.GetData(0, ref gh_String))
                    return;

                GH_String gh_Context;
                gh_Context = new GH_String("");
                DA.GetData(1, ref gh_Context);

                GH_Integer gh_int;
                gh_int = new GH_Integer(3);
                DA.GetData(2, ref gh_int);

                GH_Plane worldCoordinateSystem;
                // Plane.Unset is what reaches the constructor when no plane is connected.
                worldCoordinateSystem = new GH_Plane(Plane.Unset);
                List<int> entityIds = new List<int>();

                GH_Vector trueNorth;
                DA.GetData(3, ref worldCoordinateSystem);
                // True north defaults to the world Y axis. Only its X and Y go on, so
                // (0.2,0.9,0.4) becomes Vector2d(0.2,0.9).
                trueNorth = new GH_Vector(Vector3d.YAxis);
                DA.GetData(4, ref trueNorth);

                var t = new Vector2d(trueNorth.Value.X, trueNorth.Value.Y);

                GH_IFCGeometricProjection projection = null;
                // The projection has no default, so without it no sub-context is built.
                if (!DA.GetData(5, ref projection))
                    return;
                GH_Number scale = new GH_Number(1.0);
                DA.GetData(6, ref scale);

                #endregion

                // Projection and ScaleFactor in the initializer are set only after the constructor
                // has run with the other inputs and the id list.
                IfcGeometricRepresentationSubContext entity = new
                    IfcGeometricRepresentationSubContext(
                    GHConstants.ifcModel,
                    gh_String.Value, gh_Context.Value,
                    gh_int.Value, worldCoordinateSystem.Value, t,
                    RhinoDoc.ActiveDoc.ModelAbsoluteTolerance, entityIds)
                    { Projection = projection.Value, ScaleFactor = scale.Value };

                GH_IFCEntity result = new GH_IFCEntity(entity);
                setData(entityIds);

                DA.SetData(0, result);
            }
            catch (Exception e)
            {
                // Message and stack trace are joined into one runtime error, and no output is set
                // in that case.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "IFC Component Error: " + e.Message + e.StackTrace);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("83517BFF-4B42-44B9-8916-4E9B9D4E0792"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qes;
    }
}
