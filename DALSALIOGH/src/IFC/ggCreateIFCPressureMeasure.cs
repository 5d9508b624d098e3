/*
 * Grasshopper component that wraps any number in an IfcPressureMeasure with no range check. Unlike
 * the other measure creators in this group, it outputs a GH_IFCDerivedMeasureValue rather than a
 * GH_IFCMeasureValue.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using DALSALIO.GH.IFC;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using GH_IO.Serialization;

namespace DALSALIO.GH.IFC
{
	
	public class ggCreateIFCPressureMeasure : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.quinary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCPressureMeasure() : base("GG Create IfcPressureMeasure", "IFCprs", "Create IfcPressureMeasure", "Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddNumberParameter("PressureMeasure", "PressureMeasure", "PressureMeasure", GH_ParamAccess.item);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcPressureMeasure", "PressureMeasure", "IFC Pressure Measure", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_Number number_IN = null;
			
			// Negative and zero pressures are passed through unchanged, and the output is set only
			// when the input holds data.
			if (DA.GetData(0, ref number_IN))
			{
				IfcPressureMeasure IfcPressureMeasure = new IfcPressureMeasure(number_IN.Value);
				// Downstream code that expects a GH_IFCMeasureValue will receive a
				// GH_IFCDerivedMeasureValue here instead.
				DA.SetData(0, new GH_IFCDerivedMeasureValue(IfcPressureMeasure ));
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions locate this component by this id, so it must not change.
				return new Guid("9e6dbe3c-5f83-4c43-94e5-93a77d661f7b");
			}
		}

		
		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.qgm;
			}
		}
	}
}
