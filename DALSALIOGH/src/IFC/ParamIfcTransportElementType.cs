/*
 * A Grasshopper persistent parameter that holds a transport element type and is edited through a
 * picker control in its right-click menu, not through the standard prompt. When the menu item is
 * built, the picker opens on the first stored value, and the current persistent values are copied
 * into m_old_options. While the menu is open, Escape or Cancel puts that copy back and Return
 * replaces the data with the picker's selection. Both keys expire the solution so downstream
 * components recompute. Closing the drop-down empties the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Parameter holding the type of an IFC transport element.
	/// </summary>
	public class ParamIfcTransportElementType : GH_PersistentParam<GH_IFCTransportElementType>
	{
		/// <summary>
		/// Copy of the persistent values taken each time the menu item is built. Escape restores
		/// from it, and it is emptied when the drop-down closes.
		/// </summary>
		protected List<GH_IFCTransportElementType> m_old_options = new List<GH_IFCTransportElementType>();

		public ParamIfcTransportElementType () : base (new GH_InstanceDescription("Transport Element Type", "TransType", "Transport Element Type", "prireVik" ,"Transportelement" )) { }

		public override Guid ComponentGuid => new Guid("{b9d973ed-8c80-50ff-a528-a87e273c6db2}");
	    protected override System.Drawing.Bitmap Icon => Resources.qet;
	    public override GH_Exposure Exposure => GH_Exposure.hidden;

	    protected override ToolStripMenuItem Menu_CustomSingleValueItem()
		{
			//Customise click message
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("Transport Element Type");
			
			DALSALIO.Forms.IFCTransportElementTypeUI IfcTransportElementTypeUI = new DALSALIO.Forms.IFCTransportElementTypeUI ();
			// Seeds the picker with the first stored item cast to int. When there is no persistent
			// data it falls back to index 0.
			if 	(PersistentData.DataCount >= 1)
				IfcTransportElementTypeUI.OpenHatch((int)PersistentData.get_FirstItem(true).Value);
			else 
				IfcTransportElementTypeUI.OpenHatch(0);
			// A new list replaces the old one on every menu build, so the copy holds the values as
			// they were when this menu opened.
			m_old_options = new List<GH_IFCTransportElementType>();
			foreach (GH_IFCTransportElementType persistentValue in this.PersistentData)
				m_old_options.Add(persistentValue);
			// Embeds the picker in the drop-down and routes its key presses to
			// Menu_LoftOptionsKeyDown, which reads the selection back from this same control.
			GH_DocumentObject.Menu_AppendCustomItem((ToolStrip)toolStripMenuItem.DropDown, (Control)IfcTransportElementTypeUI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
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
			ref List<GH_IFCTransportElementType> values)
		{
			// Entering several values through the prompt is not supported, so this always cancels.
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(
			ref GH_IFCTransportElementType value)
		{
			// Singular prompt asks the user nothing and returns a default-constructed value as a
			// success.
			value = new GH_IFCTransportElementType();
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
					// Clearing before appending keeps the restored copy from being added on top of
					// edits made while the menu was open.
					PersistentData.Clear();
					if (m_old_options != null)PersistentData.AppendRange(m_old_options);
					ExpireSolution(true);
					break;
				case System.Windows.Forms.Keys.Return:
					PersistentData.Clear();
					// Casts the picker's selected index to IfcTransportElementTypeEnum. The
					// sender's control must be the IFCTransportElementTypeUI added in
					// Menu_CustomSingleValueItem, or the cast throws.
					GH_IFCTransportElementType transportelement = new GH_IFCTransportElementType((DALSALIO.IFC.IfcTransportElementTypeEnum)((DALSALIO.Forms.IFCTransportElementTypeUI)sender.Control).GetSel());
					PersistentData.Append(transportelement);
					// Expiring with recompute makes the new value flow to downstream components
					// straight away.
					ExpireSolution(true);
					break;
			}
		}
	}
}
