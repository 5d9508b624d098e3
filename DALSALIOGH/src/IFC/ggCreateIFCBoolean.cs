/*
 * Grasshopper component that wraps a single boolean input in an IfcBoolean and passes it on as a
 * GH_IFCSimpleValue. True and false both pass through unchecked, and no state is kept.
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
	public class ggCreateIFCBoolean : GH_Component
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				// The septenary flag puts the component in the seventh section of the panel, where
				// the simple-value creators in this group sit.
				return GH_Exposure.septenary | GH_Exposure.obscure;
			}
		}

		public ggCreateIFCBoolean() : base("GG Create IfcBoolean", "IFCboo", "Create IfcBoolean", "Kit|IFC", "Measure resources")
		{
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddBooleanParameter("IfcBoolean", "IFContrue", "IfcBoolean", GH_ParamAccess.item);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IFC Boolean", "IFContrue", "IFC Boolean", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_Boolean bool_IN = null;
			// If the input holds no data, GetData returns false and the output stays empty rather
			// than defaulting to false.
			if (DA.GetData(0, ref bool_IN))
			{
				IfcBoolean IfcBoolean = new IfcBoolean(bool_IN.Value);
				DA.SetData(0, new GH_IFCSimpleValue(IfcBoolean ));
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions find this component by this id, so it must stay fixed.
				return new Guid("cb04aa6e-b131-44a8-8949-7fad47aa0495");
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
