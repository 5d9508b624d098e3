/*
 * Declares the enumerations used by the IFC code: an ExportTarget switch and many Ifc-prefixed
 * enums whose upper-case members follow IFC enumeration names. None of these types has methods or
 * state. Each member takes an implicit integer from zero in declaration order, so inserting or
 * reordering members renumbers everything after them and changes what any stored or cast integer
 * means. NOTDEFINED and USERDEFINED get whatever position they are declared in, so an unassigned
 * field defaults to the first member and not to NOTDEFINED. Member names are scoped to their enum,
 * so SITE or USERDEFINED can repeat across types.
 */
using DALSALIO.IFC;


namespace DALSALIO.IFC
{


    /// <summary>
    /// Universal is declared first and so is 0, the value an unassigned field or new array element
    /// of this type holds; Tekla is 1.
    /// </summary>
    public enum ExportTarget
    {
        Universal,
        Tekla,

    }

    /// <summary>
    /// Runs from DEAD_LOAD_G at 0 to NOTDEFINED at 26, so a field left unset reads as DEAD_LOAD_G;
    /// an unchosen source can be told apart only if NOTDEFINED is assigned explicitly.
    /// </summary>
    public enum IfcActionSourceTypeEnum
    {
        DEAD_LOAD_G,

        COMPLETION_G1,

        LIVE_LOAD_Q,

        SNOW_S,

        WIND_W,

        PRESTRESSING_P,

        SETTLEMENT_U,

        TEMPERATURE_T,

        EARTHQUAKE_E,

        FIRE,

        IMPULSE,

        IMPACT,

        TRANSPORT,

        ERECTION,

        PROPPING,

        SYSTEM_IMPERFECTION,

        SHRINKAGE,

        CREEP,

        LACK_OF_FIT,

        BUOYANCY,

        ICE,

        CURRENT,

        WAVE,

        RAIN,

        BRAKES,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// PERMANENT_G is 0 and NOTDEFINED is 4, with the three action kinds declared before the
    /// USERDEFINED and NOTDEFINED fallbacks.
    /// </summary>
    public enum IfcActionTypeEnum
    {
        PERMANENT_G,

        VARIABLE_Q,

