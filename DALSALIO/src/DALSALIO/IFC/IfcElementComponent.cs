/*
 * Abstract base for element components such as building element parts, forwarding each constructor
 * to IfcElement. Parsing adds no fields of its own, so subclasses continue reading right after the
 * IfcElement fields. The two constructors that take a representation list or a product
 * representation fill an empty Description with "User-defined".
 */
using System.Collections.Generic;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    public abstract class IfcElementComponent : IfcElement
    {
        internal enum SubTypes
        {
            IfcBuildingElementPart, IfcDiscreteAccessory, IfcFastener, IfcMechanicalFastener, IfcReinforcingElement, IfcVibrationIsolator,
        }

        protected IfcElementComponent() { }

        protected IfcElementComponent(IfcElementComponent be) : base(be)
        {
        }

        internal IfcElementComponent(IfcProduct container, IfcElementComponentType type, IfcObjectPlacement optPlc, IfcRepresentationItem optRep, List<int> genData) : base(container, type, optPlc, optRep, genData)
        {
        }

        /// <summary>
        /// Same as the placement overload, but with the placement left null.
        /// </summary>
        internal IfcElementComponent(IfcProduct container, IfcElementComponentType type, IfcRepresentationItem optRep, List<int> genData) : base(container, type, null, optRep, genData)
        {

        }

        /// <summary>
        /// Builds from several representation items with no type object or placement.
        /// </summary>
        internal IfcElementComponent(IfcProduct container, List<IfcRepresentationItem> reps, List<int> genData) : base(container, null, null, reps, genData)
        {
            if(string.IsNullOrEmpty(base.Description)) { base.Description = "User-defined"; }
        }

        internal IfcElementComponent(IfcProduct container, IfcElementComponentType type, IfcObjectPlacement optPlc, IfcProductRepresentation optPors, List<int> genData) : base(container, type, optPlc, optPors, genData)
        {
            if(string.IsNullOrEmpty(base.Description)) { base.Description = "User-defined"; }
        }
        
        /// <summary>
        /// Consumes exactly the IfcElement fields and leaves ipos at the first subclass field.
        /// </summary>
        protected static void parseFields(IfcElementComponent c, List<string> arrFields, ref int ipos)
        {
            IfcElement.parseFields(c, arrFields, ref ipos);
        }

    }
}
