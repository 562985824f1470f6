namespace VELMERIX.HttpApi
{
  /// <summary>
  /// Handed to an action with each request it answers.
  /// </summary>
  public class HttpApiActionContext
  {
  }
}
