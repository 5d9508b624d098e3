// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Drawing;
using Grasshopper.Kernel;

namespace Grasshopper.GUI.Canvas
{
	public enum GH_ObjectResponse
	{
		Ignore,
		Handled
	}

	public enum GH_Palette
	{
		Normal,
		Hidden
	}

	public enum GH_CanvasChannel
	{
		Objects
	}

	public class GH_CanvasDocumentChangedEventArgs : EventArgs
	{
		public GH_CanvasDocumentChangedEventArgs(GH_Document oldDocument, GH_Document newDocument)
		{
			OldDocument = oldDocument;
			NewDocument = newDocument;
		}

		public GH_Document OldDocument { get; private set; }
		public GH_Document NewDocument { get; private set; }
	}

	public delegate void GH_CanvasDocumentChangedEventHandler(GH_Canvas sender, GH_CanvasDocumentChangedEventArgs e);

	/// <summary>The view onto the canvas; everything counts as visible here.</summary>
	public class GH_Viewport
	{
		public float Zoom { get; set; } = 1f;

		/// <summary>
		/// Every rectangle counts as visible in this stub, unlike Grasshopper, which tests it
		/// against the part of the canvas on screen.
		/// </summary>
		public bool IsVisible(ref RectangleF rec, float padding)
		{
			return true;
		}
	}

	/// <summary>The canvas showing the active document; it draws nothing here.</summary>
	public class GH_Canvas
	{
		private GH_Document m_document;
		private readonly Bitmap m_surface = new Bitmap(1, 1);

		public GH_Canvas()
		{
			Viewport = new GH_Viewport();
			Graphics = Graphics.FromImage(m_surface);
			ModifiersEnabled = true;
		}

		public event GH_CanvasDocumentChangedEventHandler DocumentChanged;

		public GH_Viewport Viewport { get; private set; }
		public Graphics Graphics { get; private set; }
		public bool ModifiersEnabled { get; set; }

		public GH_Document Document
		{
			get { return m_document; }
			set
			{
				GH_Document old = m_document;
				m_document = value;
				if (old != value && DocumentChanged != null)
					DocumentChanged(this, new GH_CanvasDocumentChangedEventArgs(old, value));
			}
		}

		public void Refresh()
		{
		}
	}

	/// <summary>A rounded box drawn on the canvas.</summary>
	public class GH_Capsule : IDisposable
	{
		private GH_Capsule(RectangleF box)
		{
			Box = Rectangle.Round(box);
		}

		public Rectangle Box { get; private set; }

		public static GH_Capsule CreateCapsule(RectangleF box, GH_Palette palette)
		{
			return new GH_Capsule(box);
		}

		/// <summary>
		/// This stub ignores the palette and the text, and Render draws only a black outline,
		/// whereas Grasshopper draws the capsule in the palette's colours with its text.
		/// </summary>
		public static GH_Capsule CreateTextCapsule(RectangleF box, RectangleF textbox, GH_Palette palette, string text)
		{
			return new GH_Capsule(box);
		}

		public void AddOutputGrip(float y)
		{
		}

		public void Render(Graphics graphics, bool selected, bool locked, bool hidden)
		{
			graphics.DrawRectangle(Pens.Black, Box);
		}

		public void Dispose()
		{
		}
	}
}
