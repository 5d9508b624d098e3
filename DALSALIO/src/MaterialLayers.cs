/*
 * Material reference record that adds a list of layer ids, a layer set name and a description
 * after the material id. ParseAttributes reads them in that order, and STPData writes them back in
 * the same order.
 */
using DALSALIO.IFC;

internal class MaterialLayers : MaterialReferenceBase
{



        internal string description;



        public override string KeyWord
        {
            get { return MaterialLayersKeyWord; }
        }



        /// <summary>
        /// Written in list order. An empty list makes STPData throw ArgumentOutOfRangeException at
        /// layerIds[0].
        /// </summary>
        internal System.Collections.Generic.List<int> layerIds = new System.Collections.Generic.List<int>();



        internal string layerSetName = ResourceStrings.LookupString(6139);




        internal MaterialLayers() { }


        /// <summary>
        /// The id list is copied into a new list; the name and description strings are shared.
        /// </summary>
        internal MaterialLayers(MaterialLayers a)
        : base(a)
        { layerIds = new System.Collections.Generic.List<int>(a.layerIds.ToArray()); layerSetName = a.layerSetName; description = a.description; }




        internal static MaterialLayers Parse(string strDef)
        {
            MaterialLayers ret = new MaterialLayers();

            int icurr = 0;


            ParseAttributes(ret, UtilityIFC.Options.Split(strDef), ref icurr);


            return ret;
        }



        internal static void ParseAttributes(MaterialLayers a, System.Collections.Generic.List<string> b, ref int c)
        {

            MaterialReferenceBase.ParseFields(a, b, ref c);

            a.layerIds = UtilityIFC.Options.ParseRefs(b[c++]);
            // The name and description are stored exactly as split, with no text stripped, and
            // written back unchanged.
            a.layerSetName = b[c++];

            a.description = b[c++];

        }




        internal override string STPData()
        {

            // Each later id gets a separator in front of it; ids 4 and 7 give 4, separator, 7 in
            // FormatRefValue form.
            string retStr = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(layerIds[0]);


            for (int i = 1; i < layerIds.Count; i++)

            {

                retStr += ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(layerIds[i]);

            }

            return retStr + ResourceStrings.LookupString(3962) + layerSetName + ResourceStrings.LookupString(5752) + description;
        }


        internal static string MaterialLayersKeyWord = ResourceStrings.LookupString(12078);
}
