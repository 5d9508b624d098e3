using System;
using Grasshopper.Kernel;
using System.Collections.Concurrent;
using DALSALIO.IFC;
using GH_IO.Serialization;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Hidden base component for element creators; its solve adds nothing to the base class.
    /// </summary>
    public class ggCreateIFCElementGeneric : ggGuidComp
    { 
        public ggCreateIFCElementGeneric(string sName, string sAbbreviation, string sDescription, string sCategory, string sSubCategory)
                               : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory)
        {
            
        }
        
        public override GH_Exposure Exposure
        { get { return GH_Exposure.hidden; } }
    
        public override Guid ComponentGuid
        { get { return new Guid(acf.pmp(152086)); } }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
        }
        
     }
}
