namespace DALSALIO.Structure.Props
{
  /// <summary>
  /// Base class of structural properties
  /// </summary>
  public interface IStructProperty : IStructObj
  {
    /// <summary>
    /// Every structural property also carries the identity members of IStructObj.
    /// </summary>
    string Material { get; set; }
  }

}
