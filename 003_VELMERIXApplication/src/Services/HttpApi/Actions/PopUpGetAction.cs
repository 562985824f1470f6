using VELMERIX.HttpApi;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  /// <summary>
  /// GET /pop_up: PopUpAction with its data in the query.
  /// </summary>
  public class PopUpGetAction : PopUpAction
  {
    protected override PopUpData ParseActionData(string data, HttpApiJsonResponse jsonResponse)
    {
      return PopUpData.Parse(data, jsonResponse);
    }
  }
}
