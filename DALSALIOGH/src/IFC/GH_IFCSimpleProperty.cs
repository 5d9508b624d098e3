/*
 * Chooses among the simple-property wrappers. CreateSimpleProperty tests the runtime type of the
 * entity and returns a bounded-value wrapper, a single-value wrapper or the plain simple-property
 * wrapper. GH_IFCProperty.CreateProperty calls it, so every simple property that enters through
 * that factory gets its specific subclass.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCSimpleProperty : GH_IFCProperty
    {
        public GH_IFCSimpleProperty() : base() { }
        internal GH_IFCSimpleProperty(IfcSimpleProperty property) : base(property) {}
        /// <summary>
        /// The cast of the other wrapper's Value to IfcSimpleProperty throws if that value is some
        /// other property kind; a null Value passes through.
        /// </summary>
        internal GH_IFCSimpleProperty(GH_IFCSimpleProperty other) : this((IfcSimpleProperty)other.Value) { }

        /// <summary>
        /// Bounded values are tested before single values, and anything else falls back to the
        /// plain simple-property wrapper.
        /// </summary>
        internal static GH_IFCSimpleProperty CreateSimpleProperty(IfcSimpleProperty property)
        {
            IfcPropertyBoundedValue boundedValue = property as IfcPropertyBoundedValue;
            if (boundedValue != null)
            {
                return new GH_IFCPropertyBoundedValue(boundedValue);
            }
            IfcPropertySingleValue singleValue = property as IfcPropertySingleValue;
            if (singleValue != null)
            {
                return new GH_IFCPropertySingleValue(singleValue);
            }
            // A property that is neither bounded nor single-value, or a null argument, gets this
            // plain wrapper.
            return new GH_IFCSimpleProperty(property);
        }
    }

}
