/*
 * Wraps a ServiceManagerHandle: GetUpdateResult passes its raw interface pointer to Module1.siv,
 * and disposal releases that interface before calling ved.
 */
using System;
using System.Runtime.ExceptionServices;
using DataHelpers;
using VMS.Shared;

namespace CentralServer;

public partial class WindowsTimeServiceManager : IDisposable
{
	private readonly ServiceManagerHandle _pManager;

	public unsafe int GetUpdateResult()
	{
		return Module1.siv(_pManager.op_MemberSelection());
	}

	private void Destroy()
	{
		_pManager.Release();
		ved();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				// Release clears the pointer first, so the Dispose in finally finds nothing to
				// release again.
				_pManager.Release();
				ved();
			}
			finally
			{
				((IDisposable)_pManager).Dispose();
			}
		}
		else
		{
			ved();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
