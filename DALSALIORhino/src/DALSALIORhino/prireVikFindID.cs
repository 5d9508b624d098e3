/*
 * Prompts for an id, clears the current selection, and selects the first object in the active
 * document that matches it, trying a Rhino object GUID first and then each object's "IFCGlblId"
 * user string; it returns Success on a match, otherwise Failure after printing a not-found
 * message.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace DALSALIO.DALSALIORhino
{
    public class prireVikFindID : Rhino.Commands.Command
    {
        public override Guid Id
        {
            get { return new Guid("{20DAEFBF-2322-4b01-A347-5B7EE82910A5}"); }
        }

        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "FindId"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            GetString gStr = new GetString();
            gStr.SetCommandPrompt("Enter id");
            gStr.Get();
            Rhino.DocObjects.ObjectEnumeratorSettings e = new Rhino.DocObjects.ObjectEnumeratorSettings();
            System.Collections.Generic.IEnumerable<Rhino.DocObjects.RhinoObject> list = RhinoDoc.ActiveDoc.Objects.GetObjectList(e);
            // Clearing first means a failed search leaves nothing selected.
            RhinoDoc.ActiveDoc.Objects.UnselectAll();
            string id = "";
            string findStr = gStr.StringResult();
            // Text that is not a GUID makes the constructor throw, and the empty catch lets the
            // search fall through to the user-string scan.
            try {
                Guid findID = new Guid(findStr);
                if (Guid.Empty != findID && RhinoDoc.ActiveDoc.Objects.Select(findID)) {
                    ggBasic.printMessage("Object Found and Selected!");
                    return Result.Success;
                }
            }
            catch (Exception) {
            }
            foreach(Rhino.DocObjects.RhinoObject rhObj in list) {
                id = rhObj.Attributes.GetUserString("IFCGlblId");
                // The comparison is case-sensitive and the first match wins, so later objects with
                // the same id stay unselected.
                if (!string.IsNullOrEmpty(id) && 0 == string.Compare( id, findStr)) {
                    RhinoDoc.ActiveDoc.Objects.Select(rhObj.Id);
                    ggBasic.printMessage("Object Found and Selected!");
                    return Result.Success;
                }
            }
            ggBasic.printMessage("XX No Object found with id!");
            return Result.Failure;
        }
    }
}
