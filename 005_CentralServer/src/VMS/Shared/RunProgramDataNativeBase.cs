/*
 * Owns a native run-program block and releases it through DeleteRunProgramData on Dispose or in
 * the finalizer. The pointer is set to null after the release. The pointer from GetData stays
 * valid only until then.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class RunProgramDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CRunProgramData* m_pData;

	~RunProgramDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CRunProgramData* ptr = m_pData;
		if (ptr != null)
		{
			Module1.DeleteRunProgramData(ptr, 1u);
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

	internal unsafe CentralServer.CRunProgramData* GetData()
	{
		return m_pData;
	}
}
