/*
 * Grasshopper component that builds a new distribution element from an incoming IFC element and
 * registers it in that element's model with a MODIFIED owner history. It then outputs the wrapped
 * result. It is hidden in the toolbar and its preview is off.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
    public class ggMorphToIFCDistributionElement : ggGHComp
    {
        /// <summary>
        /// Setting Hidden turns off the component's viewport preview.
        /// </summary>
        public ggMorphToIFCDistributionElement() : base("gg " + "Morph ", "m2iDElem", "...", h, "...") { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var p0 = pManager.AddGeometryParameter("Ifc DistrEl", "ifcDEl", "Ifc DistrEl", GH_ParamAccess.item);
            var p1 = pManager.AddGenericParameter("Mold", "m", "Mold", GH_ParamAccess.item);
            var p2 = pManager.AddGenericParameter("Defors", "defo", "Defors", GH_ParamAccess.item);
            pManager[1].Optional = pManager[2].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var p0 = pManager.AddGeometryParameter("Morph DistrEl", "mIfcDEl", "Morph DistrEl", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCElement iel = null;
            if (!DA.GetData(0, ref iel)) return;
            var deltaIds = new List<int>();
            var newIel = new IfcDistributionElement((IfcElement)iel.Value);
            newIel.Model.AddEntity(newIel);
            // The owner history id is taken from the model after the new element has been added,
            // and the Entities entry under its Id is then set to that element.
            newIel.OwnerHistoryIndex = newIel.Model.GetOwnerHistory(IfcChangeActionEnum.MODIFIED).Id;
            newIel.Model.Entities[newIel.Id] = newIel;
            DA.SetData(0, new GH_IFCElement(newIel));

        }
        public override Guid ComponentGuid { get { return new Guid("fdeaf724-fb31-4ec2-9dfd-b9c95fcf7b80"); } }
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qft; } }
    }
}
