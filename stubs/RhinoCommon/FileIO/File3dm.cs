// Stand-in for the host API (Rhino.FileIO.File3dm), written from the callers in this tree.
// The .3dm files of the stand-in have their own simple layout (see Write): settings, layers,
// objects (geometry kept with the .NET serializer), named planes and one chunk per plug-in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.PlugIns;
using Rhino.Runtime;

namespace Rhino.FileIO
{
	public class File3dmSettings
	{
		public UnitSystem ModelUnitSystem { get; set; }
		public double ModelAbsoluteTolerance { get; set; }
		public double ModelAngleToleranceRadians { get; set; }
	}

	public class File3dmObject
	{
		internal File3dmObject(GeometryBase geometry, ObjectAttributes attributes, bool hidden) { Geometry = geometry; Attributes = attributes; IsHidden = hidden; }
		public GeometryBase Geometry { get; private set; }
		public ObjectAttributes Attributes { get; private set; }
		internal bool IsHidden;
	}

	public class File3dmObjectTable
	{
		internal readonly List<File3dmObject> m_list = new List<File3dmObject>();
		public int Count { get { return m_list.Count; } }
		public File3dmObject this[int index] { get { return m_list[index]; } }
	}

	public class File3dmLayerTable
	{
		internal readonly List<Layer> m_list = new List<Layer>();
		public int Count { get { return m_list.Count; } }
		public Layer this[int index] { get { return m_list[index]; } }
	}

	public class File3dm
	{
		const string Magic = "3dm stand-in file";
		const int Version = 1;

		/// <summary>
		/// Only settings, objects, layers, named construction planes and plug-in chunks are held
		/// here; RhinoCommon's File3dm also carries materials, groups, views and other tables, for
		/// which this stub has no place.
		/// </summary>
		public File3dm() { Settings = new File3dmSettings(); Objects = new File3dmObjectTable(); Layers = new File3dmLayerTable(); }

		public File3dmSettings Settings { get; private set; }
		public File3dmObjectTable Objects { get; private set; }
		public File3dmLayerTable Layers { get; private set; }
		internal readonly List<ConstructionPlane> m_planes = new List<ConstructionPlane>();
		internal readonly List<KeyValuePair<Guid, byte[]>> m_chunks = new List<KeyValuePair<Guid, byte[]>>();

