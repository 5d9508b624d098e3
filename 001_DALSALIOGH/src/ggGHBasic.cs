using DALRONEX;
using DALSALIO.DALSALIORhino;
using System.CodeDom.Compiler;

namespace DALSALIO.GH
{
    public static class ggGHBasic
    {
        /// <summary>
        /// Builds text for a string array initializer starting from element 0, so the array must
        /// not be empty.
        /// </summary>
        internal static string ggiGburstIfcList(string[] ifcList)
        {
            string out1 = "new string[]{\"" + ifcList[0];
            for (int i = 1; i < ifcList.Length; ++i)
                out1 += (",\"" + i + "\"" + ifcList[i]);
            return out1 += "}";
        }

        /// <summary>
        /// Each name's value is its position, so the order of names determines the stored integers.
        /// </summary>
        internal static void ggiGinterpolateEntries(Grasshopper.Kernel.Parameters.Param_Integer pptr, string[] names)
        {
            for (int i = 0; i < names.Length; ++i)
                pptr.AddNamedValue(names[i], i);
        }
    }
}
