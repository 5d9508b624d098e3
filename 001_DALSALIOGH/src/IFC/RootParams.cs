using System;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// The root attributes given to a new IFC object: GlobalId, Name and Description. The lower-case
    /// and other names are aliases of the same fields.
    /// </summary>
    public partial class RootParams
    {
        public Guid GlobalId = Guid.Empty;
        public string Name = "";
        public string Description = "";

        public RootParams() { }

        public RootParams(Guid guid, string name, string description)
        {
            GlobalId = guid;
            Name = name;
            Description = description;
        }

        public Guid Guid { get { return GlobalId; } set { GlobalId = value; } }
        public Guid guid { get { return GlobalId; } set { GlobalId = value; } }
        public Guid IFCGuid { get { return GlobalId; } set { GlobalId = value; } }
        public string name { get { return Name; } set { Name = value; } }
        public string description { get { return Description; } set { Description = value; } }
    }
}
