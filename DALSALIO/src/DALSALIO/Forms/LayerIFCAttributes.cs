/*
 * Shows the active Rhino document's layers as a tree and lets the user read and edit IFC
 * attributes, stored as user strings on each layer, through a right-click menu on each node.
 * PopulateTree builds nodes for top-level layers, AddChildNodes recurses into their children, and
 * every node gets a menu from BuildMenuItems based on the layer's current type string. A
 * right-click selects the node under the pointer before showing its menu, because every menu
 * handler finds its layer through the tree's SelectedNode. Choosing a type rewrites the user
 * string, the node label and the menu, while text boxes write parameters back to the layer or to
 * named construction planes on every edit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Rhino;
using Rhino.DocObjects;

namespace DALSALIO.Forms
{
    [Guid("DED1E8A1-BCE5-44FB-B870-EBF126AB344E")] // Hard coded guid so there is no chance it will accidently change
    public class LayerIFCAttributes : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set to the most recently constructed panel, so internal code has a static handle to it.
        /// </summary>
        internal static LayerIFCAttributes Instance;
        /// <summary>
        /// PopulateTree clears this flag, so after the build in the constructor, VisibleChanged
        /// rebuilds the tree only once other code sets it back to true.
        /// </summary>
        internal bool AutoRefresh = true;

        private System.ComponentModel.IContainer components;


        private TreeView layerTree;


        public LayerIFCAttributes()
        {
            
            // Must run first, because it creates layerTree, which the handler wiring and
            // PopulateTree below use.
            InitializeComponent();
            Instance = this;
            layerTree.MouseUp += LayerTree_MouseUp;
            PopulateTree();
            VisibleChanged += LayerIFCAttributes_VisibleChanged;
        }
        void LayerIFCAttributes_VisibleChanged(object sender, EventArgs e)
        {
            if(AutoRefresh)
            PopulateTree();
        }
        void LayerTree_MouseUp(object sender, MouseEventArgs e)
        {
            // Only right-clicks open a menu; other buttons keep the tree's default behaviour.
            if (e.Button != MouseButtons.Right)
                return;
            // Selecting the node under the pointer matters because every menu handler finds its
            // layer through SelectedNode, not through the menu that was clicked.
            layerTree.SelectedNode = layerTree.GetNodeAt(e.X, e.Y);
            if (layerTree.SelectedNode == null)
                return;
            LayerTreeNode node = layerTree.SelectedNode as LayerTreeNode;
            Layer layer = RhinoDoc.ActiveDoc.Layers[node.LayerIndex];

            // Every node built by PopulateTree or AddChildNodes has its own strip, so this shows
            // the menu for that node's layer.
            layerTree.SelectedNode.ContextMenuStrip.Show(layerTree, e.Location);
        }

        internal void PopulateTree()
        {
            AutoRefresh = false;
            // Full rebuild: the existing nodes and their menus are dropped and recreated from the
            // current layer table.
            layerTree.Nodes.Clear();
            foreach (var layer in RhinoDoc.ActiveDoc.Layers)
            {
                if (layer.IsDeleted)
                    continue;
                // Only root layers start a branch here; child layers are added under their parent
                // by AddChildNodes, so skipping them avoids duplicates.
                if (layer.ParentLayerId != Guid.Empty)
                    continue;
                var roolNode = new LayerTreeNode(layer);
                layerTree.Nodes.Add(roolNode);
                AddChildNodes(layer, roolNode);
                roolNode.ContextMenuStrip = new ContextMenuStrip();
                ContextMenuBuilder.AddContextMenuItems(roolNode.ContextMenuStrip, BuildMenuItems(layer), new EventHandler(OnLayerMenuItemClick), true);
            }
        }
        internal void OnLayerMenuItemClick(object sender, EventArgs e)
        {
            // Reached from clicks on menu items wired through AddContextMenuItems; any sender that
            // is not a drop-down item is ignored.
            var menuItem = sender as ToolStripDropDownItem;
            if (menuItem == null)
                return;
            if (layerTree.SelectedNode == null)
                return;
            LayerTreeNode node = layerTree.SelectedNode as LayerTreeNode;
            Layer layer = RhinoDoc.ActiveDoc.Layers[node.LayerIndex];
            // Turns the clicked caption into the stored type, matching case-insensitively:
            // "<None>" clears it, the hsm caption maps to GGRhinoUtil.hrh, captions starting with
            // "Rhino" are kept as they are, and any other caption is prefixed by its parent item,
            // so "Foo" under "Bar" becomes Bar\Foo.
            string text = menuItem.Text;
            // set the IFCAttributes
            if (string.Compare(text, "<None>", true) == 0)
            {
                text = "";
            }
            else if (string.Compare(text, ContextMenuBuilder.hsm, true) == 0)
            {
                text = GGRhinoUtil.hrh;
            }
            else if (!(text.StartsWith("Rhino")))
            {
                text = menuItem.OwnerItem.Text + @"\" + text;
            }
            layer.SetUserString("IFCType", text);

            // Uses the same label format as the LayerTreeNode constructor, so a cleared type shows
            // just the layer name.
            node.Text = layer.Name + (string.IsNullOrEmpty(text) ? "" : "\t------" + text + "------");
            // Writes the edited layer back into the document's layer table at the node's index.
            RhinoDoc.ActiveDoc.Layers.Modify(layer, node.LayerIndex, true);
            // reset the menu of roolnode
            node.ContextMenuStrip = new ContextMenuStrip();
            // The menu is rebuilt because BuildMenuItems chooses its items from the stored type,
            // which has just changed.
            ContextMenuBuilder.AddContextMenuItems(node.ContextMenuStrip, BuildMenuItems(layer), new EventHandler(OnLayerMenuItemClick), true);
        }

        /// <summary>
        /// Adds non-deleted children depth first and gives each node its own menu before recursing,
        /// so the tree mirrors the whole hierarchy below a root.
        /// </summary>
        private void AddChildNodes(Layer parentLayer, LayerTreeNode parentNode)
        {
            Layer[] children = parentLayer.GetChildren();
            if (children == null)
                return;
            for (int i = 0, length = children.Length; i < length; i++)
            {
                if (children[i].IsDeleted)
                    continue;
                LayerTreeNode node = new LayerTreeNode(children[i]);
                node.ContextMenuStrip = new ContextMenuStrip();
                ContextMenuBuilder.AddContextMenuItems(node.ContextMenuStrip, BuildMenuItems(children[i]), new EventHandler(OnLayerMenuItemClick), true);
                parentNode.Nodes.Add(node);
                AddChildNodes(children[i], node);

            }
        }

        /// <summary>
        /// Returns an empty list when the layer has no stored type. Otherwise it returns a button
        /// wired to Ts_Click (only for the IFC_None type), an item captioned with the current type
        /// that holds its parameter submenus, and a link button.
        /// </summary>
        private List<ToolStripItem> BuildMenuItems(Layer layer)
        {
            List<ToolStripItem> list = new List<ToolStripItem>();
            // ifctype
            string str = layer.GetUserString(Common.GGStringConstants.IFC_KEY);
            if (!string.IsNullOrEmpty(str))
            {
                if (string.Compare(str, Common.GGStringConstants.IFC_None, true) == 0)
                {
                    ToolStripButton ts = new ToolStripButton(Common.GGStringConstants.IFCObject_Remove);
                    ts.Click += Ts_Click;
                    list.Add(ts);
                }
                // show what's current ifctype
                ToolStripMenuItem tsmi1 = new ToolStripMenuItem(str);
                list.Add(tsmi1);
                // ifcparameters
                if (string.Compare(str, Common.GGStringConstants.IFC_None, true) == 0 ||
                    string.Compare(str, Common.GGStringConstants.IFC_COMMON_BUILDING, true) == 0 ||
                    string.Compare(str, Common.GGStringConstants.IFC_COMMON_SITE, true) == 0 ||
                    string.Compare(str, Common.GGStringConstants.IFC_COMMON_BUILDINGSTOREY, true) == 0)
                {
                    // Every parameter type gets name, overwrite and long-name fields; IFC_None
                    // adds a description field, and the building type adds site elevation and
                    // address.
                    List<string> keys = new List<string>() { Common.GGStringConstants.IFC_Name, Common.GGStringConstants.IFC_OverWrite, Common.GGStringConstants.IFC_LongName };
                    if (string.Compare(str, Common.GGStringConstants.IFC_None, true) == 0)
                        keys.Add(Common.GGStringConstants.IFC_Description);
                    if (string.Compare(str, Common.GGStringConstants.IFC_COMMON_BUILDING, true) == 0)
                    {
                        keys.Add(Common.GGStringConstants.IFC_SiteElevation);
                        keys.Add(Common.GGStringConstants.IFC_Address);
                    }
                    foreach (var key in keys)
                    {
                        var tsmi_a = new ToolStripMenuItem(key);
                        tsmi1.DropDownItems.Add(tsmi_a);
                        // This constructor sets the box's Name to the key, which Tstb_TextChanged
                        // uses as the user-string key; the box starts with the layer's current
                        // value.
                        var tstb = new ToolStripTextBox(key);
                        tstb.Text = layer.GetUserString(key);
                        tstb.TextChanged += Tstb_TextChanged;
                        tsmi_a.DropDownItems.Add(tstb);
                    }
                    if (string.Compare(str, Common.GGStringConstants.IFC_COMMON_BUILDING, true) == 0)
                    {
                        var tsmi2 = new ToolStripMenuItem("BuildingStoreyElevation");
                        tsmi1.DropDownItems.Add(tsmi2);
                        // The building storey elevation is kept as a named construction plane, not
                        // on the layer, and its height is stored negated: Tscw_TextChanged puts an
                        // entered 3 at z = -3, and the negation below reads it back as 3.
                        var cpindex = RhinoDoc.ActiveDoc.NamedConstructionPlanes.Find(Common.GGStringConstants.IFC_BuildingStorey);
                        string txtDefault = "";
                        if (cpindex >= 0)
                        {
                            txtDefault = (-1 * RhinoDoc.ActiveDoc.NamedConstructionPlanes[cpindex].Plane.OriginZ).ToString();
                        }
                        var tscw = new ToolStripTextBox(txtDefault);
                        tsmi2.DropDownItems.Add(tscw);
                        tscw.TextChanged += Tscw_TextChanged;
                        var tsmi3 = new ToolStripMenuItem("IsExternal");
                        tsmi1.DropDownItems.Add(tsmi3);
                        // Named IsExternal, so Tstb_TextChanged saves edits under the user string
                        // of that name.
                        var tscw1 = new ToolStripTextBox("IsExternal");
                        tscw1.Text = layer.GetUserString("IsExternal");
                        tscw1.TextChanged += Tstb_TextChanged;
                        tsmi3.DropDownItems.Add(tscw1);
                    }
                    if (string.Compare(str, Common.GGStringConstants.IFC_COMMON_BUILDINGSTOREY, true) == 0)
                    {
                        // add elevation tooltispmenu
                        var tsmi2 = new ToolStripMenuItem("Elevation");
                        tsmi1.DropDownItems.Add(tsmi2);
                        // find the existed elevation
                        var cpindex = RhinoDoc.ActiveDoc.NamedConstructionPlanes.Find(layer.Name);
                        string txtDefault = "";
                        if (cpindex >= 0)
                        {
                            txtDefault = RhinoDoc.ActiveDoc.NamedConstructionPlanes[cpindex].Plane.OriginZ.ToString();
                        }
                        var tscw = new ToolStripTextBox(txtDefault);
                        tsmi2.DropDownItems.Add(tscw);
                        tscw.TextChanged += Tscw_TextChanged1;
                    }
                }
                else
                {
                    // set overwrite on/off
                    var tsmio1 = new ToolStripMenuItem(Common.GGStringConstants.IFC_OverWrite);
                    tsmio1.Click += Tsmio1_Click;
                    // Unlike the type checks, this comparison is case-sensitive, so only an exact
                    // IFC_True value shows as checked.
                    tsmio1.Checked = string.Compare(layer.GetUserString(Common.GGStringConstants.IFC_OverWrite), Common.GGStringConstants.IFC_True, false) == 0;
                    tsmi1.DropDownItems.Add(tsmio1);
                }

                // launch website
                ToolStripButton ts2 = new ToolStripButton(Common.GGStringConstants.IFCOBJECT_LINK + str);
                ts2.Click += Ts2_Click;
                list.Add(ts2);
            }
            return list;
        }

        private void Ts2_Click(object sender, EventArgs e)
        {
            if (layerTree.SelectedNode == null)
                return;
            LayerTreeNode node = layerTree.SelectedNode as LayerTreeNode;
            Layer layer = RhinoDoc.ActiveDoc.Layers[node.LayerIndex];
            var ifcstr = layer.GetUserString(Common.GGStringConstants.IFC_KEY);
            if (string.IsNullOrEmpty(ifcstr))
                return;
            // Split always yields at least one element, so the text before the first backslash is
            // used: a stored type Bar\Foo starts IFCOBJECT_URL followed by bar/.
            string[] parts = ifcstr.Split(@"\".ToCharArray());
            if (parts != null && parts.Length > 0)
                ifcstr = parts[0];
            System.Diagnostics.Process.Start(Common.GGStringConstants.IFCOBJECT_URL + ifcstr.ToLower() + @"/");
        }

        /// <summary>
        /// Handles the building's storey-elevation box. Each edit that parses as a double replaces
        /// the plane, and an empty box is ignored. Any other text shows a message box, which
        /// includes an intermediate entry such as a lone minus sign.
        /// </summary>
        private void Tscw_TextChanged(object sender, EventArgs e)
        {
            if (!(sender is ToolStripTextBox))
                return;
            ToolStripTextBox tb = sender as ToolStripTextBox;
            if (tb == null)
                return;
            if (string.IsNullOrEmpty(tb.Text))
                return;
            double elevation = 0;
            if (!double.TryParse(tb.Text, out elevation))
            {
                System.Windows.Forms.MessageBox.Show("Please input double type!");
                return;
            }
            // if the tb.Text is double type, create or modfiy cplane dynamically
            // first delete the existed cplane
            int indexA = RhinoDoc.ActiveDoc.NamedConstructionPlanes.Find(Common.GGStringConstants.IFC_BuildingStorey);
            if (indexA >= 0)
            {
                RhinoDoc.ActiveDoc.NamedConstructionPlanes.Delete(indexA);
            }
            // The plane is parallel to world XY with its origin at z = -elevation, matching the
            // negation in BuildMenuItems.
            RhinoDoc.ActiveDoc.NamedConstructionPlanes.Add(Common.GGStringConstants.IFC_BuildingStorey, new Rhino.Geometry.Plane(new Rhino.Geometry.Point3d(0, 0, -elevation), Rhino.Geometry.Vector3d.XAxis, Rhino.Geometry.Vector3d.YAxis));
        }

        /// <summary>
        /// Storey counterpart of the handler above: it replaces the plane named after the selected
        /// layer at z = elevation, so an entry of 4.5 gives the origin (0, 0, 4.5).
        /// </summary>
        private void Tscw_TextChanged1(object sender, EventArgs e)
        {
            if (layerTree.SelectedNode == null)
                return;
            LayerTreeNode node = layerTree.SelectedNode as LayerTreeNode;
            Layer layer = RhinoDoc.ActiveDoc.Layers[node.LayerIndex];

            if (!(sender is ToolStripTextBox))
                return;
            ToolStripTextBox tb = sender as ToolStripTextBox;
            if (tb == null)
                return;
            if (string.IsNullOrEmpty(tb.Text))
                return;
            double elevation = 0;
            if (!double.TryParse(tb.Text, out elevation))
            {
                System.Windows.Forms.MessageBox.Show("Please input double type!");
                return;
            }
            // if the tb.Text is double type, create or modfiy cplane dynamically
            // first delete the existed cplane
            int indexA = RhinoDoc.ActiveDoc.NamedConstructionPlanes.Find(layer.Name);
            if (indexA >= 0)
            {
                RhinoDoc.ActiveDoc.NamedConstructionPlanes.Delete(indexA);
            }

            RhinoDoc.ActiveDoc.NamedConstructionPlanes.Add(layer.Name, new Rhino.Geometry.Plane(new Rhino.Geometry.Point3d(0, 0, elevation), Rhino.Geometry.Vector3d.XAxis, Rhino.Geometry.Vector3d.YAxis));
        }

        /// <summary>
        /// Toggles the overwrite flag by hand, since the item does not check itself on click;
        /// unchecking stores an empty string rather than removing the key.
        /// </summary>
        private void Tsmio1_Click(object sender, EventArgs e)
        {
            if (layerTree.SelectedNode == null)
                return;
            LayerTreeNode node = layerTree.SelectedNode as LayerTreeNode;
            Layer layer = RhinoDoc.ActiveDoc.Layers[node.LayerIndex];
            var tsmi = sender as ToolStripMenuItem;
            tsmi.Checked = !tsmi.Checked;
            layer.SetUserString(Common.GGStringConstants.IFC_OverWrite, tsmi.Checked ? Common.GGStringConstants.IFC_True : "");
            RhinoDoc.ActiveDoc.Layers.Modify(layer, node.LayerIndex, true);
        }
        /// <summary>
        /// Launch the single layer export process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ts_Click(object sender, EventArgs e)
        {
            if (layerTree.SelectedNode == null)
                return;
            LayerTreeNode node = layerTree.SelectedNode as LayerTreeNode;
            Layer layer = RhinoDoc.ActiveDoc.Layers[node.LayerIndex];
            GGRhinoUtil.extractIFC(false, layer);
        }

        /// <summary>
        /// Writes the box text to the selected layer on every change, keyed by the box's Name, so
        /// values are saved while typing with no confirm step.
        /// </summary>
        private void Tstb_TextChanged(object sender, EventArgs e)
        {
            if (layerTree.SelectedNode == null)
                return;
            LayerTreeNode node = layerTree.SelectedNode as LayerTreeNode;
            Layer layer = RhinoDoc.ActiveDoc.Layers[node.LayerIndex];
            if (sender is ToolStripTextBox)//store into Layer
            {
                ToolStripTextBox tb = sender as ToolStripTextBox;
                if (tb != null)
                {
                    layer.SetUserString(tb.Name, tb.Text);
                    RhinoDoc.ActiveDoc.Layers.Modify(layer, node.LayerIndex, true);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.layerTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.layerTree.Dock = DockStyle.Fill;
            this.layerTree.Location = new System.Drawing.Point(0, 0);
            this.layerTree.Name = "treeView1";
            this.layerTree.Size = new System.Drawing.Size(150, 150);
            this.layerTree.TabIndex = 0;
            // 
            // LayerIFCAttributes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layerTree);
            this.Name = "LayerIFCAttributes";
            this.ResumeLayout(false);

        }
    }

}
