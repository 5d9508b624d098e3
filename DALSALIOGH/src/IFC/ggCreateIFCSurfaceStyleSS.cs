/*
 * Builds an IFC surface style with an empty name from a surface side and a surface style shading,
 * and outputs it as a GH_IFCPresentationStyle. It is a hidden counterpart of the named surface
 * style component without name and visibility inputs, so the side sits at index 0. The side is
 * read as an integer, cast to IfcSurfaceSide and defaults to BOTH. Without shading the component
 * warns and leaves the output unset. Otherwise the style's entity ids are passed to setData after
 * the output is set.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCSurfaceStyleSS : ggGHComp
	{
		public ggCreateIFCSurfaceStyleSS() : base(GH_IFCSchema.NamePrefix + "IFC.PresentationStyle", "SurfaceStyle", ResourceStrings.Get(11113), GH_IFCSchema.Category, GH_IFCSchema.SubCategoryPrefix + "Visualisation") { }

        public override GH_Exposure Exposure { get { return GH_Exposure.primary | GH_Exposure.hidden; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddIntegerParameter("Surface Side", "Side", "Surface Side" + ggGHBasic.Enums(Enum.GetNames(typeof(IfcSurfaceSide))), GH_ParamAccess.item, (int)IfcSurfaceSide.BOTH);
            // Enum hints go on index 0, the integer input just registered.
            ggGHBasic.HintParameterToEnum(pManager[0] as Param_Integer, Enum.GetNames(typeof(IfcSurfaceSide)));
            pManager.AddGenericParameter("Style", "Style", "", GH_ParamAccess.item);
            pManager.AddGenericParameter("Lighting", "Lght", "", GH_ParamAccess.item);
            pManager.AddGenericParameter("Rendering", "Rnd", "", GH_ParamAccess.item);
            pManager.AddGenericParameter("Refraction", "Rfrct", "", GH_ParamAccess.item);
            pManager.AddGenericParameter("StyleWithTextures", "StylTxtr", "", GH_ParamAccess.item);
            // Inputs 1 to 5 are optional; Surface Side at index 0 is not, though it defaults to
            // BOTH.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;
        }

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IFCPresentationStyle", "PresentSty", "", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			int q = 0;
			IfcSurfaceSide surfaceSide = IfcSurfaceSide.BOTH;
			// Without side data, BOTH stays in place.
			if (DA.GetData(0, ref q))
			{
				try
				{
					surfaceSide = (IfcSurfaceSide)q;
				}
				catch (Exception) { };
			}


			GH_IFCSurfaceStyleShading shading = null;
            // The shading input is needed for any output; a missing or unconvertible value ends in
            // the warning below.
            if (DA.GetData(1, ref shading))
            {
                List<int> entityIds = new List<int>();
                // Same construction as the named component, with an empty name and null for the
                // four remaining style arguments.
                DA.SetData(0, new GH_IFCPresentationStyle(new IfcSurfaceStyle("", surfaceSide, shading.Value as IfcSurfaceStyleShading, null, null, null, null, entityIds)));
                setData(entityIds);
				return;
			}
			AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid shading");
		}

		#region Icon
		/// <summary>
		/// Grasshopper identifies the component in saved files by this GUID, so it must stay fixed.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("7cb1245d-31e5-4a12-92d0-dbabaaeaa2ed"); }
		}

		protected override System.Drawing.Bitmap Icon
		{
			get { return Properties.Resources.CurveFont; }
		}
		#endregion
	}
}
