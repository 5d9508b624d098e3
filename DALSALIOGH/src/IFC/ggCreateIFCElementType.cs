/*
 * Grasshopper component that builds an IFC element type in the shared IFC model and outputs it
 * wrapped for the canvas. SolveInstance needs the predefined type (input 7) and a representation
 * map (input 1). The name comes from input 0 or, when that is empty, from _name. The context-menu
 * handler sets _name from a proxy reset item or from one item per element subtype that resolves to
 * a core type, and Write and Read save and restore it with the document. Optional text inputs then
 * overwrite GlobalId, Description, Tag and ElementType only when they are non-empty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Windows.Forms;
using GH_IO.Serialization;


using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// new DALSALIO Grasshopper IFC Component
    /// </summary>
    public class ggCreateIFCElementType : ggGuidComp
    {

        /// <summary>
        /// Fallback name used when input 0 is empty. menubuttonIFC changes it and Write/Read
        /// persist it, so a menu choice survives saving the definition.
        /// </summary>
        internal string _name = DALSALIOLocale.ElementTypeDefaultName;

        /// <summary>
        /// Public Constructor.
        /// </summary>
        public ggCreateIFCElementType() 
            : base("CreateIFCElementType", 
                   "CIFCElT", 
                   "Creates an IFC Element Type",
                   "DALSALIO",
                   "Import/Export")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            { 
                return GH_Exposure.primary; 
            }
        }



        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {

            int index = pManager.AddTextParameter(DALSALIOLocale.NameKey,
                DALSALIOLocale.NameNicknameKey, DALSALIOLocale.ElementTypeNameDesc, GH_ParamAccess.item, "");
            index = pManager.AddGenericParameter(DALSALIOLocale.Geom_RepresentationMap,
                DALSALIOLocale.Geom_RepresentationMap, DALSALIOLocale.Geom_RepresentationMap, GH_ParamAccess.item);

            index = pManager.AddTextParameter(DALSALIOLocale.GlobalId,
                DALSALIOLocale.GlobalId, DALSALIOLocale.ElementTypeGlobalIdDesc, GH_ParamAccess.item, "");

            pManager.AddTextParameter(DALSALIOLocale.RevitDescription, DALSALIOLocale.RevitDescription, DALSALIOLocale.RevitDescription, GH_ParamAccess.item);
            pManager.AddTextParameter(DALSALIOLocale.RevitType, DALSALIOLocale.RevitType, DALSALIOLocale.RevitType, GH_ParamAccess.item);
            pManager.AddTextParameter(DALSALIOLocale.RevitTag, DALSALIOLocale.RevitTag, DALSALIOLocale.RevitTag, GH_ParamAccess.item);

            pManager.AddTextParameter(DALSALIOLocale.ElementTypeDescriptionKey,
                DALSALIOLocale.ElementTypeDescriptionKey, DALSALIOLocale.ElementTypeDescriptionDesc, GH_ParamAccess.item);

            index = pManager.AddGenericParameter(DALSALIOLocale.ElementTypePredefinedTagKey,
                DALSALIOLocale.PredefinedTypeTagNicknameKey, DALSALIOLocale.PredefinedTypeTagDesc, GH_ParamAccess.item);

            // Only inputs 1 and 7 stay required. Inputs 1 and 7 must both be present or no output
            // is produced.
            pManager[0].Optional = pManager[2].Optional
                = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {


            // One handler serves every item added here, including those built by TypeMenuBuilder,
            // and menubuttonIFC tells them apart only by the clicked item's text.
            EventHandler clickHandler = new EventHandler(menubuttonIFC);
            int i = menu.Items.Add(new ToolStripSeparator());
            i = menu.Items.Add(new System.Windows.Forms.ToolStripMenuItem(DALSALIOLocale.Some_Proxies, null, clickHandler));
            i = menu.Items.Add(new ToolStripSeparator());


            // A menu item is added only for subtype names that resolve to a type in the
            // DALSALIO.IFC namespace of the core. Other names are skipped.
            string[] names = System.Enum.GetNames(typeof(IfcElement.SubTypes));
            foreach (string etname in names)
            {
                // GetType returns null when no type of that full name exists in the assembly
                // holding IfcElement, and that null is what drops a subtype from the menu.
                System.Type type = typeof(IfcElement).Assembly.GetType("DALSALIO.IFC." + etname);
                if (type != null)
                {
                    menu.Items.Add(TypeMenuBuilder.CreateMenuItem(type, clickHandler));
                }

            }
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            int index = pManager.AddGenericParameter(DALSALIOLocale.ElementTypeDescriptionKey,
                DALSALIOLocale.NameNicknameKey, DALSALIOLocale.ElementTypeDescriptionKey, GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            // The base component's solve step runs before any input is read.
            base.SolveInstance(DA);


            string name = "";
            string guid = "";
            string desc = "";
            string predType = "";

            
            DA.GetData(0, ref name);
            // Input 0 defaults to the empty string, so an unconnected name input also falls back
            // to the menu-chosen _name.
            if(String.IsNullOrEmpty(name))
                name = this._name;
            // The predefined type read from input 7 is passed to IfcElementType.Create as its
            // third argument. Without it, nothing is output.
            if (DA.GetData(7, ref predType))
            {
                var idxs = new List<int>();
                IfcElementType et = IfcElementType.Create(GHConstants.ifcModel, name, predType, idxs);
                // When Create returns null, a proxy type is built from the predefined type text
                // with NOTDEFINED instead. A warning then reports the requested name, so output
                // still appears.
                if (et == null)
                {
                    et = new IfcBuildingElementProxyType(GHConstants.ifcModel, predType,
                        IfcBuildingElementProxyTypeEnum.NOTDEFINED, idxs);

                    base.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, DALSALIOLocale.PredefinedTypeError + name);
                }
                GH_IFCRepresentationMap rm = null;
                // The element type already exists by this point. A missing representation map
                // therefore ends the solve with no output and without the setData call below.
                if (!DA.GetData(1, ref rm))
                    return;
                // The map list is replaced by a single entry taken from the wrapper's Value. A
                // value that is not an IfcRepresentationMap becomes a null entry through the as
                // cast.
                et.RepresentationMaps = new List<IfcRepresentationMap>() { rm.Value as IfcRepresentationMap };


                // A GlobalId from input 2 replaces the current one only when it is non-empty.
                if (DA.GetData(2, ref guid))
                    if (!String.IsNullOrEmpty(guid))
                        et.GlobalId = guid;
                // Input 3 goes to Description, input 5 to Tag, and input 6 to ElementType. Empty
                // strings leave the existing value untouched.
                if (DA.GetData(3, ref desc))
                    if (!String.IsNullOrEmpty(desc))
                        et.Description = desc;

                string revittag = "";
                if (DA.GetData(5, ref revittag))
                    if (!string.IsNullOrEmpty(revittag))
                        et.Tag = revittag;

                string revittype = "";
                if (DA.GetData(6, ref revittype))
                    if (!string.IsNullOrEmpty(revittype))
                        et.ElementType = revittype;



                // setData receives the same index list that went through the creation call, before
                // the wrapped type is emitted.
                setData(idxs);
                DA.SetData(0, GH_IFCElementType.Create(et));
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid(DALSALIOLocale.CreateIFCElementTypeGUID);
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }



        /// <summary>
        /// The clicked text decides the name in one of three ways. The proxy item, matched
        /// case-insensitively, restores the default and returns. Text starting with the curtain
        /// wall prefix is used as is. Anything else gets its parent item's text and the subtype
        /// separator in front; for example, item X under parent P gives P, the separator, then X.
        /// </summary>
        internal void menubuttonIFC(object sender, EventArgs e)
        {


            ToolStripDropDownItem tsmsender = sender as ToolStripDropDownItem;
            string clickname = tsmsender.Text;


            if (String.Compare(clickname, DALSALIOLocale.Some_Proxies, true) == 0)
            {
                this._name = DALSALIOLocale.ElementTypeDefaultName;
                return;
            }
            else if (clickname.StartsWith(IfcCurtainWallType.Prefix))
            {
                this._name = clickname;
            }
            else
            {
                this._name = tsmsender.OwnerItem.Text + IfcBuildingElementType.SubnearToNameSeperator + clickname;
            }

        }
        /// <summary>
        /// The name is stored under NameKey only when non-empty. Base state is written after it in
        /// every case.
        /// </summary>
        public override bool Write(GH_IWriter writer)
        {
            if (!String.IsNullOrEmpty(this._name)) 
                writer.SetString(DALSALIOLocale.NameKey, this._name);
            return base.Write(writer);
        }
        public override bool Read(GH_IReader reader)
        {
            // Any exception while reading the name is swallowed, which leaves _name at its current
            // value. Base state is read either way.
            try { this._name = reader.GetString(DALSALIOLocale.NameKey); }
            catch(Exception) { }
            return base.Read(reader);
        }

    }
}
