/*
 * Provides two readers for a generic IFC product. prireVikProduct writes identity strings, the
 * relating type, the placement and the representation as wrapper objects, and skips the optional
 * ones when they are null. prireVikProductSS, kept out of the ribbon, writes name, description and
 * guid, then the product's geometries as a list, and clears that list output whenever no product
 * is available. Both register the same input and read it as a GH_IFCProduct.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class prireVikProduct : ggGHComp
    {
        /// <summary>
        /// Both components in this file share the same name, nickname and description strings; only
        /// their Guids and exposures tell them apart.
        /// </summary>
        public prireVikProduct()
            : base(AppDetails.PluginName + (char)0x69C0 + "IFC", (char)0x4BC5 + "Product",
                  (char)0x69CC + "Get product basic inforation", AppDetails.Category, AppDetails.SubCategoryPrefix + (char)0x69E5 + "common") 
        { Hidden = true; }

        /// <summary>
        /// Tertiary exposure shows this component in the third section of the ribbon panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter((char)0x4C4F + "IFC Product" , (char)0x6F40 + "P", (char)0x4C4F + "IFC Product", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter((char)0x4BD0 + "Guid", (char)0x73EE + "U", (char)0x4BD0 + "Globally Unique Identifier defined in IFC Standard", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x66A1 + "Name", (char)0x6C88 + "N", (char)0x66A1 + "The name of this object", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x6F84 + "Description", (char)0x70AC + "D", (char)0x6F84 + "The description of this object", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x5BF9 + "ObjectType", (char)0x6763 + "T", (char)0x5BF9 + "The definition type of this object", GH_ParamAccess.item);
            pManager.AddGenericParameter((char)0x7C7B + "Product Type", (char)0x5177 + "Tp", (char)0x7C7B + "The type of this object, excluded if doesn\'t exist.", GH_ParamAccess.item);
            pManager.AddGenericParameter((char)0x4F4D + "Placement", (char)0x70AC + "D", (char)0x4F4D + "The placement in its parent coordinate system", GH_ParamAccess.item);
            pManager.AddGeometryParameter((char)0x8D28 + "Geometry", (char)0x512A + "G", (char)0x8D28 + "Geometry Outline", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCProduct prod = null;
            // Nothing is written when input 0 has no data.
            if (!DA.GetData(0, ref prod))
                return;
            
            // A wrapper whose value is not an IfcProduct gives null here, and all outputs stay
            // empty.
            IfcProduct ifcp = prod != null ? prod.Value as IfcProduct : null;
            if (ifcp != null)
            {
                DA.SetData(0, new GH_String(ifcp.GlobalId));
                DA.SetData(1, new GH_String(ifcp.Name));
                DA.SetData(2, new GH_String(ifcp.Description));
                DA.SetData(3, new GH_String(ifcp.ObjectType));
                // Output 4 is left empty when the product has no relating type.
                if (ifcp.RelatingType != null)
                    DA.SetData(4, new GH_IFCTypeProduct(ifcp.RelatingType));
                var pla = ifcp.Placement;
                if (pla != null) DA.SetData(5, new GH_IFCObjectPlacement(pla));
                var rep = ifcp.Representation;
                // This early return only skips output 6; it is the last step, so it has the same
                // effect as guarding the final SetData.
                if (rep == null)
                    return;
                DA.SetData(6, new GH_IFCProductRepresentation(rep));
            }//if product
        }//SolveInstance

        /// <summary>
        /// Grasshopper identifies this component in saved definitions by this Guid. It has to stay
        /// fixed, and it must differ from the Guid of prireVikProductSS.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new System.Guid("46e280bc-25d0-4e82-be54-fc54bf7fa9f4"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
    }

    /// <summary>
    /// This variant uses hidden exposure. It lists its outputs in a different order from
    /// prireVikProduct (Name, Description, Guid, Geometry), and Geometry is a list of outline pieces.
    /// </summary>
    public class prireVikProductSS : ggGHComp
    {
        public prireVikProductSS()
            : base(AppDetails.PluginName + (char)0x69C0 + "IFC", (char)0x4BC5 + "Product",
                  (char)0x69CC + "Get product basic inforation", AppDetails.Category, AppDetails.SubCategoryPrefix + (char)0x69E5 + "common") 
        { Hidden = true; }

        /// <summary>
        /// Hidden exposure keeps the component out of the ribbon panels.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter((char)0x4C4F + "IFC Product", (char)0x6F40 + "P", (char)0x4C4F + "IFC Product", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter((char)0x66A1 + "Name", (char)0x6C88 + "N", (char)0x66A1 + "The name of this object", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x6F84 + "Description", (char)0x70AC + "D", (char)0x6F84 + "The description of this object", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x4BD0 + "Guid", (char)0x73EE + "U", (char)0x4BD0 + "Globally Unique Identifier defined in IFC Standard", GH_ParamAccess.item);
            pManager.AddGeometryParameter((char)0x51E0 + "Geometry", (char)0x3D + "=", (char)0x51E0 + "The geometry patch", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCProduct prod = null;
            // When input 0 has no data, output 3 is explicitly set to a null list rather than left
            // untouched.
            if (!DA.GetData(0, ref prod))
            {
                DA.SetDataList(3, null);
                return;
            } 
            
            IfcProduct ifcp = prod != null ? prod.Value as IfcProduct : null;
            if (ifcp != null)
            {
                // Name is passed as a plain string and left to Grasshopper's conversion, while
                // description and guid are wrapped in GH_String.
                DA.SetData(0, (ifcp.Name));
                DA.SetData(1, new GH_String(ifcp.Description));
                DA.SetData(2, new GH_String(ifcp.GlobalId));
                // GetGeometries(true) supplies the whole collection sent to output 3, and each
                // item becomes one entry of that list.
                var rep = ifcp.GetGeometries(true);
                DA.SetDataList(3, rep);
            }//if product
            else
                DA.SetDataList(3, null);
        }//SolveInstance

        /// <summary>
        /// Grasshopper loads this variant from saved files by this Guid.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new System.Guid("a452db5a-64c4-40b4-92c3-b28aa8ec9603"); }
        }

        /// <summary>
        /// Both product readers and the element reader use the same icon resource.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
    }

}//namespace DALSALIO.GH.IFC
