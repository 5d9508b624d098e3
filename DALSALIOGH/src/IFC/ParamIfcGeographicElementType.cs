/*
 * Defines a hidden Grasshopper parameter for IfcGeographicElementTypeEnum whose value is picked
 * from an IFCGeographicElementTypeUI control hosted in the context menu. Building the menu seeds
 * the control from the stored value and copies the persistent data to m_old_options before the
 * control is attached with Menu_LoftOptionsKeyDown as its key handler. Enter replaces the data
 * with the chosen value, and Escape or Cancel clears it and appends the copy back. Any other key
 * changes nothing.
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
	/// Represents IfcGeographicElementTypeEnum type parameter
	/// </summary>
	public class ParamIfcGeographicElementType : GH_PersistentParam<GH_IFCGeographicElementType>
	{
		protected List<GH_IFCGeographicElementType> m_old_options = new List<GH_IFCGeographicElementType>();
		/// <summary>
		/// Initializes a new instance of ParamIfcGeographicElementType class.
		/// </summary>
		public ParamIfcGeographicElementType() : base(new GH_InstanceDescription("IfcGeographicElementTypeEnum", "T", "IfcGeographicElementTypeEnum", "gg", "IFC")) { }

		/// <summary>
		/// Gets the unique ID for this parameter component.
		/// Parameter that inherits from GH_Param will need to override this value.
		/// </summary>
		public override Guid ComponentGuid => new Guid("d9d4341d-7ee2-4565-8630-57516fa70287");

		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgl;

		public override GH_Exposure Exposure => GH_Exposure.hidden;

		protected override ToolStripMenuItem Menu_CustomSingleValueItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem("IfcGeographicElementTypeEnum");
			{
				var ui = new IFCGeographicElementTypeUI();

				if (PersistentData.DataCount == 1)
					ui.SetSelected((int)PersistentData.get_FirstItem(true).Value);
				else
					ui.SetSelected(0);

				// A new list is made on each menu build, so the copy matches the data at the
				// moment the menu opens.
				m_old_options = new List<GH_IFCGeographicElementType>();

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

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCGeographicElementType> values)
		{
			// Plural prompting returns cancel, so values come only from the menu control or a
			// singular prompt.
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCGeographicElementType value)
		{
			// Singular prompting does not ask the user anything and returns a default-constructed
			// value.
			value = new GH_IFCGeographicElementType();
			return GH_GetterResult.success;
		}

		protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					{
						PersistentData.Clear();
						var ui = (IFCGeographicElementTypeUI)sender.Control;
						PersistentData.Append(new GH_IFCGeographicElementType((IfcGeographicElementTypeEnum)Enum.ToObject(typeof(IfcGeographicElementTypeEnum), ui.GetSelected())));

						ExpireSolution(true);
						return;
					}
				case Keys.Cancel:
				case Keys.Escape:
					{
						// Clearing before the restore below keeps the old items from being
						// appended twice.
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
