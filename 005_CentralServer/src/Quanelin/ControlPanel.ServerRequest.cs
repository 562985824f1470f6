using System;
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
		/// Opens the control panel controlPanelId of the domain's server and sends its request; its
		/// item updates go to eventHandler.
		/// </summary>
		internal unsafe ControlPanel(IDomain* domain, int controlPanelId, IControlPanelEventHandler eventHandler)
		{
			_controlPanelId = controlPanelId;
			_eventHandler = eventHandler;
			_ControlPanel = new ControlPanelHandle();
			VMSServer.IDomain server = NativeModule.FromServerPointer<VMSServer.IDomain>(domain);
			VMSServer.IRequestSession session = server.CreateRequestSession(VMSServer.RequestKind.ControlPanel);
			_ControlPanel.Attach((Srv.IControlPanel*)NativeModule.ToServerPointer<VMSServer.IRequestSession>(session));
			Send(session);
		}

		/// <summary>
		/// The panel's items' values (56-byte value records whose texts at 0, 8 and 48 start empty,
		/// as a value of no text has them too), or the server's code when it refuses, reach the
		/// event handler through Module1.RaiseControlPanelUpdate, whose handler block holds a
		/// handle of it at 12.
		/// </summary>
		private unsafe void Send(VMSServer.IRequestSession session)
		{
			object[] values = new object[0];
			int errorCode = 0;
			try
			{
				values = NativeModule.ReadServerReply(reply => session.SendControlPanelValues(_controlPanelId, reply));
			}
			catch (CentralServer.CSException e)
			{
				errorCode = e.ErrorCode;
			}
			byte* handler = (byte*)Module1.calloc(1u, 16u);
			*(int*)(handler + 12) = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(_eventHandler));
			try
			{
				NativeModule.ReadServerRecords(values, typeof(ClientSessions.CControlPanelItemValue), 56u,
					(p, fields) => Array.ForEach(new[] { 0, 8, 48 }, offset => Module1.InitStringAt((void*)p, offset)),
					p => Module1.RaiseControlPanelUpdate((CControlPanelEventHandler*)handler, errorCode, (NativeLists.ValueArray*)p),
					p => Module1.ReleaseArray((void*)p, 56u, 0, 8, 48));
			}
			finally
			{
				Module1.FreeEventHandlerHandle((EventHandlerHandle*)(handler + 12));
				Module1.free(handler);
			}
		}

		private void ReleaseNative()
		{
			_ControlPanel.Release();
		}
	}
}
