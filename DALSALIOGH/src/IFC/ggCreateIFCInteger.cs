/*
 * Grasshopper component that wraps one integer input in an IfcInteger and outputs it as a
 * GH_IFCSimpleValue. It applies no range check and keeps no state.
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
	public class ggCreateIFCInteger : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.septenary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCInteger() : base("GG Create IfcInteger", "IFCint", "Create IfcInteger", "Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddIntegerParameter("IfcInteger", "IFCint", "IfcInteger", GH_ParamAccess.item);
			
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IFC Integer", "IFCint", "IFC Integer", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{	
			GH_Integer Int_In = null;
			
			// Any integer is accepted, including negatives and zero. If the input has no data, the
			// output stays empty.
			if (DA.GetData(0, ref Int_In))
			{
				IfcInteger IfcInteger = new IfcInteger(Int_In.Value);
				DA.SetData(0, new GH_IFCSimpleValue(IfcInteger ));
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions locate the component by this id, so it must stay the same.
				return new Guid("90c1c11b-32f8-4df1-b623-7c64a3e6877a");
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
