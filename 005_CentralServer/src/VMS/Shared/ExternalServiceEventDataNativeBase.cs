/*
 * Allocates and owns an 8-byte native name/identifier pair for ExternalServiceEventData and frees
 * it with DeleteNameIdentifierPair. This happens on Dispose or in the finalizer, and then the
 * pointer is set to null.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class ExternalServiceEventDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CNameIdentifierPairData* m_pData;

	~ExternalServiceEventDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CNameIdentifierPairData* ptr = m_pData;
		if (ptr != null)
		{
			Module1.DeleteNameIdentifierPair(ptr, 1u);
			m_pData = null;
		}
	}

	/// <summary>
	/// Allocates 8 bytes for the title and id slots and keeps the pointer returned by
	/// InitNameIdentifierPair. A null allocation leaves m_pData null, which the release step
	/// tolerates.
	/// </summary>
	protected unsafe ExternalServiceEventDataNativeBase()
	{
		CentralServer.CNameIdentifierPairData* ptr = (CentralServer.CNameIdentifierPairData*)Module1.@new(8u);
		CentralServer.CNameIdentifierPairData* pData;
		if (ptr != null)
		{
			pData = Module1.InitNameIdentifierPair(ptr);
		}
		else
		{
			pData = null;
		}
		m_pData = pData;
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

	internal unsafe CentralServer.CNameIdentifierPairData* GetData()
	{
		return m_pData;
	}
}
