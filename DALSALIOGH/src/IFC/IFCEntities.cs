/*
 * Wraps IFC entities and small helper records as Grasshopper goo values so they can pass between
 * components. The property-definition wrappers form a class chain, and their static Create methods
 * choose the most specific wrapper for a given definition. Value, duration, scheduling,
 * reinforcing-bar and tendon records get standalone GH_Goo wrappers that refuse casts and report
 * fixed or keyword-based type names. The boolean-result and connected-face-set wrappers extend the
 * inherited setGeom so that a display mesh exists after it runs. A generic enum wrapper stores its
 * value by enum member name in Grasshopper's chunk-based archives.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Root of the property-definition wrapper chain; each constructor hands the entity up to
    /// GH_IFCRoot, which exposes it as Value.
    /// </summary>
    public class GH_IFCPropertyDefinition : GH_IFCRoot
    {
        /// <summary>
        /// The parameterless constructor leaves the wrapper without an entity, which gives
        /// Grasshopper an empty instance to create; the same holds for the parameterless
        /// constructors throughout this file.
        /// </summary>
        public GH_IFCPropertyDefinition() { }
        internal GH_IFCPropertyDefinition(DALSALIO.IFC.IfcPropertyDefinition entity) : base(entity) { }
        /// <summary>
        /// The copy constructor wraps the same entity object as other and does not clone it. The
        /// cast through object converts the base-typed Value and throws InvalidCastException if it
        /// is not an IfcPropertyDefinition.
        /// </summary>
        internal GH_IFCPropertyDefinition(GH_IFCPropertyDefinition other) : this((DALSALIO.IFC.IfcPropertyDefinition)(object)other.Value) { }

        /// <summary>
        /// First stage of a two-stage dispatch: a property set definition moves on to
        /// GH_IFCPropertySetDefinition.Create, and any other definition gets this base wrapper. The
        /// door and window wrappers below never come out of either Create method; they are built
        /// only through their own constructors.
        /// </summary>
        internal static GH_IFCPropertyDefinition Create(DALSALIO.IFC.IfcPropertyDefinition entity)
        {
            DALSALIO.IFC.IfcPropertySetDefinition setDefinition = entity as DALSALIO.IFC.IfcPropertySetDefinition;
            // A null entity also fails this test, so it ends up wrapped as-is by the base
            // constructor.
            if (setDefinition != null)
            {
                return GH_IFCPropertySetDefinition.Create(setDefinition);
            }
            return new GH_IFCPropertyDefinition(entity);
        }
    }

    /// <summary>
    /// The door and window property wrappers add only typed constructors. Each copy constructor
    /// casts other.Value back to its specific entity type, throwing if it has another type, and
    /// shares that entity.
    /// </summary>
    public class GH_IFCDoorLiningProperties : GH_IFCPropertyDefinition
    {
        public GH_IFCDoorLiningProperties() { }
        internal GH_IFCDoorLiningProperties(DALSALIO.IFC.IfcDoorLiningProperties entity) : base(entity) { }
        internal GH_IFCDoorLiningProperties(GH_IFCDoorLiningProperties other) : this((DALSALIO.IFC.IfcDoorLiningProperties)(object)other.Value) { }
    }

    public class GH_IFCDoorPanelProperties : GH_IFCPropertyDefinition
    {
        public GH_IFCDoorPanelProperties() { }
        internal GH_IFCDoorPanelProperties(DALSALIO.IFC.IfcDoorPanelProperties entity) : base(entity) { }
        internal GH_IFCDoorPanelProperties(GH_IFCDoorPanelProperties other) : this((DALSALIO.IFC.IfcDoorPanelProperties)(object)other.Value) { }
    }

    public class GH_IFCWindowLiningProperties : GH_IFCPropertyDefinition
    {
        public GH_IFCWindowLiningProperties() { }
        internal GH_IFCWindowLiningProperties(DALSALIO.IFC.IfcWindowLiningProperties entity) : base(entity) { }
        internal GH_IFCWindowLiningProperties(GH_IFCWindowLiningProperties other) : this((DALSALIO.IFC.IfcWindowLiningProperties)(object)other.Value) { }
    }

    public class GH_IFCWindowPanelProperties : GH_IFCPropertyDefinition
    {
        public GH_IFCWindowPanelProperties() { }
        internal GH_IFCWindowPanelProperties(DALSALIO.IFC.IfcWindowPanelProperties entity) : base(entity) { }
        internal GH_IFCWindowPanelProperties(GH_IFCWindowPanelProperties other) : this((DALSALIO.IFC.IfcWindowPanelProperties)(object)other.Value) { }
    }

    /// <summary>
    /// Middle of the chain; a wrapper of this exact type means the definition was a set definition
    /// but not an IfcPropertySet.
    /// </summary>
    public class GH_IFCPropertySetDefinition : GH_IFCPropertyDefinition
    {
        public GH_IFCPropertySetDefinition() { }
        internal GH_IFCPropertySetDefinition(DALSALIO.IFC.IfcPropertySetDefinition entity) : base(entity) { }
        internal GH_IFCPropertySetDefinition(GH_IFCPropertySetDefinition other) : this((DALSALIO.IFC.IfcPropertySetDefinition)(object)other.Value) { }

        /// <summary>
        /// Second stage of the dispatch. For example, calling GH_IFCPropertyDefinition.Create with
        /// an IfcPropertySet passes both type tests and yields a GH_IFCPropertySet, while another
        /// kind of set definition stops here with this wrapper.
        /// </summary>
        internal static GH_IFCPropertySetDefinition Create(DALSALIO.IFC.IfcPropertySetDefinition entity)
        {
            DALSALIO.IFC.IfcPropertySet propertySet = entity as DALSALIO.IFC.IfcPropertySet;
            if (propertySet != null)
            {
                return new GH_IFCPropertySet(propertySet);
            }
            return new GH_IFCPropertySetDefinition(entity);
        }
    }

    /// <summary>
    /// Leaf of the property chain, and the only type that GH_IFCPropertySetDefinition.Create builds
    /// besides itself.
    /// </summary>
    public class GH_IFCPropertySet : GH_IFCPropertySetDefinition
    {
        public GH_IFCPropertySet() { }
        internal GH_IFCPropertySet(DALSALIO.IFC.IfcPropertySet entity) : base(entity) { }
        internal GH_IFCPropertySet(GH_IFCPropertySet other) : this((DALSALIO.IFC.IfcPropertySet)(object)other.Value) { }
    }

    /// <summary>
    /// Holds an interface-typed IFC value directly through GH_Goo instead of going through the
    /// GH_IFCRoot chain.
    /// </summary>
    public class GH_IFCInterface : Grasshopper.Kernel.Types.GH_Goo<DALSALIO.IFC.IfcInterface>
    {
        public GH_IFCInterface() { }
        /// <summary>
        /// The copy shares the same Value reference.
        /// </summary>
        internal GH_IFCInterface(GH_IFCInterface other) : base(other.Value) { }
        internal GH_IFCInterface(DALSALIO.IFC.IfcInterface value) : base(value) { }

        /// <summary>
        /// Because every cast is refused, Grasshopper cannot turn other data into this type
        /// implicitly; values reach it only through the internal constructors.
        /// </summary>
        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCInterface(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reports the namespace-qualified runtime type name of the wrapped object, so a subclass
        /// holding a concrete object shows that object's class. The fixed "IfcInterface" appears
        /// only when the wrapper is empty.
        /// </summary>
        public override string TypeDescription
        {
            get
            {
                if (Value == null)
                {
                    return "IfcInterface";
                }
                return Value.GetType().ToString();
            }
        }

        public override string TypeName
        {
            get
            {
                if (Value == null)
                {
                    return "IfcInterface";
                }
                return Value.GetType().ToString();
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        /// <summary>
        /// Returns the literal text "null" for an empty wrapper, so the display never dereferences
        /// a missing value.
        /// </summary>
        public override string ToString()
        {
            if (Value == null)
            {
                return "null";
            }
            return Value.ToString();
        }
    }

    /// <summary>
    /// Stores its value in the inherited GH_Goo&lt;IfcInterface&gt; Value. Its copy constructor
    /// casts that value back and throws if it is not an IfcPresentationStyleSelect.
    /// </summary>
    public class GH_IFCPresentationStyleSelect : GH_IFCInterface
    {
        public GH_IFCPresentationStyleSelect() { }
        internal GH_IFCPresentationStyleSelect(DALSALIO.IFC.IfcPresentationStyleSelect value) : base(value) { }
        internal GH_IFCPresentationStyleSelect(GH_IFCPresentationStyleSelect other) : this((DALSALIO.IFC.IfcPresentationStyleSelect)(object)other.Value) { }
    }

    /// <summary>
    /// Wraps a derived measure value. Together with GH_IFCMeasureValue and GH_IFCSimpleValue it
    /// implements IGH_IFCValue, so callers can read any of the three as a plain IfcValue without
    /// knowing which kind they hold.
    /// </summary>
    public class GH_IFCDerivedMeasureValue : Grasshopper.Kernel.Types.GH_Goo<DALSALIO.IFC.IfcDerivedMeasureValue>, IGH_IFCValue
    {
        public GH_IFCDerivedMeasureValue() { }
        internal GH_IFCDerivedMeasureValue(GH_IFCDerivedMeasureValue other) : base(other.Value) { }
        internal GH_IFCDerivedMeasureValue(DALSALIO.IFC.IfcDerivedMeasureValue value) : base(value) { }

        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCDerivedMeasureValue(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Uses the value's own keyword from getKW as the type name, which names the concrete kind
        /// of value; the fixed class-level name is only the fallback for an empty wrapper.
        /// </summary>
        public override string TypeDescription
        {
            get
            {
                if (Value == null)
                {
                    return "IfcDerivedMeasureValue";
                }
                return Value.getKW;
            }
        }

        public override string TypeName
        {
            get
            {
                if (Value == null)
                {
                    return "IfcDerivedMeasureValue";
                }
                return Value.getKW;
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        public override string ToString()
        {
            if (Value == null)
            {
                return "null";
            }
            return Value.ToString();
        }

        /// <summary>
        /// An explicit cast of the wrapped value, used by IGH_IFCValue consumers; it throws
        /// InvalidCastException if the object is not an IfcValue.
        /// </summary>
        public DALSALIO.IFC.IfcValue IfcValue
        {
            get
            {
                return (DALSALIO.IFC.IfcValue)Value;
            }
        }
    }

    /// <summary>
    /// Has the same shape as GH_IFCDerivedMeasureValue, applied to measure values; only the
    /// fallback type name differs.
    /// </summary>
    public class GH_IFCMeasureValue : Grasshopper.Kernel.Types.GH_Goo<DALSALIO.IFC.IfcMeasureValue>, IGH_IFCValue
    {
        public GH_IFCMeasureValue() { }
        internal GH_IFCMeasureValue(GH_IFCMeasureValue other) : base(other.Value) { }
        internal GH_IFCMeasureValue(DALSALIO.IFC.IfcMeasureValue value) : base(value) { }

        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCMeasureValue(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeDescription
        {
            get
            {
                if (Value == null)
                {
                    return "IfcMeasureValue";
                }
                return Value.getKW;
            }
        }

        public override string TypeName
        {
            get
            {
                if (Value == null)
                {
                    return "IfcMeasureValue";
                }
                return Value.getKW;
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        public override string ToString()
        {
            if (Value == null)
            {
                return "null";
            }
            return Value.ToString();
        }

        /// <summary>
        /// Gives IGH_IFCValue access with the same cast, so it has the same throwing behaviour.
        /// </summary>
        public DALSALIO.IFC.IfcValue IfcValue
        {
            get
            {
                return (DALSALIO.IFC.IfcValue)Value;
            }
        }
    }

    /// <summary>
    /// Has the same shape again, applied to simple values. Its IfcValue property lets the three
    /// wrappers be handled uniformly.
    /// </summary>
    public class GH_IFCSimpleValue : Grasshopper.Kernel.Types.GH_Goo<DALSALIO.IFC.IfcSimpleValue>, IGH_IFCValue
    {
        public GH_IFCSimpleValue() { }
        internal GH_IFCSimpleValue(GH_IFCSimpleValue other) : base(other.Value) { }
        internal GH_IFCSimpleValue(DALSALIO.IFC.IfcSimpleValue value) : base(value) { }

        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCSimpleValue(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeDescription
        {
            get
            {
                if (Value == null)
                {
                    return "IfcSimpleValue";
                }
                return Value.getKW;
            }
        }

        public override string TypeName
        {
            get
            {
                if (Value == null)
                {
                    return "IfcSimpleValue";
                }
                return Value.getKW;
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        public override string ToString()
        {
            if (Value == null)
            {
                return "null";
            }
            return Value.ToString();
        }

        public DALSALIO.IFC.IfcValue IfcValue
        {
            get
            {
                return (DALSALIO.IFC.IfcValue)Value;
            }
        }
    }

    /// <summary>
    /// A bounded-value property sits under GH_IFCSimpleProperty rather than the property-definition
    /// chain; its copy constructor shares the entity.
    /// </summary>
    public class GH_IFCPropertyBoundedValue : GH_IFCSimpleProperty
    {
        public GH_IFCPropertyBoundedValue() { }
        internal GH_IFCPropertyBoundedValue(DALSALIO.IFC.IfcPropertyBoundedValue entity) : base(entity) { }
        internal GH_IFCPropertyBoundedValue(GH_IFCPropertyBoundedValue other) : this((DALSALIO.IFC.IfcPropertyBoundedValue)(object)other.Value) { }
    }

    /// <summary>
    /// A pair of dates in which DateTime.MinValue marks an end that has not been set.
    /// </summary>
    public class StartFinish
    {
        /// <summary>
        /// Both ends start at MinValue, so a fresh instance counts as having neither a start nor a
        /// finish.
        /// </summary>
        internal System.DateTime start = System.DateTime.MinValue;
        internal System.DateTime finish = System.DateTime.MinValue;
        internal System.DateTime Start { get { return start; } set { start = value; } }
        internal System.DateTime Finish { get { return finish; } set { finish = value; } }
        public StartFinish() { }
        internal StartFinish(System.DateTime start, System.DateTime finish)
        {
            this.start = start;
            this.finish = finish;
        }

        /// <summary>
        /// Each end is printed only when it differs from MinValue, and the start text keeps a
        /// trailing space. For example, a set start with an unset finish gives "Start: &lt;date&gt;
        /// ", and two unset ends give an empty string.
        /// </summary>
        public override string ToString()
        {
            return (start != DateTime.MinValue ? "Start: " + start.ToString() + " " : "") + (finish != DateTime.MinValue ? "Finish: " + finish.ToString() : "");
        }
    }

    /// <summary>
    /// Wraps a StartFinish so a date pair can travel through Grasshopper.
    /// </summary>
    public class GH_StartFinish : Grasshopper.Kernel.Types.GH_Goo<StartFinish>
    {
        /// <summary>
        /// The default holds a real StartFinish with both ends unset instead of null, so ToString
        /// works on a fresh wrapper.
        /// </summary>
        public GH_StartFinish() : base(new StartFinish(DateTime.MinValue, DateTime.MinValue)) { }
        /// <summary>
        /// Shares other's StartFinish object, so Duplicate yields a wrapper whose dates are the
        /// same object; setting Start through one changes what the other shows.
        /// </summary>
        internal GH_StartFinish(GH_StartFinish other) : base(other.Value) { }
        internal GH_StartFinish(StartFinish value) : base(value) { }

        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_StartFinish(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "StartFinish";
            }
        }

        public override string TypeName
        {
            get
            {
                return "StartFinish";
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        /// <summary>
        /// Delegates to StartFinish.ToString, so a wrapper with both ends unset displays as an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// Wraps an IfcDuration for use in Grasshopper.
    /// </summary>
    public class GH_IFCDuration : Grasshopper.Kernel.Types.GH_Goo<DALSALIO.IFC.IfcDuration>
    {
        /// <summary>
        /// The default is a duration with all six components set to zero, so Value is never null
        /// after parameterless construction.
        /// </summary>
        public GH_IFCDuration() : base(new DALSALIO.IFC.IfcDuration(0, 0, 0, 0, 0, 0)) { }
        /// <summary>
        /// Shares other's IfcDuration object rather than copying it.
        /// </summary>
        internal GH_IFCDuration(GH_IFCDuration other) : base(other.Value) { }
        internal GH_IFCDuration(DALSALIO.IFC.IfcDuration value) : base(value) { }

        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCDuration(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "Duration";
            }
        }

        public override string TypeName
        {
            get
            {
                return "Duration";
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// A precedence link between two processes together with the sequence type between them.
    /// </summary>
    public class ProcessPrecedes
    {
        internal DALSALIO.IFC.IfcProcess relatingProcess;
        internal DALSALIO.IFC.IfcProcess relatedProcess;
        /// <summary>
        /// Keeps FINISH_START when the parameterless constructor is used; the other constructor
        /// overwrites it.
        /// </summary>
        internal DALSALIO.IFC.IfcSequenceEnum sequenceType = DALSALIO.IFC.IfcSequenceEnum.FINISH_START;
        // The lag time; none unless set.
        internal DALSALIO.IFC.STPEntity TimeLag;
        public ProcessPrecedes() { }
        /// <summary>
        /// Sets the two processes and the sequence type; TimeLag is not touched here.
        /// </summary>
        internal ProcessPrecedes(DALSALIO.IFC.IfcProcess relatingProcess, DALSALIO.IFC.IfcProcess relatedProcess, DALSALIO.IFC.IfcSequenceEnum sequenceType)
        {
            this.relatingProcess = relatingProcess;
            this.relatedProcess = relatedProcess;
            this.sequenceType = sequenceType;
        }

        /// <summary>
        /// String concatenation turns a null process into empty text. For example, a default
        /// instance prints as two spaces followed by FINISH_START.
        /// </summary>
        public override string ToString()
        {
            return relatingProcess + " " + relatedProcess + " " + sequenceType;
        }
    }

    /// <summary>
    /// Wraps a ProcessPrecedes; Duplicate shares the same record object.
    /// </summary>
    public class GH_ProcessPrecedes : Grasshopper.Kernel.Types.GH_Goo<ProcessPrecedes>
    {
        /// <summary>
        /// The default wraps a fresh record, so ToString has an object to call even before any
        /// process is assigned.
        /// </summary>
        public GH_ProcessPrecedes() : base(new ProcessPrecedes()) { }
        internal GH_ProcessPrecedes(GH_ProcessPrecedes other) : base(other.Value) { }
        internal GH_ProcessPrecedes(ProcessPrecedes value) : base(value) { }

        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_ProcessPrecedes(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "ProcessPrecedes";
            }
        }

        public override string TypeName
        {
            get
            {
                return "ProcessPrecedes";
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// Wraps a product representation on the GH_IFCGEntity base.
    /// </summary>
    public class GH_IFCProductRepresentation : GH_IFCGEntity
    {
        public GH_IFCProductRepresentation() { }
        internal GH_IFCProductRepresentation(DALSALIO.IFC.IfcProductRepresentation entity) : base(entity) { }
        internal GH_IFCProductRepresentation(GH_IFCProductRepresentation other) : this((DALSALIO.IFC.IfcProductRepresentation)(object)other.Value) { }
    }

    /// <summary>
    /// Wraps a representation and also implements the layered-item wrapper interface.
    /// </summary>
    public class GH_IFCRepresentation : GH_IFCGEntity, IGH_IFC_IfcLayeredItemWrapper
    {
        public GH_IFCRepresentation() { }
        internal GH_IFCRepresentation(DALSALIO.IFC.IfcRepresentation entity) : base(entity) { }
        internal GH_IFCRepresentation(GH_IFCRepresentation other) : this((DALSALIO.IFC.IfcRepresentation)(object)other.Value) { }

        /// <summary>
        /// An explicit interface member, reachable only through IGH_IFC_IfcLayeredItemWrapper; the
        /// as cast yields null when the entity is not an IfcLayeredItem.
        /// </summary>
        DALSALIO.IFC.IfcLayeredItem IGH_IFC_IfcLayeredItemWrapper.__IfcLayeredItem { get { return this.Value as DALSALIO.IFC.IfcLayeredItem; } }
    }

    /// <summary>
    /// Adds nothing but typed constructors; it inherits the layered-item access.
    /// </summary>
    public class GH_IFCStyledRepresentation : GH_IFCRepresentation
    {
        public GH_IFCStyledRepresentation() { }
        internal GH_IFCStyledRepresentation(DALSALIO.IFC.IfcStyledRepresentation entity) : base(entity) { }
        internal GH_IFCStyledRepresentation(GH_IFCStyledRepresentation other) : this((DALSALIO.IFC.IfcStyledRepresentation)(object)other.Value) { }
    }

    /// <summary>
    /// Geometry wrapper for a boolean result, with a Brep source and mesh generation built on top
    /// of the base class.
    /// </summary>
    public class GH_IFCBooleanResult : GH_IFCGeometricRepresentationItem
    {
        public GH_IFCBooleanResult() { }
        internal GH_IFCBooleanResult(GH_IFCBooleanResult other) : this((DALSALIO.IFC.IfcBooleanResult)(object)other.Value) { }
        internal GH_IFCBooleanResult(DALSALIO.IFC.IfcBooleanResult entity) : base(entity) { }

        /// <summary>
        /// DuplicateGeometry and Duplicate both build a new wrapper around the same entity; no
        /// geometry is copied here.
        /// </summary>
        public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
        {
            return new GH_IFCBooleanResult(this);
        }

        /// <summary>
        /// Delegates Brep creation to the wrapped IfcBooleanResult.
        /// </summary>
        internal override Rhino.Geometry.Brep GetBrep()
        {
            return (this.Value as DALSALIO.IFC.IfcBooleanResult).GetBrep(true);
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCBooleanResult(this);
        }

        public override string TypeDescription
        {
            get
            {
                if (Value != null)
                {
                    return Value.KeyWord;
                }
                return "IfcBooleanResult";
            }
        }

        public override string TypeName
        {
            get
            {
                if (Value != null)
                {
                    return Value.KeyWord;
                }
                return "IfcBooleanResult";
            }
        }

        /// <summary>
        /// Lets the base fill the shared mesh and solid fields first, then derives a mesh from the
        /// solid if the base produced none.
        /// </summary>
        internal override void setGeom(MeshGenerator.MeshQuality meshSettings)
        {
            base.setGeom(meshSettings);
            // Stops when a mesh already exists, since there is nothing to add, or when there is no
            // solid to mesh.
            if (mesh != null || solid == null) { return; }

            {
                // Minimal meshing parameters favour a coarse, fast mesh over fidelity.
                Rhino.Geometry.Mesh[] tmp = Rhino.Geometry.Mesh.CreateFromBrep(solid, Rhino.Geometry.MeshingParameters.Minimal);
                // A null result is replaced by an empty mesh, so mesh is non-null after this path
                // and later calls return early at the check above.
                if (tmp == null)
                {
                    mesh = new Rhino.Geometry.Mesh();
                    return;
                }
                // A single piece is used directly without an extra copy.
                if (tmp.Length == 1)
                {
                    mesh = tmp[0];
                    return;
                }
                // Several pieces are merged into one mesh; for example, three meshes returned for
                // a three-face Brep are appended in order to a new, empty mesh.
                mesh = new Rhino.Geometry.Mesh();
                foreach (Rhino.Geometry.Mesh m in tmp)
                {
                    mesh.Append(m);
                }
            }
        }
    }

    /// <summary>
    /// Wraps a boundary node condition on the non-geometric GH_IFCEntity base.
    /// </summary>
    public class GH_IFCBoundaryNodeCondition : GH_IFCEntity
    {
        public GH_IFCBoundaryNodeCondition() { }
        internal GH_IFCBoundaryNodeCondition(DALSALIO.IFC.IfcBoundaryNodeCondition entity) : base(entity) { }
        internal GH_IFCBoundaryNodeCondition(GH_IFCBoundaryNodeCondition other) : this((DALSALIO.IFC.IfcBoundaryNodeCondition)(object)other.Value) { }
    }

    /// <summary>
    /// Topological wrapper whose display mesh comes straight from the face set.
    /// </summary>
    public class GH_IFCConnectedFaceSet : GH_IFCTopologicalRepresentationItem
    {
        public GH_IFCConnectedFaceSet() { }
        internal GH_IFCConnectedFaceSet(GH_IFCConnectedFaceSet other) : this((DALSALIO.IFC.IfcConnectedFaceSet)(object)other.Value) { }
        internal GH_IFCConnectedFaceSet(DALSALIO.IFC.IfcConnectedFaceSet entity) : base(entity) { }

        public override Grasshopper.Kernel.Types.IGH_GeometricGoo DuplicateGeometry()
        {
            return new GH_IFCConnectedFaceSet(this);
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCConnectedFaceSet(this);
        }

        /// <summary>
        /// Rebuilds the mesh when no geometry exists yet, and also whenever GEOMETRY_DEPENDENT
        /// quality is requested.
        /// </summary>
        internal override void setGeom(MeshGenerator.MeshQuality meshSettings)
        {
            bool done = base.mHasGeometry;
            // For example, with mHasGeometry true and any quality other than GEOMETRY_DEPENDENT
            // the method returns at once; with GEOMETRY_DEPENDENT it recomputes the mesh even
            // though geometry already exists.
            if (done && meshSettings != MeshGenerator.MeshQuality.GEOMETRY_DEPENDENT)
            {
                return;
            }
            DALSALIO.IFC.IfcConnectedFaceSet faceSet = Value as DALSALIO.IFC.IfcConnectedFaceSet;
            // Takes the mesh directly from the entity, bypassing the base geometry path.
            mesh = faceSet.getMesh();
            if (mesh != null)
            {
                // Marks the geometry as present so later calls can take the early return above.
                base.mHasGeometry = true;
                return;
            }
            // When the face set yields no mesh, the inherited geometry generation is used instead.
            base.setGeom(meshSettings);
        }

        /// <summary>
        /// Shows the entity keyword, or the literal text "null" when the wrapper is empty.
        /// </summary>
        public override string ToString()
        {
            if (Value != null)
            {
                return Value.KeyWord;
            }
            return "null";
        }
    }

    /// <summary>
    /// A closed shell reuses the face-set meshing and display without change.
    /// </summary>
    public class GH_IFCClosedShell : GH_IFCConnectedFaceSet
    {
        public GH_IFCClosedShell() { }
        internal GH_IFCClosedShell(GH_IFCClosedShell other) : this((DALSALIO.IFC.IfcClosedShell)(object)other.Value) { }
        internal GH_IFCClosedShell(DALSALIO.IFC.IfcClosedShell entity) : base(entity) { }
    }

    public class GH_IFCFaceBasedSurfaceModel : GH_IFCGeometricRepresentationItem
    {
        /// <summary>
        /// Starts as Plane.Unset, meaning no plane until something assigns one.
        /// </summary>
        internal Rhino.Geometry.Plane brepPlane = Rhino.Geometry.Plane.Unset;
        public GH_IFCFaceBasedSurfaceModel() { }
        internal GH_IFCFaceBasedSurfaceModel(GH_IFCFaceBasedSurfaceModel other) : this((DALSALIO.IFC.IfcFaceBasedSurfaceModel)(object)other.Value) { }
        internal GH_IFCFaceBasedSurfaceModel(DALSALIO.IFC.IfcFaceBasedSurfaceModel entity) : base(entity) { }
    }

    /// <summary>
    /// Reinforcing-bar settings gathered in one object: a circular profile, the cross-sectional
    /// area, the bar type, the surface type and the material.
    /// </summary>
    public class IFCReinforcingBarProperty
    {
        internal DALSALIO.IFC.IfcCircleProfileDef profile;
        internal double reinforcingBarCrossSectionalArea;
        internal DALSALIO.IFC.IfcReinforcingBarTypeEnum type;
        internal DALSALIO.IFC.IfcReinforcingBarSurfaceEnum surface;
        internal DALSALIO.IFC.IfcMaterial material;
        public IFCReinforcingBarProperty() { }
        internal IFCReinforcingBarProperty(DALSALIO.IFC.STPModelData model, double radius, DALSALIO.IFC.IfcMaterial material, double crossSectionalArea, DALSALIO.IFC.IfcReinforcingBarTypeEnum type, DALSALIO.IFC.IfcReinforcingBarSurfaceEnum surface, List<int> ids)
        {
            // The profile is named from the given value and receives half of it. For example, 16
            // produces the name "Ø16" and passes 8. ToString uses the current culture, so 12.5 may
            // appear as "12,5" in the name.
            profile = new DALSALIO.IFC.IfcCircleProfileDef(model, "Ø" + radius.ToString(), radius / 2, ids);
            this.material = material;
            reinforcingBarCrossSectionalArea = crossSectionalArea;
            this.type = type;
            this.surface = surface;
        }
    }

    /// <summary>
    /// Wraps an IFCReinforcingBarProperty; Duplicate shares the same settings object.
    /// </summary>
    public class GH_IFCReinforcingBarProperty : Grasshopper.Kernel.Types.GH_Goo<IFCReinforcingBarProperty>
    {
        public GH_IFCReinforcingBarProperty() { }
        internal GH_IFCReinforcingBarProperty(GH_IFCReinforcingBarProperty other) : base(other.Value) { }
        internal GH_IFCReinforcingBarProperty(IFCReinforcingBarProperty value) : base(value) { }

        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCReinforcingBarProperty(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "ReinforcingBarProperty";
            }
        }

        public override string TypeName
        {
            get
            {
                return "ReinforcingBarProperty";
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        /// <summary>
        /// Always shows the same fixed text, whatever the bar settings.
        /// </summary>
        public override string ToString()
        {
            return "ReinforcingBarProperty";
        }
    }

    /// <summary>
    /// Wraps a structural analysis model on the GH_IFCGEntity base.
    /// </summary>
    public class GH_IFCStructuralAnalysisModel : GH_IFCGEntity
    {
        public GH_IFCStructuralAnalysisModel() { }
        internal GH_IFCStructuralAnalysisModel(DALSALIO.IFC.IfcStructuralAnalysisModel entity) : base(entity) { }
        internal GH_IFCStructuralAnalysisModel(GH_IFCStructuralAnalysisModel other) : this((DALSALIO.IFC.IfcStructuralAnalysisModel)(object)other.Value) { }

        /// <summary>
        /// Appends the model's Name to the base text when an entity is present; an empty wrapper
        /// gets only the base text.
        /// </summary>
        public override string ToString()
        {
            string s = base.ToString();

            if (Value != null)
            {
                s = s + " " + ((DALSALIO.IFC.IfcStructuralAnalysisModel)(object)Value).Name;
            }
            return s;
        }
    }

    /// <summary>
    /// Tendon settings: a circular profile, diameter, area text, tendon type and force/slip values,
    /// all stored as given.
    /// </summary>
    public class IFCTendonProperty
    {
        internal DALSALIO.IFC.IfcCircleProfileDef profile;
        internal double tendonNominalDiameter;
        /// <summary>
        /// The area is kept as text and starts as an empty string rather than null.
        /// </summary>
        internal string tendonCrossSectionArea = "";
        internal DALSALIO.IFC.IfcTendonTypeEnum type;
        internal double maxTensile;
        internal double yield;
        internal double pretension;
        internal double jackingForce;
        internal double anchorageSlip;
        public IFCTendonProperty() { }
        internal IFCTendonProperty(DALSALIO.IFC.STPModelData model, double radius, double nominalDiameter, string crossSectionArea, DALSALIO.IFC.IfcTendonTypeEnum type, double maxTensile, double yield, double pretension, double jackingForce, double anchorageSlip, ref List<int> ids)
        {
            // Builds the profile exactly as the reinforcing-bar settings do: the name comes from
            // the value and the profile gets half of it. The ids list is passed to the profile,
            // and this constructor does not reassign it.
            profile = new DALSALIO.IFC.IfcCircleProfileDef(model, "Ø" + radius.ToString(), radius / 2, ids);
            tendonNominalDiameter = nominalDiameter;
            tendonCrossSectionArea = crossSectionArea;
            this.type = type;
            this.maxTensile = maxTensile;
            this.yield = yield;
            this.pretension = pretension;
            this.jackingForce = jackingForce;
            this.anchorageSlip = anchorageSlip;
        }
    }

    /// <summary>
    /// Wraps an IFCTendonProperty; the display text is fixed, as with the reinforcing-bar wrapper.
    /// </summary>
    public class GH_IFCTendonProperty : Grasshopper.Kernel.Types.GH_Goo<IFCTendonProperty>
    {
        public GH_IFCTendonProperty() { }
        internal GH_IFCTendonProperty(GH_IFCTendonProperty other) : base(other.Value) { }
        internal GH_IFCTendonProperty(IFCTendonProperty value) : base(value) { }

        public override bool CastFrom(object source)
        {
            return false;
        }

        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return new GH_IFCTendonProperty(this);
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "TendonProperty";
            }
        }

        public override string TypeName
        {
            get
            {
                return "TendonProperty";
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        public override string ToString()
        {
            return "TendonProperty";
        }
    }

    /// <summary>
    /// Base for enum-valued goo; it keys both display and persistence on the enum type's short
    /// name.
    /// </summary>
    public abstract class GH_IFCEnum<T> : Grasshopper.Kernel.Types.GH_Goo<T>
    {
        /// <summary>
        /// Set once in the constructor, for example "IfcBeamTypeEnum", and used as the type name,
        /// description, chunk name and key.
        /// </summary>
        protected string mName = "";
        public GH_IFCEnum(T t) : base(t) { mName = typeof(T).Name; }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Hands back this same instance, so the duplicate and the source are one object.
        /// </summary>
        public override Grasshopper.Kernel.Types.IGH_Goo Duplicate()
        {
            return this;
        }

        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        public override string TypeDescription
        {
            get
            {
                return mName;
            }
        }

        public override string TypeName
        {
            get
            {
                return mName;
            }
        }

        /// <summary>
        /// Looks for a chunk named after the enum type and reads the string stored under that same
        /// name. If the chunk is absent, Value keeps whatever the constructor set, and true is
        /// still returned.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            GH_IO.Serialization.GH_IReader gh_p = reader.FindChunk(mName);
            if (gh_p != null)
            {
                // Enum.Parse matches the member name case-sensitively and throws ArgumentException
                // for a name the enum lacks, so T must be an enum type. For example, the text
                // "NOTDEFINED" under chunk "IfcBeamTypeEnum" restores IfcBeamTypeEnum.NOTDEFINED.
                Value = (T)Enum.Parse(typeof(T), gh_p.GetString(mName));
            }
            return true;
        }

        /// <summary>
        /// Writes the member name as text under a chunk and key both equal to mName, which is the
        /// layout Read expects.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            GH_IO.Serialization.GH_IWriter gh_p = writer.CreateChunk(mName);
            gh_p.SetString(mName, Value.ToString());
            return true;
        }
    }

    /// <summary>
    /// Each concrete enum wrapper binds one IFC enum to GH_IFCEnum. Its parameterless constructor
    /// starts at NOTDEFINED, so a fresh instance holds a defined value before Read runs.
    /// </summary>
    public class GH_IFCActionSourceTypeEnum : GH_IFCEnum<DALSALIO.IFC.IfcActionSourceTypeEnum>
    {
        public GH_IFCActionSourceTypeEnum() : base(DALSALIO.IFC.IfcActionSourceTypeEnum.NOTDEFINED) { }
        public GH_IFCActionSourceTypeEnum(DALSALIO.IFC.IfcActionSourceTypeEnum v) : base(v) { }
    }

    public class GH_IFCActionTypeEnum : GH_IFCEnum<DALSALIO.IFC.IfcActionTypeEnum>
    {
        public GH_IFCActionTypeEnum() : base(DALSALIO.IFC.IfcActionTypeEnum.NOTDEFINED) { }
        public GH_IFCActionTypeEnum(DALSALIO.IFC.IfcActionTypeEnum v) : base(v) { }
    }

    public class GH_IFCActuatorType : GH_IFCEnum<DALSALIO.IFC.IfcActuatorTypeEnum>
    {
        public GH_IFCActuatorType() : base(DALSALIO.IFC.IfcActuatorTypeEnum.NOTDEFINED) { }
        public GH_IFCActuatorType(DALSALIO.IFC.IfcActuatorTypeEnum v) : base(v) { }
    }

    public class GH_IFCAirTerminalType : GH_IFCEnum<DALSALIO.IFC.IfcAirTerminalTypeEnum>
    {
        public GH_IFCAirTerminalType() : base(DALSALIO.IFC.IfcAirTerminalTypeEnum.NOTDEFINED) { }
        public GH_IFCAirTerminalType(DALSALIO.IFC.IfcAirTerminalTypeEnum v) : base(v) { }
    }

    public class GH_IFCAlarmType : GH_IFCEnum<DALSALIO.IFC.IfcAlarmTypeEnum>
    {
        public GH_IFCAlarmType() : base(DALSALIO.IFC.IfcAlarmTypeEnum.NOTDEFINED) { }
        public GH_IFCAlarmType(DALSALIO.IFC.IfcAlarmTypeEnum v) : base(v) { }
    }

    public class GH_IFCBeamTypeEnum : GH_IFCEnum<DALSALIO.IFC.IfcBeamTypeEnum>
    {
        public GH_IFCBeamTypeEnum() : base(DALSALIO.IFC.IfcBeamTypeEnum.NOTDEFINED) { }
        public GH_IFCBeamTypeEnum(DALSALIO.IFC.IfcBeamTypeEnum v) : base(v) { }
    }

    /// <summary>
    /// This enum uses UNSPECIFIED as its starting value instead of NOTDEFINED.
    /// </summary>
    public class GH_IfcBSplineSurfaceForm : GH_IFCEnum<DALSALIO.IFC.IfcBSplineSurfaceForm>
    {
        public GH_IfcBSplineSurfaceForm() : base(DALSALIO.IFC.IfcBSplineSurfaceForm.UNSPECIFIED) { }
        public GH_IfcBSplineSurfaceForm(DALSALIO.IFC.IfcBSplineSurfaceForm v) : base(v) { }
    }

    public class GH_IFCBuildingElementPartType : GH_IFCEnum<DALSALIO.IFC.IfcBuildingElementPartTypeEnum>
    {
        public GH_IFCBuildingElementPartType() : base(DALSALIO.IFC.IfcBuildingElementPartTypeEnum.NOTDEFINED) { }
        public GH_IFCBuildingElementPartType(DALSALIO.IFC.IfcBuildingElementPartTypeEnum v) : base(v) { }
    }
}
