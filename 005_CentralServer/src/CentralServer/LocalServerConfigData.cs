/*
 * Reads name, host and port from the base handle's native block on every access.
 */
using VMS.Shared;

namespace CentralServer;

public class LocalServerConfigData : LocalServerConfigDataHandle
{
	public unsafe int Port => *(int*)((byte*)m_pData + 8);

	public unsafe string Host => new string(*(char**)((byte*)m_pData + 4));

	public unsafe string Name => new string(*(char**)m_pData);
}
