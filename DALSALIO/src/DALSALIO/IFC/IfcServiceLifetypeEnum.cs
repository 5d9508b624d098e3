namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  internal enum IfcServiceLifeTypeEnum
  {
    /// <summary>
    /// There is no NOTDEFINED member, so the default is ACTUALSERVICELIFE.
    /// </summary>
    ACTUALSERVICELIFE,
    EXPECTEDSERVICELIFE,
    OPTIMISTICREFERENCESERVICELIFE,
    PESSIMISTICREFERENCESERVICELIFE,
    REFERENCESERVICELIFE,
  }
}
