/*
 * A Grasshopper component that assigns an IFC distribution system to a spatial element and outputs
 * it as a GH_IFCDistributionSystem. The system type comes from ParamIfcDistributionSystemType,
 * declared below. Like the transport element type parameter, it is edited through a picker in its
 * right-click menu, with Escape restoring a copy taken at menu build and Return storing the
 * selection. SolveInstance reads the optional text inputs, then requires the spatial element and
 * the type, builds the system, and passes the filled style id list to setData. Exceptions are
 * reported as an error message on the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using DALSALIO.Properties;
using Grasshopper.Kernel.Parameters.Hints;

using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// See IFC documentation for details.
	/// </summary>
	public class ggCreateIFCDistributionSystem : ggGuidComp
	{
		public ggCreateIFCDistributionSystem () : base ("GG IFC Distribution System", "ggSys", "Assign an IFC distribution system to a spatial element, in order to create a group of elements in the IFC project that can be accessed individually by software in accordance with the IFC specification","prireVik", "Distribution" ) {}
		public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter(
				"Spatial Elements",
				"ggSpatial",
				"Spatial Elements",
				GH_ParamAccess.item);
			// The type parameter gets one default-constructed value in its persistent data. Input
			// 1 therefore yields a value even when nothing is wired to it.
			ParamIfcDistributionSystemType ParamIfcDistributionSystemType = new ParamIfcDistributionSystemType();
			ParamIfcDistributionSystemType.PersistentData.Append(new GH_IFCDistributionSystemEnum());
			pManager.AddParameter(
				ParamIfcDistributionSystemType,
				"Type",
				"ggType",
				"Type",
				GH_ParamAccess.item);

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
				"Optional name of the prireVik Distribution System (Label).\nDefault: \"prireVik Distribution System\"",
				GH_ParamAccess.item,
				"prireVik Distribution System"
			);
			pManager.AddTextParameter(
				"Description",
				"ggDesc",
				"Optional description (Text).",
				GH_ParamAccess.item,
				""
			);
			pManager.AddTextParameter(
				"Long Name",
				"ggLongName",
				"Optional long name of the prireVik Distribution System.",
				GH_ParamAccess.item,
				""
			);
			pManager.AddTextParameter(
				"Type Name",
				"ggType",
				"Type Name",
				GH_ParamAccess.item,
				""
			);
			pManager.AddTextParameter(
				"Ifc DistributionSystem ObjectType",
				"ggObjType",
				"An long form definition of an IFC Distribution System.",
				GH_ParamAccess.item,
				""
			);

			// Inputs 2 to 7 are optional. Only the spatial element and the system type are
			// required.
			pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter(
				"IFC Distribution System",
				"ggSys",
				"IFC Distribution System",
				GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			try
			{
				base.SolveInstance(DA);

				// Each text variable defaults to empty and keeps that value when its GetData call
				// fails.
				var globalId = "";
				var name = "";
				var description = "";
				var longName = "";
				var typeName = "";
				var objType = "";

				DA.GetData(3, ref name);
				DA.GetData(4, ref description);
				DA.GetData(5, ref longName);
				DA.GetData(6, ref typeName);
				DA.GetData(7, ref objType);
				// The global ID is read last among the text inputs, but order does not matter here
				// because each read targets its own index.
				DA.GetData(2, ref globalId);
				List<int> styleIds = new List<int>();
				GH_IFCSpatialElement spatialElement = null;
				// Without a spatial element the component returns with no output, after the text
				// inputs have already been read.
				if (!DA.GetData(0, ref spatialElement)) return;

				//Match the IFC Distribution System (SystemType) enum
				var eIfcDistributionSystemEnum = new GH_IFCDistributionSystemEnum();
				// Reads into a pre-built wrapper. If no type arrives the component returns with no
				// output.
				if (!DA.GetData(1, ref eIfcDistributionSystemEnum)) return;
				
				// Name, long name and the enum value go through the constructor. Guid, Description
				// and ObjectType are set in the initializer after construction.
				DA.SetData(0, new GH_IFCDistributionSystem(new DALSALIO.IFC.IfcDistributionSystem(
					(DALSALIO.IFC.IfcSpatialElement)spatialElement.Value, 
					name,
					longName,
					eIfcDistributionSystemEnum.Value,
					styleIds)
				{
					Guid = getGuid(globalId),
					Description = description,
					ObjectType = objType
				}));
				// setData runs after construction so it receives any ids the constructor added to
				// the list.
				setData(styleIds);
			}
			catch (Exception e)
			{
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
			get { return new Guid("{9643f9f0-d25c-4c96-95ad-0e73efdcc4e2}"); }
		}
	}

	/// <summary>
	/// Persistent parameter holding a distribution system enum, edited through a picker control in
	/// its right-click menu instead of the standard prompt.
	/// </summary>
	public class ParamIfcDistributionSystemType : GH_PersistentParam<GH_IFCDistributionSystemEnum>
	{
		/// <summary>
		/// Copy of the persistent values taken when the menu is built. Escape restores from it, and
		/// closing the drop-down empties it.
		/// </summary>
		protected List<GH_IFCDistributionSystemEnum> m_old_options = new List<GH_IFCDistributionSystemEnum>();

		//Empty constructor
		public ParamIfcDistributionSystemType () : base (new GH_InstanceDescription ("Distribution System Type", "DistribSysType", "Distribution System Type", "prireVik" ,"Distribution" )) {
		}

		public override Guid ComponentGuid
		{
			get { return new Guid("{91df032c-5069-49fa-97bf-534893be67a7}"); }
		}

		protected override System.Drawing.Bitmap Icon
		{
			get { return DALSALIO.Properties.Resources.qet; }
		}

		//Overridden classes
		public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

		protected override ToolStripMenuItem Menu_CustomSingleValueItem()
		{
			//Customise click message
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("Distribution System Type");
			DALSALIO.Forms.IFCDistributionSystemUI IfcDstribSysTypeUI = new DALSALIO.Forms.IFCDistributionSystemUI();
			// The picker opens on the first stored value cast to int, or on index 0 when nothing
			// is stored.
			if 	(PersistentData.DataCount >= 1)
				IfcDstribSysTypeUI.OpenHatch((int)PersistentData.get_FirstItem(true).Value);
			else 
				IfcDstribSysTypeUI.OpenHatch(0);
			// Replaced on every menu build so the copy matches the values at the moment this menu
			// opened.
			m_old_options = new List<GH_IFCDistributionSystemEnum>();
			foreach (GH_IFCDistributionSystemEnum persistentValue in PersistentData)
				m_old_options.Add(persistentValue);
			// Embeds the picker in the drop-down and routes its key presses to
			// Menu_LoftOptionsKeyDown.
			GH_DocumentObject.Menu_AppendCustomItem((ToolStrip)toolStripMenuItem.DropDown, (Control)IfcDstribSysTypeUI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
			toolStripMenuItem.DropDownClosed += new EventHandler(this.Menu_LoftOptionsClosed);
			return (ToolStripMenuItem)toolStripMenuItem;
		}

		/// <summary>
		/// Clear option list.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
		{
			m_old_options.Clear();
		}

		protected override GH_GetterResult Prompt_Plural(
			ref List<GH_IFCDistributionSystemEnum> values)
		{
			// Entering several values through the prompt is not supported, so this always cancels.
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(
			ref GH_IFCDistributionSystemEnum value)
		{
			// Returns a default-constructed value without asking the user.
			value = new GH_IFCDistributionSystemEnum();
			return GH_GetterResult.success;
		}

		/// <summary>
		/// Event handler for checkbox keydown events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Cancel:
				case Keys.Escape:
					// Clearing first keeps the restored copy from doubling up with any current
					// values.
					PersistentData.Clear();
					if (m_old_options != null)PersistentData.AppendRange(m_old_options);
					ExpireSolution(true);
					break;
				case System.Windows.Forms.Keys.Return:
					PersistentData.Clear();
					// Casts the picker's selected index to IfcDistributionSystemEnum. This only
					// works when the sender's control is the IFCDistributionSystemUI added in
					// Menu_CustomSingleValueItem.
					GH_IFCDistributionSystemEnum distributionsystem = new GH_IFCDistributionSystemEnum((DALSALIO.IFC.IfcDistributionSystemEnum)((DALSALIO.Forms.IFCDistributionSystemUI)sender.Control).GetSel());
					PersistentData.Append(distributionsystem);
					ExpireSolution(true);
					break;
			}
		}
	}
}
