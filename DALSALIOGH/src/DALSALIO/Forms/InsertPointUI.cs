/*
 * Lets the user pick a Props.InsertPoint value from the inherited listBox1, which lists the enum's
 * names, and converts between the selected row and the enum by direct integer casts; getIndex and
 * updateUI only forward to the get and set pair.
 */
using System;
using System.Windows.Forms;

namespace DALSALIO.Forms
{
    public class InsertPointUI : SSIenumUI
    {
        public InsertPointUI()
        {
            // The index is cast straight to the enum, so enum values must run 0, 1, 2 in
            // declaration order.
            listBox1.DataSource = Enum.GetNames(typeof(DALSALIO.Structure.Props.InsertPoint));
            listBox1.SelectedIndex = 0;
        }

        internal DALSALIO.Structure.Props.InsertPoint getSelectedValue()
        {
            return (DALSALIO.Structure.Props.InsertPoint)listBox1.SelectedIndex;
        }

        internal void setSelectedValue(DALSALIO.Structure.Props.InsertPoint val)
        {
            // ListBox throws ArgumentOutOfRangeException when SelectedIndex is set beyond its row
            // count.
            listBox1.SelectedIndex = (int)val;
        }
        internal DALSALIO.Structure.Props.InsertPoint getIndex() { return getSelectedValue(); }
        internal void updateUI(DALSALIO.Structure.Props.InsertPoint val) { setSelectedValue(val); }
    }
}
