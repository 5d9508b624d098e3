/*
 * Holds a named, described set of property references, kept as step ids in propertyIds, and turns
 * it to and from record text. Name and description are stored encoded, with a sentinel meaning
 * unset, and the public properties convert between that form and plain strings. ParseAttributes
 * reads name, description and the id list after the base fields, unless the global export flag is
 * Ifc2x3Final. STPData writes the same fields back in that order. GetProperties and RequestNodes
 * resolve each id through the model's Entities table, so every id must refer to an entity of that
 * model.
 */
namespace DALSALIO.IFC
{
public abstract class IfcExtendedProperties : IfcPropertyAbstraction

    {

        /// <summary>
        /// Converter cached on first use. It maps each property to its StepId value.
        /// </summary>
        private static System.Converter<IfcProperty, int> mUsage;



        /// <summary>
        /// The getter turns the stored sentinel into "" and decodes anything else. The setter
        /// stores the sentinel for null or empty input; otherwise it removes every
        /// LookupString(6137) occurrence before encoding.
        /// </summary>
        public override string Name { get { return mName == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mName); } set { mName = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }


        /// <summary>
        /// Follows the same sentinel and encoding rules as Name.
        /// </summary>
        public string  Description { get { return mDescription == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mDescription); } set { mDescription = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }



         protected string  mName = ResourceStrings.LookupString(6139);

        private string  mDescription = ResourceStrings.LookupString(6139);




        /// <summary>
        /// Step ids of the member properties, in output order; ParseAttributes replaces the whole
        /// list.
        /// </summary>
        internal System.Collections.Generic.List<int> propertyIds = new System.Collections.Generic.List<int>();






        protected IfcExtendedProperties() : base() { }


        protected IfcExtendedProperties(IfcExtendedProperties p) : base(p)
        {

            // Builds a new list, so editing the copy's ids leaves the source's ids unchanged.
            propertyIds = new System.Collections.Generic.List<int>(p.propertyIds.ToArray());
            mDescription = p.mDescription;
            mName = p.mName;
        }





        internal IfcExtendedProperties(STPModelData a, string b, System.Collections.Generic.List<IfcProperty> c, System.Collections.Generic.List<int> d)


        : base(a, d)

        {

            Name = b;

            // A null or empty c leaves propertyIds as the empty list from its initializer. The
            // converter delegate is built once and reused by all later instances.
            if (c != null && 0 < c.Count)

                propertyIds = c.ConvertAll<int>(mUsage ?? (mUsage = (p => p.StepId)));

        }





        internal static void ParseAttributes(IfcExtendedProperties a, System.Collections.Generic.List<string> b, ref int c)
        {

            parseFields(a, b, ref c);

            // When the global export flag is Ifc2x3Final, none of these three fields is read, so c
            // stays just after the base fields.
            if (UtilityIFC.ModelData.ExportFlag != Schema.Ifc2x3Final)

            {

                // Parsed values are stored as read, minus LookupString(6137) text, with no Decode
                // call; decoding happens only in the getters.
                a.mName = b[c++].Replace(ResourceStrings.LookupString(6137), "");
                a.mDescription = b[c++].Replace(ResourceStrings.LookupString(6137), "");

                a.propertyIds = UtilityIFC.Options.ParseRefs(b[c++]);

            }

        }




        internal override string STPData()
        {


            int nProps = propertyIds.Count;

            // An empty set writes no record text at all, and this check comes before the schema
            // check.
            if (nProps == 0)

                return "";

            if (mModel.ExportFlag == Schema.Ifc2x3Final)

                return base.STPData();



            // Each unset field is written as its own fixed resource text instead of a delimited
            // value. The first id is written here so the loop can put a separator before each
            // later id.
            string retStr = base.STPData() + (mName == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + mName + ResourceStrings.LookupString(6068)) + (mDescription == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(16136) : ResourceStrings.LookupString(6137) + mDescription + ResourceStrings.LookupString(16132)) + UtilityIFC.Options.FormatRefValue(propertyIds[0]);


            // For ids 5, 8 and 9 the output is 5, separator, 8, separator, 9, each in
            // FormatRefValue form.
            for (int i = 1; i < propertyIds.Count; i++)

            {

                retStr += ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(propertyIds[i]);

            }

            return retStr + ResourceStrings.LookupString(5920);
        }






        internal System.Collections.Generic.List<IfcProperty> GetProperties()
        {

            if (propertyIds.Count == 0) return new System.Collections.Generic.List<IfcProperty>();

            return propertyIds.ConvertAll<IfcProperty>(delegate(int a)


			{


			    // An entity that is not an IfcProperty becomes null in the result rather than
			    // being skipped.
			    return mModel.Entities[a] as IfcProperty;

			});
        }






        /// <summary>
        /// Ignores expand and always asks the base to expand the root node.
        /// </summary>
        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)


        { base.RequestRootNode(node, true); }








        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {

            base.RequestNodes(treeView, node);




            for (int i = 0; i < propertyIds.Count; i++)

            {

                // Each member property adds its own root node under this node, unexpanded.
                mModel.Entities[propertyIds[i]].RequestRootNode(node, false);

            }
        }

}
}
