internal static partial class Module1
{
    /// <summary>
    /// Copies nElements records of 40 bytes each from pSrc to pDest through SafeMemoryCopy3 and
    /// turns its error code into an HRESULT exception. For example, 3 elements copy 120 bytes.
    /// </summary>
    internal static unsafe void CopyEventEntries(Srv.Export.CEventEntryExportData* pDest, Srv.Export.CEventEntryExportData* pSrc, uint nElements)
    {
        // The same byte count is given as both destination and source size, so SafeMemoryCopy3
        // never returns 34 from this call; only 0 or 22 can come back here.
        uint size = nElements * 40u;
        int n1 = SafeMemoryCopy3(pDest, size, pSrc, size);
        // 0 is success and 80 is also treated as success; any other code ends in ThrowHResult, so the
        // method only returns normally on these two values.
        if (n1 == 0 || n1 == 80)
        {
            return;
        }
        // 12 maps to E_OUTOFMEMORY (0x8007000E). If ThrowHResult returns instead of throwing, control falls
        // into the E_INVALIDARG branch below and then to E_FAIL.
        if (n1 == 12)
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        if (n1 == 12 || n1 == 22 || n1 == 34)
        {
            ThrowHResult(E_INVALIDARG);
        }
        ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Appends pszMore to the string in b through a buffer of at least 260 characters (MAX_PATH)
    /// from PrepareStringBuffer. ReleaseWritableStringBuffer with -1 then sets the string length from the terminator, so it must run after
    /// PathAppendW even when the append fails. Returns the PathAppendW result unchanged.
    /// </summary>
    internal static unsafe int AppendPathToBuffer(NativeLists.PathStringRef* b, char* pszMore)
    {
        int n = PathAppendW(PrepareStringBuffer((NativeLists.StringRef*)b, 260), pszMore);
        ReleaseWritableStringBuffer((NativeLists.StringRef*)b, -1);
        return n;
    }

    /// <summary>
    /// Works like CopyEventEntries, but for 4-byte unsigned elements. For example, 5 elements copy
    /// 20 bytes. Codes 0 and 80 return normally, 12 raises E_OUTOFMEMORY, 22 and 34 raise
    /// E_INVALIDARG, and anything else raises E_FAIL.
    /// </summary>
    internal static unsafe void CopyUIntElements(uint* pDest, uint* pSrc, uint nElements)
    {
        uint size = nElements * 4u;
        int n1 = SafeMemoryCopy3(pDest, size, pSrc, size);
        if (n1 == 0 || n1 == 80)
        {
            return;
        }
        if (n1 == 12)
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        if (n1 == 12 || n1 == 22 || n1 == 34)
        {
            ThrowHResult(E_INVALIDARG);
        }
        ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Grows the data block of a uint array buffer so it holds at least nNewSize elements, and
    /// returns false only when calloc fails. The header is read as four uint fields: the data
    /// pointer at 0, the element count at +1, the capacity at +2 and the grow-by step at +3. The
    /// count is never changed here; SetBufferSize sets it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EnsureBufferCapacity(NativeLists.UIntArrayBuffer* b, uint nNewSize)
    {
        uint num;
        uint numSrc;
        uint num3;
        // A request that fits the current capacity returns at once, without allocating.
        uint num4 = *((uint*)b + 2);
        if (nNewSize <= num4)
        {
            return true;
        }

        // With no block yet, the buffer allocates max(grow-by, nNewSize) elements. For example, a
        // grow-by of 10 and a request of 4 allocate 10. The pointer field takes the calloc result
        // before the null check, so on failure it stays 0 and the capacity is unchanged.
        if (*(uint*)b == 0U)
        {
            uint num5 = *((uint*)b + 3);
            if (num5 <= nNewSize)
            {
                num5 = nNewSize;
            }

            // calloc zero-fills the new elements and multiplies the count by the element size of
            // 4.
            void* pvAlloc = calloc(num5, 4u);
            *(uint*)b = (uint)pvAlloc;
            if (pvAlloc == null)
            {
                return false;
            }

            *((uint*)b + 2) = num5;
        }
        else
        {
            // A grow-by of 0 means the buffer grows by max(nNewSize - capacity, capacity / 2). For
            // example, capacity 8 and a request of 9 give max(1, 4) = 4.
            num = *((uint*)b + 3);
            if (num == 0U)
            {
                num = num4 >> 1;
                uint num5 = nNewSize - num4;
                if (num5 <= num)
                {
                    num5 = num;
                }

                num = num5;
            }

            // The new capacity is the current capacity plus the step, raised to nNewSize if that
            // is larger. For example, capacity 8, step 10 and a request of 30 give 18, which is
            // raised to 30. Capacity 8, step 4 and a request of 9 give 12.
            num3 = num + num4;
            if (nNewSize >= num3)
            {
                num3 = nNewSize;
            }

            numSrc = num3;
            // The old block stays in place until the new allocation succeeds, so a failed calloc
            // returns false with the buffer unchanged.
            uint* ptr = (uint*)calloc(numSrc, 4u);
            if (ptr == null)
            {
                return false;
            }

            // Only the count elements in use (field +1) are copied, not the whole old capacity.
            // The old block is freed only after the copy.
            CopyUIntElements(ptr, (uint*)(*(int*)b), *((uint*)b + 1));
            free((void*)*(uint*)b);
            *(uint*)b = (uint)ptr;
            *((uint*)b + 2) = numSrc;
        }

        return true;
    }

    /// <summary>
    /// Sets the element count of a uint array buffer. It frees the buffer at size 0, grows the
    /// count inside the current capacity, or reallocates through EnsureBufferCapacity. It returns
    /// false only when that reallocation fails, and then leaves the count unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetBufferSize(NativeLists.UIntArrayBuffer* b, uint nNewSize, int nGrowBy)
    {
        // A value of -1 keeps the stored grow-by step. Any other value replaces it before any
        // growth below uses it.
        if (nGrowBy != -1)
        {
            *((int*)b + 3) = nGrowBy;
        }

        uint num;
        // Size 0 frees the block and zeroes the pointer, count and capacity, but keeps the grow-by
        // step for later growth.
        if (nNewSize == 0u)
        {
            num = *(uint*)b;
            if (num != 0U)
            {
                free((void*)num);
                *(int*)b = 0;
            }

            *((uint*)b + 1) = 0u;
            *((uint*)b + 2) = 0u;
        }
        else if (nNewSize <= *((uint*)b + 2))
        {
            // When shrinking, only the count is lowered. When growing inside the capacity,
            // ConstructBufferSlots prepares the slots from the old count up to nNewSize, starting
            // at data + count * 4. For example, count 2 growing to 5 prepares 3 slots from byte 8.
            num = *((uint*)b + 1);
            if (nNewSize > num)
            {
                ConstructBufferSlots((int)(num * 4u) + *(int*)b, nNewSize - num);
            }

            *((uint*)b + 1) = nNewSize;
        }
        else
        {
            // Reallocation keeps the first count elements, so the new slots again start at the old
            // count. The count field is read after the call because that call does not change it.
            if (!EnsureBufferCapacity(b, nNewSize))
            {
                return false;
            }

            num = *((uint*)b + 1);
            ConstructBufferSlots((int)(num * 4u) + *(int*)b, nNewSize - num);
            *((uint*)b + 1) = nNewSize;
        }

        return true;
    }

    /// <summary>
    /// Frees only the data block. The pointer, count and capacity fields are not changed.
    /// </summary>
    internal static unsafe void FreeBuffer(NativeLists.UIntArrayBuffer* b)
    {
        uint num = *(uint*)b;
        if (num != 0U)
        {
            free((void*)num);
        }
    }

    /// <summary>
    /// The character pointer held in the reference lies 16 bytes past the start of its allocation,
    /// so the block handed to ReleaseStringData starts 16 bytes earlier.
    /// </summary>
    internal static unsafe void FreeHeaderBlock(NativeLists.PathStringRef* b)
    {
        ReleaseStringData(*(int*)b - 16);
    }

    /// <summary>
    /// Copies bytes in the style of memcpy_s and returns errno-style codes: 0 for success, 22 for a
    /// null pointer, and 34 when the destination is smaller than the source. Error paths also set
    /// errno and call _invalid_parameter_noinfo. The callers in this class map 22 and 34 to
    /// E_INVALIDARG.
    /// </summary>
    internal static unsafe int SafeMemoryCopy3(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {
        // A zero-length copy succeeds even when either pointer is null, so a 0-element copy never
        // touches memory.
        if (_SourceSize == 0u)
        {
            return 0;
        }

        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }

        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }

        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }

        // memmove allows the source and destination ranges to overlap.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    /// <summary>
    /// Zeroes the fixed fields of a geo position record: two single bytes, a 16-bit value at offset
    /// 2, and four doubles at offsets 4, 12, 20 and 28, which together cover the first 36 bytes. It
    /// returns the same pointer so a call can be chained.
    /// </summary>
    internal static unsafe CentralServer.CGeoPositionExtenalData* ResetGeoPositionData(CentralServer.CGeoPositionExtenalData* b)
    {
        *((sbyte*)b + 1) = 0;
        *(sbyte*)b = 0;
        *(short*)((byte*)b + 2) = 0;
        *(double*)((byte*)b + 4) = 0d;
        *(double*)((byte*)b + 12) = 0d;
        *(double*)((byte*)b + 20) = 0d;
        *(double*)((byte*)b + 28) = 0d;
        return b;
    }

    /// <summary>
    /// The GCHandle slot for the player target sits 16 bytes into the user data. The result is that
    /// handle's target, which is null until something sets it.
    /// </summary>
    internal static unsafe object GetPlayerTarget(Srv.CPlayerUserData* b)
    {
        object result = GetHandleObject((PlayerTargetRoot*)((byte*)b + 16));
        return result;
    }

    /// <summary>
    /// Forwards only the result code and passes zero for the other three arguments.
    /// </summary>
    internal static unsafe void CompleteInvestigation(Srv.CInvestigationPlayerHandlerWrapper* b, int nResult)
    {
        NotifyInvestigationPlayerHandler(b, 0u, nResult, 0u, 0);
    }

    /// <summary>
    /// Like every Get method here, it reads a GCHandle stored as an int in the first field of the
    /// root and casts its Target. A null target comes back as null, and a target of another type
    /// throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.IManagedInvestigationPlayerHandler GetInvestigationHandler(InvestigationPlayerHandlerRoot* b)
    {
        // A slot of 0, as left by a Free method, cannot be turned back into a GCHandle and throws
        // InvalidOperationException. The Alloc call for this root must therefore come first.
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.IManagedInvestigationPlayerHandler)target;
    }

