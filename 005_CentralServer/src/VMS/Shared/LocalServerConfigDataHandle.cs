/*
 * Owns the native local-server config block that LocalServerConfigData reads from; Free hands it
 * to Module1.DestroyLocalServerConfig and clears m_pData, and Destroy and both Dispose methods
 * call Free.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;
using DataHelpers;

namespace VMS.Shared;

public class LocalServerConfigDataHandle : IDisposable
{
	protected unsafe CentralServer.CLocalServerConfigData* m_pData;

	private void Destroy()
	{
		Free();
	}

	internal unsafe CentralServer.CLocalServerConfigData* GetData()
	{
		return m_pData;
	}

	private unsafe void Free()
	{
		CentralServer.CLocalServerConfigData* ptr = m_pData;
		if (ptr != null)
		{
			Module1.DestroyLocalServerConfig(ptr, 1u);
			// With m_pData null, later Free calls skip the native destroy.
			m_pData = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		Free();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
