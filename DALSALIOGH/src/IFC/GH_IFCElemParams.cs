/*
 * Grasshopper goo around an ElementParams object. The parameterless constructor starts from new
 * parameters; Duplicate goes through the copy constructor, which passes the same Value to the
 * base. CastFrom rejects every source, IsValid is always true, and Read and Write report success
 * without touching the archive.
 */
using System.Windows.Forms;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rhino.Render;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCElemParams : GH_Goo<ElementParams>
    {
        public GH_IFCElemParams() : base(new ElementParams()) { }
        internal GH_IFCElemParams(GH_IFCElemParams a) : base(a.Value)
        {
        }
        internal GH_IFCElemParams(ElementParams a) : base(a) { }
        /// <summary>
        /// A wrapper over a copy of these parameters with the given GlobalId; the shared parameter
        /// object is left as it is.
        /// </summary>
        internal GH_IFCElemParams WithGuid(System.Guid guid)
        {
            // Name, Description, ObjectType and Tag come from the current Value; only the GlobalId
            // comes from the argument.
            return new GH_IFCElemParams(new ElementParams(guid, Value.Name, Value.Description, Value.ObjectType, Value.Tag));
        }

        public override bool CastFrom(object source)
        {
            // Every source is rejected, whatever its type.
            return false;
        }

        public override IGH_Goo Duplicate()
        {
            return new GH_IFCElemParams(this);
        }
        public override bool IsValid
        {
            get
            {
                // Reported valid for any content, including a null Value.
                return true;
            }
        }
        public override string TypeDescription { get { return GH_PRIREVIKResources.GH_IFCConfigParams_Description; } }
        public override string TypeName { get { return GH_PRIREVIKResources.GH_IFCConfigParams_Name; } }

        #region casting methods
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            // Nothing is read, so after loading the Value is whatever the constructor set.
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            // Nothing is written, yet success is reported.
            return true;
        }

        public override string ToString()
        {
            // Falls back to the type name when Value is null.
            return Value == null ? GH_PRIREVIKResources.GH_IFCConfigParams_Name : Value.ToString();
        }
        #endregion
    }
}
