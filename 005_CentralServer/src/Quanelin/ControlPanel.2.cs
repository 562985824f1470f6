using VMS.Shared;

namespace VMS.Shared
{
	public partial class ControlPanelHandle
	{
		public unsafe void Attach(Srv.IControlPanel* pValue)
		{
			Release();
			m_pInterface = pValue;
		}
	}
}

namespace Quanelin
{
	public partial class ControlPanel
	{
		private readonly int _controlPanelId;

		private readonly IControlPanelEventHandler _eventHandler;

		/// <summary>
		/// Opens the control panel controlPanelId of the domain's server; its item updates go to
		/// eventHandler.
		/// </summary>
		internal unsafe ControlPanel(IDomain* domain, int controlPanelId, IControlPanelEventHandler eventHandler)
		{
			_controlPanelId = controlPanelId;
			_eventHandler = eventHandler;
			_ControlPanel = new ControlPanelHandle();
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(domain);
			_ControlPanel.Attach((Srv.IControlPanel*)NativeModule.ToServerPointer<VMSServer.IRequestSession>(server.CreateRequestSession(VMSServer.RequestKind.ControlPanel)));
		}

		private void ReleaseNative()
		{
			_ControlPanel.Release();
		}
	}
}
