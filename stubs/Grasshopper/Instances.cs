// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System.Runtime.CompilerServices;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

[assembly: InternalsVisibleTo("GrasshopperHost")]

namespace Grasshopper
{
	/// <summary>The host's single instances: canvas, document server and component server.</summary>
	public static class Instances
	{
		private static GH_Canvas s_canvas;
		private static GH_DocumentServer s_documents;
		private static GH_ComponentServer s_components;

		public static GH_Canvas ActiveCanvas
		{
			get { return s_canvas ?? (s_canvas = new GH_Canvas()); }
		}

		public static GH_DocumentServer DocumentServer
		{
			get { return s_documents ?? (s_documents = new GH_DocumentServer()); }
		}

		public static GH_ComponentServer ComponentServer
		{
			get { return s_components ?? (s_components = new GH_ComponentServer()); }
		}

		/// <summary>The document editor window; there is none here.</summary>
		public static class DocumentEditor
		{
		}
	}

	/// <summary>Settings of the host.</summary>
	public static class CentralSettings
	{
		public static double PreviewPlaneRadius { get; set; } = 5.0;
	}
}
