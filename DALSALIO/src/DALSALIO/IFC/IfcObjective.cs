/*
 * Models an objective constraint that refers to benchmark constraints by step id, with an optional
 * logical operator, an objective qualifier and optional user qualifier text. Benchmarks are kept
 * only as integer ids and are looked up in the model's entity table when needed, by GetBenchmarks
 * and by the tree code. hasLogicalOperator records whether an operator was given, because the enum
 * field alone cannot express its absence, and both parsing and writing check it. ParseFields and
 * STPData use the same field order: constraint fields, benchmark list, operator, objective, user
 * qualifier.
 */
using System;
using System.Collections.Generic;

using DALSALIO.Forms;


namespace DALSALIO.IFC
{

    public class IfcObjective : IfcConstraint
    {

        #region "Properties"

        public override string KeyWord
        {
            get { return ObjectiveKeyWord; }
        }
        #endregion

		#region "Variables"
        /// <summary>
        /// Step ids of the benchmark constraints. An empty list is written as $.
        /// </summary>
        internal List<int> BenchmarkIndices = new List<int>();
        internal IfcLogicalOperatorEnum LogicalOperator;
        /// <summary>
        /// Set only by the constructor overload that takes an operator, or when parsing finds a
        /// dotted operator value.
        /// </summary>
        private bool hasLogicalOperator;
        internal IfcObjectiveEnum Objective = IfcObjectiveEnum.NOTDEFINED;
        internal string UserQualifier = "$";
        #endregion

        #region "Constructors"

        internal IfcObjective() { }

        /// <summary>
        /// The copy gets its own list of benchmark ids, so later changes to one list do not affect
        /// the other.
        /// </summary>
        internal IfcObjective(IfcObjective d) : base((IfcConstraint)d) { BenchmarkIndices = new List<int>((IEnumerable<int>)d.BenchmarkIndices.ToArray()); LogicalOperator = d.LogicalOperator; hasLogicalOperator = d.hasLogicalOperator; Objective = d.Objective; UserQualifier = d.UserQualifier; }

        public IfcObjective(STPModelData m, string name, string desc, IfcConstraintEnum constraint, string source, IfcActorSelect creator, string userGrade, List<IfcConstraint> benchmarks, IfcObjectiveEnum qualifier, string userQualifier)
          : this(m, name, desc, constraint, source, creator, userGrade, benchmarks, qualifier, userQualifier, new List<int>()) { }

        internal IfcObjective(STPModelData a, string name, string desc, IfcConstraintEnum constraint, string source, IfcActorSelect creator, string userGrade, List<IfcConstraint> benchmarks, IfcObjectiveEnum qualifier, string userQualifier, List<int> genList) : base(a, name, desc, constraint, source, creator, userGrade, genList)
        {
            // A null or empty benchmarks list keeps the existing empty list.
            if (benchmarks != null && benchmarks.Count > 0) BenchmarkIndices = benchmarks.ConvertAll<int>((Converter<IfcConstraint, int>)(ifc => ifc.StepId));
            Objective = qualifier;
            // A null or empty user qualifier keeps "$". Otherwise single quotes are removed,
            // because STPData adds its own.
            if (string.IsNullOrEmpty(userQualifier)) return;
            UserQualifier = userQualifier.Replace("'", "");
        }

        internal IfcObjective(STPModelData a, string name, string desc, IfcConstraintEnum constraint, string source, IfcActorSelect creator, string userGrade, List<IfcConstraint> benchmarks, IfcLogicalOperatorEnum logical, IfcObjectiveEnum qualifier, string userQualifier, List<int> genList)
          : this(a, name, desc, constraint, source, creator, userGrade, benchmarks, qualifier, userQualifier, genList) { LogicalOperator = logical; hasLogicalOperator = true; }
        #endregion
        #region "STEP Functions"

        internal static IfcObjective Parse(string strDef)
        {
            IfcObjective ifc = new IfcObjective();

            int num = 0;
            IfcObjective.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

            return ifc;
        }

        internal static void ParseFields(IfcObjective a, List<string> b, ref int c)
        {
            // The operator field is read raw. A value starting with a dot has its first and last
            // characters stripped before the enum parse, and any other value, such as $, leaves
            // hasLogicalOperator false.
            IfcConstraint.ReadConstraintFields(a, b, ref c); a.BenchmarkIndices = UtilityIFC.Options.ParseRefs(b[c++]); string strA = b[c++];
            if (strA[0] == '.')
            {
                a.LogicalOperator = (IfcLogicalOperatorEnum)Enum.Parse(typeof(IfcLogicalOperatorEnum), strA.Substring(1, strA.Length - 2)); a.hasLogicalOperator = true;
            }
            // Dots are stripped from the objective and quotes from the user qualifier, so an
            // unquoted $ stays "$".
            a.Objective = (IfcObjectiveEnum)Enum.Parse(typeof(IfcObjectiveEnum), b[c++].Replace(".", "")); a.UserQualifier = b[c++].Replace("'", "");
        }

        internal override string STPData()
        {

            string d = base.STPData();

            if(BenchmarkIndices.Count > 0)
            {
                // Benchmarks are written as a list of references, for example indices 5 and 9 give
                // ",(#5,#9)" if FormatRefValue renders "#n".
                d = d + ",(" + UtilityIFC.Options.FormatRefValue(this.BenchmarkIndices[0]);
                for(int a=1; a< this.BenchmarkIndices.Count; a++)
                {
                    d = d + "," + UtilityIFC.Options.FormatRefValue(this.BenchmarkIndices[a]);
                }
                d = d + ")";
            }
            else
                d = d + ",$";

            // Appends the operator, objective and user qualifier. Without an operator, that field
            // is written as $.
            d = string.Concat(new object[]
			{
				d,
				this.hasLogicalOperator ? (",." + this.LogicalOperator.ToString() + ".") : ",$",
				",." + this.Objective + ".",
				(this.UserQualifier == "$") ? ",$" : (",'" + this.UserQualifier + "'")
			});
            return d;
        }

        /// <summary>
        /// Resolves each id through GetConstraint. An id whose entity is not an IfcConstraint
        /// yields null at that position.
        /// </summary>
        internal List<IfcConstraint> GetBenchmarks()
        {
            return BenchmarkIndices.ConvertAll<IfcConstraint>(new Converter<int, IfcConstraint>(GetConstraint));
        }
        #endregion
        #region "Tree"
        public override void RequestRootNode(TreeNodeBase node, bool expand) { base.RequestRootNode(node, expand || BenchmarkIndices.Count > 0); }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Each benchmark id is looked up directly in the entity table and added as a collapsed
            // child node.
            for (int a = 0; a < this.BenchmarkIndices.Count; a++)
                mModel.Entities[this.BenchmarkIndices[a]].RequestRootNode(node, false);
        }
        #endregion

        #region Private Methods
        private IfcConstraint GetConstraint(int a) { return mModel.Entities[a] as IfcConstraint; }
        #endregion

        #region "Data"
        internal static string ObjectiveKeyWord = "IFCOBJECTIVE";
        #endregion

    }
}
