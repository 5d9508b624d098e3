// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System.Windows.Forms;

namespace Grasshopper.GUI
{
	/// <summary>A control hosted in a menu; key presses in it go to the owner's handler.</summary>
	public class GH_MenuCustomControl
	{
		public delegate void KeyDownEventHandler(GH_MenuCustomControl sender, KeyEventArgs e);

		private readonly KeyDownEventHandler m_keyDown;

		public GH_MenuCustomControl(ToolStrip menu, Control control, KeyDownEventHandler keyDown, bool enabled, int width)
		{
			Control = control;
			m_keyDown = keyDown;
			if (width > 0)
				control.Width = width;
			ToolStripControlHost host = new ToolStripControlHost(control);
			host.Enabled = enabled;
			host.Tag = this;
			menu.Items.Add(host);
			control.KeyDown += (sender, e) => OnKeyDown(e);
		}

		public Control Control { get; private set; }

		/// <summary>Passes a key press to the handler, as typing in the control does.</summary>
		public void OnKeyDown(KeyEventArgs e)
		{
			if (m_keyDown != null)
				m_keyDown(this, e);
		}
	}

	/// <summary>A mouse event on the canvas.</summary>
	public class GH_CanvasMouseEvent
	{
		public GH_CanvasMouseEvent(MouseButtons button)
		{
			Button = button;
		}

		public MouseButtons Button { get; private set; }
	}
}
