// Stand-in for the host API (Rhino.RhinoDoc), written from the callers in this tree.
using System;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;

namespace Rhino
{
	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(RhinoDoc doc) { Document = doc; }
		public RhinoDoc Document { get; private set; }
	}

	/// <summary>One open model: its tables, tolerances and units. The stand-in has one active document.</summary>
	public partial class RhinoDoc
	{
		static RhinoDoc s_active;

		static RhinoDoc() { RMA.Rhino.RhUtil.Host = new Runtime.RmaHost(); }

		public static RhinoDoc ActiveDoc
		{
			get { if (s_active == null) s_active = new RhinoDoc(); return s_active; }
			set { s_active = value; }
		}

		public RhinoDoc()
		{
			Objects = new ObjectTable(this);
			Layers = new LayerTable(this);
			Materials = new MaterialTable(this);
			Groups = new GroupTable(this);
			NamedConstructionPlanes = new NamedConstructionPlaneTable(this);
			InstanceDefinitions = new InstanceDefinitionTable(this);
			Views = new ViewTable(this);
		}

		public ObjectTable Objects { get; private set; }
		public LayerTable Layers { get; private set; }
		public MaterialTable Materials { get; private set; }
		public GroupTable Groups { get; private set; }
		public NamedConstructionPlaneTable NamedConstructionPlanes { get; private set; }
		public InstanceDefinitionTable InstanceDefinitions { get; private set; }
		public ViewTable Views { get; private set; }

		/// <summary>Full name of the .3dm file last opened or saved; null for a new model.</summary>
		public string Path { get; set; }

		public double ModelAbsoluteTolerance { get; set; } = 0.001;
		public double ModelAngleToleranceRadians { get; set; } = Math.PI / 180.0;
		public double ModelAngleToleranceDegrees
		{
			get { return RhinoMath.ToDegrees(ModelAngleToleranceRadians); }
			set { ModelAngleToleranceRadians = RhinoMath.ToRadians(value); }
		}

		UnitSystem m_units = UnitSystem.Millimeters;
		public UnitSystem ModelUnitSystem
		{
			get { return m_units; }
			set { if (m_units == value) return; m_units = value; OnDocumentPropertiesChanged(this); }
		}

		public ObjectAttributes CreateDefaultAttributes()
		{
			ObjectAttributes a = new ObjectAttributes();
			a.LayerIndex = Layers.CurrentLayerIndex;
			return a;
		}

		public static event EventHandler<DocumentEventArgs> DocumentPropertiesChanged;
		/// <summary>Raised for a new document (the host's _New).</summary>
		public static event EventHandler<DocumentEventArgs> NewDocument;
		/// <summary>Raised when a .3dm file is to be read into the document, before the plug-ins read their chunks.</summary>
		public static event EventHandler<DocumentEventArgs> BeginOpenDocument;

		internal static void OnNewDocument(RhinoDoc doc)
		{
			EventHandler<DocumentEventArgs> h = NewDocument;
			if (h != null) h(doc, new DocumentEventArgs(doc));
		}

		internal static void OnBeginOpenDocument(RhinoDoc doc)
		{
			EventHandler<DocumentEventArgs> h = BeginOpenDocument;
			if (h != null) h(doc, new DocumentEventArgs(doc));
		}

		internal static void OnDocumentPropertiesChanged(RhinoDoc doc)
		{
			EventHandler<DocumentEventArgs> h = DocumentPropertiesChanged;
			if (h != null) h(doc, new DocumentEventArgs(doc));
		}
	}
}
