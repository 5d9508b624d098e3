/*
 * Grasshopper component that reads a count, rejects negative values with an error, and otherwise
 * wraps the count as an IfcCountMeasure inside a GH_IFCMeasureValue. Its one input and one output
 * are both items.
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
	
	public class ggCreateIFCCountMeasure : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.quinary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCCountMeasure() : base("GG Create IfcCountMeasure", "IFCount", "Create IfcCountMeasure", "Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddNumberParameter("Count", "Count", "Count", GH_ParamAccess.item);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IFC Count Measure", "Count", "IFC Count Measure", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// The input is registered as a number but read into GH_Integer, so Grasshopper casts
			// the incoming value to an integer. If that cast fails, GetData returns false and
			// nothing is output.
			GH_Integer int_IN = null;
			
			if (DA.GetData(0, ref int_IN))
			{
				// Unlike the area check, zero is accepted here: -1 raises the error, while 0
				// becomes a count of zero.
				if (int_IN.Value < 0)
				{
					this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "IfcAREAMeasure must be greater than 0");
				}
				else
				{
					IfcCountMeasure IfcCountMeasure = new IfcCountMeasure(int_IN.Value);
					DA.SetData(0, new GH_IFCMeasureValue(IfcCountMeasure ));
				}
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// This id ties saved definitions to this component and must not change.
				return new Guid("e2b74b81-c8a2-4ef2-94ac-3f7dc43817aa");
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
