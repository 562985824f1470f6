using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;

/// <summary>
/// Constructors and destructors of the array elements whose members the code around them shows:
/// text members are ATL strings (one pointer each, constructed empty), nested arrays start with no
/// buffer, and the plain members start at 0.
/// </summary>
internal partial class Module1
{
    private static unsafe void ZeroBytes(byte* p, uint count)
    {
        for (uint i = 0u; i < count; i++)
        {
            p[i] = 0;
        }
    }

    /// <summary>
    /// A backup file is 48 bytes: the path and the name in the archive (texts at 0 and 4), then
    /// group, type, size, error, CRC, write time and version.
    /// </summary>
    internal static unsafe void ConstructBackupFiles(CBackupFileData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            InitStringAt(element, 0);
            InitStringAt(element, 4);
            ZeroBytes(element + 8, BackupFileSize - 8u);
            element += BackupFileSize;
        }
    }

    internal static unsafe void DestructBackupFile(CBackupFileData* element)
    {
        ReleaseStringAt(element, 4);
        ReleaseStringAt(element, 0);
    }

    /// <summary>
    /// A channel digital input is 16 bytes: two texts and two ints, as AssignChannelInput copies.
    /// </summary>
    internal static unsafe void ConstructChannelInputs(CentralServer.CChannelDigitalInputData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            InitStringAt(element, 0);
            InitStringAt(element, 4);
            *(int*)(element + 8) = 0;
            *(int*)(element + 12) = 0;
            element += 16;
        }
    }

    internal static unsafe void* DestructChannelInput(CentralServer.CChannelDigitalInputData* input, uint flags)
    {
        ReleaseStringAt(input, 4);
        ReleaseStringAt(input, 0);
        if ((flags & 1u) != 0u)
        {
            delete(input, 16u);
        }
        return input;
    }

    /// <summary>
    /// A digital output is 52 bytes, as AssignDeviceOutput copies: three texts, four ints, a float,
    /// the float array at 32 (16 bytes) and an int at 48.
    /// </summary>
    internal static unsafe void ConstructDigitalOutputs(CDeviceDigitalOutputData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            InitStringAt(element, 0);
            InitStringAt(element, 4);
            InitStringAt(element, 8);
            ZeroBytes(element + 12, DigitalOutputSize - 12u);
            element += DigitalOutputSize;
        }
    }

    internal static unsafe void DestructDigitalOutput(CDeviceDigitalOutputData* element)
    {
        DeleteDeviceDigitalOutput(element, 0u);
    }

    internal static unsafe void DestructChannelHealthStatus(CChannelHealthStatusData* element)
    {
        DeleteChannelHealthStatus(element, 0u);
    }

    /// <summary>
    /// A recording disk status is 120 bytes; its only owned member is the text at 0, the one
    /// DeleteRecordingDiskStatus releases.
    /// </summary>
    internal static unsafe void ConstructRecords(CentralServer.CRecordingDiskStatusData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            InitStringAt(element, 0);
            ZeroBytes(element + 4, 116u);
            element += 120;
        }
    }

    /// <summary>
    /// A monitor item is 72 bytes whose only owned member is the text at 0 (see DestroyMonitorItem).
    /// The callers hand the first element's address as an int.
    /// </summary>
    internal static unsafe void ConstructMonitorItems(int pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            InitStringAt(element, 0);
            ZeroBytes(element + 4, 68u);
            element += 72;
        }
    }

    /// <summary>
    /// A string filter is 32 bytes: the filter text at 0, the exact-match flag at 4 and the query
    /// list at 8, an empty list with block size 10 (as InitBatNode starts one).
    /// </summary>
    internal static unsafe void ConstructStringFilters(int pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            InitStringAt(element, 0);
            *(int*)(element + 4) = 0;
            InitStringQueryNodeList((StringQueryNodeList*)(element + 8), 10u);
            element += 32;
        }
    }

    internal static unsafe void* DestroyStringFilter(CStringFilter* filter, uint flags)
    {
        DestroyStringList((StringQueryNodeList*)((byte*)filter + 8));
        ReleaseStringAt(filter, 0);
        if ((flags & 1u) != 0u)
        {
            delete(filter, 32u);
        }
        return filter;
    }

    /// <summary>
    /// Removes every node of the query list (each node's own value list is released as the node is
    /// returned) and frees the node blocks, leaving an empty list.
    /// </summary>
    internal static unsafe void DestroyStringList(StringQueryNodeList* list)
    {
        while (*(int*)((byte*)list + 8) > 0)
        {
            StringQueryNodeList.CNode* kill = *(StringQueryNodeList.CNode**)list;
            if (kill == null)
            {
                ThrowHResult(E_FAIL);
            }
            *(void**)list = *(void**)kill;
            ReturnBatNodeToList(list, kill);
        }
        ResetList(list);
    }

    /// <summary>
    /// A video wall screen is 56 bytes, as the screen wrapper reads it: id, title text at 4, the
    /// rectangle as four doubles at 8 and the sequence-layout array at 40.
    /// </summary>
    internal static unsafe void ConstructVideoWallScreens(CVideoWallScreenData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            *(int*)element = 0;
            InitStringAt(element, 4);
            ZeroBytes(element + 8, VideoWallScreenSize - 8u);
            element += VideoWallScreenSize;
        }
    }

    internal static unsafe void DestructVideoWallScreen(CVideoWallScreenData* screen)
    {
        NativeArrayLayout* sequences = (NativeArrayLayout*)((byte*)screen + 40);
        if (sequences->data != null)
        {
            DestructSequenceLayouts((CSequenceLayoutData*)sequences->data, sequences->size);
            free(sequences->data);
        }
        ReleaseStringAt(screen, 4);
    }

    /// <summary>
    /// Destroys the view ports of a sequence layout's array and frees its buffer.
    /// </summary>
    internal static unsafe void FreeVideoWallViewPorts(LayoutViewPortArray* viewPorts)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)viewPorts;
        if (header->data != null)
        {
            byte* element = (byte*)header->data;
            for (uint remaining = header->size; remaining > 0u; remaining--)
            {
                DeleteLayoutViewPort((CLayoutViewPortData*)element, 0u);
                element += LayoutViewPortSize;
            }
            free(header->data);
        }
    }

    /// <summary>
    /// Destroys the 20-byte recording profile entries of the array and frees its buffer.
    /// </summary>
    internal static unsafe void FreeStreamRecordingProfiles(ElementBuffer20* profiles)
    {
        NativeArrayLayout* header = (NativeArrayLayout*)profiles;
        if (header->data != null)
        {
            byte* element = (byte*)header->data;
            for (uint remaining = header->size; remaining > 0u; remaining--)
            {
                DeleteStreamRecordingProfiles((CChannelHealthStatusData.CStreamRecordingProfiles*)element, 0u);
                element += 20;
            }
            free(header->data);
        }
    }

    internal static unsafe uint AppendSequenceLayout(LayoutList* Array)
    {
        return AddSequenceLayout(Array);
    }

    internal static unsafe uint AppendVideoWallScreen(VideoWallItems* Array)
    {
        return AddVideoWallScreen(Array);
    }

    internal static unsafe void ErasePasswordBuffer(ElementHandle* password)
    {
        EraseString(password);
    }

    /// <summary>
    /// Copy construction of the cloud connection: the two texts share the source's, the four ints
    /// are copied.
    /// </summary>
    internal static unsafe ServerConnection.CCloudConnectionData* ConstructCloudConnectionData(ServerConnection.CCloudConnectionData* target, ServerConnection.CCloudConnectionData* _Right)
    {
        CopyStringRef((StringRef*)target, (StringRef*)_Right);
        CopyStringRef((StringRef*)((byte*)target + 4), (StringRef*)((byte*)_Right + 4));
        for (int offset = 8; offset < 24; offset += 4)
        {
            *(int*)((byte*)target + offset) = *(int*)((byte*)_Right + offset);
        }
        return target;
    }

    /// <summary>
    /// A layout view port is 72 bytes: object id, lock flag, the rectangle as four doubles at 8,
    /// and at 44 the tree of its parameters (id to text), which starts empty with no sentinel and
    /// block size 10 (as InitIntMap starts a tree); the other values start at 0.
    /// </summary>
    internal static unsafe void ConstructLayoutViewPorts(CLayoutViewPortData* pElements, uint nElements)
    {
        byte* element = (byte*)pElements;
        for (uint remaining = nElements; remaining > 0u; remaining--)
        {
            ZeroBytes(element, LayoutViewPortSize);
            ((NativeTreeLayout*)(element + 44))->blockSize = 10u;
            element += LayoutViewPortSize;
        }
    }
}
