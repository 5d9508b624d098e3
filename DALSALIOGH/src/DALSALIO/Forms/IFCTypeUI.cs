/*
 * Provides a family of WinForms list-box pickers for enum members. The base control builds one
 * list box in InitializeComponent. Each derived constructor runs after that, binds the array from
 * Enum.GetValues as the DataSource and then sets SelectedIndex to a default, usually an enum
 * member cast to int. Every read and write goes through getIndex and setIndex, either directly or
 * through the many alias members that forward to them. Those aliases therefore deal in row
 * positions, never in enum values. Positions match enum values only while the bound enum's
 * underlying values run 0, 1, 2 without gaps, in the same order as the Enum.GetValues array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALSALIO.Forms
{
    /// <summary>
    /// Base control for picking one enum member from a list box. Subclasses bind an enum as
    /// DataSource and preselect a default.
    /// </summary>
    public class IFCTypeUI : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so that the derived pickers in this file can bind and preselect it directly. It
        /// stays null until InitializeComponent has run, so any earlier access throws
        /// NullReferenceException.
        /// </summary>
        internal System.Windows.Forms.ListBox listBox1;
        /// <summary>
        /// A fresh instance holds an empty list, so SelectedIndex reads -1 until a derived
        /// constructor binds data.
        /// </summary>
        public IFCTypeUI()
        {
            // Must run before anything touches listBox1. The derived constructors depend on the
            // base constructor having created it before their own bodies start.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the list position, not the enum value. ListBox reports -1 when nothing is
        /// selected.
        /// </summary>
        internal int getIndex()
        {
            // With a list bound from Enum.GetValues, the caller can cast the position back to the
            // enum when values are contiguous from zero. For example, row 3 maps to the member
            // whose underlying value is 3.
            return listBox1.SelectedIndex;
        }

        /// <summary>
        /// The index is a list position. ListBox throws ArgumentOutOfRangeException for values
        /// outside -1 to Count-1.
        /// </summary>
        internal void setIndex(int i)
        {
            // On a bound list, changing the selection also moves the binding's current position
            // and raises SelectedIndexChanged. Passing -1 clears the selection instead of
            // throwing.
            listBox1.SelectedIndex = i;
        }

        // Other names of getIndex and setIndex, used by the parameter menus.
        internal int SelectedItem { get { return getIndex(); } set { setIndex(value); } }
        /// <summary>
        /// Unlike ListBox.SelectedItem, this property and the SelectedItem property above return an
        /// int row position, never the bound enum object.
        /// </summary>
        internal int Value { get { return getIndex(); } set { setIndex(value); } }
        /// <summary>
        /// Each getter from here down to GetSelectedIndex returns getIndex unchanged. None of them
        /// converts to an enum type, so the caller decides which enum the position refers to.
        /// </summary>
        internal int GetSelectedEnumValue() { return getIndex(); }
        internal int GetIFCLoftType() { return getIndex(); }
        internal int GetValue() { return getIndex(); }
        internal int get_PlaneType() { return getIndex(); }
        internal int GetIndex() { return getIndex(); }
        internal int GetData() { return getIndex(); }
        internal int T_NRW() { return getIndex(); }
        /// <summary>
        /// SelectedType has a setter overload further down that takes an int. The two differ only
        /// by their parameter list.
        /// </summary>
        internal int SelectedType() { return getIndex(); }
        internal int GetSel() { return getIndex(); }
        /// <summary>
        /// Returns the raw row. On an IFCLogicalUI instance it reads 2 right after construction,
        /// because that control preselects a literal position rather than a cast member.
        /// </summary>
        internal int getLogical() { return getIndex(); }
        internal int SelectedOption() { return getIndex(); }
        internal int GetSelected() { return getIndex(); }
        /// <summary>
        /// Returns a row position, not an IfcStructuralSurfaceTypeEnum value. On
        /// IFCStructuralSurfaceTypeUI it reads SHELL's position until the user picks another row.
        /// </summary>
        internal int GetIFCStructuralSurfaceTypeEnum() { return getIndex(); }
        internal int GetIFCActionTypeEnum() { return getIndex(); }
        internal int GetIFCActionSourceTypeEnum() { return getIndex(); }
        internal int GetEnum() { return getIndex(); }
        /// <summary>
        /// SensorType() and SensorType(int) form a get and set pair by overloading. On
        /// IFCSensorTypeUI the value read back first is USERDEFINED's position.
        /// </summary>
        internal int SensorType() { return getIndex(); }
        internal int getValue() { return getIndex(); }
        internal int GetActiveButton() { return getIndex(); }
        internal int GetSelectedIndex() { return getIndex(); }
        /// <summary>
        /// Each setter from here to SetData forwards to setIndex, so the same limits hold: -1 to
        /// Count-1, otherwise ArgumentOutOfRangeException. A value past the last row is not
        /// clamped.
        /// </summary>
        internal void UpdateIFCEnum(int i) { setIndex(i); }
        internal void ReceiveEnum(int i) { setIndex(i); }
        internal void SelectedEnumValue(int i) { setIndex(i); }
        internal void SetValue(int i) { setIndex(i); }
        internal void SetIndex(int i) { setIndex(i); }
        internal void SetSelected(int i) { setIndex(i); }
        internal void setValue(int i) { setIndex(i); }
        /// <summary>
        /// SetActiveButton pairs with GetActiveButton above, and it still selects a list row by
        /// position.
        /// </summary>
        internal void SetActiveButton(int i) { setIndex(i); }
        internal void SelectedType(int i) { setIndex(i); }
        /// <summary>
        /// OpenHatch and the setters that follow add no behaviour of their own. Each one selects a
        /// row by position through setIndex.
        /// </summary>
        internal void OpenHatch(int i) { setIndex(i); }
        internal void S_Select_Type_Planel(int i) { setIndex(i); }
        internal void AP_LDM(int i) { setIndex(i); }
        internal void DropInLoft(int i) { setIndex(i); }
        internal void SetSelectedIndex(int i) { setIndex(i); }
        internal void SensorType(int i) { setIndex(i); }
        /// <summary>
        /// SetData pairs with GetData. Writing back a value that GetData returned restores the same
        /// row, because both sides use positions.
        /// </summary>
        internal void SetData(int i) { setIndex(i); }
        /// <summary>
        /// The designer container is disposed only on explicit disposal, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose runs on both paths. On explicit disposal it also disposes the child
            // controls in Controls, listBox1 among them.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The list box is created here, so subclass constructors can use it only
        /// after the base constructor has run.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(8, 9);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(131, 82);
            this.listBox1.TabIndex = 0;
            // 
            // IFCTypeUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.listBox1);
            this.Name = "IFCTypeUI";
            this.Size = new System.Drawing.Size(150, 107);
            this.ResumeLayout(false);

        }
    }
    /// <summary>
    /// Each subclass sets DataSource before SelectedIndex, because selecting an index on an empty
    /// list box throws.
    /// </summary>
    public class IFCActionSourceTypeEnumUI : IFCTypeUI
    {
        /// <summary>
        /// Calls the parameterless base constructor, which builds listBox1 before the body below
        /// touches it.
        /// </summary>
        public IFCActionSourceTypeEnumUI()
            : base()
        {
            // The rows follow the order of the Enum.GetValues array. For an enum A=0, B=1, C=2,
            // the rows are A, B, C, and selecting (int)C picks row 2, which is C.
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcActionSourceTypeEnum));
            // The enum value is used as a list position. This holds only while the enum's values
            // run 0, 1, 2 and so on in declaration order, matching the order of Enum.GetValues.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcActionSourceTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Follows the base pattern: bind IfcActionTypeEnum, then preselect a member by its cast value.
    /// </summary>
    public class IFCActionTypeEnumUI : IFCTypeUI
    {
        public IFCActionTypeEnumUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcActionTypeEnum));
            // Same rule: NOTDEFINED's underlying value must equal its position in the list.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcActionTypeEnum.NOTDEFINED;
        }
    }
    public class IFCInternalOrExternalEnumUI : IFCTypeUI
    {
        public IFCInternalOrExternalEnumUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcInternalOrExternalEnum));
            // Throws ArgumentOutOfRangeException, and so fails the constructor, if NOTDEFINED's
            // value is not below the member count. A three-member enum allows only 0 to 2 here.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcInternalOrExternalEnum.NOTDEFINED;
        }
    }
    /// <summary>
    /// Binds IfcBSplineSurfaceForm and starts on UNSPECIFIED.
    /// </summary>
    public class IfcBSplineSurfaceFormUI : IFCTypeUI
    {
        public IfcBSplineSurfaceFormUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcBSplineSurfaceForm));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcBSplineSurfaceForm.UNSPECIFIED;
        }
    }
    /// <summary>
    /// Starts on USERDEFINED of IfcStructuralCurveTypeEnum.
    /// </summary>
    public class IfcStructuralCurveTypeEnumUI : IFCTypeUI
    {
        public IfcStructuralCurveTypeEnumUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcStructuralCurveTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcStructuralCurveTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// SHELL is the starting row. The GetIFCStructuralSurfaceTypeEnum alias reads it back as an
    /// integer position.
    /// </summary>
    public class IFCStructuralSurfaceTypeEnumUI : IFCTypeUI
    {
        public IFCStructuralSurfaceTypeEnumUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcStructuralSurfaceTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcStructuralSurfaceTypeEnum.SHELL;
        }
    }
    /// <summary>
    /// This class and several after it preselect USERDEFINED, each from its own enum, so the
    /// default row number differs from one enum to the next.
    /// </summary>
    public class IFCActuatorTypeUI : IFCTypeUI
    {
        public IFCActuatorTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcActuatorTypeEnum));
            // USERDEFINED is chosen by name but stored only as a row, so a later getIndex returns
            // that integer.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcActuatorTypeEnum.USERDEFINED;
        }
    }
    public class IFCAirTerminalTypeUI : IFCTypeUI
    {
        public IFCAirTerminalTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcAirTerminalTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcAirTerminalTypeEnum.USERDEFINED;
        }
    }
    public class IFCAlarmTypeUI : IFCTypeUI
    {
        public IFCAlarmTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcAlarmTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcAlarmTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// BEAM is the starting row for the beam picker.
    /// </summary>
    public class IFCBeamTypeUI : IFCTypeUI
    {
        public IFCBeamTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcBeamTypeEnum));
            // If BEAM's value were 5 in a three-member enum, this assignment would throw instead
            // of selecting a row.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcBeamTypeEnum.BEAM;
        }
    }
    public class IFCBuildingElementPartTypeUI : IFCTypeUI
    {
        public IFCBuildingElementPartTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcBuildingElementPartTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcBuildingElementPartTypeEnum.NOTDEFINED;
        }
    }
    public class IFCBuildingElementProxyTypeUI : IFCTypeUI
    {
        public IFCBuildingElementProxyTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcBuildingElementProxyTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcBuildingElementProxyTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// CENTROID is preselected. The control keeps only its row number, not the member.
    /// </summary>
    public class IFCCardinalPointReferenceUI : IFCTypeUI
    {
        public IFCCardinalPointReferenceUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcCardinalPointReference));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcCardinalPointReference.CENTROID;
        }
    }
    /// <summary>
    /// This constructor has no explicit base call, yet the parameterless base constructor still
    /// runs first, so listBox1 already exists in the body.
    /// </summary>
    public class IFCColumnTypeUI : IFCTypeUI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IFCColumnTypeUI()
        {
            // Binding an enum array makes each item the enum value itself, so the list shows
            // member names.
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcColumnTypeEnum));
            // COLUMN's underlying value doubles as its list position.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcColumnTypeEnum.COLUMN;
        }
    }
    /// <summary>
    /// Starts on MEMBER in the IfcMemberTypeEnum list.
    /// </summary>
    public class IFCMemberTypeUI : IFCTypeUI
    {
        public IFCMemberTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcMemberTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcMemberTypeEnum.MEMBER;
        }
    }
    public class IFCControllerTypeUI : IFCTypeUI
    {
        public IFCControllerTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcControllerTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcControllerTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// This constructor also relies on the implicit base constructor call to create listBox1.
    /// </summary>
    public class IFCCoveringTypeUI : IFCTypeUI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IFCCoveringTypeUI()
        {
            // DataSource comes first so that FLOORING's position falls within rows that already
            // exist.
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcCoveringTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcCoveringTypeEnum.FLOORING;
        }
    }
    public class IFCDistributionSystemUI : IFCTypeUI
    {
        public IFCDistributionSystemUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcDistributionSystemEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcDistributionSystemEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// DOOR is the starting row. The list offers every IfcDoorTypeEnum member.
    /// </summary>
    public class IFCDoorTypeUI : IFCTypeUI
    {
        public IFCDoorTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcDoorTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcDoorTypeEnum.DOOR;
        }
    }
    /// <summary>
    /// Lists door operation kinds and starts on USERDEFINED.
    /// </summary>
    public class IFCDoorTypeOperationUI : IFCTypeUI
    {
        public IFCDoorTypeOperationUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcDoorTypeOperationEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcDoorTypeOperationEnum.USERDEFINED;
        }
    }
    public class IFCDuctFittingTypeUI : IFCTypeUI
    {
        public IFCDuctFittingTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcDuctFittingTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcDuctFittingTypeEnum.USERDEFINED;
        }
    }
    public class IFCDuctSegmentTypeUI : IFCTypeUI
    {
        public IFCDuctSegmentTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcDuctSegmentTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcDuctSegmentTypeEnum.USERDEFINED;
        }
    }
    public class IFCElectricApplianceTypeUI : IFCTypeUI
    {
        public IFCElectricApplianceTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcElectricApplianceTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcElectricApplianceTypeEnum.USERDEFINED;
        }
    }
    public class IFCElectricHeaterTypeUI : IFCTypeUI
    {
        public IFCElectricHeaterTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcElectricHeaterTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcElectricHeaterTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Starts on PARTIAL in IfcElementCompositionEnum.
    /// </summary>
    public class IfcElementCompositionEnumUI : IFCTypeUI
    {
        public IfcElementCompositionEnumUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcElementCompositionEnum));
            // PARTIAL's underlying value is used as the row. For example, a value of 1 selects the
            // second row.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcElementCompositionEnum.PARTIAL;
        }
    }
    public class IFCFlowInstrumentTypeUI : IFCTypeUI
    {
        public IFCFlowInstrumentTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcFlowInstrumentTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcFlowInstrumentTypeEnum.USERDEFINED;
        }
    }
    public class IFCFireSuppressionTerminalTypeUI : IFCTypeUI
    {
        public IFCFireSuppressionTerminalTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcFireSuppressionTerminalTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcFireSuppressionTerminalTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Starts on FOOTING_BEAM in the footing type list.
    /// </summary>
    public class IFCFootingTypeUI : IFCTypeUI
    {
        public IFCFootingTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcFootingTypeEnum));
            // FOOTING_BEAM must sit at the list position equal to its underlying value, or a
            // different member is preselected.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcFootingTypeEnum.FOOTING_BEAM;
        }
    }
    public class IFCFurnitureTypeUI : IFCTypeUI
    {
        public IFCFurnitureTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcFurnitureTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcFurnitureTypeEnum.USERDEFINED;
        }
    }
    public class IFCGeographicElementTypeUI : IFCTypeUI
    {
        public IFCGeographicElementTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcGeographicElementTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcGeographicElementTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Starts on PLAN_VIEW in IfcGeometricProjectionEnum.
    /// </summary>
    public class IFCGeometricProjectionUI : IFCTypeUI
    {
        public IFCGeometricProjectionUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcGeometricProjectionEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcGeometricProjectionEnum.PLAN_VIEW;
        }
    }
    public class IFCGasTerminalTypeUI : IFCTypeUI
    {
        public IFCGasTerminalTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcGasTerminalTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcGasTerminalTypeEnum.USERDEFINED;
        }
    }
    public class IFCLampTypeUI : IFCTypeUI
    {
        public IFCLampTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcLampTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcLampTypeEnum.USERDEFINED;
        }
    }
    public class IFCLightFixtureTypeUI : IFCTypeUI
    {
        public IFCLightFixtureTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcLightFixtureTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcLightFixtureTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Because the default is the literal row 2, reordering IfcLogicalEnum would change which
    /// member appears selected, without any error being raised.
    /// </summary>
    public class IFCLogicalUI : IFCTypeUI
    {
        public IFCLogicalUI()
            : base()
        {
            // The list holds every IfcLogicalEnum member in Enum.GetValues order.
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcLogicalEnum));
            // The preselection is the literal position 2, not a named member. It needs at least
            // three members, or the assignment throws.
            listBox1.SelectedIndex = 2;
        }
    }
    public class IFCMechanicalFastenerTypeUI : IFCTypeUI
    {
        public IFCMechanicalFastenerTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcMechanicalFastenerTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcMechanicalFastenerTypeEnum.USERDEFINED;
        }
    }
    public class IFCOutletTypeUI : IFCTypeUI
    {
        public IFCOutletTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcOutletTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcOutletTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Relies on the implicit base constructor call, like the other pickers without an explicit
    /// base call.
    /// </summary>
    public class IFCPileTypeUI : IFCTypeUI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IFCPileTypeUI()
        {
            // This binding must exist before the selection on the next line, or that assignment
            // has no rows to address.
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcPileTypeEnum));
            // The member's underlying value is used as the list position.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcPileTypeEnum.NOTDEFINED;
        }
    }
    public class IFCPileConstructionUI : IFCTypeUI
    {
        public IFCPileConstructionUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcPileConstructionEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcPileConstructionEnum.USERDEFINED;
        }
    }
    public class IFCPipeFittingTypeUI : IFCTypeUI
    {
        public IFCPipeFittingTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcPipeFittingTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcPipeFittingTypeEnum.USERDEFINED;
        }
    }
    public class IFCPipeSegmentTypeUI : IFCTypeUI
    {
        public IFCPipeSegmentTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcPipeSegmentTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcPipeSegmentTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Starts on CURTAIN_PANEL in the plate type list.
    /// </summary>
    public class IFCPlateTypeUI : IFCTypeUI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IFCPlateTypeUI()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcPlateTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcPlateTypeEnum.CURTAIN_PANEL;
        }
    }
    public class IFCRailingTypeUI : IFCTypeUI
    {
        public IFCRailingTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcRailingTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcRailingTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// The list and its default both come from IfcReinforcingBarTypeEnum, with ANCHORING
    /// preselected.
    /// </summary>
    public class IFCReinforcingBarRoleUI : IFCTypeUI
    {
        public IFCReinforcingBarRoleUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcReinforcingBarTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcReinforcingBarTypeEnum.ANCHORING;
        }
    }
    /// <summary>
    /// NONE is a real member of IfcReinforcingBarSurfaceEnum and is selected by its value as a row.
    /// It is not an empty selection, which would read -1.
    /// </summary>
    public class IFCReinforcingBarSurfaceUI : IFCTypeUI
    {
        public IFCReinforcingBarSurfaceUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcReinforcingBarSurfaceEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcReinforcingBarSurfaceEnum.NONE;
        }
    }
    /// <summary>
    /// Uses the implicit base constructor call. Its default is NOTDEFINED of IfcRoofTypeEnum.
    /// </summary>
    public class IFCRoofTypeUI : IFCTypeUI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IFCRoofTypeUI()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcRoofTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcRoofTypeEnum.NOTDEFINED;
        }
    }
    public class IFCSanitaryTerminalTypeUI : IFCTypeUI
    {
        public IFCSanitaryTerminalTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcSanitaryTerminalTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcSanitaryTerminalTypeEnum.USERDEFINED;
        }
    }
    public class IFCSensorTypeUI : IFCTypeUI
    {
        public IFCSensorTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcSensorTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcSensorTypeEnum.USERDEFINED;
        }
    }
    public class IFCShadingDeviceTypeUI : IFCTypeUI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IFCShadingDeviceTypeUI()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcShadingDeviceTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcShadingDeviceTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Starts on FLOOR in the slab type list.
    /// </summary>
    public class IFCSlabTypeUI : IFCTypeUI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IFCSlabTypeUI()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcSlabTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcSlabTypeEnum.FLOOR;
        }
    }
    /// <summary>
    /// Starts on INTERNAL in IfcSpaceTypeEnum.
    /// </summary>
    public class IFCSpaceTypeUI : IFCTypeUI
    {
        public IFCSpaceTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcSpaceTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcSpaceTypeEnum.INTERNAL;
        }
    }
    public class IFCStackTerminalTypeUI : IFCTypeUI
    {
        public IFCStackTerminalTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcStackTerminalTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcStackTerminalTypeEnum.USERDEFINED;
        }
    }
    public class IFCStairFlightTypeUI : IFCTypeUI
    {
        public IFCStairFlightTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcStairFlightTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcStairFlightTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Starts on HALF_WINDING_STAIR in the stair type list.
    /// </summary>
    public class IFCStairTypeUI : IFCTypeUI
    {
        public IFCStairTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcStairTypeEnum));
            // HALF_WINDING_STAIR is selected by its underlying value, which must equal its list position.
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcStairTypeEnum.HALF_WINDING_STAIR;
        }
    }
    /// <summary>
    /// Starts on NEW in IfcStatusEnum.
    /// </summary>
    public class IFCStatusUI : IFCTypeUI
    {
        public IFCStatusUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcStatusEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcStatusEnum.NEW;
        }
    }
    public class IFCTendonTypeUI : IFCTypeUI
    {
        public IFCTendonTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcTendonTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcTendonTypeEnum.NOTDEFINED;
        }
    }
    public class IFCTransportElementTypeUI : IFCTypeUI
    {
        public IFCTransportElementTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcTransportElementTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcTransportElementTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Starts on STANDARD, again using the implicit base constructor call.
    /// </summary>
    public class IFCWallTypeUI : IFCTypeUI
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IFCWallTypeUI()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcWallTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcWallTypeEnum.STANDARD;
        }
    }
    public class IFCWasteTerminalTypeUI : IFCTypeUI
    {
        public IFCWasteTerminalTypeUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcWasteTerminalTypeEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcWasteTerminalTypeEnum.USERDEFINED;
        }
    }
    /// <summary>
    /// Starts on OTHEROPERATION for window panel operation.
    /// </summary>
    public class IFCWindowPanelOperationUI : IFCTypeUI
    {
        public IFCWindowPanelOperationUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcWindowPanelOperationEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcWindowPanelOperationEnum.OTHEROPERATION;
        }
    }
    /// <summary>
    /// Starts on LEFT for window panel position.
    /// </summary>
    public class IFCWindowPanelPositionUI : IFCTypeUI
    {
        public IFCWindowPanelPositionUI()
            : base()
        {
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.IFC.IfcWindowPanelPositionEnum));
            listBox1.SelectedIndex = (int)DALSALIO.IFC.IfcWindowPanelPositionEnum.LEFT;
        }
    }
    /// <summary>
    /// Shares every alias of the base control, so getIndex and its aliases return a row in the
    /// DALSALIO.Units.Length list here.
    /// </summary>
    public class GGLengthUnitUI : IFCTypeUI
    {
        /// <summary>
        /// Row 0 is in range whenever the enum has at least one member, so no member cast is needed
        /// for the default.
        /// </summary>
        public GGLengthUnitUI()
            : base()
        {
            // This control lists DALSALIO.Units.Length values rather than an IFC enum.
            listBox1.DataSource = Enum.GetValues(typeof(DALSALIO.Units.Length));
            // Position 0 is the first value in Enum.GetValues order, which sorts by underlying
            // value, not by declaration order.
            listBox1.SelectedIndex = 0;
        }
    }

}
