// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System.Collections.Generic;
using GH_IO.Serialization;

namespace GH_IO
{
	/// <summary>An object that writes itself to a chunk and reads itself back.</summary>
	public interface GH_ISerializable
	{
		bool Write(GH_IWriter writer);
		bool Read(GH_IReader reader);
	}
}

namespace GH_IO.Serialization
{
	public interface GH_IReader
	{
		string Name { get; }
		bool ItemExists(string name);
		bool ChunkExists(string name);
		GH_IReader FindChunk(string name);
		string GetString(string name);
		bool GetBoolean(string name);
		bool TryGetString(string name, ref string value);
		bool TryGetBoolean(string name, ref bool value);
	}

	public interface GH_IWriter
	{
		string Name { get; }
		GH_IWriter CreateChunk(string name);
		void SetString(string name, string value);
		void SetBoolean(string name, bool value);
	}

	/// <summary>A named chunk kept in memory: items by name and child chunks.</summary>
	public class GH_Chunk : GH_IReader, GH_IWriter
	{
		private readonly Dictionary<string, object> m_items = new Dictionary<string, object>();
		private readonly List<GH_Chunk> m_chunks = new List<GH_Chunk>();

		public GH_Chunk(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public bool ItemExists(string name)
		{
			// Item names match case-sensitively here, unlike GH_IO, whose item lookups ignore
			// case.
			return m_items.ContainsKey(name);
		}

		public bool ChunkExists(string name)
		{
			return FindChunk(name) != null;
		}

		public GH_IReader FindChunk(string name)
		{
			// Chunk names also match case-sensitively, unlike GH_IO's FindChunk, which ignores
			// case.
			return m_chunks.Find(c => c.Name == name);
		}

		public GH_IWriter CreateChunk(string name)
		{
			GH_Chunk chunk = new GH_Chunk(name);
			m_chunks.Add(chunk);
			return chunk;
		}

		/// <summary>Null when there is no such item.</summary>
		public string GetString(string name)
		{
			object value;
			return m_items.TryGetValue(name, out value) ? value as string : null;
		}

		public bool GetBoolean(string name)
		{
			object value;
			return m_items.TryGetValue(name, out value) && value is bool && (bool)value;
		}

		public bool TryGetString(string name, ref string value)
		{
			object item;
			if (!m_items.TryGetValue(name, out item) || !(item is string))
				return false;
			value = (string)item;
			return true;
		}

		public bool TryGetBoolean(string name, ref bool value)
		{
			object item;
			if (!m_items.TryGetValue(name, out item) || !(item is bool))
				return false;
			value = (bool)item;
			return true;
		}

		public void SetString(string name, string value)
		{
			m_items[name] = value;
		}

		public void SetBoolean(string name, bool value)
		{
			m_items[name] = value;
		}
	}
}
