/*
 * Abstract base for external information entities; it keeps two inverse relationship lists and
 * reads no fields of its own.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace DALSALIO.IFC
{
    public abstract class IfcExternalInformation : STPEntity, IfcResourceObjectSelect, IfcInterface
    {
        // Inverse Attributes
        [Browsable(false)]
        public List<IfcExternalReferenceRelationship> HasExternalReferences {
            get {
                return ExternalReferenceList;
            }
        }
        /// <summary>
        /// Each instance starts with its own empty list, and the public getter returns this same
        /// list object, so callers that add to it change the entity. Browsable(false) keeps both
        /// lists out of property grids.
        /// </summary>
        internal List<IfcExternalReferenceRelationship> ExternalReferenceList = new List<IfcExternalReferenceRelationship>();
        [Browsable(false)]
        public List<IfcResourceConstraintRelationship> HasConstraintRelationships {
            get {
                return ConstraintRelationshipList;
            }
        }
        internal List<IfcResourceConstraintRelationship> ConstraintRelationshipList = new List<IfcResourceConstraintRelationship>();
        protected IfcExternalInformation()
        : base() {
        }
        /// <summary>
        /// Copies only the base entity data, so the inverse lists of the copy start empty.
        /// </summary>
        protected IfcExternalInformation(IfcExternalInformation i)
        : base(i) {
        }
        protected IfcExternalInformation(STPModelData m, List<int> genData)
		: base(m, genData) {
		}

        /// <summary>
        /// Consumes no fields and leaves ipos unchanged, so subclasses start reading at the same
        /// position.
        /// </summary>
        protected static void parseFields(IfcExternalInformation r, List<string> arrFields, ref int ipos) {
        }
    }
}
