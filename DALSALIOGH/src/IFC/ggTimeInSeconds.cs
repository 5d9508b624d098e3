/*
 * Grasshopper component that adds seconds, minutes, hours, days, weeks and years into one total in
 * seconds and outputs it as a plain number. Every input defaults to zero, so any input left
 * unconnected adds nothing. It does no IFC wrapping and keeps no state.
 */
using System;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggTimeInSeconds : GH_Component
	{
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.septenary | GH_Exposure.obscure;
			}
		}

		public ggTimeInSeconds() : base("GG Universal Time", "UniversalTime", "Gets time in Seconds since Jan 1 1970 00:00:00", "Kit|IFC", "Measure resources")
		{
		}

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			// SolveInstance reads these inputs by position: 0 is seconds, 1 minutes, 2 hours, 3
			// days, 4 weeks and 5 years. Seconds and years are numbers and may be fractional,
			// while the other four are integers.
			int index = pManager.AddNumberParameter("Seconds","S", "Seconds", GH_ParamAccess.item, 0.0);
			int index2 = pManager.AddIntegerParameter("Minutes","M", "Minutes", GH_ParamAccess.item,0);
			pManager.AddIntegerParameter("Hours","H", "Hours", GH_ParamAccess.item, 0);
			pManager.AddIntegerParameter("Days","D", "Days", GH_ParamAccess.item, 0);
			pManager.AddIntegerParameter("Weeks","W", "Weeks",GH_ParamAccess.item, 0);
			pManager.AddNumberParameter("Years","Y", "Years", GH_ParamAccess.item, 0);
				
		}
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			// The output is a GH_Number, not an IFC wrapper, so it can feed any number input.
			pManager.AddNumberParameter("Seconds","S", "Seconds", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_Number DurationMeasure  = null;
			GH_Integer Hours  = null;
			GH_Integer Minutes  = null;
			GH_Integer Days = null;
			GH_Integer Weeks  = null;
			GH_Number Years  = null;
			// The && chain stops at the first input that yields no data, and in that case no
			// output is set.
			if (DA.GetData(0, ref DurationMeasure) && DA.GetData(1, ref Minutes) && DA.GetData(2, ref Hours) && DA.GetData(3, ref Days) && DA.GetData(4, ref Weeks) && DA.GetData(5, ref Years))
			{
				
				// A year counts as 8760 hours, which is 365 days, and a week as 168 hours. For
				// example, 1 day, 2 hours and 30 seconds gives 86400 + 7200 + 30 = 93630.
				double Seconds = Years.Value * 8760.0 * 3600 + Weeks.Value * 168.0 * 3600 + Days.Value * 24 * 3600 + Hours.Value * 3600 + Minutes.Value * 60 + DurationMeasure.Value;
			
		
				DA.SetData(0, new GH_Number(Seconds));
			}
	
		}

		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions locate this component by this id, so it must stay the same.
				return new Guid("7aeb0a76-836b-4c4b-8cb6-3396790e3411");
			}
		}
		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qgm;
			}
		}
	}
}
