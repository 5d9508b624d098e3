/*
 * Three WinForms pieces and a holder of constants live here: a license dialog, a three-level
 * catalogue picker and a progress dialog whose Cancel only raises a flag. The license dialog's OK
 * sets DialogResult, while its request and import buttons call into aab. The picker's three combos
 * are chained through SelectedIndexChanged handlers. A region change rebinds the type list, and a
 * type change rebinds the serial list, both at indices remembered in each collection's currIndex.
 * Control names and visible strings come from acf.pmp lookups by number.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ServiceModel; 
using DALSALIO.Structure;
using DALSALIO.Structure.Props;
using DALSALIO.SectionCatalogue;

namespace DALSALIO.Forms
{
    public class requestLicense : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so the caller can reach the text; nothing in this class reads or writes its
        /// Text.
        /// </summary>
        internal TextBox licenseTextBox;
        private Button okButton;
        private Button closeButton;
        private Button requestButton;
        private Button importButton;
        private Button cancelButton;
        private Label infoLabel;
        private Button webButton;
        /// <summary>
        /// Starts true and is set only by OK, so it cannot tell OK from Close or Cancel. Only
        /// DialogResult does: Close and Cancel leave it None, which a form shown with ShowDialog
        /// reports as Cancel.
        /// </summary>
        internal bool accepted = true;

        public requestLicense()
        {
            InitializeComponent();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Set again here because a dialog reopened after Close may still hold an earlier
            // value.
            accepted = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void requestButton_Click(object sender, EventArgs e)
        {
            aab.hdt();
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            aab.hej();
        }

        /// <summary>
        /// Behaves exactly like closeButton_Click.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void webButton_Click(object sender, EventArgs e)
        {
            // Opens the string with the shell's default handler.
            System.Diagnostics.Process.Start(acf.pmp(5231));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons sit in one row at y=12, ordered by x: OK at 3, Cancel at 117, Close at 250,
        /// web at 364, request at 456 and import at 533. The label and the multiline text box lie
        /// beneath that row. Tab order runs through TabIndex 1 to 8, starting at the text box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(requestLicense));
            this.licenseTextBox = new TextBox();
            this.okButton = new Button();
            this.closeButton = new Button();
            this.requestButton = new Button();
            this.importButton = new Button();
            this.cancelButton = new Button();
            this.infoLabel = new Label();
            this.webButton = new Button();
            this.SuspendLayout();
            // 
            // licenseTextBox
            // 
            this.licenseTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.licenseTextBox.Location = new Point(31, 76);
            this.licenseTextBox.Multiline = true;
            this.licenseTextBox.Name = acf.pmp(5127);
            this.licenseTextBox.ScrollBars = ScrollBars.Vertical;
            this.licenseTextBox.Size = new Size(639, 398);
            this.licenseTextBox.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Location = new Point(3, 12);
            this.okButton.Name = acf.pmp(5296);
            this.okButton.Size = new Size(108, 27);
            this.okButton.TabIndex = 2;
            this.okButton.Text = acf.pmp(5150);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new Point(250, 12);
            this.closeButton.Name = acf.pmp(5167);
            this.closeButton.Size = new Size(108, 27);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = acf.pmp(5159);
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // requestButton
            // 
            this.requestButton.Location = new Point(456, 12);
            this.requestButton.Name = acf.pmp(5177);
            this.requestButton.Size = new Size(71, 27);
            this.requestButton.TabIndex = 4;
            this.requestButton.Text = acf.pmp(5169);
            this.requestButton.UseVisualStyleBackColor = true;
            this.requestButton.Click += new EventHandler(this.requestButton_Click);
            // 
            // importButton
            // 
            this.importButton.Location = new Point(533, 12);
            this.importButton.Name = acf.pmp(6090);
            this.importButton.Size = new Size(148, 27);
            this.importButton.TabIndex = 5;
            this.importButton.Text = acf.pmp(6082);
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new EventHandler(this.importButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(117, 12);
            this.cancelButton.Name = acf.pmp(6122);
            this.cancelButton.Size = new Size(127, 27);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = acf.pmp(6114);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new Point(38, 51);
            this.infoLabel.Name = acf.pmp(6128);
            this.infoLabel.Size = new Size(601, 13);
            this.infoLabel.TabIndex = 7;
            this.infoLabel.Text = acf.pmp(6025);
            // 
            // webButton
            // 
            this.webButton.Location = new Point(364, 12);
            this.webButton.Name = acf.pmp(6002);
            this.webButton.Size = new Size(86, 27);
            this.webButton.TabIndex = 8;
            this.webButton.Text = acf.pmp(5898);
            this.webButton.UseVisualStyleBackColor = true;
            this.webButton.Click += new EventHandler(this.webButton_Click);
            // 
            // requestLicense
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(682, 485);
            this.Controls.Add(this.webButton);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.requestButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.licenseTextBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)resources.GetObject(acf.pmp(5901));
            this.Name = acf.pmp(5914);
            this.Text = acf.pmp(5931);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class ucCatProfile : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each combo's DataSource is a list held by the item selected in the combo above it.
        /// </summary>
        private ComboBox regionComboBox;
        private ComboBox typeComboBox;
        private ComboBox serialComboBox;

        /// <summary>
        /// Each combo is filled top-down and set to index 0, so every catalogue level must hold at
        /// least one entry or the casts fail.
        /// </summary>
        public ucCatProfile()
        {
            InitializeComponent();

            // Binding and selecting here may already run regionComboBox_SelectedIndexChanged,
            // which binds the type list at region.currIndex; the explicit binds below then force
            // type and serial to index 0.
            regionComboBox.DataSource = StructModelBase.mCatalogue.Groups;
            regionComboBox.SelectedIndex = 0;
            StructRegCollection region = (StructRegCollection)regionComboBox.SelectedItem;

            typeComboBox.DataSource = region.profileList;
            // This can run typeComboBox_SelectedIndexChanged, which writes 0 into region.currIndex
            // and binds the serial list before the line below does the same.
            typeComboBox.SelectedIndex = 0;
            StructPropCollection type = (StructPropCollection)typeComboBox.SelectedItem;

            serialComboBox.DataSource = type.sectLib;
            serialComboBox.SelectedIndex = 0;
        }

        public StructBaseProperties ActiveProperty(out string region, out string type, out string serial)
        {
            // An empty region title is resolved from the selected serial's title through the
            // catalogue.
            region = ((StructRegCollection)regionComboBox.SelectedItem).strTitle;
            if (string.IsNullOrEmpty(region))
            {
                StructRegCollection owner = StructModelBase.mCatalogue.FindRegionOfSection(((StructBaseProperties)serialComboBox.SelectedItem).Title);
                region = owner.strTitle;
            }
            // Unlike region, type and serial come straight from the combos with no fallback.
            type = ((StructPropCollection)typeComboBox.SelectedItem).strTitle;
            serial = ((StructBaseProperties)serialComboBox.SelectedItem).Title;
            return (StructBaseProperties)serialComboBox.SelectedItem;
        }

        /// <summary>
        /// Searches all regions for a type and serial matching case-insensitively and selects the
        /// first hit, returning null and leaving the selection unchanged when none matches.
        /// </summary>
        public StructBaseProperties setProperty(string region, string type, string serial)
        {
            // The substitution applies to region and type only; serial is compared as given.
            // Region and type must not be null, since Replace is called on them.
            string regionTitle = region.Replace(acf.pmp(5936), acf.pmp(5835));
            string typeTitle = type.Replace(acf.pmp(5936), acf.pmp(5835));

            // Regions are tried in combo order and types in list order. With an empty region, the
            // first region in order whose type list holds a matching type and serial is selected.
            for (int regionIndex = 0; regionIndex < regionComboBox.Items.Count; regionIndex++)
            {
                StructRegCollection regionItem = (StructRegCollection)regionComboBox.Items[regionIndex];
                // An empty region title matches every region, so the first region holding the type
                // and serial wins.
                if (string.Compare(regionItem.strTitle, regionTitle, true) != 0 && regionTitle != "")
                    continue;

                for (int typeIndex = 0; typeIndex < regionItem.profileList.Count; typeIndex++)
                {
                    StructPropCollection typeItem = regionItem.profileList[typeIndex];
                    if (string.Compare(typeItem.strTitle, typeTitle, true) != 0)
                        continue;

                    for (int serialIndex = 0; serialIndex < typeItem.sectLib.Count; serialIndex++)
                    {
                        StructBaseProperties serialItem = typeItem.sectLib[serialIndex];
                        if (string.Compare(serialItem.Title, serial, true) == 0)
                        {
                            // The region change fires its handler, which rebinds the type combo
                            // from currIndex, so the type and serial lists are bound and selected
                            // again afterwards.
                            regionComboBox.SelectedIndex = regionIndex;
                            // Setting typeComboBox.SelectedIndex can run the type handler, which
                            // stores typeIndex into regionItem.currIndex and binds serials at
                            // typeItem.currIndex. The serialIndex set just after overrides that
                            // serial choice.
                            typeComboBox.DataSource = regionItem.profileList;
                            typeComboBox.SelectedIndex = typeIndex;
                            serialComboBox.DataSource = typeItem.sectLib;
                            serialComboBox.SelectedIndex = serialIndex;
                            return serialItem;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the same out values as ActiveProperty, except that the region title is returned as
        /// stored, even when empty, and no item is returned.
        /// </summary>
        public void catTtiles(out string region, out string type, out string serial)
        {
            region = ((StructRegCollection)regionComboBox.SelectedItem).strTitle;
            type = ((StructPropCollection)typeComboBox.SelectedItem).strTitle;
            serial = ((StructBaseProperties)serialComboBox.SelectedItem).Title;
        }

        private void ucCatProfile_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Null while the data source is being swapped, so the rebind is skipped then.
        /// </summary>
        private void regionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            StructRegCollection region = (StructRegCollection)regionComboBox.SelectedItem;
            if (region != null)
            {
                // region.currIndex must be a valid index into profileList, or setting
                // SelectedIndex throws ArgumentOutOfRangeException.
                typeComboBox.DataSource = region.profileList;
                // Restores the last type chosen in this region rather than resetting to the first.
                typeComboBox.SelectedIndex = region.currIndex;
            }
        }

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on a region being selected, since region is used without a null check.
            StructRegCollection region = (StructRegCollection)regionComboBox.SelectedItem;
            // Stores the type index on the region so returning to it restores the choice.
            region.currIndex = typeComboBox.SelectedIndex;
            StructPropCollection type = (StructPropCollection)typeComboBox.SelectedItem;
            // type.currIndex must likewise be a valid index into sectLib.
            serialComboBox.DataSource = type.sectLib;
            // The serial combo has no change handler, so its chosen index is never written back to
            // currIndex.
            serialComboBox.SelectedIndex = type.currIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.regionComboBox = new ComboBox();
            this.typeComboBox = new ComboBox();
            this.serialComboBox = new ComboBox();
            this.SuspendLayout();
            // 
            // regionComboBox
            // 
            this.regionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.regionComboBox.FormattingEnabled = true;
            this.regionComboBox.IntegralHeight = false;
            this.regionComboBox.Location = new Point(14, 24);
            this.regionComboBox.MaxDropDownItems = 7;
            this.regionComboBox.Name = acf.pmp(5838);
            this.regionComboBox.Size = new Size(121, 21);
            this.regionComboBox.TabIndex = 0;
            this.regionComboBox.SelectedIndexChanged += new EventHandler(this.regionComboBox_SelectedIndexChanged);
            // 
            // typeComboBox
            // 
            this.typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.IntegralHeight = false;
            this.typeComboBox.Location = new Point(14, 51);
            this.typeComboBox.MaxDropDownItems = 9;
            this.typeComboBox.Name = acf.pmp(5829);
            this.typeComboBox.Size = new Size(121, 21);
            this.typeComboBox.TabIndex = 1;
            this.typeComboBox.SelectedIndexChanged += new EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // serialComboBox
            // 
            this.serialComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.serialComboBox.FormattingEnabled = true;
            this.serialComboBox.IntegralHeight = false;
            this.serialComboBox.Location = new Point(14, 79);
            this.serialComboBox.MaxDropDownItems = 7;
            this.serialComboBox.Name = acf.pmp(5854);
            this.serialComboBox.Size = new Size(121, 21);
            this.serialComboBox.TabIndex = 2;
            // 
            // ucCatProfile
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.serialComboBox);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.regionComboBox);
            this.Name = acf.pmp(5845);
            this.Size = new Size(150, 120);
            this.Load += new EventHandler(this.ucCatProfile_Load);
            this.ResumeLayout(false);
        }
    }
}
namespace DALSALIO.dialogs
{
    /// <summary>
    /// Cancelling only sets a flag; the running work must poll Cancelled and stop itself.
    /// </summary>
    public class Progress : Form
    {
        /// <summary>
        /// Set only by the button click and never reset, so a Progress instance stays cancelled
        /// once clicked.
        /// </summary>
        private bool cancelled;
        private System.ComponentModel.IContainer components;
        private ProgressBar progressBar;
        private Button cancelButton;

        public Progress()
        {
            InitializeComponent();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            cancelled = true;
        }

        internal bool Cancelled
        {
            get { return cancelled; }
        }

        internal int Maximum
        {
            // Set Maximum before Value; ProgressBar throws when Value exceeds Maximum.
            set { progressBar.Maximum = value; }
        }

        /// <summary>
        /// Must lie between the bar's Minimum, 0 by default, and Maximum, or ProgressBar throws.
        /// </summary>
        internal int Value
        {
            set { progressBar.Value = value; }
        }

        // Other names of the three above.
        internal bool cancel { get { return Cancelled; } }
        internal int Max { set { Maximum = value; } }
        internal int State { set { Value = value; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form's CancelButton is this same button, so Escape also runs cancelButton_Click and
        /// sets the flag. The button's Cancel DialogResult closes the form when it was shown with
        /// ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(3, 3);
            this.progressBar.Name = acf.pmp(5285);
            this.progressBar.Size = new Size(308, 23);
            this.progressBar.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(225, 32);
            this.cancelButton.Name = acf.pmp(5296);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = acf.pmp(5192);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // Progress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(312, 58);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = acf.pmp(5185);
            this.Text = acf.pmp(5208);
            this.ResumeLayout(false);
        }
    }
}
namespace DALSALIO
{
    /// <summary>
    /// Both properties build their values from fixed constants on every get.
    /// </summary>
    public static class Timestamp
    {
        /// <summary>
        /// The number is DateTime ticks: 100-nanosecond intervals since 0001-01-01.
        /// </summary>
        public static DateTime BuildAt { get { return new DateTime(635846673605401541); } }
        public static string TimeStampedBy { get { return "Convey"; } }
    }
}
