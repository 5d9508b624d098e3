/*
 * Defines seven Rhino commands, each a thin wrapper that calls one static routine of the utility
 * class and turns its outcome into a command Result: IFC import, model reset and delete, BCF
 * opening, license request and update, and a version report. Boolean outcomes become Success or
 * Failure, some routines already return a Result, and others return a number that is cast straight
 * to Result. Most command names are built from the shared prefix in ggPluginBasic, so changing
 * that prefix renames those commands for users and for scripts.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Collections;
using Rhino.DocObjects;

namespace DALSALIO.DALSALIORhino
{
    /// <summary>
    /// The ScriptRunner style lets this command run other Rhino commands through scripts while it
    /// executes.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class Interpret : Rhino.Commands.Command
    {
        public override System.Guid Id
        {
            // A fixed GUID keeps the command's identity stable between sessions, and changing it
            // makes Rhino treat it as a different command.
            get { return new System.Guid("{90bccac8-992e-4e9f-87f0-1dd6661d6a54}"); }
        }

        public override string EnglishName
        {
            // Unlike the prefixed names below, this name is literal and does not change with the
            // prefix.
            get { return "ggInterpretIFC"; }
        }

        protected override Result RunCommand( RhinoDoc doc, RunMode mode )
        {
            // An empty file name is passed; the import runs interactively only when the command
            // itself is interactive.
            if (DALSALIO.GGRhinoUtil.ImportModel( "", mode == RunMode.Interactive )) return Result.Success;
            return Result.Failure;
        }
    }

    public class Reset : Rhino.Commands.Command
    {
        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "ResetModel"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Returns the utility's Result unchanged.
            return DALSALIO.GGRhinoUtil.resetModel(false, true);
        }
    }
    public class Delete : Rhino.Commands.Command
    {
        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "DeleteModel"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // The utility's return value is cast straight to Result, so its numbers must match the
            // Result enum.
            return (Result) DALSALIO.GGRhinoUtil.stripOrDeleteStructure();
        }
    }

    public class OpenBCF : Rhino.Commands.Command
    {
        public override System.Guid Id
        {
            get { return new System.Guid("{C8426996-81EA-4BDB-B551-ACA3B4F15EDF}"); }
        }

        public override string EnglishName
        {
            get { return "ggBcfOpen"; }
        }

        protected override Result RunCommand( RhinoDoc doc, RunMode mode )
        {
            // OpenBcf reports only true or false, so any detail about why it failed stays inside
            // the utility.
            if (DALSALIO.GGRhinoUtil.OpenBcf()) return Result.Success;
            return Result.Failure;
        }
    }

    public class RequestLicense : Rhino.Commands.Command
    {
        public override System.Guid Id
        {
            get { return new System.Guid("{c843a7c8-222f-4c13-b7f4-ad26afba8287}"); }
        }

        public override string EnglishName
        {
            // The whole command name comes from a ggPluginBasic field rather than from the prefix.
            get { return ggPluginBasic.mLicRequest; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            return DALSALIO.GGRhinoUtil.requestLicense();
        }
    }
    public class UpdateLicense : Rhino.Commands.Command
    {
        public override System.Guid Id
        {
            get { return new System.Guid("{19e2c842-5459-4a69-9de0-b8ee18609752}"); }
        }

        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "ZZLicenseUpdate"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Same cast as the delete command; the returned value must line up with Result.
            return (Result) DALSALIO.GGRhinoUtil.updateLicense();
        }
    }

    public class VerCommand : Rhino.Commands.Command
    {
        public override System.Guid Id
        {
            get { return new System.Guid("{26845052-c6cf-47b5-aff0-f4379e35e0df}"); }
        }

        public override string EnglishName
        {
            get { return ggPluginBasic.strCmdPref + "Version"; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Reports the version of this plug-in's assembly, not of Rhino.
            System.Reflection.Assembly ass = System.Reflection.Assembly.GetExecutingAssembly();
            // Display plugin information
            Rhino.RhinoApp.Write(ass.GetName()+" Version "+ass.GetName().Version.ToString()+"\n");
            // This command always succeeds, because nothing in it can report a failure.
            return Result.Success;
        }
    }
}
