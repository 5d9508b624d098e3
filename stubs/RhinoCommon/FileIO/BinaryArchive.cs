// Stand-in for the host API (Rhino.FileIO archives and options), written from the callers in this tree.
using System;
using System.IO;
using System.Text;

namespace Rhino.FileIO
{
	public class FileReadOptions
	{
	}

	public class FileWriteOptions
	{
		public bool WriteSelectedObjectsOnly { get; set; }
	}

	/// <summary>Writes a plug-in's chunk: little-endian values, strings as UTF-8 with a length.</summary>
	public class BinaryArchiveWriter
	{
		readonly BinaryWriter m_writer;
		internal BinaryArchiveWriter(Stream stream) { m_writer = new BinaryWriter(stream, Encoding.UTF8); }

		public void Write3dmChunkVersion(int major, int minor) { m_writer.Write(major); m_writer.Write(minor); }
		public void WriteInt(int value) { m_writer.Write(value); }
		public void WriteString(string value) { m_writer.Write(value != null); if (value != null) m_writer.Write(value); }
		internal void Flush() { m_writer.Flush(); }
	}

	/// <summary>Reads what BinaryArchiveWriter wrote; reading past the chunk's end throws.</summary>
	public class BinaryArchiveReader
	{
		readonly BinaryReader m_reader;
		internal BinaryArchiveReader(Stream stream) { m_reader = new BinaryReader(stream, Encoding.UTF8); }

		public void Read3dmChunkVersion(out int major, out int minor) { major = m_reader.ReadInt32(); minor = m_reader.ReadInt32(); }
		public int ReadInt() { return m_reader.ReadInt32(); }
		public string ReadString() { return m_reader.ReadBoolean() ? m_reader.ReadString() : null; }
	}
}
