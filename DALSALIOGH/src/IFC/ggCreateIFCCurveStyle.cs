/*
 * Builds an IFC curve style from a name, an optional predefined curve font, a thickness and a
 * colour, and outputs it wrapped as a GH_IFCPresentationStyle. SolveInstance reads the inputs back
 * by the index order set in RegisterInputParams, so the two methods must change together. One
 * entityIds list is passed to the colour item and the curve style constructors, then handed to
 * setData after the output is set.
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
	public class ggCreateIFCCurveStyle : ggGHComp
	{
        #region Constructors
        public ggCreateIFCCurveStyle() : base(GH_IFCSchema.NamePrefix + "IFC.PresentationStyle", "CurveStyle", ResourceStrings.Get(5219), GH_IFCSchema.Category, GH_IFCSchema.SubCategoryPrefix + "Visualisation") { }
        #endregion
        #region Members
        #endregion
        #region Properties
        public override GH_Exposure Exposure { get { return ggExposure.PresentationStyle; } }
		#endregion

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item, "");
			pManager.AddBooleanParameter("Visibility", "Vsblty", "", GH_ParamAccess.item, true);
            pManager.AddGenericParameter("PreDefinedCurveFont", "PreDefStyle", "", GH_ParamAccess.item);
            pManager.AddNumberParameter("Tickness", "Tk", "Tickness", GH_ParamAccess.item, 0);
            pManager.AddColourParameter("Colour", "Colour", "Colour", GH_ParamAccess.item, Color.Empty);

			// Marks all five inputs optional, so the solve runs on defaults when any is left
			// unconnected; the loop bound must match the number of inputs registered above.
			for (int i = 0; i < 5; i++) pManager[i].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IFCPresentationStyle", "PresentSty", "", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			string name = "";
			DA.GetData(0, ref name);

            bool vis = true;
            DA.GetData(1, ref vis);

			GH_IFCEntity font = null;
			DA.GetData(2, ref font);
			double widthd = 0;
			DA.GetData(3, ref widthd);
			Color colD = Color.Empty;
			DA.GetData(4, ref colD);
            List<int> entityIds = new List<int>();
            // Only Color.Empty, the input default, means no colour: null is passed on and no
            // ColourRgbItem is created, while any set colour, including black, builds one.
            var col = colD == Color.Empty  ? null : new ColourRgbItem(ModelFactory.Instance,Constants.DEFAULT,colD,entityIds);
			IMeasureSelect w = null;
			// Thickness of zero or less leaves the width null; for example 0.5 becomes
			// IfcPositiveLengthMeasure(0.5), while the default 0 gives no width.
			if (widthd > 0) w = new IfcPositiveLengthMeasure(widthd);

			// The font reaches the style only if its wrapped value is an IColoured; any other
			// entity type gives null, the same as an empty input.
			GH_IFCPresentationStyle gps = new GH_IFCPresentationStyle(new IfcCurveStyle(ModelFactory.Instance, name, font == null ? null : font.Value as IColoured, w, col, entityIds));
			DA.SetData(0, gps);
            setData(entityIds);
		}

		#region Icon
		/// <summary>
		/// Grasshopper identifies the component in saved files by this GUID, so it must stay fixed.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("437eb9e9-101d-4399-9d6c-03e5f1a9eef3"); }
		}

		protected override System.Drawing.Bitmap Icon
		{
			get { return Properties.Resources.CurveFont; }
		}
		#endregion
	}
}
