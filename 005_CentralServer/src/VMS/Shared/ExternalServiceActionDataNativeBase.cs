/*
 * Allocates, owns and frees the native external-service action block used by
 * ExternalServiceActionData. Disposal runs DestroyExternalServiceActionParameter and then deletes
 * the 12 bytes, falling back to the finalizer when Dispose is skipped.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class ExternalServiceActionDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CExternalServiceActionParameter* m_pData;

	~ExternalServiceActionDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CExternalServiceActionParameter* ptr = m_pData;
		if (ptr != null)
		{
			CentralServer.CExternalServiceActionParameter* ptr2 = ptr;
			Module1.DestroyExternalServiceActionParameter(ptr2);
			Module1.delete(ptr2, 12u);
			m_pData = null;
		}
	}

	/// <summary>
	/// Allocates 12 bytes, one pointer slot for each of the three strings the derived class reads,
	/// and stores the result of InitExternalServiceActionParameter. If the allocation yields null,
	/// m_pData stays null and ReleaseNativeData later skips it.
	/// </summary>
	protected unsafe ExternalServiceActionDataNativeBase()
	{
		CentralServer.CExternalServiceActionParameter* ptr = (CentralServer.CExternalServiceActionParameter*)Module1.@new(12u);
		CentralServer.CExternalServiceActionParameter* pData;
		if (ptr != null)
		{
			pData = Module1.InitExternalServiceActionParameter(ptr);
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

	internal unsafe CentralServer.CExternalServiceActionParameter* GetData()
	{
		return m_pData;
	}
}