        EXTRAORDINARY_A,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcActuatorTypeEnum
    {
        ELECTRICACTUATOR,

        HANDOPERATEDACTUATOR,

        HYDRAULICACTUATOR,

        PNEUMATICACTUATOR,

        THERMOSTATICACTUATOR,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcAddressTypeEnum
    {
        OFFICE,

        SITE,

        HOME,

        DISTRIBUTIONPOINT,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// Has only two members and no NOTDEFINED, so a value of this type is AHEAD (0) or BEHIND (1)
    /// unless an out-of-range integer is cast to it.
    /// </summary>
    public enum IfcAheadOrBehind
    {
        AHEAD,

        BEHIND,
    }

    public enum IfcAirTerminalBoxTypeEnum
    {
        CONSTANTFLOW,

        VARIABLEFLOWPRESSUREDEPENDANT,

        VARIABLEFLOWPRESSUREINDEPENDANT,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcAirTerminalTypeEnum
    {
        GRILLE,

        REGISTER,

        DIFFUSER,

        LOUVRE,

        USERDEFINED,

        NOTDEFINED,

        /// <summary>
        /// These four are declared after NOTDEFINED, so they take 6 to 9 while USERDEFINED keeps 4
        /// and NOTDEFINED keeps 5; NOTDEFINED is not the highest value of this type, unlike the
        /// enums that end with it.
        /// </summary>
        EYEBALL,
        IRIS,
        LINEARGRILLE,
        LINEARDIFFUSER,

    }

    public enum IfcAirToAirHeatRecoveryTypeEnum
    {
        FIXEDPLATECOUNTERFLOWEXCHANGER,

        FIXEDPLATECROSSFLOWEXCHANGER,

        FIXEDPLATEPARALLELFLOWEXCHANGER,

        ROTARYWHEEL,

        RUNAROUNDCOILLOOP,

        HEATPIPE,

        TWINTOWERENTHALPYRECOVERYLOOPS,

        THERMOSIPHONSEALEDTUBEHEATEXCHANGERS,

        THERMOSIPHONCOILTYPEHEATEXCHANGERS,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcAlarmTypeEnum
    {
        BELL,

        BREAKGLASSBUTTON,

        LIGHT,

        MANUALPULLBOX,

        SIREN,

        WHISTLE,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// ABSOLUTE at 0 is the only concrete choice, so it is also the value of an unset field.
    /// </summary>
    public enum IfcAlignmentTypeEnum
    {
        ABSOLUTE,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcAnalysisModelTypeEnum
    {
        IN_PLANE_LOADING_2D,

        OUT_PLANE_LOADING_2D,

        LOADING_3D,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// Declared internal, as are several enums below, so it is visible only inside this assembly
    /// and cannot appear in the signature of a public member of a public type.
    /// </summary>
    internal enum IfcAnalysisTheoryTypeEnum
    {
        FIRST_ORDER_THEORY,

        SECOND_ORDER_THEORY,

        THIRD_ORDER_THEORY,

        FULL_NONLINEAR_THEORY,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// NONE comes last at 4, so the default of this type is ADD rather than NONE.
    /// </summary>
    internal enum IfcArithmeticOperatorEnum
    {
        ADD,

        DIVIDE,

        MULTIPLY,

        SUBTRACT,

        NONE,
    }

    /// <summary>
    /// Has no USERDEFINED member: SITE at 0 is the default and NOTDEFINED is 2.
    /// </summary>
    public enum IfcAssemblyPlaceEnum
    {
        SITE,

        FACTORY,

        NOTDEFINED,
    }

    public enum IfcAudioVisualApplianceTypeEnum
    {
        AMPLIFIER,

        CAMERA,

        DISPLAY,

        MICROPHONE,

        PLAYER,

        PROJECTOR,

        RECEIVER,

        SPEAKER,

        SWITCHER,

        TELEPHONE,

        TUNER,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcBeamTypeEnum
    {
        BEAM,

        HOLLOWCORE,

        JOIST,

        LINTEL,

        SPANDREL,

        T_BEAM,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// Ten comparison members with no USERDEFINED or NOTDEFINED fallback; GREATERTHAN is 0 and so
    /// it is the default.
    /// </summary>
    public enum IfcBenchmarkEnum
    {
        GREATERTHAN,

        GREATERTHANOREQUALTO,

        LESSTHAN,

        LESSTHANOREQUALTO,

        EQUALTO,

        NOTEQUALTO,

        INCLUDES,

        NOTINCLUDES,

        INCLUDEDIN,

        NOTINCLUDEDIN,
    }

    public enum IfcBoilerTypeEnum
    {
        WATER,

        STEAM,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// UNION is 0, INTERSECTION 1 and DIFFERENCE 2; with no undefined member, an unset operator
    /// reads as UNION.
    /// </summary>
    public enum IfcBooleanOperator
    {
        UNION,

        INTERSECTION,

        DIFFERENCE,
    }

    public enum IfcBuildingElementPartTypeEnum
    {
        INSULATION,

        PRECASTPANEL,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcBuildingElementProxyTypeEnum
    {
        COMPLEX,

        ELEMENT,

        PARTIAL,

        PROVISIONFORVOID,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcBuildingSystemTypeEnum
    {
        FENESTRATION,

        FOUNDATION,

        LOADBEARING,

        OUTERSHELL,

        SHADING,

        TRANSPORT,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// Holds only the two fallback members, and USERDEFINED is declared first, so
    /// default(IfcBurnerTypeEnum) is USERDEFINED and not NOTDEFINED; IfcChimneyTypeEnum,
    /// IfcCostItemTypeEnum and IfcCurtainWallTypeEnum have the same layout.
    /// </summary>
    internal enum IfcBurnerTypeEnum
    {
        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCableCarrierFittingTypeEnum
    {
        BEND,

        CROSS,

        REDUCER,

        TEE,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCableCarrierSegmentTypeEnum
    {
        CABLELADDERSEGMENT,

        CABLETRAYSEGMENT,

        CABLETRUNKINGSEGMENT,

        CONDUITSEGMENT,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCableFittingTypeEnum
    {
        CONNECTOR,

        ENTRY,

        EXIT,

        JUNCTION,

        TRANSITION,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCableSegmentTypeEnum
    {
        CABLESEGMENT,

        CONDUCTORSEGMENT,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// DEFAULT takes 0, so the nine grid positions run from BOTLEFT at 1 to TOPRIGHT at 9, followed
    /// by CENTROID at 10 through TOPSHEAR at 19. The same nine names are 0 to 8 in
    /// RvtJustification, so a direct integer cast between the two types is off by one, and
    /// converting between them goes by name.
    /// </summary>
    public enum IfcCardinalPointReference
    {
        DEFAULT,

        BOTLEFT,

        BOTMID,

        BOTRIGHT,

        MIDLEFT,

        MID,

        MIDRIGHT,

        TOPLEFT,

        TOPMID,

        TOPRIGHT,

        CENTROID,

        BOTCENT,

        LEFTCENT,

        RIGHTCENT,

        TOPCENT,

        SHEARCENT,

        BOTSHEAR,

        LEFTSHEAR,

        RIGHTSHEAR,

        TOPSHEAR,
    }

    /// <summary>
    /// NOTDEFINED sits at 4, between DELETED at 3 and MODIFIEDADDED at 5, so the two combined
    /// actions come after the undefined marker; NOCHANGE at 0 is the default.
    /// </summary>
    internal enum IfcChangeActionEnum

    {
        NOCHANGE,

        MODIFIED,

        ADDED,

        DELETED,

        NOTDEFINED,

        MODIFIEDADDED,

        MODIFIEDDELETED,
    }

    internal enum IfcChillerTypeEnum
    {
        AIRCOOLED,

        WATERCOOLED,

        HEATRECOVERY,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcChimneyTypeEnum
    {
        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCoilTypeEnum
    {
        DXCOOLINGCOIL,

        WATERCOOLINGCOIL,

        STEAMHEATINGCOIL,

        WATERHEATINGCOIL,

        ELECTRICHEATINGCOIL,

        GASHEATINGCOIL,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcColumnTypeEnum
    {
        COLUMN,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCommunicationsApplianceTypeEnum
    {
        ANTENNA,

        COMPUTER,

        FAX,

        GATEWAY,

        MODEM,

        NETWORKAPPLIANCE,

        NETWORKBRIDGE,

        NETWORKHUB,

        PRINTER,

        REPEATER,

        ROUTER,

        SCANNER,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// Only P_COMPLEX (0) and Q_COMPLEX (1), with no fallback member.
    /// </summary>
    public enum IfcComplexPropertyTemplateTypeEnum
    {
        P_COMPLEX,

        Q_COMPLEX,
    }

    public enum IfcCompressorTypeEnum
    {
        DYNAMIC,

        RECIPROCATING,

        ROTARY,

        SCROLL,

        TROCHOIDAL,

        SINGLESTAGE,

        BOOSTER,

        OPENTYPE,

        HERMETIC,

        SEMIHERMETIC,

        WELDEDSHELLHERMETIC,

        ROLLINGPISTON,

        ROTARYVANE,

        SINGLESCREW,

        TWINSCREW,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCondenserTypeEnum
    {
        WATERCOOLEDSHELLTUBE,

        WATERCOOLEDSHELLCOIL,

        WATERCOOLEDTUBEINTUBE,

        WATERCOOLEDBRAZEDPLATE,

        AIRCOOLED,

        EVAPORATIVECOOLED,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcConnectionTypeEnum
    {
        ATPATH,

        ATSTART,

        ATEND,

        NOTDEFINED,
    }

    public enum IfcConstraintEnum
    {
        HARD,

        SOFT,

        ADVISORY,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcConstructionEquipmentResourceTypeEnum
    {
        DEMOLISHING,

        EARTHMOVING,

        ERECTING,

        HEATING,

        LIGHTING,

        PAVING,

        PUMPING,

        TRANSPORTING,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcConstructionMaterialResourceTypeEnum
    {
        AGGREGATES,

        CONCRETE,

        DRYWALL,

        FUEL,

        GYPSUM,

        MASONRY,

        METAL,

        PLASTIC,

        WOOD,

        /// <summary>
        /// NOTDEFINED (9) is declared before USERDEFINED (10) here, the reverse of most enums in
        /// this file, so the two fallbacks do not share integer values across types.
        /// </summary>
        NOTDEFINED,

        USERDEFINED,
    }

    public enum IfcConstructionProductResourceTypeEnum
    {
        ASSEMBLY,

        FORMWORK,

        /// <summary>
        /// Same reversed order: NOTDEFINED is 2 and USERDEFINED is 3, as also in
        /// IfcCrewResourceTypeEnum below.
        /// </summary>
        NOTDEFINED,

        USERDEFINED,
    }

    public enum IfcControllerTypeEnum
    {
        FLOATING,

        PROPORTIONAL,

        PROPORTIONALINTEGRAL,

        PROPORTIONALINTEGRALDERIVATIVE,

        TIMEDTWOPOSITION,

        TWOPOSITION,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCooledBeamTypeEnum
    {
        ACTIVE,

        PASSIVE,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCoolingTowerTypeEnum
    {
        NATURALDRAFT,

        MECHANICALINDUCEDDRAFT,

        MECHANICALFORCEDDRAFT,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCostItemTypeEnum
    {
        USERDEFINED,

        NOTDEFINED,
    }

    internal enum IfcCostScheduleTypeEnum
    {
        BUDGET,

        COSTPLAN,

        ESTIMATE,

        TENDER,

        PRICEDBILLOFQUANTITIES,

        UNPRICEDBILLOFQUANTITIES,

        SCHEDULEOFRATES,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcCoveringTypeEnum
    {
        CEILING,

        CLADDING,

        FLOORING,

        MOLDING,

        ROOFING,

        SKIRTINGBOARD,

        USERDEFINED,

        NOTDEFINED,

        /// <summary>
        /// These four are declared after NOTDEFINED, so they take 8 to 11 while USERDEFINED stays
        /// at 6 and NOTDEFINED at 7; NOTDEFINED is not the highest value of this type.
        /// </summary>
        INSULATION,
        MEMBRANE,
        SLEEVING,
        WRAPPING,

    }

    public enum IfcCrewResourceTypeEnum
    {
        OFFICE,

        SITE,

        NOTDEFINED,

        USERDEFINED,
    }

    /// <summary>
    /// Three-letter currency codes in alphabetical order, from AED at 0 to ZWD at 81, with no
    /// fallback member, so an unset field reads as AED.
    /// </summary>
    internal enum IfcCurrencyEnum
    {
        AED,

        AES,

        ATS,

        AUD,

        BBD,

        BEG,

        BGL,

        BHD,

        BMD,

        BND,

        BRL,

        BSD,

        BWP,

        BZD,

        CAD,

        CBD,

        CHF,

        CLP,

        CNY,

        CYS,

        CZK,

        DDP,

        DEM,

        DKK,

        EGL,

        EST,

        EUR,

        FAK,

        FIM,

        FJD,

        FKP,

        FRF,

        GBP,

        GIP,

        GMD,

        GRX,

        HKD,

        HUF,

        ICK,

        IDR,

        ILS,

        INR,

        IRP,

        ITL,

        JMD,

        JOD,

        JPY,

        KES,

        KRW,

        KWD,

        KYD,

        LKR,

        LUF,

        MTL,

        MUR,

        MXN,

        MYR,

        NLG,

        NZD,

        OMR,

        PGK,

        PHP,

        PKR,

        PLN,

        PTN,

        QAR,

        RUR,

        SAR,

        SCR,

        SEK,

        SGD,

        SKP,

        THB,

        TRL,

        TTD,

        TWD,

        USD,

        VEB,

        VND,

        XEU,

        ZAR,

        ZWD,

        /// <summary>
        /// NOK is declared after ZWD, so it takes 82 and not a place in the alphabetical run.
        /// </summary>
        NOK,
    }

    public enum IfcCurtainWallTypeEnum
    {
        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// LINEAR is 0 and NOTDEFINED is 3; there is no USERDEFINED member.
    /// </summary>
    public enum IfcCurveInterpolationEnum
    {
        LINEAR,

        LOG_LINEAR,

        LOG_LOG,

        NOTDEFINED,
    }

    internal enum IfcDamperTypeEnum
    {
        CONTROLDAMPER,

        FIREDAMPER,

        SMOKEDAMPER,

        FIRESMOKEDAMPER,

        BACKDRAFTDAMPER,

        RELIEFDAMPER,

        BLASTDAMPER,

        GRAVITYDAMPER,

        GRAVITYRELIEFDAMPER,

        BALANCINGDAMPER,

        FUMEHOODEXHAUST,

        USERDEFINED,

        NOTDEFINED,
    }

    internal enum IfcDataOriginEnum
    {
        MEASURED,

        PREDICTED,

        SIMULATED,

        USERDEFINED,

        NOTDEFINED,
    }

    internal enum IfcDerivedUnitEnum
    {
        ANGULARVELOCITYUNIT,

        COMPOUNDPLANEANGLEUNIT,

        DYNAMICVISCOSITYUNIT,

        HEATFLUXDENSITYUNIT,

        INTEGERCOUNTRATEUNIT,

        ISOTHERMALMOISTURECAPACITYUNIT,

        KINEMATICVISCOSITYUNIT,

        LINEARVELOCITYUNIT,

        MASSDENSITYUNIT,

        MASSFLOWRATEUNIT,

        MOISTUREDIFFUSIVITYUNIT,

        MOLECULARWEIGHTUNIT,

        SPECIFICHEATCAPACITYUNIT,

        THERMALADMITTANCEUNIT,

        THERMALCONDUCTANCEUNIT,

        THERMALRESISTANCEUNIT,

        THERMALTRANSMITTANCEUNIT,

        VAPORPERMEABILITYUNIT,

        VOLUMETRICFLOWRATEUNIT,

        ROTATIONALFREQUENCYUNIT,

        TORQUEUNIT,

        // IFC4

        MOMENTOFINERTIAUNIT,

        LINEARMOMENTUNIT,

        LINEARFORCEUNIT,

        PLANARFORCEUNIT,

        MODULUSOFELASTICITYUNIT,

        SHEARMODULUSUNIT,

        LINEARSTIFFNESSUNIT,

        ROTATIONALSTIFFNESSUNIT,

        MODULUSOFSUBGRADEREACTIONUNIT,

        ACCELERATIONUNIT,

        CURVATUREUNIT,

        HEATINGVALUEUNIT,

        IONCONCENTRATIONUNIT,

        LUMINOUSINTENSITYDISTRIBUTIONUNIT,

        MASSPERLENGTHUNIT,

        MODULUSOFLINEARSUBGRADEREACTIONUNIT,

        MODULUSOFROTATIONALSUBGRADEREACTIONUNIT,

        PHUNIT,

        ROTATIONALMASSUNIT,

        SECTIONAREAINTEGRALUNIT,

        SECTIONMODULUSUNIT,

        SOUNDPOWERUNIT,

        SOUNDPRESSUREUNIT,

        TEMPERATUREGRADIENTUNIT,

        THERMALEXPANSIONCOEFFICIENTUNIT,

        WARPINGCONSTANTUNIT,

        WARPINGMOMENTUNIT,

        AREADENSITYUNIT,

        SOUNDPRESSURELEVELUNIT,

        TEMPERATURERATEOFCHANGEUNIT,

        /// <summary>
        /// The members from MOMENTOFINERTIAUNIT onward take 21 to 50, so USERDEFINED is 51, and
        /// each unit added before it raises that value by one. There is no NOTDEFINED, and an unset
        /// value reads as ANGULARVELOCITYUNIT at 0.
        /// </summary>
        USERDEFINED,
    }

    internal enum IfcDimensionExtentUsage
    {
        ORIGIN,

        TARGET,
    }

    internal enum IfcDirectionSenseEnum
    {
        POSITIVE,

        NEGATIVE,
    }

    internal enum IfcDiscreteAccessoryTypeEnum
    {
        ANCHORPLATE,

        BRACKET,

        SHOE,

        USERDEFINED,

        NOTDEFINED,
    }

    internal enum IfcDistributionChamberElementTypeEnum
    {
        FORMEDDUCT,

        INSPECTIONCHAMBER,

        INSPECTIONPIT,

        MANHOLE,

        METERCHAMBER,

        SUMP,

        TRENCH,

        VALVECHAMBER,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcDistributionPortTypeEnum
    {
        CABLE,

        CABLECARRIER,

        DUCT,

        PIPE,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// The full list of systems, from AIRCONDITIONING at 0 to NOTDEFINED at 43; for example
    /// ELECTRICAL is 15, EXHAUST 17 and VENTILATION 39.
    /// </summary>
    public enum IfcDistributionSystemEnum
    {
        AIRCONDITIONING,

        AUDIOVISUAL,

        CHEMICAL,

        CHILLEDWATER,

        COMMUNICATION,

        COMPRESSEDAIR,

        CONDENSERWATER,

        CONTROL,

        CONVEYING,

        DATA,

        DISPOSAL,

        DOMESTICCOLDWATER,

        DOMESTICHOTWATER,

        DRAINAGE,

        EARTHING,

        ELECTRICAL,

        ELECTROACOUSTIC,

        EXHAUST,

        FIREPROTECTION,

        FUEL,

        GAS,

        HAZARDOUS,

        HEATING,

        LIGHTING,

        LIGHTNINGPROTECTION,

        MUNICIPALSOLIDWASTE,

        OIL,

        OPERATIONAL,

        POWERGENERATION,

        RAINWATER,

        REFRIGERATION,

        SECURITY,

        SEWAGE,

        SIGNAL,

        STORMWATER,

        TELEPHONE,

        TV,

        VACUUM,

        VENT,

        VENTILATION,

        WASTEWATER,

        WATERSUPPLY,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// Every member here also exists in IfcDistributionSystemEnum but with a different number:
    /// ELECTRICAL is 5 here and 15 there, so converting between the two goes by name and not by
    /// integer cast. IfcDistributionSystemEnumCableCarrier lists the same 16 names in the same
    /// order, so those two types do match by value.
    /// </summary>
    internal enum IfcDistributionSystemEnumCable
    {
        AUDIOVISUAL,

        COMMUNICATION,

        CONTROL,

        DATA,

        EARTHING,

        ELECTRICAL,

        ELECTROACOUSTIC,

        LIGHTING,

        LIGHTNINGPROTECTION,

        POWERGENERATION,

        SECURITY,

        SIGNAL,

        TELEPHONE,

        TV,

        USERDEFINED,

        NOTDEFINED,
    }

    internal enum IfcDistributionSystemEnumCableCarrier
    {
        AUDIOVISUAL,

        COMMUNICATION,

        CONTROL,

        DATA,

        EARTHING,

        ELECTRICAL,

        ELECTROACOUSTIC,

        LIGHTING,

        LIGHTNINGPROTECTION,

        POWERGENERATION,

        SECURITY,

        SIGNAL,

        TELEPHONE,

        TV,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// AIRCONDITIONING (0), EXHAUST (1) and VENTILATION (2) correspond by name to 0, 17 and 39 in
    /// IfcDistributionSystemEnum.
    /// </summary>
    internal enum IfcDistributionSystemEnumDuct
    {
        AIRCONDITIONING,

        EXHAUST,

        VENTILATION,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// Holds 25 pipe-related names before the fallbacks, all also present in
    /// IfcDistributionSystemEnum; CHEMICAL is 0 here but 2 there, so values do not carry over by
    /// cast.
    /// </summary>
    internal enum IfcDistributionSystemEnumPipe
    {
        CHEMICAL,

        CHILLEDWATER,

        COMPRESSEDAIR,

        CONDENSERWATER,

        CONVEYING,

        DISPOSAL,

        DOMESTICCOLDWATER,

        DOMESTICHOTWATER,

        DRAINAGE,

        FIREPROTECTION,

        FUEL,

        GAS,

        HAZARDOUS,

        HEATING,

        MUNICIPALSOLIDWASTE,

        OIL,

        OPERATIONAL,

        RAINWATER,

        REFRIGERATION,

        SEWAGE,

        STORMWATER,

        VACUUM,

        VENT,

        WASTEWATER,

        WATERSUPPLY,

        USERDEFINED,

        NOTDEFINED,
    }

    public enum IfcDocumentConfidentialityEnum
    {
        PUBLIC,

        RESTRICTED,

        CONFIDENTIAL,

        PERSONAL,

        USERDEFINED,

        NOTDEFINED,
    }

    /// <summary>
    /// DRAFT is 0 and so it is the default; there is no USERDEFINED member, and NOTDEFINED is 4.
    /// </summary>
    public enum IfcDocumentStatusEnum
    {
        DRAFT,

        FINALDRAFT,

        FINAL,

        REVISION,

        NOTDEFINED,
    }



}
