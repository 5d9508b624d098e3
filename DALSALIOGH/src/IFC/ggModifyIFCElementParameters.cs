/*
 * Grasshopper component that overwrites the root attributes of an existing IFC element and outputs
 * it wrapped again. The element object itself is changed, so anything else that holds the same
 * element sees the new values. The GUID text is written as given whenever it is non-empty. Name,
 * description, object type and tag each change only when their input has a connected source or
 * holds non-empty text. A connected but empty value becomes "$", and single quotes are replaced
 * with the typographic right quote.
 */
using System;
using Grasshopper.Kernel;



using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggModifyIFCElementParameters : ggGHComp
    {
        public ggModifyIFCElementParameters()
          : base("Modify IFC/IfcElementParams", "MEleParam", "Modify parameters for IFC base element.", aba.hvy, "IFC")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("POINT?", "Element", "Element to be modified. Will modify the reference.", GH_ParamAccess.item);
            pManager.AddTextParameter("GUID", "ifcGuid", "Globally Unique Identifier for the element. Use ggGlobalIdentifier to create an IFC Global ID.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "n", @"Defines an optional name for a RootElementEntity, which may be provided by the application or the user. Can be the designation by the responsible architect, consulting engineer, or contractor. While EntityType is the classification for instance objects, the Name is the individual, instance specific name. Default value ''.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "d", @"Defines an optional description for a RootElementEntity, which may be provided by the application or the user. Default value ''.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("ObjectType", "ot", @"Identifies additional type information about the element, e.g. IfcPlate. If not given, the ObjectType attribute defaults to the name of the (IfcElement) subtype, either system or user-defined. Default value ''.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "t", @"Unique text information with which the element can be identified, in addition to the persistent rooted identifier GlobalId. Usually used to mark the individual maker components of an element assembly with an alphanumeric indicator linked to the accompanying engineering documentation. Default value ''.", GH_ParamAccess.item, "");
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Element", "Element", "Original element with the modifications.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string id = "";
            string n = "";
            string d = "";
            string ot = "";
            string t = "";

            GH_IFCElement element = null;
            if (!DA.GetData<GH_IFCElement>(0, ref element)) { return; }
            IfcElement e = element.Value as IfcElement;

            if (DA.GetData<string>(1, ref id) && !string.IsNullOrEmpty(id))
            {
                // The text is stored directly, without the GuidEncoder decoding or Guid parsing
                // used by the create-parameters component.
                e.GlobalId = id;
            }
            // Sources.Count separates a connected wire from the default empty string. Unconnected
            // and empty leaves Name unchanged, while connected and empty sets it to "$". For
            // example, Beam 'A' becomes Beam ’A’.
            if (DA.GetData<string>(2, ref n) && (Params.Input[2].Sources.Count > 0 || !string.IsNullOrEmpty(n)))
            {
                e.Name = string.IsNullOrEmpty(n) ? "$" : n.Replace("'", "’");
            }
            // The same rule applies to Description: it is replaced only when wired or non-empty,
            // and "$" stands in for connected empty text.
            if (DA.GetData<string>(3, ref d) && (Params.Input[3].Sources.Count > 0 || !string.IsNullOrEmpty(d)))
            {
                e.Description = string.IsNullOrEmpty(d) ? "$" : d.Replace("'", "’");
            }
            // The same rule applies to ObjectType, with the same quote replacement.
            if (DA.GetData<string>(4, ref ot) && (Params.Input[4].Sources.Count > 0 || !string.IsNullOrEmpty(ot)))
            {
                e.ObjectType = string.IsNullOrEmpty(ot) ? "$" : ot.Replace("'", "’");
            }
            // The same rule applies to Tag, with the same quote replacement.
            if (DA.GetData<string>(5, ref t) && (Params.Input[5].Sources.Count > 0 || !string.IsNullOrEmpty(t)))
            {
                e.Tag = string.IsNullOrEmpty(t) ? "$" : t.Replace("'", "’");
            }

            // e has already been changed in place before it is wrapped for output.
            DA.SetData(0, new GH_IFCElement(e));
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("296f9f93-66b7-4193-9fdb-3433e48b3a8b"); }
        }
    }
}
