/*
 * Reads port, resource id, mode and key straight from the base handle's native block on every
 * access, with no caching.
 */
using VMS.Shared;

namespace CentralServer;

public class LocalServerConfig : LocalServerConfigHandle
{
	public unsafe int Port => *(int*)((byte*)m_pData + 4);

	public unsafe int ResourceId => *(int*)((byte*)m_pData + 8);

	public unsafe string Key => new string(*(char**)m_pData);

	public unsafe LocalConfigServerMode Mode => (LocalConfigServerMode)(*(int*)((byte*)m_pData + 12));
}
