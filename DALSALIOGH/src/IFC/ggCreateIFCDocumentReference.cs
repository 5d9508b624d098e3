/*
 * Builds an IFC document reference from a location and three optional text inputs, and outputs it
 * wrapped as GH_IFCDocumentReference. SolveInstance reads the inputs by the positions fixed in
 * RegisterInputParams. It then constructs the entity in ComponentDefaults.ActiveModel and passes
 * the constructor's id list on to setData.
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
    /// ggCreateIFCDocumentReference                                                                                     
    /// </summary>
    public class ggCreateIFCDocumentReference : ggGHComp
    {
        public ggCreateIFCDocumentReference() : base(ComponentDefaults.NamePrefix + "IFCDocumentReference", "CreateIFCDocRef", "Create an IFC Document Reference.", ComponentDefaults.Category, ComponentDefaults.SubCategory) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.quinary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Location has no default and is not made optional; Identification, Name and
            // Description default to empty text.
            pManager.AddTextParameter("Location", "Lo", "The location at which the document can be accessed. This takes the form of a URL.", GH_ParamAccess.item);
            // optional parameters
            int identification_Index = pManager.AddTextParameter("Identification", "Id", "An identifier that given to the document by the information provider.", GH_ParamAccess.item, "");
            int name_Index = pManager.AddTextParameter("Name", "Na", "Provides a name by which the reference may be known.", GH_ParamAccess.item, "");
            int description_Index = pManager.AddTextParameter("Description", "De", "Describes the significance of the document or its content.", GH_ParamAccess.item, "");
            // ReferencedDocument is input 4, which the literal index on the next line makes
            // optional. SolveInstance never reads it and passes null in that constructor position,
            // so a wired document does not reach the result.
            pManager.AddGenericParameter("ReferencedDocument", "RefDoc", "The reference to another document where the actual document is not directly included in the IFC dataset.", GH_ParamAccess.item);
            pManager.Param(identification_Index).Optional = pManager.Param(name_Index).Optional = pManager.Param(description_Index).Optional = pManager.Param(4).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcDocumentReference", "IfcDocRef", "An ifc DocumentReference.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string location = "";
                string id = ""; string name = ""; string description = "";
                // The result of reading Location is ignored, so the solve continues with empty
                // text when no value arrives; no input ends this solve early.
                DA.GetData(0, ref location);
                if (!DA.GetData(1, ref id)) id = "";
                if (!DA.GetData(2, ref name)) name = "";
                if (!DA.GetData(3, ref description)) description = "";


                List<int> entityIds = new List<int>();
                // The constructor receives its arguments in this order: location, identification,
                // name, description, null, then the id list that setData receives next.
                GH_IFCDocumentReference reference = new GH_IFCDocumentReference(new IfcDocumentReference(ComponentDefaults.ActiveModel, location, id, name, description, null, entityIds));
                DA.SetData(0, reference);
                setData(entityIds);
            }
            catch (Exception e)
            {
                // Any exception is reported as an error with its message and stack trace, and no
                // output is set.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Runtime error (" + e.Message + e.StackTrace);
            }

        }
        public override Guid ComponentGuid
        {
            get { return new Guid("d9496b92-1faa-4679-91ac-1a80bcd58200"); }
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
