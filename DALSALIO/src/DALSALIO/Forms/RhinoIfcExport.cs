/*
 * Defines an empty window with a 377 by 261 client area, its icon loaded from resources, and no
 * controls of its own.
 */
using System.Windows.Forms;

namespace DALSALIO.Forms
{
    public class RhinoIfcExport : Form
    {
        // 变量设计器
        private System.ComponentModel.IContainer components = null;

        // Constructor
        public RhinoIfcExport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RhinoIfcExport));
            this.SuspendLayout();
            // 
            // RhinoIfcExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 261);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RhinoIfcExport";
            this.Text = "RhinoIfcExport";
            this.ResumeLayout(false);

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
