/*
 * Wraps IFC enumeration values and a few IFC parameter objects as Grasshopper data types so they
 * can pass between components. Each enum wrapper derives from GH_IFCEnum<T> and adds only two
 * constructors: a parameterless one that fixes the default member, and one that stores a given
 * member; all other behaviour comes from the base class. GH_IFCRailingType and
 * GH_IFCParametricValueSelect likewise only forward constructors to GH_IFCTypeProduct and
 * GH_IFCGEntity. The structural member and load case wrappers derive from GH_Goo<T> directly and
 * override its members themselves: they accept no casts, always report valid, and their Read and
 * Write store nothing. LoadCaseParams is the record of strings and a gravity vector that the load
 * case wrapper carries.
 */
using System;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using DALSALIO;
using DALSALIO.IFC;
using System.Drawing.Imaging;
using Rhino.Geometry.Collections;
using Grasshopper.Kernel.Special;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// IFCBUILDINGELEMENTPROXYTYPE
    /// </summary>
    public class GH_IFCBuildingElementProxyType :
        GH_IFCEnum<IfcBuildingElementProxyTypeEnum>
    {
        /// <summary>
        /// The parameterless form is what a fresh wrapper holds when no member is given; here it
        /// starts at NOTDEFINED, as most enum wrappers in this file do.
        /// </summary>
        public GH_IFCBuildingElementProxyType()
            : base(IfcBuildingElementProxyTypeEnum.NOTDEFINED)
        {
        }
        /// <summary>
        /// Stores the given member unchanged; this constructor performs no range check of its own.
        /// </summary>
        public GH_IFCBuildingElementProxyType(IfcBuildingElementProxyTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCCARDINALPOINTREFERENCE
    /// </summary>
    public class GH_IFCCardinalPointReference :
        GH_IFCEnum<IfcCardinalPointReference>
    {
        /// <summary>
        /// Defaults to MID instead of NOTDEFINED, so a fresh wrapper names a concrete cardinal
        /// point.
        /// </summary>
        public GH_IFCCardinalPointReference()
            : base(IfcCardinalPointReference.MID)
        {
        }
        public GH_IFCCardinalPointReference(IfcCardinalPointReference v)
            : base(v)
        {
        }
    }

    

    /// <summary>
    /// IFCCOLUMNTYPEENUM
    /// </summary>
    public class GH_IFCColumnTypeEnum :
        GH_IFCEnum<IfcColumnTypeEnum>
    {
        /// <summary>
        /// One of the few wrappers here whose default is a concrete member, COLUMN, rather than
        /// NOTDEFINED.
        /// </summary>
        public GH_IFCColumnTypeEnum()
            : base(IfcColumnTypeEnum.COLUMN)
        {
        }
        public GH_IFCColumnTypeEnum(IfcColumnTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCCONTROLLERTYPE
    /// </summary>
    public class GH_IFCControllerType :
        GH_IFCEnum<IfcControllerTypeEnum>
    {
        /// <summary>
        /// A fresh controller type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCControllerType()
            : base(IfcControllerTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCControllerType(IfcControllerTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCCOVERINGTYPE
    /// </summary>
    public class GH_IFCCoveringType :
        GH_IFCEnum<IfcCoveringTypeEnum>
    {
        /// <summary>
        /// A fresh covering type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCCoveringType()
            : base(IfcCoveringTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCCoveringType(IfcCoveringTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCDISTRIBUTIONSYSTEM
    /// </summary>
    public class GH_IFCDistributionSystemEnum :
        GH_IFCEnum<IfcDistributionSystemEnum>
    {
        /// <summary>
        /// A fresh distribution system wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCDistributionSystemEnum()
            : base(IfcDistributionSystemEnum.NOTDEFINED)
        {
        }
        public GH_IFCDistributionSystemEnum(IfcDistributionSystemEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCDOORTYPE
    /// </summary>
    public class GH_IFCDoorTypeEnum :
        GH_IFCEnum<IfcDoorTypeEnum>
    {
        /// <summary>
        /// Defaults to DOOR rather than NOTDEFINED, so an unset door type still carries a concrete
        /// member.
        /// </summary>
        public GH_IFCDoorTypeEnum()
            : base(IfcDoorTypeEnum.DOOR)
        {
        }
        public GH_IFCDoorTypeEnum(IfcDoorTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCDOORTYPEOPERATION
    /// </summary>
    public class GH_IFCDoorTypeOperation :
        GH_IFCEnum<IfcDoorTypeOperationEnum>
    {
        /// <summary>
        /// Door operation starts at NOTDEFINED until a member is supplied through the other
        /// constructor.
        /// </summary>
        public GH_IFCDoorTypeOperation()
            : base(IfcDoorTypeOperationEnum.NOTDEFINED)
        {
        }
        public GH_IFCDoorTypeOperation(IfcDoorTypeOperationEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IfcDuctFittingTypeEnum
    /// </summary>
    public class GH_IFCDuctFittingType :
        GH_IFCEnum<IfcDuctFittingTypeEnum>
    {
        /// <summary>
        /// A fresh duct fitting wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCDuctFittingType()
            : base(IfcDuctFittingTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCDuctFittingType(IfcDuctFittingTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCDUCTSEGMENTTYPE
    /// </summary>
    public class GH_IFCDuctSegmentTypeEnum :
        GH_IFCEnum<IfcDuctSegmentTypeEnum>
    {
        /// <summary>
        /// A fresh duct segment wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCDuctSegmentTypeEnum()
            : base(IfcDuctSegmentTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCDuctSegmentTypeEnum(IfcDuctSegmentTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCELECTRICAPPLIANCETYPE
    /// </summary>
    public class GH_IFCElectricApplianceType :
        GH_IFCEnum<IfcElectricApplianceTypeEnum>
    {
        /// <summary>
        /// A fresh electric appliance wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCElectricApplianceType()
            : base(IfcElectricApplianceTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCElectricApplianceType(IfcElectricApplianceTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCELECTRICHEATERTYPE
    /// </summary>
    public class GH_IFCElectricHeaterType :
        GH_IFCEnum<IfcElectricHeaterTypeEnum>
    {
        /// <summary>
        /// A fresh electric heater wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCElectricHeaterType()
            : base(IfcElectricHeaterTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCElectricHeaterType(IfcElectricHeaterTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCELEMENTCOMPOSITION
    /// </summary>
    public class GH_IFCElementCompositionEnum :
        GH_IFCEnum<IfcElementCompositionEnum>
    {
        /// <summary>
        /// Defaults to ELEMENT, a concrete composition member, not NOTDEFINED.
        /// </summary>
        public GH_IFCElementCompositionEnum()
            : base(IfcElementCompositionEnum.ELEMENT)
        {
        }
        public GH_IFCElementCompositionEnum(IfcElementCompositionEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCFIRESUPPRESSIONTERMINALTYPE
    /// </summary>
    public class GH_IFCFireSuppressionTerminalType :
        GH_IFCEnum<IfcFireSuppressionTerminalTypeEnum>
    {
        /// <summary>
        /// A fresh fire suppression terminal wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCFireSuppressionTerminalType()
            : base(IfcFireSuppressionTerminalTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCFireSuppressionTerminalType(IfcFireSuppressionTerminalTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCFLOWINSTRUMENTTYPE
    /// </summary>
    public class GH_IFCFlowInstrumentType :
        GH_IFCEnum<IfcFlowInstrumentTypeEnum>
    {
        /// <summary>
        /// A fresh flow instrument wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCFlowInstrumentType()
            : base(IfcFlowInstrumentTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCFlowInstrumentType(IfcFlowInstrumentTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCFOOTINGTYPE
    /// </summary>
    public class GH_IFCFootingType :
        GH_IFCEnum<IfcFootingTypeEnum>
    {
        /// <summary>
        /// A fresh footing type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCFootingType()
            : base(IfcFootingTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCFootingType(IfcFootingTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCFURNITURETYPE
    /// </summary>
    public class GH_IFCFurnitureType :
        GH_IFCEnum<IfcFurnitureTypeEnum>
    {
        /// <summary>
        /// A fresh furniture type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCFurnitureType()
            : base(IfcFurnitureTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCFurnitureType(IfcFurnitureTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCGASTERMINALTYPE
    /// </summary>
    public class GH_IFCGasTerminalType :
        GH_IFCEnum<IfcGasTerminalTypeEnum>
    {
        /// <summary>
        /// A fresh gas terminal wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCGasTerminalType()
            : base(IfcGasTerminalTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCGasTerminalType(IfcGasTerminalTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCGEOGRAPHICELEMENTTYPE
    /// </summary>
    public class GH_IFCGeographicElementType :
        GH_IFCEnum<IfcGeographicElementTypeEnum>
    {
        /// <summary>
        /// A fresh geographic element wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCGeographicElementType()
            : base(IfcGeographicElementTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCGeographicElementType(IfcGeographicElementTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCGEOMETRICPROJECTION
    /// </summary>
    public class GH_IFCGeometricProjection :
        GH_IFCEnum<IfcGeometricProjectionEnum>
    {
        /// <summary>
        /// Defaults to MODEL_VIEW, so a projection wrapper created without a value already names a
        /// concrete projection.
        /// </summary>
        public GH_IFCGeometricProjection()
            : base(IfcGeometricProjectionEnum.MODEL_VIEW)
        {
        }
        public GH_IFCGeometricProjection(IfcGeometricProjectionEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IfcInternalOrExternalEnum
    /// </summary>
    public class GH_IFCInternalOrExternalEnum :
        GH_IFCEnum<IfcInternalOrExternalEnum>
    {
        /// <summary>
        /// Starts at NOTDEFINED rather than choosing internal or external.
        /// </summary>
        public GH_IFCInternalOrExternalEnum()
            : base(IfcInternalOrExternalEnum.NOTDEFINED)
        {
        }
        public GH_IFCInternalOrExternalEnum(IfcInternalOrExternalEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCLAMPTYPE
    /// </summary>
    public class GH_IFCLampType :
        GH_IFCEnum<IfcLampTypeEnum>
    {
        /// <summary>
        /// A fresh lamp type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCLampType()
            : base(IfcLampTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCLampType(IfcLampTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCLIGHTFIXTURETYPE
    /// </summary>
    public class GH_IFCLightFixtureType :
        GH_IFCEnum<IfcLightFixtureTypeEnum>
    {
        /// <summary>
        /// A fresh light fixture wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCLightFixtureType()
            : base(IfcLightFixtureTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCLightFixtureType(IfcLightFixtureTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCLOGICAL
    /// </summary>
    public class GH_IFCLogical :
        GH_IFCEnum<IfcLogicalEnum>
    {
        /// <summary>
        /// The logical wrapper starts at UNKNOWN; it is the only wrapper in this file with that
        /// default.
        /// </summary>
        public GH_IFCLogical()
            : base(IfcLogicalEnum.UNKNOWN)
        {
        }
        public GH_IFCLogical(IfcLogicalEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IfcMechanicalFastenerTypeEnum
    /// </summary>
    public class GH_IFCMechanicalFastenerTypeEnum :
        GH_IFCEnum<IfcMechanicalFastenerTypeEnum>
    {
        /// <summary>
        /// A fresh mechanical fastener wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCMechanicalFastenerTypeEnum()
            : base(IfcMechanicalFastenerTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCMechanicalFastenerTypeEnum(IfcMechanicalFastenerTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCMEMBERTYPE
    /// </summary>
    public class GH_IFCMemberTypeEnum :
        GH_IFCEnum<IfcMemberTypeEnum>
    {
        /// <summary>
        /// A fresh member type wrapper starts at NOTDEFINED, unlike the column wrapper, which
        /// defaults to COLUMN.
        /// </summary>
        public GH_IFCMemberTypeEnum()
            : base(IfcMemberTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCMemberTypeEnum(IfcMemberTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCOUTLETTYPE
    /// </summary>
    public class GH_IFCOutletType :
        GH_IFCEnum<IfcOutletTypeEnum>
    {
        /// <summary>
        /// A fresh outlet type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCOutletType()
            : base(IfcOutletTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCOutletType(IfcOutletTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCPILETYPE
    /// </summary>
    public class GH_IFCPileTypeEnum :
        GH_IFCEnum<IfcPileTypeEnum>
    {
        /// <summary>
        /// A fresh pile type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCPileTypeEnum()
            : base(IfcPileTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCPileTypeEnum(IfcPileTypeEnum v)
            : base(v)
        {
        }
    }


    /// <summary>
    /// IFCPILECONSTRUCTION
    /// </summary>
    public class GH_IFCPileConstruction :
        GH_IFCEnum<IfcPileConstructionEnum>
    {
        /// <summary>
        /// Pile construction starts at NOTDEFINED, independent of the pile type wrapper.
        /// </summary>
        public GH_IFCPileConstruction()
            : base(IfcPileConstructionEnum.NOTDEFINED)
        {
        }
        public GH_IFCPileConstruction(IfcPileConstructionEnum v)
            : base(v)
        {
        }
    }


    /// <summary>
    /// IFCPIPEFITTINGTYPE
    /// </summary>
    public class GH_IFCPipeFittingTypeEnum :
        GH_IFCEnum<IfcPipeFittingTypeEnum>
    {
        /// <summary>
        /// A fresh pipe fitting wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCPipeFittingTypeEnum()
            : base(IfcPipeFittingTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCPipeFittingTypeEnum(IfcPipeFittingTypeEnum v)
            : base(v)
        {
        }
    }


    /// <summary>
    /// IFCPIPESEGMENTTYPE
    /// </summary>
    public class GH_IFCPipeSegmentTypeEnum :
        GH_IFCEnum<IfcPipeSegmentTypeEnum>
    {
        /// <summary>
        /// A fresh pipe segment wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCPipeSegmentTypeEnum()
            : base(IfcPipeSegmentTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCPipeSegmentTypeEnum(IfcPipeSegmentTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCPLATETYPE
    /// </summary>
    public class GH_IFCPlateTypeEnum :
        GH_IFCEnum<IfcPlateTypeEnum>
    {
        /// <summary>
        /// Defaults to SHEET, a concrete plate member rather than NOTDEFINED.
        /// </summary>
        public GH_IFCPlateTypeEnum()
            : base(IfcPlateTypeEnum.SHEET)
        {
        }
        public GH_IFCPlateTypeEnum(IfcPlateTypeEnum v)
            : base(v)
        {
        }
    }


    /// <summary>
    /// Wraps an IFC railing type object rather than an enum member, adding only constructors;
    /// everything else comes from GH_IFCTypeProduct. The constructors are internal, so only this
    /// assembly can create instances.
    /// </summary>
    public class GH_IFCRailingType : GH_IFCTypeProduct
    {

        /// <summary>
        /// Builds the wrapper through the base parameterless constructor, leaving Value as the base
        /// sets it.
        /// </summary>
        internal GH_IFCRailingType()
            : base()
        { }
        /// <summary>
        /// Hands the railing type object to the base to hold as Value.
        /// </summary>
        internal GH_IFCRailingType(IfcRailingType a)
            : base(a)
        { }
        /// <summary>
        /// Copy constructor: casts the source's Value back to IfcRailingType and rewraps it; the
        /// cast throws InvalidCastException if that Value holds an object of another type.
        /// </summary>
        internal GH_IFCRailingType(GH_IFCRailingType a)
            : this((IfcRailingType)a.Value)
        { }
    }



    /// <summary>
    /// IFCRAILINGTYPE
    /// </summary>
    public class GH_IFCRailingTypeEnum :
        GH_IFCEnum<IfcRailingTypeEnum>
    {
        /// <summary>
        /// The railing enum wrapper, unlike GH_IFCRailingType above, holds only a member, starting
        /// at NOTDEFINED.
        /// </summary>
        public GH_IFCRailingTypeEnum()
            : base(IfcRailingTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCRailingTypeEnum(IfcRailingTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCREINFORCINGBARROLE
    /// </summary>
    public class GH_IFCReinforcingBarRole :
        GH_IFCEnum<IfcReinforcingBarTypeEnum>
    {
        /// <summary>
        /// This wrapper carries IfcReinforcingBarTypeEnum and defaults to MAIN, not NOTDEFINED.
        /// </summary>
        public GH_IFCReinforcingBarRole()
            : base(IfcReinforcingBarTypeEnum.MAIN)
        {
        }
        public GH_IFCReinforcingBarRole(IfcReinforcingBarTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCREINFORCINGBARSURFACE
    /// </summary>
    public class GH_IFCReinforcingBarSurface :
        GH_IFCEnum<IfcReinforcingBarSurfaceEnum>
    {
        /// <summary>
        /// Defaults to TEXTURED, a concrete bar surface member.
        /// </summary>
        public GH_IFCReinforcingBarSurface()
            : base(IfcReinforcingBarSurfaceEnum.TEXTURED)
        {
        }
        public GH_IFCReinforcingBarSurface(IfcReinforcingBarSurfaceEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCROOFTYPEENUM
    /// </summary>
    public class GH_IFCRoofTypeEnum :
        GH_IFCEnum<IfcRoofTypeEnum>
    {
        /// <summary>
        /// A fresh roof type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCRoofTypeEnum()
            : base(IfcRoofTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCRoofTypeEnum(IfcRoofTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCSANITARYTERMINALTYPE
    /// </summary>
    public class GH_IFCSanitaryTerminalType :
        GH_IFCEnum<IfcSanitaryTerminalTypeEnum>
    {
        /// <summary>
        /// A fresh sanitary terminal wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCSanitaryTerminalType()
            : base(IfcSanitaryTerminalTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCSanitaryTerminalType(IfcSanitaryTerminalTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCSENSORTYPE
    /// </summary>
    public class GH_IFCSensorType :
        GH_IFCEnum<IfcSensorTypeEnum>
    {
        /// <summary>
        /// A fresh sensor type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCSensorType()
            : base(IfcSensorTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCSensorType(IfcSensorTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCSHADINGDEVICETYPE
    /// </summary>
    public class GH_IFCShadingDeviceType :
        GH_IFCEnum<IfcShadingDeviceTypeEnum>
    {
        /// <summary>
        /// A fresh shading device wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCShadingDeviceType()
            : base(IfcShadingDeviceTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCShadingDeviceType(IfcShadingDeviceTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCSLABTYPE
    /// </summary>
    public class GH_IFCSlabTypeEnum :
        GH_IFCEnum<IfcSlabTypeEnum>
    {
        /// <summary>
        /// Defaults to FLOOR rather than NOTDEFINED, so an unset slab type is a concrete member.
        /// </summary>
        public GH_IFCSlabTypeEnum()
            : base(IfcSlabTypeEnum.FLOOR)
        {
        }
        public GH_IFCSlabTypeEnum(IfcSlabTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCSPACETYPE
    /// </summary>
    public class GH_IFCSpaceTypeEnum :
        GH_IFCEnum<IfcSpaceTypeEnum>
    {
        /// <summary>
        /// A fresh space type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCSpaceTypeEnum()
            : base(IfcSpaceTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCSpaceTypeEnum(IfcSpaceTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IfcStackTerminalType
    /// </summary>
    public class GH_IFCStackTerminalType :
        GH_IFCEnum<IfcStackTerminalTypeEnum>
    {
        /// <summary>
        /// A fresh stack terminal wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCStackTerminalType()
            : base(IfcStackTerminalTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCStackTerminalType(IfcStackTerminalTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCSTAIRFLIGHTTYPE
    /// </summary>
    public class GH_IFCStairFlightType :
        GH_IFCEnum<IfcStairFlightTypeEnum>
    {
        /// <summary>
        /// Stair flight starts at NOTDEFINED, separately from the stair type wrapper below.
        /// </summary>
        public GH_IFCStairFlightType()
            : base(IfcStairFlightTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCStairFlightType(IfcStairFlightTypeEnum v)
            : base(v)
        {
        }
    }


    /// <summary>
    /// IFCSTAIRTYPE
    /// </summary>
    public class GH_IFCStairType :
        GH_IFCEnum<IfcStairTypeEnum>
    {
        /// <summary>
        /// A fresh stair type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCStairType()
            : base(IfcStairTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCStairType(IfcStairTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCSTATUSENUM
    /// </summary>
    public class GH_IFCStatusEnum :
        GH_IFCEnum<IfcStatusEnum>
    {
        /// <summary>
        /// Status starts at NOTKNOWN; this enum's default has that name rather than NOTDEFINED.
        /// </summary>
        public GH_IFCStatusEnum()
            : base(IfcStatusEnum.NOTKNOWN)
        {
        }
        public GH_IFCStatusEnum(IfcStatusEnum v)
            : base(v)
        {
        }
    }

    /// <summary>
    /// IFCSTRUCTURALCURVETYPEENUM
    /// </summary>
    public class GH_IfcStructuralCurveTypeEnum :
        GH_IFCEnum<IfcStructuralCurveTypeEnum>
    {
        /// <summary>
        /// A fresh structural curve type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IfcStructuralCurveTypeEnum()
            : base(IfcStructuralCurveTypeEnum.NOTDEFINED)
        {
        }
        public GH_IfcStructuralCurveTypeEnum(IfcStructuralCurveTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCSTRUCTURALSURFACETYPEENUM
    /// </summary>
    public class GH_IFCStructuralSurfaceTypeEnum :
        GH_IFCEnum<IfcStructuralSurfaceTypeEnum>
    {
        /// <summary>
        /// Defaults to SHELL, unlike the structural curve wrapper, which starts at NOTDEFINED.
        /// </summary>
        public GH_IFCStructuralSurfaceTypeEnum()
            : base(IfcStructuralSurfaceTypeEnum.SHELL)
        {
        }
        public GH_IFCStructuralSurfaceTypeEnum(IfcStructuralSurfaceTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IfcTendonTypeEnum
    /// </summary>
    public class GH_IFCTendonType :
        GH_IFCEnum<IfcTendonTypeEnum>
    {
        /// <summary>
        /// A fresh tendon type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCTendonType()
            : base(IfcTendonTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCTendonType(IfcTendonTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCTRANSPORTELEMENTTYPE
    /// </summary>
    public class GH_IFCTransportElementType :
        GH_IFCEnum<IfcTransportElementTypeEnum>
    {
        /// <summary>
        /// A fresh transport element wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCTransportElementType()
            : base(IfcTransportElementTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCTransportElementType(IfcTransportElementTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCWALLTYPE
    /// </summary>
    public class GH_IFCWallTypeEnum :
        GH_IFCEnum<IfcWallTypeEnum>
    {
        /// <summary>
        /// A fresh wall type wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCWallTypeEnum()
            : base(IfcWallTypeEnum.NOTDEFINED)
        {
        }
        public GH_IFCWallTypeEnum(IfcWallTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCWASTETERMINALTYPE
    /// </summary>
    public class GH_IFCWasteTerminalType :
        GH_IFCEnum<IfcWasteTerminalTypeEnum>
    {
        /// <summary>
        /// A fresh waste terminal wrapper starts at NOTDEFINED.
        /// </summary>
        public GH_IFCWasteTerminalType()
            : base(IfcWasteTerminalTypeEnum.NOTDEFINED)
        { }
        public GH_IFCWasteTerminalType(IfcWasteTerminalTypeEnum v)
            : base(v)
        { }
    }



    /// <summary>
    /// IfcWindowPanelOperationEnum
    /// </summary>
    public class GH_IFCWindowPanelOperation :
        GH_IFCEnum<IfcWindowPanelOperationEnum>
    {
        /// <summary>
        /// Defaults to FIXEDCASEMENT, so a panel created without a value already has a concrete
        /// operation.
        /// </summary>
        public GH_IFCWindowPanelOperation()
            : base(IfcWindowPanelOperationEnum.FIXEDCASEMENT)
        {
        }
        public GH_IFCWindowPanelOperation(IfcWindowPanelOperationEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IfcWindowPanelPositionEnum
    /// </summary>
    public class GH_IFCWindowPanelPosition :
        GH_IFCEnum<IfcWindowPanelPositionEnum>
    {
        /// <summary>
        /// Defaults to MIDDLE as the panel position.
        /// </summary>
        public GH_IFCWindowPanelPosition()
            : base(IfcWindowPanelPositionEnum.MIDDLE)
        {
        }
        public GH_IFCWindowPanelPosition(IfcWindowPanelPositionEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCWINDOWTYPE
    /// </summary>
    public class GH_IFCWindowTypeEnum :
        GH_IFCEnum<IfcWindowTypeEnum>
    {
        /// <summary>
        /// Defaults to WINDOW, matching the door wrapper's choice of DOOR.
        /// </summary>
        public GH_IFCWindowTypeEnum()
            : base(IfcWindowTypeEnum.WINDOW)
        {
        }
        public GH_IFCWindowTypeEnum(IfcWindowTypeEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCWINDOWTYPEPARTITIONING
    /// </summary>
    public class GH_IFCWindowTypePartitioning :
        GH_IFCEnum<IfcWindowTypePartitioningEnum>
    {
        /// <summary>
        /// Partitioning starts at NOTDEFINED, although the window type itself defaults to WINDOW.
        /// </summary>
        public GH_IFCWindowTypePartitioning()
            : base(IfcWindowTypePartitioningEnum.NOTDEFINED)
        {
        }
        public GH_IFCWindowTypePartitioning(IfcWindowTypePartitioningEnum v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IfcLengthMeasureEnum
    /// </summary>
    public class GH_GGLengthEnum :
        GH_IFCEnum<Units.Length>
    {
        /// <summary>
        /// Wraps the program's own Units.Length enum rather than an IFC enum, starting at m.
        /// </summary>
        public GH_GGLengthEnum()
            : base(Units.Length.m)
        {
        }
        public GH_GGLengthEnum(Units.Length v)
            : base(v)
        {
        }
    }



    /// <summary>
    /// IFCCURVEMEMBEREND
    /// </summary>
    public class GH_IFCCurveMembEndParams : GH_Goo<StructuralCurveMemberEndParams>
    {
        /// <summary>
        /// Starts from a newly constructed params object, so Value is set even when no data is
        /// supplied.
        /// </summary>
        internal GH_IFCCurveMembEndParams()
            : base(new StructuralCurveMemberEndParams())
        {
        }
        /// <summary>
        /// Used by Duplicate; hands the source's Value to the new wrapper without cloning it here,
        /// so whether the two share state depends on the StructuralCurveMemberEndParams type.
        /// </summary>
        internal GH_IFCCurveMembEndParams(GH_IFCCurveMembEndParams a)
            : base(a.Value)
        {
        }
        /// <summary>
        /// Wraps the given params object as Value.
        /// </summary>
        internal GH_IFCCurveMembEndParams(StructuralCurveMemberEndParams a)
            : base(a)
        {
        }

        /// <summary>
        /// Refuses every conversion, so no other object can be turned into this type through this
        /// method.
        /// </summary>
        public override bool CastFrom(object source)
        { return false; }

        /// <summary>
        /// Returns a new wrapper built by the copy constructor rather than this same instance.
        /// </summary>
        public override IGH_Goo Duplicate()
        {
            return new GH_IFCCurveMembEndParams(this);
        }

        /// <summary>
        /// Reports valid whatever Value holds, including a default-constructed one, so this wrapper
        /// is never flagged invalid on that basis.
        /// </summary>
        public override bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// Grasshopper shows this in messages about the data; it matches TypeName and ToString.
        /// </summary>
        public override string TypeDescription
        {
            get { return "IFCCURVEMEMBEREND"; }
        }

        /// <summary>
        /// Same text as TypeDescription, so the type name and description cannot be told apart.
        /// </summary>
        public override string TypeName
        {
            get { return "IFCCURVEMEMBEREND"; }
        }

        /// <summary>
        /// Reads nothing yet reports success; since Write stores nothing either, a reopened
        /// document keeps whatever the constructor put in Value, not the values that were in use
        /// before saving.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        { return true; }

        /// <summary>
        /// Writes no fields but returns true, so saving never fails on this type.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        { return true; }

        /// <summary>
        /// Prints a fixed label, so two wrappers with different contents look identical in a panel.
        /// </summary>
        public override string ToString()
        { return "IFCCURVEMEMBEREND"; }
    }



    /// <summary>
    /// IFCCURVEMEMBER
    /// </summary>
    public class GH_IFCCurveMembParams : GH_Goo<StructuralCurveMemberParams>
    {
        /// <summary>
        /// Fills Value with a new StructuralCurveMemberParams so a parameterless wrapper is never
        /// empty.
        /// </summary>
        internal GH_IFCCurveMembParams()
            : base(new StructuralCurveMemberParams())
        {
        }
        /// <summary>
        /// Copy constructor used by Duplicate; passes the source's Value on without cloning it
        /// here.
        /// </summary>
        internal GH_IFCCurveMembParams(GH_IFCCurveMembParams a)
            : base(a.Value)
        {
        }
        internal GH_IFCCurveMembParams(StructuralCurveMemberParams a)
            : base(a)
        {
        }

        /// <summary>
        /// Every cast into this type fails here.
        /// </summary>
        public override bool CastFrom(object source)
        { return false; }

        /// <summary>
        /// Duplicates through the copy constructor.
        /// </summary>
        public override IGH_Goo Duplicate()
        {
            return new GH_IFCCurveMembParams(this);
        }

        /// <summary>
        /// Always valid, regardless of Value's contents.
        /// </summary>
        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeDescription
        {
            get { return "IFCCURVEMEMBER"; }
        }

        public override string TypeName
        {
            get { return "IFCCURVEMEMBER"; }
        }

        /// <summary>
        /// No data is read, and success is reported; the member parameters are not kept across a
        /// save and reload.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        { return true; }

        /// <summary>
        /// Writes nothing; paired with Read, the saved document holds none of Value.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        { return true; }

        /// <summary>
        /// Same fixed text as TypeName and TypeDescription.
        /// </summary>
        public override string ToString()
        { return "IFCCURVEMEMBER"; }
    }



    /// <summary>
    /// IFCSURFACEMEMBER
    /// </summary>
    public class GH_IFCSurfaceMembParams : GH_Goo<StructuralSurfaceMemberParams>
    {
        /// <summary>
        /// Fills Value with a new StructuralSurfaceMemberParams, so Value is set from the start.
        /// </summary>
        internal GH_IFCSurfaceMembParams()
            : base(new StructuralSurfaceMemberParams())
        {
        }
        /// <summary>
        /// Copy constructor used by Duplicate, passing the source's Value on without cloning it
        /// here.
        /// </summary>
        internal GH_IFCSurfaceMembParams(GH_IFCSurfaceMembParams a)
            : base(a.Value)
        {
        }
        internal GH_IFCSurfaceMembParams(StructuralSurfaceMemberParams a)
            : base(a)
        {
        }

        /// <summary>
        /// No object of another type is accepted as a source.
        /// </summary>
        public override bool CastFrom(object source)
        { return false; }

        public override IGH_Goo Duplicate()
        {
            return new GH_IFCSurfaceMembParams(this);
        }

        /// <summary>
        /// Validity does not depend on Value.
        /// </summary>
        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeDescription
        {
            get { return "IFCSURFACEMEMBER"; }
        }

        public override string TypeName
        {
            get { return "IFCSURFACEMEMBER"; }
        }

        /// <summary>
        /// Returns true without reading, so loading never restores surface member data.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        { return true; }

        /// <summary>
        /// Stores nothing, so any settings in Value are lost when the document is saved.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        { return true; }

        public override string ToString()
        { return "IFCSURFACEMEMBER"; }
    }

    /// <summary>
    /// Plain holder for one load case's text fields and gravity vector; four strings and the vector
    /// are set only by the five-argument constructor, while IFCGuid has no constructor argument.
    /// </summary>
    public class LoadCaseParams
    {
        /// <summary>
        /// Every string starts empty rather than null, so the parameterless constructor gives
        /// usable empty values.
        /// </summary>
        internal string objectType ="";
        internal string description ="";
        internal string ownerHistoryIId = "";
        internal string ownerHistoryGuid = "";
        /// <summary>
        /// Zero vector unless the five-argument constructor supplies another.
        /// </summary>
        internal Vector3d gravity = new Vector3d(0,0,0);
        // Name input, Description input, owner history id and Guid inputs in turn; the load case's
        // own Guid when no Params are given.
        internal string ObjectType { get { return objectType; } }
        internal string Description { get { return description; } }
        /// <summary>
        /// Neither constructor sets this field, so it stays empty until code assigns it directly.
        /// </summary>
        internal string IFCGuid = "";
        internal string OwnerHistoryIId { get { return ownerHistoryIId; } }
        internal string OwnerHistoryGuid { get { return ownerHistoryGuid; } }

        /// <summary>
        /// Leaves every field at its initializer: empty strings and the zero vector.
        /// </summary>
        internal LoadCaseParams()
        {
        }

        /// <summary>
        /// Arguments map by position: a to objectType, b to description, c to ownerHistoryIId, d to
        /// ownerHistoryGuid, e to gravity; IFCGuid is untouched. Strings are stored as given, so a
        /// null argument replaces the empty default with null.
        /// </summary>
        internal LoadCaseParams(string a, string b, string c, string d, Vector3d e)
        {
            this.objectType = a;
            this.description = b;
            this.ownerHistoryIId = c;
            this.ownerHistoryGuid = d;
            this.gravity = e;
        }
    }

    /// <summary>
    /// IFCLOADCASE
    /// </summary>
    public class GH_IFCLoadCaseParams : GH_Goo<LoadCaseParams>
    {
        /// <summary>
        /// Starts with an empty LoadCaseParams, so every string reads as empty and gravity is zero.
        /// </summary>
        internal GH_IFCLoadCaseParams()
            : base(new LoadCaseParams())
        {
        }
        /// <summary>
        /// Copy constructor used by Duplicate; the new wrapper receives the source's LoadCaseParams
        /// reference, which is a class, so both wrappers share one object.
        /// </summary>
        internal GH_IFCLoadCaseParams(GH_IFCLoadCaseParams a)
            : base(a.Value)
        {
        }
        /// <summary>
        /// Wraps an existing LoadCaseParams, typically one built with the five-argument
        /// constructor.
        /// </summary>
        internal GH_IFCLoadCaseParams(LoadCaseParams a)
            : base(a)
        {
        }

        /// <summary>
        /// Conversion from any other object fails, so load cases enter only as wrappers of this
        /// type.
        /// </summary>
        public override bool CastFrom(object source)
        { return false; }

        /// <summary>
        /// Because the copy constructor does not clone, changing a field through the duplicate's
        /// Value also changes it in the original.
        /// </summary>
        public override IGH_Goo Duplicate()
        {
            return new GH_IFCLoadCaseParams(this);
        }

        /// <summary>
        /// Always valid, even when every string is empty and gravity is zero.
        /// </summary>
        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeDescription
        {
            get { return "IFCLOADCASE"; }
        }

        public override string TypeName
        {
            get { return "IFCLOADCASE"; }
        }

        /// <summary>
        /// Nothing is read back; after loading, the wrapper holds only what its constructor set.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        { return true; }

        /// <summary>
        /// Writes none of the load case fields, so names, description, owner history and gravity
        /// are not saved with the document.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        { return true; }

        /// <summary>
        /// Fixed label; the load case's own fields never appear in its text form.
        /// </summary>
        public override string ToString()
        { return "IFCLOADCASE"; }
    }



    /// <summary>
    /// Wraps a ParametricValueSelect through GH_IFCGEntity, adding only internal constructors.
    /// </summary>
    public class GH_IFCParametricValueSelect : GH_IFCGEntity
    {
        internal GH_IFCParametricValueSelect()
            : base()
        { }
        /// <summary>
        /// Copy constructor that passes the source's Value straight to the base with no cast,
        /// unlike GH_IFCRailingType, which casts first.
        /// </summary>
        internal GH_IFCParametricValueSelect(GH_IFCParametricValueSelect a)
            : base(a.Value)
        { }
        /// <summary>
        /// Wraps the given select value through the base constructor.
        /// </summary>
        internal GH_IFCParametricValueSelect(ParametricValueSelect a)
            : base(a)
        { }
    }


}
