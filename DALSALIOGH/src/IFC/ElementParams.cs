namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Root attributes plus the ObjectType and Tag of an IFC element or element type.
    /// </summary>
    public partial class ElementParams : RootParams
    {
        public string ObjectType = "";
        public string Tag = "";

        public ElementParams() { }

        public ElementParams(System.Guid guid, string name, string description, string objectType, string tag)
            : base(guid, name, description)
        {
            ObjectType = objectType;
            Tag = tag;
        }

        public string objectType { get { return ObjectType; } set { ObjectType = value; } }
        public string InternalObjectType { get { return ObjectType; } set { ObjectType = value; } }
        public string tag { get { return Tag; } set { Tag = value; } }
    }
}
