/*
 * Hosts one scrolling ListBox as a reusable picker control; InitializeComponent builds and places
 * it, subclasses fill it, and IEnumUI exposes that same list.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALSALIO.Forms
{
    /// <summary>
    /// Base list picker; subclasses fill listBox1 with enum names and map the selected index to the
    /// enum.
    /// </summary>
    public class SSIenumUI : UserControl
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ListBox listBox1;
        internal System.Windows.Forms.ListBox IEnumUI { get { return listBox1; } }

        public SSIenumUI()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null here because InitializeComponent creates no container, so only
            // the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(12, 9);
            this.listBox1.Name = "listBox1";
            this.listBox1.ScrollAlwaysVisible = true;
            this.listBox1.Size = new System.Drawing.Size(311, 82);
            this.listBox1.TabIndex = 0;
            this.listBox1.HorizontalScrollbar = true;
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.listBox1);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(338, 107);
            this.ResumeLayout(false);

        }
    }
}
