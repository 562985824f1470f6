/*
 * Reads the key of GET /credentials from the query into the same ServerSecretData a POST body
 * gives, so the inherited handler looks up the server unchanged; a request without "secret" gets a
 * missing-parameter error instead of data.
 */
using VELMERIX.Common.Extensions;
using VELMERIX.HttpApi;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  /// <summary>
  /// GET /credentials: ServerCredentialsAction with the key in the query ("secret=...").
  /// </summary>
  public class ServerCredentialsGetAction : ServerCredentialsAction
  {
    public ServerCredentialsGetAction(ServerSecretKeys serverSecretKeys) : base(serverSecretKeys)
    {
    }

    protected override ServerSecretData ParseActionData(string data, HttpApiJsonResponse jsonResponse)
    {
      string secret = ActionDataParserHelper.ParseActionParameters(data).TryGetOrNull("secret");
      // Only an absent key is caught here; an unknown key is reported later by the inherited
      // lookup as a wrong "secret" value.
      if (secret == null)
      {
        var errorData = new MissingRequestParameterErrorData { Name = "secret" };
        jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.MissingRequestParameter, ErrorData = errorData });
        return null;
      }

      return new ServerSecretData { Secret = secret };
    }
  }
}
