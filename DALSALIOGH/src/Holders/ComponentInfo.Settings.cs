internal partial class ComponentInfo
{
    internal static class Settings
    {
        /// <summary>
        /// Whether an element's ObjectType comes from its parameters or from its PredefinedType.
        /// </summary>
        internal static ObjectTypeMode ObjectTypeMode = ObjectTypeMode.ObjectType;
    }
}
