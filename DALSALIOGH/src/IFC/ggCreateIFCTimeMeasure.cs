/*
 * Grasshopper component that takes one number, rejects zero and negatives with an error, and
 * otherwise wraps the number in an IfcTimeMeasure. The result is output as a GH_IFCMeasureValue,
 * and no state is kept between solves.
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
	
	public class ggCreateIFCTimeMeasure : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.quinary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCTimeMeasure() : base("GG Create IfcTimemeasure", "IFCtime", "Create IfcTimeMeasure","Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddNumberParameter("IfcTimemeasure", "Plm", "IfcTimemeasure", GH_ParamAccess.item);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcTimeMeasure", "Plm", "IFC Time Measure", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_Number number_IN = null;
			
			if (DA.GetData(0, ref number_IN))
			{
				// A duration of 0.0 raises the error just as negatives do; 0.5 becomes an
				// IfcTimeMeasure of 0.5.
				if (number_IN.Value <= 0.0)
				{
					this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "IfcAREAMeasure must be greater than 0");
				}
				else
				{
					IfcTimeMeasure timeMeasure = new IfcTimeMeasure(number_IN.Value);
					DA.SetData(0, new GH_IFCMeasureValue(timeMeasure ));
				}
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// The id ties saved definitions to this component and must not change.
				return new Guid("113eb7ae-ef88-40a4-9ff8-15dcb2afe0a8");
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
