/*
 * Releases, initialises, copies and reads native records by working on raw byte offsets, plus a
 * few helpers that turn native results into managed objects. Most release methods follow one
 * pattern: a block holds an element pointer at offset 0 and a 32-bit element count at offset 4.
 * The matching Destroy or Destruct routine runs over every element, and then the element storage
 * is passed to free. Other methods free a single buffer, pass a string field's value minus 16 to
 * ReleaseStringData, or cast the pointer to another block type and forward it to a shared release
 * routine. Apart from ClearMacAddress and the two data-buffer releases, the freed pointer is left
 * in place, so a given block should be released only once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NativeLists;
using CentralServer;
using CentralServer.AccessControls;
using ClientSessions;

internal partial class Module1
{
	/// <summary>
	/// Copies every field of one auto-backup configuration into another and returns target so calls
	/// can be chained. The layout is an int at 0, doubles at 8 and 16, ints at 24, 28 and 32, a
	/// string reference at 36 and an int at 40.
	/// </summary>
	internal static unsafe CentralServer.CAutoBackupConfigurationData* CopyAutoBackupConfiguration(CentralServer.CAutoBackupConfigurationData* target, CentralServer.CAutoBackupConfigurationData* Copy)
	{
		// When both pointers are the same, the record is returned untouched, so the string at
		// offset 36 is never assigned onto itself.
		if (target != Copy)
		{
			*(int*)target = *(int*)Copy;
			*(double*)((nint)target + 8) = *(double*)((nint)Copy + 8);
			*(double*)((nint)target + 16) = *(double*)((nint)Copy + 16);
			*(int*)((nint)target + 24) = *(int*)((nint)Copy + 24);
			*(int*)((nint)target + 28) = *(int*)((nint)Copy + 28);
			*(int*)((nint)target + 32) = *(int*)((nint)Copy + 32);
			// The string at offset 36 goes through AssignStringRef rather than a raw four-byte
			// copy, unlike every numeric field around it; ReleaseAutoBackupConfigurationString
			// later releases this same field.
			AssignStringRef((StringRef*)((nint)target + 36), (StringRef*)((nint)Copy + 36));
			*(int*)((nint)target + 40) = *(int*)((nint)Copy + 40);
		}
		return target;
	}

	/// <summary>
	/// Writes fixed defaults into a report configuration and returns the same pointer: 255 at
	/// offset 0, -1.0 in the doubles at 8 and 16, 1 at offset 24 and zero in every other int up to
	/// offset 44. No field is read before it is overwritten.
	/// </summary>
	internal static unsafe CentralServer.CReportConfigDataBase* InitReportConfigDefaults(CentralServer.CReportConfigDataBase* config)
	{
		*(int*)config = 255;
		*(int*)((nint)config + 4) = 0;
		*(double*)((nint)config + 8) = -1;
		*(double*)((nint)config + 16) = -1;
		*(int*)((nint)config + 24) = 1;
		*(int*)((nint)config + 28) = 0;
		*(int*)((nint)config + 32) = 0;
		*(int*)((nint)config + 36) = 0;
		*(int*)((nint)config + 40) = 0;
		*(int*)((nint)config + 44) = 0;
		return config;
	}

	/// <summary>
	/// The element pointer is read from offset 0 and the unsigned count from offset 4. A null
	/// pointer skips both the per-element destruction and the free, whatever the count says.
	/// </summary>
	internal static unsafe void ReleaseExternalServiceReportItemBlock(ExternalServiceReportItemBlock* buffer)
	{
		CentralServer.CExternalServiceReportConfigData.CItem* items = *(CentralServer.CExternalServiceReportConfigData.CItem**)buffer;
		if (items != null)
		{
			// Elements are destroyed before their storage is freed, because DestroyItems still
			// walks the array; swapping the two calls would touch freed memory.
			DestroyItems(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Uses the same pointer-and-count header as the report item block: each access-control action
	/// is destroyed, then the array is freed.
	/// </summary>
	internal static unsafe void ReleaseAccessControlActionBlock(AccessControlActionBlock* buffer)
	{
		CAccessControlAction* items = *(CAccessControlAction**)buffer;
		if (items != null)
		{
			DestroyAccessControlActions(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Same teardown for access-control parameters, with DestroyAccessControlParameters running
	/// over the counted elements.
	/// </summary>
	internal static unsafe void ReleaseAccessControlParameterBlock(AccessControlParameterBlock* buffer)
	{
		CAccessControlParameter* items = *(CAccessControlParameter**)buffer;
		if (items != null)
		{
			DestroyAccessControlParameters(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Treats the pooled block as a ByteSpan and leaves all the work to ReleaseByteSpan.
	/// </summary>
	internal static unsafe void ReleaseBrjBuffer(PooledBlockBrj* buffer)
	{
		ReleaseByteSpan((ByteSpan*)buffer);
	}

	/// <summary>
	/// Stores defaults in an archive stream record and returns the pointer: int 0 at offset 0, -1.0
	/// in the doubles at 8, 16 and 56, and zero in the remaining fields up to offset 48.
	/// </summary>
	internal static unsafe CentralServer.CArchiveStatisticData.CStream* InitArchiveStreamDefaults(CentralServer.CArchiveStatisticData.CStream* stream)
	{
		*(int*)stream = 0;
		*(double*)((nint)stream + 8) = -1;
		*(double*)((nint)stream + 16) = -1;
		*(double*)((nint)stream + 24) = 0.0;
		*(int*)((nint)stream + 32) = 0;
		*(int*)((nint)stream + 36) = 0;
		*(double*)((nint)stream + 40) = 0.0;
		*(double*)((nint)stream + 48) = 0.0;
		*(double*)((nint)stream + 56) = -1;
		return stream;
	}

	/// <summary>
	/// Archive channels use the shared header layout; DestroyArchiveChannels runs before the array
	/// is freed.
	/// </summary>
	internal static unsafe void ReleaseArchiveStatisticChannelBlock(ArchiveStatisticChannelBlock* buffer)
	{
		CentralServer.CArchiveStatisticData.CChannel* items = *(CentralServer.CArchiveStatisticData.CChannel**)buffer;
		if (items != null)
		{
			DestroyArchiveChannels(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Layout templates are cast to CentralServer.CLayoutData and torn down by the same destructor
	/// as plain layouts.
	/// </summary>
	internal static unsafe void ReleaseLayoutTemplateData(ClientSessions.CLayoutTemplateData* layout)
	{
		DestructLayoutData((CentralServer.CLayoutData*)layout);
	}

	/// <summary>
	/// Client-session layouts reach DestructLayoutData through the same cast as templates.
	/// </summary>
	internal static unsafe void ReleaseLayoutData(ClientSessions.CLayoutData* layout)
	{
		DestructLayoutData((CentralServer.CLayoutData*)layout);
	}

	/// <summary>
	/// The client-session video wall is cast to the central server type and handed to
	/// DestructVideoWallData.
	/// </summary>
	internal static unsafe void ReleaseVideoWallData(ClientSessions.CVideoWallData* videoWall)
	{
		DestructVideoWallData((CentralServer.CVideoWallData*)videoWall);
	}

	/// <summary>
	/// The performance counter block starts at offset 12 of the status. The map inside it is
	/// released first, then the buffer whose pointer sits 20 bytes into the block (offset 32 of the
	/// status) is freed if set.
	/// </summary>
	internal static unsafe void ReleaseServerPerformanceStatus(CentralServer.CServerPerformanceStatusData* status)
	{
		PerformanceCounterBlock* counters = (PerformanceCounterBlock*)((nint)status + 12);
		ReleaseDoubleMap((DoubleMap*)counters);
		void* data = *(void**)((nint)counters + 20);
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// CResourceDatas, ResourceDataList and CServerStatusRequest are all released through
	/// ReleaseResourceDataArray, each treated as a growable resource array from offset 0.
	/// </summary>
	internal static unsafe void ReleaseResourceDatas(CentralServer.CResourceDatas* resources)
	{
		ReleaseResourceDataArray((GrowableResourceDataArray*)resources);
	}

	/// <summary>
	/// Frees only the buffer at offset 0; no per-element destruction runs, unlike the item blocks.
	/// </summary>
	internal static unsafe void ReleaseWfBuffer(PooledBlockWf* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	internal static unsafe void ReleaseResourceDataList(ResourceDataList* buffer)
	{
		ReleaseResourceDataArray((GrowableResourceDataArray*)buffer);
	}

	/// <summary>
	/// Camio cameras follow the pointer-and-count teardown, with DestroyCameras before free.
	/// </summary>
	internal static unsafe void ReleaseCamioCameraBlock(CamioCameraBlock* buffer)
	{
		CCamioCamera* items = *(CCamioCamera**)buffer;
		if (items != null)
		{
			DestroyCameras(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Camio events are cast to CamioEventArray and released by ReleaseArsData.
	/// </summary>
	internal static unsafe void ReleaseCamioEvents(CamioEvents* buffer)
	{
		ReleaseArsData((CamioEventArray*)buffer);
	}

	/// <summary>
	/// Tears down the audit policy structure that begins at offset 0 of the extension, then frees
	/// the buffer referenced at offset 20. ReleaseIntPairTreeMap performs the same two steps on its
	/// own type.
	/// </summary>
	internal static unsafe void ReleaseExtensionV2(LicenseHelpers.CSimpleLicenseData.CExtensionV2* extension)
	{
		ReleaseAuditPolicyBlock((AuditPolicyBlock*)extension);
		void* data = *(void**)((nint)extension + 20);
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// The version 3 extension holds only a buffer pointer at offset 0, which is freed when set.
	/// </summary>
	internal static unsafe void ReleaseExtensionV3(LicenseHelpers.CSimpleLicenseData.CExtensionV3* extension)
	{
		void* data = *(void**)extension;
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// The created identifier map is released as an IdentifierHashMap, the same map type
	/// ReadUpdateResults walks.
	/// </summary>
	internal static unsafe void ReleaseCreatedIdentifierMap(CentralServer.CCreatedIdentifierMapData* map)
	{
		ReleaseIdentifierMap((IdentifierHashMap*)map);
	}

	/// <summary>
	/// Report statuses are destructed element by element before the array memory is freed.
	/// </summary>
	internal static unsafe void ReleaseReportStatusBlock(ReportStatusBlock* buffer)
	{
		CentralServer.CReportStatusData* items = *(CentralServer.CReportStatusData**)buffer;
		if (items != null)
		{
			DestructReportStatuses(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// OPC client statuses use the shared header: pointer at 0, count at 4.
	/// </summary>
	internal static unsafe void ReleaseOpcClientStatusBlock(OpcClientStatusBlock* buffer)
	{
		CentralServer.COpcClientStatusData* items = *(CentralServer.COpcClientStatusData**)buffer;
		if (items != null)
		{
			DestroyOpcClientStatuses(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// The Yo, Yq, Yr, Ys and Yv pooled blocks are all released alike: the pointer at offset 0 is
	/// freed if non-null.
	/// </summary>
	internal static unsafe void ReleaseYoBuffer(PooledBlockYo* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	internal static unsafe void ReleaseIndicatorStatusBlock(IndicatorStatusBlock* buffer)
	{
		CentralServer.CIndicatorStatusData* items = *(CentralServer.CIndicatorStatusData**)buffer;
		if (items != null)
		{
			DestroyIndicatorStatuses(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseYqBuffer(PooledBlockYq* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	internal static unsafe void ReleaseYrBuffer(PooledBlockYr* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	internal static unsafe void ReleaseYsBuffer(PooledBlockYs* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// The Yt and Yu data blocks are forwarded to the Atl and Atm release routines respectively.
	/// </summary>
	internal static unsafe void ReleaseYtData(DataBlockYt* buffer)
	{
		ReleaseAtlData((DataBlockAtl*)buffer);
	}

	internal static unsafe void ReleaseYuData(DataBlockYu* buffer)
	{
		ReleaseAtmData((DataBlockAtm*)buffer);
	}

	/// <summary>
	/// Status problems live in an array nested 16 bytes into the status, with the pointer at 16 and
	/// the count at 20. Only that array is released; the rest of the status is left alone.
	/// </summary>
	internal static unsafe void ReleaseGenericStatus(CentralServer.CGenericStatus* status)
	{
		ByteBuffer* problems = (ByteBuffer*)((nint)status + 16);
		CentralServer.CStatusProblem* items = *(CentralServer.CStatusProblem**)problems;
		if (items != null)
		{
			DestructStatusProblems(items, *(uint*)((nint)problems + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseYvBuffer(PooledBlockYv* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// Access-control descriptions follow the same destroy-then-free order.
	/// </summary>
	internal static unsafe void ReleaseAccessControlDescriptionBlock(AccessControlDescriptionBlock* buffer)
	{
		CDescription* items = *(CDescription**)buffer;
		if (items != null)
		{
			DestroyAccessControlDescriptions(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Derives one 32-bit value from the adapter's address at offset 16 and its mask at offset 20,
	/// writes it into address and returns that pointer.
	/// </summary>
	internal static unsafe CIpAddress* ComputeAdapterIpAddress(CNetworkAdapterInformation* adapter, CIpAddress* address)
	{
		uint ipAddress = *(uint*)((nint)adapter + 16);
		uint subnetMask = *(uint*)((nint)adapter + 20);
		// A mask of uint.MaxValue, a mask of 4294967294 or an address of zero all copy the address
		// unchanged. Otherwise the value is (mask AND address) minus mask minus 2 in unsigned
		// arithmetic, cast to int. Example: address 0x0A000005 with mask 0xFFFFFF00 gives
		// 0x0A000000, subtracting the mask wraps to 0x0A000100, and subtracting 2 yields
		// 0x0A0000FE.
		if (subnetMask != uint.MaxValue && subnetMask != 4294967294u && ipAddress != 0)
		{
			*(int*)address = (int)((subnetMask & ipAddress) - subnetMask) - 2;
		}
		else
		{
			*(int*)address = (int)ipAddress;
		}
		return address;
	}

	/// <summary>
	/// Frees the buffer without a null check and then nulls the pointer, so a second call passes
	/// null to free, which the C runtime treats as a no-op.
	/// </summary>
	internal static unsafe void ClearMacAddress(CMacAddress* macAddress)
	{
		free(*(void**)macAddress);
		*(void**)macAddress = null;
	}

	/// <summary>
	/// The network adapter info list goes through ReleaseAdapterList, the same routine
	/// ReleaseNetworkAdapterList uses.
	/// </summary>
	internal static unsafe void ReleaseNetworkAdapterInfoList(NetworkAdapterInfoList* buffer)
	{
		ReleaseAdapterList((NetworkAdapterNodeList*)buffer);
	}

	/// <summary>
	/// The credentials array is cast to CredentialArrayBuffer and released there.
	/// </summary>
	internal static unsafe void ReleaseCredentialsArray(AutoDiscovery.CCredentialsArray* credentials)
	{
		ReleaseCredentialArrayBuffer((CredentialArrayBuffer*)credentials);
	}

	/// <summary>
	/// IP ranges and ports hold a single buffer at offset 0 with nothing to destruct per element.
	/// </summary>
	internal static unsafe void ReleaseIpRangeArray(AutoDiscovery.CIpRangeArray* ranges)
	{
		void* data = *(void**)ranges;
		if (data != null)
		{
			free(data);
		}
	}

	internal static unsafe void ReleasePortArray(AutoDiscovery.CPortArray* ports)
	{
		void* data = *(void**)ports;
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// Detected models are destructed over the count at offset 4, then freed.
	/// </summary>
	internal static unsafe void ReleaseDetectedModelBlock(DetectedModelBlock* buffer)
	{
		AutoDiscovery.CDetectedModel* items = *(AutoDiscovery.CDetectedModel**)buffer;
		if (items != null)
		{
			DestructDetectedModels(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// The field holds a string pointer read as a 32-bit int, and ReleaseStringData receives that
	/// value minus 16. Every string release in this class follows the same pattern, matching the
	/// 4-byte pointer layout used throughout.
	/// </summary>
	internal static unsafe void ReleaseGroupNameData(StreamIdHelpers.CGroupNameData* groupName)
	{
		ReleaseStringData(*(int*)groupName - 16);
	}

	/// <summary>
	/// The storage array is embedded at offset 8 of the storages record, with its pointer at 8 and
	/// its count at 12.
	/// </summary>
	internal static unsafe void ReleaseArchiveStorages(CentralServer.CArchiveStatisticData.CStorages* storages)
	{
		ArchiveStorageArray* block = (ArchiveStorageArray*)((nint)storages + 8);
		CentralServer.CArchiveStatisticData.CStorage* items = *(CentralServer.CArchiveStatisticData.CStorage**)block;
		if (items != null)
		{
			DestroyArchiveStorages(items, *(uint*)((nint)block + 4));
			free(items);
		}
	}

	/// <summary>
	/// Resource, channel and server collections each delegate to their own array release routine;
	/// the cast changes only the type through which the same memory is seen.
	/// </summary>
	internal static unsafe void ReleaseResourceDatasBlock(ResourceDatas* buffer)
	{
		ReleaseAqqData((ResourceArray*)buffer);
	}

	internal static unsafe void ReleaseChannelDatas(ChannelDatas* buffer)
	{
		ReleaseChannelArray((ChannelArray*)buffer);
	}

	internal static unsafe void ReleaseServerDatas(ServerDatas* buffer)
	{
		ReleaseAqsData((ServerArray*)buffer);
	}

	/// <summary>
	/// A relation block owns only its buffer at offset 0.
	/// </summary>
	internal static unsafe void ReleaseRelationBlock(RelationBlock* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	internal static unsafe void ReleaseLayoutTemplateDatas(LayoutTemplateDatas* buffer)
	{
		ReleaseAquData((LayoutTemplateArray*)buffer);
	}

	internal static unsafe void ReleaseLayoutDatas(LayoutDatas* buffer)
	{
		ReleaseAqvData((LayoutArray*)buffer);
	}

	/// <summary>
	/// The client-session archive stream array carries the pointer-and-count header directly at the
	/// start of CArray.
	/// </summary>
	internal static unsafe void ReleaseArchiveStreamArray(ClientSessions.CArchiveStreamData.CArray* streams)
	{
		ClientSessions.CArchiveStreamData* items = *(ClientSessions.CArchiveStreamData**)streams;
		if (items != null)
		{
			DestructArchiveStreams(items, *(uint*)((nint)streams + 4));
			free(items);
		}
	}

	/// <summary>
	/// Archive relations follow the same layout and order as archive streams.
	/// </summary>
	internal static unsafe void ReleaseArchiveRelationArray(ClientSessions.CArchiveRelationData.CArray* relations)
	{
		ClientSessions.CArchiveRelationData* items = *(ClientSessions.CArchiveRelationData**)relations;
		if (items != null)
		{
			DestructArchiveRelations(items, *(uint*)((nint)relations + 4));
			free(items);
		}
	}

	/// <summary>
	/// Video walls, external services and their groups each go to a dedicated array release
	/// routine.
	/// </summary>
	internal static unsafe void ReleaseVideoWallDatas(VideoWallDatas* buffer)
	{
		ReleaseAqwData((VideoWallArray*)buffer);
	}

	internal static unsafe void ReleaseExternalServiceDatas(ExternalServiceDatas* buffer)
	{
		ReleaseAqxData((ExternalServiceArray*)buffer);
	}

	internal static unsafe void ReleaseExternalServiceGroupDatas(ExternalServiceGroupDatas* buffer)
	{
		ReleaseAqyData((ExternalServiceGroupArray*)buffer);
	}

	/// <summary>
	/// The Wu data block is forwarded to ReleaseAqzData.
	/// </summary>
	internal static unsafe void ReleaseWuData(DataBlockWu* buffer)
	{
		ReleaseAqzData((DataBlockAqz*)buffer);
	}

	/// <summary>
	/// Access-control items are released as an AccessControlItemArray.
	/// </summary>
	internal static unsafe void ReleaseAccessControlItemDatas(AccessControlItemDatas* buffer)
	{
		ReleaseAccessControlItemArray((AccessControlItemArray*)buffer);
	}

	/// <summary>
	/// Security actions are destructed per element and their storage is freed.
	/// </summary>
	internal static unsafe void ReleaseSecurityActionBlock(SecurityActionBlock* buffer)
	{
		CSecurityAction* items = *(CSecurityAction**)buffer;
		if (items != null)
		{
			DestructSecurityActions(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Object slots use the shared header; DestructObjectSlots runs over the count before free.
	/// </summary>
	internal static unsafe void ReleaseObjectSlotBlock(ObjectSlotBlock* buffer)
	{
		ObjectSlot* items = *(ObjectSlot**)buffer;
		if (items != null)
		{
			DestructObjectSlots(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Security statuses follow the same destroy-then-free sequence.
	/// </summary>
	internal static unsafe void ReleaseSecurityStatusBlock(SecurityStatusBlock* buffer)
	{
		CSecurityStatus* items = *(CSecurityStatus**)buffer;
		if (items != null)
		{
			DestructSecurityStatuses(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Access-control data is released as an AccessControlArray.
	/// </summary>
	internal static unsafe void ReleaseAccessControlDatas(AccessControlDatas* buffer)
	{
		ReleaseAccessControlArray((AccessControlArray*)buffer);
	}

	/// <summary>
	/// Channel item data is destructed before its array is freed.
	/// </summary>
	internal static unsafe void ReleaseChannelItemDataBlock(ChannelItemDataBlock* buffer)
	{
		CChannelItemData* items = *(CChannelItemData**)buffer;
		if (items != null)
		{
			DestructChannelItemData(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// The Xb data block is forwarded to ReleaseArfData.
	/// </summary>
	internal static unsafe void ReleaseXbData(DataBlockXb* buffer)
	{
		ReleaseArfData((DataBlockArf*)buffer);
	}

	/// <summary>
	/// Client unit data is released through ReleaseClientUnitArray.
	/// </summary>
	internal static unsafe void ReleaseClientUnitDatas(ClientUnitDatas* buffer)
	{
		ReleaseClientUnitArray((ClientUnitArray*)buffer);
	}

	/// <summary>
	/// Data providers and their server resources, at 511, are each destructed over the stored count
	/// before free.
	/// </summary>
	internal static unsafe void ReleaseDataProviderBlock(DataProviderBlock* buffer)
	{
		CDataProviderData* items = *(CDataProviderData**)buffer;
		if (items != null)
		{
			DestructDataProviders(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseDataProviderServerResourceBlock(DataProviderServerResourceBlock* buffer)
	{
		CDataProviderServerResourceData* items = *(CDataProviderServerResourceData**)buffer;
		if (items != null)
		{
			DestructServerResourceData(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Quick access items, resource icons and OSD watermarks share the pointer-at-0, count-at-4
	/// teardown.
	/// </summary>
	internal static unsafe void ReleaseQuickAccessItemBlock(QuickAccessItemBlock* buffer)
	{
		CQuickAccessItem* items = *(CQuickAccessItem**)buffer;
		if (items != null)
		{
			DestructQuickAccessItems(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseResourceIconBlock(ResourceIconBlock* buffer)
	{
		CResourceIcon* items = *(CResourceIcon**)buffer;
		if (items != null)
		{
			DestructResourceIcons(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseOsdWatermarkBlock(OsdWatermarkBlock* buffer)
	{
		COsdWatermark* items = *(COsdWatermark**)buffer;
		if (items != null)
		{
			DestructOsdWatermarks(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Control panels go to their array routine, while control panel items at 556 are destructed
	/// per element.
	/// </summary>
	internal static unsafe void ReleaseControlPanelDatas(ControlPanelDatas* buffer)
	{
		ReleaseControlPanelArray((ControlPanelArray*)buffer);
	}

	internal static unsafe void ReleaseControlPanelItemBlock(ControlPanelItemBlock* buffer)
	{
		CControlPanelItem* items = *(CControlPanelItem**)buffer;
		if (items != null)
		{
			DestructControlPanelItems(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Reports whether a release number reaches the minimum listed for the requested NetVersions
	/// member; the result is marshalled as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDotNetReleaseAtLeast(NetVersions.Enum v, uint V4ReleaseVersion)
	{
		// Each member has its own inclusive minimum. Example: V46 with 394254 returns true because
		// 394254 >= 393295, while V462 with the same value returns false against 394802. Any
		// member not listed returns false.
		switch (v)
		{
		case NetVersions.Enum.V45:
			return V4ReleaseVersion >= 378389u;
		case NetVersions.Enum.V451:
			return V4ReleaseVersion >= 378675u;
		case NetVersions.Enum.V452:
			return V4ReleaseVersion >= 379893u;
		case NetVersions.Enum.V46:
			return V4ReleaseVersion >= 393295u;
		case NetVersions.Enum.V461:
			return V4ReleaseVersion >= 394254u;
		case NetVersions.Enum.V462:
			return V4ReleaseVersion >= 394802u;
		case NetVersions.Enum.V47:
			return V4ReleaseVersion >= 460798u;
		case NetVersions.Enum.V471:
			return V4ReleaseVersion >= 461308u;
		case NetVersions.Enum.V472:
			return V4ReleaseVersion >= 461808u;
		case NetVersions.Enum.V48:
			return V4ReleaseVersion >= 528040u;
		default:
			return false;
		}
	}

	/// <summary>
	/// Looks up the identifier at offset 8 of the new resource in the request. On a match,
	/// ThrowHResult is called with E_INVALIDARG ahead of the append; otherwise the resource is
	/// added through AddResourceData.
	/// </summary>
	internal static unsafe void SetServerStatusResource(CentralServer.CServerStatusRequest* request, CentralServer.CResourceData* ResourceData)
	{
		if (FindResourceData((CentralServer.CResourceDatas*)request, *(int*)((nint)ResourceData + 8)) != null)
		{
			ThrowHResult(E_INVALIDARG);
		}
		AddResourceData((GrowableResourceDataArray*)request, ResourceData);
	}

	/// <summary>
	/// Assigns the five consecutive string references at offsets 0 through 16 from source to target
	/// and returns target.
	/// </summary>
	internal static unsafe CentralServer.CExternalUserGroup* CopyExternalUserGroup(CentralServer.CExternalUserGroup* target, CentralServer.CExternalUserGroup* source)
	{
		AssignStringRef((StringRef*)target, (StringRef*)source);
		AssignStringRef((StringRef*)((nint)target + 4), (StringRef*)((nint)source + 4));
		AssignStringRef((StringRef*)((nint)target + 8), (StringRef*)((nint)source + 8));
		AssignStringRef((StringRef*)((nint)target + 12), (StringRef*)((nint)source + 12));
		AssignStringRef((StringRef*)((nint)target + 16), (StringRef*)((nint)source + 16));
		return target;
	}

	/// <summary>
	/// The counter array is embedded at offset 48 of the configuration, with its pointer at 48 and
	/// its count at 52; the other fields are not touched.
	/// </summary>
	internal static unsafe void ReleaseCounterReportConfig(CentralServer.CCounterReportConfigData* config)
	{
		ReportCounterArray* counters = (ReportCounterArray*)((nint)config + 48);
		CCounter* items = *(CCounter**)counters;
		if (items != null)
		{
			DestroyReportCounters(items, *(uint*)((nint)counters + 4));
			free(items);
		}
	}

	/// <summary>
	/// The service configuration's string sits at offset 0.
	/// </summary>
	internal static unsafe void ReleaseServiceConfiguration(CentralServer.ActiveGuard.CServiceConfiguration* configuration)
	{
		ReleaseStringData(*(int*)configuration - 16);
	}

	/// <summary>
	/// The admin session request keeps its string at offset 4.
	/// </summary>
	internal static unsafe void ReleaseAdminSessionRequest(ClientSessions.CAdminSessionRequest* request)
	{
		ElementHandle* text = (ElementHandle*)((nint)request + 4);
		ReleaseStringData(*(int*)text - 16);
	}

	/// <summary>
	/// Variant array elements are destroyed before their storage is freed.
	/// </summary>
	internal static unsafe void ReleaseComVariantArrayBlock(ComVariantArrayBlock* buffer)
	{
		CComVariantArray* items = *(CComVariantArray**)buffer;
		if (items != null)
		{
			DestroyVariantArrayElements(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Adds the identifier at offset 12 and then the one at offset 16 to the collector;
	/// GetUserFolderParentId reads the same offset 12.
	/// </summary>
	internal static unsafe void AddUserFolderIdentifiers(CentralServer.CUserFolderRelationData* relation, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)relation + 12));
		AddIdentifier(Identifiers, *(int*)((nint)relation + 16));
	}

	internal static unsafe int GetUserFolderParentId(CentralServer.CUserFolderRelationData* relation)
	{
		return *(int*)((nint)relation + 12);
	}

	/// <summary>
	/// Resource-folder relations use the reverse order: offset 16, the field
	/// GetResourceFolderParentId returns, is added first, then offset 12.
	/// </summary>
	internal static unsafe void AddResourceFolderIdentifiers(CentralServer.CResourceFolderRelationData* relation, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)relation + 16));
		AddIdentifier(Identifiers, *(int*)((nint)relation + 12));
	}

	internal static unsafe int GetResourceFolderParentId(CentralServer.CResourceFolderRelationData* relation)
	{
		return *(int*)((nint)relation + 16);
	}

	/// <summary>
	/// Detected devices use the shared header directly at the start of the array type.
	/// </summary>
	internal static unsafe void ReleaseDetectedDeviceArray(AutoDiscovery.CDetectedDeviceArray* devices)
	{
		AutoDiscovery.CDetectedDevice* items = *(AutoDiscovery.CDetectedDevice**)devices;
		if (items != null)
		{
			DestructDetectedDevices(items, *(uint*)((nint)devices + 4));
			free(items);
		}
	}

	/// <summary>
	/// The data buffer lives at offset 4. Its memory is freed and the pointer set to null, so a
	/// repeated release frees nothing.
	/// </summary>
	internal static unsafe void ReleaseDataSourceReceivedData(CentralServer.CDataSourceReceivedData* received)
	{
		DataHelpers.CDataBuffer* buffer = (DataHelpers.CDataBuffer*)((nint)received + 4);
		free(*(void**)buffer);
		*(void**)buffer = null;
	}

	/// <summary>
	/// Zeroes the ints at offsets 0 through 16, stores 10 at offset 20 and returns the list;
	/// ReleaseNetworkAdapterList later releases it through ReleaseAdapterList.
	/// </summary>
	internal static unsafe CNetworkAdapterInformationList* InitNetworkAdapterList(CNetworkAdapterInformationList* list)
	{
		*(int*)list = 0;
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
		*(int*)((nint)list + 12) = 0;
		*(int*)((nint)list + 16) = 0;
		*(int*)((nint)list + 20) = 10;
		return list;
	}

	internal static unsafe void ReleaseNetworkAdapterList(CNetworkAdapterInformationList* list)
	{
		ReleaseAdapterList((NetworkAdapterNodeList*)list);
	}

	/// <summary>
	/// The host string is read from offset 4 of the ping request.
	/// </summary>
	internal static unsafe void ReleaseHostPingRequest(CentralServer.CHostPingRequest* request)
	{
		ElementHandle* host = (ElementHandle*)((nint)request + 4);
		ReleaseStringData(*(int*)host - 16);
	}

	/// <summary>
	/// The report result's data buffer sits at offset 8 and is nulled after being freed, like the
	/// received-data buffer.
	/// </summary>
	internal static unsafe void ReleaseReportResultBuffer(Reporting.CReportResult* result)
	{
		DataHelpers.CDataBuffer* buffer = (DataHelpers.CDataBuffer*)((nint)result + 8);
		free(*(void**)buffer);
		*(void**)buffer = null;
	}

	/// <summary>
	/// Releases the structure at offset 0 as an audit policy block, then frees the buffer at offset
	/// 20.
	/// </summary>
	internal static unsafe void ReleaseIntPairTreeMap(IntPairTreeMap* buffer)
	{
		ReleaseAuditPolicyBlock((AuditPolicyBlock*)buffer);
		void* data = *(void**)((nint)buffer + 20);
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// The installation tree at offset 0 is released first, then the separate buffer at offset 20
	/// is freed if set.
	/// </summary>
	internal static unsafe void ReleaseInstallationPackage(CentralServer.CInstallationPackageData* package)
	{
		ReleaseInstallationBlock((InstallationPackageTree*)package);
		void* data = *(void**)((nint)package + 20);
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// Data results are cast to the base result type and released by
	/// ReleaseObjectRequestResultBase.
	/// </summary>
	internal static unsafe void ReleaseObjectRequestResult(CentralServer.CObjectRequestResultData* result)
	{
		ReleaseObjectRequestResultBase((CentralServer.CObjectRequestResult*)result);
	}

	/// <summary>
	/// Object lists are destructed per element before the array is freed.
	/// </summary>
	internal static unsafe void ReleaseObjectListBlock(ObjectListBlock* buffer)
	{
		CentralServer.CObjectListData* items = *(CentralServer.CObjectListData**)buffer;
		if (items != null)
		{
			DestructObjectList(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Object request data and request blocks, at 759, own just one buffer at offset 0.
	/// </summary>
	internal static unsafe void ReleaseObjectRequestData(CentralServer.CObjectRequestData* request)
	{
		void* data = *(void**)request;
		if (data != null)
		{
			free(data);
		}
	}

	internal static unsafe void ReleaseObjectRequestBlock(ObjectRequestBlock* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// Converts a native array of 56-byte update result records into managed UpdateResult objects,
	/// one per element and in order. The container holds the element pointer at offset 0 and the
	/// count at offset 4.
	/// </summary>
	internal static unsafe List<CentralServer.UpdateResult> ReadUpdateResults(CentralServer.CUpdateResultData2* UpdateResultData2)
	{
		List<CentralServer.UpdateResult> list = new List<CentralServer.UpdateResult>();
		uint count = *(uint*)((nint)UpdateResultData2 + 4);
		int offset = 0;
		for (uint index = 0; index != count; index++)
		{
			// Re-reads the count on every pass. If it no longer exceeds the index, ThrowHResult is
			// called with E_INVALIDARG and the break ends the loop.
			if (index >= *(uint*)((nint)UpdateResultData2 + 4))
			{
				ThrowHResult(E_INVALIDARG);
				break;
			}
			// The offset grows by 56 per element, so element 2 starts 112 bytes past the array
			// start.
			CentralServer.CUpdateResultData* resultData = (CentralServer.CUpdateResultData*)(*(byte**)UpdateResultData2 + offset);
			CentralServer.UpdateResult updateResult = new CentralServer.UpdateResult();
			// A negative value at offset 52 marks a failed entry: it and the int at offset 48 go
			// to SetErrorCode, and the identifier map is not read.
			int errorCode = *(int*)((nint)resultData + 52);
			if (errorCode < 0)
			{
				updateResult.SetErrorCode(errorCode, *(int*)((nint)resultData + 48));
			}
			else
			{
				// A successful entry carries an identifier hash map at its start. Each node's int
				// at offset 0 becomes a key in updateResult.Map and its int at offset 4 the value.
				__POSITION* position = GetFirstIdentifierPosition((IdentifierHashMap*)resultData);
				if (position != null)
				{
					do
					{
						IdentifierHashMap.CNode* node = (IdentifierHashMap.CNode*)position;
						// The next position is taken from the current node before its pair is
						// copied, and the walk ends when it comes back null.
						position = (__POSITION*)GetNextIdentifierPosition((IdentifierHashMap*)resultData, node);
						updateResult.Map.Add(*(int*)node, *(int*)((nint)node + 4));
					}
					while (position != null);
				}
			}
			// Failed and successful entries are both appended, so the list length always equals
			// the number of records visited.
			list.Add(updateResult);
			offset += 56;
		}
		return list;
	}

	/// <summary>
	/// Update requests are destructed over the count at offset 4 before their storage is freed;
	/// ReleaseUpdateRequestBlock repeats this for the block type.
	/// </summary>
	internal static unsafe void ReleaseUpdateRequestData(CentralServer.CUpdateRequestData2* requests)
	{
		CentralServer.CUpdateRequestData* items = *(CentralServer.CUpdateRequestData**)requests;
		if (items != null)
		{
			DestructUpdateRequests(items, *(uint*)((nint)requests + 4));
			free(items);
		}
	}

	/// <summary>
	/// Frees the same 56-byte result records that ReadUpdateResults reads, after
	/// DestructUpdateResults runs over them.
	/// </summary>
	internal static unsafe void ReleaseUpdateResultData(CentralServer.CUpdateResultData2* results)
	{
		CentralServer.CUpdateResultData* items = *(CentralServer.CUpdateResultData**)results;
		if (items != null)
		{
			DestructUpdateResults(items, *(uint*)((nint)results + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseUpdateRequestBlock(UpdateRequestBlock* buffer)
	{
		CentralServer.CUpdateRequestData* items = *(CentralServer.CUpdateRequestData**)buffer;
		if (items != null)
		{
			DestructUpdateRequests(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Resource permissions use the shared header; DestroyResourcePermissions runs first.
	/// </summary>
	internal static unsafe void ReleaseResourcePermissions(CentralServer.CResourcesPermissionsData* permissions)
	{
		CentralServer.CResourcesPermissionData* items = *(CentralServer.CResourcesPermissionData**)permissions;
		if (items != null)
		{
			DestroyResourcePermissions(items, *(uint*)((nint)permissions + 4));
			free(items);
		}
	}

	/// <summary>
	/// Relation types own one buffer with no per-element teardown.
	/// </summary>
	internal static unsafe void ReleaseRelationTypes(CentralServer.CRelationTypeDatas* relationTypes)
	{
		void* data = *(void**)relationTypes;
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// Device models are destroyed element by element, then freed.
	/// </summary>
	internal static unsafe void ReleaseDeviceModels(CentralServer.CDeviceModelDatas* models)
	{
		CentralServer.CDeviceModelData* items = *(CentralServer.CDeviceModelData**)models;
		if (items != null)
		{
			DestroyDeviceModelData(items, *(uint*)((nint)models + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseServerStatusRequest(CentralServer.CServerStatusRequest* request)
	{
		ReleaseResourceDataArray((GrowableResourceDataArray*)request);
	}

	/// <summary>
	/// Server statuses, installation statuses and user session statuses each use the pointer-at-0,
	/// count-at-4 teardown.
	/// </summary>
	internal static unsafe void ReleaseServerStatusDatas(CentralServer.CServerStatusDatas* statuses)
	{
		CentralServer.CServerStatusData* items = *(CentralServer.CServerStatusData**)statuses;
		if (items != null)
		{
			DestructServerStatuses(items, *(uint*)((nint)statuses + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseStatusData(Installation.CStatusData* status)
	{
		Installation.CServerStatusData* items = *(Installation.CServerStatusData**)status;
		if (items != null)
		{
			DestructInstallServerStatuses(items, *(uint*)((nint)status + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseUserSessionStatus(ClientSessions.CUserSessionStatusResponse* response)
	{
		ClientSessions.CUserSessionStatusData* items = *(ClientSessions.CUserSessionStatusData**)response;
		if (items != null)
		{
			DestructUserSessionStatuses(items, *(uint*)((nint)response + 4));
			free(items);
		}
	}

	/// <summary>
	/// Name and identifier pairs go to FreeNameIdentifierPairs; PTZ tours at 906 go to their own
	/// block routine.
	/// </summary>
	internal static unsafe void ReleaseNameIdentifierPairs(NameIdentifierPairs* buffer)
	{
		FreeNameIdentifierPairs((NameIdentifierPairArray*)buffer);
	}

	internal static unsafe void ReleasePtzTours(CentralServer.CPtzToursData* tours)
	{
		ReleasePtzToursBlock((PtzTourArray*)tours);
	}

	/// <summary>
	/// The Brb and Alb blocks are both released by ReleasePlayerBlock as player blocks.
	/// </summary>
	internal static unsafe void ReleaseAvhBrbData(AvhBlockBrb* buffer)
	{
		ReleasePlayerBlock((PlayerBlockAvh*)buffer);
	}

	internal static unsafe void ReleaseAlbData(DataBlockAlb* buffer)
	{
		ReleasePlayerBlock((PlayerBlockAvh*)buffer);
	}

	/// <summary>
	/// Camio boxes are destructed per element before free.
	/// </summary>
	internal static unsafe void ReleaseCamioBoxBlock(CamioBoxBlock* buffer)
	{
		CCamioBox* items = *(CCamioBox**)buffer;
		if (items != null)
		{
			DestructCamioBoxes(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// The configuration test request keeps its string at offset 8, while the response at 937 keeps
	/// it at offset 4.
	/// </summary>
	internal static unsafe void ReleaseConfigurationTestRequest(ExternalDatabases.CConfigurationTestRequest* request)
	{
		ElementHandle* text = (ElementHandle*)((nint)request + 8);
		ReleaseStringData(*(int*)text - 16);
	}

	internal static unsafe void ReleaseConfigurationTestResponse(ExternalDatabases.CConfigurationTestResponse* response)
	{
		ElementHandle* text = (ElementHandle*)((nint)response + 4);
		ReleaseStringData(*(int*)text - 16);
	}

	/// <summary>
	/// Device command requests and responses each hold a string at offset 0.
	/// </summary>
	internal static unsafe void ReleaseDeviceCommandRequest(CentralServer.CExecuteDeviceCommandRequestData* request)
	{
		ReleaseStringData(*(int*)request - 16);
	}

	internal static unsafe void ReleaseDeviceCommandResponse(CentralServer.CExecuteDeviceCommandResponseData* response)
	{
		ReleaseStringData(*(int*)response - 16);
	}

	/// <summary>
	/// Clears the VARIANT stored at offset 8 of the response with VariantClear, which frees what
	/// the variant holds and leaves it empty.
	/// </summary>
	internal static unsafe void ReleaseAvailableVideoAnalyticsResponse(Analytics.CAvailableVideoAnalyticsConfigurationsResponse* response)
	{
		VariantClear((tagVARIANT*)((nint)response + 8));
	}

	/// <summary>
	/// The tagging test request keeps its string at offset 8.
	/// </summary>
	internal static unsafe void ReleaseTaggingTestRequest(CentralServer.CTaggingTestRequest* request)
	{
		ElementHandle* text = (ElementHandle*)((nint)request + 8);
		ReleaseStringData(*(int*)text - 16);
	}

	/// <summary>
	/// Both VCA class info types are released by ReleaseBzvData as a VcaClassInfoArray.
	/// </summary>
	internal static unsafe void ReleaseVcaClassInfos(OpenVcaEngineDetector.VcaClassInfos* buffer)
	{
		ReleaseBzvData((VcaClassInfoArray*)buffer);
	}

	internal static unsafe void ReleaseVcaClassInfoList(VcaClassInfoList* buffer)
	{
		ReleaseBzvData((VcaClassInfoArray*)buffer);
	}

	/// <summary>
	/// The available encryption response owns a single buffer at offset 0.
	/// </summary>
	internal static unsafe void ReleaseAvailableEncryptionResponse(CentralServer.CAvailableEncryptionResponse* response)
	{
		void* data = *(void**)response;
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// The cloud URL response and the test connection request hold their strings at offset 0; the
	/// test connection response at 993 holds its string at offset 4.
	/// </summary>
	internal static unsafe void ReleaseCloudUrlResponse(CloudConnector.CCloudUrlResponse* response)
	{
		ReleaseStringData(*(int*)response - 16);
	}

	internal static unsafe void ReleaseTestConnectionRequest(CloudConnector.CTestConnectionRequest* request)
	{
		ReleaseStringData(*(int*)request - 16);
	}

	internal static unsafe void ReleaseTestConnectionResponse(CloudConnector.CTestConnectionResponse* response)
	{
		ElementHandle* text = (ElementHandle*)((nint)response + 4);
		ReleaseStringData(*(int*)text - 16);
	}

	/// <summary>
	/// Server folders are released through the installation package hash table routine.
	/// </summary>
	internal static unsafe void ReleaseServerFolders(CentralServer.CServerFolders* folders)
	{
		ReleaseInstallationPackageHashTable((InstallationPackageHashTable*)folders);
	}

	/// <summary>
	/// The SMS, mail, TSDB error and error responses each hold a string at offset 4, while the
	/// modem status response, DB request and text request hold one at offset 0.
	/// </summary>
	internal static unsafe void ReleaseSendSmsResponse(Notification.CSendSmsResponse* response)
	{
		ElementHandle* text = (ElementHandle*)((nint)response + 4);
		ReleaseStringData(*(int*)text - 16);
	}

	internal static unsafe void ReleaseGmsModemStatusResponse(Notification.CGmsModemStatusResponse* response)
	{
		ReleaseStringData(*(int*)response - 16);
	}

	internal static unsafe void ReleaseWriteJsonRequest(TimeSeriesDatabaseModule.External.CWriteJsonRequest* request)
	{
		ElementHandle* text = (ElementHandle*)((nint)request + 4);
		ReleaseStringData(*(int*)text - 16);
	}

	internal static unsafe void ReleaseTsdbErrorResponse(TimeSeriesDatabaseModule.External.CErrorResponse* response)
	{
		ElementHandle* text = (ElementHandle*)((nint)response + 4);
		ReleaseStringData(*(int*)text - 16);
	}

	internal static unsafe void ReleaseDbRequest(TimeSeriesDatabaseModule.External.CDbRequest* request)
	{
		ReleaseStringData(*(int*)request - 16);
	}

	internal static unsafe void ReleaseSendMailResponse(Notification.CSendMailResponse* response)
	{
		ElementHandle* text = (ElementHandle*)((nint)response + 4);
		ReleaseStringData(*(int*)text - 16);
	}

	internal static unsafe void ReleaseTextRequest(CentralServer.CTextRequest* request)
	{
		ReleaseStringData(*(int*)request - 16);
	}

	internal static unsafe void ReleaseErrorResponse(CentralServer.CErrorResponse* response)
	{
		ElementHandle* text = (ElementHandle*)((nint)response + 4);
		ReleaseStringData(*(int*)text - 16);
	}

	/// <summary>
	/// Storage disks, external user groups and external users each use the shared destroy-then-free
	/// teardown.
	/// </summary>
	internal static unsafe void ReleaseStorageDiskBlock(StorageDiskBlock* buffer)
	{
		CStorageDiskData* items = *(CStorageDiskData**)buffer;
		if (items != null)
		{
			DestroyStorageDiskData(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseExternalUserGroupBlock(ExternalUserGroupBlock* buffer)
	{
		CentralServer.CExternalUserGroup* items = *(CentralServer.CExternalUserGroup**)buffer;
		if (items != null)
		{
			DestroyExternalUserGroups(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	internal static unsafe void ReleaseExternalUserBlock(ExternalUserBlock* buffer)
	{
		CentralServer.CExternalUser* items = *(CentralServer.CExternalUser**)buffer;
		if (items != null)
		{
			DestroyExternalUsers(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}

	/// <summary>
	/// Releases only the string at offset 36 that CopyAutoBackupConfiguration assigns through
	/// AssignStringRef; the numeric fields need no cleanup.
	/// </summary>
	internal static unsafe void ReleaseAutoBackupConfigurationString(CentralServer.CAutoBackupConfigurationData* configuration)
	{
		ElementHandle* text = (ElementHandle*)((nint)configuration + 36);
		ReleaseStringData(*(int*)text - 16);
	}

	/// <summary>
	/// The COM port list is released as a StringNodeList.
	/// </summary>
	internal static unsafe void ReleaseComPortList(CentralServer.CComPortListData* ports)
	{
		ReleaseComPortBlock((StringNodeList*)ports);
	}

	/// <summary>
	/// Lenses use the shared header: pointer at 0, count at 4.
	/// </summary>
	internal static unsafe void ReleaseLensArray(CentralServer.CLensArrayData* lenses)
	{
		CentralServer.CLensData* items = *(CentralServer.CLensData**)lenses;
		if (items != null)
		{
			DestroyLenses(items, *(uint*)((nint)lenses + 4));
			free(items);
		}
	}

	/// <summary>
	/// The server array sits at the top of the statistics record; storages and channels are
	/// released by the separate methods above.
	/// </summary>
	internal static unsafe void ReleaseArchiveStatistics(CentralServer.CArchiveStatisticData* statistics)
	{
		CentralServer.CArchiveStatisticData.CServer* items = *(CentralServer.CArchiveStatisticData.CServer**)statistics;
		if (items != null)
		{
			DestroyArchiveServers(items, *(uint*)((nint)statistics + 4));
			free(items);
		}
	}

	/// <summary>
	/// The geo map URL holds its string at offset 0.
	/// </summary>
	internal static unsafe void ReleaseGeoMapUrl(CentralServer.CGeoMapUrl* url)
	{
		ReleaseStringData(*(int*)url - 16);
	}

	/// <summary>
	/// User effective privileges and their block form, at 1124, each free one buffer at offset 0.
	/// </summary>
	internal static unsafe void ReleaseUserEffectivePrivileges(CentralServer.CUserEffectivePrivileges* privileges)
	{
		void* data = *(void**)privileges;
		if (data != null)
		{
			free(data);
		}
	}

	internal static unsafe void ReleaseUserEffectivePrivilegeBlock(UserEffectivePrivilegeBlock* buffer)
	{
		void* data = *(void**)buffer;
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// The string-keyed tree at offset 0 goes through ReleaseCalData, then the buffer at offset 20
	/// is freed, as in the audit-policy and installation releases.
	/// </summary>
	internal static unsafe void ReleaseStringKeyMap(StringKeyMap* buffer)
	{
		ReleaseCalData((StringKeyTree*)buffer);
		void* data = *(void**)((nint)buffer + 20);
		if (data != null)
		{
			free(data);
		}
	}

	/// <summary>
	/// VCA counter values are destroyed over the counted array, then freed.
	/// </summary>
	internal static unsafe void ReleaseVcaCounterValues(CentralServer.CVcaCounterValuesData* values)
	{
		CentralServer.CVcaCounterValue* items = *(CentralServer.CVcaCounterValue**)values;
		if (items != null)
		{
			DestroyVcaCounterValues(items, *(uint*)((nint)values + 4));
			free(items);
		}
	}

	/// <summary>
	/// Releases the string at offset 8 of a single counter value.
	/// </summary>
	internal static unsafe void ReleaseVcaCounterValue(CentralServer.CVcaCounterValue* value)
	{
		ElementHandle* text = (ElementHandle*)((nint)value + 8);
		ReleaseStringData(*(int*)text - 16);
	}

	/// <summary>
	/// A report request is released as report configuration data.
	/// </summary>
	internal static unsafe void ReleaseReportRequest(Reporting.CReportRequest* request)
	{
		ReleaseReportConfigData((CentralServer.CReportConfigData*)request);
	}

	/// <summary>
	/// The Bti data block is forwarded to ReleaseBzzData.
	/// </summary>
	internal static unsafe void ReleaseBtiData(DataBlockBti* buffer)
	{
		ReleaseBzzData((DataBlockBzz*)buffer);
	}

	/// <summary>
	/// Access-control event descriptions are destructed per element before their storage is freed.
	/// </summary>
	internal static unsafe void ReleaseAccessControlEventDescriptionBlock(AccessControlEventDescriptionBlock* buffer)
	{
		CAccessControlEventDescription* items = *(CAccessControlEventDescription**)buffer;
		if (items != null)
		{
			DestructAccessControlEvents(items, *(uint*)((nint)buffer + 4));
			free(items);
		}
	}
}
