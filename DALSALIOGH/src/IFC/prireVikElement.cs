/*
 * Reads a general IFC element and writes its identity strings, placement, representation and tag.
 * The guid, name, description and object type are copied with every single quote removed, while
 * the tag is passed through unchanged. Placement and representation are wrapped only when present.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class prireVikElement : ggGHComp
    {
        /// <summary>
        /// Hidden keeps the preview off; the name and the description are the same prefixed text.
        /// </summary>
        public prireVikElement()
            : base(AppDetails.PluginName + (char)0x69C0 + "IFC", (char)0x5143 + "Element" , 
                  (char)0x5143 + "Element", AppDetails.Category, AppDetails.SubCategoryPrefix + (char)0x69E5 + "common") 
        { Hidden = true; }

        /// <summary>
        /// Tertiary exposure puts this component in the third ribbon section, alongside the product
        /// reader.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Unlike the beam, door and slab readers, this input is generic rather than geometry,
            // so any data can be connected; SolveInstance then needs it to arrive as a
            // GH_IFCElement holding an IfcElement.
            pManager.AddGenericParameter((char)0x5143 + "Element", (char)0x7CFB + "E", (char)0x5143 + "IFC Basic Elemnt", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter((char)0x4BD0 + "Guid", (char)0x73EE + "U", (char)0x4BD0 + "Globally Unique Identifier defined in IFC Standard", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x66A1 + "Name", (char)0x6C88 + "N", (char)0x66A1 + "The name of this object", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x6F84 + "Description", (char)0x70AC + "D", (char)0x6F84 + "The description of this object", GH_ParamAccess.item); 
            pManager.AddTextParameter((char)0x5BF9 + "ObjectType", (char)0x6763 + "T", (char)0x5BF9 + "The definition type of this object", GH_ParamAccess.item);
            pManager.AddGenericParameter((char)0x4F4D + "Placement", (char)0x70AC + "D", (char)0x4F4D + "The placement in its parent coordinate system", GH_ParamAccess.item);
            pManager.AddGeometryParameter((char)0x8868 + "Representation", (char)0x512A + "G", (char)0x8D28 + "Geometry Outline", GH_ParamAccess.item);
            pManager.AddTextParameter((char)0x6807 + "Tag", (char)0x70AC + "D", (char)0x6807 + "Signature Tag of this object", GH_ParamAccess.item);
            
            // Each category gets its own list output, registered after the seven single-item
            // outputs so that indices 0 to 6 keep their meaning.
            pManager.AddGenericParameter((char)0x58C1 + "SelfWall", (char)0x5899 + "Wl", (char)0x5177 + "IFC extracted wall object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x67F1 + "SelfSlab", (char)0x516C + "B", (char)0x5177 + "IFC extracted slab object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x626B + "SelfDoor", (char)0x95E8 + "Dr", (char)0x5177 + "IFC extracted door object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x7A97 + "SelfWindow", (char)0x7A97 + "Wn", (char)0x5177 + "IFC extracted window object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x53F0 + "SelfCurtainWall", (char)0x5899 + "Wl", (char)0x5177 + "IFC extracted curtain wall object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x6881 + "SelfRail", (char)0x6881 + "Rl", (char)0x5177 + "IFC extracted rail object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x6A93 + "SelfRoof", (char)0x5C4B + "Rf", (char)0x5177 + "IFC extracted roof object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x697C + "SelfStair", (char)0x69AA + "St", (char)0x5177 + "IFC extracted stair object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x69BE + "SelfBeam", (char)0x6881 + "Bm", (char)0x5177 + "IFC extracted beam object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x6B7A + "SelfColumn", (char)0x67F1 + "Cl", (char)0x5177 + "IFC extracted column object", GH_ParamAccess.list);
            pManager.AddGenericParameter((char)0x62D3 + "SelfRamp", (char)0x5761 + "Rm", (char)0x5177 + "IFC extracted ramp object", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCElement prod = null;
            // No input means nothing is written.
            if (!DA.GetData(0, ref prod))
                return;
            
            // Any value that is not an IfcElement casts to null and the block is skipped.
            IfcElement ifcp = prod != null ? prod.Value as IfcElement : null;
            if (ifcp != null)
            {
                // Each Replace removes all single quotes, so a name 'Wall-01' becomes Wall-01. All
                // four strings must be non-null, since Replace is called on them directly.
                DA.SetData(0, new GH_String(ifcp.GlobalId.Replace("'","")));
                DA.SetData(1, new GH_String(ifcp.Name.Replace("'", "")));
                DA.SetData(2, new GH_String(ifcp.Description.Replace("'", "")));
                DA.SetData(3, new GH_String(ifcp.ObjectType.Replace("'", "")));
                // Placement and representation are each read once into a local, and outputs 4 and
                // 5 stay empty when they are null.
                var pla = ifcp.Placement;
                if (pla != null) DA.SetData(4, new GH_IFCObjectPlacement(pla));
                var rep = ifcp.Representation;
                if (rep != null) DA.SetData(5, new GH_IFCProductRepresentation(rep));
                // The tag is written without quote stripping.
                DA.SetData(6, new GH_String(ifcp.Tag));
            }//if product
        }//SolveInstance

        /// <summary>
        /// Saved definitions locate this component by this Guid, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new System.Guid("66c082b3-ab75-4f5c-8c4f-962b753272c8"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
    }
}//namespace DALSALIO.GH.IFC
