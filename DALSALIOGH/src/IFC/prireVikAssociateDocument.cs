/*
 * Creates an IfcRelAssociatesDocument that ties one document reference to a list of object
 * definitions, and outputs it wrapped in GH_IFCEntity. Both inputs are required, and the solve
 * returns without output if either is missing. The relation is built from the reference alone. Its
 * related objects are then filled from the definitions' StepId values, and the constructor's id
 * list is passed to setData.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;
using Grasshopper.Kernel;

namespace DALSALIO.GH.IFC
{
    public class prireVikAssociateDocument : ggGHComp
    {
        public prireVikAssociateDocument() : base(ComponentDefaults.NamePrefix + "IFCAssociateDocument", "IfAssDoc", "Create an IFCRELASSOCIATESDOCUMENT.", ComponentDefaults.Category, ComponentDefaults.SubCategory) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.quinary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcDocRef", "IfcDocRef", "Ifc Document Reference can conects to IfcProduct.", GH_ParamAccess.item);
            pManager.AddGenericParameter("Ifc Product", "Ifc Product", "Ifc Product can conects to Ifc Document Reference.", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcRelAssociatesDocument", "IfcRelAssDoc", " Relationship entity that references the properties associated within the context of IfcPropertySetDefintions or other definition entities.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_IFCDocumentReference document = null;
                // The as cast in the constructor call below gives null when the wrapped value is
                // not an IfcDocumentReference.
                if(!DA.GetData(0,ref document)) return;
                List<GH_IFCObjectDefinition> assigned_items = new List<GH_IFCObjectDefinition>();
                // An empty or missing product list ends the solve with no output, so a relation is
                // never created without related objects.
                if (!DA.GetDataList(1, assigned_items)) return;


                List<int> entityIds = new List<int>();
                IfcRelAssociatesDocument associatesDocument = new IfcRelAssociatesDocument(document.Value as IfcDocumentReference, entityIds);
                // Related objects are set after construction from the items' ids.
                associatesDocument.RelatedObjectIndices.AddRange(assigned_items.ConvertAll(x => x.Value.StepId));
               
                // For example, definitions with StepId 12, 15 and 40 add 12, 15 and 40 to
                // RelatedObjectIndices in that order, because ConvertAll keeps the list order.
                DA.SetData(0, new GH_IFCEntity(associatesDocument));
                setData(entityIds);
            }
            catch (Exception e)
            {
                // Any exception is reported as an error with its message and stack trace, and the
                // output stays unset.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Runtime error (" + e.Message + e.StackTrace);
            }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("b378cb6d-6332-4361-a3a3-5405c62c0ae5"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.qgm;
            }
        }
    }
}
