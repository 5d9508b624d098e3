using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public partial class IfcStyledRepresentation
    {
        /// <summary>
        /// As the public list constructor, with the caller's generation data.
        /// </summary>
        internal IfcStyledRepresentation(List<IfcStyledItem> items, List<int> genData) : this(items[0], genData)
        {
            for (int i = 1; i < items.Count; i++) ItemIds.Add(items[i].StepId);
        }
    }
}
