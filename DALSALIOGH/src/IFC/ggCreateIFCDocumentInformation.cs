/*
 * Builds an IFC document-information entity from sixteen Grasshopper inputs and outputs it wrapped
 * as GH_IFCDocumentInformation. RegisterInputParams fixes the input order, and SolveInstance reads
 * the inputs back by those same positions, so the two methods must change together. Text inputs
 * pass through as strings. Time inputs become IfcDateTime or IfcDate only when a value is
 * supplied. The two integer inputs are cast to the confidentiality and status enums. The entity is
 * built in ComponentDefaults.ActiveModel, and the id list given to its constructor is then passed
 * to setData.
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
    /// ggCreateIFCDocumentInformation                                                                                     
    /// </summary>
    public class ggCreateIFCDocumentInformation : ggGHComp
    {
        /// <summary>
        /// Component that builds an IfcDocumentInformation from the inputs; the other lifecycle
        /// milestone and the authority list are not read, and their fields stay empty.
        /// </summary>
        public ggCreateIFCDocumentInformation() : base(ComponentDefaults.NamePrefix + "IFCDocumentInformation", "CreateIFCDocInfo", "Create an IFC Document Information.", ComponentDefaults.Category, ComponentDefaults.SubCategory) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.quinary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The registration order sets the indices that SolveInstance reads: 0 DocumentId, 1
            // Name, 2 Description, 3 Location, 4 to 6 Purpose, IntendedUse and Scope, 7
            // OtherLifecyleMilestone, 8 AuthorityList, 9 and 10 the two life-cycle times, 11
            // ElectronicFormat, 12 and 13 the validity times, 14 Confidentiality and 15 Status.
            // Inserting an input shifts every later index, including the literal 14 and 15 used
            // further down.
            pManager.AddTextParameter("DocumentId", "DocID", " Unique identifier within the scope of the importing or exporting system of the document that is being described. In most cases, this document identification is based on the identification by an external document management system .", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "Na", "The name of the document as it is known to the outside world.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "De", "The designated purpose of the documented information.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Location", "Lo", " The internet location (URL, URI) where the document is identified or can be downloaded.", GH_ParamAccess.item, "");
            int purpose_input_i = pManager.AddTextParameter("Purpose", "Pu", "The designated purpose of the documented information.", GH_ParamAccess.item, "");
            int intendedUse_input_i = pManager.AddTextParameter("IntendedUse", "Iu", "The designated intended use of the documented information.", GH_ParamAccess.item, "");
            int scope_input_i = pManager.AddTextParameter("Scope", "Sc", "The designated scope of the documented information", GH_ParamAccess.item, "");
            // Inputs 7 and 8 are registered, but SolveInstance never reads them, so anything wired
            // here has no effect on the output.
            int otherLM_input_i = pManager.AddGenericParameter("OtherLifecyleMilestone", "OtherLM", "Optional source of the document type's other value (otherLifecyleMilestone)", GH_ParamAccess.item);
            int authorityList_input_i = pManager.AddGenericParameter("AuthorityList", "AuthorityList", "Contains the named authorities which had or will audit the document.", GH_ParamAccess.list);
            pManager.AddTimeParameter("LifeCycleCreationTime", "LifeCycleCreationTime", "Timestamp associated with creation of the documented item.", GH_ParamAccess.item);
            pManager.AddTimeParameter("LifceCycleUpdateTime", "LifceCycleUpdateTime", "Timestamp associated with age complete of the documented item.", GH_ParamAccess.item);
            pManager.AddTextParameter("ElectronicFormat", "ElectronicFormat", " If the document has an electronic representation, its format, optionally given as a MIME type.", GH_ParamAccess.item, "");
            int validtyBeginning_input_i = pManager.AddTimeParameter("ValidtyBeginning", "ValidtyBeginning", "The DateTime when the document becomes valid.", GH_ParamAccess.item);
            int validtyEnd_input_i = pManager.AddTimeParameter("ValidtyEnd", "ValidtyEnd", "The DateTime when the document becomes invalid.", GH_ParamAccess.item);
            // The enum names are appended to the description and also become the value-list
            // entries, so a chosen integer maps to the enum member at that position.
            string[] names = Enum.GetNames(typeof(IfcDocumentConfidentialityEnum));
            pManager.AddIntegerParameter("Confidentiality  ", "Co", "The confidentiality given as an enumeration value." + ggGHBasic.List2String(names), GH_ParamAccess.item, 5);
            // The literal 14 must be the Confidentiality input's position; it matches because
            // fourteen inputs were added before it.
            ggGHBasic.ChangeIntegerParameterToValueList(pManager.Param(14) as Grasshopper.Kernel.Parameters.Param_Integer, names);

            names = Enum.GetNames(typeof(IfcDocumentStatusEnum));
            // The default 4 and the Confidentiality default 5 are enum positions that go with the
            // names listed in the description; both are NOTDEFINED.
            pManager.AddIntegerParameter("Status ", "St", "The status given as an enumeration value." + ggGHBasic.List2String(names), GH_ParamAccess.item, 4);
            ggGHBasic.ChangeIntegerParameterToValueList(pManager.Param(15) as Grasshopper.Kernel.Parameters.Param_Integer, names);

            // optional parameters
            pManager.Param(2).Optional = pManager.Param(3).Optional = pManager.Param(purpose_input_i).Optional = pManager.Param(intendedUse_input_i).Optional = pManager.Param(scope_input_i).Optional = pManager.Param(otherLM_input_i).Optional = true;

            // Inputs 9, 10 and 11 are the two life-cycle times and ElectronicFormat. With the line
            // above, every input except DocumentId, Name, Confidentiality and Status is optional,
            // and the last two of those carry defaults.
            pManager.Param(authorityList_input_i).Optional = pManager.Param(9).Optional = pManager.Param(10).Optional = pManager.Param(11).Optional = pManager.Param(validtyBeginning_input_i).Optional = pManager.Param(validtyEnd_input_i).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcDocumentInformation", "IfcDocInfo", "An ifc DocumentInformation.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                string documentId = ""; string name = ""; string description = ""; string location = ""; string purpose = ""; string intendedUse = ""; string scope = ""; string revision = "";
                IfcActorSelect owningUser = null; List<IfcActorSelect> owningApplication = new List<IfcActorSelect>();
                IfcDateTime lifeCycleCreationTime = null; IfcDateTime lifceCycleUpdateTime = null; IfcDate validityBeginning = null; IfcDate validityEnd = null;
                IfcDocumentConfidentialityEnum confidentiality = IfcDocumentConfidentialityEnum.NOTDEFINED;
                IfcDocumentStatusEnum status = IfcDocumentStatusEnum.NOTDEFINED;



                base.SolveInstance(DA);
                // DocumentId and Name are the only inputs whose absence ends the solve early,
                // which leaves the output empty; a missing Description or Location falls back to
                // empty text.
                if (!DA.GetData(0, ref documentId)) return;
                if (!DA.GetData(1, ref name)) return;
                if (!DA.GetData(2, ref description)) description = "";
                if (!DA.GetData(3, ref location)) location = "";
                DA.GetData(4, ref purpose);
                DA.GetData(5, ref intendedUse);
                DA.GetData(6, ref scope);
                // One DateTime is reused for all four time inputs. If input 9 supplies a time and
                // input 10 is empty, GetData(10) returns false and lifceCycleUpdateTime stays
                // null, even though time still holds input 9's value.
                DateTime time = DateTime.MinValue;
                if (DA.GetData(9, ref time)) lifeCycleCreationTime = new IfcDateTime(time);
                if (DA.GetData(10, ref time)) lifceCycleUpdateTime = new IfcDateTime(time);
                string electronicFormat = "";
                DA.GetData(11, ref electronicFormat);
                if (DA.GetData(12, ref time)) validityBeginning = new IfcDate(time);
                if (DA.GetData(13, ref time)) validityEnd = new IfcDate(time);
                // enumIndex is shared in the same way, and each enum keeps its NOTDEFINED initial
                // value when its read fails. The cast does no range check, so an integer outside
                // the members yields an unnamed enum value.
                int enumIndex = 0;
                if (DA.GetData(14, ref enumIndex)) confidentiality = (IfcDocumentConfidentialityEnum)enumIndex;
                if (DA.GetData(15, ref enumIndex)) status = (IfcDocumentStatusEnum)enumIndex;


                // No input feeds revision, owningUser or owningApplication, so they reach the
                // constructor as initialised above: empty text, null and an empty list. The same
                // entityIds list goes to the constructor and then to setData after the output is
                // set.
                List<int> entityIds = new List<int>();
                GH_IFCDocumentInformation information = new GH_IFCDocumentInformation(new IfcDocumentInformation(ComponentDefaults.ActiveModel, documentId, name, description, location, purpose, intendedUse, scope, revision, owningUser, owningApplication, lifeCycleCreationTime, lifceCycleUpdateTime, electronicFormat, validityBeginning, validityEnd, confidentiality, status, entityIds));
                DA.SetData(0, information);
                setData(entityIds);
            }
            catch (Exception e)
            {
                // Any exception is shown on the component as an error with its message and stack
                // trace, and the output stays unset.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Runtime error (" + e.Message + e.StackTrace);
            }

        }
        /// <summary>
        /// Grasshopper matches saved definitions to this component by this Guid, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("b966574b-5e30-4f32-a8e1-d6fa8f7234b8"); }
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
