/*
 * Issues GUIDs that stay the same across re-solves and file saves, and serves as a base for other
 * components. getGuid walks a cursor through a list of encoded IDs and creates a new ID only when
 * the cursor reaches the end. ClearData rewinds the cursor before each solve, so the same sequence
 * of calls gets the same IDs back. Write saves the owner's InstanceGuid followed by the IDs, and
 * Read restores them only when that owner matches this instance. Trailing unused IDs can be read
 * out for export or trimmed by MinimizeUniqueIds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using DALSALIO.IFC;

namespace DALSALIO.GH
{
    public class ggGuidComp : ggGHComp
    {
        public ggGuidComp(string sName, string sAbbreviation, string sDescription, string sCategory, string sSubCategory)
            : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory)
        {
        }

        /// <summary>
        /// Set by a subclass to hand the whole solve to the base component.
        /// </summary>
        protected bool iter = false;

        #region PasteSupport
        /// <summary>
        /// Cursor into m_ids: the number of IDs handed out since the last ClearData.
        /// </summary>
        int m_guid_index = 0;
        /// <summary>
        /// InstanceGuid of the component the list was created for, compared case-insensitively in
        /// ClearData and Read.
        /// </summary>
        string m_components_id = "";
        /// <summary>
        /// The same IDs joined by newlines, kept in step with m_ids and written to file.
        /// </summary>
        string m_ids_2str = "";
        List<string> m_ids = new List<string>();
        protected Guid getGuid() { return getGuid(""); }

        protected Guid getGuid(string id)
        {
            // A non-empty id is tried first as an encoded GUID, then as standard GUID text; a
            // non-empty result is returned without moving the cursor or growing the list.
            if (!string.IsNullOrEmpty(id))
            {
                Guid _id = GuidEncoder.Decode(id);
                if (_id != Guid.Empty)
                    return _id;

                try
                {
                    _id = new Guid(id);
                    if (_id != Guid.Empty)
                        return _id;
                }
                catch (Exception) { }
            }

            // Creating the first ID records which component instance owns the list.
            if (m_ids.Count == 0)
                m_components_id = base.InstanceGuid.ToString();

            // Only a cursor at the end creates an ID; for example, with three stored IDs, the
            // fourth call in a solve makes a new one while the first three reuse the old ones.
            if (m_guid_index == m_ids.Count)
            {
                var new_id = GuidEncoder.Encode(Guid.NewGuid());
                m_ids_2str += (string.IsNullOrEmpty(m_ids_2str) ? "" : "\n") + new_id;
                m_ids.Add(new_id);
            }

            return GuidEncoder.Decode(m_ids[m_guid_index++]);
        }

        /// <summary>
        /// Returns the IDs after the cursor, which were stored earlier but not requested in the
        /// latest solve; with five stored and two used, it gives the last three.
        /// </summary>
        internal List<string> m_GetIds()
        {
            var ids = new List<string>();
            for (int i = m_guid_index; i < m_ids.Count; i++)
                ids.Add(m_ids[i]);
            return ids;
        }

        /// <summary>
        /// The IDs no longer used, which the bake marks as deleted.
        /// </summary>
        internal List<string> GetExportIds() { return m_GetIds(); }

        public override void ClearData()
        {
            //Part 1
            if (String.Compare(m_components_id, base.InstanceGuid.ToString(), true) != 0)
            {
                // A different InstanceGuid means the list belongs to another instance, so it is
                // dropped and this component builds its own.
                m_ids_2str = "";
                m_ids.Clear();
            }
            // Rewinding lets the next solve reissue the same IDs in the same order.
            m_guid_index = 0;

            //Part 2
            base.ClearData();
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            //Part 1
            try
            {
                base.Read(reader);

                string componentId = base.InstanceGuid.ToString();
                if (reader.ChunkExists(ggStrings.elements_global_actions))
                {
                    GH_IO.Serialization.GH_IReader chunk = reader.FindChunk(ggStrings.elements_global_actions);
                    if (chunk.ItemExists("m_components_id"))
                    {
                        string storedText = chunk.GetString("m_components_id");
                        // The stored text is the owner GUID on the first line, followed by one
                        // encoded ID per line.
                        var storedLines = storedText.Split("\n".ToCharArray());
                        var length = storedLines.Length;

                        m_components_id = storedLines[0];
                        var match = (string.Compare(componentId, m_components_id, true) == 0);
                        // m_components_id takes the stored owner either way, but the IDs replace
                        // the current list only when that owner matches this InstanceGuid.
                        if (match)
                        {
                            m_ids.Clear();
                            m_ids_2str = "";
                            for (int i = 1; i < length; i++)
                            {
                                m_ids.Add(storedLines[i]);
                                m_ids_2str += ((i == 1 ? "" : "\n") + storedLines[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception e) { ggBasic.printMessage(e.Message); }
            return true;
        }
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            // Nothing is written until an ID has been issued, so Read then finds no chunk.
            if (m_ids_2str != "")
            {
                GH_IO.Serialization.GH_IWriter chunk = writer.CreateChunk(ggStrings.elements_global_actions);
                // The current InstanceGuid is written as the owner on the first line, ahead of the
                // newline-joined IDs.
                chunk.SetString("m_components_id", base.InstanceGuid.ToString() + "\n" + m_ids_2str);
            }
            return base.Write(writer);
        }
        #endregion

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Count input, defaulting to one.
            pManager.AddIntegerParameter("id_count", "n? count", "How many ID you need?", GH_ParamAccess.item, 1);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("GUIDs", "ids", "GUIDs", GH_ParamAccess.list);
        }

        /// <summary>
        /// This function is used to minimize or resize ID related to components
        /// Use this function when user doesn't need all IDs anymore
        /// </summary>
        public static void MinimizeUniqueIds()
        {
            // Walks every object in the active canvas document and trims only those that are
            // ggGuidComp.
            IEnumerable<IGH_DocumentObject> objs = Grasshopper.Instances.ActiveCanvas.Document.Objects;
            List<GH_Component> f = new List<GH_Component>();
            foreach (var o in objs)
            {
                GH_Component c = o as GH_Component;
                if (c == null) continue;
                ggGuidComp comp = c as ggGuidComp;

                if (comp == null) continue;

                // Drops every ID past the cursor, so five IDs with a cursor of two keep the first
                // two. The string is then rebuilt from the rest; a cursor of zero leaves it empty,
                // so Write skips the chunk.
                comp.m_ids.RemoveRange(comp.m_guid_index, comp.m_ids.Count - comp.m_guid_index);
                comp.m_ids_2str = comp.m_guid_index == 0 ? "" : comp.m_ids[0].ToString();
                for (int i = 1; i < comp.m_guid_index; i++)
                    comp.m_ids_2str += "\n" + comp.m_ids[i];
            }

            // Redraws the canvas; no solve is started here.
            Grasshopper.Instances.ActiveCanvas.Refresh();
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("9961172F-AC8D-4924-8D7F-3069F5B4FFD6"); }
        }
    }

    public class ggGHCompStructureElement : ggGuidComp
    {
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        #region Constructors
        public ggGHCompStructureElement() : base("Structural Element", "StrcSlnd", "Creates an Structural member", //subclass's parameter has to fit this one
            "IGGIRM",
            "IGGIRM") { }
        /// <summary>
        /// This form places subclasses under the elements category, in a Structures subcategory of
        /// elements_global_actions.
        /// </summary>
        public ggGHCompStructureElement(string sName, string sAbbreviation, string sDescription) : base(sName, sAbbreviation, sDescription,
            ggStrings.elements,
            ggStrings.elements_global_actions + "\\Structures") { }
        #endregion
    }
}
