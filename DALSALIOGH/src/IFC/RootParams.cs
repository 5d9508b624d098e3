using System;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// The root attributes given to a new IFC object: GlobalId, Name and Description. The lower-case
    /// and other names are aliases of the same fields.
    /// </summary>
    public partial class RootParams
    {
        public Id GlobalId;
        public string Name = "";
        public string Description = "";

        public RootParams() { }

        public RootParams(Guid guid, string name, string description)
        {
            GlobalId = guid;
            Name = name;
            Description = description;
        }

        public Id Guid { get { return GlobalId; } set { GlobalId = value; } }
        public Id guid { get { return GlobalId; } set { GlobalId = value; } }
        public Id IFCGuid { get { return GlobalId; } set { GlobalId = value; } }
        public string name { get { return Name; } set { Name = value; } }
        public string description { get { return Description; } set { Description = value; } }

        /// <summary>
        /// The GlobalId, read and written either as a GUID or as its encoded IFC text; an unset id
        /// (Guid.Empty) is the empty text.
        /// </summary>
        public struct Id
        {
            private System.Guid value;

            public static implicit operator Id(System.Guid g) { return new Id { value = g }; }
            public static implicit operator Id(string s) { return new Id { value = string.IsNullOrEmpty(s) ? System.Guid.Empty : GuidEncoder.Decode(s) }; }
            public static implicit operator System.Guid(Id id) { return id.value; }
            public static implicit operator string(Id id) { return id.value == System.Guid.Empty ? "" : GuidEncoder.Encode(id.value); }
        }
    }
}
