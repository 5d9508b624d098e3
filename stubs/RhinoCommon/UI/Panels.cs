// Stand-in for the host API (Rhino.UI), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rhino.DocObjects;
using Rhino.PlugIns;

namespace Rhino.UI
{
	/// <summary>Dockable panels: registered by class, opened in a plain window of their own.</summary>
	public static class Panels
	{
		static readonly Dictionary<Guid, KeyValuePair<Type, string>> s_panels = new Dictionary<Guid, KeyValuePair<Type, string>>();
		static readonly Dictionary<Guid, Form> s_open = new Dictionary<Guid, Form>();

		/// <summary>The panel's id is the Guid of its class.</summary>
		public static void RegisterPanel(PlugIn plugin, Type panelType, string caption, Icon icon)
		{
			s_panels[panelType.GUID] = new KeyValuePair<Type, string>(panelType, caption);
		}

		/// <summary>Host side: the id of the registered panel whose caption or class name is given (empty when none).</summary>
		public static Guid PanelId(string name)
		{
			foreach (KeyValuePair<Guid, KeyValuePair<Type, string>> p in s_panels)
				if (p.Value.Value == name || p.Value.Key.Name == name) return p.Key;
			return Guid.Empty;
		}

		/// <summary>Host side: the control shown for an open panel, or null.</summary>
		public static Control OpenedPanel(Guid panelId)
		{
			Form f;
			return s_open.TryGetValue(panelId, out f) && !f.IsDisposed && f.Controls.Count > 0 ? f.Controls[0] : null;
		}

		/// <summary>The control shown for an open panel, or null.</summary>
		public static object GetPanel(Guid panelId) { return OpenedPanel(panelId); }

		public static void OpenPanel(Guid panelId)
		{
			KeyValuePair<Type, string> p;
			if (!s_panels.TryGetValue(panelId, out p)) { RhinoApp.WriteLine("No panel registered with id " + panelId); return; }
			Form f;
			if (s_open.TryGetValue(panelId, out f) && !f.IsDisposed) { f.Show(); f.Activate(); return; }
			Control c = (Control)Activator.CreateInstance(p.Key);
			c.Dock = DockStyle.Fill;
			f = new Form();
			f.Text = p.Value;
			f.Size = new Size(Math.Max(300, c.Width), Math.Max(400, c.Height));
			f.Controls.Add(c);
			s_open[panelId] = f;
			f.Show();
			Application.DoEvents();
		}
	}

	/// <summary>A page of the object-properties panel, shown for the selected objects.</summary>
	public abstract class ObjectPropertiesPage
	{
		public virtual string EnglishPageTitle { get { return GetType().Name; } }
		public virtual IWin32Window PageControl { get { return null; } }
		public virtual bool ShouldDisplay(RhinoObject rhObj) { return true; }
		public virtual void InitializeControls(RhinoObject rhObj) { }

		/// <summary>The objects selected in the active document.</summary>
		public RhinoObject[] SelectedObjects { get { return RhinoDoc.ActiveDoc.Objects.GetSelectedObjects().ToArray(); } }
	}

	/// <summary>Toolbar files: the stand-in has no toolbars, opening one only checks that it exists.</summary>
	public class ToolbarFileCollection
	{
		public bool Open(string path) { return System.IO.File.Exists(path); }
	}

	public static class Dialogs
	{
	}
}

// Callers only import this namespace; one internal type makes it exist.
namespace Rhino.UI.Gumball
{
	internal static class NamespaceMarker { }
}

// Callers only import this namespace; one internal type makes it exist.
namespace Rhino.Render
{
	internal static class NamespaceMarker { }
}

// Callers only import this namespace; one internal type makes it exist.
namespace Rhino.Render.ChangeQueue
{
	internal static class NamespaceMarker { }
}

// Callers only import this namespace; one internal type makes it exist.
namespace Rhino.DocObjects.Custom
{
	internal static class NamespaceMarker { }
}

namespace Rhino.ApplicationSettings
{
	public static class AppearanceSettings
	{
		public static Color DefaultLayerColor { get { return Color.Black; } }
	}
}
