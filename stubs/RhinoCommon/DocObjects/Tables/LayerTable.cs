// Stand-in for the host API (Rhino.DocObjects.Tables.LayerTable), written from the callers in this tree.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rhino.DocObjects.Tables
{
	/// <summary>Layers by index; deleted layers keep their index. A new document has one layer, "Default".</summary>
	public partial class LayerTable : IEnumerable<Layer>
	{
		readonly RhinoDoc m_doc;
		readonly List<Layer> m_list = new List<Layer>();
		int m_current;

		internal LayerTable(RhinoDoc doc)
		{
			m_doc = doc;
			Layer l = new Layer();
			l.Name = "Default";
			Add(l);
		}

		public int Count { get { return m_list.Count; } }
		public Layer this[int index] { get { return index >= 0 && index < m_list.Count ? m_list[index] : null; } }

		public IEnumerator<Layer> GetEnumerator() { return m_list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		/// <summary>Adds a copy of the layer; returns its index, or -1 when a sibling already has the name.</summary>
		public int Add(Layer layer)
		{
			if (layer == null || string.IsNullOrEmpty(layer.Name)) return -1;
			foreach (Layer o in m_list)
				if (!o.IsDeleted && o.ParentLayerId == layer.ParentLayerId && string.Equals(o.Name, layer.Name, StringComparison.OrdinalIgnoreCase)) return -1;
			Layer l = layer.Copy();
			l.m_doc = m_doc;
			l.LayerIndex = m_list.Count;
			if (l.Id == Guid.Empty) l.Id = Guid.NewGuid();
			m_list.Add(l);
			return l.LayerIndex;
		}

		public int Find(string layerName, bool ignoreDeletedLayers)
		{
			for (int i = 0; i < m_list.Count; i++)
				if ((!ignoreDeletedLayers || !m_list[i].IsDeleted) && string.Equals(m_list[i].Name, layerName, StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}

		public int Find(Guid layerId, bool ignoreDeletedLayers)
		{
			for (int i = 0; i < m_list.Count; i++)
				if ((!ignoreDeletedLayers || !m_list[i].IsDeleted) && m_list[i].Id == layerId) return i;
			return -1;
		}

		/// <summary>Copies name, parent, colour and user strings of the given layer into the layer at index.</summary>
		public bool Modify(Layer newSettings, int layerIndex, bool quiet)
		{
			Layer l = this[layerIndex];
			if (l == null || newSettings == null) return false;
			l.Name = newSettings.Name;
			l.ParentLayerId = newSettings.ParentLayerId;
			l.Color = newSettings.Color;
			if (!ReferenceEquals(l, newSettings)) l.m_user_strings = new Dictionary<string, string>(newSettings.m_user_strings);
			return true;
		}

		/// <summary>The current layer and layers holding objects are not deleted.</summary>
		public bool Delete(int layerIndex, bool quiet)
		{
			Layer l = this[layerIndex];
			if (l == null || l.IsDeleted || layerIndex == m_current) return false;
			if (m_doc.Objects.FindByLayer(l).Length > 0) return false;
			l.IsDeleted = true;
			return true;
		}

		public int CurrentLayerIndex { get { return m_current; } }
		public Layer CurrentLayer { get { return m_list[m_current]; } }

		public bool SetCurrentLayerIndex(int layerIndex, bool quiet)
		{
			Layer l = this[layerIndex];
			if (l == null || l.IsDeleted) return false;
			m_current = layerIndex;
			return true;
		}

		/// <summary>Puts a layer read from a file at the next index, as it was saved.</summary>
		internal void AddRead(Layer layer)
		{
			layer.m_doc = m_doc;
			layer.LayerIndex = m_list.Count;
			m_list.Add(layer);
		}

		internal void Clear() { m_list.Clear(); m_current = 0; }
	}
}
