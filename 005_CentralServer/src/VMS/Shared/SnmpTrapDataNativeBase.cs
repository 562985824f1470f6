/*
 * Owns the 20-byte native SNMP trap block. Release first runs DestroySnmpTrapParameters and then
 * deletes the memory, and sets the pointer to null. The finalizer performs the same release if
 * Dispose is never called.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class SnmpTrapDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CSnmpTrapParameters* m_pData;

	~SnmpTrapDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CSnmpTrapParameters* ptr = m_pData;
		if (ptr != null)
		{
			CentralServer.CSnmpTrapParameters* ptr2 = ptr;
			Module1.DestroySnmpTrapParameters(ptr2);
			Module1.delete(ptr2, 20u);
			m_pData = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		ReleaseNativeData();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	internal unsafe CentralServer.CSnmpTrapParameters* GetData()
	{
		return m_pData;
	}
}
