/*
 * Owns a native SMS block and frees it with DeleteSmsData once, either on Dispose or in the
 * finalizer. After the release the pointer is null and further Dispose calls are no-ops.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class SmsDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CSmsData* m_pData;

	~SmsDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CSmsData* ptr = m_pData;
		if (ptr != null)
		{
			Module1.DeleteSmsData(ptr, 1u);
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

	internal unsafe CentralServer.CSmsData* GetData()
	{
		return m_pData;
	}
}
