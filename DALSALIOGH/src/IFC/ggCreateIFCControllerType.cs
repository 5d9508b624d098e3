/*
 * Grasshopper component that builds an IfcControllerType from a chosen controller kind, a
 * representation map, an optional material and text attributes, together with the
 * ParamIfcControllerType input parameter that supplies the kind. The parameter keeps its kind in
 * persistent data and offers a custom context-menu control for picking a new one. Building that
 * menu item snapshots the current data; Enter replaces the data with the selected kind, Escape or
 * Cancel restores the snapshot, and closing the drop-down discards the snapshot. Both key actions
 * expire the solution, so the component recomputes its output.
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
	public class ggCreateIFCControllerType : ggGuidComp
	{
		public ggCreateIFCControllerType() : base("CreateIFCControllerType", "ControllerType", "Controller type.", "IFC", "")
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
			ParamIfcControllerType ParamType = new ParamIfcControllerType();
			// Seeding persistent data with a default kind gives the Type input a value even when
			// nothing is wired to it.
			ParamType.PersistentData.Append(new GH_IFCControllerType());
			pManager.AddParameter(ParamType, "Type", "T", "", GH_ParamAccess.item);
			pManager.AddGenericParameter("Representation", "R", "", GH_ParamAccess.item);
			pManager.AddGenericParameter("Material", "M", "", GH_ParamAccess.item);
			pManager.AddTextParameter("Guid", "G", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("Name", "N", "", GH_ParamAccess.item);
			pManager.AddTextParameter("Description", "D", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("Tag", "T", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("ObjectType", "O", "", GH_ParamAccess.item, "");
			// Description, Tag, Material, Guid and ObjectType are optional; Type, Representation
			// and Name are not.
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
			GH_IFCControllerType apply_type = new GH_IFCControllerType();
			// If no kind arrives, the component produces nothing.
			if (DA.GetData<GH_IFCControllerType>(0, ref apply_type))
			{
				GH_IFCRepresentationMap ifcrepresentationMap = null;
				if (!DA.GetData<GH_IFCRepresentationMap>(1, ref ifcrepresentationMap))
				{
					return;
				}
				GH_IFCMaterial ifcmaterial = null;
				IfcMaterial value = null;
				// The material is cast from its wrapper only when one is supplied; otherwise
				// MaterialSelect gets null.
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
				// A missing Name stops the solve before anything is built.
				if (!DA.GetData<string>(4, ref name))
				{
					return;
				}
				DA.GetData<string>(5, ref description);
				DA.GetData<string>(6, ref tag);
				DA.GetData<string>(7, ref object_type);
				List<int> entityIds = new List<int>();
				// The enum held by apply_type becomes the controller kind, and ObjectType is
				// stored as ElementType exactly as given, with none of the enum parsing used for
				// burner types.
				GH_IFCTypeProduct type_product = new GH_IFCTypeProduct(new IfcControllerType(IFCSingleFile.GetInstance(), name, apply_type.Value, entityIds)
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
				setData(entityIds);
				DA.SetData(0, type_product);
			}
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("966B1662-CBE6-424D-893E-71DA0EAD2591");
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

	public class ParamIfcControllerType : GH_PersistentParam<GH_IFCControllerType>
	{
		/// <summary>
		/// Copy of the persistent data taken when the custom menu item is built, used to restore
		/// the previous kind on Escape or Cancel.
		/// </summary>
		protected List<GH_IFCControllerType> m_old_options = new List<GH_IFCControllerType>();

		public ParamIfcControllerType() : base(new GH_InstanceDescription("Controller Type", "ControllerType", "Controller type.", "IFC", ""))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("299548A5-0372-4D13-899B-DE6DD51C18F0");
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
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("Controller Type");
			IFCControllerTypeUI ifcpropertySingleValueTypeUI = new IFCControllerTypeUI();
			// With exactly one stored kind the control starts on that kind's integer value; for
			// example, a stored enum whose value is 3 preselects entry 3. With zero or several
			// items it starts at 0.
			if (PersistentData.DataCount == 1)
			{
				ifcpropertySingleValueTypeUI.SelectedType((int)PersistentData.get_FirstItem(true).Value);
			}
			else
			{
				ifcpropertySingleValueTypeUI.SelectedType(0);
			}
			this.m_old_options = new List<GH_IFCControllerType>();
			using (IEnumerator<GH_IFCControllerType> enumerator = PersistentData.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GH_IFCControllerType item = enumerator.Current;
					this.m_old_options.Add(item);
				}
			}
			// Key presses inside the control go to Menu_LoftOptionsKeyDown, and closing the
			// drop-down runs Menu_LoftOptionsClosed.
			GH_DocumentObject.Menu_AppendCustomItem(toolStripMenuItem.DropDown, ifcpropertySingleValueTypeUI, this.Menu_LoftOptionsKeyDown, true, 150, true);
			toolStripMenuItem.DropDownClosed += this.Menu_LoftOptionsClosed;
			return toolStripMenuItem;
		}

		protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
		{
			this.m_old_options.Clear();
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCControllerType> values)
		{
			// Plural prompting returns cancel, so a list of kinds cannot be set this way.
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCControllerType value)
		{
			// Singular prompting asks nothing and sets a default kind.
			value = new GH_IFCControllerType();
			return GH_GetterResult.success;
		}

		protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case Keys.Return:
				this.PersistentData.Clear();
				// Enter leaves exactly one item: the control's selected index cast to
				// IfcControllerTypeEnum.
				this.PersistentData.Append(new GH_IFCControllerType((IfcControllerTypeEnum)((IFCControllerTypeUI)sender.Control).SelectedType()));
				this.ExpireSolution(true);
				return;
			case Keys.Cancel:
			case Keys.Escape:
				// Escape or Cancel puts the snapshot back, and other keys change nothing.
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
