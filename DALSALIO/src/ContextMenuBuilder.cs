/*
 * Fills a context menu strip with filter entries that all share one click handler, so the handler
 * has to tell entries apart by the item that sent the click. AddContextMenuItems adds, in order,
 * the fixed entries, the caller's items, the optional analysis entries, and one entry for each
 * element subtype that resolves to a class. CreateTypeMenuItem turns a resolved class into an
 * entry. It recurses through the classes named by the class's nested TYPE enum to build submenus.
 * Classes are looked up by name with Type.GetType, so a name that resolves to no type is skipped
 * and causes no failure.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

class ContextMenuBuilder
{
    internal static string hsm = "«hsm»";

    internal static void AddContextMenuItems(ContextMenuStrip cMenuStrip, List<ToolStripItem> customMenuItems, 
        EventHandler onClickDelegate, bool bAddAnalysisMenu)
    {
        // Both fixed entries pass onClickDelegate, so the handler tells them apart by the sending
        // item, for example by its text.
        ToolStripMenuItem toolStripItemAll = new ToolStripMenuItem("By Type", null, onClickDelegate);
        cMenuStrip.Items.Add(toolStripItemAll);

        ToolStripMenuItem toolStripItem5 = new ToolStripMenuItem("By Name", null, onClickDelegate);
        cMenuStrip.Items.Add(toolStripItem5);

        // The separator is added only when there are custom items, so an empty list adds no extra
        // separator. The items keep their list order.
        if (customMenuItems.Count > 0)
        {
            cMenuStrip.Items.Add(new ToolStripSeparator());
            foreach (ToolStripItem tsi in customMenuItems)
            {
                cMenuStrip.Items.Add(tsi);
            }
        }

        // This separator is always added. When bAddAnalysisMenu is false it comes directly before
        // the subtype entries.
        cMenuStrip.Items.Add(new ToolStripSeparator());
        if (bAddAnalysisMenu)
        {
            cMenuStrip.Items.Add(new ToolStripMenuItem("All Axial", null, onClickDelegate));
            cMenuStrip.Items.Add(new ToolStripMenuItem("All In-Plane", null, onClickDelegate));
            cMenuStrip.Items.Add(new ToolStripMenuItem("All Primary", null, onClickDelegate));
            cMenuStrip.Items.Add(new ToolStripMenuItem("All Secondary", null, onClickDelegate));

            // A hidden type name that names no type here gives no entry, as for the subtypes below.
            foreach (Type t in new Type[] { Type.GetType(ResourceStrings.LookupString(120014)), Type.GetType(ResourceStrings.LookupString(120032)) })
                if (t != null)
                    cMenuStrip.Items.Add(CreateTypeMenuItem(t, onClickDelegate));
            cMenuStrip.Items.Add(new ToolStripSeparator());
        }

        // Only subtype names that match a class in DALSALIO.Structure.Props get a menu entry; the
        // rest are skipped.
        string[] ifcElementSubNames = Enum.GetNames(typeof(DALSALIO.IFC.IfcElement.SubTypes));

        foreach (string elemType in ifcElementSubNames)
        {
            // Type.GetType with a name that carries no assembly searches only the calling assembly
            // and the core library, so a subtype class has to live there to get an entry.
            Type t = Type.GetType("DALSALIO.Structure.Props." + elemType);
            if (t != null)
                cMenuStrip.Items.Add(CreateTypeMenuItem(t, onClickDelegate));
        }
    }

    /// <summary>
    /// Builds the entry for class t, labelled with its simple name. If t has a nested TYPE enum,
    /// the entry becomes a submenu with one recursive entry for each enum name that resolves to a
    /// class, and the entry itself gets no click handler.
    /// </summary>
    internal static ToolStripMenuItem CreateTypeMenuItem(Type t, EventHandler EventHandler)
    {
        ToolStripMenuItem toolStripItem = new ToolStripMenuItem(t.Name);
        // handle base enums
        Type parentEnumType = Type.GetType("DALSALIO.Structure.Props." + t.Name + "+TYPE");

        if (parentEnumType != null)
        {
            string[] names = Enum.GetNames(parentEnumType);
            foreach (string name in names)
            {
                Type t2 = Type.GetType("DALSALIO.Structure.Props." + name);
                if (t2 != null)
                    toolStripItem.DropDownItems.Add(CreateTypeMenuItem(t2, EventHandler));
            }
            return toolStripItem;
        }

        // look for leaf class 
        Type childEnumType = Type.GetType("DALSALIO.Structure.Props." + t.Name + "+TYPE.SUBTYPE");
        if (childEnumType != null)
        {
            string[] childnames = Enum.GetNames(childEnumType);
            // More than two subtype names become clickable children labelled with those names, and
            // the parent is not wired. For example, three names give three children. Two or fewer
            // names leave the parent clickable with no children.
            if (childnames.Length > 2)
                foreach (string name in childnames)
                {
                    toolStripItem.DropDownItems.Add(name, null, EventHandler);
                }
            else
                toolStripItem.Click += EventHandler;
        }
        else
            toolStripItem.Click += EventHandler;
        return toolStripItem;
    }
}
