namespace VELMERIX.HttpApi
{
  /// <summary>
  /// Answers the requests of one method and path. data is the query string (without '?') of a GET
  /// request and the body of a POST request. Runs on a request thread, not the UI thread.
  /// </summary>
  public interface IHttpApiAction
  {
    IHttpApiResponse PerformAction(HttpApiActionContext context, string data);
  }
}
