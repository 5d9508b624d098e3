/*
 * A Grasshopper component that builds an IFC distribution port attached to a distribution element.
 * Flow direction, port type and system type arrive as integer inputs and are cast to their IFC
 * enums. The location point becomes a plane with world X and Y axes. The port is wrapped in a
 * GH_IFCProduct and sent to the single output, and the style id list filled during construction is
 * then passed to setData. Any exception becomes an error message on the component instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using static DALSALIO.GH.ggGHBasic;
using DALSALIO.Properties;

using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// See IFC documentation for details.
	/// </summary>
	public class ggCreateIFCDistributionPort : ggGuidComp
	{
		public ggCreateIFCDistributionPort () 
			: base ("GG IFC Distribution Port", "ggConPort", "An end point defining how the elements in an IFC system can connect each other.","prireVik", "Distribution" ) { }
		public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter(
				"Distribution Element",
				"ggDistrib",
				"Distribution Element",
				GH_ParamAccess.item);

			// The enum's names feed both the help text of the input and the value editor set up
			// just below, so the listed choices come straight from the enum.
			var pts = System.Enum.GetNames(typeof(DALSALIO.IFC.IfcFlowDirectionEnum));
			pManager.AddIntegerParameter(
				"Flow Direction",
				"ggFlowDir",
				"Flow Direction" + SolveInstance_HelpResourceString(pts),
				GH_ParamAccess.item,
				(int) (DALSALIO.IFC.IfcFlowDirectionEnum.NOTDEFINED)
			);
			// Index 1 is the parameter just added. The later calls use indices 2 and 3 for the
			// same reason, so reordering inputs means updating these indices.
			SetupEditorInterface(pManager[1] as Param_Integer, pts);

			pts = System.Enum.GetNames(typeof(DALSALIO.IFC.IfcDistributionPortTypeEnum));
			pManager.AddIntegerParameter(
				"Port Type",
				"ggPortType",
				"Port Type" + SolveInstance_HelpResourceString(pts),
				GH_ParamAccess.item,
				(int) DALSALIO.IFC.IfcDistributionPortTypeEnum.CABLE
			);
			SetupEditorInterface(pManager[2] as Param_Integer, pts);

			pts = System.Enum.GetNames(typeof(DALSALIO.IFC.IfcDistributionSystemEnum));
			pManager.AddIntegerParameter(
				"System Type",
				"ggSysType",
				"System Type" + SolveInstance_HelpResourceString(pts),
				GH_ParamAccess.item,
				(int) (DALSALIO.IFC.IfcDistributionSystemEnum.DATA)
			);
			SetupEditorInterface(pManager[3] as Param_Integer, pts);

			pManager.AddPointParameter(
				"Location",
				"ggLoc",
				"Location",
				GH_ParamAccess.item
			);
			pManager.AddTextParameter(
				"Global ID",
				"ggId",
				"A unique alpha-numeric string for identification of this element.\n"
				+ "Default: automatic based on algorithm for UUIDs.",
				GH_ParamAccess.item,""
			);
			pManager.AddTextParameter(
				"Name",
				"ggName",
				"Optional name of the prireVik Distribution Port (Label).\nDefault: \"prireVik Distribution Port\"",
				GH_ParamAccess.item,
				"prireVik Distribution Port"
			);
			pManager.AddTextParameter(
				"Description",
				"ggDesc",
				"Optional description (Text).",
				GH_ParamAccess.item,
				""
			);
			pManager.AddTextParameter(
				"Ifc DistributionPort ObjectType",
				"ggObjType",
				"An long form definition of an IFC distribution port, as an alternative to using enums.",
				GH_ParamAccess.item,
				""
			);

			// Only flow direction is flagged optional. Location has no default value, so an
			// unconnected location makes SolveInstance return without output.
			pManager[1].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter(
				"IFC Distribution Port",
				"ggConElem",
				"IFC Distribution Port",
				GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			try
			{
				base.SolveInstance(DA);

				GH_IFCDistributionElement element = null;
				// Without a distribution element nothing is produced.
				if (!DA.GetData(0, ref element)) return;

				// Each enum starts at NOTDEFINED and is replaced only when its input yields data.
				// The registered defaults, such as CABLE and DATA, therefore apply whenever those
				// inputs are left untouched.
				var flowDirection = DALSALIO.IFC.IfcFlowDirectionEnum.NOTDEFINED;
				var portType = DALSALIO.IFC.IfcDistributionPortTypeEnum.NOTDEFINED;
				var systemType = DALSALIO.IFC.IfcDistributionSystemEnum.NOTDEFINED;

				// One variable is reused for all three enum inputs. Each successful read
				// overwrites it before its cast.
				int enumIndex = 0;
				if (DA.GetData(1, ref enumIndex))
					try { flowDirection = (DALSALIO.IFC.IfcFlowDirectionEnum)enumIndex;
					} catch (Exception) { }
				if (DA.GetData(2, ref enumIndex))
					try { portType = (DALSALIO.IFC.IfcDistributionPortTypeEnum)enumIndex;
					} catch (Exception) { }
				if (DA.GetData(3, ref enumIndex))
					try { systemType = (DALSALIO.IFC.IfcDistributionSystemEnum)enumIndex;
					} catch (Exception) { }

				// The location is required. The port is placed on a plane at that point aligned
				// with the world XY axes.
				var pt = Point3d.Origin; if (!DA.GetData(4, ref pt)) return;

				// Text inputs that give no data leave their variable as an empty string.
				string globalId = "", name = "", description = "", objType = "";
				DA.GetData(5, ref globalId);
				DA.GetData(6, ref name);
				DA.GetData(7, ref description);
				DA.GetData(8, ref objType);
				// The list is handed to the port constructor and then to setData, so setData must
				// run after construction to see whatever ids were added.
				List<int> styleids = new List<int>();
				DA.SetData(0, new GH_IFCProduct (new DALSALIO.IFC.IfcDistributionPort (
					flowDirection,
					portType,
					systemType,
					(DALSALIO.IFC.IfcDistributionElement)element.Value, 
					new Plane (pt, Vector3d.XAxis, Vector3d.YAxis), 
					styleids)
				{
					Guid = getGuid(globalId),
					Name = name,
					Description = description,
					ObjectType = objType
				}));
				setData(styleids);
			}
			catch (Exception e)
			{
				// Both the message and the stack trace are appended to the component's error.
				AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "prireVik Component Error Message: " + e.Message + e.StackTrace);
			}
		}

		/// <summary>
		/// Provides an Icon for the component.
		/// </summary>
		protected override System.Drawing.Bitmap Icon
		{
			get { return DALSALIO.Properties.Resources.qfk; }
		}

		/// <summary>
		/// Gets the unique ID for this component. Do not change this ID after release.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("{5aa4fbf3-86fa-4706-9bbc-d35ebf201377}"); }
		}
	}
}
