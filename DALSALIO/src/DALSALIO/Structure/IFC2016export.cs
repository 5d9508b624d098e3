/*
 * Supports an IFC export tool with parsing, tree-view and dialog helpers. A STEP value converter
 * trims entity text at its first parenthesis and accepts one extra prefix. Tree nodes sort IFC
 * products into typed buckets and wrap each non-empty bucket in a labelled group node. Each group
 * node then attaches its children under the same tree node. The file also has a lazily cached
 * version string, three Windows Forms dialogs (list choice, cancellable progress, licence
 * request), a numeric constant and a fixed build timestamp.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DALSALIO.IFC;

internal class aak : StepValueConverter
{
	internal aak()
	{
		// Comma splits values, and every character of the looked-up string joins the delimiter
		// set.
		delim = ',';
		delimSet = ResourceStrings.LookupString(7916).ToCharArray();
	}

	internal override bool pvt_checkValidStr(string text)
	{
		System.Globalization.CultureInfo currentCulture = System.Globalization.CultureInfo.CurrentCulture;
		// The prefix test ignores case under the current culture. A match is accepted outright and
		// skips the base check.
		if (text.StartsWith(ResourceStrings.LookupString(28758), true, currentCulture))
		{
			return true;
		}
		return base.pvt_checkValidStr(text);
	}

	/// <summary>
	/// Keeps only the text before the first '(': "ABC(1,2)" gives "ABC", "(x)" gives "", and text
	/// without '(' comes back whole.
	/// </summary>
	internal override string pvt_slice(string text)
	{
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '(')
			{
				return text.Substring(0, i);
			}
		}
		return text;
	}
}

/// <summary>
/// Groups IFC items under a label for the tree view and reports their total item count.
/// </summary>
internal class RootGroupNode : DALSALIO.IFC.STPEntity
{
	internal System.Collections.Generic.List<DALSALIO.IFC.IfcRoot> Children;

	internal string Label;

	/// <summary>
	/// The caller's list is stored by reference, so later changes to it show here. Label stays
	/// empty, so ToString returns "".
	/// </summary>
	internal RootGroupNode(string name, System.Collections.Generic.List<DALSALIO.IFC.IfcRoot> children)
	{
		Children = new System.Collections.Generic.List<DALSALIO.IFC.IfcRoot>();
		Label = "";
		Name = name;
		Children = children;
	}

	/// <summary>
	/// Copies the products into a new list of the same capacity and sets only Label, not Name.
	/// </summary>
	internal RootGroupNode(string label, System.Collections.Generic.List<DALSALIO.IFC.IfcProduct> products)
	{
		Children = new System.Collections.Generic.List<DALSALIO.IFC.IfcRoot>();
		Label = "";
		Label = label;

		Children = new System.Collections.Generic.List<DALSALIO.IFC.IfcRoot>(products.Count);

		int i4 = 0;
		while (true)
		{
			if (i4 >= products.Count)
			{
				return;
			}

			Children.Add(products[i4]);

			i4++;
		}
	}

	public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
	{
		// A group with children is always marked expandable: three children with expand false pass
		// true. An empty group passes expand unchanged.
		base.RequestRootNode(node, Children.Count > 0 || expand);
	}

	public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
	{
		// Each child attaches itself under the same tree node before the base request runs.
		for (int i4 = 0; i4 < Children.Count; i4++)
		{
			DALSALIO.IFC.IfcRoot ifcRoot = Children[i4];
			ifcRoot.RequestRootNode(node, false);
		}
		base.RequestNodes(treeView, node);
	}

	public override string ToString()
	{
		return Label;
	}

	/// <summary>
	/// Sums each child's own count. An empty group yields 0.
	/// </summary>
	internal override int CountItems()
	{
		int i4 = 0;
		for (int i5 = 0; i5 < Children.Count; i5++)
		{
			i4 = i4 + Children[i5].CountItems();
		}
		return i4;
	}
}

/// <summary>
/// Holds a flat member list and, when expanded, splits it into typed groups.
/// </summary>
internal class ProductClassifierNode : DALSALIO.IFC.IfcRoot
{
	internal System.Collections.Generic.List<DALSALIO.IFC.IfcRoot> Members;

	/// <summary>
	/// Keeps the caller's list itself, not a copy.
	/// </summary>
	internal ProductClassifierNode(string name, System.Collections.Generic.List<DALSALIO.IFC.IfcRoot> members)
	{
		Members = new System.Collections.Generic.List<DALSALIO.IFC.IfcRoot>();
		Name = name;
		Members = members;
	}

	internal ProductClassifierNode(string name, System.Collections.Generic.List<DALSALIO.IFC.IfcProduct> products)
	{
		Members = new System.Collections.Generic.List<DALSALIO.IFC.IfcRoot>();
		Name = name;
		Members = new System.Collections.Generic.List<DALSALIO.IFC.IfcRoot>(products.Count);

		int i4 = 0;
		while (true)
		{
			if (i4 >= products.Count)
			{
				return;
			}

			Members.Add(products[i4]);

			i4++;
		}
	}

	public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
	{
		base.RequestRootNode(node, Members.Count > 0 || expand);
	}

	/// <summary>
	/// Sorts members into seventeen buckets, then attaches one RootGroupNode per non-empty bucket
	/// directly under the node.
	/// </summary>
	public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
	{
		List<IfcRoot> list = new List<IfcRoot>();
		List<IfcRoot> list2 = new List<IfcRoot>();
		List<IfcRoot> list3 = new List<IfcRoot>();
		List<IfcRoot> list4 = new List<IfcRoot>();
		List<IfcRoot> list5 = new List<IfcRoot>();
		List<IfcRoot> list6 = new List<IfcRoot>();
		List<IfcRoot> list7 = new List<IfcRoot>();
		List<IfcRoot> list8 = new List<IfcRoot>();
		List<IfcRoot> list9 = new List<IfcRoot>();
		List<IfcRoot> list10 = new List<IfcRoot>();
		List<IfcRoot> list11 = new List<IfcRoot>();
		List<IfcRoot> list12 = new List<IfcRoot>();
		List<IfcRoot> list13 = new List<IfcRoot>();
		List<IfcRoot> list14 = new List<IfcRoot>();
		List<IfcRoot> list15 = new List<IfcRoot>();
		List<IfcRoot> list16 = new List<IfcRoot>();
		List<IfcRoot> list17 = new List<IfcRoot>();

		for (int i4 = 0; i4 < Members.Count; i4++)
		{
			IfcRoot ifcRoot = Members[i4];
			// Null members are skipped and are not counted in any bucket.
			if (ifcRoot == null)
			{
				continue;
			}

			// The tests run in order and the first match wins. A member matching several types
			// lands only in the earliest bucket, so reordering the tests moves members between
			// groups.
			if (ifcRoot is DistributionChamberElement)
			{
				list.Add(ifcRoot);
			}
			else if (ifcRoot is IfcEnergyConversionDevice)
			{
				list2.Add(ifcRoot);
			}
			else if (ifcRoot is FlowElementSubType)
			{
				list3.Add(ifcRoot);
			}
			else if (ifcRoot is PortedFlowElement)
			{
				list4.Add(ifcRoot);
			}
			else if (ifcRoot is FlowMovingElement)
			{
				list5.Add(ifcRoot);
			}
			else if (ifcRoot is CableCarrierSegment)
			{
				list6.Add(ifcRoot);
			}
			else if (ifcRoot is DistributionElement)
			{
				list7.Add(ifcRoot);
			}
			else if (ifcRoot is IfcFlowTerminal)
			{
				list8.Add(ifcRoot);
			}
			else if (ifcRoot is IfcFlowTreatmentDevice)
			{
				list9.Add(ifcRoot);
			}
			else if (ifcRoot is IfcRampFlight)
			{
				list10.Add(ifcRoot);
			}
			else if (ifcRoot is IfcRoof)
			{
				list11.Add(ifcRoot);
			}
			else if (ifcRoot is IfcSlab)
			{
				list12.Add(ifcRoot);
			}
			else if (ifcRoot is IfcStair)
			{
				list13.Add(ifcRoot);
			}
			else if (ifcRoot is IfcStairFlight)
			{
				list14.Add(ifcRoot);
			}
			else if (ifcRoot is IfcWall)
			{
				list15.Add(ifcRoot);
			}
			else if (ifcRoot is IfcWindow)
			{
				list16.Add(ifcRoot);
			}
			else
			{
				// Anything matching none of the listed types goes to the catch-all group, which is
				// attached last.
				list17.Add(ifcRoot);
			}
		}

		node.RemoveDummyNode();
		RootGroupNode group;
		// Groups appear in the fixed order of the tests, and empty buckets produce no group.
		if (list.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28764), list);
			group.RequestRootNode(node, false);
		}
		if (list2.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28786), list2);
			group.RequestRootNode(node, false);
		}
		if (list3.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28772), list3);
			group.RequestRootNode(node, false);
		}
		if (list4.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28692), list4);
			group.RequestRootNode(node, false);
		}
		if (list5.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28675), list5);
			group.RequestRootNode(node, false);
		}
		if (list6.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28687), list6);
			group.RequestRootNode(node, false);
		}
		if (list7.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28730), list7);
			group.RequestRootNode(node, false);
		}
		if (list8.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28713), list8);
			group.RequestRootNode(node, false);
		}
		if (list9.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(28887), list9);
			group.RequestRootNode(node, false);
		}
		if (list10.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(19011), list10);
			group.RequestRootNode(node, false);
		}
		if (list11.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(19022), list11);
			group.RequestRootNode(node, false);
		}
		if (list12.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(19060), list12);
			group.RequestRootNode(node, false);
		}
		if (list13.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(19066), list13);
			group.RequestRootNode(node, false);
		}
		if (list14.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(19043), list14);
			group.RequestRootNode(node, false);
		}
		if (list15.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(7366), list15);
			group.RequestRootNode(node, false);
		}
		if (list16.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(18961), list16);
			group.RequestRootNode(node, false);
		}
		if (list17.Count > 0)
		{
			group = new RootGroupNode(ResourceStrings.LookupString(19146), list17);
			group.RequestRootNode(node, false);
		}
	}
}

/// <summary>
/// Holds process-wide product name, options and a version string computed on first use.
/// </summary>
internal class VersionInfo
{
	internal static string ProductName = ResourceStrings.LookupString(28876);

	internal static DALSALIO.MelmeBexOptions Options = new DALSALIO.MelmeBexOptions();

	internal static string Version
	{
		get
		{
			// Once the cached value is non-empty, later calls return it without touching the
			// assembly again.
			if (string.IsNullOrEmpty(version))
			{
				// This looked-up fallback stays if reading the assembly version throws.
				version = ResourceStrings.LookupString(28868);
				try
				{
					// A null assembly version makes ToString throw. The catch then leaves the
					// fallback in place.
					version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				}
				catch (Exception)
				{
				}
			}
			return version;
		}
	}

	public VersionInfo()
	{
	}

	private static string version = "";
}

namespace DALSALIO.Structure
{
	/// <summary>
	/// Modal dialog that asks for one name, either picked from a list or typed.
	/// </summary>
	public class ListDlg : System.Windows.Forms.Form
	{
		public string nomList;

		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.Button OkButton;

		internal System.Windows.Forms.Button AbortButton;

		internal System.Windows.Forms.ComboBox NameCombo;

		public ListDlg(string[] listnames, string strOKButton, string strAbortButton, string title, bool editable)
		{
			// Runs first so the constructor's button texts and title replace the designer
			// defaults.
			InitializeComponent();
			NameCombo.Items.AddRange(listnames);
			OkButton.Text = strOKButton;
			AbortButton.Text = strAbortButton;
			Text = title;

			// An editable combo accepts free text and starts with no selection.
			if (editable)
			{
				NameCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;

				return;
			}

			NameCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			// A non-editable combo preselects the first entry when there is one, so OK yields a
			// listed name.
			if (NameCombo.Items.Count > 0)
			{
				NameCombo.SelectedIndex = 0;
			}
		}

		private void AbortButton_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			Close();
		}

		/// <summary>
		/// nomList is set only here. After Cancel it keeps its previous value.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			nomList = NameCombo.Text;

			base.DialogResult = System.Windows.Forms.DialogResult.OK;

			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires OK as AcceptButton and Abort as CancelButton, so Enter and
		/// Esc act like the buttons.
		/// </summary>
		private void InitializeComponent()
		{
			NameCombo = new System.Windows.Forms.ComboBox();
			OkButton = new System.Windows.Forms.Button();
			AbortButton = new System.Windows.Forms.Button();

			SuspendLayout();

			NameCombo.FormattingEnabled = true;

			NameCombo.Location = new System.Drawing.Point(22, 31);

			NameCombo.Name = ResourceStrings.LookupString(28818);

			NameCombo.Size = new System.Drawing.Size(220, 21);

			NameCombo.TabIndex = 0;

			OkButton.Location = new System.Drawing.Point(22, 88);

			OkButton.Name = ResourceStrings.LookupString(28828);

			OkButton.Size = new System.Drawing.Size(98, 23);

			OkButton.TabIndex = 1;

			OkButton.Text = ResourceStrings.LookupString(28804);

			OkButton.UseVisualStyleBackColor = true;

			OkButton.Click += new System.EventHandler(OkButton_Click);

			AbortButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			AbortButton.Location = new System.Drawing.Point(137, 88);

			AbortButton.Name = ResourceStrings.LookupString(28849);

			AbortButton.Size = new System.Drawing.Size(105, 23);

			AbortButton.TabIndex = 2;

			AbortButton.Text = ResourceStrings.LookupString(28857);

			AbortButton.UseVisualStyleBackColor = true;

			AbortButton.Click += new System.EventHandler(AbortButton_Click);
			AcceptButton = OkButton;

			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);

			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = AbortButton;

			ClientSize = new System.Drawing.Size(274, 134);

			Controls.Add(AbortButton);

			Controls.Add(OkButton);

			Controls.Add(NameCombo);

			Name = ResourceStrings.LookupString(28863);

			Text = ResourceStrings.LookupString(28839);

			ResumeLayout(false);
		}
	}
}

namespace DALSALIO.dialogs
{
	/// <summary>
	/// Progress window whose cancel button only raises a flag. Long-running code must poll
	/// IsCancelRequested to stop.
	/// </summary>
	public class Progress : System.Windows.Forms.Form
	{
		private bool cancel;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ProgressBar progressBar1;

		private System.Windows.Forms.Button button1;

		internal bool IsCancelRequested
		{
			get
			{
				return cancel;
			}
		}

		/// <summary>
		/// Set this before CurrentValue: ProgressBar.Value throws ArgumentOutOfRangeException
		/// outside Minimum..Maximum.
		/// </summary>
		internal int MaximumValue
		{
			set
			{
				progressBar1.Maximum = value;
			}
		}

		internal int CurrentValue
		{
			set
			{
				progressBar1.Value = value;
			}
		}

		public Progress()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The flag never resets, so one click cancels for the life of this form.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			cancel = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			progressBar1 = new System.Windows.Forms.ProgressBar();
			button1 = new System.Windows.Forms.Button();

			SuspendLayout();

			progressBar1.Location = new System.Drawing.Point(3, 3);

			progressBar1.Name = ResourceStrings.LookupString(29522);

			progressBar1.Size = new System.Drawing.Size(308, 23);

			progressBar1.TabIndex = 0;

			button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			button1.Location = new System.Drawing.Point(225, 32);

			button1.Name = ResourceStrings.LookupString(28828);

			button1.Size = new System.Drawing.Size(75, 23);

			button1.TabIndex = 1;

			button1.Text = ResourceStrings.LookupString(29505);

			button1.UseVisualStyleBackColor = true;

			button1.Click += new System.EventHandler(button1_Click);

			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);

			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = button1;

			ClientSize = new System.Drawing.Size(312, 58);

			Controls.Add(button1);

			Controls.Add(progressBar1);

			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;

			Name = ResourceStrings.LookupString(29510);

			Text = ResourceStrings.LookupString(29553);

			ResumeLayout(false);
		}
	}
}

namespace DALSALIO.Forms
{
	/// <summary>
	/// Licence prompt whose buttons accept, close, open the licence tool, import a licence file or
	/// start a looked-up target.
	/// </summary>
	public class requestLicense : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.TextBox LicenseText;

		private System.Windows.Forms.Button button1;

		private System.Windows.Forms.Button button2;

		private System.Windows.Forms.Button button3;

		private System.Windows.Forms.Button button4;

		private System.Windows.Forms.Button button5;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Button button6;

		internal bool Accepted = true;

		public requestLicense()
		{
			InitializeComponent();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Sets DialogResult.OK so a ShowDialog caller can tell acceptance from a plain close.
			Accepted = true;

			base.DialogResult = System.Windows.Forms.DialogResult.OK;

			Close();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			LicenseManager.LaunchTool();
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			LicenseManager.ImportLicenseFile();
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			// Hands the looked-up string to the shell through Process.Start.
			System.Diagnostics.Process.Start(ResourceStrings.LookupString(29536));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(requestLicense));

			LicenseText = new System.Windows.Forms.TextBox();
			button1 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			button3 = new System.Windows.Forms.Button();
			button4 = new System.Windows.Forms.Button();
			button5 = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			button6 = new System.Windows.Forms.Button();

			SuspendLayout();

			LicenseText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			LicenseText.Location = new System.Drawing.Point(31, 76);

			LicenseText.Multiline = true;

			LicenseText.Name = ResourceStrings.LookupString(29448);
			LicenseText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;

			LicenseText.Size = new System.Drawing.Size(639, 398);

			LicenseText.TabIndex = 1;

			button1.Location = new System.Drawing.Point(3, 12);

			button1.Name = ResourceStrings.LookupString(28828);

			button1.Size = new System.Drawing.Size(108, 27);

			button1.TabIndex = 2;

			button1.Text = ResourceStrings.LookupString(29491);

			button1.UseVisualStyleBackColor = true;

			button1.Click += new System.EventHandler(button1_Click);

			button2.Location = new System.Drawing.Point(250, 12);

			button2.Name = ResourceStrings.LookupString(28849);

			button2.Size = new System.Drawing.Size(108, 27);

			button2.TabIndex = 3;

			button2.Text = ResourceStrings.LookupString(28857);

			button2.UseVisualStyleBackColor = true;

			button2.Click += new System.EventHandler(button2_Click);

			button3.Location = new System.Drawing.Point(456, 12);

			button3.Name = ResourceStrings.LookupString(29472);

			button3.Size = new System.Drawing.Size(71, 27);

			button3.TabIndex = 4;

			button3.Text = ResourceStrings.LookupString(29480);

			button3.UseVisualStyleBackColor = true;

			button3.Click += new System.EventHandler(button3_Click);

			button4.Location = new System.Drawing.Point(533, 12);

			button4.Name = ResourceStrings.LookupString(29649);

			button4.Size = new System.Drawing.Size(148, 27);

			button4.TabIndex = 5;

			button4.Text = ResourceStrings.LookupString(29657);

			button4.UseVisualStyleBackColor = true;

			button4.Click += new System.EventHandler(button4_Click);

			button5.Location = new System.Drawing.Point(117, 12);

			button5.Name = ResourceStrings.LookupString(29681);

			button5.Size = new System.Drawing.Size(127, 27);

			button5.TabIndex = 6;

			button5.Text = ResourceStrings.LookupString(29689);

			button5.UseVisualStyleBackColor = true;

			button5.Click += new System.EventHandler(button5_Click);

			label1.AutoSize = true;

			label1.Location = new System.Drawing.Point(38, 51);

			label1.Name = ResourceStrings.LookupString(5557);

			label1.Size = new System.Drawing.Size(601, 13);

			label1.TabIndex = 7;

			label1.Text = ResourceStrings.LookupString(29675);

			button6.Location = new System.Drawing.Point(364, 12);

			button6.Name = ResourceStrings.LookupString(29280);

			button6.Size = new System.Drawing.Size(86, 27);

			button6.TabIndex = 8;

			button6.Text = ResourceStrings.LookupString(29288);

			button6.UseVisualStyleBackColor = true;

			button6.Click += new System.EventHandler(button6_Click);

			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);

			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(682, 485);

			Controls.Add(button6);

			Controls.Add(label1);

			Controls.Add(button5);

			Controls.Add(button4);

			Controls.Add(button3);

			Controls.Add(button2);

			Controls.Add(button1);

			Controls.Add(LicenseText);

			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ResourceStrings.LookupString(29295));

			Name = ResourceStrings.LookupString(29208);

			Text = ResourceStrings.LookupString(29193);

			ResumeLayout(false);

			PerformLayout();
		}
	}
}

/// <summary>
/// Numeric constant shared by other code.
/// </summary>
internal static class MathConstants
{
	/// <summary>
	/// Equals 1 − 1/√2: 1 − 0.70711 ≈ 0.29289.
	/// </summary>
	internal static double SqrtTwoReciprocalGap = 1.0 - 1.0 / Math.Sqrt(2.0);
}

namespace DALSALIO
{
	public static class Timestamp
	{
		public static string TimeStampedBy
		{
			get
			{
				return ResourceStrings.LookupString(28921);
			}
		}

		public static System.DateTime BuildAt
		{
			get
			{
				// Built from a fixed tick count of 100-nanosecond units since 0001-01-01, so every
				// call returns the same instant.
				return new System.DateTime(635846673605401541L);
			}
		}
	}
}
