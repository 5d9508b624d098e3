/*
 * Grasshopper component that wraps one number in an IfcReal and outputs it as a GH_IFCSimpleValue.
 * It accepts any value and keeps no state.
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
	public class ggCreateIFCReal : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.septenary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCReal() : base("GG Create IfcReal", "IFCrea", "Create IfcReal", "Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddNumberParameter("Real", "IFCrea", "Real", GH_ParamAccess.item);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IFC Real", "IFCrea", "IFC Real", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// The number is read straight into a double instead of a GH_Number. The 0.0 start
			// value never reaches the output, because SetData runs only after GetData succeeds.
			double double_In = 0.0;
			if (DA.GetData(0, ref double_In))
			{
				IfcReal ifcReal = new IfcReal(double_In);
				DA.SetData(0, new GH_IFCSimpleValue(ifcReal ));
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// This id binds saved definitions to the component and must not change.
				return new Guid("91fc1fd5-952e-45d2-a11d-7ad60a23c7d7");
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
