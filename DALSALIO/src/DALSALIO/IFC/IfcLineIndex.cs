/*
 * Holds a run of 1-based point indices that form connected straight lines in an indexed polycurve,
 * and formats them as a bracketed list.
 */
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcLineIndex : IfcSegmentIndexSelect
    {
        internal List<int> Indices = new List<int>();

        public IfcLineIndex(int start, int end) { Indices.Add(start); Indices.Add(end); }
        public IfcLineIndex(IEnumerable<int> indices) { Indices.AddRange(indices); }

        public override string ToString()
        {
            // Needs at least one index; the first is written without a separator and every later
            // one is preceded by one.
            string valueStr = ""; for (int i = 1; i < Indices.Count; ++i) { valueStr += ResourceStrings.LookupString(5752) + Indices[i]; }
            return ResourceStrings.LookupString(14968) + Indices[0] + valueStr + ResourceStrings.LookupString(246);
        }
    }
}
