/*
 * Converts one Grasshopper geometry item into an IFC solid: a solid Brep becomes an IfcSolidModel
 * and a closed mesh becomes an IfcFacetedBrep. SolveInstance tries the Brep cast first, then the
 * mesh cast, and reports an error for anything else. Each successful branch sets the output,
 * passes its own bits list to setData and returns.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSolidModel : ggGHComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCSolidModel class.
        /// </summary>
        public ggCreateIFCSolidModel() : base(Resources.strCategoryGeometry, Resources.strSolidModel, Resources.strSolidModelTitle, Resources.strIFCApproval, Resources.strEngineer){ }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(Resources.strGeometry, Resources.strGeometry, Resources.strGeometry + Resources.strAl, GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(Resources.strSolidModel, Resources.strGeometry, Resources.strSolid, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region PreSolveInstance
            {
                IGH_DataAccess z = DA; base.SolveInstance(z);
            }
            #endregion

            IGH_GeometricGoo gg = null;

            if (DA.GetData(0, ref gg))
            {
                // An invalid item produces neither output nor message.
                if(gg.IsValid)
                {
                    Brep b = null;

                    // A Brep that casts but is not solid stops here with an error, without falling
                    // through to the mesh branch.
                    if (gg.CastTo(out b))
                    {
                        if (b.IsSolid)
                        {
                            List<int> bits = new List<int>();
                            // Create receives the duplicate, so the input Brep is not handed on.
                            Brep brep = b.DuplicateBrep();
                            BoundingBox brepBoundingBox = brep.GetBoundingBox(false);
                            // Under IFC2X3 the tolerance is one five-hundredth of the bounding-box
                            // diagonal; under any other schema it is 0. For a box from (0,0,0) to
                            // (2,3,6), the diagonal is 7 and the tolerance is 0.014.
                            // GetBoundingBox(false) gives a world-aligned box, which can be larger
                            // than a tight fit.
                            double tolerance = StepFileBits.IfcSchemaVersion == Schema.IFC2X3 ? brepBoundingBox.Min.DistanceTo(brepBoundingBox.Max) / 500.0 : 0;
                            DA.SetData(0, GH_IFCGeometricRepresentationItem.CreateNew(DALSALIO.IFC.IfcSolidModel.Create(GHConstants.ifcModel, brep, tolerance, true, "", bits)));
                            setData(bits);
                            return;
                        }
                        else
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,Resources.strNotSolidBrep);
                            return;
                        }
                    }
                    Mesh m = null;

                    if (gg.CastTo(out m))
                    {
                        if (m.IsClosed)
                        {
                            List<int> bits = new List<int>();

                            // The mesh is duplicated for the same reason before the faceted brep
                            // is built from it.
                            Mesh mesh = m.DuplicateMesh();

                            
                            DA.SetData(0, new GH_IFCFacetedBrep( new DALSALIO.IFC.IfcFacetedBrep(GHConstants.ifcModel,mesh, bits)));

                            setData(bits);
                            return;
                        }
                        else
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,Resources.strNotClosedMesh );
                            return;
                        }
                    }

                    // Reached only when the item casts to neither Brep nor Mesh; the
                    // not-solid-Brep message is reused for this case.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error,Resources.strNotSolidBrep);
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{016103ad-2068-4d90-bbcb-f8254c1fa2f8}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qep; }
        }



    }
}
