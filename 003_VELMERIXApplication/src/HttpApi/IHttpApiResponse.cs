using System.Net;

namespace VELMERIX.HttpApi
{
  /// <summary>
  /// What an action answers: it writes its status, headers and body into the listener's response.
  /// The server closes the response afterwards.
  /// </summary>
  public interface IHttpApiResponse
  {
    void WriteResponse(HttpListenerResponse response);
  }
}
