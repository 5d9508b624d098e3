/*
 * Declares the fixed value sets used to type IFC elements, resources and settings, one C# enum per
 * IFC enumeration, named as in the IFC schema. No member has an explicit value, so each member's
 * number is its position from 0, and default(T) is the first member, not NOTDEFINED. Enums
 * declared without an access modifier are internal and cannot appear in public members of public
 * types. Most lists end with USERDEFINED then NOTDEFINED, but several differ, so handle fallback
 * members by name rather than by position.
 */
namespace DALSALIO.IFC
{
    /// <summary>
    /// Numbers follow declaration order, COMPUTER = 0 up to NOTDEFINED = 25, so inserting or
    /// reordering members shifts every stored or cast integer after that point. An unset field of
    /// this type reads as COMPUTER.
    /// </summary>
    public enum IfcElectricApplianceTypeEnum
    {
        COMPUTER,
        DIRECTWATERHEATER,
        DISHWASHER,
        ELECTRICCOOKER,
        ELECTRICHEATER,
        FACSIMILE,
        FREESTANDINGFAN,
        FREEZER,
        FRIDGE_FREEZER,
        HANDDRYER,
        INDIRECTWATERHEATER,
        MICROWAVE,
        PHOTOCOPIER,
        PRINTER,
        REFRIGERATOR,
        RADIANTHEATER,
        SCANNER,
        TELEPHONE,
        TUMBLEDRYER,
        TV,
        VENDINGMACHINE,
        WASHINGMACHINE,
        WATERHEATER,
        WATERCOOLER,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// There are only three members: ALTERNATING = 0, DIRECT = 1 and NOTDEFINED = 2. With no
    /// USERDEFINED member there is no slot for any other kind of current.
    /// </summary>
    public enum IfcElectricCurrentEnum
    {
        ALTERNATING,
        DIRECT,
        NOTDEFINED
    }

