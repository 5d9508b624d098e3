using System;
using System.Drawing;
using Grasshopper.Kernel;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using GH_IO.Serialization;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Builds a compound plane angle from degree, minute, second and microsecond parts and outputs
	/// it in decimal degrees. Hidden, so it shows no preview.
	/// </summary>
	public class ggCreateIFCCompoundPlaneAngle : ggGHComp
	{
	
		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.septenary;
			}
		}

		public ggCreateIFCCompoundPlaneAngle() : base("GG Create IfcCompoundPlaneAngle", "Non", "no tal", "Kit|IFC", "Measure resources")
		{
			Hidden = true;
		}
	
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddIntegerParameter("Degrees", "D", "Default value is 0", GH_ParamAccess.item, 0);
			pManager.AddIntegerParameter("Minutes", "M", "Default value is 0", GH_ParamAccess.item, 0);
			pManager.AddIntegerParameter("Seconds", "S", "Default value is 0", GH_ParamAccess.item, 0);
			pManager.AddIntegerParameter("Microseconds", "M", "Default value is 0", GH_ParamAccess.item, 0);
		}
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddNumberParameter("ComplexPlaneAngleMeasure", "ComplexPlaneAngleMeasure", "ComplexPlaneAngleMeasure", GH_ParamAccess.item);
		}

		/// <summary>
		/// Any exception is caught and shown on the component as an error with its stack trace, so
		/// a bad value never stops the rest of the solution.
		/// </summary>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			try
			{ base.SolveInstance(DA);
				// Each part starts at 0, and GetData leaves it unchanged when its input has no
				// value, so unset parts count as 0.
				int d = 0;
				int m = 0;
				int s = 0;
				int us = 0;
				DA.GetData(0, ref d);
				DA.GetData(1, ref m);
				DA.GetData(2, ref s);
				DA.GetData(3, ref us);
				// The output is the angle in decimal degrees, the number the site's Latitude and
				// Longitude take.
				DA.SetData(0, d + m / 60.0 + s / 3600.0 + us / 3.6e9);
			}
			catch (Exception ex)
			{
				
				base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, string.Concat(ex.Message,ex.StackTrace));
			}
		}

	
		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions find this component by this Guid, so changing it breaks files
				// that already use it.
				return new Guid("a997ddab-eb70-4c92-875c-88eacdc63e6f");
			}
		}

		
		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.qfx;
			}
		}
	}
}
