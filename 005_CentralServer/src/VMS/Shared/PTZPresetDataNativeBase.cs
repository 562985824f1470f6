/*
 * Owns a native PTZ preset block and frees it with DeletePtzPresetParameter on Dispose or in the
 * finalizer. Setting the pointer to null after the release makes repeat disposal harmless. GetData
 * exposes the pointer without passing ownership.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class PTZPresetDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CPTZPresetParameter* m_pData;

	~PTZPresetDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CPTZPresetParameter* ptr = m_pData;
		if (ptr != null)
		{
			Module1.DeletePtzPresetParameter(ptr, 1u);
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

	internal unsafe CentralServer.CPTZPresetParameter* GetData()
	{
		return m_pData;
	}
}