		/// <summary>Reads a file written by the stand-in; null when it is missing or of another kind.</summary>
		public static File3dm Read(string path)
		{
			if (!File.Exists(path)) return null;
			using (BinaryReader r = new BinaryReader(File.OpenRead(path), Encoding.UTF8))
			{
				// Only files that start with this stub's own marker and a version no newer than 1
				// are read, so a .3dm written by Rhino itself gives null here, whereas
				// RhinoCommon's File3dm.Read reads it.
				try { if (r.ReadString() != Magic || r.ReadInt32() > Version) return null; }
				catch (Exception ex) when (ex is IOException || ex is FormatException) { return null; }
				File3dm f = new File3dm();
				f.Settings.ModelUnitSystem = (UnitSystem)r.ReadInt32();
				f.Settings.ModelAbsoluteTolerance = r.ReadDouble();
				f.Settings.ModelAngleToleranceRadians = r.ReadDouble();
				int n = r.ReadInt32();
				for (int i = 0; i < n; i++)
				{
					Layer l = new Layer();
					l.Name = r.ReadString();
					l.Id = new Guid(r.ReadBytes(16));
					l.ParentLayerId = new Guid(r.ReadBytes(16));
					l.Color = Color.FromArgb(r.ReadInt32());
					l.IsDeleted = r.ReadBoolean();
					l.LayerIndex = i;
					ReadStrings(r, l.m_user_strings);
					f.Layers.m_list.Add(l);
				}
				n = r.ReadInt32();
				// Geometry comes back through the .NET BinaryFormatter rather than the openNURBS
				// archive format, so only geometry written by this stub's Write can be read.
				BinaryFormatter bf = new BinaryFormatter();
				for (int i = 0; i < n; i++)
				{
					ObjectAttributes a = new ObjectAttributes();
					a.ObjectId = new Guid(r.ReadBytes(16));
					a.Name = r.ReadString();
					a.LayerIndex = r.ReadInt32();
					a.MaterialIndex = r.ReadInt32();
					a.MaterialSource = (ObjectMaterialSource)r.ReadInt32();
					a.ColorSource = (ObjectColorSource)r.ReadInt32();
					a.ObjectColor = Color.FromArgb(r.ReadInt32());
					ReadStrings(r, a.m_user_strings);
					bool hidden = r.ReadBoolean();
					byte[] blob = r.ReadBytes(r.ReadInt32());
					GeometryBase g = null;
					// Geometry that fails to deserialize only produces a console line, and its
					// object is left out of Objects; the read as a whole still succeeds.
					try { using (MemoryStream ms = new MemoryStream(blob)) g = (GeometryBase)bf.Deserialize(ms); }
					catch (Exception ex) { RhinoApp.WriteLine("Object " + a.ObjectId + " has no readable geometry: " + ex.Message); }
					if (g != null) f.Objects.m_list.Add(new File3dmObject(g, a, hidden));
				}
				n = r.ReadInt32();
				for (int i = 0; i < n; i++)
				{
					ConstructionPlane c = new ConstructionPlane();
					c.Name = r.ReadString();
					double[] v = new double[9];
					for (int k = 0; k < 9; k++) v[k] = r.ReadDouble();
					c.Plane = new Plane(new Point3d(v[0], v[1], v[2]), new Vector3d(v[3], v[4], v[5]), new Vector3d(v[6], v[7], v[8]));
					f.m_planes.Add(c);
				}
				n = r.ReadInt32();
				for (int i = 0; i < n; i++)
				{
					Guid id = new Guid(r.ReadBytes(16));
					f.m_chunks.Add(new KeyValuePair<Guid, byte[]>(id, r.ReadBytes(r.ReadInt32())));
				}
				return f;
			}
		}

		static void ReadStrings(BinaryReader r, Dictionary<string, string> d)
		{
			int n = r.ReadInt32();
			for (int i = 0; i < n; i++) { string k = r.ReadString(); d[k] = r.ReadString(); }
		}

		static void WriteStrings(BinaryWriter w, Dictionary<string, string> d)
		{
			w.Write(d.Count);
			foreach (KeyValuePair<string, string> kv in d) { w.Write(kv.Key); w.Write(kv.Value); }
		}

