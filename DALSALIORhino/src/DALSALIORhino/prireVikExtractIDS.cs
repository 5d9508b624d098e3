/*
 * For each object the user selects, reports the IFC global id stored in its "IFCGlblId" user
 * string, one message per object in selection order.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace DALSALIO.DALSALIORhino
{
    public class prireVikExtractIDS : Rhino.Commands.Command
    {
        public override Guid Id
        {
            get { return new Guid("{3CE8B517-237F-4980-929F-E0269879753D}"); }
        }

        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "ExtractIDs"; }
        }

        protected override Result RunCommand( RhinoDoc doc, RunMode mode )
        {
            GetObject go = new GetObject();
            go.SetCommandPrompt("Select IFC products");
            // At least one object must be picked, and there is no upper limit.
            go.GetMultiple(1, 0);
            string id = "";
            for(int i=0;i<go.ObjectCount;i++) {
                id=go.Object(i).Object().Attributes.GetUserString("IFCGlblId");
                // Objects lacking the key, or holding an empty value, are reported as
                // "Unidentified", so the output keeps one line per selected object.
                if (!string.IsNullOrEmpty(id)) {
                    ggBasic.printMessage(id);
                    continue;
                }
                ggBasic.printMessage("Unidentified");
            }
            return Result.Success;
        }
    }
}
