/*
 * Base class for the Revit element components. Constructor arguments and SolveInstance pass
 * straight to ggGuidComp, and the component stays hidden unless a subclass overrides Exposure, as
 * the floor and roof components do.
 */
using System;

using Grasshopper.Kernel;

namespace DALSALIO.GH.IFC
{
    public class ggCreateRevitElementGeneric : ggGuidComp
    {
        public ggCreateRevitElementGeneric(string sName, string sAbbreviation, string sDescription,
                string sCategory, string sSubCategory)
            : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory) { }
        public override GH_Exposure Exposure
        { get { return GH_Exposure.hidden;  } }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
        }

        public override Guid ComponentGuid
        { get { return new Guid(acf.pmp(158238));  } }
    }

}
