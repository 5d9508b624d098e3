/*
 * Models a constraint metric whose value is held in one of two ways: an inline IfcValue in
 * MetricValue, or an index into the model's entity table for a referenced value entity. A
 * benchmark enum, an optional value source text and an optional reference index complete the
 * record. ParseFields reads the constraint fields, then the benchmark, source, value and reference
 * in that order, and STPData writes them back in the same order. The tree methods expand the node
 * and add child nodes for the value and reference entities when their indices are positive.
 */
using System;
using System.Collections.Generic;

using DALSALIO.Forms;


namespace DALSALIO.IFC
{

    public class IfcMetric : IfcConstraint
    {

        #region "Properties"

        public override string KeyWord
        {
            get { return MetricKeyWord; }
        }

        /// <summary>
        /// Returns null when the indexed entity is not an IfcMetricValueSelect. It is meaningful
        /// only when MetricValue is null.
        /// </summary>
        internal IfcMetricValueSelect ValueSelect
        {
            get { return mModel.Entities[valueIndex] as IfcMetricValueSelect; }
        }

        internal IfcReference Reference
        {
            get { return mModel.Entities[referenceIndex] as IfcReference; }
        }
        #endregion

		#region "Variables"
        /// <summary>
        /// Index of a referenced value entity. STPData writes it only when MetricValue is null.
        /// </summary>
        private int valueIndex;
        internal IfcValue MetricValue;
        private int referenceIndex;
        internal IfcBenchmarkEnum Benchmark = IfcBenchmarkEnum.EQUALTO;
        /// <summary>
        /// "$" means there is no source, and STPData writes it unquoted as $. Any other text is
        /// written in single quotes.
        /// </summary>
        internal string ValueSource = "$";
        #endregion

        #region "Constructors"
        internal IfcMetric() { }

        internal IfcMetric(IfcMetric d) : base((IfcConstraint)d) { Benchmark = d.Benchmark; ValueSource = d.ValueSource; valueIndex = d.valueIndex; MetricValue = d.MetricValue; referenceIndex = d.referenceIndex; }

        public IfcMetric(string name, string desc, IfcConstraintEnum constraint, string constraintSource, IfcActorSelect creator, string userGrade, IfcBenchmarkEnum benchmark, string valueSource, IfcMetricValueSelect value, IfcReference reference)
          : this(name, desc, constraint, constraintSource, creator, userGrade, benchmark, valueSource, value, reference, new List<int>()) { }

        public IfcMetric(STPModelData m, string name, string desc, IfcConstraintEnum constraint, string constraintSource, IfcActorSelect creator, string userGrade, IfcBenchmarkEnum benchmark, string valueSource, IfcValue value, IfcReference reference)
          : this(m, name, desc, constraint, constraintSource, creator, userGrade, benchmark, valueSource, value, reference, new List<int>()) { }

        /// <summary>
        /// Takes the model from the selected value and records its Index. The IfcValue overload
        /// below takes the model explicitly and stores the value inline instead.
        /// </summary>
        internal IfcMetric(string a, string b, IfcConstraintEnum c, string d, IfcActorSelect e, string f, IfcBenchmarkEnum g, string h, IfcMetricValueSelect i, IfcReference j, List<int> k) : this(i.Model, a, b, c, d, e, f, g, h, j, k) { valueIndex = i.Index; }

        internal IfcMetric(STPModelData m, string a, string b, IfcConstraintEnum c, string d, IfcActorSelect e, string f, IfcBenchmarkEnum g, string h, IfcValue i, IfcReference j, List<int> k) : this(m, a, b, c, d, e, f, g, h, j, k) { MetricValue = i; }

        /// <summary>
        /// Shared constructor that leaves valueIndex and MetricValue for its two callers to set. A
        /// null or empty source keeps "$", and a null reference leaves referenceIndex at 0.
        /// </summary>
        private IfcMetric(STPModelData m, string a, string b, IfcConstraintEnum c, string d, IfcActorSelect e, string f, IfcBenchmarkEnum g, string h, IfcReference i, List<int> j) : base(m, a, b, c, d, e, f, j)
        {
            Benchmark = g;
            if ((string.IsNullOrEmpty(h) ? 0 : 1) != 0) ValueSource = h;
            if (i != null) referenceIndex = i.StepId;
        }
        #endregion
        #region "STEP Functions"

        internal static IfcMetric Parse(string strDef)
        {
            IfcMetric ifc = new IfcMetric();
            int num = 0;
            ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

            return ifc;
        }

        internal static void ParseFields(IfcMetric a, List<string> b, ref int c)
        {
            // Dots are stripped from the benchmark and quotes from the source. An unquoted $
            // source therefore stays "$", while a quoted empty source becomes "" and is written
            // back as ''.
            IfcConstraint.ReadConstraintFields(a, b, ref c); a.Benchmark = (IfcBenchmarkEnum)Enum.Parse(typeof(IfcBenchmarkEnum), b[c++].Replace(".", "")); a.ValueSource = b[c++].Replace("'", "");
            // The value field is first tried as an inline value. Only when that yields null is it
            // read as an entity reference.
            string strDef = b[c++]; a.MetricValue = STPEntity.ParseInlineValue(strDef);
            if (a.MetricValue == null) { a.valueIndex = UtilityIFC.Options.ParseRefValue(strDef); }
            a.referenceIndex = UtilityIFC.Options.ParseRefValue(b[c++]);
        }

        internal override string STPData()
        {
            // For example, with EQUALTO, no source and no inline value, the text after the base
            // data is ",.EQUALTO.,$," followed by the formatted valueIndex, a comma and the
            // formatted referenceIndex.
            string[] strArray = new string[7];
            int index = 0;
            string str1 = base.STPData();
            strArray[index] = str1;
            int index1 = 1;
            string str2 = ",";
            strArray[index1] = str2;
            int index2 = 2;
            string str3 = "." + Benchmark + ".";
            strArray[index2] = str3;
            int index3 = 3;
            string str4 = ValueSource == "$" ? ",$" : ",'" + ValueSource + "'";
            strArray[index3] = str4;
            int index4 = 4;
            // An inline value takes precedence over valueIndex, in the same order ParseFields
            // tries them.
            string str5 = "," + (MetricValue == null ? UtilityIFC.Options.FormatRefValue(valueIndex) : MetricValue.ToString());
            strArray[index4] = str5;
            int index5 = 5;
            string str6 = ",";
            strArray[index5] = str6;
            int index6 = 6;
            string str7 = UtilityIFC.Options.FormatRefValue(referenceIndex);
            strArray[index6] = str7;
            return string.Concat(strArray);
        }
        #endregion
        #region "Tree"
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Expands the node when the caller asks for it or when either index points at an
            // entity.
            base.RequestRootNode(node, expand || valueIndex > 0 || referenceIndex > 0);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            if (valueIndex > 0) mModel.Entities[valueIndex].RequestRootNode(node, false);
            if (referenceIndex > 0) mModel.Entities[referenceIndex].RequestRootNode(node, false);
        }
        #endregion
        #region "Data"
        internal static string MetricKeyWord = "IFCMETRIC";
        #endregion

    }

}
