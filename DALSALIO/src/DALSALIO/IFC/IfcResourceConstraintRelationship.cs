using System;
using System.Collections.Generic;
using System.Linq;

using DALSALIO;
using aab = DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Mutual relationship of a resource to a constraint controlling that resource attribute. A resource may have multiple constraints, which may be aggregated into other constraints. A constraint may apply to multiple resources.
    /// 
    /// Attributes:
    ///     HasConstraintRelationships : IfcResourceConstraintRelationship
    ///     Constraint : IfcConstraint
    ///         The constraint to which the resources are related.
    ///     RelatedResourceObjects :  SET [1:?] OF IfcResourceObjectSelect 
    ///         List of resource objects constrained by this constraint.
    ///         Changed to SET , it can contain more than one reference to IfcResourceObjectSelect.
    /// Formal Proposition:
    ///     AppropriateMeasureType : The value component of the metric constraint shall contain a measure value that is of the correct measure type for the related resource attribute, or may be omitted if the resource or the constraint contains a type of IfcForObjectGeneric.
    /// </summary>
    public class IfcResourceConstraintRelationship : IfcResourceLevelRelationship
    {
        #region Overrides

        #endregion

        #region IfcResourceConstraintRelationship members
        internal static string KeyWordText = ResourceStrings.LookupString(22461);

        internal int ConstraintIndex;
        /// <summary>
        /// Must hold at least one index when writing, since STPData reads the first element without
        /// a check.
        /// </summary>
        internal List<int> RelatedIndices = new List<int>();
        #endregion

        #region IfcResourceConstraintRelationship properties
        public override string KeyWord => KeyWordText;
        internal IfcConstraint Constraint => mModel.Entities[ConstraintIndex] as IfcConstraint;
        /// <summary>
        /// Builds a new list on each read. Entries whose entity is not an IfcResourceObjectSelect
        /// come back null.
        /// </summary>
        internal List<IfcResourceObjectSelect> RelatedObjects
        {
            get
            {
                return RelatedIndices.ConvertAll(GetRelatedObject);
            }
        }
        #endregion

        #region IfcResourceConstraintRelationship constructors
        internal IfcResourceConstraintRelationship()
        {
        }
        /// <summary>
        /// Copies the constraint index but not RelatedIndices, so the copy starts with an empty
        /// related list.
        /// </summary>
        internal IfcResourceConstraintRelationship(IfcResourceConstraintRelationship rel) : base(rel)
        {
            ConstraintIndex = rel.ConstraintIndex;   // Constraint
        }
        public IfcResourceConstraintRelationship(string name, string description, IfcConstraint constraint, IfcResourceObjectSelect related)
            : this(name, description, constraint, new List<IfcResourceObjectSelect> { related }, new List<int>())
        {
        }
        public IfcResourceConstraintRelationship(string name, string description, IfcConstraint constraint, List<IfcResourceObjectSelect> related)
            : this(name, description, constraint, related, new List<int>())
        {
        }

        /// <summary>
        /// Relates a constraint to the resource objects it constrains.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="constraint"></param>
        /// <param name="related"></param>
        /// <param name="auxInfo"></param>
        internal IfcResourceConstraintRelationship(string name, string description, IfcConstraint constraint, List<IfcResourceObjectSelect> related, List<int> auxInfo)
         : base(constraint.mModel, name, description, auxInfo)
        {
            //  ( $, $, #9632::IfcConstraint, (#17662::IfcResourceObjectSelect,
            //                                #17682::IfcResourceObjectSelect, ..., #17850::IfcResourceObjectSelect) )
            ConstraintIndex = constraint.StepId;   // Constraint
            // Stores the indices of the related objects, not the objects, so the order of the
            // given list is kept.
            RelatedIndices = related.ConvertAll(p => p.Index);   // List 1 <= n <= ?   RelatedResourceObjects
        }
        #endregion

        #region IfcResourceConstraintRelationship static methods
        #endregion

        #region IfcResourceConstraintRelationship static parse methods
        internal static void ParseFields(IfcResourceConstraintRelationship me, List<string> args, ref int pos)
        {
            //  ( $, $, #9632::IfcConstraint, (#17662::IfcResourceObjectSelect,
            //                                #17682::IfcResourceObjectSelect, ..., #17850::IfcResourceObjectSelect) )
            IfcResourceLevelRelationship.parseFields(me, args, ref pos);    //  $,    #9632::IfcConstraint,      (#17662::IfcResourceObjectSelect, #17682::IfcResourceObjectSelect, ..., #17850::IfcResourceObjectSelect)
            me.ConstraintIndex = aab.Options.ParseRefValue(args[pos++]);      //  $,    #9632::IfcConstraint,     (#17662::IfcResourceObjectSelect, #17682::IfcResourceObjectSelect, ..., #17850::IfcResourceObjectSelect)
            me.RelatedIndices = aab.Options.ParseRefs(args[pos++]);      //  $,    #9632::IfcConstraint,     (#17662::IfcResourceObjectSelect, #17682::IfcResourceObjectSelect, ..., #17850::IfcResourceObjectSelect)
        }
        /// <summary>
        /// Parse IfcResourceConstraintRelationship entity instance
        /// </summary>
        /// <param name="strDef"></param>
        /// <returns></returns>
        internal static IfcResourceConstraintRelationship Parse(string strDef)
        {
            IfcResourceConstraintRelationship result = new IfcResourceConstraintRelationship();
            int pos = 0;

            ParseFields(result, aab.Options.Split(strDef), ref pos);

            return result;
        }
        #endregion

        #region IfcResourceConstraintRelationship geometric methods
        #endregion

        #region IfcResourceConstraintRelationship geometry getters
        #endregion

        #region IfcResourceConstraintRelationship RhinoGeometry convertion methods
        #endregion

        #region IfcResourceConstraintRelationship data import utilities
        internal override string STPData()
        {
            string result = base.STPData();

            //  $,    #9632::IfcConstraint,      (#17662::IfcResourceObjectSelect, #17682::IfcResourceObjectSelect, ..., #17850::IfcResourceObjectSelect)
            result += ",";
            result += aab.Options.FormatRefValue(ConstraintIndex);
            // The first index is written without a separator, then each further index is preceded
            // by a comma. For example, 17662 and 17682 give 17662,17682 between the looked-up
            // opening and closing strings.
            result += ResourceStrings.LookupString(23395);
            // An empty RelatedIndices throws here.
            result += RelatedIndices[0];

            for (int i = 1; i < RelatedIndices.Count; i++)
            {
                result += '\u002C';
                result += RelatedIndices[i];
            }

            result += ResourceStrings.LookupString(5920);

            return result;
        }
        #endregion

        #region IfcResourceConstraintRelationship utility data options
        #endregion

        private IfcResourceObjectSelect GetRelatedObject(int i)
        {
            return mModel.Entities[i] as IfcResourceObjectSelect;
        }

        /// <summary>
        /// Adds this relationship to the constraint and to every related object. Calling it twice
        /// adds duplicate entries, and a null related entry throws.
        /// </summary>
        internal void RegisterRelationships()
        {
            IfcConstraint relating = Constraint;
            relating.ConstraintRelationships.Add(this);
            List<IfcResourceObjectSelect> relateds = RelatedObjects;
            for (int j = 0; j < relateds.Count; j++)
            {
                relateds[j].HasConstraintRelationships.Add(this);
            }
        }
    }
}
