/*
 * Owns a native digital-output block. Release calls DestroyDigitalOutputParameter and then deletes
 * the 16-byte allocation. Release happens the same way whether disposing is true or false. GetData
 * lends the pointer without transferring ownership.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class DigitalOutputDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CDigitalOutputParameter* m_pData;

	~DigitalOutputDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CDigitalOutputParameter* ptr = m_pData;
		if (ptr != null)
		{
			CentralServer.CDigitalOutputParameter* ptr2 = ptr;
			Module1.DestroyDigitalOutputParameter(ptr2);
			Module1.delete(ptr2, 16u);
			// Clearing the field guards against a double free when the finalizer or a second
			// Dispose runs later.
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

	internal unsafe CentralServer.CDigitalOutputParameter* GetData()
	{
		return m_pData;
	}
}
