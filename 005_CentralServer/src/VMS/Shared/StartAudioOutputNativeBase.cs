/*
 * Owns the native start-audio-output block. Its release frees the file path string separately
 * before deleting the block. Both Dispose and the finalizer release, and setting the pointer to
 * null prevents a second release.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class StartAudioOutputNativeBase : IDisposable
{
	protected unsafe CentralServer.CStartAudioOutput* m_pData;

	~StartAudioOutputNativeBase()
	{
		Dispose(disposing: false);
	}

	/// <summary>
	/// The file path pointer in the first slot is adjusted by 16 and passed to ReleaseStringData
	/// before the 16-byte block itself is deleted. This order matters because the block holds that
	/// pointer.
	/// </summary>
	private unsafe void ReleaseNativeData()
	{
		CentralServer.CStartAudioOutput* ptr = m_pData;
		if (ptr != null)
		{
			Module1.ReleaseStringData(*(int*)ptr - 16);
			Module1.delete(ptr, 16u);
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

	internal unsafe CentralServer.CStartAudioOutput* GetData()
	{
		return m_pData;
	}
}
