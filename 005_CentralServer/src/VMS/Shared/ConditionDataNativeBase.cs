/*
 * Owns a native variable-condition block through m_pData and frees it with
 * DeleteVariableConditionParameters, either on Dispose or in the finalizer if Dispose is never
 * called. The release sets the pointer to null, so a second Dispose does nothing. GetData hands
 * out the raw pointer, which must not be used once released.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class ConditionDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CVariableConditionParameters* m_pData;

	~ConditionDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CVariableConditionParameters* ptr = m_pData;
		if (ptr != null)
		{
			Module1.DeleteVariableConditionParameters(ptr, 1u);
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

	internal unsafe CentralServer.CVariableConditionParameters* GetData()
	{
		return m_pData;
	}
}
