/*
 * Abstract bases for feature elements and subtraction features that only pass construction and
 * parsing up to IfcElement. Their constructors hand null for two of the base arguments. The
 * subtraction level adds a read-only link to the relationship that voids an element.
 */
using System.Collections.Generic;
namespace DALSALIO.IFC
{
    public abstract class IfcFeatureElement : IfcElement
    {
        protected IfcFeatureElement() {
        }
        protected IfcFeatureElement(IfcFeatureElement el)
        : base(el) {
        }
        /// <summary>
        /// Reads rep.Model before the base constructor runs, so a null rep throws
        /// NullReferenceException.
        /// </summary>
        internal IfcFeatureElement(IfcRepresentationItem rep, List<int> genData)
            : base(rep.Model, null, null, rep, genData) {
        }
        internal IfcFeatureElement(IfcProduct container, IfcRepresentationItem rep, List<int> genData)
            : base(container, null, null, rep, genData) {
        }

        protected static void parseFields(IfcFeatureElement e, List<string> arrFields, ref int ipos) {
            IfcElement.parseFields(e, arrFields, ref ipos);
        }
    }//IfcFeatureElement

    public abstract class IfcFeatureElementSubtraction : IfcFeatureElement
    {
        /// <summary>
        /// Nothing in this file assigns it, and the copy constructor does not copy it, so a copy
        /// starts with no link.
        /// </summary>
        internal IfcRelVoidsElement voidsElement;
        public IfcRelVoidsElement VoidsElement {
            get {
                return voidsElement;
            }
        }
        protected IfcFeatureElementSubtraction() {
        }
        protected IfcFeatureElementSubtraction(IfcFeatureElementSubtraction el)
        : base(el) {
        }
        internal IfcFeatureElementSubtraction(IfcRepresentationItem rep, List<int> genData)
            : base(rep, genData) {
        }
        internal IfcFeatureElementSubtraction(IfcProduct container, IfcRepresentationItem rep, List<int> genData)
            : base(container, rep, genData) {
        }

        /// <summary>
        /// Adds no fields; the chain reaches IfcElement.parseFields with ipos unchanged.
        /// </summary>
        protected static void parseFields(IfcFeatureElementSubtraction e, List<string> arrFields, ref int ipos) {
            IfcFeatureElement.parseFields(e, arrFields, ref ipos);
        }
    }//IfcFeatureElementSubtraction
}//DALSALIO.IFC
