/*
 * Grasshopper component that builds an IFC actor role from an integer role code and two optional
 * texts, and outputs it wrapped in GH_IFCActorRole. The role input passes the IfcRoleEnum names to
 * its tooltip and to CSetTypes. SolveInstance runs the base step and reads the inputs. The
 * IfcActorRole constructor then adds its entities to the shared model in GHConstants.ifcModel and
 * collects their ids, and those ids go to setData before the output is set.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCActorRole : ggGHComp
    {
        public ggCreateIFCActorRole()
            : base(YSys.asName + YSys.asById(100234), YSys.asById(100231), YSys.asById(100255), YSys.cBuild, YSys.AUTHORSHIP + YSys.asById(113205))
        { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Enum.GetNames returns the names ordered by their underlying values, so the tooltip
            // and the value list built from them follow that order.
            var lRole = Enum.GetNames(typeof(IfcRoleEnum));

            var iRoleType = pManager.AddIntegerParameter(YSys.asById(100257), YSys.asById(111861), YSys.asById(100257) + ggGHBasic.TooltipNTypes(lRole), GH_ParamAccess.item, 23);
            var tUserType = pManager.AddTextParameter(YSys.asById(100260), YSys.asById(112674), YSys.asById(100260), GH_ParamAccess.item, "");
            var tDescription = pManager.AddTextParameter(YSys.asById(28935), YSys.asById(9244), YSys.asById(28935), GH_ParamAccess.item, "");

            ggGHBasic.CSetTypes(pManager.Param(0) as Param_Integer, lRole);
            // Only the role code is required; the user type and description fall back to empty
            // strings.
            pManager.Param(1).Optional = pManager.Param(2).Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(YSys.asById(100170), YSys.asById(111861), YSys.asById(100165), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // Fallback role code, equal to the input's default of 23, used when input 0 yields no
            // data.
            var nRole = 23;

            var gRole = null as GH_Integer;
            if (DA.GetData(0, ref gRole))
            {
                try
                {
                    nRole = gRole.Value;
                }
                catch (Exception Oex)
                {
                }
            }

            var gUserType = new GH_String("");
            var gDescription = new GH_String("");

            DA.GetData(1, ref gUserType);
            DA.GetData(2, ref gDescription);

            var entityIds = new List<int>();

            // The constructor fills entityIds, which must happen before setData receives the list.
            var actorRole = new IfcActorRole(GHConstants.ifcModel, (IfcRoleEnum)nRole, gUserType.Value, gDescription.Value, entityIds);
            setData(entityIds);



            // The wrapped role can feed list inputs that expect GH_IFCActorRole items, such as the
            // roles input of the person component.
            DA.SetData(0, new GH_IFCActorRole(actorRole));
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qfp; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(YSys.asById(100182)); }
        }
    }
}
