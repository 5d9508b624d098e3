/*
 * Grasshopper component that gathers the GlobalId, name, description, object type and tag for an
 * IFC element into one ElementParams value. All five inputs are optional and default to empty
 * strings. A non-empty GUID text is first decoded with GuidEncoder. If that gives Guid.Empty, the
 * text is parsed as a standard Guid string, and a failed parse ends the solve with an error and no
 * output. Empty GUID text leaves Guid.Empty in the result.
 */
using System;
using Grasshopper.Kernel;

using DALSALIO.IFC;
using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCElementParameters : ggGHComp
    {
        public ggCreateIFCElementParameters()
          : base("Create IFC/IfcElementParams", "EleParam", "Specify parameters for IFC base element.", aba.hvy, "IFC")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("GUID", "guid", "Globally Unique Identifier for the element. Use ggGlobalIdentifier to create an IFC Global ID.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "n", @"Defines an optional name for a RootElementEntity, which may be provided by the application or the user. Can be the designation by the responsible architect, consulting engineer, or contractor. While EntityType is the classification for instance objects, the Name is the individual, instance specific name. Default value ''.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "d",@"Defines an optional description for a RootElementEntity, which may be provided by the application or the user. Default value ''.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("ObjectType", "ot", @"Identifies additional type information about the element, e.g. IfcPlate. If not given, the ObjectType attribute defaults to the name of the (IfcElement) subtype, either system or user-defined. Default value ''.", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "t", @"Unique text information with which the element can be identified, in addition to the persistent rooted identifier GlobalId. Usually used to mark the individual maker components of an element assembly with an alphanumeric indicator linked to the accompanying engineering documentation. Default value ''.", GH_ParamAccess.item, "");
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFC/ElementParams", "EleParam", "Base element parameters, used to construct IfcElement or IfcElementType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string id = "";
            string n = "";
            string d = "";
            string ot = "";
            string t = "";

            Guid guid = Guid.Empty;
            // Empty or missing text skips decoding entirely, so the output carries Guid.Empty.
            if (DA.GetData<string>(0, ref id) && !string.IsNullOrEmpty(id))
            {
                guid = GuidEncoder.Decode(id);
                // Guid.Empty from the decoder is treated as a failed decode. The text then gets a
                // second try as the usual hyphenated 32-hex-digit Guid notation.
                if (guid == Guid.Empty)
                {
                    try
                    {
                        // new Guid(string) throws on text it cannot parse. The catch turns that
                        // into an error message and stops before any output is set.
                        guid = new Guid(id);
                    } catch(Exception e)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Failed to parse guid parameter. Use ggGlobalIdentifier to create IFC guid.");
                        return;
                    }
                }

            }
            // These four reads keep their empty-string defaults when nothing is connected, so
            // their return values are not checked.
            DA.GetData<string>(1, ref n);
            DA.GetData<string>(2, ref d);
            DA.GetData<string>(3, ref ot);
            DA.GetData<string>(4, ref t);


            // The text inputs reach ElementParams exactly as read; no quote replacement is done
            // here.
            ElementParams param = new ElementParams(guid, n, d, ot, t);
            DA.SetData(0, new GH_IFCElemParams(param));
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("ff3051cd-a812-4279-b5ee-12ccc040edd8"); }
        }
    }
}
