/*
 * Grasshopper component that reads a GH_IFCLogical from a custom ParamIfcLogical input. It wraps
 * that value's Value in an IfcLogical and outputs it as a GH_IFCSimpleValue.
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
	
	public class ggCreateIFCLogical : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.septenary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCLogical() : base("GG Create IfcLogical", "IFClog", "Create IfcLogical","Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			var param = new ParamIfcLogical();
			// Seeding the parameter's persistent data with a new GH_IFCLogical gives the input a
			// stored value when nothing is wired in, so the component still produces output.
			param.PersistentData.Append(new GH_IFCLogical());
			pManager.AddParameter(param, "IfcLogical", "IfcLogical", "IfcLogical", GH_ParamAccess.item);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcLogical", "IfcLogical", "IFC Logical", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_IFCLogical logical_IN = null ;
			// GetData fails, and the output stays empty, only when that stored value has been
			// cleared and nothing is connected.
			if (DA.GetData(0, ref logical_IN))
			{
				IfcLogical ifcLogical = new IfcLogical(logical_IN.Value);
				DA.SetData(0, new GH_IFCSimpleValue(ifcLogical));
			}
		}

		
		public override Guid ComponentGuid
		{
			get
			{
				// The id must stay fixed for saved definitions to reconnect to this component.
				return new Guid("5b76b24c-6a71-4880-9c1a-d8b4a179cbe0");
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
