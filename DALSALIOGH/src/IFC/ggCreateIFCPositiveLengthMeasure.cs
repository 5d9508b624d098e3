/*
 * Grasshopper component that accepts one number, rejects zero and negatives with an error, and
 * wraps any larger value in an IfcPositiveLengthMeasure. The result is output as a
 * GH_IFCMeasureValue, and no state is kept.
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
	
	public class ggCreateIFCPositiveLengthMeasure : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				// The quinary and obscure flags place the component in the same panel section as
				// the other measure creators and keep it out of the regular toolbar view.
				return GH_Exposure.quinary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCPositiveLengthMeasure() : base("GG Create IfcPositiveLengthMeasure", "IFCplm", "Create IfcPositiveLengthMeasure", "Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddNumberParameter("IfcpostiveLengthMeasure", "IFCpL", "IfcpostiveLengthMeasure", GH_ParamAccess.item);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcPositiveLengthMeasure", "IFCpL", "IFC Positive Length Measure", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_Number number_IN = null;
			
			if (DA.GetData(0, ref number_IN))
			{
				// Both 0.0 and negative values raise the error and leave the output empty; for
				// example, 2.5 becomes an IfcPositiveLengthMeasure of 2.5.
				if (number_IN.Value <= 0.0)
				{
					this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "IfcAREAMeasure must be greater than 0");
				}
				else
				{
					IfcPositiveLengthMeasure IfcPositiveLengthMeasure = new IfcPositiveLengthMeasure(number_IN.Value);
					DA.SetData(0, new GH_IFCMeasureValue(IfcPositiveLengthMeasure ));
				}
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions depend on this id, so it must stay fixed.
				return new Guid("bf990d5c-606f-4c58-be45-5e508a7d23e8");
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
