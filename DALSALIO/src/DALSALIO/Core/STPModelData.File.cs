using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.IFC
{
    /// <summary>
    /// The model's file loops: the Part 21 file written from the table and read back into it, the
    /// Rhino document baked from a read model and Rhino objects converted into the model.
    /// </summary>
    public partial class STPModelData
    {
        // Folder of the file written last, for files that go next to it.
        internal string m_filename = "";

        // Aliases of the table, as the exporters reach it.
        internal List<STPEntity> streamedGeometries { get { return entities; } }
        internal IfcContext Context { get { return Project; } set { Project = value as IfcProject; } }

        #region Part 21 write
        static string SchemaName(Schema s) { return s == Schema.IFC2x3 || s == Schema.SAM ? "IFC2X3" : "IFC4"; }

        static string ViewName(ModelView v)
        {
            switch (v)
            {
                case ModelView.Ifc2x3Coordination: return "CoordinationView_V2.0";
                case ModelView.Ifc4Reference: return "ReferenceView_V1.2";
                case ModelView.Ifc4DesignTransfer: return "DesignTransferView_V1.0";
                default: return "NotAssigned";
            }
        }

        /// <summary>
        /// The file's start: ISO-10303-21, the HEADER section and the opening of DATA.
        /// </summary>
        internal string FileID(string path)
        {
            string name = UtilityIFC.Options.Encode(Path.GetFileName(path ?? ""));
            return "ISO-10303-21;" + Environment.NewLine
                + "HEADER;" + Environment.NewLine
                + "FILE_DESCRIPTION(('ViewDefinition [" + ViewName(CurrentModelView) + "]'),'2;1');" + Environment.NewLine
                + "FILE_NAME('" + name + "','" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "',(''),(''),'','','');" + Environment.NewLine
                + "FILE_SCHEMA(('" + SchemaName(ExportFlag) + "'));" + Environment.NewLine
                + "ENDSEC;" + Environment.NewLine
                + "DATA;";
        }

        internal string FileEnd() { return "ENDSEC;" + Environment.NewLine + "END-ISO-10303-21;"; }

        internal bool WriteFile() { return WriteFile(UtilityIFC.PromptSaveFilePath()); }

        /// <summary>
        /// Writes the model as a Part 21 file; a path ending in .ifczip gets a zip holding one .ifc
        /// entry of the same name. Entities are first brought to the model's schema; an entity
        /// whose line is empty is left out.
        /// </summary>
        internal bool WriteFile(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            for (int i = 1, n = entities.Count; i < n; i++)
                if (entities[i] != null) entities[i].TranslateSchema(ExportFlag);
            if (string.Compare(Path.GetExtension(path), ".ifczip", true) != 0)
            {
                using (StreamWriter w = new StreamWriter(path, false, new UTF8Encoding(false))) WriteStream(w, path);
                return true;
            }
            if (File.Exists(path)) File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(Path.GetFileNameWithoutExtension(path) + ".ifc").Open(), new UTF8Encoding(false)))
                WriteStream(w, path);
            return true;
        }

        /// <summary>
        /// The model as the text of its Part 21 file, as the model-extract component outputs it.
        /// </summary>
        public override string ToString()
        {
            StringWriter w = new StringWriter();
            WriteStream(w, "");
            return w.ToString();
        }

        void WriteStream(TextWriter w, string path)
        {
            w.WriteLine(FileID(path));
            for (int i = 1; i < entities.Count; i++)
            {
                string line = entities[i] == null ? "" : entities[i].ToString();
                if (line != "") w.WriteLine(line);
            }
            w.WriteLine(FileEnd());
        }

        /// <summary>
        /// A new owner history (change record) with the given change action.
        /// </summary>
        internal ChangeRecord GetOwnerHistory(IfcChangeActionEnum action)
        {
            ChangeRecord r = new ChangeRecord { ActionKind = action };
            AddEntity(r);
            return r;
        }
        internal ChangeRecord addNewIteration(IfcChangeActionEnum action) { return GetOwnerHistory(action); }
        #endregion

        #region Part 21 read
        /// <summary>
        /// Reads a Part 21 text into the table: the schema from FILE_SCHEMA, then each record of
        /// the DATA section at its own id. Entities then link the entities they name, and the
        /// project's tolerance and units are taken over.
        /// </summary>
        internal void decode(List<string> lines)
        {
            STPModelData shared = UtilityIFC.ModelData;
            // The entity parsers read the schema from the shared model.
            UtilityIFC.ModelData = this;
            try
            {
                List<STPEntity> read = new List<STPEntity>();
                // Lines without a header are all data.
                bool data = true;
                foreach (string record in Records(lines))
                {
                    string upper = record.ToUpperInvariant();
                    if (upper == "HEADER;") data = false;
                    if (!data)
                    {
                        if (upper.StartsWith("FILE_SCHEMA")) ExportFlag = upper.Contains("IFC2X3") ? Schema.IFC2x3 : Schema.IFC4;
                        else if (upper == "DATA;") data = true;
                        continue;
                    }
                    if (upper == "ENDSEC;") break;
                    if (upper.StartsWith("ISO-10303-21") || upper.StartsWith("END-ISO-10303-21") || upper == "DATA;") continue;
                    STPEntity e = UtilityIFC.ParseEntity(record);
                    if (e == null || e.StepId <= 0) continue;
                    while (entities.Count <= e.StepId) entities.Add(null);
                    entities[e.StepId] = e;
                    e.mModel = this;
                    read.Add(e);
                }
                CurrentModelView = ExportFlag == Schema.IFC2x3 ? ModelView.If2x3NotAssigned : ModelView.Ifc4NotAssigned;
                // Entities the reader does not know are not in the table (or past its end), so a
                // link to one fails; that entity's links are left out.
                foreach (STPEntity e in read)
                {
                    try { e.RegisterReferences(); }
                    catch (Exception ex) when (ex is NullReferenceException || ex is ArgumentOutOfRangeException) { ggBasic.printMessage("#" + e.StepId + ": link to an entity not read, skipped"); }
                }
                foreach (STPEntity e in read)
                {
                    if (Project == null && e is IfcProject) Project = (IfcProject)e;
                    if (mContext == null && e is IfcGeometricRepresentationContext && !(e is IfcGeometricRepresentationSubContext)) mContext = (IfcGeometricRepresentationContext)e;
                }
                if (get_ent_from_name(WorldCoordinateSystemId) is IfcAxis2Placement3D) mWorld = (IfcAxis2Placement3D)entities[WorldCoordinateSystemId];
                if (Project != null) Project.ApplyTolerance();
                // Materials read go to the project's list, keyed by name as GetOrAddMaterial keys them.
                if (Project != null)
                    foreach (STPEntity e in read)
                        if (e is IfcMaterial && !Project.Materials.ContainsKey(e.Name)) Project.Materials.Add(e.Name, (IfcMaterial)e);
            }
            finally
            {
                if (shared != null) UtilityIFC.ModelData = shared;
            }
        }

        /// <summary>
        /// Reads Part 21 lines into this model and gives its project.
        /// </summary>
        internal IfcContext Parse(List<string> lines)
        {
            decode(lines);
            return Project;
        }

        /// <summary>
        /// Joins the lines into records that end with a ';' outside quotes; comments are dropped.
        /// </summary>
        static IEnumerable<string> Records(List<string> lines)
        {
            StringBuilder sb = new StringBuilder();
            bool quoted = false, comment = false;
            foreach (string line in lines)
            {
                for (int i = 0; i < line.Length; i++)
                {
                    char c = line[i];
                    if (comment) { if (c == '*' && i + 1 < line.Length && line[i + 1] == '/') { comment = false; i++; } continue; }
                    if (!quoted && c == '/' && i + 1 < line.Length && line[i + 1] == '*') { comment = true; i++; continue; }
                    if (c == '\'') quoted = !quoted;
                    sb.Append(c);
                    if (c == ';' && !quoted)
                    {
                        yield return sb.ToString().Trim();
                        sb.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Reads an .ifc file, or an .ifczip/.zip holding one, and gives its project.
        /// </summary>
        internal IfcContext LoadEntity(string filename)
        {
            List<string> lines = new List<string>();
            using (StreamReader r = UtilityIFC.OpenStepReader(filename))
            {
                if (r == null) return null;
                for (string l = r.ReadLine(); l != null; l = r.ReadLine()) lines.Add(l);
            }
            decode(lines);
            return Project;
        }

        /// <summary>
        /// Reads a file into this model and bakes it into the Rhino document. With no name the
        /// file is asked for in a dialog (when dialogs are allowed).
        /// </summary>
        internal bool ImportSTEPfile(string filename, bool showDialogs)
        {
            if (string.IsNullOrEmpty(filename))
            {
                if (!showDialogs) return false;
                System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog { CheckFileExists = true, Filter = "IFC (*.ifc;*.ifczip;*.zip)|*.ifc;*.ifczip;*.zip" };
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
                filename = dlg.FileName;
            }
            m_filename = Path.GetDirectoryName(Path.GetFullPath(filename));
            // Read through the licence-checked OpenModel; refused, it leaves this model empty.
            IfcContext read = UtilityIFC.OpenModel(filename);
            return UtilityIFC.ModelData.BakeModel(read as IfcProject);
        }

        /// <summary>
        /// Bakes the read project into the document: types and mapped shapes, structural items
        /// outside analysis models, then the spatial tree with its elements. Without a project
        /// (its keyword unknown to the reader) each top spatial element is baked on its own.
        /// </summary>
        internal bool BakeModel(IfcProject project)
        {
            if (project == null)
            {
                int n = 0;
                bool any = false;
                foreach (STPEntity e in entities)
                {
                    IfcSpatialElement top = e as IfcSpatialElement;
                    if (top == null || top.AggregateRelation != null) continue;
                    top.BakeIntoDocument(ScaleSI * GGRhino.mScaleToCAD, null, true, ref n);
                    any = true;
                }
                if (RhinoDoc.ActiveDoc != null) RhinoDoc.ActiveDoc.Views.Redraw();
                return any;
            }
            List<IfcRepresentationMap> maps = new List<IfcRepresentationMap>();
            List<IfcStructuralItem> items = new List<IfcStructuralItem>();
            foreach (STPEntity e in entities)
            {
                if (e is IfcRepresentationMap) maps.Add((IfcRepresentationMap)e);
                else if (e is IfcStructuralItem) items.Add((IfcStructuralItem)e);
            }
            int counter = 0;
            bool ok = project.ExportToLayer(true, maps, null, true, items, ref counter);
            if (RhinoDoc.ActiveDoc != null) RhinoDoc.ActiveDoc.Views.Redraw();
            return ok;
        }
        #endregion

        #region Rhino to model
        /// <summary>
        /// A Rhino object's geometry, scaled, as a representation item; with a style the item is
        /// also styled under the given name. Geometry with no IFC form gives null.
        /// </summary>
        internal IfcRepresentationItem Convert(RhinoObject obj, double scale, IfcStyleAssignmentSelect style, bool solid, string name, List<int> genData)
        {
            if (obj == null || obj.Geometry == null) return null;
            GeometryBase g = obj.Geometry.Duplicate();
            if (scale > 0 && scale != 1.0) g.Transform(Transform.Scale(Point3d.Origin, scale));
            IfcGeometricRepresentationItem item = IfcGeometricRepresentationItem.FromGeometryScaled(this, g, Tolerance, genData);
            if (item != null && style != null) new IfcStyledItem(item, style, name, genData);
            return item;
        }

        internal IfcRepresentationItem ConvertRhinoObject(RhinoObject obj, double scale, IfcStyleAssignmentSelect style, bool solid, string name, List<int> genData) { return Convert(obj, scale, style, solid, name, genData); }
        internal IfcRepresentationItem ConvertRhinoObjToIfcRepFastWay(RhinoObject obj, double scale, IfcStyleAssignmentSelect style, bool solid, string name, List<int> genData) { return Convert(obj, scale, style, solid, name, genData); }

        /// <summary>
        /// Fills a spatial container from a layer: a layer tagged as storey becomes a storey of the
        /// building, each object of the layer an element proxy in the container, and the child
        /// layers are filled in turn. Block definitions are shared through mapping.
        /// </summary>
        internal void makeContainer(IfcSpatialElement container, Layer layer, double maxMeshEdge, Dictionary<Guid, IfcRepresentationMap> mapping, Dictionary<string, IfcMaterial> mats, HashSet<int> meshCaches)
        {
            RhinoDoc doc = RhinoDoc.ActiveDoc;
            if (layer == null || doc == null) return;
            IfcSpatialElement host = container;
            string nature = layer.GetUserString(Common.GGStringConstants.IFC_KEY);
            if (container is IfcBuilding && string.Compare(nature, IfcBuildingStorey.StoreyKeyWord, true) == 0)
                host = new IfcBuildingStorey((IfcBuilding)container, layer.Name, 0.0);
            double scale = GGRhino.mScaleFromCAD == 0 ? 1.0 : GGRhino.mScaleFromCAD;
            List<int> genData = new List<int>();
            RhinoObject[] objs = doc.Objects.FindByLayer(layer);
            if (objs != null)
                foreach (RhinoObject o in objs)
                {
                    InstanceObject inst = o as InstanceObject;
                    IfcBuildingElementProxy proxy;
                    if (inst != null)
                    {
                        IfcRepresentationMap map;
                        if (!mapping.TryGetValue(inst.InstanceDefinition.Id, out map))
                        {
                            map = UtilityIFC.BuildRepresentationMap(inst.InstanceDefinition.Index, this, Tolerance, scale, null, genData);
                            if (map == null) continue;
                            mapping.Add(inst.InstanceDefinition.Id, map);
                        }
                        Transform t = inst.InstanceXform;
                        Point3d origin = Point3d.Origin, px = new Point3d(1, 0, 0), py = new Point3d(0, 1, 0);
                        origin.Transform(t); px.Transform(t); py.Transform(t);
                        proxy = new IfcBuildingElementProxy(host, new IfcMappedItem(map, new IfcCartesianTransformationOperator3D(this, new Plane(origin * scale, px - origin, py - origin), genData), genData), genData);
                    }
                    else
                    {
                        IfcRepresentationItem item = Convert(o, scale, null, true, o.Name, genData);
                        if (item == null) continue;
                        proxy = new IfcBuildingElementProxy(host, item, genData);
                    }
                    proxy.Guid = o.Id;
                    if (!string.IsNullOrEmpty(o.Name)) proxy.Name = o.Name;
                }
            Layer[] children = layer.GetChildren();
            if (children != null)
                foreach (Layer child in children) makeContainer(host, child, maxMeshEdge, mapping, mats, meshCaches);
        }
        #endregion
    }
}
