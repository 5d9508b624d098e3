/*
 * Grasshopper parameter, hidden from the toolbar, whose values are IfcBuildingElementPartTypeEnum
 * wrappers picked through a custom control embedded in the context menu. When the menu is built,
 * the existing persistent values are copied into m_old_options and the key handler is attached to
 * the control. Return stores a single new value, while Escape or Cancel reinstates the copied
 * values, and either path expires the solution. Closing the drop-down clears the copy.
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
	public class ParamIfcBuildingElementPartType : GH_PersistentParam<GH_IFCBuildingElementPartType>
	{
		protected List<GH_IFCBuildingElementPartType> m_old_options = new List<GH_IFCBuildingElementPartType>();

		public ParamIfcBuildingElementPartType()
			: base(new GH_InstanceDescription("IferthPart", "IferthPart", "IferthPart", "DALSALIO", "GH.IFC"))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("22a3e10a-4b49-4553-9979-df7a185302c8");
			}
		}

		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.ifcpartytype;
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
			ToolStripMenuItem cItem = new ToolStripMenuItem("IferthPart");
			IFCBuildingElementPartTypeUI ElementPartTypeUI = new IFCBuildingElementPartTypeUI();
			// The control reflects the stored value, through its integer enum value, only when
			// exactly one exists; otherwise it opens on index 0, for example when two values are
			// stored.
			if (this.PersistentData.DataCount == 1)
				ElementPartTypeUI.SetIndex((int)this.PersistentData.get_FirstItem(true).Value);
			else
				ElementPartTypeUI.SetIndex(0);
			this.m_old_options = new List<GH_IFCBuildingElementPartType>();
			foreach (GH_IFCBuildingElementPartType ghIfcBuildingElementPartType in this.PersistentData)
				this.m_old_options.Add(ghIfcBuildingElementPartType);
			GH_DocumentObject.Menu_AppendCustomItem(cItem.DropDown, (Control)ElementPartTypeUI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
			cItem.DropDownClosed += new EventHandler(this.Menu_LoftOptionsClosed);
			return cItem;
		}

		protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
		{
			this.m_old_options.Clear();
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCBuildingElementPartType> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCBuildingElementPartType value)
		{
			// A singular prompt succeeds immediately with NOTDEFINED rather than asking the user.
			value = new GH_IFCBuildingElementPartType(IfcBuildingElementPartTypeEnum.NOTDEFINED);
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
					// The control's index is cast straight to the enum, so its item order has to
					// follow IfcBuildingElementPartTypeEnum. Clearing first guarantees that
					// exactly one value remains.
					this.PersistentData.Append(new GH_IFCBuildingElementPartType((IfcBuildingElementPartTypeEnum)((IFCBuildingElementPartTypeUI)sender.Control).GetIndex()));
					this.ExpireSolution(true);
				}
			}
			else
			{
				this.PersistentData.Clear();
				if (this.m_old_options != null)
					this.PersistentData.AppendRange((IEnumerable<GH_IFCBuildingElementPartType>)this.m_old_options);
				this.ExpireSolution(true);
			}
		}
	}
}