		/// <summary>Writes the document, with a chunk from each plug-in that asks for one. Objects whose geometry can't be kept are left out and named.</summary>
		internal static bool Write(RhinoDoc doc, string path, FileWriteOptions options)
		{
			BinaryFormatter bf = new BinaryFormatter();
			using (BinaryWriter w = new BinaryWriter(File.Create(path), Encoding.UTF8))
			{
				w.Write(Magic);
				w.Write(Version);
				w.Write((int)doc.ModelUnitSystem);
				w.Write(doc.ModelAbsoluteTolerance);
				w.Write(doc.ModelAngleToleranceRadians);
				w.Write(doc.Layers.Count);
				foreach (Layer l in doc.Layers)
				{
					w.Write(l.Name ?? "");
					w.Write(l.Id.ToByteArray());
					w.Write(l.ParentLayerId.ToByteArray());
					w.Write(l.Color.ToArgb());
					w.Write(l.IsDeleted);
					WriteStrings(w, l.m_user_strings);
				}
				List<KeyValuePair<RhinoObject, byte[]>> objs = new List<KeyValuePair<RhinoObject, byte[]>>();
				foreach (RhinoObject o in doc.Objects)
				{
					if (o.Geometry == null) continue;
					try
					{
						using (MemoryStream ms = new MemoryStream())
						{
							bf.Serialize(ms, o.Geometry);
							objs.Add(new KeyValuePair<RhinoObject, byte[]>(o, ms.ToArray()));
						}
					}
					catch (Exception ex) { RhinoApp.WriteLine("Object " + o.Id + " not saved: " + ex.Message); }
				}
				w.Write(objs.Count);
				foreach (KeyValuePair<RhinoObject, byte[]> kv in objs)
				{
					ObjectAttributes a = kv.Key.Attributes;
					w.Write(a.ObjectId.ToByteArray());
					w.Write(a.Name ?? "");
					w.Write(a.LayerIndex);
					w.Write(a.MaterialIndex);
					w.Write((int)a.MaterialSource);
					w.Write((int)a.ColorSource);
					w.Write(a.ObjectColor.ToArgb());
					WriteStrings(w, a.m_user_strings);
					w.Write(kv.Key.IsHidden);
					w.Write(kv.Value.Length);
					w.Write(kv.Value);
				}
				w.Write(doc.NamedConstructionPlanes.Count);
				for (int i = 0; i < doc.NamedConstructionPlanes.Count; i++)
				{
					ConstructionPlane c = doc.NamedConstructionPlanes[i];
					Plane p = c.Plane;
					w.Write(c.Name ?? "");
					foreach (double v in new double[] { p.Origin.X, p.Origin.Y, p.Origin.Z, p.XAxis.X, p.XAxis.Y, p.XAxis.Z, p.YAxis.X, p.YAxis.Y, p.YAxis.Z }) w.Write(v);
				}
				List<KeyValuePair<Guid, byte[]>> chunks = new List<KeyValuePair<Guid, byte[]>>();
				foreach (PlugIn p in HostUtils.PlugIns)
				{
					if (!HostUtils.CallShouldWrite(p, options)) continue;
					using (MemoryStream ms = new MemoryStream())
					{
						BinaryArchiveWriter aw = new BinaryArchiveWriter(ms);
						HostUtils.CallWrite(p, doc, aw, options);
						aw.Flush();
						chunks.Add(new KeyValuePair<Guid, byte[]>(p.Id, ms.ToArray()));
					}
				}
				w.Write(chunks.Count);
				foreach (KeyValuePair<Guid, byte[]> kv in chunks)
				{
					w.Write(kv.Key.ToByteArray());
					w.Write(kv.Value.Length);
					w.Write(kv.Value);
				}
			}
			return true;
		}

		/// <summary>Replaces the document's contents by the file's, then hands each plug-in its chunk.</summary>
		internal bool ReadInto(RhinoDoc doc)
		{
			doc.ModelUnitSystem = Settings.ModelUnitSystem;
			doc.ModelAbsoluteTolerance = Settings.ModelAbsoluteTolerance;
			doc.ModelAngleToleranceRadians = Settings.ModelAngleToleranceRadians;
			doc.Objects.Clear();
			doc.Layers.Clear();
			foreach (Layer l in Layers.m_list) doc.Layers.AddRead(l);
			while (doc.NamedConstructionPlanes.Count > 0) doc.NamedConstructionPlanes.Delete(0);
			foreach (ConstructionPlane c in m_planes) doc.NamedConstructionPlanes.Add(c.Name, c.Plane);
			foreach (File3dmObject o in Objects.m_list)
			{
				RhinoObject ro = doc.Objects.MakeObject(o.Geometry, o.Attributes);
				ro.m_attributes.ObjectId = o.Attributes.ObjectId;
				ro.IsHidden = o.IsHidden;
				doc.Objects.Add(ro);
			}
			foreach (KeyValuePair<Guid, byte[]> kv in m_chunks)
			{
				PlugIn p = null;
				foreach (PlugIn q in HostUtils.PlugIns) if (q.Id == kv.Key) p = q;
				if (p == null) continue;
				using (MemoryStream ms = new MemoryStream(kv.Value))
					HostUtils.CallRead(p, doc, new BinaryArchiveReader(ms), new FileReadOptions());
			}
			return true;
		}
	}
}
