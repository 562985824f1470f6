/*
 * Owns the 12-byte native popup block and frees it with a plain delete, with no destroy step; the
 * derived class stores only two ints and a flag byte in this block. The pointer is set to null
 * afterward to prevent a second free.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class PopupObjectDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CPopupObjectParameter* m_pData;

	~PopupObjectDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CPopupObjectParameter* ptr = m_pData;
		if (ptr != null)
		{
			Module1.delete(ptr, 12u);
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

	internal unsafe CentralServer.CPopupObjectParameter* GetData()
	{
		return m_pData;
	}
}
