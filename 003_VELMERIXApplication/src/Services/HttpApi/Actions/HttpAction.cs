/*
 * Base for JSON actions: PerformAction runs ParseActionData, ValidateActionData and
 * InvokeActionData in that order. It stops silently when parsing yields null or validation returns
 * false. Subclasses override the virtual steps and add their errors to the response they are
 * given.
 */
using VELMERIX.HttpApi;
using Ralsavel.Diagnostics;
using Newtonsoft.Json;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  public class HttpAction<TActionData> : IHttpApiAction
    where TActionData : class
  {
    /// <summary>
    /// Set on every call, so it holds the context of the most recent request.
    /// </summary>
    protected HttpApiActionContext Context { get; private set; }

    public IHttpApiResponse PerformAction(HttpApiActionContext context, string data)
    {
      Context = context;
      HttpApiJsonResponse response = new HttpApiJsonResponse();

      try
      {
        PerformActionInternal(data, response);
      }
      catch (JsonException ex)
      {
        // Any JsonException becomes a JsonNotParsed error, including Json.NET's error for a
        // missing Required.Always member such as ChannelData.id.
        var errorData = new JsonParseError { ErrorText = ex.Message };
        response.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.JsonNotParsed, ErrorData = errorData });
      }
      catch (System.Exception ex)
      {
        // Other exceptions are only traced; the response is still returned with whatever errors
        // were added before the throw.
        Trace.Write(ex);
      }

      return response;
    }

    protected virtual TActionData ParseActionData(string data, HttpApiJsonResponse jsonResponse)
    {
      return JsonConvert.DeserializeObject<TActionData>(data);
    }

    protected virtual bool ValidateActionData(TActionData actionData, HttpApiJsonResponse jsonResponse)
    {
      return true;
    }

    protected virtual void InvokeActionData(TActionData actionData, HttpApiJsonResponse jsonResponse)
    {
    }

    private void PerformActionInternal(string data, HttpApiJsonResponse jsonResponse)
    {
      TActionData actionData = ParseActionData(data, jsonResponse);
      if (actionData == null)
      {
        return;
      }

      if (!ValidateActionData(actionData, jsonResponse))
      {
        return;
      }

      InvokeActionData(actionData, jsonResponse);
    }
  }
}
