using System;
using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;

/// <summary>
/// Assignment, appending, construction and destruction of the native records and arrays whose
/// members the copy functions and wrappers around them show.
/// </summary>
internal partial class Module1
{
    [DllImport("kernel32.dll")]
    private static extern unsafe void* LoadResource(HINSTANCE__* module, HRSRC__* resource);

    [DllImport("kernel32.dll")]
    private static extern unsafe void* LockResource(void* resourceData);

    [DllImport("kernel32.dll")]
    private static extern unsafe uint SizeofResource(HINSTANCE__* module, HRSRC__* resource);

    [DllImport("oleaut32.dll")]
    private static extern unsafe int SafeArrayDestroy(void* psa);

    /// <summary>
    /// Appends the 8-byte pairs of source (plain values) and returns the index of the first one.
    /// </summary>
    internal static unsafe uint AppendPairList(PairList* target, PairList* source)
    {
        uint start = *(uint*)((byte*)target + 4);
        if (!ResizePairList(target, CheckedAdd(start, *(uint*)((byte*)source + 4)), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        uint count = *(uint*)((byte*)source + 4);
        int* from = *(int**)source;
        int* to = (int*)(*(byte**)target + start * 8u);
        for (uint i = 0u; i < count * 2u; i++)
        {
            to[i] = from[i];
        }
        return start;
    }

    /// <summary>
    /// Appends the indicator states of source: each is a title text and an ARGB colour (8 bytes).
    /// </summary>
    internal static unsafe uint AppendChannelBuffer(ChannelBuffer* target, ChannelBuffer* source)
    {
        uint start = *(uint*)((byte*)target + 4);
        if (!ResizeIndicatorStateList(target, CheckedAdd(start, *(uint*)((byte*)source + 4)), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        uint count = *(uint*)((byte*)source + 4);
        byte* from = *(byte**)source;
        byte* to = *(byte**)target + start * 8u;
        for (uint remaining = count; remaining > 0u; remaining--)
        {
            AssignStringRef((StringRef*)to, (StringRef*)from);
            *(int*)(to + 4) = *(int*)(from + 4);
            from += 8;
            to += 8;
        }
        return start;
    }

    internal static unsafe uint AppendDigitalOutputItems(DigitalOutputItems* target, DigitalOutputItems* source)
    {
        uint start = *(uint*)((byte*)target + 4);
        if (!SetDigitalOutputCount(target, CheckedAdd(start, *(uint*)((byte*)source + 4)), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        uint count = *(uint*)((byte*)source + 4);
        byte* from = *(byte**)source;
        byte* to = *(byte**)target + start * DigitalOutputSize;
        for (uint remaining = count; remaining > 0u; remaining--)
        {
            AssignDeviceOutput((CDeviceDigitalOutputData*)to, (CDeviceDigitalOutputData*)from);
            from += DigitalOutputSize;
            to += DigitalOutputSize;
        }
        return start;
    }

    /// <summary>
    /// Appends one flag to the byte array and returns its index; a failed growth throws
    /// E_OUTOFMEMORY and leaves the array as it was.
    /// </summary>
    internal static unsafe uint AppendFlag(ByteArray* array, bool value)
    {
        uint index = *(uint*)((byte*)array + 4);
        if (index >= *(uint*)((byte*)array + 8) && !GrowByteBuffer(array, index + 1u))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        *(bool*)(*(byte**)array + index) = value;
        *(uint*)((byte*)array + 4) = index + 1u;
        return index;
    }

    /// <summary>
    /// Appends copies of the texts of source and returns the index of the first one.
    /// </summary>
    internal static unsafe uint CopyObjectArray(ObjectArrayHolder* target, ObjectArrayHolder* source)
    {
        uint start = *(uint*)((byte*)target + 4);
        if (!ResizeStringArray(target, CheckedAdd(start, *(uint*)((byte*)source + 4)), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        uint count = *(uint*)((byte*)source + 4);
        StringRef* from = *(StringRef**)source;
        StringRef* to = (StringRef*)(*(byte**)target + start * 4u);
        for (uint i = 0u; i < count; i++)
        {
            AssignStringRef(to + i, from + i);
        }
        return start;
    }

    /// <summary>
    /// Appends copies of the screens of source (see AssignVideoWallScreen) and returns the index of
    /// the first one.
    /// </summary>
    internal static unsafe uint CopyVideoWallItems(VideoWallItems* target, VideoWallItems* source)
    {
        uint start = *(uint*)((byte*)target + 4);
        if (!SetVideoWallScreenCount(target, CheckedAdd(start, *(uint*)((byte*)source + 4)), -1))
        {
            ThrowHResult(E_OUTOFMEMORY);
        }
        uint count = *(uint*)((byte*)source + 4);
        byte* from = *(byte**)source;
        byte* to = *(byte**)target + start * VideoWallScreenSize;
        for (uint remaining = count; remaining > 0u; remaining--)
        {
            AssignVideoWallScreen(to, from);
            from += VideoWallScreenSize;
            to += VideoWallScreenSize;
        }
        return start;
    }

    /// <summary>
    /// Screen assignment: id, title, the rectangle, and the sequence layouts, which are emptied and
    /// refilled from the source unless both are the same array.
    /// </summary>
    private static unsafe void AssignVideoWallScreen(byte* target, byte* source)
    {
        *(int*)target = *(int*)source;
        AssignStringRef((StringRef*)(target + 4), (StringRef*)(source + 4));
        for (int offset = 8; offset < 40; offset += 8)
        {
            *(double*)(target + offset) = *(double*)(source + offset);
        }
        LayoutList* targetLayouts = (LayoutList*)(target + 40);
        LayoutList* sourceLayouts = (LayoutList*)(source + 40);
        if (targetLayouts != sourceLayouts)
        {
            RemoveSequenceLayouts(targetLayouts, 0u, *(uint*)((byte*)targetLayouts + 4));
            AppendSequenceLayouts(targetLayouts, sourceLayouts);
        }
    }

    /// <summary>
    /// Assignment of a narrow (one byte per character) string: the source's text is shared when
    /// neither string is locked and both use the same manager, otherwise the characters are copied.
    /// </summary>
    internal static unsafe ControlPanelPosition* AssignControlPanelPosition(ControlPanelPosition* self, ControlPanelPosition* source)
    {
        CStringData* sourceData = (CStringData*)(*(int*)source - StringHeaderBytes);
        CStringData* oldData = (CStringData*)(*(int*)self - StringHeaderBytes);
        if (sourceData == oldData)
        {
            return self;
        }
        if (*(int*)((byte*)oldData + 12) < 0 || *(int*)((byte*)sourceData + 12) < 0 || *(int*)sourceData != *(int*)oldData)
        {
            int length = *(int*)((byte*)sourceData + 4);
            if (length == 0)
            {
                EmptyString((StringRef*)self);
                return self;
            }
            sbyte* buffer = PrepareStringBuffer(self, length);
            memmove(buffer, (void*)*(int*)source, (uint)length);
            CStringData* data = (CStringData*)(*(int*)self - StringHeaderBytes);
            *(int*)((byte*)data + 4) = length;
            buffer[length] = 0;
        }
        else
        {
            *(int*)((byte*)sourceData + 12) = *(int*)((byte*)sourceData + 12) + 1;
            ReleaseStringData(oldData);
            *(int*)self = (int)sourceData + StringHeaderBytes;
        }
        return self;
    }

    /// <summary>
    /// Replaces the contents of a data buffer (data at 0, capacity at 4, used size at 8) with nSize
    /// bytes from pData, growing the block along the capacity ladder when it is too small.
    /// </summary>
    internal static unsafe void AssignDataBuffer(DataHelpers.CDataBuffer* self, int pData, uint nSize)
    {
        if (nSize > *(uint*)((byte*)self + 4))
        {
            uint capacity = ComputeGrowCapacity(self, nSize);
            void* data = realloc(*(void**)self, capacity);
            if (data == null)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            *(void**)self = data;
            *(uint*)((byte*)self + 4) = capacity;
        }
        if (nSize != 0u)
        {
            memmove(*(void**)self, (void*)pData, nSize);
        }
        *(uint*)((byte*)self + 8) = nSize;
    }

    /// <summary>
    /// Empties the id-to-title map of an external service: both texts of every node are released,
    /// the node blocks freed, and the root goes back to the sentinel.
    /// </summary>
    internal static unsafe void ClearExternalServiceItems(ExternalServiceItems* items)
    {
        NativeTreeLayout* tree = (NativeTreeLayout*)items;
        if (tree->root != null && tree->root != tree->nil)
        {
            DestroyTextPairs(tree, (byte*)tree->root);
        }
        tree->count = 0u;
        FreeBlockChain((void**)((byte*)tree + 12));
        tree->freeList = null;
        tree->root = tree->nil;
    }

    private static unsafe void DestroyTextPairs(NativeTreeLayout* tree, byte* node)
    {
        if (node != tree->nil)
        {
            DestroyTextPairs(tree, *(byte**)(node + 12));
            DestroyTextPairs(tree, *(byte**)(node + 16));
            ReleaseStringAt(node, 4);
            ReleaseStringAt(node, 0);
        }
    }

    /// <summary>
    /// MQTT last will (16 bytes): topic and message texts, QoS, retain flag.
    /// </summary>
    internal static unsafe CMqttClientData.CWill* CopyAssignWill(CMqttClientData.CWill* target, CMqttClientData.CWill* _Right)
    {
        return CopyWill(target, _Right);
    }

    internal static unsafe CMqttClientData.CWill* CopyConstructWill(CMqttClientData.CWill* target, CMqttClientData.CWill* _Right)
    {
        CopyStringRef((StringRef*)target, (StringRef*)_Right);
        CopyStringRef((StringRef*)((byte*)target + 4), (StringRef*)((byte*)_Right + 4));
        *(int*)((byte*)target + 8) = *(int*)((byte*)_Right + 8);
        *((byte*)target + 12) = *((byte*)_Right + 12);
        return target;
    }

    internal static unsafe void* DestroyWill(CMqttClientData.CWill* will, uint flags)
    {
        ReleaseStringAt(will, 4);
        ReleaseStringAt(will, 0);
        if ((flags & 1u) != 0u)
        {
            delete(will, 16u);
        }
        return will;
    }

    internal static unsafe void* DestroyNameIdentifierPair(CNameIdentifierPairData* pair, uint flags)
    {
        return DeleteNameIdentifierPair(pair, flags);
    }

    /// <summary>
    /// Bookmark: title and description texts at 12 and 16, the user name at 72.
    /// </summary>
    internal static unsafe void DestroyBookmarkData(ClientSessions.CBookmarkData* bookmark)
    {
        ReleaseStringAt(bookmark, 72);
        ReleaseStringAt(bookmark, 16);
        ReleaseStringAt(bookmark, 12);
    }

    /// <summary>
    /// Control panel item value: item id, measurement unit and string value texts at 0, 8 and 48.
    /// </summary>
    internal static unsafe void DestroyControlPanelItemValue(ClientSessions.CControlPanelItemValue* value)
    {
        ReleaseStringAt(value, 48);
        ReleaseStringAt(value, 8);
        ReleaseStringAt(value, 0);
    }

    /// <summary>
    /// Destroys the text elements of a string array; the callers hand the first element's address
    /// as an int.
    /// </summary>
    internal static unsafe void DestroyObjects(int pElements, uint nElements)
    {
        for (uint i = 0u; i < nElements; i++)
        {
            ReleaseStringAt((void*)pElements, (int)(i * 4u));
        }
    }

    internal static unsafe void DestroyBufferElements(uint pElements, uint nElements)
    {
        DestroyObjects((int)pElements, nElements);
    }

    /// <summary>
    /// The items of a layout sequence command are the 28-byte sequence layouts.
    /// </summary>
    internal static unsafe void DestroyLayoutSequenceItems(uint pElements, uint nElements)
    {
        DestructSequenceLayouts((CSequenceLayoutData*)pElements, nElements);
    }

    internal static unsafe void DestroyPresetItems(uint pElements, uint nElements)
    {
        DestructPresets((CPreset*)pElements, nElements);
    }

    /// <summary>
    /// Destructor of the array of channel digital inputs (16-byte elements).
    /// </summary>
    internal static unsafe void FreeChannelDigitalInputs(DigitalInputItems* inputs)
    {
        byte* data = *(byte**)inputs;
        if (data != null)
        {
            uint count = *(uint*)((byte*)inputs + 4);
            for (uint i = 0u; i < count; i++)
            {
                DestructChannelInput((CentralServer.CChannelDigitalInputData*)(data + i * 16u), 0u);
            }
            free(data);
        }
    }

    internal static unsafe void DestroySafeArray(int psa)
    {
        if (psa != 0)
        {
            SafeArrayDestroy((void*)psa);
        }
    }

    /// <summary>
    /// Destructor of the identifier hash map (bins 0, count 4, bin count 8, lock count 32, node
    /// blocks 40, free list 44; a node's next link is at 8): every node goes back to the free list,
    /// then the bins and the node blocks are freed. Rehashing stays off meanwhile.
    /// </summary>
    internal static unsafe void DestroyIdentifierMap(IdentifierHashMap* map)
    {
        byte* header = (byte*)map;
        *(int*)(header + 32) = *(int*)(header + 32) + 1;
        int** bins = *(int***)header;
        if (bins != null)
        {
            uint binCount = *(uint*)(header + 8);
            for (uint i = 0u; i < binCount; i++)
            {
                byte* node = (byte*)bins[i];
                while (node != null)
                {
                    byte* next = *(byte**)(node + 8);
                    FreeIdentifierHashNode(map, (IdentifierHashMap.CNode*)node);
                    node = next;
                }
            }
        }
        delete(bins);
        *(void**)header = null;
        *(int*)(header + 4) = 0;
        FreeIdentifierHashPlexes(map);
        *(int*)(header + 32) = *(int*)(header + 32) - 1;
    }

    /// <summary>
    /// Layout: the resource header (title text at 16), columns and rows at 24, the view-port array
    /// at 32.
    /// </summary>
    internal static unsafe void DestructLayoutData(CentralServer.CLayoutData* layout)
    {
        FreeVideoWallViewPorts((LayoutViewPortArray*)((byte*)layout + 32));
        ReleaseStringAt(layout, 16);
    }

    /// <summary>
    /// Video wall: the resource header (title text at 16), three ints and the screen array at 36.
    /// </summary>
    internal static unsafe void DestructVideoWallData(CentralServer.CVideoWallData* videoWall)
    {
        NativeArrayLayout* screens = (NativeArrayLayout*)((byte*)videoWall + 36);
        if (screens->data != null)
        {
            DestructVideoWallScreens((CVideoWallScreenData*)screens->data, screens->size);
            free(screens->data);
        }
        ReleaseStringAt(videoWall, 16);
    }

    // The record constructors below give a new record empty texts and zero values; the first
    // word (which the copy functions never write) starts at 0 as well.

    internal static unsafe CentralServer.CControlPanelItemData* ConstructControlPanelItemData(CentralServer.CControlPanelItemData* data)
    {
        ZeroBytes((byte*)data, 40u);
        InitStringAt(data, 20);
        InitStringAt(data, 24);
        InitStringAt(data, 32);
        return data;
    }

    internal static unsafe CentralServer.CResourceIconData* ConstructResourceIconData(CentralServer.CResourceIconData* data)
    {
        ZeroBytes((byte*)data, 16u);
        InitStringAt(data, 16);
        return data;
    }

    internal static unsafe CentralServer.CQuickAccessItemData* ConstructQuickAccessItemData(CentralServer.CQuickAccessItemData* data)
    {
        ZeroBytes((byte*)data, 16u);
        InitStringAt(data, 16);
        return data;
    }

    internal static unsafe CentralServer.CExternalDatabaseData* ConstructExternalDatabaseData(CentralServer.CExternalDatabaseData* data)
    {
        ZeroBytes((byte*)data, 20u);
        InitStringAt(data, 20);
        InitStringAt(data, 24);
        return data;
    }

    /// <summary>
    /// The event action rule record holds plain values only (its copy moves words 4 to 60).
    /// </summary>
    internal static unsafe CentralServer.CEventActionRuleData* ConstructEventActionRuleData(CentralServer.CEventActionRuleData* data)
    {
        ZeroBytes((byte*)data, 64u);
        return data;
    }

    /// <summary>
    /// The string table block of the resource: each entry is a 16-bit length and that many UTF-16
    /// characters; the entry for id is number id mod 16 of the block. Null when the block cannot be
    /// loaded, the entry lies outside it, or the string is empty.
    /// </summary>
    internal static unsafe ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, HRSRC__* hResource, uint id)
    {
        void* global = LoadResource(hInstance, hResource);
        if (global == null)
        {
            return null;
        }
        byte* image = (byte*)LockResource(global);
        if (image == null)
        {
            return null;
        }
        byte* end = image + SizeofResource(hInstance, hResource);
        for (uint index = id & 15u; index > 0u && image < end; index--)
        {
            image += 2 + *(ushort*)image * 2;
        }
        if (image >= end || *(ushort*)image == 0)
        {
            return null;
        }
        return (ATLSTRINGRESOURCEIMAGE*)image;
    }

    /// <summary>
    /// The module that holds string id: this library's own module when its string table has the
    /// string, otherwise null.
    /// </summary>
    internal static unsafe HINSTANCE__* FindResourceInstance(uint id, uint wLanguage)
    {
        HINSTANCE__* instance = (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(Module1).Module);
        if (instance == null || instance == (HINSTANCE__*)(-1))
        {
            return null;
        }
        return LoadStringResource(instance, id) != null ? instance : null;
    }

    // The group records (client unit groups, control panel groups, user buttons, video wall and
    // external service groups) hold only the resource header (id, version, folder, title, one
    // int), as FailoverCluster's clone shows by copying its group record with CopyResourceData.

    internal static unsafe CResourceData* CopyObjectData(CResourceData* target, CResourceData* source)
    {
        return CopyResourceData(target, source);
    }

    internal static unsafe CResourceData* CopyClientUnitGroupData(CResourceData* target, CResourceData* source)
    {
        return CopyResourceData(target, source);
    }

    internal static unsafe CResourceData* CopyControlPanelGroupData(CResourceData* target, CResourceData* source)
    {
        return CopyResourceData(target, source);
    }

    /// <summary>
    /// Search credentials (8 bytes): the user name and password texts the managed Credentials is
    /// made from.
    /// </summary>
    internal static unsafe void* DestroyCredentials(AutoDiscovery.CCredentials* credentials, uint flags)
    {
        ReleaseStringAt(credentials, 4);
        ReleaseStringAt(credentials, 0);
        if ((flags & 1u) != 0u)
        {
            delete(credentials, 8u);
        }
        return credentials;
    }
}
