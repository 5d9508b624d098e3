/*
 * Links one external reference to a list of resource objects through an
 * IfcExternalReferenceRelationship, and outputs it wrapped in the generic GH_IFCEntity. The two
 * text inputs are optional. The reference and the object list are required, and the solve stops
 * without output if either is missing. Each wrapper's ResourceObject is extracted before
 * construction, and the constructor's id list is then passed to setData.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Collections;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// ggCreateIFCExternalReferenceRelationship                                                                                     
    /// </summary>
    public class ggCreateIFCExternalReferenceRelationship : ggGHComp
    {
        public ggCreateIFCExternalReferenceRelationship() : base(ComponentDefaults.NamePrefix + "IFCExternalReferenceRelationship", "CreateIFCExRelation", "Create an IFC External Reference Relationship.", ComponentDefaults.Category, ComponentDefaults.SubCategory) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.quinary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs 0 and 1 default to empty text, and the literal index 1 on the optional line
            // below must stay the Description input.
            int name_input_i = pManager.AddTextParameter("Name", "Na", "The name of the document as it is known to the outside world.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "De", "The designated purpose of the documented information.", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("ExternalReference", "ExRef", "The external reference.", GH_ParamAccess.item);
            pManager.AddGenericParameter("ExternalReferenceReference", "ExRefRef", "The object that uses the external reference.", GH_ParamAccess.list);
            pManager.Param(name_input_i).Optional = pManager.Param(1).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcExternalReferenceRelationship", "IfcExRelRef", "An ifc IfcExternalReferenceRelationship.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string documentId = ""; string name = "";
                // The Name input (0) is read into documentId and the Description input (1) into
                // name. They reach the constructor as its second and third arguments, in that
                // order.
                if (!DA.GetData(0, ref documentId)) documentId = "";
                if (!DA.GetData(1, ref name)) name = "";
                GH_IFCExternalReference externalReference = null;

                // The solve returns with no output when ExternalReference or the related list gets
                // no data.
                if (!DA.GetData(2, ref externalReference)) return;
                List<GH_IFCResourceObjectSelect> relatedResourceObject = new List<GH_IFCResourceObjectSelect>();
                if (!DA.GetDataList(3, relatedResourceObject)) return;

                List<int> entityIds = new List<int>();
                // The as cast gives null when the wrapped value is not an IfcExternalReference.
                // ConvertAll keeps the input order of the related objects.
                DA.SetData(0, new GH_IFCEntity(new IfcExternalReferenceRelationship(ComponentDefaults.ActiveModel, documentId, name, externalReference.Value as IfcExternalReference, relatedResourceObject.ConvertAll<IfcResourceObjectSelect>(x => { return x.ResourceObject; }), entityIds)));
                setData(entityIds);
            }
            catch (Exception e)
            {
                // Any exception is reported as an error with its message and stack trace, leaving
                // the output unset.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Runtime error (" + e.Message + e.StackTrace);
            }

        }
        public override Guid ComponentGuid
        {
            get { return new Guid("d738172d-195c-400a-8c34-2848201b452f"); }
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
