internal partial class Module1
{
    /// <summary>
    /// Makes the narrow string behind str able to hold at least nLength characters. Its header sits
    /// 16 bytes before the character pointer, with the data length at +4, the allocated length at
    /// +8 and the reference count at +12. The target is never below the current data length, so the
    /// content is kept. An unshared buffer is reallocated only when the allocation is too small.
    /// </summary>
    internal unsafe static void ReserveStringLength(NativeLists.ControlPanelPosition* str, int nLength)
    {
        int newAlloc;
        NativeLists.CStringData* data = (NativeLists.CStringData*)(*(int*)str - 16);
        int allocLength;
        int dataLength = *(int*)((nint)data + 4);
        int length;
        // The larger of the current data length and the request becomes the target. With a data
        // length of 30 and nLength 10, the target is 30.
        if (dataLength <= nLength)
        {
            length = nLength;
        }
        else
        {
            length = dataLength;
        }
        nLength = length;
        // A buffer shared with other strings (reference count above 1) cannot grow in place. It is
        // handed to ForkNarrowStringBuffer, which leaves this string with its own buffer.
        if ((byte)((*(int*)((nint)data + 12) > 1) ? 1 : 0) != 0)
        {
            ForkNarrowStringBuffer(str, nLength);
        }
        else
        {
            allocLength = *(int*)((nint)data + 8);
            if (allocLength < nLength)
            {
                // Growth is geometric, not exact, so that repeated small extensions do not
                // reallocate each time.
                newAlloc = allocLength;
                // Above 1073741824 characters the buffer grows by a fixed 1048576 rather than by
                // half, which keeps the step from overflowing int. Below that it grows to 1.5
                // times its size.
                if (newAlloc > 1073741824)
                {
                    newAlloc += 1048576;
                }
                else
                {
                    newAlloc = newAlloc / 2 + newAlloc;
                }
                int requested;
                // The larger of the grown size and the target is used. With an allocation of 100,
                // a request for 120 gives 150, and a request for 200 gives 200.
                if (newAlloc >= nLength)
                {
                    requested = newAlloc;
                }
                else
                {
                    requested = nLength;
                }
                newAlloc = requested;
                ReallocateNarrowStringBuffer(str, newAlloc);
            }
        }
    }

    /// <summary>
    /// Returns a writable character pointer for at least nLength characters. It reallocates or
    /// unshares the buffer first when needed, and rejects negative lengths with E_INVALIDARG.
    /// </summary>
    internal unsafe static sbyte* PrepareStringBuffer(NativeLists.ControlPanelPosition* str, int nLength)
    {
        if (nLength < 0)
        {
            ThrowHResult(E_INVALIDARG);
        }
        NativeLists.CStringData* data = (NativeLists.CStringData*)(*(int*)str - 16);
        // Two checks in one test. (1 - refcount) is negative when the buffer is shared, and
        // (allocated - nLength) is negative when it is too small. OR-ing them gives a negative
        // value if either holds. With refcount 1, an allocation of 10 and nLength 20, the result
        // is 0 | -10, so ReserveStringLength runs.
        if (((1 - *(int*)((nint)data + 12)) | (*(int*)((nint)data + 8) - nLength)) < 0)
        {
            ReserveStringLength(str, nLength);
        }
        // The pointer is read again after the reserve, because reallocation or unsharing may have
        // changed it.
        return (sbyte*)(*(int*)str);
    }

    /// <summary>
    /// Sets the variant to a BSTR copy of lpszSrc. The type word at +0 uses the VARIANT codes: 8 is
    /// VT_BSTR and 10 is VT_ERROR. The value sits at +8.
    /// </summary>
    internal unsafe static NativeLists.CComVariant* SetVariantString(NativeLists.CComVariant* variant, char* lpszSrc)
    {
        // When the variant is already a BSTR holding this same pointer, nothing is done. This
        // avoids clearing, and so freeing, the string it is about to copy.
        if ((int)(*(short*)variant) != 8 || *(int*)((nint)variant + 8) != (int)lpszSrc)
        {
            char* allocated;
            // The previous contents are released before the overwrite. A failure is raised before
            // the variant is touched.
            int hr = VariantClear((tagVARIANT*)variant);
            if (hr < 0)
            {
                ThrowHResult(hr);
            }
            *(short*)variant = 8;
            allocated = SysAllocString(lpszSrc);
            *(int*)((nint)variant + 8) = (int)allocated;
            // A null result from SysAllocString counts as failure only when the source was
            // non-null, since a null source yields a null BSTR. On failure the variant is left as
            // VT_ERROR carrying E_OUTOFMEMORY, so it does not hold a BSTR type with a null value
            // before the throw.
            if (allocated == null && lpszSrc != null)
            {
                *(short*)variant = 10;
                *(int*)((nint)variant + 8) = E_OUTOFMEMORY;
                ThrowHResult(E_OUTOFMEMORY);
            }
        }
        return variant;
    }

