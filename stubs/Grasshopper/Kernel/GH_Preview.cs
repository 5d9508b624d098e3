// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System.Drawing;
using Rhino.Display;

namespace Grasshopper.Kernel
{
	/// <summary>What a wire preview draws with.</summary>
	public class GH_PreviewWireArgs
	{
		public GH_PreviewWireArgs(DisplayPipeline pipeline, Color color)
		{
			Pipeline = pipeline;
			Color = color;
		}

		public DisplayPipeline Pipeline { get; private set; }
		public Color Color { get; private set; }
	}

	/// <summary>What a shaded preview draws with.</summary>
	public class GH_PreviewMeshArgs
	{
		public GH_PreviewMeshArgs(DisplayPipeline pipeline, DisplayMaterial material)
		{
			Pipeline = pipeline;
			Material = material;
		}

		public DisplayPipeline Pipeline { get; private set; }
		public DisplayMaterial Material { get; private set; }
	}

	/// <summary>The canvas font and text measuring.</summary>
	public static class GH_FontServer
	{
		public static readonly Font Standard = new Font(FontFamily.GenericSansSerif, 8f);

		public static Size MeasureString(string text, Font font)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
				return Size.Ceiling(graphics.MeasureString(text ?? "", font));
		}
	}
}
