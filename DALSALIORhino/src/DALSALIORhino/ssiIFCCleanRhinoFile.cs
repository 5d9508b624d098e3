/*
 * Registers a Rhino command that runs GGRhinoUtil.CleanRhinoFile with no arguments and returns its
 * integer result, cast to Result, as the command outcome.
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
    public class ssiIFCCleanRhinoFile : Rhino.Commands.Command
    {
        public override System.Guid Id
        {
            get { return new System.Guid("{ED2AC974-6780-40A8-964B-BEAADD188F5B}"); }
        }

        public override string EnglishName
        {
            // Like the other commands, its name is the shared prefix followed by a fixed suffix.
            get { return ggPluginBasic.strCmdPref + "CleanRhinoFile"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            return    (Result) DALSALIO.GGRhinoUtil.CleanRhinoFile();
        }
    }
}
