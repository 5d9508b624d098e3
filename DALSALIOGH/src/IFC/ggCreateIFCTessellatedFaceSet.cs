/*
 * A Grasshopper component converts a Rhino mesh or brep into an IFC face-based representation. A
 * mesh becomes an IfcTriangulatedFaceSet when the database schema is not IFC2X3 and that
 * conversion returns a result; otherwise it becomes an IfcConnectedFaceSet. Any other geometry
 * that converts to a brep goes through IfcConnectedFaceSet.computeCFS with a vertex-merge
 * tolerance. Input geometry is duplicated before conversion, and each successful branch passes its
 * component-id list to setData after setting the output.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Rhino;
using Rhino.Geometry;
using RH = Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCTessellatedFaceSet : ggGHComp
    {
        public ggCreateIFCTessellatedFaceSet()
            : base(ggGH.mComponentPrefix + "IFCTessellatedFaceSet", "ggIFCTFS", "ggIFC構成要素を作成します。: [IfcSweptAreaSolid]",
                   ggGH.mCategoryName, ggGH.mSubCategoryPrefix + "ggIFCに設定する値を作る")
        { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quinary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Item", "Object", "メッシュ又はブレップ", GH_ParamAccess.item);
            // The default merge distance is 0.025 scaled by GGRhino.mScaleToCAD; only the brep
            // branch reads this input.
            pManager.AddNumberParameter("Tolerance", "Tolerance", "頂点をマージする距離", GH_ParamAccess.item, (0.025 * GGRhino.mScaleToCAD) );

            pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("TessellatedFaceSet", "TessellatedFaceSet", "TessellatedFaceSet", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            IGH_GeometricGoo GHGeo = null;
            if (!DA.GetData(0, ref GHGeo)) return;

            List<int> iComponentID = new List<int>();

            if (GHGeo is GH_Mesh)
            {
                Mesh rcMesh = ((GH_Mesh)GHGeo).Value.DuplicateMesh();

                // IFC2X3 skips the triangulated attempt. Under other schemas, a null result also
                // falls through to the connected face set below.
                if (ggGH.mDatabase.Schema != Schema.IFC2X3)
                {
                    IfcTriangulatedFaceSet gTFS = IfcTriangulatedFaceSet.FromMesh(ggGH.mDatabase, rcMesh, iComponentID);
                    if(gTFS != null)
                    {
                        DA.SetData(0, new GH_IFCGeometricRepresentationItem(gTFS));
                        setData(iComponentID);
                        return;
                    }
                }

                DA.SetData(0, new GH_IFCConnectedFaceSet(new IfcConnectedFaceSet(ggGH.mDatabase, rcMesh, iComponentID)));
                setData(iComponentID);
                return;
            }

            Brep b = null;

            // Non-mesh geometry is converted with secondary conversion, so anything Grasshopper
            // can turn into a brep is accepted here.
            if (GH_Convert.ToBrep(GHGeo, ref b, GH_Conversion.Secondary) && b != null)
            {
                // This 1e-3 value survives only if GetData yields nothing; otherwise the input, or
                // its registered default, replaces it.
                double dTol = 1e-3 * GGRhino.mScaleToCAD;
                DA.GetData(1, ref dTol);
                Brep rcBrep = b.DuplicateBrep();

                DA.SetData(0, new GH_IFCConnectedFaceSet(IfcConnectedFaceSet.computeCFS(ggGH.mDatabase, rcBrep, dTol, iComponentID)));
                setData(iComponentID);
                return;
            }

            // This is reached only when the input is neither a mesh nor convertible to a brep, and
            // no output is set.
            base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "入力データは『Mesh』又は『Brep』ではありません。");
        }

        public override Guid ComponentGuid { get { return new Guid("6DD4E3EB-9E8E-4F3A-8C63-DEA0B36A6DDD"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfi; }
        }
    }
}
