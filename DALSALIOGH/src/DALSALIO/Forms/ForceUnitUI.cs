/*
 * Each class here turns an enum from Units into a pick list. The constructor fills IEnumUI with
 * the enum's names and chooses a starting entry. getIndex and setIndex convert between that
 * entry's position and the enum value by plain integer casts, and getUnit and setUnit, where
 * present, only forward to them. The casts line up only while the enum's values run 0, 1, 2 and so
 * on in declaration order, because Enum.GetNames lists names by value and position n must equal
 * value n.
 */
using DALSALIO.Structure;
using System;
using System.Windows.Forms;

namespace DALSALIO.Forms
{
    public class ForceUnitUI : SSIenumUI
    {
        public ForceUnitUI()
        {
            // The names must be bound before SelectedIndex is set, since an index can only be
            // chosen once the list holds entries; index 0 is the first name in value order.
            this.IEnumUI.DataSource = Enum.GetNames(typeof(Units.Force));
            this.IEnumUI.SelectedIndex = 0;
        }

        internal Units.Force getIndex()
        {
            // There is no range check: the position is cast straight to the enum, so a position
            // with no named value gives an enum value outside the named ones.
            return (Units.Force)this.IEnumUI.SelectedIndex;
        }
        internal void setIndex(Units.Force i)
        {
            this.IEnumUI.SelectedIndex = (int)i;
        }
        internal Units.Force getUnit() { return getIndex(); }
        internal void setUnit(Units.Force i) { setIndex(i); }
    }
    public class MomentUnitUI : SSIenumUI
    {
        public MomentUnitUI()
        {
            this.IEnumUI.DataSource = Enum.GetNames(typeof(Units.Moment));
            // Moment pickers start on the third name rather than the first, unlike the force and
            // mass pickers.
            this.IEnumUI.SelectedIndex = 2;
        }

        internal Units.Moment getIndex()
        {
            return (Units.Moment)this.IEnumUI.SelectedIndex;
        }
        internal void setIndex(Units.Moment i)
        {
            this.IEnumUI.SelectedIndex = (int)i;
        }
        internal Units.Moment getUnit() { return getIndex(); }
        internal void setUnit(Units.Moment i) { setIndex(i); }
    }
    public class ForcePerLengthUnitUI : SSIenumUI
    {
        public ForcePerLengthUnitUI()
        {
            this.IEnumUI.DataSource = Enum.GetNames(typeof(Units.ForcePerLength));
            this.IEnumUI.SelectedIndex = 0;
        }

        internal Units.ForcePerLength getIndex()
        {
            return (Units.ForcePerLength)this.IEnumUI.SelectedIndex;
        }
        internal void setIndex(Units.ForcePerLength i)
        {
            this.IEnumUI.SelectedIndex = (int)i;
        }
        internal Units.ForcePerLength getUnit() { return getIndex(); }
        internal void setUnit(Units.ForcePerLength i) { setIndex(i); }
    }
    public class MassUnitUI : SSIenumUI
    {
        public MassUnitUI()
        {
            this.IEnumUI.DataSource = Enum.GetNames(typeof(Units.Mass));
            this.IEnumUI.SelectedIndex = 0;
        }

        internal Units.Mass getIndex()
        {
            return (Units.Mass)this.IEnumUI.SelectedIndex;
        }
        internal void setIndex(Units.Mass i)
        {
            this.IEnumUI.SelectedIndex = (int)i;
        }
    }
    public class StressTypeUI : SSIenumUI
    {
        public StressTypeUI()
        {
            this.IEnumUI.DataSource = Enum.GetNames(typeof(Units.Stress));
            // Stress pickers start on the second name.
            this.IEnumUI.SelectedIndex = 1;
        }

        internal Units.Stress getIndex()
        {
            return (Units.Stress)this.IEnumUI.SelectedIndex;
        }
        internal void setIndex(Units.Stress i)
        {
            this.IEnumUI.SelectedIndex = (int)i;
        }
        internal Units.Stress getUnit() { return getIndex(); }
        internal void setUnit(Units.Stress i) { setIndex(i); }
    }
}
