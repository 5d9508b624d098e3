/*
 * Fills the inherited list box with the names of Units.Area and converts between the selected row
 * and the enum by position.
 */
using System;
using System.Windows.Forms;

namespace DALSALIO.Forms
{
    public class AreaUnitUI : SSIenumUI
    {
        public AreaUnitUI()
        {
            listBox1.DataSource = Enum.GetNames(typeof(Units.Area));
            listBox1.SelectedIndex = 0;
        }

        internal Units.Area getSelectedValue()
        {
            // Casts the row index straight to the enum, which matches only while the enum's values
            // run 0, 1, 2… in declaration order.
            return (Units.Area)listBox1.SelectedIndex;
        }

        internal void setSelectedValue(Units.Area val)
        {
            listBox1.SelectedIndex = (int)val;
        }
        internal Units.Area getUnit() { return getSelectedValue(); }
        internal void setUnit(Units.Area val) { setSelectedValue(val); }
    }
}
