/*
 * Reads one IFC beam from a wrapped Grasshopper input and writes its identity strings, type,
 * predefined type, a world-placed center line, a vector taken from an axis plane and its material.
 * SolveInstance unwraps the input and writes the text outputs first. It then asks the beam for a
 * bounded axis curve, falls back to the curve of its swept solid, and maps the curve through the
 * object placement transform. Outputs after the curve are written only when a curve was found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using GH_IO.Serialization;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class prireVikBeam : ggGHComp
    {
        /// <summary>
        /// The base call receives name, nickname, description, category and subcategory strings,
        /// each built by putting one character code in front of text. Setting Hidden turns off this
        /// component's preview.
        /// </summary>
        public prireVikBeam()
            : base(AppDetails.PluginName + (char)0x69C0 + "IFC", (char)0x67F1 + "Beam",
                  (char)0x67F1 + "IFC Beam", AppDetails.Category, AppDetails.SubCategoryPrefix + (char)0x69E5 + "common") 
        { Hidden = true; }

        /// <summary>
        /// Quarternary places the component in the fourth section of its ribbon panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quarternary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter((char)0x64A4 + "Beam", (char)0x63E4 + "L", (char)0x64A4 + "IFC Beam", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter((char)0x4BD0 + "Guid", (char)0x73EE + "U", (char)0x4BD0 + "Globally Unique Identifier defined in IFC Standard", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x66A1 + "Name", (char)0x6C88 + "N", (char)0x66A1 + "The name of this object", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x6F84 + "Description", (char)0x70AC + "D", (char)0x6F84 + "The description of this object", GH_ParamAccess.item);
            pManager.AddGenericParameter((char)0x3B56 + "PredefinedType", (char)0x5177 + "Tp", (char)0x3B56 + "PredefinedType", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x5BF9 + "ObjectType", (char)0x6763 + "T", (char)0x5BF9 + "The definition type of this object", GH_ParamAccess.item);
            pManager.AddCurveParameter((char)0x4E2D + "CenterLine", (char)0x70AC + "D", (char)0x4E2D + "Center line", GH_ParamAccess.item);
            pManager.AddVectorParameter((char)0x5173 + "Material" , (char)0x6750 + "M" , (char)0x6750 + "Material" , GH_ParamAccess.item);
            pManager.AddGenericParameter((char)0x6750 + "Materials", (char)0x67F1 + "Bm" , (char)0x6750 + "Materials" , GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base implementation runs first, before any input is read.
            base.SolveInstance(DA);
            GH_IFCBeam beam = null;
            // When no data arrives at input 0, all outputs stay empty.
            if (!DA.GetData(0, ref beam))
                return;
            
            // The as cast yields null when the wrapper holds something other than an IfcBeam, and
            // the whole block is then skipped without a message.
            IfcBeam bm = beam != null ? beam.Value as IfcBeam : null;
            if (bm != null)
            {
                DA.SetData(0, new GH_String(bm.GlobalId));
                DA.SetData(1, new GH_String(bm.Name));
                DA.SetData(2, new GH_String(bm.Description));
                // Output 3 is set only when a relating type exists; the as cast hands null to the
                // wrapper when that type is not an IfcBeamType.
                if (bm.RelatingType != null)
                    DA.SetData(3, new GH_IFCBeamType(bm.RelatingType as IfcBeamType));
                DA.SetData(4, new GH_String(bm.PredefinedType.ToString()));

                // xAxis starts as Plane.Unset. If FindBoundedCurve does not assign it, the vector
                // output carries the YAxis of an unset plane.
                var xAxis = Plane.Unset;
                // sweptSolid and openings are filled by FindBoundedCurve through the ref and list
                // arguments. The openings list is not used after that call.
                IfcSweptAreaSolid sweptSolid = null;
                List<IfcBooleanOperand> openings = new List<IfcBooleanOperand>();
                IfcBoundedCurve cvBound = bm.FindBoundedCurve(ref xAxis, ref sweptSolid, openings);
                Curve crv = null;
                // Example: a beam with no bounded curve but a swept solid gets the solid's curve,
                // already transformed by the placement; a beam with a bounded curve gets that
                // curve transformed in place. If both are null, crv stays null.
                if(cvBound == null ) 
                { if ( sweptSolid != null ) crv = sweptSolid.GetTransformedCurve(bm.ObjectPlacement.Transform); }
                else { crv = cvBound.getCurve(); crv.Transform(bm.ObjectPlacement.Transform); }


                if(crv != null)
                    DA.SetData(5, crv);
                else
                {
                    // Returning here leaves outputs 6 and 7 unset, so a beam without a center line
                    // yields no vector and no material.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning
                            , (char)0x83B7 + "Could not get center line....");
                    return;
                }

                DA.SetData(6, new GH_Vector(xAxis.YAxis));

                // Output 7 takes whatever GH_IFCMaterial._create builds from the beam's material
                // select.
                DA.SetData(7, GH_IFCMaterial._create(bm.MaterialSelect));
            }//if product
        }//SolveInstance

        /// <summary>
        /// Grasshopper stores this Guid in saved definitions to find the component again, so it
        /// must stay the same.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new System.Guid("2f730b1b-009f-46db-a4f5-7f4c9e373008"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgg; }
        }
    }
}
