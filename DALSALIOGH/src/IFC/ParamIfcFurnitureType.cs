/*
 * A hidden Grasshopper parameter holding IfcFurnitureTypeEnum values that the user sets through a
 * custom drop-down in the parameter's context menu. Building the menu preselects the stored value
 * and copies the current persistent data into m_old_options. The key handler then either commits
 * the selected enum on Enter, or clears the data and appends the copy back on Escape or Cancel.
 * Closing the drop-down empties the copy, and each committed or restored change expires the
 * solution so downstream components recompute.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Represents IfcFurnitureTypeEnum type parameter
	/// </summary>
	public class ParamIfcFurnitureType : GH_PersistentParam<GH_IFCFurnitureType>
	{
		/// <summary>
		/// Copy of the persistent data taken when the menu is built, appended back on Escape or
		/// Cancel.
		/// </summary>
		protected List<GH_IFCFurnitureType> m_old_options = new List<GH_IFCFurnitureType>();
		/// <summary>
		/// Initializes a new instance of ParamIfcFurnitureType class.
		/// </summary>
		public ParamIfcFurnitureType() : base(new GH_InstanceDescription("IfcFurnitureTypeEnum", "T", "IfcFurnitureTypeEnum", "gg", "IFC")) { }

		/// <summary>
		/// Gets the unique ID for this parameter component.
		/// Parameter that inherits from GH_Param will need to override this value.
		/// </summary>
		public override Guid ComponentGuid => new Guid("5254af1b-8fda-4bdc-8ac8-9084ea6e1b59");

		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgl;

		public override GH_Exposure Exposure => GH_Exposure.hidden;

		protected override ToolStripMenuItem Menu_CustomSingleValueItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem("IfcFurnitureTypeEnum");
			{
				var ui = new IFCFurnitureTypeUI();

				// The control can show only a single stored value, so with no items or several
				// items it starts at index 0.
				if (PersistentData.DataCount == 1)
					ui.SetSelected((int)PersistentData.get_FirstItem(true).Value);
				else
					ui.SetSelected(0);

				m_old_options = new List<GH_IFCFurnitureType>();

				foreach (var m in PersistentData)
					m_old_options.Add(m);

				GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, ui, Menu_LoftOptionsKeyDown, true, 150, true);

			}
			item.DropDownClosed += Menu_LoftOptionsClosed;

			return item;
		}

		protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
		{
			m_old_options.Clear();
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCFurnitureType> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCFurnitureType value)
		{
			value = new GH_IFCFurnitureType();
			return GH_GetterResult.success;
		}

		protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					{
						PersistentData.Clear();
						var ui = (IFCFurnitureTypeUI)sender.Control;
						// The control's integer selection is turned back into the enum by
						// Enum.ToObject, so a selection of 2 becomes the member whose underlying
						// value is 2.
						PersistentData.Append(new GH_IFCFurnitureType((IfcFurnitureTypeEnum)Enum.ToObject(typeof(IfcFurnitureTypeEnum), ui.GetSelected())));

						ExpireSolution(true);
						return;
					}
				case Keys.Cancel:
				case Keys.Escape:
					{
						PersistentData.Clear();

						break;
					}
				default:
					return;
			}

			if (m_old_options != null)
				PersistentData.AppendRange(m_old_options);

			ExpireSolution(true);
		}
	}

}
