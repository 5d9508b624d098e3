/*
 * Lets the user pick one document object and passes its Rhino object id, encoded by
 * GuidEncoder.Encode, to ggBasic.printMessage.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace DALSALIO.DALSALIORhino
{
    public class prireVikConvertID : Rhino.Commands.Command
    {
        public override Guid Id
        {
            get { return new Guid("{740CFB24-52B6-4E48-9B3C-21F3A2A03973}"); }
        }

        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "ConvertId"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            Rhino.DocObjects.ObjRef objref = null;
            // Any object type may be picked but an empty pick is not accepted; on cancel or
            // failure that result is returned unchanged and nothing is printed.
            Result rc = RhinoGet.GetOneObject("Select Rhino Object", false, Rhino.DocObjects.ObjectType.AnyObject, out objref);
            if (rc == Result.Success) {
                ggBasic.printMessage( DALSALIO.IFC.GuidEncoder.Encode(objref.ObjectId) );
            }
            return rc;
        }
    }
}
