using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using NativeLists;

internal partial class Module1
{
  internal static unsafe void CopyReportRequestItems(
      ExternalServiceData.CReportRequest.CItem* pDest,
      ExternalServiceData.CReportRequest.CItem* pSrc,
      uint nElements
  )
  {
    // size of one arraye item multiplied with the number of elements to copy
    uint nSize = nElements * 24U;
    switch (SecureMemoryCopy(pDest, nSize, pSrc, nSize))
    {
    default: ThrowHResult(E_FAIL); break;
    case 0:
    case 80: return;
    case 12: ThrowHResult(E_OUTOFMEMORY); break;
    case 22:
    case 34: ThrowHResult(E_INVALIDARG); break;
    }
  }

  internal static unsafe void DestroyTreeNodes(ArrayHeader2* tree, ArrayHeader2.CNode* pNode)
  {
    var pNil = *(ArrayHeader2.CNode**)((byte*)tree + 20);
    if (pNode != pNil)
    {
      DestroyTreeNodes(tree, *(ArrayHeader2.CNode**)((byte*)pNode + 24));
      DestroyTreeNodes(tree, *(ArrayHeader2.CNode**)((byte*)pNode + 28));
      ReturnNodeToFreeList(tree, pNode);
    }
  }

  internal static unsafe ArrayHeader2.CNode* FindLastNodeInChain(ArrayHeader2* tree, ArrayHeader2.CNode* pNode)
  {
    if (pNode != null)
    {
      var pNil = *(ArrayHeader2.CNode**)((byte*)tree + 20);
      if (pNode != pNil)
      {
        for (;; ) {
          var p = *(ArrayHeader2.CNode**)((byte*)pNode + 28);
          if (p == pNil)
            break;
          pNode = p;
        }
        return pNode;
      }
    }

    return null;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ResizeAtlArray(AtlArray* array, uint nNewSize, int nGrowBy)
  {
    uint nOldSize;
    var ppvData = (byte**)array;
    var pnCount = (uint*)((byte*)array + 4);
    var pnAllocSize = (uint*)((byte*)array + 8);

    if (nGrowBy != -1)
      *(int*)((byte*)array + 12) = nGrowBy;

    if (nNewSize == 0U)
    {
      var pvData = *ppvData;
      if (pvData != null)
      {
        free(pvData);
        *ppvData = null;
      }

      *pnCount = 0U;
      *pnAllocSize = 0U;
    }
    else if (nNewSize <= *pnAllocSize)
    {
      nOldSize = *pnCount;
      if (nNewSize > nOldSize)
        ConstructVcaReportItems((VcaData.CReportItem*)(*ppvData + nOldSize * 56U), nNewSize - nOldSize);
      *pnCount = nNewSize;
    }
    else
    {
      if (!GrowAtlArray(array, nNewSize))
        return false;

      nOldSize = *pnCount;
      ConstructVcaReportItems((VcaData.CReportItem*)(*ppvData + nOldSize * 56U), nNewSize - nOldSize);
      *pnCount = nNewSize;
    }

    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ResizeAtlPointerArray(AtlPointerArray* array, uint nNewSize, int nGrowBy)
  {
    uint nOldSize;
    var ppvData = (byte**)array;
    var pnCount = (uint*)((byte*)array + 4);
    var pnAllocSize = (uint*)((byte*)array + 8);

    if (nGrowBy != -1)
      *(int*)((byte*)array + 12) = nGrowBy;

    if (nNewSize == 0U)
    {
      var pvData = *ppvData;
      if (pvData != null)
      {
        uint n = *pnCount;
        var p = pvData;

        for (uint v4 = n; v4 > 0U; --v4)
        {
          DestroyNotificationMethod((CentralServer.TwoFactorAuth.CNotificationMethod*)p, 0U);
          p = p + 8U;
        }
        free(*ppvData);
        *ppvData = null;
      }

      *pnCount = 0U;
      *pnAllocSize = 0U;
    }
    else if (nNewSize <= *pnAllocSize)
    {
      nOldSize = *pnCount;
      if (nNewSize > nOldSize)
      {
        ConstructNotificationMethods((CentralServer.TwoFactorAuth.CNotificationMethod*)(*ppvData + nOldSize * 8U), nNewSize - nOldSize);
      }
      else if (nOldSize > nNewSize)
      {
        var pItem = *ppvData + nNewSize * 8U;
        for (uint v8 = nOldSize - nNewSize; v8 > 0U; --v8)
        {
          DestroyNotificationMethod((CentralServer.TwoFactorAuth.CNotificationMethod*)pItem, 0U);
          pItem = pItem + 8U;
        }
      }
      *pnCount = nNewSize;
    }
    else
    {
      if (!GrowAtlPointerArray(array, nNewSize))
        return false;

      nOldSize = *pnCount;
      ConstructNotificationMethods((CentralServer.TwoFactorAuth.CNotificationMethod*)(*ppvData + nOldSize * 8U), nNewSize - nOldSize);
      *pnCount = nNewSize;
    }

    return true;
  }

  internal static unsafe void ReturnNodeToFreeList(ArrayHeader2* tree, ArrayHeader2.CNode* pNode)
  {
    if (pNode == null)
      ThrowHResult(E_FAIL);

    DestructStringArrayMapPair((ArrayHeader2.CPair*)pNode);
    var ppNodeFree = (ArrayHeader2.CNode**)((byte*)tree + 8);
    *(ArrayHeader2.CNode**)((byte*)pNode + 24) = *ppNodeFree;
    *ppNodeFree = pNode;
    *(int*)((byte*)tree + 4) -= 1;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GrowAtlArray(AtlArray* array, uint nNewSize)
  {
    var ppvData = (void**)array;
    var pnAllocSize = (uint*)((byte*)array + 8);
    uint nMaxAllocSize = *pnAllocSize;

    if (nNewSize <= nMaxAllocSize)
      return true;

    uint nGrowBy = *(uint*)((byte*)array + 12);
    if (*ppvData == null)
    {
      uint nAllocSize = Math.Max(nGrowBy, nNewSize);
      var pvData = calloc(nAllocSize, 56U);

      *ppvData = pvData;
      if (pvData == null)
        return false;

      *pnAllocSize = nAllocSize;
    }
    else
    {
      if (nGrowBy == 0U)
        nGrowBy = Math.Max(nMaxAllocSize >> 1, nNewSize - nMaxAllocSize);

      uint nNewAllocSize = Math.Max(nNewSize, nGrowBy + nMaxAllocSize);
      var pItemNew = (VcaData.CReportItem*)calloc(nNewAllocSize, 56U);
      if (pItemNew == null)
        return false;

      CopyVcaReportItems(pItemNew, (VcaData.CReportItem*)*ppvData, *(uint*)((byte*)array + 4));
      free(*ppvData);
      *ppvData = pItemNew;
      *pnAllocSize = nNewAllocSize;
    }

    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GrowAtlPointerArray(AtlPointerArray* array, uint nNewSize)
  {
    var ppvData = (void**)array;
    var pnAllocSize = (uint*)((byte*)array + 8);
    uint nMaxAllocSize = *pnAllocSize;

    if (nNewSize <= nMaxAllocSize)
      return true;

    uint nGrowBy = *(uint*)((byte*)array + 12);
    if (*ppvData == null)
    {
      uint nAllocSize = Math.Max(nGrowBy, nNewSize);
      var pItem = calloc(nAllocSize, 8U);

      *ppvData = pItem;
      if (pItem == null)
        return false;

      *pnAllocSize = nAllocSize;
    }
    else
    {
      if (nGrowBy == 0U)
        nGrowBy = Math.Max(nMaxAllocSize >> 1, nNewSize - nMaxAllocSize);

      uint nNewAllocSize = Math.Max(nNewSize, nGrowBy + nMaxAllocSize);
      var pItemNew = (CentralServer.TwoFactorAuth.CNotificationMethod*)calloc(nNewAllocSize, 8U);
      if (pItemNew == null)
        return false;

      CopyNotificationMethods(pItemNew, (CentralServer.TwoFactorAuth.CNotificationMethod*)*ppvData, *(uint*)((byte*)array + 4));
      free(*ppvData);
      *ppvData = pItemNew;
      *pnAllocSize = nNewAllocSize;
    }

    return true;
  }

  internal static unsafe VcaData.CReportItem* InitializeVcaReportItem(VcaData.CReportItem* item)
  {
    new Span<VcaData.CReportItem>(item, 1).Clear();
    return item;
  }

  internal static unsafe void CopyNotificationMethods(
      CentralServer.TwoFactorAuth.CNotificationMethod* pDest,
      CentralServer.TwoFactorAuth.CNotificationMethod* pSrc,
      uint nElements
  )
  {
    // size of one arraye item multiplied with the number of elements to copy
    uint nSize = nElements * 8U;
    switch (SecureMemoryCopy(pDest, nSize, pSrc, nSize))
    {
    default: ThrowHResult(E_FAIL); break;
    case 0:
    case 80: return;
    case 12: ThrowHResult(E_OUTOFMEMORY); break;
    case 22:
    case 34: ThrowHResult(E_INVALIDARG); break;
    }
  }

  internal static unsafe void CopyVcaReportItems(
      VcaData.CReportItem* pDest,
      VcaData.CReportItem* pSrc,
      uint nElements
  )
  {
    // size of one arraye item multiplied with the number of elements to copy
    uint nSize = nElements * 56U;
    switch (SecureMemoryCopy(pDest, nSize, pSrc, nSize))
    {
    default: ThrowHResult(E_FAIL); break;
    case 0:
    case 80: return;
    case 12: ThrowHResult(E_OUTOFMEMORY); break;
    case 22:
    case 34: ThrowHResult(E_INVALIDARG); break;
    }
  }

  internal static unsafe ComBstr* SetBstrFromString(ComBstr* bstr, char* pSrc)
  {
    if (pSrc == null)
    {
      *(char**)bstr = null;
    }
    else
    {
      var pwsz = SysAllocString(pSrc);
      *(char**)bstr = pwsz;
      if (pwsz == null)
        ThrowHResult(E_OUTOFMEMORY);
    }

    return bstr;
  }

  internal static unsafe string VariantToString(CComVariant* vVariant)
  {
    ushort vt = *(ushort*)vVariant;
    string value;
    switch ((VarEnum)vt)
    {
    case VarEnum.VT_EMPTY: value = ""; break;
    case VarEnum.VT_I4: value = string.Format("{0}", *(int*)((byte*)vVariant + 8)); break;
    case VarEnum.VT_BSTR: value = new string(*(char**)((byte*)vVariant + 8)); break;
    case VarEnum.VT_UI4: value = string.Format("{0}", *(uint*)((byte*)vVariant + 8)); break;
    default: throw new ArgumentException();
    }
    return string.Format("{0};{1}", vt, value);
  }

  internal static unsafe int CompareVariants(
      CComVariant* variant,
      tagVARIANT* pvarLeft,
      tagVARIANT* pvarRight,
      uint lcid,
      uint dwFlags
  )
  {
    switch ((VarEnum)(*(ushort*)variant))
    {
    case VarEnum.VT_I1:
      sbyte nLeft = *(sbyte*)((byte*)pvarLeft + 8);
      sbyte nRight = *(sbyte*)((byte*)pvarRight + 8);
      if (nLeft == nRight)
        return 1;
      else
        return nLeft > nRight ? 2 : 0;
    case VarEnum.VT_UI2:
      ushort nLeft2 = *(ushort*)((byte*)pvarLeft + 8);
      ushort nRight2 = *(ushort*)((byte*)pvarRight + 8);
      if (nLeft2 == nRight2)
        return 1;
      else
        return nLeft2 > nRight2 ? 2 : 0;
    case VarEnum.VT_UI4:
      uint nLeft3 = *(uint*)((byte*)pvarLeft + 8);
      uint nRight3 = *(uint*)((byte*)pvarRight + 8);
      if (nLeft3 == nRight3)
        return 1;
      else
        return nLeft3 > nRight3 ? 2 : 0;
    case VarEnum.VT_UI8:
      ulong nLeft4 = *(ulong*)((byte*)pvarLeft + 8);
      ulong nRight4 = *(ulong*)((byte*)pvarRight + 8);
      if (nLeft4 == nRight4)
        return 1;
      else
        return nLeft4 > nRight4 ? 2 : 0;
    }
    return VarCmp(pvarLeft, pvarRight, lcid, dwFlags);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool VariantEquals(CComVariant* variant, tagVARIANT* varSrc)
  {
    var vtLeft = *(ushort*)variant;
    var vtRight = *(ushort*)varSrc;
    if (vtLeft == (ushort)VarEnum.VT_NULL)
      if (vtRight == (ushort)VarEnum.VT_NULL)
        return true;
    if (vtLeft != vtRight)
      return false;
    return CompareVariants(variant, (tagVARIANT*)variant, varSrc, 1024U /* LOCALE_USER_DEFAULT */, 0U) == 1;
  }

  internal static unsafe char* CloneBstr(ComBstr* bstr)
  {
    var u = *(char**)bstr;
    if (u == null)
      return null;

    var nSize = SysStringByteLen(u);
    var pDest = SysAllocStringByteLen((sbyte*)*(char**)bstr, nSize);
    return pDest;
  }

  internal static unsafe CComVariant* SetVariantFromBstr(
      CComVariant* variant,
      ComBstr* bstrSrc
  )
  {
    var hr = VariantClear((tagVARIANT*)variant);
    if (hr < 0)
      ThrowHResult(hr);

    *(ushort*)variant = (ushort)VarEnum.VT_BSTR;
    var pwsz = CloneBstr(bstrSrc);
    *(char**)((byte*)variant + 8) = pwsz;
    if (!(pwsz == null && *(char**)bstrSrc != null))
      return variant;

    *(ushort*)variant = (ushort)VarEnum.VT_ERROR;
    *(int*)((byte*)variant + 8) = E_OUTOFMEMORY;
    ThrowHResult(E_OUTOFMEMORY);
    return variant;
  }

  internal static unsafe int SecureMemoryCopy(
      void* _Destination,
      uint _DestinationSize,
      void* _Source,
      uint _SourceSize
  )
  {
    if (_SourceSize == 0U)
      return 0;

    if (_Destination == null)
    {
      *_errno() = 22; // EINVAL
      _invalid_parameter_noinfo();
      return 22;
    }

    if (_Source == null)
    {
      *_errno() = 22; // EINVAL
      _invalid_parameter_noinfo();
      return 22;
    }

    if (_DestinationSize < _SourceSize)
    {
      *_errno() = 34; // ERANGE
      _invalid_parameter_noinfo();
      return 34;
    }

    memmove(_Destination, _Source, _SourceSize);
    return 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsRenderPaused(ViewPortRendering.CRenderHandlerWrapper* handler) => false;

  internal static unsafe void SetEnabledFlag(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool enabled
  )
  {
  }

  internal static unsafe void SetMirrorEnabled(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool enabled
  )
  {
  }

  internal static unsafe void SetFlipEnabled(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool enabled
  )
  {
  }

  internal static unsafe void SetStretchEnabled(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool enabled
  )
  {
  }

  internal static unsafe void SetSmoothingEnabled(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool enabled
  )
  {
  }

  internal static unsafe void SetPauseMode(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      ImageRendering.DataSourcePauseMode nMode
  )
  {
  }

  internal static unsafe void SetAutoRefresh(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool enabled
  )
  {
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsSnapshotEnabled(ViewPortRendering.CRenderHandlerWrapper* handler) => false;

  internal static unsafe void SetMaintainAspectRatio(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool bMaintain
  )
  {
  }

  internal static unsafe void SetOverlayEnabled(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool bEnable
  )
  {
  }

  internal static unsafe void SetPtzSpeed(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      ImageProcessing.CPTZSpeed* Speed
  )
  {
  }

  internal static unsafe void ApplyZoomOffset(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      double fModification,
      double fOfsetX,
      double fOfsetY
  )
  {
  }

  internal static unsafe void SetClipRegion(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      double fX1,
      double fY1,
      double fX2,
      double fY2
  )
  {
  }

  internal static unsafe void SetViewRegion(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      double fX1,
      double fY1,
      double fX2,
      double fY2
  )
  {
  }

  internal static unsafe void MoveToPoint(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      double fX,
      double fY
  )
  {
  }

  internal static unsafe void PanBy(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      double fOfsetX,
      double fOfsetY
  )
  {
  }

  internal static unsafe int GetCurrentTrackId(ViewPortRendering.CRenderHandlerWrapper* handler) => -1;

  internal static unsafe void SetDisplayMode(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      int nMode
  )
  {
  }

  internal static unsafe void SetTimeStampSettings(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      ImageRendering.CViewPortTimeStampSettings* Settings
  )
  {
  }

  internal static unsafe void SetWatermarkSettings(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      ImageRendering.CViewPortWatermarkSettings* Settings
  )
  {
  }

  internal static unsafe void SetDrawableTypes(ViewPortRendering.CRenderHandlerWrapper* handler, Vca.CVcaDrawableType nTypes)
  {
  }

  internal static unsafe void SetDrawableVisible(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      Vca.CVcaDrawableType eType,
      [MarshalAs(UnmanagedType.U1)] bool bDisplayStatus
  )
  {
  }

  internal static unsafe void SetTimeZone(ViewPortRendering.CRenderHandlerWrapper* handler, CDynamicTimeZone* TimeZone)
  {
  }

  internal static unsafe int HitTestPoint(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      double x,
      double y
  )
  => -1;

  internal static unsafe double GetValueAtPoint(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      double fX,
      double fY
  )
  => -1.0;

  internal static unsafe double GetAdjacentValue(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool bNext
  )
  => -1.0;

  internal static unsafe void SetInteractionEnabled(
      ViewPortRendering.CRenderHandlerWrapper* handler,
      [MarshalAs(UnmanagedType.U1)] bool bEnable
  )
  {
  }

  internal static unsafe void ResetViewPort(ViewPortRendering.CRenderHandlerWrapper* handler)
  {
  }

  [SecuritySafeCritical]
  internal static unsafe ViewPortRendering.IManagedViewPortRenderHandler GetManagedHandler(GcHandleRef* handleRef)
  {
    var g = (GCHandle)new IntPtr(*(int*)handleRef);
    return (ViewPortRendering.IManagedViewPortRenderHandler)g.Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe GcHandleRef* SetManagedHandler(GcHandleRef* handleRef, ViewPortRendering.IManagedViewPortRenderHandler t)
  {
    var g = (GCHandle)new IntPtr(*(int*)handleRef);
    g.Target = t;
    return handleRef;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeManagedHandle(GcHandleRef* handleRef)
  {
    var g = (GCHandle)new IntPtr(*(int*)handleRef);
    g.Free();
    *(int*)handleRef = 0;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe GcHandleRef* AllocManagedHandle(GcHandleRef* handleRef)
  {
    IntPtr handle = (IntPtr)GCHandle.Alloc(null);
    *(int*)handleRef = (int)handle.ToPointer();
    return handleRef;
  }

  internal static unsafe void FreeComHandle(ComHandle* handle)
  {
    void* p = *(void**)handle;
    if (p != null)
      free(p);
  }

  internal static unsafe CentralServer.CServerPerformanceStatusData* InitPerformanceStatus(CentralServer.CServerPerformanceStatusData* status)
  {
    *(double*)status = -1.0;
    *(int*)((byte*)status + 8) = 0;
    var data = (PerformanceCounterBlock*)((byte*)status + 12);
    *(int*)data = 0;
    *(int*)((byte*)data + 4) = 0;
    *(int*)((byte*)data + 8) = 0;
    *(int*)((byte*)data + 12) = 0;
    *(int*)((byte*)data + 16) = 10;
    *(int*)((byte*)data + 20) = 0;
    return status;
  }

  internal static unsafe CentralServer.CReportStatusData* InitReportStatus(CentralServer.CReportStatusData* status)
  {
    *(int*)status = 0;
    *(int*)((byte*)status + 4) = 0;
    *(int*)((byte*)status + 8) = 1;
    *(double*)((byte*)status + 16) = -1.0;
    *(double*)((byte*)status + 24) = -1.0;
    var text = (ElementHandle*)((byte*)status + 32);
    IAtlStringMgr* pv = GetDefaultStringManager();
    InitEmptyString((StringRef*)text, pv);
    return status;
  }

  internal static unsafe void ReleaseStringBuffer(DisposableBuffer* buffer)
  {
    ClearPlexList((BufferBase*)buffer);
    void* v = *(void**)((byte*)buffer + 20);
    if (v != null)
      free(v);
  }

  internal static unsafe CentralServer.CExternalUser* CopyExternalUser(CentralServer.CExternalUser* user, CentralServer.CExternalUser* Copy)
  {
    if (user != Copy)
    {
      AssignStringRef((StringRef*)user, (StringRef*)Copy);
      AssignStringRef((StringRef*)((byte*)user + 4), (StringRef*)((byte*)Copy + 4));
      AssignStringRef((StringRef*)((byte*)user + 8), (StringRef*)((byte*)Copy + 8));
      AssignStringRef((StringRef*)((byte*)user + 12), (StringRef*)((byte*)Copy + 12));
      AssignStringRef((StringRef*)((byte*)user + 16), (StringRef*)((byte*)Copy + 16));
      AssignStringRef((StringRef*)((byte*)user + 20), (StringRef*)((byte*)Copy + 20));
      var pItems = (ObjectArrayHolder*)((byte*)user + 24);
      ResizeStringArray(pItems, 0U, -1);
      CopyStringArray(pItems, (ObjectArrayHolder*)((byte*)Copy + 24));
    }

    return user;
  }
}
