/*
 * Helpers for Grasshopper integer inputs that pick one of a list of named options, where a name's
 * position in the list is the integer that picks it. EnumNamesDescription renders the names as
 * numbered lines for a description. ggiGinterpolateEntries, reached through AddNamedValues,
 * attaches each name to the input as a named value. ggiGburstIfcList writes a string array as C#
 * source text. Every remaining method forwards unchanged to EnumNamesDescription or AddNamedValues
 * under another name.
 */
using DALRONEX;
using DALSALIO.DALSALIORhino;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.GH
{
    public static class ggGHBasic
    {
        /// <summary>
        /// Example: {"A","B"} gives new string[]{"A","B"}. Reading ifcList[0] requires at least one
        /// element; an empty array throws IndexOutOfRangeException. The names are placed between
        /// the quotes as they are.
        /// </summary>
        internal static string ggiGburstIfcList(string[] ifcList)
        {
            string out1 = "new string[]{\"" + ifcList[0] + "\"";
            for (int i = 1; i < ifcList.Length; ++i)
                out1 += (",\"" + ifcList[i] + "\"");
            return out1 += "}";
        }

        /// <summary>
        /// Name i gets value i, e.g. {"X","Y","Z"} gives X=0, Y=1, Z=2; the names must stay in the
        /// order that the consumer decodes.
        /// </summary>
        internal static void ggiGinterpolateEntries(Grasshopper.Kernel.Parameters.Param_Integer pptr, string[] names)
        {
            for (int i = 0; i < names.Length; ++i)
                pptr.AddNamedValue(names[i], i);
        }

        /// <summary>
        /// Lists the names for an integer input's description, one a line with the value that picks
        /// it: "0: A", "1: B", ...
        /// </summary>
        internal static string EnumNamesDescription(IEnumerable<string> names)
        {
            // Each entry starts with a newline, so {"A","B"} gives "\n0: A\n1: B" and the text can
            // be appended directly after a description line; no names gives "".
            string text = "";
            int i = 0;
            foreach (string name in names)
                text += "\n" + (i++) + ": " + name;
            return text;
        }

        /// <summary>
        /// Gives the integer input one named value per name, the value being the name's position.
        /// </summary>
        internal static void AddNamedValues(this Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names)
        {
            // ToArray enumerates the sequence once, before the indexed loop.
            ggiGinterpolateEntries(pptr, names.ToArray());
        }

        /// <summary>
        /// The mark shown after the option with value i, and the pattern of that mark.
        /// </summary>
        internal static string EnumOptionIndicator(int i) { return " (" + i + ")"; }
        /// <summary>
        /// The general form of the mark, with n standing for the value.
        /// </summary>
        internal static string EnumOptionIndicator() { return " (n)"; }

        // Other names of the two helpers above.
        internal static string EnumNamesHint(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string EnumNamesText(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string getEnumDescription(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string GetEnumDescription(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string ListNames(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string List2String(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string ConvertArrayToString(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string concatenateEnumNames(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string convertListToText(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string setEnumInputTip(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string toolTipText(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string html_table_items(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string enumList(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string TooltipNTypes(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string SolveInstance_HelpResourceString(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string ConcatEnumValues(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string Enums(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string Join(IEnumerable<string> names) { return EnumNamesDescription(names); }
        internal static string GetCategoryList(IEnumerable<string> names) { return EnumNamesDescription(names); }
        /// <summary>
        /// The void forwarders below all call AddNamedValues, so each gives the integer input one
        /// named value per name, numbered by position.
        /// </summary>
        internal static void SetEnumNames(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void SetEnumNamedValues(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void AddNamedValue(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void CSetTypes(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void ChangeIntegerParameterToValueList(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void EnumOptionSetup(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void FormatInputAsList(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void FromCodedValues(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void HasValueListsParamAsItems(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void HintParameterToEnum(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void SetCategoryNames(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void SetNamedValues(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void setEnumRange(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void setGHParameterAsEnumDropDownList(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void AddEnumValueList(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void enumItemList(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void created_GH_IntegerParams(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void printEnumKeyValuePairsToAParam(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void SetIntegerParameterToEnum(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        internal static void SetupEditorInterface(Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
        /// <summary>
        /// Of all the forwarders, only this one is declared as an extension, so it can also be
        /// called as pptr.setTipsByArray(names).
        /// </summary>
        internal static void setTipsByArray(this Grasshopper.Kernel.Parameters.Param_Integer pptr, IEnumerable<string> names) { AddNamedValues(pptr, names); }
    }
}
