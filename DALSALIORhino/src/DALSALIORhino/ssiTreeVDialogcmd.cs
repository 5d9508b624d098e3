/*
 * Adds a command, named with the shared prefix plus TreeView, that asks the utility class to show
 * its tree dialog and turns the boolean it returns into Success or Failure.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.DocObjects;

namespace DALSALIO.DALSALIORhino
{
    public class ssiTreeVDialogcmd : Rhino.Commands.Command
    {
        public override System.Guid Id
        {
            get { return new System.Guid("{94511c39-1f6c-4965-99b5-47fd34bfb803}"); }
        }

        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "TreeView"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Failure here reflects only whether the dialog could be shown.
            if (DALSALIO.GGRhinoUtil.showTreeDlg()) return Result.Success;
            return Result.Failure;
        }
    }
}