    /// <summary>
    /// Shares names with IfcElectricDistributionPointFunctionEnum but not positions: CONSUMERUNIT
    /// is 0 here and 1 there. Casting the integer 1 (DISTRIBUTIONBOARD here) into that enum yields
    /// CONSUMERUNIT, so convert by name, for example through ToString and Enum.Parse.
    /// </summary>
    public enum IfcElectricDistributionBoardTypeEnum
    {
        CONSUMERUNIT,
        DISTRIBUTIONBOARD,
        MOTORCONTROLCENTRE,
        SWITCHBOARD,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Every member of IfcElectricDistributionBoardTypeEnum also appears here, so a by-name
    /// conversion from that enum always finds a match. The reverse has no match for ALARMPANEL,
    /// CONTROLPANEL, GASDETECTORPANEL, INDICATORPANEL and MIMICPANEL.
    /// </summary>
    public enum IfcElectricDistributionPointFunctionEnum
    {
        ALARMPANEL,
        CONSUMERUNIT,
        CONTROLPANEL,
        DISTRIBUTIONBOARD,
        GASDETECTORPANEL,
        INDICATORPANEL,
        MIMICPANEL,
        MOTORCONTROLCENTRE,
        SWITCHBOARD,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcElectricFlowStorageDeviceTypeEnum
    {
        BATTERY,
        CAPACITORBANK,
        HARMONICFILTER,
        INDUCTORBANK,
        UPS,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Holds only USERDEFINED = 0 and NOTDEFINED = 1, so a field of this type defaults to
    /// USERDEFINED. IfcJunctionBoxTypeEnum, IfcProjectionElementTypeEnum and
    /// IfcReinforcingMeshTypeEnum have the same two members.
    /// </summary>
    public enum IfcElectricGeneratorTypeEnum
    {
        USERDEFINED,
        NOTDEFINED
    }
    public enum IfcElectricHeaterTypeEnum
    {
        ELECTRICPOINTHEATER,
        ELECTRICCABLEHEATER,
        ELECTRICMATHEATER,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcElectricMotorTypeEnum
    {
        DC,
        INDUCTION,
        POLYPHASE,
        RELUCTANCESYNCHRONOUS,
        SYNCHRONOUS,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcElectricTimeControlTypeEnum
    {
        TIMECLOCK,
        TIMEDELAY,
        RELAY,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcElementAssemblyTypeEnum
    {
        ACCESSORY_ASSEMBLY,
        ARCH,
        BEAM_GRID,
        BRACED_FRAME,
        GIRDER,
        REINFORCEMENT_UNIT,
        RIGID_FRAME,
        SLAB_FIELD,
        TRUSS,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// NA takes the place of NOTDEFINED and there is no USERDEFINED, so generic code looking for a
    /// member named NOTDEFINED finds none here. The default value is COMPLEX.
    /// </summary>
    public enum IfcElementCompositionEnum
    {
        COMPLEX,
        ELEMENT,
        PARTIAL,
        NA
    }

    /// <summary>
    /// Internal because no access modifier is given, so public types may not expose this enum in
    /// their public members.
    /// </summary>
    enum IfcEnergySequenceEnum
    {
        PRIMARY,
        SECONDARY,
        TERTIARY,
        AUXILIARY,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcEngineTypeEnum
    {
        EXTERNALCOMBUSTION,
        INTERNALCOMBUSTION,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcEnvironmentalImpactCategoryEnum
    {
        COMBINEDVALUE,
        DISPOSAL,
        EXTRACTION,
        INSTALLATION,
        MANUFACTURE,
        TRANSPORTATION,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcEvaporativeCoolerTypeEnum
    {
        DIRECTEVAPORATIVERANDOMMEDIAAIRCOOLER,
        DIRECTEVAPORATIVERIGIDMEDIAAIRCOOLER,
        DIRECTEVAPORATIVESLINGERSPACKAGEDAIRCOOLER,
        DIRECTEVAPORATIVEPACKAGEDROTARYAIRCOOLER,
        DIRECTEVAPORATIVEAIRWASHER,
        INDIRECTEVAPORATIVEPACKAGEAIRCOOLER,
        INDIRECTEVAPORATIVEWETCOIL,
        INDIRECTEVAPORATIVECOOLINGTOWERORCOILCOOLER,
        INDIRECTDIRECTCOMBINATION,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcEvaporatorTypeEnum
    {
        DIRECTEXPANSIONSHELLANDTUBE,
        DIRECTEXPANSIONTUBEINTUBE,
        DIRECTEXPANSIONBRAZEDPLATE,
        FLOODEDSHELLANDTUBE,
        SHELLANDCOIL,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcEventTriggerTypeEnum
    {
        EVENTRULE,
        EVENTMESSAGE,
        EVENTTIME,
        EVENTCOMPLEX,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcEventTypeEnum
    {
        STARTEVENT,
        ENDEVENT,
        INTERMEDIATEEVENT,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcExternalSpatialElementTypeEnum
    {
        EXTERNAL,
        EXTERNAL_EARTH,
        EXTERNAL_WATER,
        EXTERNAL_FIRE,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcFanTypeEnum
    {
        CENTRIFUGALFORWARDCURVED,
        CENTRIFUGALRADIAL,
        CENTRIFUGALBACKWARDINCLINEDCURVED,
        CENTRIFUGALAIRFOIL,
        TUBEAXIAL,
        VANEAXIAL,
        PROPELLORAXIAL,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcFastenerTypeEnum
    {
        GLUE,
        MORTAR,
        WELD,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcFilterTypeEnum
    {
        AIRPARTICLEFILTER,
        ODORFILTER,
        OILFILTER,
        STRAINER,
        WATERFILTER,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcFireSuppressionTerminalTypeEnum
    {
        BREECHINGINLET,
        FIREHYDRANT,
        HOSEREEL,
        SPRINKLER,
        SPRINKLERDEFLECTOR,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// SOURCEANDSINK is a member of its own (2), not a combination. Without a Flags attribute,
    /// SOURCE | SINK is 0 | 1 = 1, which is SINK.
    /// </summary>
    public enum IfcFlowDirectionEnum
    {
        SOURCE,
        SINK,
        SOURCEANDSINK,
        NOTDEFINED
    }

    public enum IfcFlowInstrumentTypeEnum
    {
        PRESSUREGAUGE,
        THERMOMETER,
        AMMETER,
        FREQUENCYMETER,
        POWERFACTORMETER,
        PHASEANGLEMETER,
        VOLTMETER_PEAK,
        VOLTMETER_RMS,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// ELECTRICMETER = 6 and FLOWMETER = 7 come after NOTDEFINED = 5, so NOTDEFINED is not the
    /// highest value. A test treating values at or above USERDEFINED (4) as fallbacks would also
    /// catch both meters.
    /// </summary>
    public enum IfcFlowMeterTypeEnum
    {
        ENERGYMETER,
        GASMETER,
        OILMETER,
        WATERMETER,
        USERDEFINED,
        NOTDEFINED,
        ELECTRICMETER,
        FLOWMETER
    }

    public enum IfcFootingTypeEnum
    {
        CAISSON_FOUNDATION,
        FOOTING_BEAM,
        PAD_FOOTING,
        PILE_CAP,
        STRIP_FOOTING,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcFurnitureTypeEnum
    {
        CHAIR,
        TABLE,
        DESK,
        BED,
        FILECABINET,
        SHELF,
        SOFA,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcGasTerminalTypeEnum
    {
        GASAPPLIANCE,
        GASBOOSTER,
        GASBURNER,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcGeographicElementTypeEnum
    {
        TERRAIN,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcGeometricProjectionEnum
    {
        GRAPH_VIEW,
        SKETCH_VIEW,
        MODEL_VIEW,
        PLAN_VIEW,
        REFLECTED_PLAN_VIEW,
        SECTION_VIEW,
        ELEVATION_VIEW,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Has two members and no NOTDEFINED, so an unset field holds GLOBAL_COORDS and cannot be told
    /// apart from an explicit choice of global coordinates.
    /// </summary>
    public enum IfcGlobalOrLocalEnum
    {
        GLOBAL_COORDS,
        LOCAL_COORDS
    }

    public enum IfcGridTypeEnum
    {
        RECTANGULAR,
        RADIAL,
        TRIANGULAR,
        IRREGULAR,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcHeatExchangerTypeEnum
    {
        PLATE,
        SHELLANDTUBE,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcHumidifierTypeEnum
    {
        STEAMINJECTION,
        ADIABATICAIRWASHER,
        ADIABATICPAN,
        ADIABATICWETTEDELEMENT,
        ADIABATICATOMIZING,
        ADIABATICULTRASONIC,
        ADIABATICRIGIDMEDIA,
        ADIABATICCOMPRESSEDAIRNOZZLE,
        ASSISTEDELECTRIC,
        ASSISTEDNATURALGAS,
        ASSISTEDPROPANE,
        ASSISTEDBUTANE,
        ASSISTEDSTEAM,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcInterceptorTypeEnum
    {
        CYCLONIC,
        GREASE,
        OIL,
        PETROL,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// The EXTERNAL members match IfcExternalSpatialElementTypeEnum by name but sit one place later
    /// because INTERNAL comes first: EXTERNAL is 1 here and 0 there. NOTDEFINED is 5 in both only
    /// because this enum lacks USERDEFINED, so convert by name.
    /// </summary>
    public enum IfcInternalOrExternalEnum
    {
        INTERNAL,
        EXTERNAL,
        EXTERNAL_EARTH,
        EXTERNAL_WATER,
        EXTERNAL_FIRE,
        NOTDEFINED
    }

    public enum IfcInventoryTypeEnum
    {
        ASSETINVENTORY,
        SPACEINVENTORY,
        FURNITUREINVENTORY,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcJunctionBoxTypeEnum
    {
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// The last member is UNSPECIFIED (3) rather than NOTDEFINED, and an unset field reads as
    /// UNIFORM_KNOTS.
    /// </summary>
    public enum IfcKnotType
    {
        UNIFORM_KNOTS,
        QUASI_UNIFORM_KNOTS,
        PIECEWISE_BEZIER_KNOTS,
        UNSPECIFIED
    }

    public enum IfcLaborResourceTypeEnum
    {
        ADMINISTRATION,
        CARPENTRY,
        CLEANING,
        CONCRETE,
        DRYWALL,
        ELECTRIC,
        FINISHING,
        FLOORING,
        GENERAL,
        HVAC,
        LANDSCAPING,
        MASONRY,
        PAINTING,
        PAVING,
        PLUMBING,
        ROOFING,
        SITEGRADING,
        STEELWORK,
        SURVEYING,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Matches IfcLightEmissionSourceEnum by position only for COMPACTFLUORESCENT through
    /// HIGHPRESSURESODIUM (0 to 3). METALHALIDE is 4 here but 8 there, and casting 4 into that enum
    /// gives LIGHTEMITTINGDIODE.
    /// </summary>
    public enum IfcLampTypeEnum
    {
        COMPACTFLUORESCENT,
        FLUORESCENT,
        HIGHPRESSUREMERCURY,
        HIGHPRESSURESODIUM,
        METALHALIDE,
        TUNGSTENFILAMENT,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcLayerSetDirectionEnum
    {
        AXIS1,
        AXIS2,
        AXIS3
    }

    public enum IfcLightDistributionCurveEnum
    {
        TYPE_A,
        TYPE_B,
        TYPE_C,
        NOTDEFINED
    }

    /// <summary>
    /// There is no USERDEFINED member, so IfcLampTypeEnum.USERDEFINED has no by-name match here.
    /// NOTDEFINED is 10.
    /// </summary>
    public enum IfcLightEmissionSourceEnum
    {
        COMPACTFLUORESCENT,
        FLUORESCENT,
        HIGHPRESSUREMERCURY,
        HIGHPRESSURESODIUM,
        LIGHTEMITTINGDIODE,
        LOWPRESSURESODIUM,
        LOWVOLTAGEHALOGEN,
        MAINVOLTAGEHALOGEN,
        METALHALIDE,
        TUNGSTENFILAMENT,
        NOTDEFINED
    }

    public enum IfcLightFixtureTypeEnum
    {
        POINTSOURCE,
        DIRECTIONSOURCE,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// LOAD_COMBINATION_GROUP = 5 follows NOTDEFINED = 4, so NOTDEFINED is not the last member
    /// here.
    /// </summary>
    public enum IfcLoadGroupTypeEnum
    {
        LOAD_GROUP,
        LOAD_CASE,
        LOAD_COMBINATION,
        USERDEFINED,
        NOTDEFINED,
        LOAD_COMBINATION_GROUP
    }

    /// <summary>
    /// TRUE = 0, FALSE = 1 and UNKNOWN = 2, so a bool converted to an integer maps the wrong way
    /// round: Convert.ToInt32(true) is 1, which is FALSE. Map from bool with an explicit
    /// conditional.
    /// </summary>
    public enum IfcLogicalEnum
    {
        TRUE,
        FALSE,
        UNKNOWN
    }

    enum IfcLogicalOperatorEnum
    {
        LOGICALAND,
        LOGICALOR,
        LOGICALXOR,
        LOGICALNOTAND,
        LOGICALNOTOR
    }

    public enum IfcMechanicalFastenerTypeEnum
    {
        ANCHORBOLT,
        BOLT,
        DOWEL,
        NAIL,
        NAILPLATE,
        RIVET,
        SCREW,
        SHEARCONNECTOR,
        STAPLE,
        STUDSHEARCONNECTOR,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcMedicalDeviceTypeEnum
    {
        AIRSTATION,
        FEEDAIRUNIT,
        OXYGENGENERATOR,
        OXYGENPLANT,
        VACUUMSTATION,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcMemberTypeEnum
    {
        BRACE,
        CHORD,
        COLLAR,
        MEMBER,
        MULLION,
        PLATE,
        POST,
        PURLIN,
        RAFTER,
        STRINGER,
        STRUT,
        STUD,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcMotorConnectionTypeEnum
    {
        BELTDRIVE,
        COUPLING,
        DIRECTDRIVE,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Has a single member, NULL = 0, so every default-initialised field of this type already holds
    /// NULL. This member is unrelated to the C# null literal, and a field of this value type can
    /// never be null.
    /// </summary>
    enum IfcNullStyle
    {
        NULL
    }

    enum IfcObjectTypeEnum
    {
        PRODUCT,
        PROCESS,
        CONTROL,
        RESOURCE,
        ACTOR,
        GROUP,
        PROJECT,
        NOTDEFINED
    }

    public enum IfcObjectiveEnum
    {
        CODECOMPLIANCE,
        CODEWAIVER,
        DESIGNINTENT,
        EXTERNAL,
        HEALTHANDSAFETY,
        MERGECONFLICT,
        MODELVIEW,
        PARAMETER,
        REQUIREMENT,
        SPECIFICATION,
        TRIGGERCONDITION,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcOccupantTypeEnum
    {
        ASSIGNEE,
        ASSIGNOR,
        LESSEE,
        LESSOR,
        LETTINGAGENT,
        OWNER,
        TENANT,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcOpeningElementTypeEnum
    {
        OPENING,
        RECESS,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcOutletTypeEnum
    {
        AUDIOVISUALOUTLET,
        COMMUNICATIONSOUTLET,
        POWEROUTLET,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// USERDEFINED comes first (0), so an unset field reads as USERDEFINED. There is no NOTDEFINED
    /// member, and the operators start at ADD = 1.
    /// </summary>
    public enum IfcParametricOperatorEnum
    {
        USERDEFINED,
        ADD,
        DIVIDE,
        MULTIPLY,
        SUBTRACT,
        INVERT,
        EXPONENT,
        MAXIMUM,
        MINIMUM,
        AVERAGE,
        DEVIATION,
        SINE,
        COSINE,
        TANGENT,
        SQUAREROOT,
        ARCSIN,
        ARCCOS,
        ARCTAN,
        EXPBASEE,
        LOGBASEE,
        EXPBASE10,
        LOGBASE10,
        DISTANCE,
        WORD,
        PHRASE,
        COMMALIST,
        SENTENCE,
        PARAGRAPH,
        EQUALS,
        NOTEQUALS,
        GREATERTHAN,
        LESSTHAN,
        GREATERTHANOREQUALTO,
        LESSTHANOREQULATO,
        MATCHES,
        DIFFERS,
        REFERENCE
    }

    enum IfcPermeableCoveringOperationEnum
    {
        GRILL,
        LOUVER,
        SCREEN,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcPhysicalOrVirtualEnum
    {
        PHYSICAL,
        VIRTUAL,
        NOTDEFINED
    }

    public enum IfcPileConstructionEnum
    {
        BORED,
        CAST_IN_PLACE,
        COMPOSITE,
        DRIVEN,
        JETGROUTING,
        PRECAST_CONCRETE,
        PREFAB_STEEL,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcPileTypeEnum
    {
        COHESION,
        FRICTION,
        SUPPORT,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcPipeFittingTypeEnum
    {
        BEND,
        CONNECTOR,
        ENTRY,
        EXIT,
        JUNCTION,
        OBSTRUCTION,
        TRANSITION,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcPipeSegmentTypeEnum
    {
        FLEXIBLESEGMENT,
        RIGIDSEGMENT,
        GUTTER,
        SPOOL,
        USERDEFINED,
        NOTDEFINED
    }
    public enum IfcPlateTypeEnum
    {
        CURTAIN_PANEL,
        SHEET,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcProcedureTypeEnum
    {
        ADVICE_CAUTION,
        ADVICE_NOTE,
        ADVICE_WARNING,
        CALIBRATION,
        DIAGNOSTIC,
        SHUTDOWN,
        STARTUP,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Has no fallback member, so an unset field reads as CURVE.
    /// </summary>
    public enum IfcProfileTypeEnum
    {
        CURVE,
        AREA
    }

    enum IfcProjectOrderRecordTypeEnum
    {
        CHANGE,
        MAINTENANCE,
        MOVE,
        PURCHASE,
        WORK,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcProjectOrderTypeEnum
    {
        CHANGEORDER,
        MAINTENANCEWORKORDER,
        MOVEORDER,
        PURCHASEORDER,
        WORKORDER,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcProjectedOrTrueLengthEnum
    {
        PROJECTED_LENGTH,
        TRUE_LENGTH
    }

    public enum IfcProjectionElementTypeEnum
    {
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcPropertySetTemplateTypeEnum
    {
        PSET_TYPEDRIVENONLY,
        PSET_TYPEDRIVENOVERRIDE,
        PSET_OCCURRENCEDRIVEN,
        PSET_PERFORMANCEDRIVEN,
        QTO_TYPEDRIVENONLY,
        QTO_TYPEDRIVENOVERRIDE,
        QTO_OCCURRENCEDRIVEN,
        NOTDEFINED
    }

    /// <summary>
    /// NOTKNOWN (8) takes the place of NOTDEFINED.
    /// </summary>
    enum IfcPropertySourceEnum
    {
        DESIGN,
        DESIGNMAXIMUM,
        DESIGNMINIMUM,
        SIMULATED,
        ASBUILT,
        COMMISSIONING,
        MEASURED,
        USERDEFINED,
        NOTKNOWN
    }

    enum IfcProtectiveDeviceTrippingUnitTypeEnum
    {
        ELECTRONIC,
        ELECTROMAGNETIC,
        RESIDUALCURRENT,
        THERMAL,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcProtectiveDeviceTypeEnum
    {
        FUSEDISCONNECTOR,
        CIRCUITBREAKER,
        EARTHFAILUREDEVICE,
        RESIDUALCURRENTCIRCUITBREAKER,
        RESIDUALCURRENTSWITCH,
        VARISTOR,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcPumpTypeEnum
    {
        CIRCULATOR,
        ENDSUCTION,
        SPLITCASE,
        VERTICALINLINE,
        VERTICALTURBINE,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcRailingTypeEnum
    {
        HANDRAIL,
        GUARDRAIL,
        BALUSTRADE,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcRampFlightTypeEnum
    {
        STRAIGHT,
        SPIRAL,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcRampTypeEnum
    {
        STRAIGHT_RUN_RAMP,
        TWO_STRAIGHT_RUN_RAMP,
        QUARTER_TURN_RAMP,
        TWO_QUARTER_TURN_RAMP,
        HALF_TURN_RAMP,
        SPIRAL_RAMP,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcRecurrenceTypeEnum
    {
        DAILY,
        WEEKLY,
        MONTHLY_BY_DAY_OF_MONTH,
        MONTHLY_BY_POSITION,
        BY_DAY_COUNT,
        BY_WEEKDAY_COUNT,
        YEARLY_BY_DAY_OF_MONTH,
        YEARLY_BY_POSITION
    }

    enum IfcReflectanceMethodEnum
    {
        BLINN,
        FLAT,
        GLASS,
        MATT,
        METAL,
        MIRROR,
        PHONG,
        PLASTIC,
        STRAUSS,
        NOTDEFINED
    }

    /// <summary>
    /// Has the same members in the same order as IfcReinforcingBarTypeEnum, MAIN = 0 through
    /// NOTDEFINED = 9, so an integer cast between the two keeps each meaning. This holds only while
    /// both lists change together.
    /// </summary>
    public enum IfcReinforcingBarRoleEnum
    {
        MAIN,
        SHEAR,
        LIGATURE,
        STUD,
        PUNCHING,
        EDGE,
        RING,
        ANCHORING,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// NONE is the last member and there is no USERDEFINED, so an unset field reads as PLAIN, not
    /// NONE.
    /// </summary>
    public enum IfcReinforcingBarSurfaceEnum
    {
        PLAIN,
        TEXTURED,
        NONE
    }

    public enum IfcReinforcingBarTypeEnum
    {
        MAIN,
        SHEAR,
        LIGATURE,
        STUD,
        PUNCHING,
        EDGE,
        RING,
        ANCHORING,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcReinforcingMeshTypeEnum
    {
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcResourceConsumptionEnum
    {
        CONSUMED,
        PARTIALLYCONSUMED,
        NOTCONSUMED,
        OCCUPIED,
        PARTIALLYOCCUPIED,
        NOTOCCUPIED,
        USERDEFINED,
        NOTDEFINED
    }

    enum IfcRibPlateDirectionEnum
    {
        DIRECTION_X,
        DIRECTION_Y
    }

    /// <summary>
    /// OWNER (17) and BUILDINGOWNER (8) are separate members. USERDEFINED is 22 and NOTDEFINED is
    /// 23.
    /// </summary>
    public enum IfcRoleEnum
    {
        SUPPLIER,
        MANUFACTURER,
        CONTRACTOR,
        SUBCONTRACTOR,
        ARCHITECT,
        STRUCTURALENGINEER,
        COSTENGINEER,
        CLIENT,
        BUILDINGOWNER,
        BUILDINGOPERATOR,
        MECHANICALENGINEER,
        ELECTRICALENGINEER,
        PROJECTMANAGER,
        FACILITIESMANAGER,
        CIVILENGINEER,
        COMMISSIONINGENGINEER,
        ENGINEER,
        OWNER,
        CONSULTANT,
        CONSTRUCTIONMANAGER,
        FIELDCONSTRUCTIONMANAGER,
        RESELLER,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// NOTDEFINED = 13 comes before USERDEFINED = 14, the reverse of most enums here, so code
    /// assuming the last member is NOTDEFINED picks USERDEFINED instead.
    /// </summary>
    public enum IfcRoofTypeEnum
    {
        FLAT_ROOF,
        SHED_ROOF,
        GABLE_ROOF,
        HIP_ROOF,
        HIPPED_GABLE_ROOF,
        GAMBREL_ROOF,
        MANSARD_ROOF,
        BARREL_ROOF,
        RAINBOW_ROOF,
        BUTTERFLY_ROOF,
        PAVILION_ROOF,
        DOME_ROOF,
        FREEFORM,
        NOTDEFINED,
        USERDEFINED
    }

    /// <summary>
    /// Ordered from largest prefix to smallest, with NONE = 16 last. Each number is a list
    /// position, not a power of ten (KILO is 5, MILLI is 10), so any scale factor must be looked up
    /// per member. An unset field reads as EXA, not NONE.
    /// </summary>
    enum IfcSIPrefix
    {
        EXA,
        PETA,
        TERA,
        GIGA,
        MEGA,
        KILO,
        HECTO,
        DECA,
        DECI,
        CENTI,
        MILLI,
        MICRO,
        NANO,
        PICO,
        FEMTO,
        ATTO,
        NONE
    }
}
