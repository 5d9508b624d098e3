// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

namespace Grasshopper.Kernel
{
	/// <summary>Where an object sits on the canvas and how it answers the mouse.</summary>
	public interface IGH_Attributes
	{
		bool Selected { get; set; }
		GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e);
	}

	/// <summary>Plain attributes of an owner; layout and drawing are left to subclasses.</summary>
	public class GH_Attributes<T> : IGH_Attributes where T : IGH_DocumentObject
	{
		public GH_Attributes(T owner)
		{
			Owner = owner;
		}

		public T Owner { get; private set; }
		public bool Selected { get; set; }
		public RectangleF Bounds { get; set; }
		public PointF Pivot { get; set; }

		public virtual bool HasInputGrip
		{
			get { return true; }
		}

		public virtual bool TooltipEnabled
		{
			get { return true; }
		}

		public virtual PointF OutputGrip
		{
			get { return new PointF(Bounds.Right, Bounds.Top + Bounds.Height / 2f); }
		}

		public virtual void ExpireLayout()
		{
		}

		protected virtual void Layout()
		{
		}

		public void PerformLayout()
		{
			Layout();
		}

		protected virtual void PrepareForRender(GH_Canvas canvas)
		{
		}

		protected virtual void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
		{
		}

		public virtual GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
		{
			return GH_ObjectResponse.Ignore;
		}

		public virtual GH_ObjectResponse RespondToKeyUp(GH_Canvas sender, KeyEventArgs e)
		{
			return GH_ObjectResponse.Ignore;
		}
	}
}
