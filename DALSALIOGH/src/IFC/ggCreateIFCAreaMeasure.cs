/*
 * Grasshopper component that takes one number and rejects zero and negative values with an error.
 * Any other value is wrapped in an IfcAreaMeasure, placed inside a GH_IFCMeasureValue, and sent to
 * the single generic output. Nothing is kept between solves.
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
	
	public class ggCreateIFCAreaMeasure : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				// The quinary flag places the component in the fifth section of its panel, and the
				// obscure flag keeps it out of the regular toolbar view.
				return GH_Exposure.quinary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCAreaMeasure() : base("GG Create IfcAreaMeasure", "IFCaream", "Create IfcAreaMeasure", "Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddNumberParameter("AreaMeasure", "IFCar", "AreaMeasure", GH_ParamAccess.item);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcAreaMeasure", "IFCar", "IFC Area Measure", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_Number number_IN = null;
			
			if (DA.GetData(0, ref number_IN))
			{
				// Zero counts as invalid: 0.0 raises the error and leaves the output empty, while
				// 0.001 passes through.
				if (number_IN.Value <= 0.0)
				{
					this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "IfcAREAMeasure must be greater than 0");
				}
				else
				{
					IfcAreaMeasure ifcAreaMeasure = new IfcAreaMeasure(number_IN.Value);
					DA.SetData(0, new GH_IFCMeasureValue(ifcAreaMeasure ));
				}
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// Grasshopper matches saved definitions to this component by this id, so the id
				// must not change.
				return new Guid("c4144df7-7374-456c-bc84-2df9f8f8aadb");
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
