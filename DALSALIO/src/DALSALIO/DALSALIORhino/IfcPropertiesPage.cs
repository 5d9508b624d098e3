using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Rhino.DocObjects;

namespace DALSALIO.DALSALIORhino
{
    /// <summary>
    /// The object-properties page: the IFC user strings of the selected object, one row each.
    /// </summary>
    public partial class IfcPropertiesPage : Rhino.UI.ObjectPropertiesPage
    {
        internal ListView mList = new ListView();

        public IfcPropertiesPage()
        {
            mList.View = View.Details;
            mList.Dock = DockStyle.Fill;
            mList.Columns.Add("Key");
            mList.Columns.Add("Value");
        }

        public override string EnglishPageTitle { get { return "IFC"; } }

        public override IWin32Window PageControl { get { return mList; } }

        /// <summary>
        /// The page shows only for objects that carry an IFC id.
        /// </summary>
        public override bool ShouldDisplay(RhinoObject rhObj)
        {
            return rhObj != null && !string.IsNullOrEmpty(rhObj.Attributes.GetUserString("IFCGlblId"));
        }

        public override void InitializeControls(RhinoObject rhObj)
        {
            mList.Items.Clear();
            NameValueCollection strings = rhObj.Attributes.GetUserStrings();
            foreach (string key in strings)
                mList.Items.Add(new ListViewItem(new string[] { key, strings[key] }));
        }
    }
}
