/*
 * Reads one IFC slab and writes its identity strings, relating type, predefined type text, profile
 * curve and thickness. A single call on the slab returns the profile curve and fills in the
 * thickness. When no curve comes back, a warning naming the slab is raised and neither profile nor
 * thickness is written.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using GH_IO.Serialization;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class prireVikSlab : ggGHComp
    {
        /// <summary>
        /// Construction follows the other IFC readers: prefixed names, the common subcategory and a
        /// hidden preview.
        /// </summary>
        public prireVikSlab()
            : base(AppDetails.PluginName + (char)0x69C0 + "IFC", (char)0x697C + "Slab",
                  (char)0x5929 + "Roof", AppDetails.Category, AppDetails.SubCategoryPrefix + (char)0x69E5 + "common") 
        { Hidden = true; }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quarternary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter((char)0x697C + "Slab" , (char)0x3D + "=", (char)0x697C + "Slab" , GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter((char)0x4BD0 + "Guid", (char)0x73EE + "U", (char)0x4BD0 + "Globally Unique Identifier defined in IFC Standard", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x66A1 + "Name", (char)0x6C88 + "N", (char)0x66A1 + "The name of this object", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x6F84 + "Description", (char)0x70AC + "D", (char)0x6F84 + "The description of this object", GH_ParamAccess.item);
            pManager.AddGenericParameter((char)0x7C7B + "Product Type" , (char)0x5177 + "Tp" , (char)0x7C7B + "The type of this object, excluded if doesn\'t exist." , GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x6750 + "Materials" , (char)0x5177 + "Tp", (char)0x6750 + "The materials that constructs this roof or other information." , GH_ParamAccess.item);
            pManager.AddCurveParameter((char)0x8F6E + "Profile" , (char)0x6F40 + "P" , (char)0x8F6E + "Profile" , GH_ParamAccess.item);
            // Unlike the other outputs, the thickness parameter uses plain text for its name,
            // nickname and description.
            pManager.AddNumberParameter("Thickness", "Th", "Thickness", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCSlab slab = null;
            if (!DA.GetData(0, ref slab))
                return;
            
            // A non-slab value inside the wrapper casts to null and nothing is written.
            IfcSlab s = slab != null ? slab.Value as IfcSlab : null;
            if (s != null)
            {
                DA.SetData(0, new GH_String(s.GlobalId));
                DA.SetData(1, new GH_String(s.Name));
                DA.SetData(2, new GH_String(s.Description));
                if (s.RelatingType != null)
                    DA.SetData(3, new GH_IFCTypeProduct(s.RelatingType));
                // Output 4 carries the predefined type as its enum name.
                DA.SetData(4, new GH_String(s.PredefinedType.ToString()));
                // Thickness starts at zero and keeps that value unless GetProfileCurve assigns it
                // through the ref argument.
                double thickness = 0;
                Curve crv = s.GetProfileCurve(ref thickness);
                if (crv == null)
                {
                    // The warning text appends s.ToString() so the message names the slab that
                    // failed; outputs 0 to 4 have already been written at this point.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning
                            ,(char)0x6813 + "Profile Curve is null..." + s.ToString());
                    return;
                }
                DA.SetData(5, crv);
                // The double is set directly, without a GH_Number wrapper.
                DA.SetData(6, thickness);
            }//if product
        }//SolveInstance

        /// <summary>
        /// This Guid identifies the slab reader in saved files and must stay constant.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new System.Guid("8b0c3e08-3846-4b78-8c39-3a1a62006645"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qdm; }
        }

    }
}//DALSALIO.GH.IFC
