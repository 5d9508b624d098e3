using System;
using System.Reflection;
using System.Windows.Forms;

namespace DALSALIO.GH.IFC
{
    internal static partial class TypeMenuBuilder
    {
        /// <summary>
        /// An item named after the type, with one sub-item per name of its SubTypes enum; a click
        /// on a sub-item goes to click.
        /// </summary>
        internal static ToolStripMenuItem CreateMenuItem(Type type, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(type.Name);
            Type sub = type.GetNestedType("SubTypes", BindingFlags.Public | BindingFlags.NonPublic);
            if (sub != null) foreach (string n in Enum.GetNames(sub)) item.DropDownItems.Add(n, null, click);
            return item;
        }
    }
}
