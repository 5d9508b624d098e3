/*
 * Keeps one catalogue profile as a Grasshopper floating parameter. The selection in the
 * ucCatProfile control yields three keys and a property set. From these, ReconstructProfile builds
 * an IfcProfileDef in the model returned by getModel and wraps it through getGH. Each rebuild
 * first destroys the entities that the previous build recorded in iCreatedInstances, so this
 * parameter leaves only its latest profile's entities in the model. The right-click menu hosts the
 * control: Enter rebuilds, and Escape restores the keys held when the menu opened. The three keys
 * are what Write saves and Read restores, while LoadState and SaveState carry no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using GH_IO.Serialization;

using Rhino;
using Rhino.Geometry;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;
using System.Drawing;
using Rhino.DocObjects;

using DALSALIO.IFC;

using Grasshopper.Kernel.Types;
using DALSALIO.Forms;
using Grasshopper.GUI;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCCatalogueProfile : GH_Param<GH_IFCProfileDef>, IGH_StateAwareObject
    {
        internal GH_IFCProfileDef gValProfile;
        internal GH_IFCProfileDef innerObj { get { return gValProfile; } }
        private STPModelData m;

		/// <summary>
		/// All Catalogues
		/// </summary>
        protected ucCatProfile mCatUI = new ucCatProfile();
        /// <summary>
        /// The KEY fields hold the current catalogue selection; ActiveProperty fills them on each
        /// rebuild and Write persists them. The TempHold fields are the snapshot taken when the
        /// menu opens, which Escape restores.
        /// </summary>
        internal string sCatUI_KEY_1 = "", sCatUI_KEY_2 = "", sCatUI_KEY_3 = "", cat1TempHold = "", cat2TempHold = "", cat3TempHold="";
        /// <summary>
        /// Model instance ids of the entities made by the last rebuild. IfcProfileDef.Create fills
        /// this list, and ClearExisting destroys those entities and empties it.
        /// </summary>
        private List<int> iCreatedInstances = new List<int>();

        /// <summary>
        /// Static so that ComponentGuid can return it; subclasses that override ComponentGuid
        /// supply their own id.
        /// </summary>
        internal static Guid complexID = new Guid("{88B3970C-17D2-4278-AA14-9FDF61E70DB7}");
        public GH_IFCCatalogueProfile() : base(new GH_InstanceDescription(GH_IFC.sIFCprefix + "ProfileCatalogue", "IfCat", "IfCat", GH_IFC.sCatRegionGeometry, GH_IFC.sSubCat + "Profile"))
        {
            ReconstructProfile();
            ExpirePreview(true);
        }

        /// <summary>
        /// Unlike the public constructor, this one builds no profile, so a derived type must call
        /// ReconstructProfile itself, as GH_RvtCatalogueProfile does.
        /// </summary>
        protected GH_IFCCatalogueProfile(IGH_InstanceDescription tag) : base(tag) { }

        internal virtual STPModelData getModel() { return prireVik.activeModel; }

        /// <summary>
        /// <para>Resets the profile.</para>
        /// </summary>
        internal GH_IFCProfileDef ReconstructProfile()
        {
            // Runs before m is reassigned, so the old entities are destroyed in the model that
            // created them. On the first call the id list is empty, so the still-null m is never
            // read.
            ClearExisting();
            m = getModel();
            DALSALIO.Structure.Props.StructBaseProperties cSec = mCatUI.ActiveProperty(out sCatUI_KEY_1, out sCatUI_KEY_2, out sCatUI_KEY_3);
            // The last argument is the reciprocal of the model's ScaleSI; for a ScaleSI of 1000 it
            // is 0.001.
            IfcProfileDef pD = IfcProfileDef.Create(m, sCatUI_KEY_3, cSec, iCreatedInstances, 1.0 / m.ScaleSI );
            gValProfile = getGH(pD);
            ExpireSolution(true);
            return gValProfile;
        }

        /// <summary>
        /// Rebuilds the profile when a document is added, so it lives in that document's model.
        /// </summary>
        internal void ggiGupdatehack() { ReconstructProfile(); }

        internal virtual GH_IFCProfileDef getGH(IfcProfileDef pd) { return new GH_IFCProfileDef(pd); }

        public void ClearExisting()
        {//erase prev creation
            // Ids whose instance lookup yields null are skipped by the null-conditional call.
            foreach (var id in iCreatedInstances)
            {
                STPEntity e = m.Instances[id];
                e?.Destruct(false);
            }
            iCreatedInstances.Clear();
            ClearData();
        }

		/// <summary>
		/// Adds IfcProfile to the output, which contains only one object
		/// </summary>
        protected override void CollectVolatileData_Custom()
        {
            m_data.Clear();
            if (gValProfile != null)
            {
                m_data.Append(gValProfile);
            }
        }

        /// <summary>
        /// Visible part, text area
        /// </summary>
        public override void CreateAttributes()
        {
            m_attributes = new GH_IFCCatProfSwitchAttributes(this);
        }

        public void LoadState(string state)
        {
            // The state string is ignored; the selection comes back through Read instead.
            ExpireSolution(false);
        }

        /// <summary>
        /// <para>Visible part, popup-right button</para>
        /// </summary>
        /// <param name="menu"></param>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            //UI Part
            cat1TempHold = sCatUI_KEY_1;
            cat2TempHold = sCatUI_KEY_2;
            cat3TempHold = sCatUI_KEY_3;

            Menu_AppendSeparator(menu);
            Menu_AppendCustomItem(menu, mCatUI, KeyDownEventHandler, true, 150, true);
            base.AppendAdditionalMenuItems(menu);
        }

        public void KeyDownEventHandler(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            // Enter commits the control's current selection by rebuilding, which also refreshes
            // all three keys through ActiveProperty.
            if (e.KeyCode == Keys.Enter)
            {
                ExpireSolution(true);
                ReconstructProfile();
                return;
            }

            // Escape returns the keys and the control to the snapshot taken in
            // AppendAdditionalMenuItems; any other key does nothing.
            if (e.KeyCode == Keys.Escape)
            {
                sCatUI_KEY_1 = cat1TempHold;
                sCatUI_KEY_2 = cat2TempHold;
                sCatUI_KEY_3 = cat3TempHold;
                mCatUI.setProperty(sCatUI_KEY_1, sCatUI_KEY_2, sCatUI_KEY_3);
            }
        }

        /// <summary>
        /// Read as string and set the profile
        /// </summary>
        public override bool Read(GH_IReader reader)
        {
            sCatUI_KEY_1 = reader.GetString("Key1");
            sCatUI_KEY_2 = reader.GetString("Key2");
            sCatUI_KEY_3 = reader.GetString("Key3");

            // All three keys must be non-empty to restore a selection; otherwise the profile the
            // constructor built from the control's default stays.
            if (!string.IsNullOrEmpty(sCatUI_KEY_1) && !string.IsNullOrEmpty(sCatUI_KEY_2) && !string.IsNullOrEmpty(sCatUI_KEY_3))
            {
                DALSALIO.Structure.Props.StructBaseProperties str = mCatUI.setProperty(sCatUI_KEY_1, sCatUI_KEY_2, sCatUI_KEY_3);
                // A null result means the keys match no catalogue entry, and Read then fails
                // before base.Read runs.
                if (str == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "See the what is empty.");
                    return false;
                }
                ReconstructProfile();
            }
            return base.Read(reader);
        }

        public string SaveState() { return ""; }

        /// <summary>
        /// write the contents as strings
        /// </summary>
        public override bool Write(GH_IWriter writer)
        {
            // An empty first key means no rebuild has filled the keys yet, so one is run to take
            // them from the control before they are saved.
            if (string.IsNullOrEmpty(sCatUI_KEY_1))
            {
                ReconstructProfile();
            }

            writer.SetString("Key1", sCatUI_KEY_1);
            writer.SetString("Key2", sCatUI_KEY_2);
            writer.SetString("Key3", sCatUI_KEY_3);

            return base.Write(writer);
        }

        public override GH_ParamData DataType
        {
            get
            {
                return GH_ParamData.remote;
            }
        }

        public override GH_ParamKind Kind
        {
            get
            {
                return GH_ParamKind.floating;
            }
        }


        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }

        public override Guid ComponentGuid
        {
            get { return complexID; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.generic_test;
            }
        }

        public override bool IconCapableUI
        {
            get
            {
                return false;
            }
        }
    }
}
