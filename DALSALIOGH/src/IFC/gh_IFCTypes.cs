/*
 * Wraps core data-exchange entities so they can travel between Grasshopper components as Value.
 * Each wrapper has a public empty constructor, an internal one that hands the entity to its base,
 * and an internal copy constructor that casts the other wrapper's Value back to the entity type
 * and chains to that one. Some wrappers also implement an interface whose property returns Value
 * cast to a select type. The placement wrapper additionally keeps the placement's transform so it
 * can cast to Rhino transforms. ComponentExposure holds static panel levels for components to
 * read.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;


using GH_IO.Serialization;

using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Thin wrappers that carry data-exchange entities between components. Each copy constructor
    /// re-wraps the same Value object under its specific type.
    /// </summary>
    public class GH_IFCActorRole : GH_IFCEntity
    {
        /// <summary>
        /// The public empty constructor leaves Value unset; the typed constructors are internal, so
        /// only code in this assembly can wrap an entity.
        /// </summary>
        public GH_IFCActorRole() { }
        internal GH_IFCActorRole(IfcActorRole f) : base(f) { }
        /// <summary>
        /// The as cast gives null when the other wrapper's Value is of another type, and that null
        /// is what reaches the entity constructor.
        /// </summary>
        internal GH_IFCActorRole(GH_IFCActorRole f) : this(f.Value as IfcActorRole) { }
    }
    /// <summary>
    /// Follows the same three-constructor pattern as the other wrappers.
    /// </summary>
    public class GH_IFCCostValue : GH_IFCEntity
    {
        public GH_IFCCostValue() { }
        internal GH_IFCCostValue(IfcCostValue f) : base(f) { }
        internal GH_IFCCostValue(GH_IFCCostValue f) : this(f.Value as IfcCostValue) { }
    }

    public class GH_IFCClassification : GH_IFCEntity
    {
        public GH_IFCClassification() { }
        internal GH_IFCClassification(IfcClassification f) : base(f) { }
        internal GH_IFCClassification(GH_IFCClassification f) : this(f.Value as IfcClassification) { }
    }

    public class GH_IFCDocumentInformation : GH_IFCEntity
    {
        public GH_IFCDocumentInformation() { }
        internal GH_IFCDocumentInformation(IfcDocumentInformation f) : base(f) { }
        internal GH_IFCDocumentInformation(GH_IFCDocumentInformation f) : this(f.Value as IfcDocumentInformation) { }

    }


    /// <summary>
    /// Adds the external-reference interface on top of the plain entity wrapper.
    /// </summary>
    public class GH_IFCExternalReference : GH_IFCEntity, IGH_IfcExternalReference
    {
        public GH_IFCExternalReference() { }
        internal GH_IFCExternalReference(IfcExternalReference f) : base(f) { }
        /// <summary>
        /// The as cast yields null for a Value that is not an external reference.
        /// </summary>
        internal GH_IFCExternalReference(GH_IFCExternalReference f) : this(f.Value as IfcExternalReference) { }

        /// <summary>
        /// Explicit interface implementation, so this property is reachable only through an
        /// IGH_IfcExternalReference reference, not through the class itself.
        /// </summary>
        IfcResourceObjectSelect IGH_IfcExternalReference.IfcResourceObjectSelect
        {
            // Null when Value does not implement the resource select.
            get { return this.Value as IfcResourceObjectSelect; }
        }
    }

    /// <summary>
    /// Deriving from the external-reference wrapper gives this class the same interface property.
    /// </summary>
    public class GH_IFCDocumentReference : GH_IFCExternalReference
    {
        public GH_IFCDocumentReference() { }
        /// <summary>
        /// base(f) binds to the external-reference constructor, so the document reference is stored
        /// as an ordinary Value.
        /// </summary>
        internal GH_IFCDocumentReference(IfcDocumentReference f) : base(f) { }
        internal GH_IFCDocumentReference(GH_IFCDocumentReference f) : this(f.Value as IfcDocumentReference) { }
        


    }

    /// <summary>
    /// Like the document reference, it inherits the external-reference interface from its base
    /// wrapper.
    /// </summary>
    public class GH_IFCLibraryReference : GH_IFCExternalReference
    {
        public GH_IFCLibraryReference() { }
        internal GH_IFCLibraryReference(IfcLibraryReference f) : base(f) { }
        internal GH_IFCLibraryReference(GH_IFCLibraryReference f) : this(f.Value as IfcLibraryReference) { }

    }



    /// <summary>
    /// Wraps the geometric representation context the same way as the plain entities.
    /// </summary>
    public class GH_IFCGeometricRepresentationContext : GH_IFCEntity
    {
        public GH_IFCGeometricRepresentationContext() { }
        internal GH_IFCGeometricRepresentationContext(IfcGeometricRepresentationContext f) : base(f) { }
        internal GH_IFCGeometricRepresentationContext(GH_IFCGeometricRepresentationContext f) : this(f.Value as IfcGeometricRepresentationContext) { }
    }

    public class GH_IFCMaterialConstituent : GH_IFCEntity
    {
        public GH_IFCMaterialConstituent() { }
        internal GH_IFCMaterialConstituent(IfcMaterialConstituent f) : base(f) { }
        internal GH_IFCMaterialConstituent(GH_IFCMaterialConstituent f) : this(f.Value as IfcMaterialConstituent) { }
    }

    public class GH_IFCMaterialConstituentSet : GH_IFCEntity
    {
        public GH_IFCMaterialConstituentSet() { }
        internal GH_IFCMaterialConstituentSet(IfcMaterialConstituentSet f) : base(f) { }
        internal GH_IFCMaterialConstituentSet(GH_IFCMaterialConstituentSet f) : this(f.Value as IfcMaterialConstituentSet) { }
    }

    /// <summary>
    /// Derives from the material-definition wrapper rather than straight from GH_IFCEntity, as does
    /// the profile set below.
    /// </summary>
    public class GH_IFCMaterialLayerSet : GH_IFCMaterialDefinition
    {
        public GH_IFCMaterialLayerSet() { }
        internal GH_IFCMaterialLayerSet(IfcMaterialLayerSet f) : base(f) { }
        internal GH_IFCMaterialLayerSet(GH_IFCMaterialLayerSet f) : this(f.Value as IfcMaterialLayerSet) { }
    }

    public class GH_IFCMaterialProfileSet : GH_IFCMaterialDefinition
    {
        public GH_IFCMaterialProfileSet() { }
        internal GH_IFCMaterialProfileSet(IfcMaterialProfileSet f) : base(f) { }
        internal GH_IFCMaterialProfileSet(GH_IFCMaterialProfileSet f) : this(f.Value as IfcMaterialProfileSet) { }
    }

    public class GH_IFCMaterialUsageDefinition : GH_IFCEntity
    {
        public GH_IFCMaterialUsageDefinition() { }
        internal GH_IFCMaterialUsageDefinition(IfcMaterialUsageDefinition f) : base(f) { }
        internal GH_IFCMaterialUsageDefinition(GH_IFCMaterialUsageDefinition f) : this(f.Value as IfcMaterialUsageDefinition) { }
    }

    public class GH_IFCMeasureWithUnit : GH_IFCEntity
    {
        public GH_IFCMeasureWithUnit() { }
        internal GH_IFCMeasureWithUnit(IfcMeasureWithUnit f) : base(f) { }
        internal GH_IFCMeasureWithUnit(GH_IFCMeasureWithUnit f) : this(f.Value as IfcMeasureWithUnit) { }

    }

    /// <summary>
    /// Adds the unit interface on top of the plain entity wrapper.
    /// </summary>
    public class GH_IFCNamedUnit : GH_IFCEntity, IGH_IfcUnit
    {
        public GH_IFCNamedUnit() { }
        /// <summary>
        /// The unit is passed to the base constructor as STPEntity. IfcUnit exposes the same Value
        /// as the unit-select interface, which is null when the cast fails.
        /// </summary>
        internal GH_IFCNamedUnit(IfcNamedUnit u) : base(u as STPEntity) { }
        /// <summary>
        /// Re-wraps whatever IfcNamedUnit the other wrapper holds, or null if it holds something
        /// else.
        /// </summary>
        internal GH_IFCNamedUnit(GH_IFCNamedUnit a) : this(a.Value as IfcNamedUnit) { }

        /// <summary>
        /// Public and not explicit, unlike the external-reference property, so callers can read it
        /// from the class directly.
        /// </summary>
        public IfcUnit IfcUnit
        {
            get { return this.Value as IfcUnit; }
        }
    }

    public class GH_IFCObjectPlacement : GH_IFCEntity
    {
        public GH_IFCObjectPlacement() { }

        /// <summary>
        /// Starts as a scale by 1.0 about the origin, which is the identity, so an empty placement
        /// casts to no movement.
        /// </summary>
        internal Transform tx = Transform.Scale(Point3d.Origin, 1.0);


        /// <summary>
        /// f must not be null, because its Transform is read to replace the identity default.
        /// </summary>
        internal GH_IFCObjectPlacement(IfcObjectPlacement f) : base(f) { tx = f.Transform; }
        /// <summary>
        /// The copy constructor reads the transform again from the wrapped placement, after the
        /// chained constructor has already set it.
        /// </summary>
        internal GH_IFCObjectPlacement(GH_IFCObjectPlacement f) : this(f.Value as IfcObjectPlacement) 
        { tx = (f.Value as IfcObjectPlacement).Transform; }

        /// <summary>
        /// Casts to a RhinoCommon transform, or to a Grasshopper transform wrapper. Any other
        /// target type is left to the base class.
        /// </summary>
        public override bool CastTo<Q>(ref Q target)
        {
            // True when Q is Transform or any type Transform converts to by reference or boxing;
            // for example, asking for object returns the boxed Transform, not a GH_Transform.
            if (typeof(Q).IsAssignableFrom(GH_TypeLib.t_rc_transform))
            {
                // Boxing to object first is needed because C# will not convert a struct straight
                // to an unconstrained type parameter.
                object obj = (object)tx;
                Q target1 = (Q)obj;
                target = target1;
                return true;
            }
            // Only the exact GH_Transform type matches; this branch is reached only when Q cannot
            // already hold a bare Transform.
            if (typeof(Q) == typeof(GH_Transform))
            {
                // The wrapper is built from the transform held now, so later changes to tx do not
                // reach it.
                object obj = (object)new GH_Transform(this.tx);
                Q target1 = (Q)obj;
                target = target1;
                return true;
            }
            else
            {
                // Every other target type is handed to the base class unchanged.
                return base.CastTo<Q>(ref target);
            }
        }

    }

    public class GH_IFCPerson : GH_IFCEntity
    {
        public GH_IFCPerson() { }
        internal GH_IFCPerson(IfcPerson f) : base(f) { }
        internal GH_IFCPerson(GH_IFCPerson f) : this(f.Value as IfcPerson) { }
    }

    /// <summary>
    /// Adds the style-assignment interface to the plain entity wrapper.
    /// </summary>
    public class GH_IFCPresentationStyle : GH_IFCEntity, IGH_IfcStyleAssignment
    {

        public GH_IFCPresentationStyle() { }
        /// <summary>
        /// As with the named unit, the style is handed to the base as STPEntity.
        /// </summary>
        internal GH_IFCPresentationStyle(IfcPresentationStyle u) : base(u as STPEntity) { }
        internal GH_IFCPresentationStyle(GH_IFCPresentationStyle a) : this(a.Value as IfcPresentationStyle) { }

        /// <summary>
        /// Returns null when the wrapped value is not a style assignment select.
        /// </summary>
        public IfcStyleAssignmentSelect IfcStyleAssignment
        {
            get { return this.Value as IfcStyleAssignmentSelect; }
        }
    }

    public class GH_IFCSurfaceStyleShading : GH_IFCEntity
    {
        public GH_IFCSurfaceStyleShading() { }
        internal GH_IFCSurfaceStyleShading(IfcSurfaceStyleShading f) : base(f) { }
        internal GH_IFCSurfaceStyleShading(GH_IFCSurfaceStyleShading f) : this(f.Value as IfcSurfaceStyleShading) { }
    }

    

    /// <summary>
    /// The lag, task, work, recurrence and period wrappers hold scheduling data and follow the same
    /// constructor pattern.
    /// </summary>
    public class GH_IFCLagTime : GH_IFCEntity
    {
        public GH_IFCLagTime() { }
        internal GH_IFCLagTime(IfcLagTime f) : base(f) { }
        internal GH_IFCLagTime(GH_IFCLagTime f) : this(f.Value as IfcLagTime) { }

    }


    public class GH_IFCTaskTime : GH_IFCEntity
    {
        public GH_IFCTaskTime() { }
        internal GH_IFCTaskTime(IfcTaskTime f) : base(f) { }
        internal GH_IFCTaskTime(GH_IFCTaskTime f) : this(f.Value as IfcTaskTime) { }
    }

    public class GH_IFCWorkTime : GH_IFCEntity
    {
        public GH_IFCWorkTime() { }
        internal GH_IFCWorkTime(IfcWorkTime f) : base(f) { }
        internal GH_IFCWorkTime(GH_IFCWorkTime f) : this(f.Value as IfcWorkTime) { }
    }

    public class GH_IFCRecurrencePattern : GH_IFCEntity
    {
        public GH_IFCRecurrencePattern() { }
        internal GH_IFCRecurrencePattern(IfcRecurrencePattern f) : base(f) { }
        internal GH_IFCRecurrencePattern(GH_IFCRecurrencePattern f) : this(f.Value as IfcRecurrencePattern) { }
    }

    public class GH_IFCTimePeriod : GH_IFCEntity
    {
        public GH_IFCTimePeriod() { }
        internal GH_IFCTimePeriod(IfcTimePeriod f) : base(f) { }
        internal GH_IFCTimePeriod(GH_IFCTimePeriod f) : this(f.Value as IfcTimePeriod) { }
    }


    /// <summary>
    /// Shared panel exposure levels set once in the static constructor. Exposure2 is primary but
    /// hidden as obscure. Levels 1 and 4, 3, 7 and 8, and 5 and 6 match.
    /// </summary>
    internal class ComponentExposure
    {
        /// <summary>
        /// Read by components for their Exposure values; each is assigned in the static constructor
        /// below.
        /// </summary>
        internal static GH_Exposure Exposure1;
        internal static GH_Exposure Exposure2;
        internal static GH_Exposure Exposure3;
        internal static GH_Exposure Exposure4;
        internal static GH_Exposure Exposure5;
        internal static GH_Exposure Exposure6;
        internal static GH_Exposure Exposure7;
        internal static GH_Exposure Exposure8;
        // The element components and the style components show in the first section of their own
        // subcategories.
        internal static GH_Exposure Default = GH_Exposure.primary;
        /// <summary>
        /// Like Default, this is set by its initializer, which runs before the static constructor
        /// body.
        /// </summary>
        internal static GH_Exposure Style = GH_Exposure.primary;

        /// <summary>
        /// Every member is static, so an instance carries no state of its own.
        /// </summary>
        public ComponentExposure() { }

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so readers
        /// never see the unassigned fields.
        /// </summary>
        static ComponentExposure()
        {
            Exposure1 = GH_Exposure.tertiary;
            // The flags combine bitwise, so this level keeps the primary section while also
            // carrying the obscure flag.
            Exposure2 = GH_Exposure.primary | GH_Exposure.obscure;
            Exposure3 = GH_Exposure.secondary;
            Exposure4 = GH_Exposure.tertiary;
            // Quarternary is the Grasshopper enum member's own spelling.
            Exposure5 = GH_Exposure.quarternary;
            Exposure6 = GH_Exposure.quarternary;
            Exposure7 = GH_Exposure.secondary;
            Exposure8 = GH_Exposure.secondary;
        }
    }
}
