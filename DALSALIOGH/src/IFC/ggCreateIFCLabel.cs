/*
 * Grasshopper component that turns a text input into an IfcLabel and outputs it wrapped in a
 * GH_IFCSimpleValue. It performs no length or content check.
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
	
	public class ggCreateIFCLabel : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.septenary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCLabel() : base("GG Create IfcLabel", "IFCLb", "Create IfcLabel","Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddTextParameter("Text", "Text", "Text", GH_ParamAccess.item);
			
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcLabel", "IFCLbl", "IFC Label", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			string s1 = null;
			
			// The return value of GetData is ignored. With no input, s1 is still null when it
			// reaches the IfcLabel constructor, and a value is set on the output anyway.
			DA.GetData(0, ref s1);
			var IfcLabel = new IfcLabel(s1);
			DA.SetData(0, new GH_IFCSimpleValue(IfcLabel));
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions find this component by this id, so it must not change.
				return new Guid("4b26b888-8aae-440c-baa3-4e1d5de843f1");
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
