/// <summary>
/// Where an element's ObjectType comes from.
/// </summary>
internal enum ObjectTypeMode
{
    ObjectType,
    PredefinedType
}
