/*
 * Grasshopper component that turns a text input into an IfcText and outputs it wrapped in a
 * GH_IFCSimpleValue. It performs no check on the text.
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
	
	public class ggCreateIFCText : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.septenary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCText() : base("GG Create IfcText", "IFCtxt","Create IfcText","Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddTextParameter("Text", "Text", "Text", GH_ParamAccess.item);
			
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcText", "IFCTxt", "IFC Text", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			string s1 = null;
			
			// The result of GetData is not checked. Without input, s1 is still null when it is
			// passed to the IfcText constructor, and the output is set anyway.
			DA.GetData(0, ref s1);
			var IfcText = new IfcText(s1);
			DA.SetData(0, new GH_IFCSimpleValue(IfcText));
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions find this component by this id, so it must stay fixed.
				return new Guid("3c096ede-5cbc-4179-aa8d-4a500d688623");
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
