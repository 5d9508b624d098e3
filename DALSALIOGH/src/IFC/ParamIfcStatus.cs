/*
 * Grasshopper parameter, kept hidden from the toolbar, that holds IfcStatusEnum choices edited
 * through a custom status control inside its context menu. Building the menu copies the current
 * persistent values into m_old_options and wires a key handler to the control. Return commits the
 * control's index as the only value, Escape or Cancel restores the copy, and both expire the
 * solution so dependants rerun. The copy is cleared once the drop-down closes.
 */
using Grasshopper.GUI;
using Grasshopper.Kernel;
using DALSALIO.Forms;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DALSALIO.GH.IFC
{
	public class ParamIfcStatus : GH_PersistentParam<GH_IFCStatusEnum>
	{
		protected List<GH_IFCStatusEnum> m_old_options = new List<GH_IFCStatusEnum>();

		public ParamIfcStatus()
			: base(new GH_InstanceDescription("IferthStatus", "IfcStatus", "IfcStatus", "DALSALIO", "GH.IFC"))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("972d4863-01da-411a-a0ca-bee1447e5b2a");
			}
		}

		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.set;
			}
		}

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.hidden;
			}
		}

		protected override ToolStripMenuItem Menu_CustomSingleValueItem()
		{
			ToolStripMenuItem cItem = new ToolStripMenuItem("IferthStatus");
			IFCStatusUI IFCStatusUI = new IFCStatusUI();
			// With exactly one stored value the control shows that value's integer; with none or
			// several it opens on index 5, instead of the 0 used by the other enum parameters.
			if (this.PersistentData.DataCount == 1)
				IFCStatusUI.SetIndex((int)this.PersistentData.get_FirstItem(true).Value);
			else
				IFCStatusUI.SetIndex(5);
			this.m_old_options = new List<GH_IFCStatusEnum>();
			foreach (GH_IFCStatusEnum ghIfcStatusEnum in this.PersistentData)
				this.m_old_options.Add(ghIfcStatusEnum);
			GH_DocumentObject.Menu_AppendCustomItem(cItem.DropDown, (Control)IFCStatusUI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
			cItem.DropDownClosed += new EventHandler(this.Menu_LoftOptionsClosed);
			return cItem;
		}

		protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
		{
			this.m_old_options.Clear();
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCStatusEnum> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCStatusEnum value)
		{
			// The singular prompt fills in NOTKNOWN directly.
			value = new GH_IFCStatusEnum(IfcStatusEnum.NOTKNOWN);
			return GH_GetterResult.success;
		}

		protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			if (keyCode != Keys.Cancel && keyCode != Keys.Escape)
			{
				if (keyCode == Keys.Return)
				{
					this.PersistentData.Clear();
					// GetIndex is cast to IfcStatusEnum unchecked, so the control's list order
					// must line up with the enum's numeric values.
					this.PersistentData.Append(new GH_IFCStatusEnum((IfcStatusEnum)((IFCStatusUI)sender.Control).GetIndex()));
					this.ExpireSolution(true);
				}
			}
			else
			{
				this.PersistentData.Clear();
				if (this.m_old_options != null)
					this.PersistentData.AppendRange((IEnumerable<GH_IFCStatusEnum>)this.m_old_options);
				this.ExpireSolution(true);
			}
		}
	}
}
