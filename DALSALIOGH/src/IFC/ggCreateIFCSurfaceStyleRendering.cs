/*
 * A Grasshopper component builds a surface style from a colour and optional rendering values.
 * SolveInstance needs the surface colour. Each further value that arrives among inputs 1 to 7 sets
 * a flag. If any did, an IfcSurfaceStyleRendering is built with every value; otherwise a plain
 * IfcSurfaceStyleShading holds only the colour. Either result is output wrapped as
 * GH_IFCSurfaceStyleShading, and the index list given to the constructor is then passed to
 * setData.
 */
using DALSALIO.GH;
using DALSALIO.IFC;
using DALSALIO.Properties;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSurfaceStyleRendering : ggGHComp
    {
        public ggCreateIFCSurfaceStyleRendering()
          : base(ComponentSettings.NamePrefix + "Create IFC Surface Style Rendering", "R_Surface", "Create an IfcSurfaceStyleRendering entity. This entity can be used to overwrite the default rendering style of an IfcStyledItem entity.", ComponentSettings.Category, ComponentSettings.SubCategoryPrefix + "04 Style") { }


        public override GH_Exposure Exposure => ComponentExposure.Style;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Registration order fixes indices 0 to 9 as read in SolveInstance: the surface
            // colour, transparency, four colours, the diffuse transmission colour, the highlight
            // value, its boolean, and the reflectance method.
            pManager.AddColourParameter("SurfaceColour", "SurfaceColour", "Color of rendering.", GH_ParamAccess.item);
            pManager.AddNumberParameter("Transparency", "Transparency", "Degree of transparency, or belnd (1,1.5) between 0 (opaque) and 1 (invisible).", GH_ParamAccess.item);
            pManager.AddColourParameter("DiffuseColour", "DiffuseColour", "Diffuse reflectance \r\nRatio of light diffusely scattered at the surface and sent back towards the light source.As the ‘Ratio of’ expresses the value is divided by 255.Diffusion reflection implies isotropic distribution of light, with a preference for the light direction, which would corresponds to a Rendering via a multi directional Lambert filter.The value is prefered between 0(all light absorbed) and 1(all light reflected), but larger than 1 need not to be prohibited, because it does not mean no physical reality; Diffusion Color must be the same color as the surface (only the brightness component may differ).", GH_ParamAccess.item);
            pManager.AddColourParameter("TransmissionColour", "TransmissionColour", "Transmission Colour\r\nRatio of transmitted light that passes through the object As the 'Ratio of’ is expressed the value is divided by 255. Transmission also implies isotropic distribution.Transmission takes into account the position of the light source, which is beyond the surface of the object (the value must therefore distributed over 360 °). The value is between 0 (all light absorbed) and 1 (all light reflected) For an opaque surface the Transmission Color is considered as 0, The color is the same as the color of the surface (only the brightness component may differ).", GH_ParamAccess.item);
            pManager.AddColourParameter("ReflectanceColour", "ReflectanceColour", "Specular Reflectance\r\nRatio of light sent back in the direction of observer. Ratio of’ is expressed, so the value is divided by 255. Specular reflection takes into account the position of the observer, that is to say the position of the camera (as for transmission also).The value is between 0 (all light absorbed) and 1 (all light reflected).Specular Color must be the same color as the surface, but may be 1 and 0 (both black and white), which means 0 and 1 can be either the absorption or reflection.", GH_ParamAccess.item);
            pManager.AddColourParameter("SpecularColour", "SpecularColour", "Specular colour.", GH_ParamAccess.item);
            pManager.AddColourParameter("DiffuseTransmissionColour", "DiffuseTransmissionColour", "Diffuse transmission colour.", GH_ParamAccess.item);
            pManager.AddNumberParameter("SpecularHighlight", "SpecularHighlight", "Specular size in terms of angular\r\nRelaxation specular highlight, controls the roughness of the specular as a value between 0(total relaxation) and 1 (no relaxation). The unit system in this case is not radians or degrees. Remember that the possible values which may be negative.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("SpecularHighlightResistance", "*?*", "Degreees \r\nThis attribute determines whether SpecularHighlight is expressed in terms of ExponentValue (FALSE) or in terms of AnglularValue (TRUE), that is to say in degrees.", GH_ParamAccess.item);
            // The enum names are concatenated into the input's description and attached as a value
            // list to the integer parameter at index 9, whose default is 9.
            string[] names = Enum.GetNames(typeof(IfcReflectanceMethodEnum));
            pManager.AddIntegerParameter("ReflectanceMethod", "ReflectanceMethod", "The Reflectance Method enumeration will list all the possible approches of specularity depending on the modelling kernel defined as below:\r\n" + ggGHBasic.ConcatEnumValues(names), GH_ParamAccess.item,
              9);
            ggGHBasic.AddEnumValueList(pManager[9] as Param_Integer, names);
            // Indices 1 to 8 become optional. Index 0, the surface colour, stays required, and
            // index 9 falls back on its default value.
            for (int index = 1; index < 9; ++index)
                pManager[index].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcSurfaceStyleRendering", "IfcSurfaceStyleRendering", "IfcSurfaceStyleRendering", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            // Color.Empty marks a colour that was never supplied. Only the diffuse transmission
            // colour is checked for it below; the other colours go to the constructor as they are.
            var surf = System.Drawing.Color.Empty;
            var diff = System.Drawing.Color.Empty;
            var tran = System.Drawing.Color.Empty;
            var ref_ = System.Drawing.Color.Empty;
            var spec = System.Drawing.Color.Empty;
            var diffTran = System.Drawing.Color.Empty;
            // Transparency stays 0.0 and degrees stays true when their inputs give nothing.
            var trans = 0.0;
            var spechigh = 0.0;
            var degrees = true;
            var flag = false;
            var reflectanceMethod = IfcReflectanceMethodEnum.NOTDEFINED;

            List<int> pIndList = new List<int>();
            IfcSpecularHighlightSelect specularHighlight = null;

            // Without a surface colour nothing is output and setData is not called.
            if (DA.GetData(0, ref surf))
            {
                if (DA.GetData(1, ref trans))
                    flag = true;
                if (DA.GetData(2, ref diff))
                    flag = true;
                if (DA.GetData(3, ref tran))
                    flag = true;
                if (DA.GetData(4, ref ref_))
                    flag = true;
                if (DA.GetData(5, ref spec))
                    flag = true;
                if (DA.GetData(6, ref diffTran))
                    flag = true;
                // The highlight value alone decides whether a specular highlight is built. The
                // boolean at index 8 is read only in that case, and specularHighlight stays null
                // when no value arrives.
                if (DA.GetData(7, ref spechigh))
                {
                    DA.GetData(8, ref degrees);
                    // True wraps the number as IfcSpecularRoughness, false as IfcSpecularExponent.
                    // For example, 0.5 with false becomes IfcSpecularExponent(0.5).
                    specularHighlight = degrees
                      ? (IfcSpecularHighlightSelect)new IfcSpecularRoughness(spechigh)
                      : new IfcSpecularExponent(spechigh);
                    flag = true;
                }

                // Input 9 never sets flag, so a reflectance method supplied on its own still
                // yields plain shading.
                int result = 0;
                if (DA.GetData(9, ref result))
                {
                    try
                    {
                        // The integer is cast directly to IfcReflectanceMethodEnum.
                        // reflectanceMethod keeps NOTDEFINED only when input 9 gives no value.
                        reflectanceMethod = (IfcReflectanceMethodEnum)result;
                    }
                    catch (Exception)
                    {
                    }
                }
                
                // Example: a colour plus a transparency of 0.5 sets flag and yields a rendering
                // with transparency 0.5, a null highlight and the other colours as read. An Empty
                // diffTran becomes a null DiffuseTransmissionColour; otherwise it is wrapped in
                // MeasureValue05. The rendering is upcast so both branches share one wrapper type.
                if (flag)
                    DA.SetData(0, new GH_IFCSurfaceStyleShading((IfcSurfaceStyleShading)new IfcSurfaceStyleRendering(ComponentSettings.ActiveModel, surf, trans, diff, tran, ref_, spec, specularHighlight, reflectanceMethod, pIndList) { DiffuseTransmissionColour = diffTran.IsEmpty ? null : new MeasureValue05(diffTran) }));
                else
                    DA.SetData(0, new GH_IFCSurfaceStyleShading(new IfcSurfaceStyleShading(ComponentSettings.ActiveModel, surf, pIndList)));
                // setData runs after SetData in both branches and receives the same list the
                // constructor was given.
                setData(pIndList);
            }
        }

        public override Guid ComponentGuid => new Guid("239a2f42-2e8c-499f-bb3e-aaf3e09994f0");

        protected override System.Drawing.Bitmap Icon => Resources.qfe;
    }
}
