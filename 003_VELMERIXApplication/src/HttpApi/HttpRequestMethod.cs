namespace VELMERIX.HttpApi
{
  /// <summary>
  /// The request methods an action can be registered for.
  /// </summary>
  public enum HttpRequestMethod
  {
    Get,
    Post
  }
}
