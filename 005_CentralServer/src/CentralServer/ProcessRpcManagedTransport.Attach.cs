/*
 * Attach calls Release before storing the new pointer; the internal constructor builds a fresh
 * RpcTransportHandle and attaches the given native transport to it.
 */
namespace VMS.Shared
{
	public partial class RpcTransportHandle
	{
		public unsafe void Attach(DVRServerCentral.IRpcTransport* pValue)
		{
			Release();
			m_pInterface = pValue;
		}
	}
}

namespace CentralServer
{
	public partial class ProcessRpcManagedTransport
	{
		internal unsafe ProcessRpcManagedTransport(DVRServerCentral.IRpcTransport* transport)
		{
			_rpcTransport = new VMS.Shared.RpcTransportHandle();
			_rpcTransport.Attach(transport);
		}
	}
}
