/*
 * Provides a Grasshopper persistent parameter that holds IfcStructuralCurveTypeEnum values, is
 * hidden from the toolbar, and has its value set through a custom control in its right-click menu.
 * Building the menu snapshots the current persistent data into m_old_options and seeds the
 * control. A key press in the control then either commits the chosen value (Enter) or puts the
 * snapshot back (Escape or Cancel). Closing the dropdown discards the snapshot. Prompting from
 * Rhino works only on the single-value path, which just stores a default-constructed value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using G=Grasshopper;
using Rhino.Geometry;
using System.Windows.Forms;
using System.Drawing;

using IfcStructuralCurveTypeEnum = DALSALIO.IFC.IfcStructuralCurveTypeEnum;
using DALSALIO.IFC; 
using DALSALIO.Forms;
using DALSALIO.Properties;
using ggGHp = DALSALIO.GH.ggGHBasic;
using Txt = DALSALIO.Localizations.ggAlpha3;
using Res = DALSALIO.Localizations.ggBeta3;

namespace DALSALIO.GH.IFC
{
	public class ParamIfcStructuralCurveTypeEnum : GH_PersistentParam<GH_IfcStructuralCurveTypeEnum>
	{
		/// <summary>
		/// Snapshot of the persistent data taken each time the menu is built;
		/// Menu_LoftOptionsKeyDown uses it to restore the earlier values, and it is emptied when
		/// the dropdown closes.
		/// </summary>
		protected List<GH_IfcStructuralCurveTypeEnum> m_old_options = new List<GH_IfcStructuralCurveTypeEnum> ();

		public ParamIfcStructuralCurveTypeEnum() : base(new GH_InstanceDescription ( Txt.pmp( 208524), Txt.pmp( 029784), Txt.pmp( 208554),  Res.hvy, Res.hwr + Txt.pmp( 107548))){}

		public override Guid ComponentGuid
		{
			get { return new Guid( Txt.pmp( 208561)); }
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return Resources.qet;
			}
		}	

		public override GH_Exposure Exposure
		{
			get { return GH_Exposure.hidden; }
		}

		protected override ToolStripMenuItem Menu_CustomSingleValueItem()
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(Txt.pmp( 208524));
			
			IfcStructuralCurveTypeEnumUI loftOptionList3 = new IfcStructuralCurveTypeEnumUI();
			// The control shows only one value, so it is seeded from the stored item only when
			// there is exactly one; with none or several it starts at 0.
			if (base.PersistentData.DataCount == 1)
				loftOptionList3.Value = (int) base.PersistentData.get_FirstItem(true).Value;
			else
				loftOptionList3.Value = 0;
			
			// A fresh list is made so the snapshot holds exactly the data present when this menu
			// was built.
			m_old_options = new List<GH_IfcStructuralCurveTypeEnum>();
			foreach(GH_IfcStructuralCurveTypeEnum p in base.PersistentData)
				m_old_options.Add(p);
			// Key presses inside loftOptionList3 are routed to Menu_LoftOptionsKeyDown, and the
			// closing handler added below empties the snapshot afterwards.
			GH_DocumentObject.Menu_AppendCustomItem(toolStripMenuItem.DropDown, loftOptionList3, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
			toolStripMenuItem.DropDownClosed += new EventHandler(Menu_LoftOptionsClosed);
			return (ToolStripMenuItem) toolStripMenuItem;
		}

		protected void Menu_LoftOptionsClosed(Object sender, EventArgs e)
		{
			m_old_options.Clear();
		}
		
		/// <summary>
		/// Picking several values is not offered, so the plural prompt always reports cancel.
		/// </summary>
		protected override GH_GetterResult Prompt_Plural(ref List<GH_IfcStructuralCurveTypeEnum> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IfcStructuralCurveTypeEnum value)
		{
			// The singular prompt asks nothing and succeeds with a default-constructed value.
			value = new GH_IfcStructuralCurveTypeEnum();
			return GH_GetterResult.success;
		}

		protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
		{
			// Escape and Cancel fall through to the restore step after the switch; Enter and every
			// other key return early.
			switch (e.KeyCode) {
				case Keys.Escape:
					base.PersistentData.Clear();
					break;
				case Keys.Cancel:
					base.PersistentData.Clear();
					break;
				case Keys.Enter:
					base.PersistentData.Clear();
					// The control's integer Value is cast straight to the enum, so Enter replaces
					// all stored items with the single value picked.
					base.PersistentData.Append(new GH_IfcStructuralCurveTypeEnum((IfcStructuralCurveTypeEnum) ( (IfcStructuralCurveTypeEnumUI) sender.Control).Value));
					this.ExpireSolution(true);
					return;
				default:
					return;
			}
			// Clearing and then re-appending the snapshot brings back the values held when the
			// menu was built, undoing any change made while it was open.
			if (m_old_options != null)
				base.PersistentData.AppendRange(m_old_options);
			
			this.ExpireSolution(true);
		}
	}
}
