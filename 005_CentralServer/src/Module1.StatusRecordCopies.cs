internal partial class Module1
{
	internal static unsafe void CopyResourceIcons(ClientSessions.CResourceIcon* pDest, ClientSessions.CResourceIcon* pSrc, uint nElements)
	{
		// The byte count is nElements times 12, so 10 records give 120 bytes. The same value is
		// passed as the destination capacity and as the copy length, so pDest must already hold at
		// least that many bytes.
		uint num = nElements * 12u;
		// The multiplication uses uint arithmetic. Unless the build enables overflow checking, a
		// very large count wraps around and a shorter length is copied without any error.
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		// Only statuses 0 and 80 return normally. Every other status reaches at least one
		// ThrowHResult call.
		case 80:
			return;
		// Code 12 is mapped to E_OUTOFMEMORY; the later E_INVALIDARG and E_FAIL
		// calls run only if ThrowHResult returns instead of throwing.
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		// Codes 22 and 34 both map to E_INVALIDARG.
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		// Any other nonzero result is reported as the general failure E_FAIL.
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	/// <summary>
	/// Follows the same copy-then-map-status pattern as CopyResourceIcons, with a different record
	/// type and size.
	/// </summary>
	internal static unsafe void CopySecurityStatuses(ClientSessions.CSecurityStatus* pDest, ClientSessions.CSecurityStatus* pSrc, uint nElements)
	{
		// Each security status record counts as 36 bytes, so 3 records copy 108 bytes.
		uint num = nElements * 36u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	internal static unsafe void CopyDetectedDevices(AutoDiscovery.CDetectedDevice* pDest, AutoDiscovery.CDetectedDevice* pSrc, uint nElements)
	{
		// Each detected device record counts as 48 bytes, so 5 records copy 240 bytes.
		uint num = nElements * 48u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	internal static unsafe void CopyServerStatusData(CentralServer.CServerStatusData* pDest, CentralServer.CServerStatusData* pSrc, uint nElements)
	{
		// At 520 bytes per record this is the largest stride here, so wraparound starts soonest:
		// counts above 8,259,552 exceed the uint range.
		uint num = nElements * 520u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	internal static unsafe void CopyDataSourceStatuses(DataSources.CDataSourceStatus* pDest, DataSources.CDataSourceStatus* pSrc, uint nElements)
	{
		// Each data source status record counts as 40 bytes, so 4 records copy 160 bytes.
		uint num = nElements * 40u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	internal static unsafe void CopyGenericStatuses(CentralServer.CGenericStatus* pDest, CentralServer.CGenericStatus* pSrc, uint nElements)
	{
		// Each generic status record counts as 32 bytes, so 4 records copy 128 bytes.
		uint num = nElements * 32u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	internal static unsafe void CopyStatusRecordsOne(OperationStatus.ExternalAuditOperationData* pDest, OperationStatus.ExternalAuditOperationData* pSrc, uint nElements)
	{
		// This uses a 16-byte stride, the same as the two other OperationStatus copies below. Each
		// method still takes its own typed pointers, so a caller cannot pass one record type where
		// another is expected.
		uint num = nElements * 16u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	internal static unsafe void CopyStatusRecordsTwo(OperationStatus.OperationStatusEntry* pDest, OperationStatus.OperationStatusEntry* pSrc, uint nElements)
	{
		// Uses the same 16-byte stride, so 2 records copy 32 bytes.
		uint num = nElements * 16u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	internal static unsafe void CopyReportStatusData(CentralServer.CReportStatusData* pDest, CentralServer.CReportStatusData* pSrc, uint nElements)
	{
		// Each report record counts as 40 bytes, the same size as a data source status record.
		uint num = nElements * 40u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}

	internal static unsafe void CopyStatusRecordsThree(OperationStatus.CloudOperationData* pDest, OperationStatus.CloudOperationData* pSrc, uint nElements)
	{
		// Each cloud operation record counts as 16 bytes. A count of 0 gives a zero-length
		// request, and its status still goes through the same switch.
		uint num = nElements * 16u;
		switch (SafeMemoryCopy4((void*)pDest, num, (void*)pSrc, num))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowHResult(E_OUTOFMEMORY);
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		case 22:
		case 34:
			ThrowHResult(E_INVALIDARG);
			ThrowHResult(E_FAIL);
			break;
		default:
			ThrowHResult(E_FAIL);
			break;
		}
	}
}
