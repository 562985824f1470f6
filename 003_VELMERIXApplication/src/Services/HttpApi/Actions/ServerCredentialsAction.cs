using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.HttpApi.WebSocketActions;
using VELMERIX.Application.Services.Resources;
using VELMERIX.HttpApi;
using Newtonsoft.Json;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  /// <summary>
  /// The body of POST /credentials: the key a client web page got in its address
  /// ({HTTP_API_SECRET}).
  /// </summary>
  public class ServerSecretData
  {
    [JsonProperty(PropertyName = "secret", Required = Required.Always)]
    public string Secret;
  }

  /// <summary>
  /// POST /credentials: answers the user and the identifier of the server whose key is given, so a
  /// page knows which connection it runs for. An unknown key is a wrong "secret" value.
  /// </summary>
  public class ServerCredentialsAction : HttpAction<ServerSecretData>
  {
    private readonly ServerSecretKeys _serverSecretKeys;

    public ServerCredentialsAction(ServerSecretKeys serverSecretKeys)
    {
      _serverSecretKeys = serverSecretKeys;
    }

    protected override void InvokeActionData(ServerSecretData actionData, HttpApiJsonResponse jsonResponse)
    {
      // The keys are handed out and dropped on the UI thread, so they are read there too.
      CurrentDomain.Dispatcher.Invoke(() =>
      {
        Server server = _serverSecretKeys.GetServer(actionData.Secret);
        if (server == null)
        {
          var errorData = new WrongRequestParameterValueErrorData { Name = "secret", Value = actionData.Secret };
          jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.WrongRequestParameterValue, ErrorData = errorData });
          return;
        }

        jsonResponse.Response = new ServerCredentialsData
        {
          User = server.User,
          ServerIdentifier = server.ServerIdentifier
        };
      });
    }
  }
}
