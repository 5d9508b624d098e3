// Stand-in for the host API (Rhino.PlugIns), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rhino.FileIO;

namespace Rhino.PlugIns
{
	public enum PlugInLoadTime { Disabled = 0, AtStartup = 1, WhenNeeded = 2 }
	public enum LoadReturnCode { Success = 1, ErrorShowDialog = 0, ErrorNoDialog = -1 }

	public abstract class PlugIn
	{
		public virtual PlugInLoadTime LoadTime { get { return PlugInLoadTime.WhenNeeded; } }
		/// <summary>The Guid attribute of the plug-in's assembly, as the host reads it; else the class's Guid.</summary>
		public Guid Id
		{
			get
			{
				GuidAttribute a = (GuidAttribute)Attribute.GetCustomAttribute(GetType().Assembly, typeof(GuidAttribute));
				return a != null ? new Guid(a.Value) : GetType().GUID;
			}
		}

		protected internal virtual LoadReturnCode OnLoad(ref string errorMessage) { return LoadReturnCode.Success; }
		protected internal virtual void OnShutdown() { }

		protected internal virtual bool ShouldCallWriteDocument(FileWriteOptions options) { return false; }
		protected internal virtual void WriteDocument(RhinoDoc doc, BinaryArchiveWriter archive, FileWriteOptions options) { }
		protected internal virtual void ReadDocument(RhinoDoc doc, BinaryArchiveReader archive, FileReadOptions options) { }

		protected internal virtual void ObjectPropertiesPages(List<Rhino.UI.ObjectPropertiesPage> pages) { }
	}

	public abstract class FileImportPlugIn : PlugIn
	{
		protected internal abstract FileTypeList AddFileTypes(FileReadOptions options);
		protected internal abstract bool ReadFile(string filename, int index, RhinoDoc doc, FileReadOptions options);
	}

	/// <summary>File types a plug-in reads: a description and the extensions of each.</summary>
	public class FileTypeList
	{
		readonly List<string> m_descriptions = new List<string>();
		readonly List<string[]> m_extensions = new List<string[]>();

		public int AddFileType(string description, params string[] extensions)
		{
			m_descriptions.Add(description);
			m_extensions.Add(extensions);
			return m_descriptions.Count - 1;
		}

		/// <summary>Index of the file type with this extension (".ifc" or "ifc"), or -1.</summary>
		internal int FindExtension(string extension)
		{
			string e = extension.TrimStart('.');
			for (int i = 0; i < m_extensions.Count; i++)
				foreach (string x in m_extensions[i])
					if (string.Equals(x.TrimStart('.'), e, StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}
	}
}
