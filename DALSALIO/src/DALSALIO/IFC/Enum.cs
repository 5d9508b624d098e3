/*
 * Declares the vocabulary shared by the IFC model classes: an export-mode switch, integer-backed
 * enumerations whose uppercase member names follow the IFC schema's enumeration values, and select
 * interfaces listing the members an implementing class must expose. Nothing here runs on its own.
 * Each enum numbers its members 0, 1, 2 and so on in the order written, so reordering or inserting
 * a member changes the number of every member after it. The using directive is needed only for the
 * List<T> properties on the definition and document selects. Some enums are public and some
 * internal, which limits where each may appear in signatures.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// default(ExportTarget) is Universal (0), so a field or setting that is never assigned reads
    /// as Universal, not Basic.
    /// </summary>
    public enum ExportTarget
    {
        Universal,
        Tekla,
        // Plain output: arcs and circles go as polylines.
        Basic
    }
    /// <summary>
    /// Members take values in written order: DEAD_LOAD_G is 0, WIND_W is 4 and NOTDEFINED is 26. An
    /// unassigned field of this type therefore reads DEAD_LOAD_G, not NOTDEFINED, so "not set" has
    /// to be assigned explicitly.
    /// </summary>
    public enum IfcActionSourceTypeEnum
    {
        DEAD_LOAD_G,
        COMPLETION_G1,
        LIVE_LOAD_Q,
        SNOW_S,
        WIND_W,
        PRESTRESSING_P,
        SETTLEMENT_U, //Settlement is the vertical displacement of a structure or structural element caused by foundation settlement.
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
        NOTDEFINED
    }

    /// <summary>
    /// The _G, _Q and _A suffixes are part of the member names, so ToString() yields "PERMANENT_G"
    /// and Enum.Parse needs the full text.
    /// </summary>
    public enum IfcActionTypeEnum
    {
        PERMANENT_G,
        VARIABLE_Q,
        EXTRAORDINARY_A,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Model is get-only, so through this interface the model reference can be read but not
    /// replaced.
    /// </summary>
    public interface IfcActorSelect : IfcInterface
    {
        STPModelData Model { get; }
    }

    public enum IfcActuatorTypeEnum
    {
        ELECTRICACTUATOR,
        HANDOPERATEDACTUATOR,
        HYDRAULICACTUATOR,
        PNEUMATICACTUATOR,
        THERMOSTATICACTUATOR,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Member names repeat across enums with different numbers: SITE is 1 here, 0 in
    /// IfcAssemblyPlaceEnum and 1 in IfcCrewResourceTypeEnum, so converting between enums has to go
    /// by name rather than by casting the integer.
    /// </summary>
    public enum IfcAddressTypeEnum
    {
        OFFICE,
        SITE,
        HOME,
        DISTRIBUTIONPOINT,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcAheadOrBehind
    {
        AHEAD,
        BEHIND
    }

    public enum IfcAirTerminalBoxTypeEnum
    {
        CONSTANTFLOW,
        VARIABLEFLOWPRESSUREDEPENDANT,
        VARIABLEFLOWPRESSUREINDEPENDANT,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// EYEBALL through LINEARDIFFUSER come after NOTDEFINED and take values 6 to 9, so NOTDEFINED
    /// (5) is not the highest value here; a range test such as value &lt; NOTDEFINED would reject
    /// them.
    /// </summary>
    public enum IfcAirTerminalTypeEnum
    {
        GRILLE,
        REGISTER,
        DIFFUSER,
        LOUVRE,
        USERDEFINED,
        NOTDEFINED,
        EYEBALL,
        IRIS,
        LINEARGRILLE,
        LINEARDIFFUSER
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
        NOTDEFINED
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
        NOTDEFINED
    }

    public enum IfcAlignmentTypeEnum
    {
        ABSOLUTE,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcAnalysisModelTypeEnum
    {
        IN_PLANE_LOADING_2D,
        OUT_PLANE_LOADING_2D,
        LOADING_3D,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Being internal, this enum cannot be seen outside the assembly, and C# rejects any public
    /// member of a public type whose signature uses it; exposing a public property of this type
    /// requires making the enum public as well.
    /// </summary>
    internal enum IfcAnalysisTheoryTypeEnum
    {
        FIRST_ORDER_THEORY,
        SECOND_ORDER_THEORY,
        THIRD_ORDER_THEORY,
        FULL_NONLINEAR_THEORY,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// NONE stands where other enums have USERDEFINED and NOTDEFINED, so a lookup of "NOTDEFINED"
    /// by name finds nothing here; default(IfcArithmeticOperatorEnum) is ADD.
    /// </summary>
    internal enum IfcArithmeticOperatorEnum
    {
        ADD,
        DIVIDE,
        MULTIPLY,
        SUBTRACT,
        NONE
    }

    public enum IfcAssemblyPlaceEnum
    {
        SITE,
        FACTORY,
        NOTDEFINED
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
        NOTDEFINED
    }

    /// <summary>
    /// Gives a placement both as a Rhino Transform and as a Rhino Plane, each read-only; nothing in
    /// the interface ties the two to the same frame, which is left to each implementation.
    /// </summary>
    public interface IfcAxis2Placement : IfcInterface
    {
        Rhino.Geometry.Transform Transform { get; }
        Rhino.Geometry.Plane Plane { get; }
    }

    /// <summary>
    /// UNSPECIFIED takes the place of NOTDEFINED and there is no USERDEFINED; POLYLINE_FORM is 0
    /// and is what an unassigned field reads.
    /// </summary>
    public enum IfcBSplineCurveForm
    {
        POLYLINE_FORM,
        CIRCULAR_ARC,
        ELLIPTIC_ARC,
        PARABOLIC_ARC,
        HYPERBOLIC_ARC,
        UNSPECIFIED
    }

    public enum IfcBSplineSurfaceForm
    {
        PLANE_SURF,
        CYLINDRICAL_SURF,
        CONICAL_SURF,
        SPHERICAL_SURF,
        TOROIDAL_SURF,
        SURF_OF_REVOLUTION,
        RULED_SURF,
        GENERALISED_CONE,
        QUADRIC_SURF,
        SURF_OF_LINEAR_EXTRUSION,
        UNSPECIFIED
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
        NOTDEFINED
    }

    /// <summary>
    /// There is no USERDEFINED or NOTDEFINED member, so every value is a concrete comparison and an
    /// unassigned field reads GREATERTHAN.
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
        NOTINCLUDEDIN
    }

    public enum IfcBoilerTypeEnum
    {
        WATER,
        STEAM,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// GetBrep and SetAtts have the same signatures as in IfcCsgSelect, so a class implementing
    /// both interfaces satisfies them with one method each.
    /// </summary>
    public interface IfcBooleanOperand : IfcInterface
    {
        Rhino.Geometry.Brep GetBrep(bool precise);
        Rhino.Geometry.BoundingBox GetBoundingBox(bool precise);
        void SetAtts(Rhino.DocObjects.ObjectAttributes atts);
    }

    /// <summary>
    /// UNION is 0, INTERSECTION 1 and DIFFERENCE 2; with no NOTDEFINED member, an unassigned
    /// operator means UNION.
    /// </summary>
    public enum IfcBooleanOperator
    {
        UNION,
        INTERSECTION,
        DIFFERENCE
    }

    public enum IfcBuildingElementPartTypeEnum
    {
        INSULATION,
        PRECASTPANEL,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcBuildingElementProxyTypeEnum
    {
        COMPLEX,
        ELEMENT,
        PARTIAL,
        PROVISIONFORVOID,
        USERDEFINED,
        NOTDEFINED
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
        NOTDEFINED
    }

    /// <summary>
    /// Only USERDEFINED (0) and NOTDEFINED (1) exist here, as in the chimney, cost item and curtain
    /// wall enums, so the default value is USERDEFINED rather than NOTDEFINED.
    /// </summary>
    internal enum IfcBurnerTypeEnum
    {
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcCableCarrierFittingTypeEnum
    {
        BEND,
        CROSS,
        REDUCER,
        TEE,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcCableCarrierSegmentTypeEnum
    {
        CABLELADDERSEGMENT,
        CABLETRAYSEGMENT,
        CABLETRUNKINGSEGMENT,
        CONDUITSEGMENT,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcCableFittingTypeEnum
    {
        CONNECTOR,
        ENTRY,
        EXIT,
        JUNCTION,
        TRANSITION,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcCableSegmentTypeEnum
    {
        BUSBARSEGMENT,
        CABLESEGMENT,
        CONDUCTORSEGMENT,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// DEFAULT takes 0, which puts BOTLEFT through TOPRIGHT at 1 to 9 and CENTROID through TOPSHEAR
    /// at 10 to 19. Casting the integer 5 yields MID, and 0 or an unassigned field yields DEFAULT.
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
        TOPSHEAR
    }

    internal enum IfcChangeActionEnum
    {
        NOCHANGE,
        MODIFIED,
        ADDED,
        DELETED,
        NOTDEFINED,
        MODIFIEDADDED,
        MODIFIEDDELETED
    }

    internal enum IfcChillerTypeEnum
    {
        AIRCOOLED,
        WATERCOOLED,
        HEATRECOVERY,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcChimneyTypeEnum
    {
        USERDEFINED,
        NOTDEFINED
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
        NOTDEFINED
    }

    public enum IfcColumnTypeEnum
    {
        COLUMN,
        USERDEFINED,
        NOTDEFINED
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
        NOTDEFINED
    }

    /// <summary>
    /// Only two members and no NOTDEFINED, so an unassigned value reads P_COMPLEX.
    /// </summary>
    public enum IfcComplexPropertyTemplateTypeEnum
    {
        P_COMPLEX,
        Q_COMPLEX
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
        NOTDEFINED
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
        NOTDEFINED
    }

    /// <summary>
    /// NOTDEFINED (3) exists here, but there is no USERDEFINED member.
    /// </summary>
    public enum IfcConnectionTypeEnum
    {
        ATPATH,
        ATSTART,
        ATEND,
        NOTDEFINED
    }

    public enum IfcConstraintEnum
    {
        HARD,
        SOFT,
        ADVISORY,
        USERDEFINED,
        NOTDEFINED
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
        NOTDEFINED
    }

    /// <summary>
    /// NOTDEFINED (9) comes before USERDEFINED (10) here, as in the construction product and crew
    /// resource enums, which is the reverse of most; compare against the named members instead of
    /// assuming a fixed gap between them.
    /// </summary>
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
        NOTDEFINED,
        USERDEFINED
    }

    public enum IfcConstructionProductResourceTypeEnum
    {
        ASSEMBLY,
        FORMWORK,
        NOTDEFINED,
        USERDEFINED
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
        NOTDEFINED
    }

    public enum IfcCooledBeamTypeEnum
    {
        ACTIVE,
        PASSIVE,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcCoolingTowerTypeEnum
    {
        NATURALDRAFT,
        MECHANICALINDUCEDDRAFT,
        MECHANICALFORCEDDRAFT,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcCostItemTypeEnum
    {
        USERDEFINED,
        NOTDEFINED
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
        NOTDEFINED
    }

    /// <summary>
    /// INSULATION through WRAPPING follow NOTDEFINED with values 8 to 11, so, as in
    /// IfcAirTerminalTypeEnum, NOTDEFINED is not the last value.
    /// </summary>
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
        INSULATION,
        MEMBRANE,
        SLEEVING,
        WRAPPING
    }

    public enum IfcCrewResourceTypeEnum
    {
        OFFICE,
        SITE,
        NOTDEFINED,
        USERDEFINED
    }

    /// <summary>
    /// Carries the same GetBrep and SetAtts as IfcBooleanOperand but no GetBoundingBox, so a CSG
    /// select alone cannot be asked for its bounds.
    /// </summary>
    public interface IfcCsgSelect : IfcInterface
    {
        Rhino.Geometry.Brep GetBrep(bool precise);
        void SetAtts(Rhino.DocObjects.ObjectAttributes atts);
    }

    /// <summary>
    /// NOK sits after ZWD, so the list is not in sorted order and ordering by value differs from
    /// ordering by name; NOK has the highest value. There is no USERDEFINED or NOTDEFINED, so an
    /// unassigned field reads AED.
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
        NOK
    }

    public enum IfcCurtainWallTypeEnum
    {
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcCurveInterpolationEnum
    {
        LINEAR,
        LOG_LINEAR,
        LOG_LOG,
        NOTDEFINED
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
        NOTDEFINED
    }

    internal enum IfcDataOriginEnum
    {
        MEASURED, // Values are measured using physical equipment. Formerly PHYSICAL.
        PREDICTED, // Values are predicted based upon building loads, energy models, and other similar sources. Formerly THEORETICAL.
        SIMULATED, // Formerly defined as "Values are computed, using BLAST, DOE2, or similar programs."
        USERDEFINED, // User-defined.
        NOTDEFINED // Undefined.
    }

    /// <summary>
    /// HasContext can be replaced through the interface, but HasAssociations is get-only: callers
    /// may add to or remove from the returned list but cannot put a different list in its place.
    /// </summary>
    public interface IfcDefinitionSelect : IfcInterface
    {
        IfcRelDeclares HasContext { get; set; }
        List<IfcRelAssociates> HasAssociations { get; }
        STPModelData Model { get; }
    }

    /// <summary>
    /// Measure is a bare double on top of IfcValue; this interface carries no unit for it.
    /// </summary>
    public interface IfcDerivedMeasureValue : IfcValue
    {
        double Measure { get; }
    }
    /// <summary>
    /// The list ends with USERDEFINED and has no NOTDEFINED member, unlike most enums here; the
    /// trailing unit notes have no effect on values.
    /// </summary>
    internal enum IfcDerivedUnitEnum
    {
        ANGULARVELOCITYUNIT, // rad/s
        COMPOUNDPLANEANGLEUNIT, // rad
        DYNAMICVISCOSITYUNIT, // Pa.s
        HEATFLUXDENSITYUNIT, // W/m2
        INTEGERCOUNTRATEUNIT, // S-1
        ISOTHERMALMOISTURECAPACITYUNIT, // kg / kg per Kelvin
        KINEMATICVISCOSITYUNIT, // m2/s
        LINEARVELOCITYUNIT, // m/s
        MASSDENSITYUNIT, // kg/m3
        MASSFLOWRATEUNIT, // kg/s
        MOISTUREDIFFUSIVITYUNIT, // kg / m/s
        MOLECULARWEIGHTUNIT, // kg/mol
        SPECIFICHEATCAPACITYUNIT,
        THERMALADMITTANCEUNIT, // W/m2.K
        THERMALCONDUCTANCEUNIT, // W/K
        THERMALRESISTANCEUNIT, // m2.K/W
        THERMALTRANSMITTANCEUNIT, // W/m2.K
        VAPORPERMEABILITYUNIT, // kg/m.s.Pa
        VOLUMETRICFLOWRATEUNIT, // m3/s
        ROTATIONALFREQUENCYUNIT, // hertz
        TORQUEUNIT, // N.m
        MOMENTOFINERTIAUNIT,
        LINEARMOMENTUNIT,
        LINEARFORCEUNIT, // N/m
        PLANARFORCEUNIT, // N/m2
        MODULUSOFELASTICITYUNIT, // Pa
        SHEARMODULUSUNIT, // Pa
        LINEARSTIFFNESSUNIT, // N/m
        ROTATIONALSTIFFNESSUNIT, // N.m/rad
        MODULUSOFSUBGRADEREACTIONUNIT, // N/m3
        ACCELERATIONUNIT, // m/s2
        CURVATUREUNIT, // 1/m
        HEATINGVALUEUNIT, // J/kg
        IONCONCENTRATIONUNIT, // mol/m3
        LUMINOUSINTENSITYDISTRIBUTIONUNIT, // cd/sr
        MASSPERLENGTHUNIT, // kg/m
        MODULUSOFLINEARSUBGRADEREACTIONUNIT, // N/m2
        MODULUSOFROTATIONALSUBGRADEREACTIONUNIT, // N.m/rad
        PHUNIT, // a pH of 7 is neutral, less than 7 acid, and greater than 7 basic (or alkali)
        ROTATIONALMASSUNIT, // kg.m2
        SECTIONAREAINTEGRALUNIT, // m3
        SECTIONMODULUSUNIT, // m3
        SOUNDPOWERUNIT, // W
        SOUNDPRESSUREUNIT, // Pa
        TEMPERATUREGRADIENTUNIT, // Kelvin/m
        THERMALEXPANSIONCOEFFICIENTUNIT, // Strain per Kelvin
        WARPINGCONSTANTUNIT, // m4
        WARPINGMOMENTUNIT, // N.m2
        AREADENSITYUNIT, // kg/m2
        SOUNDPRESSURELEVELUNIT, // dB
        TEMPERATURERATEOFCHANGEUNIT, // Kelvin/s
        USERDEFINED
    }

    internal enum IfcDimensionExtentUsage
    {
        ORIGIN,
        TARGET
    }

    internal enum IfcDirectionSenseEnum
    {
        POSITIVE,
        NEGATIVE
    }

    internal enum IfcDiscreteAccessoryTypeEnum
    {
        ANCHORPLATE,
        BRACKET,
        SHOE,
        USERDEFINED,
        NOTDEFINED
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
        NOTDEFINED
    }

    public enum IfcDistributionPortTypeEnum
    {
        CABLE,
        CABLECARRIER,
        DUCT,
        PIPE,
        USERDEFINED,
        NOTDEFINED
    }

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
        NOTDEFINED
    }

    /// <summary>
    /// Names match IfcDistributionSystemEnum but numbers do not: ELECTRICAL is 5 here and 15 there,
    /// and casting 5 across gives COMPRESSEDAIR. Map between this subset and the full enum by name,
    /// for example Enum.Parse on ToString().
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
        NOTDEFINED
    }
    /// <summary>
    /// Same members in the same order as IfcDistributionSystemEnumCable, so these two agree value
    /// for value; adding a member to only one of them breaks that.
    /// </summary>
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
        NOTDEFINED
    }

    /// <summary>
    /// AIRCONDITIONING is 0 both here and in IfcDistributionSystemEnum, but EXHAUST is 1 here and
    /// 17 there, so only name-based mapping holds.
    /// </summary>
    internal enum IfcDistributionSystemEnumDuct
    {
        AIRCONDITIONING,
        EXHAUST,
        VENTILATION,
        USERDEFINED,
        NOTDEFINED
    }
    /// <summary>
    /// CHEMICAL is 0 here but 2 in IfcDistributionSystemEnum; the same name-based mapping applies.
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
        NOTDEFINED
    }

    public enum IfcDocumentConfidentialityEnum
    {
        PUBLIC,
        RESTRICTED,
        CONFIDENTIAL,
        PERSONAL,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// Unlike HasAssociations on IfcDefinitionSelect, Associates has a setter, so the list
    /// reference itself can be replaced, including with null.
    /// </summary>
    public interface IfcDocumentSelect : IfcInterface
    {
        STPModelData Model { get; }
        List<IfcRelAssociatesDocument> Associates { get; set; }
    }

    /// <summary>
    /// NOTDEFINED (4) exists but USERDEFINED does not; an unassigned status reads DRAFT.
    /// </summary>
    public enum IfcDocumentStatusEnum
    {
        DRAFT,
        FINALDRAFT,
        FINAL,
        REVISION,
        NOTDEFINED
    }

    /// <summary>
    /// REVOLVING and ROLLINGUP are 4 and 5 here but 14 and 15 in IfcDoorTypeOperationEnum, so
    /// converting between the two goes by name.
    /// </summary>
    internal enum IfcDoorPanelOperationEnum
    {
        SWINGING,
        DOUBLE_ACTING,
        SLIDING,
        FOLDING,
        REVOLVING,
        ROLLINGUP,
        USERDEFINED,
        NOTDEFINED
    }

    internal enum IfcDoorPanelPositionEnum
    {
        LEFT,
        MIDDLE,
        RIGHT,
        NOTDEFINED
    }

    /// <summary>
    /// An unassigned value reads ALUMINIUM (0); NOTDEFINED is 8.
    /// </summary>
    public enum IfcDoorStyleConstructionEnum
    {
        ALUMINIUM,
        HIGH_GRADE_STEEL,
        STEEL,
        WOOD,
        ALUMINIUM_WOOD,
        ALUMINIUM_PLASTIC,
        PLASTIC,
        USERDEFINED,
        NOTDEFINED
    }

    public enum IfcDoorTypeEnum
    {
        DOOR,
        GATE,
        TRAPDOOR,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// SINGLE_SWING_LEFT through SWING_FIXED_RIGHT are 0 to 17, USERDEFINED 18 and NOTDEFINED 19.
    /// </summary>
    public enum IfcDoorTypeOperationEnum
    {
        SINGLE_SWING_LEFT,
        SINGLE_SWING_RIGHT,
        DOUBLE_DOOR_SINGLE_SWING,
        DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_LEFT,
        DOUBLE_DOOR_SINGLE_SWING_OPPOSITE_RIGHT,
        DOUBLE_SWING_LEFT,
        DOUBLE_SWING_RIGHT,
        DOUBLE_DOOR_DOUBLE_SWING,
        SLIDING_TO_LEFT,
        SLIDING_TO_RIGHT,
        DOUBLE_DOOR_SLIDING,
        FOLDING_TO_LEFT,
        FOLDING_TO_RIGHT,
        DOUBLE_DOOR_FOLDING,
        REVOLVING,
        ROLLINGUP,
        SWING_FIXED_LEFT,
        SWING_FIXED_RIGHT,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// CONNECTOR is 1 here but 0 in IfcCableFittingTypeEnum, and BEND is 0 here as in
    /// IfcCableCarrierFittingTypeEnum; the shared names do not imply shared numbers.
    /// </summary>
    public enum IfcDuctFittingTypeEnum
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

    /// <summary>
    /// RIGIDSEGMENT is 0, so an unassigned segment type reads as rigid rather than NOTDEFINED (3).
    /// </summary>
    public enum IfcDuctSegmentTypeEnum
    {
        RIGIDSEGMENT,
        FLEXIBLESEGMENT,
        USERDEFINED,
        NOTDEFINED
    }

    /// <summary>
    /// An unassigned field reads FLATOVAL (0), not NOTDEFINED (4); assign NOTDEFINED explicitly
    /// when the shape is unknown.
    /// </summary>
    public enum IfcDuctSilencerTypeEnum
    {
        FLATOVAL,
        RECTANGULAR,
        ROUND,
        USERDEFINED,
        NOTDEFINED
    }
}
