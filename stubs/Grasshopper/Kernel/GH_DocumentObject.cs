// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper.GUI;

namespace Grasshopper.Kernel
{
	public interface IGH_DocumentObject : IGH_InstanceDescription
	{
		Guid ComponentGuid { get; }
		Guid InstanceGuid { get; }
		IGH_Attributes Attributes { get; set; }
		GH_Exposure Exposure { get; }
		void ExpireSolution(bool recompute);
		GH_Document OnPingDocument();
	}

	/// <summary>An object that keeps its state as text (the bake switches).</summary>
	public interface IGH_StateAwareObject
	{
		void LoadState(string state);
		string SaveState();
	}

	/// <summary>Base of everything placed on a document: names, ids, attributes and menus.</summary>
	public abstract class GH_DocumentObject : GH_InstanceDescription, IGH_DocumentObject
	{
		protected IGH_Attributes m_attributes;
		internal GH_Document m_document;

		protected GH_DocumentObject(IGH_InstanceDescription tag)
			: base(tag)
		{
			InstanceGuid = Guid.NewGuid();
		}

		public abstract Guid ComponentGuid { get; }
		public Guid InstanceGuid { get; private set; }

		protected virtual Bitmap Icon
		{
			get { return null; }
		}

		public virtual GH_Exposure Exposure
		{
			get { return GH_Exposure.primary; }
		}

		public virtual bool IconCapableUI
		{
			get { return true; }
		}

		public IGH_Attributes Attributes
		{
			get
			{
				if (m_attributes == null)
					CreateAttributes();
				return m_attributes;
			}
			set { m_attributes = value; }
		}

		public virtual void CreateAttributes()
		{
			m_attributes = new GH_Attributes<IGH_DocumentObject>(this);
		}

		public GH_Document OnPingDocument()
		{
			return m_document;
		}

		public virtual void ExpireSolution(bool recompute)
		{
		}

		public virtual void ExpirePreview(bool redraw)
		{
		}

		/// <summary>
		/// Only the two names are written here, while Grasshopper's Write also stores the object's
		/// instance id so that its Read can restore it.
		/// </summary>
		public virtual bool Write(GH_IWriter writer)
		{
			writer.SetString("Name", Name);
			writer.SetString("NickName", NickName);
			return true;
		}

		/// <summary>
		/// Only the nickname is read back in this stub, so a reloaded object keeps the fresh
		/// instance id its constructor made rather than the saved one.
		/// </summary>
		public virtual bool Read(GH_IReader reader)
		{
			string text = null;
			if (reader.TryGetString("NickName", ref text))
				NickName = text;
			return true;
		}

		#region menus
		/// <summary>Builds the object's context menu, as a right-click does.</summary>
		public virtual bool AppendMenuItems(ToolStripDropDown menu)
		{
			// Only the extra items are added here. Grasshopper first adds its standard entries,
			// such as the name field and the preview and enabled switches.
			AppendAdditionalMenuItems(menu);
			return true;
		}

		public virtual void AppendAdditionalMenuItems(ToolStripDropDown menu)
		{
		}

		public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text)
		{
			return Menu_AppendItem(menu, text, null, true, false);
		}

		public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text, EventHandler click)
		{
			return Menu_AppendItem(menu, text, click, true, false);
		}

		public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text, EventHandler click, bool enabled)
		{
			return Menu_AppendItem(menu, text, click, enabled, false);
		}

		public static ToolStripMenuItem Menu_AppendItem(ToolStrip menu, string text, EventHandler click, bool enabled, bool @checked)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			if (click != null)
				item.Click += click;
			item.Enabled = enabled;
			item.Checked = @checked;
			menu.Items.Add(item);
			return item;
		}

		public static ToolStripSeparator Menu_AppendSeparator(ToolStrip menu)
		{
			ToolStripSeparator separator = new ToolStripSeparator();
			menu.Items.Add(separator);
			return separator;
		}

		/// <summary>Hosts a control in the menu; key presses in it go to keydown.</summary>
		public static GH_MenuCustomControl Menu_AppendCustomItem(ToolStrip menu, Control control, GH_MenuCustomControl.KeyDownEventHandler keydown = null, bool enabled = true, int width = -1, bool lockWidth = false)
		{
			return new GH_MenuCustomControl(menu, control, keydown, enabled, width);
		}
		#endregion
	}

	/// <summary>A document object that solves: lock state, expiry and runtime messages.</summary>
	public abstract class GH_ActiveObject : GH_DocumentObject
	{
		private readonly List<KeyValuePair<GH_RuntimeMessageLevel, string>> m_messages = new List<KeyValuePair<GH_RuntimeMessageLevel, string>>();
		internal bool m_expired = true;

		protected GH_ActiveObject(IGH_InstanceDescription tag)
			: base(tag)
		{
		}

		public bool Locked { get; set; }

		public void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text)
		{
			m_messages.Add(new KeyValuePair<GH_RuntimeMessageLevel, string>(level, text));
		}

		public IList<string> RuntimeMessages(GH_RuntimeMessageLevel level)
		{
			return m_messages.FindAll(m => m.Key == level).ConvertAll(m => m.Value);
		}

		public GH_RuntimeMessageLevel RuntimeMessageLevel
		{
			get
			{
				GH_RuntimeMessageLevel level = GH_RuntimeMessageLevel.Blank;
				foreach (var m in m_messages)
					if (m.Key > level)
						level = m.Key;
				return level;
			}
		}

		public void ClearRuntimeMessages()
		{
			m_messages.Clear();
		}

		public virtual void ClearData()
		{
			ClearRuntimeMessages();
		}

		/// <summary>Drops this object's data and that of everything downstream; recompute starts a new solution.</summary>
		public override void ExpireSolution(bool recompute)
		{
			GH_Document doc = OnPingDocument();
			if (doc != null)
				doc.ExpireDownstream(this);
			else
				Expire();
			if (recompute && doc != null)
				doc.NewSolution(false);
		}

		internal void Expire()
		{
			if (m_expired)
				return;
			m_expired = true;
			ClearData();
		}

		/// <summary>Computes this object's data during a solution.</summary>
		internal abstract void ComputeData();
	}
}
