/*
 * Builds an IFC library reference from location, identification, name, description and language
 * text, and outputs it wrapped as GH_IFCLibraryReference. Every input is optional and no missing
 * value stops the solve, so each solve that does not throw produces an output. The entity is
 * created in ComponentDefaults.ActiveModel, and its constructor's id list is then passed to
 * setData.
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
    /// ggCreateIFCLibraryReference                                                                                     
    /// </summary>
    public class ggCreateIFCLibraryReference : ggGHComp
    {
        public ggCreateIFCLibraryReference() : base(ComponentDefaults.NamePrefix + "IFCLibraryReference", "CreateIFCLibRef", "Create an IFC LibraryReference.", ComponentDefaults.Category, ComponentDefaults.SubCategory) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.quinary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Location carries no default; when left unwired, it stays empty text in
            // SolveInstance.
            pManager.AddTextParameter("Location", "Lo", "The location at which the document can be accessed. This takes the form of a URL.", GH_ParamAccess.item);
            // optional parameters
            int identification_Index = pManager.AddTextParameter("Identification", "Id", "An identifier that given to the document by the information provider.", GH_ParamAccess.item, "");
            int name_Index = pManager.AddTextParameter("Name", "Na", "Provides a name by which the reference may be known.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "De", "Describes the significance of the document or its content.", GH_ParamAccess.item, "");
            int language_Index = pManager.AddTextParameter("Language", "La", "Provides a language code for the library reference.", GH_ParamAccess.item, "");
            // ReferencedLibrary is input 5, and the literal indices 0, 3 and 5 on the next line
            // rely on this order. SolveInstance never reads it.
            pManager.AddGenericParameter("ReferencedLibrary", "RefLib", "The library itself expected to be reference (via of IfcLibraryInformation).", GH_ParamAccess.item);
            pManager.Param(0).Optional = pManager.Param(identification_Index).Optional = pManager.Param(name_Index).Optional = pManager.Param(3).Optional = pManager.Param(language_Index).Optional = pManager.Param(5).Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcLibraryReference", "IfcLibRef", "An ifc LibraryReference.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string location = "";
                string id = ""; string name = ""; string description = ""; string language = "";
                // The read result is ignored, so location stays empty text when nothing arrives.
                DA.GetData(0, ref location);
                if (!DA.GetData(1, ref id)) id = "";
                if (!DA.GetData(2, ref name)) name = "";
                if (!DA.GetData(3, ref description)) description = "";
                if (!DA.GetData(4, ref language)) language = "";

                List<int> entityIds = new List<int>();
                // The arguments go in this order: location, identification, name, description,
                // language, null where the referenced library would sit, then the id list that
                // setData later receives.
                IfcLibraryReference referenceToLibrary = new IfcLibraryReference(ComponentDefaults.ActiveModel, location, id, name, description, language, null, entityIds);
                DA.SetData(0, new GH_IFCLibraryReference(referenceToLibrary ));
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
            get { return new Guid("12ec4d06-95db-40e0-8c23-97838f4db4db"); }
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
