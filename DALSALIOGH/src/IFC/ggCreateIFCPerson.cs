/*
 * Grasshopper component that builds an IfcPerson in GHConstants.ifcModel from optional name parts
 * and a list of actor roles, and outputs it as GH_IFCPerson. Every input is optional, so empty
 * inputs still produce a person with empty names. SolveInstance reads the inputs and constructs
 * the person so that it can collect its entity ids. It then assigns the title, name and role lists
 * and passes the ids to setData before writing the output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using GH_IO.Serialization;
using Grasshopper.Kernel;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCPerson : ggGHComp
    {

        public ggCreateIFCPerson()
            : base(YSys.asName + YSys.asById(100111), YSys.asById(100096), YSys.asById(100121), YSys.cBuild, YSys.AUTHORSHIP + YSys.asById(113205))
        { }


        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // The key from this input is passed as the first text argument to the IfcPerson
            // constructor.
            var tId = pManager.AddTextParameter(YSys.asById(106205), YSys.asById(116145), YSys.asById(106205), GH_ParamAccess.item, "");
            var tFamilyName = pManager.AddTextParameter(YSys.asById(100143), YSys.asById(112873), YSys.asById(100143), GH_ParamAccess.item, "");
            var tGivenName = pManager.AddTextParameter(YSys.asById(100155), YSys.asById(108821), YSys.asById(100155), GH_ParamAccess.item, "");
            // Prefixes, suffixes and middle names are list inputs, each with an empty-string
            // default.
            var tPrefix = pManager.AddTextParameter(YSys.asById(100144), YSys.asById(24079), YSys.asById(100144), GH_ParamAccess.list, "");
            var tSuffix = pManager.AddTextParameter(YSys.asById(100035), YSys.asById(112340), YSys.asById(100035), GH_ParamAccess.list, "");
            var tMiddleNames = pManager.AddTextParameter(YSys.asById(100061), YSys.asById(62609), YSys.asById(100061), GH_ParamAccess.list, "");
            var gLabel = pManager.AddGenericParameter(YSys.asById(100079), YSys.asById(111861), YSys.asById(100079), GH_ParamAccess.list);
            // Input 7 supplies the roles; each item must wrap an IfcActorRole, such as the output
            // of the actor-role component.
            var gRole = pManager.AddGenericParameter(YSys.asById(100089), YSys.asById(9242), YSys.asById(100084), GH_ParamAccess.list);

            pManager.Param(0).Optional = pManager.Param(1).Optional = pManager.Param(2).Optional = pManager.Param(3).Optional = pManager.Param(4).Optional = pManager.Param(5).Optional = pManager.Param(6).Optional = pManager.Param(7).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(YSys.asById(100010), YSys.asById(112340), YSys.asById(100000), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            var keyCID = "";
            var valFamilyName = "";
            var valGivenName = "";
            // The lists start empty, so the person's list properties get empty lists rather than
            // null when an input yields nothing.
            var listPrefix = new List<string>();
            var listSuffix = new List<string>();
            var listMiddleNames = new List<string>();
            var listLabel = new List<GH_IFCActorRole>();

            DA.GetData(0, ref keyCID);
            DA.GetData(1, ref valFamilyName);
            DA.GetData(2, ref valGivenName);
            DA.GetDataList(3, listPrefix);
            DA.GetDataList(4, listSuffix);
            DA.GetDataList(5, listMiddleNames);
            // Roles are read from input 7 into GH_IFCActorRole wrappers.
            DA.GetDataList(7, listLabel);

            var entityIds = new List<int>();
            // entityIds starts empty and is filled while the person is created in the shared
            // model.
            var person = new IfcPerson(GHConstants.ifcModel, keyCID, valFamilyName, valGivenName, entityIds);
            person.PrefixTitles = listPrefix;
            person.MiddleNames = listMiddleNames;
            person.SuffixTitles = listSuffix;
            // Each wrapper's Value is cast to IfcActorRole; a value of any other type makes the
            // cast throw.
            person.Roles = listLabel.ConvertAll(role => (IfcActorRole)role.Value);

            // Called after the person is built so the entities it added to entityIds are
            // recorded.
            setData(entityIds);
            DA.SetData(0, new GH_IFCPerson(person));
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qen; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(YSys.asById(100029)); }
        }
    }
}