    /// <summary>
    /// Deep-copies pSrc into the variant through VariantCopy. On failure the variant is set to
    /// VT_ERROR with the failing HRESULT before that HRESULT is raised.
    /// </summary>
    internal unsafe static void CopyVariant(NativeLists.CComVariant* variant, tagVARIANT* pSrc)
    {
        int hr = VariantCopy((tagVARIANT*)variant, pSrc);
        if (hr < 0)
        {
            *(short*)variant = 10;
            *(int*)((nint)variant + 8) = hr;
            ThrowHResult(hr);
        }
    }

    /// <summary>
    /// The HRESULT from VariantClear is discarded, so a clear failure goes unreported here.
    /// </summary>
    internal unsafe static void ClearVariant(NativeLists.CComVariant* variant)
    {
        VariantClear((tagVARIANT*)variant);
    }

    /// <summary>
    /// Moves the variant's contents into pDest. pDest is cleared first, then the 16 raw bytes are
    /// copied across and the source's type is set to VT_EMPTY (0). Ownership of any BSTR or
    /// interface passes to pDest without a second copy.
    /// </summary>
    internal unsafe static int AssignVariant(NativeLists.CComVariant* variant, tagVARIANT* pDest)
    {
        // A null destination returns this fixed error code at once. Neither variant is changed.
        if (pDest == null)
        {
            return -2147467261;
        }
        // If clearing pDest fails, its HRESULT is returned and nothing is moved.
        int hr = VariantClear(pDest);
        if (hr >= 0)
        {
            // SafeMemoryCopy returns errno-style codes. 12 maps to E_OUTOFMEMORY, 22 and 34 map to
            // E_INVALIDARG, and 0 and 80 count as success.
            int copyResult = SafeMemoryCopy((void*)pDest, 16u, (void*)variant, 16u);
            if (copyResult == 12)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            if (copyResult == 12 || copyResult == 22 || copyResult == 34)
            {
                ThrowHResult(E_INVALIDARG);
            }
            if (copyResult == 0 || copyResult == 12 || copyResult == 22 || copyResult == 34 || copyResult == 80)
            {
                *(short*)variant = 0;
                hr = 0;
            }
            else
            {
                ThrowHResult(E_FAIL);
            }
        }
        return hr;
    }

