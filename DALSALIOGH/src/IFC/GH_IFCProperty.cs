/*
 * Wraps IFC property entities as Grasshopper values and creates them through a factory that
 * returns the most specific wrapper available. CreateProperty hands simple properties to
 * GH_IFCSimpleProperty.CreateSimpleProperty, and gives every other property the base wrapper.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCProperty : GH_IFCEntity
    {
        public GH_IFCProperty() : base() { }
        internal GH_IFCProperty(IfcProperty property) : base(property) { }
        internal GH_IFCProperty(GH_IFCProperty other) : this((DALSALIO.IFC.IfcProperty)other.Value) { }

        /// <summary>
        /// Picks the most specific wrapper for a property, so downstream casts to simple-property
        /// wrappers succeed.
        /// </summary>
        internal static GH_IFCProperty CreateProperty(IfcProperty property)
        {
            // The as cast yields null both for a non-simple property and for a null argument, so
            // both cases fall through to the base wrapper.
            IfcSimpleProperty simpleProperty = property as IfcSimpleProperty;
            if (!(simpleProperty == null))
            {
                return GH_IFCSimpleProperty.CreateSimpleProperty(simpleProperty);
            }
            return new GH_IFCProperty(property);
        }
    }

}
