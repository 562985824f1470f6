/*
 * Owns the 8-byte native VCA rule block that its constructor creates and frees it with
 * DeleteVcaRuleParameter on Dispose or in the finalizer. The pointer is set to null afterward so
 * disposal runs once.
 */
using System;
using System.Runtime.ExceptionServices;
using CentralServer;

namespace VMS.Shared;

public class VcaRuleDataNativeBase : IDisposable
{
	protected unsafe CentralServer.CVcaRuleParameter* m_pData;

	~VcaRuleDataNativeBase()
	{
		Dispose(disposing: false);
	}

	private unsafe void ReleaseNativeData()
	{
		CentralServer.CVcaRuleParameter* ptr = m_pData;
		if (ptr != null)
		{
			Module1.DeleteVcaRuleParameter(ptr, 1u);
			m_pData = null;
		}
	}

	/// <summary>
	/// Allocates 8 bytes and initializes them with InitNameIdentifierPair, keeping the allocated
	/// pointer itself rather than the call's return value. This gives VcaRuleData its title slot at
	/// 0 and id slot at 4. A null allocation leaves m_pData null.
	/// </summary>
	protected unsafe VcaRuleDataNativeBase()
	{
		CentralServer.CVcaRuleParameter* ptr = (CentralServer.CVcaRuleParameter*)Module1.@new(8u);
		CentralServer.CVcaRuleParameter* pData;
		if (ptr != null)
		{
			Module1.InitNameIdentifierPair((CentralServer.CNameIdentifierPairData*)ptr);
			pData = ptr;
		}
		else
		{
			pData = null;
		}
		m_pData = pData;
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

	internal unsafe CentralServer.CVcaRuleParameter* GetData()
	{
		return m_pData;
	}
}
