/*
 * Builds an IFC curve style from an optional predefined font, thickness and colour, always with an
 * empty name, and outputs it as a GH_IFCPresentationStyle. Unlike the named curve style component
 * it has no name or visibility inputs, so its input indices start at the font. One entityIds list
 * is threaded through the colour item and curve style constructors and then passed to setData.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCCurveStyleSS : ggGHComp
	{
		public ggCreateIFCCurveStyleSS() : base(GH_IFCSchema.NamePrefix + "IFC.PresentationStyle", "CurveStyle", ResourceStrings.Get(5219), GH_IFCSchema.Category, GH_IFCSchema.SubCategoryPrefix + "Visualisation") { }

		public override GH_Exposure Exposure { get { return ggExposure.PresentationStyle; } }

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGenericParameter("PreDefinedCurveFont", "PreDefStyle", "", GH_ParamAccess.item);
			pManager.AddNumberParameter("Tickness", "Tk", "Tickness", GH_ParamAccess.item, 0);
			pManager.AddColourParameter("Color", "Color", "Color", GH_ParamAccess.item, Color.Empty);
            // All three inputs are optional; their defaults of 0 thickness and Color.Empty give a
            // style with no width and no colour.
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IFCPresentationStyle", "PresentSty", "", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCEntity font = null;
			DA.GetData(0, ref font);
			double widthd = 0;
			DA.GetData(1, ref widthd);
			Color colD = Color.Empty;
			DA.GetData(2, ref colD);
            List<int> entityIds = new List<int>();
            // Only a set colour creates a ColourRgbItem; Color.Empty passes null to the style.
            var col = colD == Color.Empty ? null : new ColourRgbItem(ModelFactory.Instance, Constants.DEFAULT, colD, entityIds);
			IMeasureSelect w = null;
			// A thickness of 0 or less gives no width measure; 2.0 becomes
			// IfcPositiveLengthMeasure(2.0).
			if (widthd > 0) w = new IfcPositiveLengthMeasure(widthd);

			// A font whose value is not IColoured drops to null, the same as no input.
			GH_IFCPresentationStyle gps = new GH_IFCPresentationStyle(new IfcCurveStyle(ModelFactory.Instance, "", font == null ? null : font.Value as IColoured, w, col, entityIds));
			DA.SetData(0, gps);
            setData(entityIds);
		}

		#region Icon
		public override Guid ComponentGuid
		{
			get { return new Guid("0847643a-994c-4de4-8fd3-217b88fe245a"); }
		}

		protected override System.Drawing.Bitmap Icon
		{
			get { return Properties.Resources.CurveFont; }
		}
		#endregion
	}
}
