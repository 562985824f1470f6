internal partial class Module1 {
    /// <summary>
    /// Copies a track view port member by member rather than byte by byte. The base view-port part
    /// goes first, then the export source 144 bytes in: its track-source base, then the archive
    /// track 8 bytes into that source. Both pointers must address complete 200-byte elements. The
    /// destination is returned so calls can be chained.
    /// </summary>
    internal static unsafe Srv.Export.CArchiveTrackViewPort* CopyArchiveTrackViewPort(Srv.Export.CArchiveTrackViewPort* destination, Srv.Export.CArchiveTrackViewPort* source) {
        CopyViewPort((Srv.Export.CViewPort*)destination, (Srv.Export.CViewPort*)source);
        Srv.Export.CArchiveTrackExportSource* destinationSource;
        Srv.Export.CArchiveTrackExportSource* sourceSource = (Srv.Export.CArchiveTrackExportSource*)((nint)source + 144);
        destinationSource = (Srv.Export.CArchiveTrackExportSource*)((nint)destination + 144);
        CopyTrackSource((NativeLists.TrackSourceBase*)destinationSource, (NativeLists.TrackSourceBase*)sourceSource);
        CopyArchiveTrack((Srv.CArchiveTrack*)((nint)destinationSource + 8), (Srv.CArchiveTrack*)((nint)sourceSource + 8));
        return destination;
    }
    /// <summary>
    /// Resizes an array of 200-byte view ports. The header holds four 32-bit fields: the element
    /// pointer at offset 0, the count at 4, the capacity at 8 and the grow step at 12. The method
    /// returns false only when growing past capacity fails; every other path returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TrySetArraySize(NativeLists.ElementArrayBase* array, uint nNewSize, int nGrowBy) {
        // A value of -1 keeps the current grow step. Any other value replaces it before the
        // resize, so it already affects the growth performed further down.
        if (nGrowBy != -1) {
            *(int*)((nint)array + 12) = nGrowBy;
        }
        uint count;
        // Size zero releases everything. Every live element is destroyed and the block is freed.
        // Pointer, count and capacity all become zero, so the array is empty but can be filled
        // again.
        if (nNewSize == 0u) {
            uint elements = (uint)(*(int*)array);
            if (elements != 0u) {
                DestructViewPorts((Srv.Export.CArchiveTrackViewPort*)elements, (uint)(*(int*)((nint)array + 4)));
                free((void*)*(int*)array);
                *(int*)array = 0;
            }
            *(int*)((nint)array + 4) = 0;
            *(int*)((nint)array + 8) = 0;
        } else {
            // Within capacity no memory moves; only the elements between the old and the new count
            // are constructed or destroyed. For example, going from count 3 to size 5 constructs 2
            // elements starting 600 bytes into the block. Going from count 5 to size 3 destroys 2
            // elements starting at byte 600.
            if (nNewSize <= (uint)(*(int*)((nint)array + 8))) {
                count = (uint)(*(int*)((nint)array + 4));
                if (nNewSize > count) {
                    ConstructViewPorts((Srv.Export.CArchiveTrackViewPort*)((int)(count * 200u) + *(int*)array), nNewSize - count);
                } else {
                    if (count > nNewSize) {
                        DestructViewPorts((Srv.Export.CArchiveTrackViewPort*)((int)(nNewSize * 200u) + *(int*)array), count - nNewSize);
                    }
                }
                *(int*)((nint)array + 4) = (int)nNewSize;
            } else {
                // Past capacity the storage must be enlarged first. If that fails, the method
                // returns before touching the count, so the caller still sees the old elements.
                if (!GrowArchiveTrackViewPorts(array, nNewSize)) {
                    return false;
                }
                // The count and element pointer are read again after growing, because the block
                // may now be elsewhere. The new tail starts count times 200 bytes into the current
                // block.
                count = (uint)(*(int*)((nint)array + 4));
                ConstructViewPorts((Srv.Export.CArchiveTrackViewPort*)((int)(count * 200u) + *(int*)array), nNewSize - count);
                *(int*)((nint)array + 4) = (int)nNewSize;
            }
        }
        return true;
    }
    /// <summary>
    /// Runs the release routine on each of nElements consecutive 200-byte elements, front to back;
    /// zero elements does nothing. Only the contents are released, not the memory, so callers free
    /// or reuse the block afterward.
    /// </summary>
    internal static unsafe void DestructViewPorts(Srv.Export.CArchiveTrackViewPort* pElements, uint nElements) {
        if (0u < nElements) {
            uint remaining;
            Srv.Export.CArchiveTrackViewPort* current = pElements;
            remaining = nElements;
            do {
                ReleaseArchiveTrackViewPort(current);
                current = (Srv.Export.CArchiveTrackViewPort*)((nint)current + 200);
                remaining = remaining - 1u;
            } while (remaining > 0u);
        }
    }
    /// <summary>
    /// Releases the contents of one view port. When bit 0 of flags is set, it also deletes the
    /// 200-byte storage. The pointer is returned unchanged either way, so with bit 0 set the caller
    /// must not dereference the result.
    /// </summary>
    internal static unsafe void* DestroyArchiveTrackViewPort(Srv.Export.CArchiveTrackViewPort* viewPort, uint flags) {
        ReleaseArchiveTrackViewPort(viewPort);
        if ((flags & 1u) != 0u) {
            delete((void*)viewPort, 200u);
        }
        return (void*)viewPort;
    }
    /// <summary>
    /// Bounds-checked memmove that copies _SourceSize bytes into a destination said to hold
    /// _DestinationSize bytes; overlapping ranges are allowed. It returns 0 on success. It returns
    /// EINVAL (22) for a null pointer, or ERANGE (34) when the source does not fit; in both cases
    /// it first sets errno and invokes the CRT invalid-parameter handler.
    /// </summary>
    internal static unsafe int SafeMemoryMove(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize) {
        // A zero-length copy succeeds before any other check, so null pointers are accepted when
        // nothing is to be copied.
        if (_SourceSize == 0u) {
            return 0;
        }
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // Example: copying 16 bytes into an 8-byte destination fails with 34 and copies nothing,
        // instead of writing only part of the data.
        if (_DestinationSize < _SourceSize) {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }
    /// <summary>
    /// Releases the string whose character pointer sits at offset 8 of the request.
    /// ReleaseStringData is handed the address 16 bytes before that pointer, so the field must
    /// point 16 bytes into a block of that shape.
    /// </summary>
    internal static unsafe void ReleaseCardHolderRequest(ClientSessions.CSearchAccessControlCardHolderRequest* request) {
        NativeLists.ElementHandle* handle = (NativeLists.ElementHandle*)((nint)request + 8);
        ReleaseStringData(*(int*)handle - 16);
    }
    /// <summary>
    /// Reads the managed handler back from the GCHandle whose value is kept as a 32-bit integer in
    /// the slot. The slot must hold a live handle from the matching Alloc call. A null target
    /// yields null, and a target of another type makes the cast throw.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.IManagedAccessControlEventReaderHandler GetAccessControlEventReaderHandler(AccessControlEventReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.IManagedAccessControlEventReaderHandler)gcHandle.Target;
    }
    /// <summary>
    /// Replaces the object referenced by the existing GCHandle without allocating a new handle. The
    /// slot value stays the same, so native code that holds it reaches the new handler.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe AccessControlEventReaderHandle* SetAccessControlEventReaderHandler(AccessControlEventReaderHandle* handle, Quanelin.IManagedAccessControlEventReaderHandler t) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Target = (object)t;
        return handle;
    }
    /// <summary>
    /// Same contract as GetAccessControlEventReaderHandler, for the bookmark handler slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.IManagedBookmarkReaderHandler GetBookmarkReaderHandler(BookmarkReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.IManagedBookmarkReaderHandler)gcHandle.Target;
    }
    /// <summary>
    /// Retargets the bookmark handle in place; the slot must already hold a live handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe BookmarkReaderHandle* SetBookmarkReaderHandler(BookmarkReaderHandle* handle, Quanelin.IManagedBookmarkReaderHandler t) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Target = (object)t;
        return handle;
    }
    /// <summary>
    /// Frees the GCHandle and zeroes the slot. Converting a zero slot back to a GCHandle throws
    /// InvalidOperationException, so Get, Set or Free on this slot fail until Alloc runs again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeAccessControlEventReaderHandle(AccessControlEventReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    /// <summary>
    /// Same contract as FreeAccessControlEventReaderHandle: one Free per Alloc, and the slot is
    /// zero afterward.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeBookmarkReaderHandle(BookmarkReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    /// <summary>
    /// Allocates a normal (strong) GCHandle with a null target and stores its value in the slot as
    /// a 32-bit integer. This must come before any Set or Get. Each Alloc needs exactly one
    /// matching Free, or the handle and any target set later stay alive.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe AccessControlEventReaderHandle* AllocAccessControlEventReaderHandle(AccessControlEventReaderHandle* handle) {
        System.IntPtr value = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = value.ToInt32();
        return handle;
    }
    /// <summary>
    /// Same as AllocAccessControlEventReaderHandle, for bookmark handlers.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe BookmarkReaderHandle* AllocBookmarkReaderHandle(BookmarkReaderHandle* handle) {
        System.IntPtr value = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = value.ToInt32();
        return handle;
    }
    /// <summary>
    /// Thin wrapper over a Win32 critical section, which must already be initialized. Each
    /// EnterLock must be paired with one LeaveLock on the same thread; nested entries on one thread
    /// are counted.
    /// </summary>
    internal static unsafe void EnterLock(NativeLists.CriticalSection* section) {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)section);
    }
    internal static unsafe void LeaveLock(NativeLists.CriticalSection* section) {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)section);
    }
    /// <summary>
    /// The scope's first field holds the address of the section it entered, so leaving the scope
    /// leaves that section.
    /// </summary>
    internal static unsafe void LeaveNestedLock(NativeLists.CriticalSection.Scope* scope) {
        LeaveLock((NativeLists.CriticalSection*)*(int*)scope);
    }
    /// <summary>
    /// The response keeps its data-buffer pointer at offset 4. ReleaseDataBuffer relies on the same
    /// offset in data buffers.
    /// </summary>
    internal static unsafe void ReleaseQueryResponseBuffer(TimeSeriesDatabaseModule.External.CQueryResponse* response) {
        ReleaseBuffer((NativeLists.DataBufferPtr*)((nint)response + 4));
    }
    internal static unsafe void ReleaseDataBuffer(Compressed.CDataBuffer* buffer) {
        ReleaseBuffer((NativeLists.DataBufferPtr*)((nint)buffer + 4));
    }
    /// <summary>
    /// The request's first field is a character pointer. As with the other string releases, the
    /// block handed on starts 16 bytes before it.
    /// </summary>
    internal static unsafe void ReleaseQueryRequest(TimeSeriesDatabaseModule.External.CQueryRequest* request) {
        ReleaseStringData(*(int*)request - 16);
    }
    /// <summary>
    /// Same getter contract as the other handle getters: the slot must hold a live handle, and a
    /// null target returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.DataProviders.IResponseEventHandler GetResponseEventHandler(ResponseEventHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.DataProviders.IResponseEventHandler)gcHandle.Target;
    }
    /// <summary>
    /// Frees the 12-byte buffer object reached through bufferPtr: first the data block its first
    /// field points to, then the object itself. The slot is zeroed even when it was already null,
    /// so a second call finds null and does nothing.
    /// </summary>
    internal static unsafe void ReleaseBuffer(NativeLists.DataBufferPtr* bufferPtr) {
        DataHelpers.CDataBuffer* buffer = (DataHelpers.CDataBuffer*)*(int*)bufferPtr;
        if (buffer != null) {
            free((void*)*(int*)buffer);
            *(int*)buffer = 0;
            delete((void*)buffer, 12u);
        }
        *(int*)bufferPtr = 0;
    }
    /// <summary>
    /// Frees the response handle once and zeroes the slot, matching one AllocResponseEventHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeResponseEventHandle(ResponseEventHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    /// <summary>
    /// Frees only the node addressed by the tree's first field, using the same 20-byte delete as
    /// every other node. Nodes reachable from it must be destroyed beforehand, for instance through
    /// DestroyTree.
    /// </summary>
    internal static unsafe void ReleaseNodeTree(std.NodeTreeScope* tree) {
        FreeNodes((std.NodeAllocator*)tree, (std.TreeNode*)*(int*)tree);
    }
    /// <summary>
    /// Makes the iterator point at the given node by storing its address in the iterator's only
    /// field.
    /// </summary>
    internal static unsafe std.NodeIterator* SetNodeHead(std.NodeIterator* iterator, std.TreeNode* node, std.NodeList* list) {
        *(int*)iterator = (int)node;
        return iterator;
    }
    /// <summary>
    /// Frees a subtree of 20-byte nodes. A nonzero byte at offset 13 marks the end-marker node,
    /// which is never freed. For each real node, the subtree linked at offset 8 is freed
    /// recursively; the walk then follows the link at offset 0 before the node is deleted.
    /// Recursion therefore goes down one side only, and the loop handles the other.
    /// </summary>
    internal static unsafe void DestroyTree(std.NodeTree* tree, std.TreeNode* rootNode) {
        std.TreeNode* node = rootNode;
        if (*(sbyte*)((nint)rootNode + 13) == 0) {
            do {
                DestroyTree(tree, (std.TreeNode*)*(int*)((nint)node + 8));
                // The next node must be read before the current one is freed, because the link
                // lives inside the memory being released.
                node = (std.TreeNode*)*(int*)node;
                FreeNodes((std.NodeAllocator*)tree, rootNode);
                rootNode = node;
            } while (*(sbyte*)((nint)node + 13) == 0);
        }
    }
    /// <summary>
    /// Every tree node is a 20-byte block released with a sized delete; the allocator argument
    /// plays no part.
    /// </summary>
    internal static unsafe void FreeNodes(std.NodeAllocator* allocator, std.TreeNode* node) {
        delete((void*)node, 20u);
    }
    /// <summary>
    /// Retargets the response handle in place. The handle must come from AllocResponseEventHandle
    /// and not yet be freed.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ResponseEventHandle* SetResponseEventHandler(ResponseEventHandle* handle, Quanelin.DataProviders.IResponseEventHandler t) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Target = (object)t;
        return handle;
    }
    /// <summary>
    /// Creates the response handle with a null target; SetResponseEventHandler fills it later.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ResponseEventHandle* AllocResponseEventHandle(ResponseEventHandle* handle) {
        System.IntPtr value = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = value.ToInt32();
        return handle;
    }
    internal static unsafe void InitNodeTree(std.NodeTree* tree, std._Not_a_node_tag tag) { }
    internal static unsafe void ReleaseNode(std.NodeTreeScope* tree, std.TreeNode* node) {
        FreeNodes((std.NodeAllocator*)tree, node);
    }
    /// <summary>
    /// Allocates _Bytes bytes aligned to 32 bytes. The 35 extra bytes cover up to 31 bytes of
    /// alignment slack, plus a 4-byte slot just below the aligned address. That slot records the
    /// raw block so the matching release can find it.
    /// </summary>
    internal static unsafe void* AllocateBytes(uint _Bytes) {
        uint size = _Bytes + 35u;
        uint checkedSize;
        // If adding 35 wraps around, uint.MaxValue is requested instead. The allocation then fails
        // rather than returning a block that is too small.
        if (size > _Bytes) {
            checkedSize = size;
        } else {
            checkedSize = uint.MaxValue;
        }
        size = checkedSize;
        uint block = (uint)@new(size);
        if (block != 0u) {
            // Adding 35 and clearing the low five bits gives an aligned address at least 4 bytes
            // past the block start. Example: block 0x1004 plus 35 is 0x1027, which masks to
            // 0x1020. The raw address is then stored at 0x101C, still inside the block.
            void* aligned = (void*)((uint)(block + 35u) & 4294967264u);
            *(int*)((nint)aligned - 4) = (int)block;
            return aligned;
        }
        // A failed allocation goes to the CRT's non-returning invalid-parameter handler; the null
        // return is reached only if that handler comes back.
        _invalid_parameter_noinfo_noreturn();
        return null;
    }
    /// <summary>
    /// Creates the snapshot PDF generator from an assembly name and a type name, so the type is
    /// resolved at run time. A null handle raises InvalidOperationException. Otherwise the
    /// unwrapped object is stored in the GCHandle at offset 32, which must already be allocated.
    /// </summary>
    internal static unsafe void CreateSnapshotPdfGenerator(Quanelin.Export.CEvenEntriesPdf* pdf) {
        System.Runtime.Remoting.ObjectHandle handle = System.Activator.CreateInstance("VMSManagedReports", "ManagedReports.Snapshots.SnapshotPdfGenerator");
        if (handle is null) {
            throw new System.InvalidOperationException();
        }
        SetEventEntriesPdfWriter((EventEntriesPdfHandle*)((nint)pdf + 32), (Quanelin.Export.IEventEntriesPdf)handle.Unwrap());
    }
    /// <summary>
    /// Joins the current culture's short date and long time with a single space, date first. The
    /// pdf argument does not affect the result.
    /// </summary>
    internal static unsafe string FormatDateTimeStamp(Quanelin.Export.CEvenEntriesPdf* pdf, System.DateTime time) {
        string date;
        string timeText = time.ToLongTimeString();
        date = time.ToShortDateString();
        return string.Format("{0} {1}", (object)date, (object)timeText);
    }
    /// <summary>
    /// Returns the PDF writer held by the handle; it is null until SetEventEntriesPdfWriter has
    /// stored one.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.Export.IEventEntriesPdf GetEventEntriesPdfWriter(EventEntriesPdfHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.Export.IEventEntriesPdf)gcHandle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe EventEntriesPdfHandle* SetEventEntriesPdfWriter(EventEntriesPdfHandle* handle, Quanelin.Export.IEventEntriesPdf t) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Target = (object)t;
        return handle;
    }
    /// <summary>
    /// The enabled flag is one byte at offset 20, and any nonzero value counts as true. The U1
    /// marshalling returns it as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEnabled(Srv.Export.EventEntriesExporter* exporter) {
        return *(byte*)((nint)exporter + 20) != 0;
    }
    /// <summary>
    /// The writer comes from the GCHandle at offset 32, the slot CreateSnapshotPdfGenerator fills,
    /// so that must have run first or the call has no object. The path is read as a zero-terminated
    /// UTF-16 string.
    /// </summary>
    internal static unsafe void WriteToFile(Srv.Export.EventEntriesExporter* exporter, char* pszPath) {
        Quanelin.Export.IEventEntriesPdf writer = GetEventEntriesPdfWriter((EventEntriesPdfHandle*)((nint)exporter + 32));
        string path = new string(pszPath);
        writer.WriteToFile(path);
    }
    /// <summary>
    /// The exporter is passed on as the PDF object itself, so both types must share the same layout
    /// from the start.
    /// </summary>
    internal static unsafe void AddEventEntry(Srv.Export.EventEntriesExporter* exporter, Srv.Export.CEventEntryExportData* Event, NativeLists.EventEntryImageArray* Images) {
        AddEventEntryToPdf((Quanelin.Export.CEvenEntriesPdf*)exporter, Event, Images);
    }
    internal static unsafe void DestroyEventEntriesExporter(Srv.Export.EventEntriesExporter* exporter) { }
    /// <summary>
    /// Stores the source-column text in the string field at offset 16. The length is found by
    /// scanning UTF-16 units up to the terminator; a null pointer gives length 0.
    /// </summary>
    internal static unsafe void SetSourceColumn(Srv.Export.EventEntriesExporter* exporter, char* pszSourceColumn) {
        char* end;
        int length;
        NativeLists.ElementHandle* field;
        field = (NativeLists.ElementHandle*)((nint)exporter + 16);
        if (pszSourceColumn != null) {
            end = pszSourceColumn;
            if (*(short*)pszSourceColumn != 0) {
                do {
                    end = (char*)((nint)end + 2);
                } while (*(short*)end != 0);
            }
            // The byte distance is halved to count characters: for "Time" the terminator is 8
            // bytes after the start, giving length 4.
            length = (int)((nint)end - (nint)pszSourceColumn >> 1);
        } else {
            length = 0;
        }
        SetString((NativeLists.StringRef*)field, pszSourceColumn, length);
    }
    /// <summary>
    /// Same scan as SetSourceColumn, writing to the title field at offset 12.
    /// </summary>
    internal static unsafe void SetTitleColumn(Srv.Export.EventEntriesExporter* exporter, char* pszTitleColumn) {
        char* end;
        int length;
        NativeLists.ElementHandle* field;
        field = (NativeLists.ElementHandle*)((nint)exporter + 12);
        if (pszTitleColumn != null) {
            end = pszTitleColumn;
            if (*(short*)pszTitleColumn != 0) {
                do {
                    end = (char*)((nint)end + 2);
                } while (*(short*)end != 0);
            }
            length = (int)((nint)end - (nint)pszTitleColumn >> 1);
        } else {
            length = 0;
        }
        SetString((NativeLists.StringRef*)field, pszTitleColumn, length);
    }
    /// <summary>
    /// Same scan as SetSourceColumn, writing to the time field at offset 8.
    /// </summary>
    internal static unsafe void SetTimeColumn(Srv.Export.EventEntriesExporter* exporter, char* pszTimeColumn) {
        char* end;
        int length;
        NativeLists.ElementHandle* field;
        field = (NativeLists.ElementHandle*)((nint)exporter + 8);
        if (pszTimeColumn != null) {
            end = pszTimeColumn;
            if (*(short*)pszTimeColumn != 0) {
                do {
                    end = (char*)((nint)end + 2);
                } while (*(short*)end != 0);
            }
            length = (int)((nint)end - (nint)pszTimeColumn >> 1);
        } else {
            length = 0;
        }
        SetString((NativeLists.StringRef*)field, pszTimeColumn, length);
    }
    /// <summary>
    /// Same scan as SetSourceColumn, writing to the document-title field at offset 4.
    /// </summary>
    internal static unsafe void SetDocumentTitle(Srv.Export.EventEntriesExporter* exporter, char* pszDocumentTitle) {
        char* end;
        int length;
        NativeLists.ElementHandle* field;
        field = (NativeLists.ElementHandle*)((nint)exporter + 4);
        if (pszDocumentTitle != null) {
            end = pszDocumentTitle;
            if (*(short*)pszDocumentTitle != 0) {
                do {
                    end = (char*)((nint)end + 2);
                } while (*(short*)end != 0);
            }
            length = (int)((nint)end - (nint)pszDocumentTitle >> 1);
        } else {
            length = 0;
        }
        SetString((NativeLists.StringRef*)field, pszDocumentTitle, length);
    }
    /// <summary>
    /// Frees the PDF writer handle once and zeroes the slot; it pairs with
    /// AllocEventEntriesPdfHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeEventEntriesPdfHandle(EventEntriesPdfHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    /// <summary>
    /// Creates the writer handle with a null target, so it must exist before
    /// CreateSnapshotPdfGenerator stores the generator in it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe EventEntriesPdfHandle* AllocEventEntriesPdfHandle(EventEntriesPdfHandle* handle) {
        System.IntPtr value = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = value.ToInt32();
        return handle;
    }
    /// <summary>
    /// Destroys each 24-byte image, using the count at offset 4, then frees the block when the
    /// pointer is nonzero. The pointer and count fields are left as they are, so the array must not
    /// be used again without being reset.
    /// </summary>
    internal static unsafe void ReleaseEventEntryImages(NativeLists.EventEntryImageArray* images) {
        uint elements;
        elements = (uint)(*(int*)images);
        if (elements != 0u) {
            DestructEventEntryImages((Srv.Export.CEventEntryImage*)elements, (uint)(*(int*)((nint)images + 4)));
            free((void*)*(int*)images);
        }
    }
    internal static unsafe void DestroyProviderDataPool(NativeLists.ProviderDataPool* pool) {
        FreeProviderDataPlexes(pool);
    }
    /// <summary>
    /// Releases the contents of nElements consecutive 24-byte images; zero does nothing, and the
    /// memory itself is not freed.
    /// </summary>
    internal static unsafe void DestructEventEntryImages(Srv.Export.CEventEntryImage* pElements, uint nElements) {
        if (0u < nElements) {
            uint remaining;
            Srv.Export.CEventEntryImage* current = pElements;
            remaining = nElements;
            do {
                ReleaseEventEntryImage(current);
                current = (Srv.Export.CEventEntryImage*)((nint)current + 24);
                remaining = remaining - 1u;
            } while (remaining > 0u);
        }
    }
    /// <summary>
    /// Refills the pool's free list, and only when it is empty; offset 16 holds the list head. A
    /// new plex of 32-byte nodes is chained at offset 12, with the node count taken from offset 20.
    /// Running out of memory is reported through ThrowHResult.
    /// </summary>
    internal static unsafe void GrowNodePool(NativeLists.ProviderDataPool* pool) {
        if (*(int*)((nint)pool + 16) == 0) {
            int index;
            NativeLists.ProviderDataPool.CNode* node;
            uint blockSize;
            NativeLists.CAtlPlex* plex = AllocPlex((NativeLists.CAtlPlex**)((nint)pool + 12), (uint)(*(int*)((nint)pool + 20)), 32u);
            if (plex == null) {
                ThrowHResult(E_OUTOFMEMORY);
            }
            blockSize = (uint)(*(int*)((nint)pool + 20));
            // Nodes follow an 8-byte plex header, so node i lies at byte 8 + 32·i. The last node,
            // i = blockSize − 1, is at blockSize·32 − 24; with blockSize 10 that is byte 296.
            node = (NativeLists.ProviderDataPool.CNode*)((nint)plex + (int)(blockSize * 32u) - 24);
            index = (int)blockSize - 1;
            if (index >= 0) {
                // Each node's first word is linked to the previous head before the node becomes
                // the head. Pushing from the last node backward leaves the lowest-addressed node
                // at the front of the list.
                do {
                    *(int*)node = *(int*)((nint)pool + 16);
                    *(int*)((nint)pool + 16) = (int)node;
                    node = (NativeLists.ProviderDataPool.CNode*)((nint)node - 32);
                    index = index - 1;
                } while (index >= 0);
            }
        }
    }
    /// <summary>
    /// Destroys the provider data 8 bytes into the node and pushes the node back onto the free list
    /// at offset 16. It then decrements the live count at offset 8; when that reaches zero, the
    /// plexes are released. No node from this pool may be kept past that point.
    /// </summary>
    internal static unsafe void ReturnPoolNode(NativeLists.ProviderDataPool* pool, NativeLists.ProviderDataPool.CNode* pNode) {
        DestroyProviderData((Srv.Export.CCompositeEventEntryImagesProviderFactory.CProviderData*)((nint)pNode + 8));
        *(int*)pNode = *(int*)((nint)pool + 16);
        *(int*)((nint)pool + 16) = (int)pNode;
        *(int*)((nint)pool + 8) = *(int*)((nint)pool + 8) + -1;
        if (*(int*)((nint)pool + 8) == 0) {
            FreeProviderDataPlexes(pool);
        }
    }
    /// <summary>
    /// Forwards a seek completion to the managed handler in the GCHandle at offset 12, converting
    /// both OLE Automation dates to DateTime. If the handle has no target, the notification is
    /// dropped.
    /// </summary>
    internal static unsafe void OnIntervalSeekCompleted(Quanelin.CIntervalStreamReaderHandlerWrapper* wrapper, int nResult, double fBeginning, double fEnding) {
        Quanelin.CIntervalStreamReaderHandlerWrapper* handle;
        handle = (Quanelin.CIntervalStreamReaderHandlerWrapper*)((nint)wrapper + 12);
        if (GetIntervalReaderTarget((IntervalReaderHandle*)handle) != null) {
            System.DateTime beginning;
            System.DateTime ending = VMS.Shared.Conversion.FromDATE(fEnding);
            beginning = VMS.Shared.Conversion.FromDATE(fBeginning);
            GetIntervalReaderHandler((IntervalReaderHandle*)handle).OnSeekCompleted(nResult, beginning, ending);
        }
    }
    /// <summary>
    /// Returns the interval handler. It reads the same handle as GetIntervalReaderTarget, whose
    /// null check guards the call in OnIntervalSeekCompleted.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.IIntervalStreamReaderHandler GetIntervalReaderHandler(IntervalReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.IIntervalStreamReaderHandler)gcHandle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.IIntervalStreamReaderHandler GetIntervalReaderTarget(IntervalReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.IIntervalStreamReaderHandler)gcHandle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe IntervalReaderHandle* SetIntervalReaderHandler(IntervalReaderHandle* handle, Quanelin.IIntervalStreamReaderHandler t) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Target = (object)t;
        return handle;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeIntervalReaderHandle(IntervalReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    /// <summary>
    /// Creates the interval handle with a null target, which is why OnIntervalSeekCompleted checks
    /// for a target before calling it.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe IntervalReaderHandle* AllocIntervalReaderHandle(IntervalReaderHandle* handle) {
        System.IntPtr value = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = value.ToInt32();
        return handle;
    }
    internal static unsafe void DestroyServerDataPool(NativeLists.ServerDataPool* pool) {
        FreeServerDataPlexes(pool);
    }
    /// <summary>
    /// Same scheme as ReturnPoolNode for server data: payload at offset 8, free list at 16 and live
    /// count at 8. The plexes are released when the count reaches zero.
    /// </summary>
    internal static unsafe void ReturnServerDataNode(NativeLists.ServerDataPool* pool, NativeLists.ServerDataPool.CNode* pNode) {
        DestroyServerData((Srv.LxdParsing.CServerData*)((nint)pNode + 8));
        *(int*)pNode = *(int*)((nint)pool + 16);
        *(int*)((nint)pool + 16) = (int)pNode;
        *(int*)((nint)pool + 8) = *(int*)((nint)pool + 8) + -1;
        if (*(int*)((nint)pool + 8) == 0) {
            FreeServerDataPlexes(pool);
        }
    }
    /// <summary>
    /// Puts the request in its default state. The first integer and the two doubles after it get
    /// −1, the next double and integer get fixed values, and the record list at offset 36 gets four
    /// zero 32-bit fields. The request is returned for chaining.
    /// </summary>
    internal static unsafe CentralServer.CMotionIntervalProviderRequest* InitMotionIntervalRequest(CentralServer.CMotionIntervalProviderRequest* request) {
        *(int*)request = -1;
        *(double*)((nint)request + 8) = -1d;
        *(double*)((nint)request + 16) = -1d;
        *(double*)((nint)request + 24) = 5.787037037037037e-05;
        *(int*)((nint)request + 32) = 100;
        NativeLists.RecordList* records;
        records = (NativeLists.RecordList*)((nint)request + 36);
        *(int*)records = 0;
        *(int*)((nint)records + 4) = 0;
        *(int*)((nint)records + 8) = 0;
        *(int*)((nint)records + 12) = 0;
        return request;
    }
    /// <summary>
    /// Frees only the record-list storage, when its pointer at offset 36 is nonzero. The pointer is
    /// not reset, so the request must not be released twice.
    /// </summary>
    internal static unsafe void ReleaseMotionIntervalRequest(CentralServer.CMotionIntervalProviderRequest* request) {
        uint records;
        records = (uint)(*(int*)((nint)request + 36));
        if (records != 0u) {
            free((void*)records);
        }
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.IManagedMotionIntervalReaderHandler GetMotionIntervalReaderHandler(MotionIntervalReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.IManagedMotionIntervalReaderHandler)gcHandle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe MotionIntervalReaderHandle* SetMotionIntervalReaderHandler(MotionIntervalReaderHandle* handle, Quanelin.IManagedMotionIntervalReaderHandler t) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Target = (object)t;
        return handle;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeMotionIntervalHandle(MotionIntervalReaderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    /// <summary>
    /// Creates the motion-interval handle with a null target; SetMotionIntervalReaderHandler fills
    /// it and FreeMotionIntervalHandle ends it.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe MotionIntervalReaderHandle* AllocMotionIntervalHandle(MotionIntervalReaderHandle* handle) {
        System.IntPtr value = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = value.ToInt32();
        return handle;
    }
    /// <summary>
    /// Releases the string whose character pointer sits at offset 16, handing on the address 16
    /// bytes before it, as the other request releases do.
    /// </summary>
    internal static unsafe void ReleasePosProviderRequest(Srv.ExternalData.CPosProviderRequest* request) {
        NativeLists.ElementHandle* handle = (NativeLists.ElementHandle*)((nint)request + 16);
        ReleaseStringData(*(int*)handle - 16);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreePosProviderSinkHandle(PosProviderSinkHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    /// <summary>
    /// The sink and provider handles follow the same Alloc, Set, Get, Free sequence, each with its
    /// own slot and its own single Free.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe PosProviderSinkHandle* AllocPosProviderSinkHandle(PosProviderSinkHandle* handle) {
        System.IntPtr value = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = value.ToInt32();
        return handle;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreePosProviderHandle(PosProviderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe PosProviderHandle* AllocPosProviderHandle(PosProviderHandle* handle) {
        System.IntPtr value = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = value.ToInt32();
        return handle;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.ExternalData.IPosProviderSink GetPosProviderSink(PosProviderSinkHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.ExternalData.IPosProviderSink)gcHandle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.ExternalData.IPosProviderSink GetPosProviderSinkTarget(PosProviderSinkHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.ExternalData.IPosProviderSink)gcHandle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.ExternalData.PosProvider GetPosProvider(PosProviderHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.ExternalData.PosProvider)gcHandle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe PosProviderSinkHandle* SetPosProviderSink(PosProviderSinkHandle* handle, Quanelin.ExternalData.IPosProviderSink t) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Target = (object)t;
        return handle;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe PosProviderHandle* SetPosProvider(PosProviderHandle* handle, Quanelin.ExternalData.PosProvider t) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        gcHandle.Target = (object)t;
        return handle;
    }
    /// <summary>
    /// Computes a buffer size for Base64-encoding nInputSize bytes. With bit 0 of nFlags clear,
    /// nInputSize mod 3 characters are added. With bit 1 clear, the last 76-character line is
    /// rounded up to a multiple of 4 and 2 characters are added per line. Two more characters are
    /// always added at the end.
    /// </summary>
    internal static uint ComputeBase64EncodedLength(uint nInputSize, uint nFlags) {
        uint length;
        uint padding;
        uint lastLineLength;
        uint lineCount;
        uint lineBreaks;
        // (nInputSize·4 + 2) / 3 is the character count without padding, rounded up; 10 bytes give
        // 42 / 3 = 14.
        length = (uint)((nInputSize * 4u + 2u) / 3u);
        if ((nFlags & 1u) == 0u) {
            length = (uint)(nInputSize - nInputSize / 3u * 3u + length);
        }
        // Worked example, 10 bytes with flags 0: 14 plus 10 mod 3 gives 15. That is one line of
        // 15, and 15 & 3 = 3, so 1 is added for 16. One line adds 2 for 18, and the final 2 give
        // 20. With flags 3 the same input gives 14 + 2 = 16.
        if ((nFlags & 2u) == 0u) {
            lineCount = (uint)(length / 76u);
            lineBreaks = (uint)(lineCount + 1u);
            lastLineLength = (uint)(length - lineCount * 76u);
            if (lastLineLength != 0u) {
                padding = (uint)(lastLineLength & 3u);
                if (padding != 0u) {
                    length = (uint)(4u - padding + length);
                }
            }
            length = (uint)(lineBreaks * 2u + length);
        }
        return (uint)(length + 2u);
    }
    /// <summary>
    /// Casts the native result code straight to the status enum, with no range check, and passes it
    /// to the site whose GCHandle is at offset 12. There is no null check here, so that handle must
    /// already hold a site.
    /// </summary>
    internal static unsafe void OnSequenceExplored(Quanelin.ArchiveSequenceExplorer.CSequenceExplorerSite* site, int nResult) {
        Quanelin.ArchiveSequenceExplorer.SequenceExplorerExploredEventArgs args = new Quanelin.ArchiveSequenceExplorer.SequenceExplorerExploredEventArgs();
        args.Status = (Quanelin.ArchiveSequenceExplorer.SequenceExplorerStatus)nResult;
        GetSequenceExplorerSite((SequenceExplorerSiteHandle*)((nint)site + 12)).OnExplored(args);
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Quanelin.ArchiveSequenceExplorer.ISequenceExplorerSite GetSequenceExplorerSite(SequenceExplorerSiteHandle* handle) {
        nint value = (nint)new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)value;
        return (Quanelin.ArchiveSequenceExplorer.ISequenceExplorerSite)gcHandle.Target;
    }
}
