/*
 * Abstract base for styled representations. It adds no fields of its own: each constructor
 * forwards to IfcRepresentation, and the two item-taking ones pass empty strings for the two text
 * arguments. Field parsing is left entirely to the representation's parser.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// ENTITY IfcStyleModel
    /// ABSTRACT SUPERTYPE OF (IfcStyledRepresentation)
    /// SUBTYPE OF (IfcRepresentation);
    /// END_ENTITY;
    /// </summary>
    public abstract class IfcStyleModel : IfcRepresentation
    {
        #region constructors

        protected IfcStyleModel() : base() { }

        protected IfcStyleModel(IfcStyleModel i) : base(i) { }

        protected IfcStyleModel(IfcRepresentationItem ri, List<int> genData) : base(ri, "", "", genData) { }

        protected IfcStyleModel(List<IfcRepresentationItem> reps, List<int> genData) : base(reps, "", "", genData) { }

        /// <summary>
        /// Reads nothing itself, so ipos is left just past the fields IfcRepresentation consumed,
        /// and a subtype parser carries on from there.
        /// </summary>
        protected static void parseFields(IfcStyleModel s, List<string> arrFields, ref int ipos)
        {
            IfcRepresentation.parseFields(s, arrFields, ref ipos);
        }
        #endregion
    }
}
