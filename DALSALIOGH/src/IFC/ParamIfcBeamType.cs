/*
 * Grasshopper parameter, hidden from the toolbar, that holds an IfcBeamTypeEnum choice set through
 * a custom drop-down control in its context menu. Opening the menu copies the current persistent
 * values into m_old_options. Return in the control replaces the data with the picked index, while
 * Escape or Cancel puts the copy back. Each of these expires the solution so downstream components
 * recompute, and closing the drop-down empties the copy.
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
	public class ParamIfcBeamType : GH_PersistentParam<GH_IFCBeamTypeEnum>
	{
		protected List<GH_IFCBeamTypeEnum> m_old_options = new List<GH_IFCBeamTypeEnum>();

		public ParamIfcBeamType()
			: base(new GH_InstanceDescription("IferthBeamType", "IferthBeamType", "IferthBeamType", "DALSALIO", "GH.IFC"))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("930cf319-4a48-48f6-a8e6-d9b30212113f");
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
			ToolStripMenuItem cItem = new ToolStripMenuItem("IferthBeamType");
			IFCBeamTypeUI BeamTypeUI = new IFCBeamTypeUI();
			if (this.PersistentData.DataCount == 1)
				BeamTypeUI.SetIndex((int)this.PersistentData.get_FirstItem(true).Value);
			else
				BeamTypeUI.SetIndex(0);
			this.m_old_options = new List<GH_IFCBeamTypeEnum>();
			foreach (GH_IFCBeamTypeEnum ghIfcBeamTypeEnum in this.PersistentData)
				this.m_old_options.Add(ghIfcBeamTypeEnum);
			GH_DocumentObject.Menu_AppendCustomItem(cItem.DropDown, (Control)BeamTypeUI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
			cItem.DropDownClosed += new EventHandler(this.Menu_LoftOptionsClosed);
			return cItem;
		}

		protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
		{
			this.m_old_options.Clear();
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCBeamTypeEnum> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCBeamTypeEnum value)
		{
			// Prompting for a single value yields BEAM without opening any dialog.
			value = new GH_IFCBeamTypeEnum(IfcBeamTypeEnum.BEAM);
			return GH_GetterResult.success;
		}

		protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			// Keys other than Return, Escape and Cancel fall through without touching the data.
			if (keyCode != Keys.Cancel && keyCode != Keys.Escape)
			{
				if (keyCode == Keys.Return)
				{
					this.PersistentData.Clear();
					this.PersistentData.Append(new GH_IFCBeamTypeEnum((IfcBeamTypeEnum)((IFCBeamTypeUI)sender.Control).GetIndex()));
					this.ExpireSolution(true);
				}
			}
			else
			{
				this.PersistentData.Clear();
				if (this.m_old_options != null)
					this.PersistentData.AppendRange((IEnumerable<GH_IFCBeamTypeEnum>)this.m_old_options);
				this.ExpireSolution(true);
			}
		}
	}
}
