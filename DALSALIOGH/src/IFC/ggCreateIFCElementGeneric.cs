using System;
using System.Collections.Generic;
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

        /// <summary>
        /// The spatial elements an element was added to through addIfcProduct, with that element,
        /// so ClearData can take each out again.
        /// </summary>
        List<KeyValuePair<GH_IFCSpatialStructureElement, GH_IFCElement>> addedElements = new List<KeyValuePair<GH_IFCSpatialStructureElement, GH_IFCElement>>();

        /// <summary>
        /// Adds the element to the storey or space until ClearData takes it out again.
        /// </summary>
        protected void addIfcProduct(GH_IFCSpatialStructureElement container, GH_IFCElement element)
        {
            container.addIfcProduct(element);
            addedElements.Add(new KeyValuePair<GH_IFCSpatialStructureElement, GH_IFCElement>(container, element));
        }

        public override void ClearData()
        {
            base.ClearData();
            foreach (var added in addedElements)
                added.Key.RemoveElm(added.Value);
            addedElements.Clear();
        }
        
     }
}
