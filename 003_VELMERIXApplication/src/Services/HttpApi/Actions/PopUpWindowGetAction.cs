using VELMERIX.HttpApi;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  /// <summary>
  /// GET /pop_up_window: PopUpWindowAction with its data in the query.
  /// </summary>
  public class PopUpWindowGetAction : PopUpWindowAction
  {
    public PopUpWindowGetAction(PopupDialogManager popupDialogManager) : base(popupDialogManager)
    {
    }

    protected override PopUpData ParseActionData(string data, HttpApiJsonResponse jsonResponse)
    {
      return PopUpData.Parse(data, jsonResponse);
    }
  }
}
