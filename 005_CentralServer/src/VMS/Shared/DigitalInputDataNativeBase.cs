/*
 * Owns a native digital-input block. On release it first runs DestroyDigitalInputParameter and
 * then frees the 16 bytes with delete. The finalizer releases the block if Dispose is never
 * called, and Dispose suppresses the finalizer after releasing it.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class DigitalInputDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CDigitalInputParameter* m_pData;

	~DigitalInputDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CDigitalInputParameter* ptr = m_pData;
		if (ptr != null)
		{
			CentralServer.CDigitalInputParameter* ptr2 = ptr;
			Module1.DestroyDigitalInputParameter(ptr2);
			Module1.delete(ptr2, 16u);
			// Setting the pointer to null makes later Dispose calls and the finalizer skip the
			// release.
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

	internal unsafe CentralServer.CDigitalInputParameter* GetData()
	{
		return m_pData;
	}
}
