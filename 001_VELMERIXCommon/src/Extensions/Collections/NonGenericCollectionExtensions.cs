namespace VELMERIX.Common.Extensions.Collections
{
  /// <summary>
  /// Extensions of the non-generic collections. The application imports this namespace; none of
  /// them is called yet.
  /// </summary>
  public static class NonGenericCollectionExtensions
  {
  }
}