    /// <summary>
    /// Replaces the target object of the handle that already exists in the slot, without allocating
    /// a new handle. It returns b so the call can be chained.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe InvestigationPlayerHandlerRoot* SetInvestigationHandler(InvestigationPlayerHandlerRoot* b, Quanelin.IManagedInvestigationPlayerHandler t)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = t;
        return b;
    }

    /// <summary>
    /// GetHandleTarget and GetHandleObject read the same slot in the same way and return the
    /// untyped target.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe object GetHandleTarget(PlayerTargetRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe object GetHandleObject(PlayerTargetRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe PlayerTargetRoot* SetHandleTarget(PlayerTargetRoot* b, object t)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = t;
        return b;
    }

    /// <summary>
    /// This is the typed reader for the instant playback slot. It follows the same handle rules as
    /// the other Get methods.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.IManagedInstantPlaybackStatusHandler GetInstantPlaybackStatusHandler(InstantPlaybackStatusHandlerRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.IManagedInstantPlaybackStatusHandler)target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe InstantPlaybackStatusHandlerRoot* SetInstantPlaybackStatusHandler(InstantPlaybackStatusHandlerRoot* b, Quanelin.IManagedInstantPlaybackStatusHandler t)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = t;
        return b;
    }

    /// <summary>
    /// Frees the handle so its target can be collected, then zeroes the slot. A second Free or a
    /// later Get would then fail on the zero value rather than use a freed handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeInvestigationHandle(InvestigationPlayerHandlerRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(PlayerTargetRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeInstantPlaybackHandle(InstantPlaybackStatusHandlerRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    /// <summary>
    /// Allocates a normal (strong) GCHandle with no target and stores its value in the root's first
    /// field. The Set method fills in the target later, and the matching Free method must release
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe InvestigationPlayerHandlerRoot* AllocInvestigationHandle(InvestigationPlayerHandlerRoot* b)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)b = (int)intPtr.ToPointer();
        return b;
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe InstantPlaybackStatusHandlerRoot* AllocInstantPlaybackHandle(InstantPlaybackStatusHandlerRoot* b)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)b = (int)intPtr.ToPointer();
        return b;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe PlayerTargetRoot* AllocHandle(PlayerTargetRoot* b)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)b = (int)intPtr.ToPointer();
        return b;
    }

    /// <summary>
    /// Bookmark comment arrays and lists share one layout here, so the array is released through
    /// the list routine.
    /// </summary>
    internal static unsafe void ReleaseBookmarkCommentList(NativeLists.BookmarkCommentArray* b)
    {
        ReleaseBookmarkComments((NativeLists.BookmarkCommentList*)b);
    }

    /// <summary>
    /// Each Dispatch method reads the managed event object from the GCHandle at the start of its
    /// native action and passes it to the matching handler callback. The handler is called even
    /// when that object is null.
    /// </summary>
    internal static unsafe void DispatchVideoWallCommand(Srv.CDomainStatusHandlerWrapper.CVideoWallAction* b, Quanelin.IManagedDomainStatusHandler handler)
    {
        handler.OnVideoWallCommand(GetVideoWallCommand((VideoWallCommandRoot*)b));
    }

    internal static unsafe void DispatchShowMessageCommand(Srv.CDomainStatusHandlerWrapper.CShowCommandAction* b, Quanelin.IManagedDomainStatusHandler handler)
    {
        handler.OnShowMessageCommand(GetShowMessageCommand((ShowMessageCommandRoot*)b));
    }

    internal static unsafe void DispatchExternalServiceEvent(Srv.CDomainStatusHandlerWrapper.CExternalServiceEventAction* b, Quanelin.IManagedDomainStatusHandler handler)
    {
        handler.OnExternalServiceEvent(GetExternalServiceEvent((ExternalServiceEventRoot*)b));
    }

    internal static unsafe void DispatchExternalServiceSearchResult(Srv.CDomainStatusHandlerWrapper.CExternalServiceSearchResult* b, Quanelin.IManagedDomainStatusHandler handler)
    {
        handler.OnExternalServiceSearchResult(GetExternalServiceSearchResult((ExternalServiceSearchResultRoot*)b));
    }

    internal static unsafe void DispatchDomainResourcesChanged(Srv.CDomainStatusHandlerWrapper.CResourcesAction* b, Quanelin.IManagedDomainStatusHandler handler)
    {
        handler.OnDomainResourcesChanged(GetDomainResourceArgs((DomainResourceArgsRoot*)b));
    }

    internal static unsafe void DispatchAlertBookmarksUpdate(Srv.CDomainStatusHandlerWrapper.CAlertBookmarksAction* b, Quanelin.IManagedDomainStatusHandler handler)
    {
        handler.OnAlertBookmarksUpdate(GetAlertBookmarksArgs((AlertBookmarksArgsRoot*)b));
    }

    /// <summary>
    /// The upgrade action's first field is a pointer to the native upgrade response. It is wrapped
    /// in ClientUpgradeData rather than read through a GCHandle.
    /// </summary>
    internal static unsafe void DispatchUpgradeOffered(Srv.CDomainStatusHandlerWrapper.CUpgradeAction* b, Quanelin.IManagedDomainStatusHandler handler)
    {
        Quanelin.ClientUpgradeOfferingEventArgs value = new Quanelin.ClientUpgradeOfferingEventArgs(new CentralServer.ClientUpgradeData((CClientUpgradeResponse*)*(int*)b));
        handler.OnUpgradeOffered(value);
    }

    /// <summary>
    /// Like DispatchUpgradeOffered, this wraps the native license data pointer held in the action's
    /// first field.
    /// </summary>
    internal static unsafe void DispatchLicenseInfo(Srv.CDomainStatusHandlerWrapper.CLicenseInfoAction* b, Quanelin.IManagedDomainStatusHandler handler)
    {
        Quanelin.LicenseInfoEventArgs value = new Quanelin.LicenseInfoEventArgs(new CentralServer.LicenseInfo((LicenseHelpers.CSimpleLicenseData*)*(int*)b));
        handler.OnLicenseInfo(value);
    }

    /// <summary>
    /// The map action carries two handle slots: configuration args at offset 0 and geo position
    /// args at offset 4. Configuration takes precedence, so a geo update is delivered only when no
    /// configuration args are set, and nothing is called when both are null.
    /// </summary>
    internal static unsafe void DispatchMapStatus(Srv.CMapStatusHandlerWrapper.CAction* b, Quanelin.IManagedMapStatusHandler handler)
    {
        Quanelin.MapConfigurationUpdatingEventArgs mapConfigurationUpdatingEventArgs_ = GetMapConfigurationArgs((MapConfigurationArgsRoot*)b);
        if (mapConfigurationUpdatingEventArgs_ != null)
        {
            handler.OnConfigurationUpdated(mapConfigurationUpdatingEventArgs_);
        }
        else
        {
            Quanelin.GeoPositionUpdatingEventArgs geoPositionUpdatingEventArgs_ = GetGeoPositionUpdatingArgs((GeoPositionArgsRoot*)((byte*)b + 4));
            if (geoPositionUpdatingEventArgs_ != null)
            {
                handler.OnGeoPositionUpdated(geoPositionUpdatingEventArgs_);
            }
        }
    }

    /// <summary>
    /// For value types default(TObject) is non-null, so the default value is returned. For
    /// reference types default is null, so a new instance is built through the parameterless
    /// constructor.
    /// </summary>
    internal static TObject CreateDefaultInstance<TObject>() where TObject : new()
    {
        TObject val = default(TObject);
        return val != null ? default(TObject) : new TObject();
    }

    /// <summary>
    /// Each Release method for an action frees the GCHandle slot at the start of that action and
    /// zeroes it.
    /// </summary>
    internal static unsafe void ReleaseResourcesAction(Srv.CDomainStatusHandlerWrapper.CResourcesAction* b)
    {
        FreeDomainResourceHandle((DomainResourceArgsRoot*)b);
    }

    /// <summary>
    /// The layout data starts 8 bytes into the command, and its view-port buffer starts 44 bytes
    /// into the layout. The buffer's blocks are freed first, then the separate block whose pointer
    /// sits at offset 20 of the buffer, if it is non-null.
    /// </summary>
    internal static unsafe void ReleaseViewPortData(ClientSessions.CViewPortVideoWallCommandData* b)
    {
        uint num;
        NativeLists.ViewPortBuffer* ptr;
        CentralServer.CLayoutViewPortData* ptr2 = (CentralServer.CLayoutViewPortData*)((byte*)b + 8);
        ptr = (NativeLists.ViewPortBuffer*)((byte*)ptr2 + 44);
        FreeAllBlocks((NativeLists.NodeList*)ptr);
        num = *(uint*)((byte*)ptr + 20);
        if (num != 0U)
        {
            free((void*)num);
        }
    }

    internal static unsafe void ReleaseVideoWallAction(Srv.CDomainStatusHandlerWrapper.CVideoWallAction* b)
    {
        FreeVideoWallHandle((VideoWallCommandRoot*)b);
    }

    internal static unsafe void ReleaseExternalServiceEventAction(Srv.CDomainStatusHandlerWrapper.CExternalServiceEventAction* b)
    {
        FreeExternalServiceEventHandle((ExternalServiceEventRoot*)b);
    }

    /// <summary>
    /// The array header holds the element pointer at offset 0 and the count at +1. An array with no
    /// block does nothing, and the header fields are left as they are.
    /// </summary>
    internal static unsafe void ReleaseExternalServiceEventArray(CentralServer.CExternalServiceEventDataArray* b)
    {
        uint num = *(uint*)b;
        if (num != 0U)
        {
            // Each element is destructed before the shared block is freed, because the destructors
            // read the elements in that block.
            DestroyExternalServiceEvents((CentralServer.CExternalServiceEventData*)num, *((uint*)b + 1));
            free((void*)*(uint*)b);
        }
    }

    internal static unsafe void ReleaseExternalServiceSearchResult(Srv.CDomainStatusHandlerWrapper.CExternalServiceSearchResult* b)
    {
        FreeExternalServiceSearchHandle((ExternalServiceSearchResultRoot*)b);
    }

    internal static unsafe void ReleaseShowCommandAction(Srv.CDomainStatusHandlerWrapper.CShowCommandAction* b)
    {
        FreeShowMessageHandle((ShowMessageCommandRoot*)b);
    }

    internal static unsafe void ReleaseAlertBookmarksAction(Srv.CDomainStatusHandlerWrapper.CAlertBookmarksAction* b)
    {
        FreeAlertBookmarksHandle((AlertBookmarksArgsRoot*)b);
    }

    /// <summary>
    /// Sets the byte flag at offset 60 of the wrapper to 1. No other field is changed.
    /// </summary>
    internal static unsafe void MarkMapStatusDisposed(Srv.CMapStatusHandlerWrapper* b)
    {
        *((sbyte*)b + 60) = 1;
    }

    /// <summary>
    /// The geo position args are read from the second slot of a map action; DispatchMapStatus
    /// passes the action address plus 4.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.GeoPositionUpdatingEventArgs GetGeoPositionUpdatingArgs(GeoPositionArgsRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.GeoPositionUpdatingEventArgs)target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGeoPositionHandle(GeoPositionArgsRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GeoPositionArgsRoot* AllocGeoPositionHandle(GeoPositionArgsRoot* b)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)b = (int)intPtr.ToPointer();
        return b;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.MapConfigurationUpdatingEventArgs GetMapConfigurationArgs(MapConfigurationArgsRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.MapConfigurationUpdatingEventArgs)target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeMapConfigurationHandle(MapConfigurationArgsRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe MapConfigurationArgsRoot* AllocMapConfigurationHandle(MapConfigurationArgsRoot* b)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)b = (int)intPtr.ToPointer();
        return b;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.AlertBookmarksUpdatingEventArgs GetAlertBookmarksArgs(AlertBookmarksArgsRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.AlertBookmarksUpdatingEventArgs)target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeAlertBookmarksHandle(AlertBookmarksArgsRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.DomainResourceUpdatingEventArgs GetDomainResourceArgs(DomainResourceArgsRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.DomainResourceUpdatingEventArgs)target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDomainResourceHandle(DomainResourceArgsRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.DomainResources.ExternalServiceSearchResult GetExternalServiceSearchResult(ExternalServiceSearchResultRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.DomainResources.ExternalServiceSearchResult)target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeExternalServiceSearchHandle(ExternalServiceSearchResultRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.DomainResources.ExternalServiceEvent GetExternalServiceEvent(ExternalServiceEventRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.DomainResources.ExternalServiceEvent)target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeExternalServiceEventHandle(ExternalServiceEventRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.DomainResources.ShowMessageCommand GetShowMessageCommand(ShowMessageCommandRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.DomainResources.ShowMessageCommand)target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeShowMessageHandle(ShowMessageCommandRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.DomainResources.VideoWallCommand GetVideoWallCommand(VideoWallCommandRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        object target = gCHandle.Target;
        return (Quanelin.DomainResources.VideoWallCommand)target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeVideoWallHandle(VideoWallCommandRoot* b)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)b = 0;
    }

    /// <summary>
    /// Appends copies of every comment in aSrc to b and returns b's old count, which is the index
    /// of the first appended entry. For example, 3 existing and 2 appended comments resize b to 5,
    /// write slots 3 and 4, and return 3.
    /// </summary>
    internal static unsafe uint AppendBookmarkComments(NativeLists.BookmarkCommentList* b, NativeLists.BookmarkCommentList* aSrc)
    {
        uint num = *((uint*)b + 1);
        // CheckedAdd guards the new count against overflow before the resize.
        uint num2 = CheckedAdd(num, *((uint*)aSrc + 1));
        // The resize may move b's block, so the destination address is computed only after it
        // succeeds. A failed resize throws E_OUTOFMEMORY.
        uint num3 = ResizeBookmarkCommentList(b, num2, -1) ? 1u : 0u;
        if (num3 == 0u)
        {
            ThrowHResult(E_OUTOFMEMORY);
        }

        // The source count and data pointer are also read after the resize.
        uint count = *((uint*)aSrc + 1);
        ClientSessions.CBookmarkCommentData* ptr = (ClientSessions.CBookmarkCommentData*)(*(int*)aSrc);
        // Comments are 32 bytes each, so the destination starts at data + oldCount * 32.
        ClientSessions.CBookmarkCommentData* pDest = (ClientSessions.CBookmarkCommentData*)((int)(num * 32u) + *(int*)b);
        if (0u < count)
        {
            // The byte distance from destination to source stays fixed while both advance by 32,
            // so adding it to pDest always gives the matching source element.
            int nOffset = (int)((byte*)ptr - (byte*)pDest);
            uint num4 = count;
            do
            {
                // Each comment is deep-copied through AssignStringRef for its string fields, so the two lists
                // do not share entries. Appending a list to itself would read slots that were just
                // written.
                CopyBookmarkComment(pDest, (ClientSessions.CBookmarkCommentData*)((byte*)pDest + nOffset));
                pDest = (ClientSessions.CBookmarkCommentData*)((byte*)pDest + 32);
                num4--;
            }
            while (0u < num4);
        }

        return num;
    }

    internal static unsafe void ReleaseBookmarkComments(NativeLists.BookmarkCommentList* b)
    {
        // Each comment is released through DeleteBookmarkComment before the block is freed. An empty list with a
        // block still frees the block, and the header keeps stale values afterwards.
        uint num = *(uint*)b;
        if (num != 0U)
        {
            uint num2 = *((uint*)b + 1);
            if (0u < num2)
            {
                // The loop walks the block in 32-byte steps and passes 0 as
                // DeleteBookmarkComment's flag for every entry.
                for (ClientSessions.CBookmarkCommentData* ptr = (ClientSessions.CBookmarkCommentData*)num; ; ptr = (ClientSessions.CBookmarkCommentData*)((byte*)ptr + 32)) {
                    DeleteBookmarkComment(ptr, 0u);
                    num2--;
                    if (num2 <= 0u) {
                        break;
                    }
                }
            }

            free((void*)*(uint*)b);
        }
    }

    /// <summary>
    /// Converts every 48-byte native archive track into a new managed ArchiveTrack through
    /// FromNative and returns them in native order. An empty array gives an empty list.
    /// </summary>
    internal static unsafe System.Collections.Generic.List<Quanelin.DomainResources.ArchiveTrack> ReadArchiveTracks(NativeLists.ArchiveTrackArray* Values)
    {
        System.Collections.Generic.List<Quanelin.DomainResources.ArchiveTrack> list_ = new System.Collections.Generic.List<Quanelin.DomainResources.ArchiveTrack>();
        uint num2 = 0u;
        // The count is read once to bound the loop, and each index is checked again against the
        // live count field. If that field drops below the index, ThrowHResult raises E_INVALIDARG.
        uint count = *((uint*)Values + 1);
        int i = 0;
        while (num2 != count) {
            if (num2 < *((uint*)Values + 1)) {
                Srv.CArchiveTrack* ptr = (Srv.CArchiveTrack*)(i + *(int*)Values);
                Quanelin.DomainResources.ArchiveTrack archiveTrack = new Quanelin.DomainResources.ArchiveTrack();
                archiveTrack.FromNative(ptr);
                list_.Add(archiveTrack);
                num2 += 1;
                i += 48;
                continue;
            }

            // If ThrowHResult returns, the break hands back the tracks read so far.
            ThrowHResult(E_INVALIDARG);
            break;
        }

        return list_;
    }

    /// <summary>
    /// Sets the six int fields of the list header to 0, apart from the last, which is set to 10.
    /// </summary>
    internal static unsafe Srv.DomainStatusHandlerList.CManagedNotificationHandlerList* InitNotificationHandlerList(Srv.DomainStatusHandlerList.CManagedNotificationHandlerList* b)
    {
        *(int*)b = 0;
        *((int*)b + 1) = 0;
        *((int*)b + 2) = 0;
        *((int*)b + 3) = 0;
        *((int*)b + 4) = 0;
        *((int*)b + 5) = 10;
        return b;
    }

    /// <summary>
    /// All of the list's handles are removed through RemoveAllDomainHandles, which takes the header
    /// as a domain handle list.
    /// </summary>
    internal static unsafe void ReleaseNotificationHandlerList(Srv.DomainStatusHandlerList.CManagedNotificationHandlerList* b)
    {
        RemoveAllDomainHandles((NativeLists.DomainHandleList*)b);
    }

    /// <summary>
    /// Sets up the header the same way as InitNotificationHandlerList.
    /// </summary>
    internal static unsafe Srv.MapStatusHandlerList.CManagedNotificationHandlerList* InitOtherNotificationHandlerList(Srv.MapStatusHandlerList.CManagedNotificationHandlerList* b)
    {
        *(int*)b = 0;
        *((int*)b + 1) = 0;
        *((int*)b + 2) = 0;
        *((int*)b + 3) = 0;
        *((int*)b + 4) = 0;
        *((int*)b + 5) = 10;
        return b;
    }

    /// <summary>
    /// All nodes go through RemoveAllNodeHandles, which treats the header as a node handle list.
    /// </summary>
    internal static unsafe void ReleaseOtherNotificationHandlerList(Srv.MapStatusHandlerList.CManagedNotificationHandlerList* b)
    {
        RemoveAllNodeHandles((NativeLists.NodeHandleList*)b);
    }

    /// <summary>
    /// Copies one 32-byte comment record field by field: a string reference at 0, a double at 8, an
    /// int at 16, a string reference at 20 and an int at 24. Strings go through AssignStringRef
    /// rather than a raw copy. It returns b.
    /// </summary>
    internal static unsafe ClientSessions.CBookmarkCommentData* CopyBookmarkComment(ClientSessions.CBookmarkCommentData* b, ClientSessions.CBookmarkCommentData* A_0)
    {
        AssignStringRef((NativeLists.StringRef*)b, (NativeLists.StringRef*)A_0);
        *(double*)((byte*)b + 8) = *(double*)((byte*)A_0 + 8);
        *(int*)((byte*)b + 16) = *(int*)((byte*)A_0 + 16);
        AssignStringRef((NativeLists.StringRef*)((byte*)b + 20), (NativeLists.StringRef*)((byte*)A_0 + 20));
        *(int*)((byte*)b + 24) = *(int*)((byte*)A_0 + 24);
        return b;
    }

    /// <summary>
    /// Destructs nElements records in 56-byte steps without freeing their memory. A count of 0 does
    /// nothing.
    /// </summary>
    internal static unsafe void DestroyExternalServiceEvents(CentralServer.CExternalServiceEventData* pElements, uint nElements)
    {
        if (0u < nElements)
        {
            do
            {
                DestructExternalServiceEvent(pElements);
                pElements = (CentralServer.CExternalServiceEventData*)((byte*)pElements + 56);
                nElements--;
            }
            while (0u < nElements);
        }
    }

    /// <summary>
    /// Follows the link at offset 32 from pNode until the next node is the sentinel whose address
    /// sits at offset 20 of b, and returns the last node before it. For example, A linking to B
    /// linking to the sentinel returns B. A null or sentinel input returns null.
    /// </summary>
    internal static unsafe NativeLists.aty.CNode* FindParentNode(NativeLists.aty* b, NativeLists.aty.CNode* pNode)
    {
        if (pNode == null)
        {
            return null;
        }

        NativeLists.aty.CNode* nodeNil = (NativeLists.aty.CNode*)(*(int*)((byte*)b + 20));
        if (pNode != nodeNil)
        {
            NativeLists.aty.CNode* result = pNode;
            while (true)
            {
                NativeLists.aty.CNode* next = (NativeLists.aty.CNode*)(*(int*)((byte*)result + 32));
                if (next == nodeNil)
                {
                    break;
                }

                result = next;
            }

            return result;
        }

        return null;
    }

    internal static unsafe void AddNodeRange(NativeLists.DomainHandleList* b, NativeLists.DomainHandleList* plNew)
    {
        // A null source list raises E_FAIL. If ThrowHResult returns, the read of the list head
        // would dereference null.
        if (plNew == null)
        {
            ThrowHResult(E_FAIL);
        }

        // plNew keeps its head node pointer in its first field. Each node holds its next pointer
        // at offset 0 and the handle payload at offset 8. The nodes are added to b in list order,
        // and plNew itself is not changed.
        NativeLists.DomainHandleList.CNode* listNode = (NativeLists.DomainHandleList.CNode*)(*(int*)plNew);
        while (listNode != null)
        {
            NativeLists.DomainHandleList.CNode* prev = listNode;
            // The next node is read before AddTailDomainHandle adds the handle payload (offset 8) of the current
            // node to b, so adding never disturbs the walk of plNew.
            listNode = (NativeLists.DomainHandleList.CNode*)(*(int*)listNode);
            AddTailDomainHandle(b, (DomainStatusHandle*)((byte*)prev + 8));
        }
    }
}
