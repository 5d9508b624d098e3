/*
 * Builds a named IFC surface style for a chosen surface side from a surface style shading input,
 * and outputs it as a GH_IFCPresentationStyle. SolveInstance reads the inputs by index: name and
 * visibility first, then the side as an integer enum, then the shading. The style is created only
 * when the shading input holds a GH_IFCSurfaceStyleShading. Otherwise a warning is raised and no
 * output is set; on success the entity ids gathered by the constructor go to setData.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCSurfaceStyle : ggGHComp
	{
		public ggCreateIFCSurfaceStyle() : base(GH_IFCSchema.NamePrefix + "IFC.PresentationStyle", "SurfaceStyle", ResourceStrings.Get(11113), GH_IFCSchema.Category, GH_IFCSchema.SubCategoryPrefix + "Visualisation") { }

		public override GH_Exposure Exposure { get { return ggExposure.PresentationStyle; } }

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item, "");
			pManager.AddBooleanParameter("Visibility", "Vsblty", "", GH_ParamAccess.item, true);
            // The default is the integer value of IfcSurfaceSide.BOTH, and ggGHBasic.Enums appends
            // the enum names to the description.
            pManager.AddIntegerParameter("Surface Side", "Side", "Surface Side" + ggGHBasic.Enums(Enum.GetNames(typeof(IfcSurfaceSide))), GH_ParamAccess.item, (int)IfcSurfaceSide.BOTH);
            // Attaches the enum names as value hints to the integer input at index 2, so it must
            // come after the AddIntegerParameter call.
            ggGHBasic.HintParameterToEnum(pManager[2] as Param_Integer, Enum.GetNames(typeof(IfcSurfaceSide)));
            pManager.AddGenericParameter("Style", "Style", "", GH_ParamAccess.item);
			pManager.AddGenericParameter("Lighting", "Lght", "", GH_ParamAccess.item);
			pManager.AddGenericParameter("Rendering", "Rnd", "", GH_ParamAccess.item);
			pManager.AddGenericParameter("Refraction", "Rfrct", "", GH_ParamAccess.item);
            pManager.AddGenericParameter("StyleWithTextures", "StylTxtr", "", GH_ParamAccess.item);
            // Every input except Surface Side at index 2 is optional; the side still has a default
            // of BOTH.
            pManager[0].Optional = pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IFCPresentationStyle", "PresentSty", "", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
            string name = "";
            DA.GetData(0, ref name);
            bool vis = true;
            DA.GetData(1, ref vis);
            base.SolveInstance(DA);
			int sideIndex = 0;
			IfcSurfaceSide surfaceSide = IfcSurfaceSide.BOTH;
			// If the side input gives no data, surfaceSide keeps BOTH; otherwise the integer is
			// cast directly to IfcSurfaceSide.
			if (DA.GetData(2, ref sideIndex))
			{
				try
				{
					surfaceSide = (IfcSurfaceSide)sideIndex;
				}
				catch (Exception) { }
			}
            GH_IFCSurfaceStyleShading shading = null;
			// A shading entity is needed for any output; without one the component warns and sets
			// nothing.
			if (DA.GetData(3, ref shading))
			{
                List<int> entityIds = new List<int>();
                // The name and side go in with the shading cast to IfcSurfaceStyleShading, and the
                // four remaining style arguments are passed as null.
                DA.SetData(0, new GH_IFCPresentationStyle(new IfcSurfaceStyle(name, surfaceSide, shading.Value as IfcSurfaceStyleShading, null, null, null, null, entityIds)));
                setData(entityIds);
                return;
            }
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid shading");
            return;
        }

		#region Icon
		/// <summary>
		/// Grasshopper identifies the component in saved files by this GUID, so it must stay fixed.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("2E92FA59-7231-4999-8A0A-CA75FB8F151E"); }
		}

		protected override System.Drawing.Bitmap Icon
		{
			get { return Properties.Resources.CurveFont; }
		}
		#endregion
	}
}