    /// <summary>
    /// A bounds-checked memmove. A zero source size succeeds at once, even with null pointers. A
    /// null pointer gives errno 22 (EINVAL), and a destination smaller than the source gives 34
    /// (ERANGE). Each failure also calls the invalid-parameter handler.
    /// </summary>
    internal unsafe static int SafeMemoryCopy(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {
        if (_SourceSize == 0)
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
        // memmove is used, so overlapping ranges are handled.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    /// <summary>
    /// Turns a native array of control panel item values into a managed ControlPanelUpdateArgs and
    /// passes it to the managed handler. Values holds the element pointer at +0 and the count at
    /// +4. Each element is 56 bytes.
    /// </summary>
    internal unsafe static void RaiseControlPanelUpdate(Quanelin.CControlPanelEventHandler* handler, int hr, NativeLists.ValueArray* Values)
    {
        uint index;
        int offset;
        Quanelin.ControlPanelUpdateArgs controlPanelUpdateArgs = new Quanelin.ControlPanelUpdateArgs();
        // The native hr is stored as the ServerErrorCode without translation.
        controlPanelUpdateArgs.ErrorCode = (CentralServer.ServerErrorCode)hr;
        index = 0u;
        Quanelin.DomainResources.ControlPanelItemValue item;
        ClientSessions.CControlPanelItemValue* itemValue;
        // The count is read once for the loop bound. The bounds check inside the loop reads it
        // again on each pass.
        uint count = (uint)(*(int*)((nint)Values + 4));
        offset = 0;
        while (index != count)
        {
            if (index >= (uint)(*(int*)((nint)Values + 4)))
            {
                ThrowHResult(E_INVALIDARG);
                break;
            }
            // offset steps by the 56-byte element size. With index 2, the element starts 112 bytes
            // past the array pointer.
            itemValue = (ClientSessions.CControlPanelItemValue*)(offset + *(int*)Values);
            item = new Quanelin.DomainResources.ControlPanelItemValue();
            item.Init(itemValue);
            controlPanelUpdateArgs.Values.Add(item);
            index++;
            offset += 56;
        }
        // The handler's managed target is reached through the GCHandle stored at +12 of the native
        // handler object.
        GetEventHandlerTarget((EventHandlerHandle*)((nint)handler + 12)).OnUpdateReceived(controlPanelUpdateArgs);
    }

    /// <summary>
    /// Reads the managed handler out of the GCHandle whose value is stored as a 32-bit word in
    /// handle. The handle must have been allocated by AllocEventHandlerHandle and not yet freed.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Quanelin.IControlPanelEventHandler GetEventHandlerTarget(EventHandlerHandle* handle)
    {
        nint ptr = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (Quanelin.IControlPanelEventHandler)gCHandle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static EventHandlerHandle* SetEventHandlerTarget(EventHandlerHandle* handle, Quanelin.IControlPanelEventHandler t)
    {
        // Stores t in the existing GCHandle. No new handle is allocated, so the slot keeps its
        // identity.
        nint ptr = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Target = (object)t;
        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void FreeEventHandlerHandle(EventHandlerHandle* handle)
    {
        // Frees the GCHandle, then zeroes the stored word. The handle must be allocated again
        // before Get or Set is used.
        nint ptr = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static EventHandlerHandle* AllocEventHandlerHandle(EventHandlerHandle* handle)
    {
        // Allocates a GCHandle with a null target. SetEventHandlerTarget fills it in later.
        // Storing only 32 bits assumes a 32-bit handle value.
        System.IntPtr ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = (int)ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// A ListPayload has the same layout as a StringNodeList (InitBatNode sets it up as one), so
    /// emptying it uses the string list routine.
    /// </summary>
    internal unsafe static void ResetListPayload(NativeLists.ListPayload* payload)
    {
        RemoveAllStringNodes((NativeLists.StringNodeList*)payload);
    }

    /// <summary>
    /// Frees the block's data pointer at +0 when it is non-zero. The pointer field itself is not
    /// cleared.
    /// </summary>
    internal unsafe static void FreeArrayBlock(NativeLists.ArrayBlock* block)
    {
        uint data = (uint)(*(int*)block);
        if (data != 0u)
        {
            free((void*)data);
        }
    }

    internal unsafe static void FreeArrayBlock2(NativeLists.ArrayBlock2* block)
    {
        uint data = (uint)(*(int*)block);
        if (data != 0u)
        {
            free((void*)data);
        }
    }

    /// <summary>
    /// Returns the payload of the node that the position at +4 refers to. The payload starts 8
    /// bytes into the node, after its link words. A null position raises E_FAIL.
    /// </summary>
    internal unsafe static NativeLists.ListPayload* GetPositionPayload(NativeLists.PositionNode* position)
    {
        __POSITION* ptr = (__POSITION*)(*(int*)((nint)position + 4));
        if (ptr == null)
        {
            ThrowHResult(E_FAIL);
        }
        return (NativeLists.ListPayload*)((nint)ptr + 8);
    }

    internal unsafe static NativeLists.ElementHandle* GetPositionValue(NativeLists.PositionNodeOld* position)
    {
        __POSITION* ptr = (__POSITION*)(*(int*)((nint)position + 4));
        if (ptr == null)
        {
            ThrowHResult(E_FAIL);
        }
        return (NativeLists.ElementHandle*)((nint)ptr + 8);
    }

    internal unsafe static void ReleaseGenericStringQuery(CentralServer.Queries.CGenericStringQuery* query)
    {
        RemoveAllStringListNodes((NativeLists.StringQueryNodeList*)query);
    }

    /// <summary>
    /// Sets a string node list to empty. The count at +8, the block chain at +12 and the free list
    /// at +16 start at zero, and +20 holds how many nodes each new block provides.
    /// </summary>
    internal unsafe static NativeLists.StringNodeList* InitNodeList(NativeLists.StringNodeList* list, uint nBlockSize)
    {
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
        *(int*)((nint)list + 16) = 0;
        *(int*)((nint)list + 20) = (int)nBlockSize;
        return list;
    }

    /// <summary>
    /// Despite the list argument, this reads only pos. It returns the value at +8 of the node pos
    /// names and advances pos to that node's first word, the next link. A null position raises
    /// E_FAIL.
    /// </summary>
    internal unsafe static NativeLists.ElementHandle* RemoveHeadNode(NativeLists.StringNodeList* list, __POSITION** pos)
    {
        NativeLists.StringNodeList.CNode* ptr = (NativeLists.StringNodeList.CNode*)(*(int*)pos);
        if (ptr == (NativeLists.StringNodeList.CNode*)0)
        {
            ThrowHResult(E_FAIL);
        }
        // The position is read again after the check. The advance writes the next link back
        // through pos, so repeated calls walk the list.
        ptr = (NativeLists.StringNodeList.CNode*)(*(int*)pos);
        *(int*)pos = *(int*)ptr;
        return (NativeLists.ElementHandle*)((nint)ptr + 8);
    }

    /// <summary>
    /// The value sits 8 bytes into the node. The list argument is not used.
    /// </summary>
    internal unsafe static NativeLists.ElementHandle* GetNodeValue(NativeLists.StringNodeList* list, __POSITION* pos)
    {
        if (pos == null)
        {
            ThrowHResult(E_FAIL);
        }
        return (NativeLists.ElementHandle*)((nint)pos + 8);
    }

    internal unsafe static void DisposeNodeList(NativeLists.StringNodeList* list)
    {
        RemoveAllStringNodes(list);
    }

    /// <summary>
    /// Same empty-state setup as InitNodeList, for the list whose nodes carry a nested string list
    /// as payload.
    /// </summary>
    internal unsafe static NativeLists.StringQueryNodeList* InitStringQueryNodeList(NativeLists.StringQueryNodeList* list, uint nBlockSize)
    {
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
        *(int*)((nint)list + 16) = 0;
        *(int*)((nint)list + 20) = (int)nBlockSize;
        return list;
    }

    /// <summary>
    /// Same walk as RemoveHeadNode for the nested-list node type. It returns the payload and
    /// advances pos to the next node.
    /// </summary>
    internal unsafe static NativeLists.ListPayload* RemoveHeadStringQueryNode(NativeLists.StringQueryNodeList* list, __POSITION** pos)
    {
        NativeLists.StringQueryNodeList.CNode* ptr = (NativeLists.StringQueryNodeList.CNode*)(*(int*)pos);
        if (ptr == (NativeLists.StringQueryNodeList.CNode*)0)
        {
            ThrowHResult(E_FAIL);
        }
        ptr = (NativeLists.StringQueryNodeList.CNode*)(*(int*)pos);
        *(int*)pos = *(int*)ptr;
        return (NativeLists.ListPayload*)((nint)ptr + 8);
    }

    internal unsafe static NativeLists.ListPayload* GetStringQueryNodePayload(NativeLists.StringQueryNodeList* list, __POSITION* pos)
    {
        if (pos == null)
        {
            ThrowHResult(E_FAIL);
        }
        return (NativeLists.ListPayload*)((nint)pos + 8);
    }

    /// <summary>
    /// Ensures room for nNewSize pointer-sized (4-byte) entries. The buffer keeps its data at +0,
    /// size at +4, capacity at +8 and grow-by at +12. It returns false only when allocation fails.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool GrowStringArrayBuffer(NativeLists.StringArrayBuffer* buffer, uint nNewSize)
    {
        uint capacity = (uint)(*(int*)((nint)buffer + 8));
        if (nNewSize > capacity)
        {
            // First allocation: the larger of grow-by and nNewSize, zero-filled. On failure the
            // data pointer is left null and the capacity is unchanged.
            if (*(int*)buffer == 0)
            {
                uint growBy = (uint)(*(int*)((nint)buffer + 12));
                uint size;
                if (growBy <= nNewSize)
                {
                    size = nNewSize;
                }
                else
                {
                    size = growBy;
                }
                uint allocSize = size;
                void* ptr = calloc(allocSize, 4u);
                *(int*)buffer = (int)ptr;
                if (ptr == null)
                {
                    return false;
                }
                *(int*)((nint)buffer + 8) = (int)allocSize;
            }
            else
            {
                uint growBy = (uint)(*(int*)((nint)buffer + 12));
                // A grow-by of zero means automatic growth: the larger of half the capacity and
                // the shortfall. With capacity 10 and nNewSize 12, half is 5 and the shortfall is
                // 2, so growth is 5. The new capacity is max(12, 15) = 15.
                if (growBy == 0)
                {
                    growBy = capacity >> 1;
                    uint missing = nNewSize - capacity;
                    uint larger;
                    if (missing <= growBy)
                    {
                        larger = growBy;
                    }
                    else
                    {
                        larger = missing;
                    }
                    growBy = larger;
                }
                uint grown = growBy + capacity;
                uint target;
                if (nNewSize >= grown)
                {
                    target = nNewSize;
                }
                else
                {
                    target = grown;
                }
                uint newCapacity = target;
                char** ptr = (char**)calloc(newCapacity, 4u);
                // If the new block cannot be allocated, false is returned and the old buffer and
                // its capacity are kept.
                if (ptr == null)
                {
                    return false;
                }
                // Only the size live entries are moved, not the whole old capacity. The old block
                // is freed only after the move.
                MovePointerElements(ptr, (char**)(*(int*)buffer), (uint)(*(int*)((nint)buffer + 4)));
                free((void*)(*(int*)buffer));
                *(int*)buffer = (int)ptr;
                *(int*)((nint)buffer + 8) = (int)newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns a node to its list. It releases the node's string (whose header is 16 bytes before
    /// the stored pointer), pushes the node onto the free list at +16 and decrements the count at
    /// +8.
    /// </summary>
    internal unsafe static void ReturnNodeToList(NativeLists.StringNodeList* list, NativeLists.StringNodeList.CNode* pNode)
    {
        NativeLists.ElementHandle* ptr = (NativeLists.ElementHandle*)((nint)pNode + 8);
        ReleaseStringData(*(int*)ptr - 16);
        *(int*)pNode = *(int*)((nint)list + 16);
        *(int*)((nint)list + 16) = (int)pNode;
        *(int*)((nint)list + 8) = *(int*)((nint)list + 8) + -1;
        // When the last live node is returned, RemoveAllStringNodes is called for the whole list.
        if (*(int*)((nint)list + 8) == 0)
        {
            RemoveAllStringNodes(list);
        }
    }

    /// <summary>
    /// Same return path for a node whose payload is a nested string list. That inner list is
    /// emptied before the node is recycled.
    /// </summary>
    internal unsafe static void ReturnBatNodeToList(NativeLists.StringQueryNodeList* list, NativeLists.StringQueryNodeList.CNode* pNode)
    {
        NativeLists.ListPayload* ptr = (NativeLists.ListPayload*)((nint)pNode + 8);
        RemoveAllStringNodes((NativeLists.StringNodeList*)ptr);
        *(int*)pNode = *(int*)((nint)list + 16);
        *(int*)((nint)list + 16) = (int)pNode;
        *(int*)((nint)list + 8) = *(int*)((nint)list + 8) + -1;
        if (*(int*)((nint)list + 8) == 0)
        {
            RemoveAllStringListNodes(list);
        }
    }

    /// <summary>
    /// Same growth policy as GrowStringArrayBuffer, for 8-byte ValuePair elements.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool GrowStructArrayBuffer(NativeLists.StructArrayBuffer* buffer, uint nNewSize)
    {
        uint capacity = (uint)(*(int*)((nint)buffer + 8));
        if (nNewSize > capacity)
        {
            if (*(int*)buffer == 0)
            {
                uint growBy = (uint)(*(int*)((nint)buffer + 12));
                uint size;
                if (growBy <= nNewSize)
                {
                    size = nNewSize;
                }
                else
                {
                    size = growBy;
                }
                uint allocSize = size;
                void* ptr = calloc(allocSize, 8u);
                *(int*)buffer = (int)ptr;
                if (ptr == null)
                {
                    return false;
                }
                *(int*)((nint)buffer + 8) = (int)allocSize;
            }
            else
            {
                uint growBy = (uint)(*(int*)((nint)buffer + 12));
                if (growBy == 0)
                {
                    growBy = capacity >> 1;
                    uint missing = nNewSize - capacity;
                    uint larger;
                    if (missing <= growBy)
                    {
                        larger = growBy;
                    }
                    else
                    {
                        larger = missing;
                    }
                    growBy = larger;
                }
                uint grown = growBy + capacity;
                uint target;
                if (nNewSize >= grown)
                {
                    target = nNewSize;
                }
                else
                {
                    target = grown;
                }
                uint newCapacity = target;
                std.ValuePair* ptr = (std.ValuePair*)calloc(newCapacity, 8u);
                if (ptr == null)
                {
                    return false;
                }
                MoveStructElements(ptr, (std.ValuePair*)(*(int*)buffer), (uint)(*(int*)((nint)buffer + 4)));
                free((void*)(*(int*)buffer));
                *(int*)buffer = (int)ptr;
                *(int*)((nint)buffer + 8) = (int)newCapacity;
            }
        }
        return true;
    }

    /// <summary>
    /// Moves nElements 8-byte pairs with the checked move. Code 80 and 0 count as success. Codes
    /// 12, 22 and 34 map to E_OUTOFMEMORY or E_INVALIDARG, and anything else to E_FAIL.
    /// </summary>
    internal unsafe static void MoveStructElements(std.ValuePair* pDest, std.ValuePair* pSrc, uint nElements)
    {
        // The byte count is a 32-bit product, so nElements above 536870911 would wrap.
        uint byteCount = nElements * 8u;
        int copyResult = CheckedMemoryMove((void*)pDest, byteCount, (void*)pSrc, byteCount);
        if (copyResult != 0 && copyResult != 80)
        {
            if (copyResult == 12)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            if (copyResult == 12 || copyResult == 22 || copyResult == 34)
            {
                ThrowHResult(E_INVALIDARG);
            }
            ThrowHResult(E_FAIL);
        }
    }

    /// <summary>
    /// Sets the nested list payload at node+8 to the empty state, with block size 10. The node's
    /// link word is left alone.
    /// </summary>
    internal unsafe static NativeLists.StringQueryNodeList.CNode* InitBatNode(NativeLists.StringQueryNodeList.CNode* node)
    {
        NativeLists.ListPayload* ptr = (NativeLists.ListPayload*)((nint)node + 8);
        *(int*)ptr = 0;
        *(int*)((nint)ptr + 4) = 0;
        *(int*)((nint)ptr + 8) = 0;
        *(int*)((nint)ptr + 12) = 0;
        *(int*)((nint)ptr + 16) = 0;
        *(int*)((nint)ptr + 20) = 10;
        return node;
    }

    /// <summary>
    /// Pointer-element version of MoveStructElements, 4 bytes per element, with the same error
    /// mapping.
    /// </summary>
    internal unsafe static void MovePointerElements(char** pDest, char** pSrc, uint nElements)
    {
        uint byteCount = nElements * 4u;
        int copyResult = CheckedMemoryMove((void*)pDest, byteCount, (void*)pSrc, byteCount);
        if (copyResult != 0 && copyResult != 80)
        {
            if (copyResult == 12)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            if (copyResult == 12 || copyResult == 22 || copyResult == 34)
            {
                ThrowHResult(E_INVALIDARG);
            }
            ThrowHResult(E_FAIL);
        }
    }

    /// <summary>
    /// Refills the free list at +16 only when it is empty. New nodes come from one block of
    /// blocksize nodes.
    /// </summary>
    internal unsafe static void AllocNodeBlock(NativeLists.StringNodeList* list)
    {
        if (*(int*)((nint)list + 16) == 0)
        {
            // AllocPlex adds a block of blocksize 12-byte nodes to the chain at +12.
            NativeLists.CAtlPlex* ptr = AllocPlex((NativeLists.CAtlPlex**)((nint)list + 12), (uint)(*(int*)((nint)list + 20)), 12u);
            if (ptr == null)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            uint blockSize = (uint)(*(int*)((nint)list + 20));
            // Nodes begin 8 bytes into the block. The last of n nodes is at block + 8 + (n-1)*12 =
            // block + 12n - 4. With n = 10, that is +116.
            NativeLists.StringNodeList.CNode* node = (NativeLists.StringNodeList.CNode*)((nint)ptr + (int)(blockSize * 12) - 4);
            int remaining = (int)blockSize - 1;
            if (remaining >= 0)
            {
                // Walking backward and pushing each node leaves the free list starting at the
                // lowest-address node. With a block size of zero the loop body never runs.
                do
                {
                    *(int*)node = *(int*)((nint)list + 16);
                    *(int*)((nint)list + 16) = (int)node;
                    node = (NativeLists.StringNodeList.CNode*)((nint)node - 12);
                    remaining--;
                }
                while (remaining >= 0);
            }
        }
    }

    /// <summary>
    /// Same refill for 32-byte nodes with a nested list payload. The last node is at block + 32n -
    /// 24, so the first is again at +8.
    /// </summary>
    internal unsafe static void AllocBatNodeBlock(NativeLists.StringQueryNodeList* list)
    {
        if (*(int*)((nint)list + 16) == 0)
        {
            NativeLists.CAtlPlex* ptr = AllocPlex((NativeLists.CAtlPlex**)((nint)list + 12), (uint)(*(int*)((nint)list + 20)), 32u);
            if (ptr == null)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            uint blockSize = (uint)(*(int*)((nint)list + 20));
            NativeLists.StringQueryNodeList.CNode* node = (NativeLists.StringQueryNodeList.CNode*)((nint)ptr + (int)(blockSize * 32) - 24);
            int remaining = (int)blockSize - 1;
            if (remaining >= 0)
            {
                do
                {
                    *(int*)node = *(int*)((nint)list + 16);
                    *(int*)((nint)list + 16) = (int)node;
                    node = (NativeLists.StringQueryNodeList.CNode*)((nint)node - 32);
                    remaining--;
                }
                while (remaining >= 0);
            }
        }
    }

    /// <summary>
    /// The HRESULT is the exception's first word.
    /// </summary>
    internal unsafe static int GetExceptionHResult(NativeLists.CAtlException* exception)
    {
        return *(int*)exception;
    }

    /// <summary>
    /// Narrows an unsigned count to int. Any value above int.MaxValue raises the fixed error code
    /// instead of wrapping to a negative number.
    /// </summary>
    internal static int ToInt32Checked(uint nValue)
    {
        if (nValue > 2147483647u)
        {
            ThrowHResult(-2147024362);
        }
        return (int)nValue;
    }

    /// <summary>
    /// Removes trailing whitespace in place and returns the same string reference. iswspace decides
    /// what counts as whitespace.
    /// </summary>
    internal unsafe static NativeLists.ElementHandle* TrimTrailingSpaces(NativeLists.ElementHandle* str)
    {
        char* ptr = (char*)(*(int*)str);
        char* trailStart = null;
        ushort current = *(ushort*)ptr;
        if (current != 0)
        {
            do
            {
                char c = (char)current;
                if (iswspace(c) != 0)
                {
                    // trailStart marks where the current whitespace run began. Any non-space
                    // resets it, so only a run reaching the terminator survives. For "ab  " it
                    // ends at index 2. For an all-space string it ends at 0, which truncates to
                    // empty.
                    if (trailStart == null)
                    {
                        trailStart = ptr;
                    }
                }
                else
                {
                    trailStart = null;
                }
                ptr = (char*)((nint)ptr + 2);
                current = *(ushort*)ptr;
            }
            while (current != 0);
            if (trailStart != null)
            {
                // The byte difference is halved to give a length in UTF-16 characters.
                TruncateString((NativeLists.StringRef*)str, (int)((nint)trailStart - *(int*)str >> 1));
            }
        }
        return str;
    }

    /// <summary>
    /// Same checks and codes as SafeMemoryCopy. The move helpers call this one.
    /// </summary>
    internal unsafe static int CheckedMemoryMove(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {
        if (_SourceSize == 0)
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
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    /// <summary>
    /// The string at +4 is released through its header, 16 bytes before its character pointer.
    /// </summary>
    internal unsafe static void FreeControlPriorityDetails(DVRInfrastructure.CControlPriorityBlockedDetails* details)
    {
        NativeLists.ElementHandle* ptr = (NativeLists.ElementHandle*)((nint)details + 4);
        ReleaseStringData(*(int*)ptr - 16);
    }

    /// <summary>
    /// Frees the buffer at +8 when it is non-zero. The field is not cleared.
    /// </summary>
    internal unsafe static void FreeMotionMask(Analytics.CMotionMask* mask)
    {
        uint gridData = (uint)(*(int*)((nint)mask + 8));
        if (gridData != 0u)
        {
            free((void*)gridData);
        }
    }

    /// <summary>
    /// Only the member at +60 is torn down here.
    /// </summary>
    internal unsafe static void ReleaseExportViewPort(Srv.Export.CViewPort* viewPort)
    {
        DestroyMotionBluringConfiguration((ArchiveExporter.CMotionBluringConfiguration*)((nint)viewPort + 60));
    }

    /// <summary>
    /// Copies one archive track field by field, scalars as words and strings through
    /// AssignStringRef.
    /// </summary>
    internal unsafe static Srv.CArchiveTrack* CopyArchiveTrack(Srv.CArchiveTrack* track, Srv.CArchiveTrack* source)
    {
        *(int*)track = *(int*)source;
        // String members at +4, +12 and +24 are assigned through AssignStringRef rather than copied as raw
        // words, so their buffers are managed correctly.
        AssignStringRef((NativeLists.StringRef*)((nint)track + 4), (NativeLists.StringRef*)((nint)source + 4));
        *(int*)((nint)track + 8) = *(int*)((nint)source + 8);
        AssignStringRef((NativeLists.StringRef*)((nint)track + 12), (NativeLists.StringRef*)((nint)source + 12));
        *(int*)((nint)track + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)track + 20) = *(int*)((nint)source + 20);
        AssignStringRef((NativeLists.StringRef*)((nint)track + 24), (NativeLists.StringRef*)((nint)source + 24));
        TrackReference* ptr = (TrackReference*)((nint)source + 28);
        TrackReference* ptr2 = (TrackReference*)((nint)track + 28);
        // The reference at +28 is written only when source and track differ, which skips
        // self-assignment.
        if ((nint)ptr2 != (nint)ptr)
        {
            *(int*)ptr2 = *(int*)ptr;
        }
        *(byte*)((nint)track + 32) = *(byte*)((nint)source + 32);
        *(double*)((nint)track + 40) = *(double*)((nint)source + 40);
        return track;
    }

    /// <summary>
    /// Same GCHandle pattern as the event handler helpers, holding the archive sample sink.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Quanelin.IArchiveSampleProviderSink GetSampleSinkTarget(SampleSinkHandle* handle)
    {
        nint ptr = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (Quanelin.IArchiveSampleProviderSink)gCHandle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static SampleSinkHandle* SetSampleSinkTarget(SampleSinkHandle* handle, Quanelin.IArchiveSampleProviderSink t)
    {
        // Replaces the target in place. The handle must come from AllocSampleSinkHandle.
        nint ptr = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Target = (object)t;
        return handle;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeSampleSinkHandle(SampleSinkHandle* handle)
    {
        // The word is zeroed after Free, so a freed handle is not used as though it were live.
        nint ptr = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// The count at +4 elements of 200 bytes are destructed before their memory is freed.
    /// </summary>
    internal unsafe static void FreeArchiveBlock(NativeLists.ArrayBlock3* block)
    {
        uint data = (uint)(*(int*)block);
        if (data != 0u)
        {
            DestructViewPorts((Srv.Export.CArchiveTrackViewPort*)data, (uint)(*(int*)((nint)block + 4)));
            free((void*)(*(int*)block));
        }
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static SampleSinkHandle* AllocSampleSinkHandle(SampleSinkHandle* handle)
    {
        // Allocated with a null target. SetSampleSinkTarget supplies the sink.
        System.IntPtr ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)handle = (int)ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Appends every view port of aSrc to array and returns the index of the first appended one.
    /// With 3 existing and 2 source elements, the size becomes 5, destinations 3 and 4 receive
    /// sources 0 and 1, and 3 is returned.
    /// </summary>
    internal unsafe static uint CopyArchiveTrackViewPorts(NativeLists.ElementArrayBase* array, NativeLists.ElementArrayBase* aSrc)
    {
        uint size = (uint)(*(int*)((nint)array + 4));
        uint oldCount = size;
        // The new size is computed by CheckedAdd from the two counts. A failure to resize raises an error
        // before anything is copied.
        if (!TrySetArraySize(array, CheckedAdd(size, (uint)(*(int*)((nint)aSrc + 4))), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        uint count = (uint)(*(int*)((nint)aSrc + 4));
        // offset is the constant byte distance from destination element oldCount+i to source
        // element i. One advancing pointer therefore reaches both at every step.
        int offset = (int)((byte*)(*(int*)aSrc) - (oldCount * 200 + (byte*)(*(int*)array)));
        Srv.Export.CArchiveTrackViewPort* ptr = (Srv.Export.CArchiveTrackViewPort*)(oldCount * 200 + (byte*)(*(int*)array));

        // With an empty source nothing is copied and the old count is still returned.
        if (0u < count)
        {
            do
            {
                CopyArchiveTrackViewPort(ptr, (Srv.Export.CArchiveTrackViewPort*)(offset + (byte*)ptr));
                ptr = (Srv.Export.CArchiveTrackViewPort*)((byte*)ptr + 200);
            }
            while (--count > 0u);
        }
        return oldCount;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool GrowArchiveTrackViewPorts(NativeLists.ElementArrayBase* array, uint nNewSize)
    {
        uint capacity = (uint)(*(int*)((nint)array + 8));
        if (nNewSize > capacity)
        {
            if (*(int*)array == 0)
            {
                uint growBy = (uint)(*(int*)((nint)array + 12));
                uint size;
                if (growBy <= nNewSize)
                {
                    size = nNewSize;
                }
                else
                {
                    size = growBy;
                }
                uint allocSize = size;
                void* ptr = calloc(allocSize, 200u);
                *(int*)array = (int)ptr;
                if (ptr == null)
                {
                    return false;
                }
                *(int*)((nint)array + 8) = (int)allocSize;
            }
            else
            {
                uint growBy = (uint)(*(int*)((nint)array + 12));
                if (growBy == 0)
                {
                    growBy = capacity >> 1;
                    uint missing = nNewSize - capacity;
                    uint larger;
                    if (missing <= growBy)
                    {
                        larger = growBy;
                    }
                    else
                    {
                        larger = missing;
                    }
                    growBy = larger;
                }
                uint grown = growBy + capacity;
                uint target;
                if (nNewSize >= grown)
                {
                    target = nNewSize;
                }
                else
                {
                    target = grown;
                }
                uint newCapacity = target;
                Srv.Export.CArchiveTrackViewPort* ptr = (Srv.Export.CArchiveTrackViewPort*)calloc(newCapacity, 200u);
                if (ptr == null)
                {
                    return false;
                }
                // The size existing elements are copied into the new block through the
                // three-argument CopyArchiveTrackViewPorts before the old block is freed.
                CopyArchiveTrackViewPorts(ptr, (Srv.Export.CArchiveTrackViewPort*)(*(int*)array), (uint)(*(int*)((nint)array + 4)));
                free((void*)(*(int*)array));
                *(int*)array = (int)ptr;
                *(int*)((nint)array + 8) = (int)newCapacity;
            }
        }
        return true;
    }
}
