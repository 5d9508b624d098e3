/*
 * Registers a Rhino command that hands the IFC export work to GGRhinoUtil.extractIFC and returns
 * that call's status as the command result.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;


namespace DALSALIO.DALSALIORhino
{
    [CommandStyle(Style.ScriptRunner)]
    public class SSIIFCDATA : Rhino.Commands.Command
    {
        public override System.Guid Id
        {
            get { return new System.Guid("{68DEDAA1-1CED-4b70-8EB5-04B1CDC9BEFD}"); }
        }

        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "Export"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // The flag is true only when Rhino runs the command in scripted mode, and the integer
            // returned is cast straight to Result.
            return    (Result) DALSALIO.GGRhinoUtil.extractIFC(mode == RunMode.Scripted);
        }
    }
}
