/*
 * Owns an 80-byte native export-snapshot block. Release runs DestroyExportSnapshot and then
 * deletes the memory, and sets the pointer to null so repeat calls do nothing. Callers of GetData
 * must stop using the pointer after Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class ExportSnapshotNativeBase : IDisposable
{
	protected unsafe CentralServer.CExportSnapshot* m_pData;

	~ExportSnapshotNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CExportSnapshot* ptr = m_pData;
		if (ptr != null)
		{
			CentralServer.CExportSnapshot* ptr2 = ptr;
			Module1.DestroyExportSnapshot(ptr2);
			Module1.delete(ptr2, 80u);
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

	internal unsafe CentralServer.CExportSnapshot* GetData()
	{
		return m_pData;
	}
}
