using System;
using NativeLists;

/// <summary>
/// Element constructors and destructors of the arrays, lists and trees in the decompiled parts
/// Module1.TimelineVcaAndMonitorInfo, EventAndArchiveLayoutArrays, DomainChangeReaders,
/// StatusAndReportHandlers, ReportAndSearchRequestArrays, PooledBlockReleases,
/// DomainResourceArrayCopies, SessionAndDiscoveryArrayCopies, RequestAndStatusArrays,
/// SessionArraysAndStatusReleases, StatusRecordCopies, UpdateAndStatisticCopies,
/// PermissionCopiesAndMapInserts, BackupAndInputDeviceEvents and ConfigurationRecordCopies, the
/// generated VCA interop part and the web-cam part, and the string filter of the VCA
/// queries. An element holds what the library's code stores in it: its texts (ATL strings) start
/// empty and are released, other members start at zero. Elements nothing in the library fills own
/// nothing.
/// </summary>
internal partial class Module1
{
    // Elements nothing in the library stores into: external service events, report request items,
    // two-factor notification methods, archive streams, detected models and devices, the
    // replication server of a channel.

    internal static unsafe void ConstructExternalServiceEvents(CentralServer.CExternalServiceEventData* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 56u);
    }

    internal static unsafe void DestructExternalServiceEvent(CentralServer.CExternalServiceEventData* eventData)
    {
    }

    internal static unsafe void ConstructReportRequestItems(ExternalServiceData.CReportRequest.CItem* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 24u);
    }

    internal static unsafe void DestructReportRequestItem(ExternalServiceData.CReportRequest.CItem* item)
    {
    }

    internal static unsafe void* DestroyNotificationMethod(CentralServer.TwoFactorAuth.CNotificationMethod* method, uint flags)
    {
        if ((flags & 1u) != 0u)
        {
            delete(method, 8u);
        }
        return method;
    }

    internal static unsafe void ConstructNotificationMethods(CentralServer.TwoFactorAuth.CNotificationMethod* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 8u);
    }

    internal static unsafe void InitArchiveStreams(ClientSessions.CArchiveStreamData* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 16u);
    }

    internal static unsafe void InitDetectedModels(AutoDiscovery.CDetectedModel* pElements, uint nElements)
    {
        ZeroElements(pElements, nElements, 72u);
    }

    internal static unsafe void DestroyDetectedDevice(AutoDiscovery.CDetectedDevice* device)
    {
    }

    internal static unsafe void ReleaseServer(CentralServer.CChannelReplicationData.CServer* server)
    {
    }

    /// <summary>Search credentials (8 bytes): user name and password texts (see DestroyCredentials).</summary>
    internal static unsafe void InitCredentials(AutoDiscovery.CCredentials* pElements, uint nElements)
    {
        ConstructRecordRange(pElements, nElements, 8u, 0, 4);
    }

    /// <summary>A network adapter's title text at 4, as NetworkAdapterInformation reads it.</summary>
    internal static unsafe void DestroyNetworkAdapterInformation(CNetworkAdapterInformation* adapter)
    {
        ReleaseStringAt(adapter, 4);
    }

    /// <summary>The VCA provider sink's callback part holds nothing of its own to release.</summary>
    internal static unsafe void ReleaseSinkCallback(CVcaProviderSink_Callback* callback)
    {
    }

    /// <summary>Releases the COM object a reference slot holds (none when 0).</summary>
    internal static unsafe void ReleaseComPointer(int p)
    {
        if (p != 0)
        {
            ComRelease((void*)p);
        }
    }

    /// <summary>
    /// Node of the replication server map: int key, the 36-byte server record at 4 (its bytes
    /// copied), colour at 40, links from 44 (56 bytes).
    /// </summary>
    internal static unsafe BufferBase.CNode* NewAtwNode(BufferBase* map, int key, CentralServer.CChannelReplicationData.CServer* value)
    {
        byte* node = NewTreeNodeWithLeftOffset(map, 56u, 44);
        *(int*)node = key;
        memmove(node + 4, value, 36u);
        return (BufferBase.CNode*)node;
    }

    /// <summary>
    /// Node of the pointer map: int key, at 4 an array of plain values (freed as one block by
    /// DestroyNode), colour at 20, links from 24 (36 bytes). Nothing in the library adds values to
    /// these arrays, so the new node's array starts empty with the source's grow step.
    /// </summary>
    internal static unsafe HashedPointerMap.CNode* NewAvwNode(HashedPointerMap* map, int key, ItemStringHolder* value)
    {
        byte* node = NewTreeNodeWithLeftOffset(map, 36u, 24);
        *(int*)node = key;
        *(int*)(node + 16) = *(int*)((byte*)value + 12);
        return (HashedPointerMap.CNode*)node;
    }

    /// <summary>
    /// Node of the view port map: uint key, the 20-byte view port at 4 (values only, as ReleasePair
    /// shows), colour at 24, links from 28 (40 bytes).
    /// </summary>
    internal static unsafe ViewPortMap.CNode* NewViewPortMapNode(ViewPortMap* self, uint key, VideoClient.CViewPort* value)
    {
        byte* node = NewTreeNodeWithLeftOffset(self, 40u, 28);
        *(uint*)node = key;
        memmove(node + 4, value, 20u);
        return (ViewPortMap.CNode*)node;
    }

    /// <summary>
    /// Appends a copy of each backup file of the source list (48-byte files: path and name texts
    /// at 0 and 4, values after them).
    /// </summary>
    internal static unsafe void AppendBackupFiles(ArrayHeader* header, ArrayHeader* source)
    {
        uint sourceCount = ArrayCount(source);
        for (uint i = 0u; i < sourceCount; i++)
        {
            uint index = ArrayCount(header);
            if (!SetBackupFileCount(header, CheckedAdd(index, 1u), -1))
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
            byte* target = ArrayData(header) + index * BackupFileSize;
            byte* file = ArrayData(source) + i * BackupFileSize;
            AssignStringRef((StringRef*)target, (StringRef*)file);
            AssignStringRef((StringRef*)(target + 4), (StringRef*)(file + 4));
            memmove(target + 8, file + 8, BackupFileSize - 8u);
        }
    }

    /// <summary>
    /// Appends a copy of each view port of the source array (72 bytes: the values below 44, and
    /// the parameter tree at 44, id to text, whose entries the new view port's tree takes).
    /// </summary>
    internal static unsafe void AppendLayoutViewPorts(LayoutViewPortArray* target, LayoutViewPortArray* source)
    {
        uint sourceCount = ArrayCount(source);
        for (uint i = 0u; i < sourceCount; i++)
        {
            uint index = AppendLayoutViewPort(target);
            byte* copy = ArrayData(target) + index * LayoutViewPortSize;
            byte* viewPort = ArrayData(source) + i * LayoutViewPortSize;
            memmove(copy, viewPort, 44u);
            NodeList* parameters = (NodeList*)(viewPort + 44);
            for (byte* node = (byte*)TreeMinimum(parameters, *(void**)parameters, 12); node != null; node = (byte*)TreeSuccessor(parameters, node, 12))
            {
                ((NodeList*)(copy + 44))->SetAt(*(int*)node, new string((char*)*(int*)(node + 4)));
            }
        }
    }

    /// <summary>The exit handler RegisterExitHandler adds: nothing the tree keeps needs native teardown at exit.</summary>
    internal static void AtExitCleanup()
    {
    }

    // The string filter of a VCA query (32 bytes): the filter text at 0, the exact-match flag at
    // 4, and at 8 the parsed query, a list of alternatives, each a list of terms (texts).

    /// <summary>
    /// Parses the filter text into the query: the text's words (split at white space) are the
    /// terms of one alternative; an empty text leaves the query empty.
    /// </summary>
    internal static unsafe void ParseStringQuery(CentralServer.Queries.CGenericStringQuery* query, ElementHandle* text)
    {
        StringQueryNodeList* list = (StringQueryNodeList*)query;
        RemoveAllStringListNodes(list);
        string[] terms = new string((char*)*(int*)text).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (terms.Length == 0)
        {
            return;
        }
        AllocBatNodeBlock(list);
        byte* node = *(byte**)((byte*)list + 16);
        if (node != null)
        {
            InitBatNode((StringQueryNodeList.CNode*)node);
            foreach (string term in terms)
            {
                int termText;
                InitStringAt(&termText, 0);
                fixed (char* p = term)
                {
                    SetString((StringRef*)&termText, p, term.Length);
                }
                AddTailValue((StringNodeList*)(node + 8), termText);
                ReleaseStringAt(&termText, 0);
            }
        }
        LinkTailNode(list, node);
    }

    /// <summary>
    /// An empty filter matches every text. An exact filter matches the same text; otherwise the
    /// text matches when every term of one alternative occurs in it (ignoring case).
    /// </summary>
    internal static unsafe bool MatchesStringFilter(CStringFilter* filter, ElementHandle* text)
    {
        string filterText = new string((char*)*(int*)filter);
        if (filterText.Length == 0)
        {
            return true;
        }
        string value = new string((char*)*(int*)text);
        if (*(byte*)((byte*)filter + 4) != 0)
        {
            return string.Equals(filterText, value, StringComparison.Ordinal);
        }
        for (byte* alternative = *(byte**)((byte*)filter + 8); alternative != null; alternative = *(byte**)alternative)
        {
            bool all = true;
            for (byte* term = *(byte**)(alternative + 8); term != null && all; term = *(byte**)term)
            {
                all = value.IndexOf(new string((char*)*(int*)(term + 8)), StringComparison.OrdinalIgnoreCase) >= 0;
            }
            if (all)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>Empties a list of string lists (a string query), as RemoveAllStringListNodes does.</summary>
    internal static unsafe void RemoveAllNodes(StringQueryNodeList* list)
    {
        RemoveAllStringListNodes(list);
    }

    /// <summary>
    /// A notification of the investigation player: handed to the managed handler held, as in the
    /// other handler wrappers, in the GC handle at 12 (none attached drops it). The last argument is
    /// the position record of the notification, which these notifications do not carry.
    /// </summary>
    internal static unsafe void NotifyInvestigationPlayerHandler(Srv.CInvestigationPlayerHandlerWrapper* b, uint cookie, int error, uint flags, int position)
    {
        Quanelin.IManagedInvestigationPlayerHandler handler = GetInvestigationHandler((InvestigationPlayerHandlerRoot*)((byte*)b + 12));
        if (handler != null)
        {
            handler.OnNotification(cookie, error, (Quanelin.InvestigationPlayerFlags)flags);
        }
    }

    /// <summary>The int at offset bytes into the block at address.</summary>
    internal static unsafe int ReadIntAtOffset(int address, int offset)
    {
        return *(int*)(address + offset);
    }

    /// <summary>
    /// The text a VARIANT's entry holds (a BSTR; its other holders, the interface slots and the
    /// SAFEARRAY handle, have their own releases).
    /// </summary>
    internal static unsafe void ReleaseVariantHandle(int bstr)
    {
        SysFreeString((char*)bstr);
    }

    // The 24-byte list at 24 of a recording group (RecordingEntryList): the group's VARIANT reader
    // passes over it and nothing else in the library adds entries, so it holds none; its release frees
    // its node blocks and an append has no entries to copy.

    internal static unsafe void ReleaseRecordingEntryBlock(RecordingEntryBlock* list)
    {
        ResetList(list);
        *(int*)((byte*)list + 8) = 0;
    }

    internal static unsafe void AppendRecordingEntries(RecordingEntryArray* target, RecordingEntryArray* source)
    {
    }
}
