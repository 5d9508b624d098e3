/*
 * Grasshopper component that builds an IfcFlowInstrumentType from an instrument kind, a
 * representation map, an optional material and text attributes, and outputs it wrapped as
 * GH_IFCTypeProduct. It comes with ParamIfcFlowInstrumentType, the input parameter that stores the
 * kind as persistent data and edits it through a context-menu control. Building the menu item
 * copies the stored data into m_old_options. Enter overwrites the data with the control's
 * selection, Escape or Cancel writes the copy back, and closing the drop-down empties the copy.
 * Each key action triggers a new solution.
 */
using DALSALIO.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.IFC;
using System.Runtime.InteropServices;
using Grasshopper.GUI;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel;
using System.Linq;
using DALSALIO.GH.IFC;
using Grasshopper.Kernel.Data;
using Grasshopper;
using Rhino.Geometry;
using Rhino;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCFlowInstrumentType : ggGuidComp
	{
		public ggCreateIFCFlowInstrumentType() : base("CreateIFCFlowInstrumentType", "FlowInstrumentType", "FlowInstrument type.", "IFC", "")
		{
			Hidden = true;
		}

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.secondary;
			}
		}

		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
			ParamIfcFlowInstrumentType ParamType = new ParamIfcFlowInstrumentType();
			// The default kind placed in persistent data lets the component solve when the Type
			// input is left unconnected.
			ParamType.PersistentData.Append(new GH_IFCFlowInstrumentType());
			pManager.AddParameter(ParamType, "Type", "T", "", GH_ParamAccess.item);
			pManager.AddGenericParameter("Representation", "R", "", GH_ParamAccess.item);
			pManager.AddGenericParameter("Material", "M", "", GH_ParamAccess.item);
			pManager.AddTextParameter("Guid", "G", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("Name", "N", "", GH_ParamAccess.item);
			pManager.AddTextParameter("Description", "D", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("Tag", "T", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("ObjectType", "O", "", GH_ParamAccess.item, "");
			// Inputs 5, 6, 2, 3 and 7 (Description, Tag, Material, Guid, ObjectType) may be empty;
			// Guid, Description, Tag and ObjectType then use their empty-string defaults.
			pManager[5].Optional = true;
			pManager[6].Optional = true;
			pManager[2].Optional = true;
			pManager[3].Optional = true;
			pManager[7].Optional = true;
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("Element", "E", "", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCFlowInstrumentType apply_type = new GH_IFCFlowInstrumentType();
			// No kind means no output and no call to setData.
			if (DA.GetData<GH_IFCFlowInstrumentType>(0, ref apply_type))
			{
				GH_IFCRepresentationMap ifcrepresentationMap = null;
				// The representation map is mandatory; without it the solve returns early.
				if (!DA.GetData<GH_IFCRepresentationMap>(1, ref ifcrepresentationMap))
				{
					return;
				}
				GH_IFCMaterial ifcmaterial = null;
				IfcMaterial value = null;
				// An unconnected Material leaves value null, which is what MaterialSelect
				// receives.
				if (DA.GetData<GH_IFCMaterial>(2, ref ifcmaterial))
				{
					value = (IfcMaterial)ifcmaterial.Value;
				}
				string element_guid = "";
				string name = "";
				string description = "";
				string tag = "";
				string object_type = "";
				DA.GetData<string>(3, ref element_guid);
				// Name has no default value, so it must be supplied or nothing is produced.
				if (!DA.GetData<string>(4, ref name))
				{
					return;
				}
				DA.GetData<string>(5, ref description);
				DA.GetData<string>(6, ref tag);
				DA.GetData<string>(7, ref object_type);
				List<int> entityIds = new List<int>();
				// apply_type.Value supplies the instrument kind directly, and ObjectType text is
				// copied to ElementType unchanged.
				GH_IFCTypeProduct type_product = new GH_IFCTypeProduct(new IfcFlowInstrumentType(IFCSingleFile.GetInstance(), name, apply_type.Value, entityIds)
				{
					Guid = getGuid(element_guid),
					Description = description,
					Tag = tag,
					ElementType = object_type,
					MaterialSelect = value,
					RepresentationMaps = new List<IfcRepresentationMap>()
					{
						(IfcRepresentationMap)ifcrepresentationMap.Value
					}
				});
				// The entity id list handed to the constructor is passed on to setData before the
				// output is set.
				setData(entityIds);
				DA.SetData(0, type_product);
			}
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("371FE9FD-2020-470D-9247-31AD5EA48377");
			}
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qfp;
			}
		}
	}

	public class ParamIfcFlowInstrumentType : GH_PersistentParam<GH_IFCFlowInstrumentType>
	{
		/// <summary>
		/// Snapshot of the persistent data, refreshed each time the menu item is built, so Escape
		/// or Cancel can restore the earlier kind.
		/// </summary>
		protected List<GH_IFCFlowInstrumentType> m_old_options = new List<GH_IFCFlowInstrumentType>();

		public ParamIfcFlowInstrumentType() : base(new GH_InstanceDescription("FlowInstrument Type", "FlowInstrumentType", "FlowInstrument type.", "IFC", ""))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("B70B2666-EFFC-4707-B809-A1069ED8435F");
			}
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qet;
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
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("FlowInstrument Type");
			IFCFlowInstrumentTypeUI ifcpropertySingleValueTypeUI = new IFCFlowInstrumentTypeUI();
			// A single stored kind is shown preselected by its integer enum value; empty or
			// multi-item data selects index 0 instead.
			if (PersistentData.DataCount == 1)
			{
				ifcpropertySingleValueTypeUI.SelectedType((int)PersistentData.get_FirstItem(true).Value);
			}
			else
			{
				ifcpropertySingleValueTypeUI.SelectedType(0);
			}
			this.m_old_options = new List<GH_IFCFlowInstrumentType>();
			// Each stored item is copied into the snapshot in enumeration order.
			using (IEnumerator<GH_IFCFlowInstrumentType> enumerator = PersistentData.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GH_IFCFlowInstrumentType item = enumerator.Current;
					this.m_old_options.Add(item);
				}
			}
			// The custom control is attached to the drop-down with Menu_LoftOptionsKeyDown as its
			// key handler.
			GH_DocumentObject.Menu_AppendCustomItem(toolStripMenuItem.DropDown, ifcpropertySingleValueTypeUI, this.Menu_LoftOptionsKeyDown, true, 150, true);
			toolStripMenuItem.DropDownClosed += this.Menu_LoftOptionsClosed;
			return toolStripMenuItem;
		}

		protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
		{
			this.m_old_options.Clear();
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCFlowInstrumentType> values)
		{
			// Choosing several values via the prompt is always cancelled.
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCFlowInstrumentType value)
		{
			// The singular prompt replaces the value with a default kind without showing any
			// dialog.
			value = new GH_IFCFlowInstrumentType();
			return GH_GetterResult.success;
		}

		protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case Keys.Return:
				this.PersistentData.Clear();
				// Enter clears the data and appends one item, the selected index cast to
				// IfcFlowInstrumentTypeEnum, then recomputes.
				this.PersistentData.Append(new GH_IFCFlowInstrumentType((IfcFlowInstrumentTypeEnum)((IFCFlowInstrumentTypeUI)sender.Control).SelectedType()));
				this.ExpireSolution(true);
				return;
			case Keys.Cancel:
			case Keys.Escape:
				// Escape or Cancel discards the current data and appends the snapshot when one
				// exists; any other key is ignored.
				this.PersistentData.Clear();
				if (this.m_old_options != null)
				{
					this.PersistentData.AppendRange(this.m_old_options);
				}
				this.ExpireSolution(true);
				return;
			}
		}
	}
}
