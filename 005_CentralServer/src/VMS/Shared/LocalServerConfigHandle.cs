/*
 * Owns the native configuration block read by LocalServerConfig; Free passes a value derived from
 * the block's first field to ReleaseStringData, deletes the block and clears m_pData, and Destroy
 * and both Dispose methods reach it through Free.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CentralServer;
using DataHelpers;

namespace VMS.Shared;

public class LocalServerConfigHandle : IDisposable
{
	protected unsafe CentralServer.CServerConfigurationData* m_pData;

	private void Destroy()
	{
		Free();
	}

	internal unsafe CentralServer.CServerConfigurationData* GetData()
	{
		return m_pData;
	}

	private unsafe void Free()
	{
		CentralServer.CServerConfigurationData* ptr = m_pData;
		if (ptr != null)
		{
			CentralServer.CServerConfigurationData* ptr2 = ptr;
			Module1.ReleaseStringData(*(int*)ptr2 - 16);
			Module1.delete(ptr2, 16u);
			// Later Free calls find null and do nothing.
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
