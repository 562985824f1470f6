using System;
using System.Collections.Generic;
using Quanelin.DomainResources;
using VMSServer;

namespace Quanelin
{
	public partial class Domain
	{
		/// <summary>
		/// Reads the server's resource lists into the native change arrays, through Module1's
		/// readers into one update with the server's features, and hands that to the status handlers.
		/// </summary>
		private unsafe void DispatchResources(VMSServer.IDomain server)
		{
			DomainResourceUpdatingEventArgs args = new DomainResourceUpdatingEventArgs();
			ReadResources(server, ResourceList.Servers, typeof(ClientSessions.CServerData), 52u, null,
				p => Module1.ReadServerChanges(args.Servers.Added, args.Servers.Updated, (NativeLists.ServerArray*)p),
				p => Module1.ReleaseAqsData((NativeLists.ServerArray*)p));
			ReadResources(server, ResourceList.Channels, typeof(ClientSessions.CChannelData), 52u, null,
				p => Module1.ReadChannelChanges(args.Channels.Added, args.Channels.Updated, (NativeLists.ChannelArray*)p),
				p => Module1.ReleaseChannelArray((NativeLists.ChannelArray*)p));
			ReadResources(server, ResourceList.Layouts, typeof(ClientSessions.CLayoutData), 60u, AppendLayoutViewPorts,
				p => Module1.ReadLayoutChanges(args.Layouts.Added, args.Layouts.Updated, (NativeLists.LayoutArray*)p),
				p => Module1.ReleaseAqvData((NativeLists.LayoutArray*)p));
			ReadResources(server, ResourceList.VisualGroups, typeof(ClientSessions.CResourceData), 28u, null,
				p => Module1.ReadResourceChanges(args.Resources.Added, args.Resources.Updated, (NativeLists.ResourceArray*)p),
				p => Module1.ReleaseAqqData((NativeLists.ResourceArray*)p));
			ReadResources(server, ResourceList.Relations, typeof(ClientSessions.CRelationData), 12u, null,
				p => ReadRelations(args.AddedResourceRelations, (byte*)p),
				p => Module1.ReleaseArray((void*)p, 12u));
			ReadResources(server, ResourceList.ClientUnits, typeof(ClientSessions.CClientUnitData), 36u, null,
				p => Module1.ReadClientUnitChanges(args.ClientUnits.Added, args.ClientUnits.Updated, (NativeLists.ClientUnitArray*)p),
				p => Module1.ReleaseClientUnitArray((NativeLists.ClientUnitArray*)p));
			ReadResources(server, ResourceList.VideoWalls, typeof(ClientSessions.CVideoWallData), 64u, AppendVideoWallScreens,
				p => Module1.ReadVideoWallChanges(args.VideoWalls.Added, args.VideoWalls.Updated, (NativeLists.VideoWallArray*)p),
				p => Module1.ReleaseAqwData((NativeLists.VideoWallArray*)p));
			ReadResources(server, ResourceList.ControlPanels, typeof(ClientSessions.CControlPanel), 48u, null,
				p => Module1.ReadControlPanelChanges(args.ControlPanels.Added, args.ControlPanels.Updated, (NativeLists.ControlPanelArray*)p),
				p => Module1.ReleaseControlPanelArray((NativeLists.ControlPanelArray*)p));
			ReadResources(server, ResourceList.ControlPanelItems, typeof(ClientSessions.CControlPanelItem), 32u, null,
				p => Module1.ReadControlPanelItemChanges(args.ControlPanelItems.Added, args.ControlPanelItems.Updated, (NativeLists.ControlPanelItemArray*)p),
				p => Module1.ReleaseControlPanelItemArray((NativeLists.ControlPanelItemArray*)p));
			ReadResources(server, ResourceList.ArchiveTracks, typeof(Srv.CArchiveTrack), 48u, null,
				p => args.UpdatedArchiveTracks.AddRange(Module1.ReadArchiveTracks((NativeLists.ArchiveTrackArray*)p)),
				p => Module1.ReleaseArray((void*)p, 48u, 4, 12, 24));
			args.Features = (ServerFeatures)server.GetFeatures();
			DispatchHandle(args, (b, handler) => Module1.DispatchDomainResourcesChanged((Srv.CDomainStatusHandlerWrapper.CResourcesAction*)b, handler), b => Module1.ReleaseResourcesAction((Srv.CDomainStatusHandlerWrapper.CResourcesAction*)b));
		}

		/// <summary>
		/// A video wall command of the server for a screen this connection subscribed to (wall,
		/// screen, initiator, flags, type, data: the screen's layout, or one view port's index,
		/// resource and lock), handed to the status handlers through the video wall action (a
		/// handle of the command).
		/// </summary>
		private unsafe void DispatchVideoWallCommands(object[] fields)
		{
			object[] data = (object[])fields[5];
			VideoWallCommand command;
			if ((VideoWallCommandTypes)(int)fields[4] == VideoWallCommandTypes.CustomLayout)
			{
				command = new VideoWallCommand((int)fields[0], (int)fields[1], ToVideoWallLayout(data));
			}
			else
			{
				var viewPort = new ViewPortVideoWallCommandData { ViewPortIndex = (int)data[0] };
				viewPort.ViewPort.ObjectId = (int)data[1];
				viewPort.ViewPort.IsLocked = (int)data[2] != 0;
				command = new VideoWallCommand((int)fields[0], (int)fields[1], viewPort);
			}
			command.Initiator = (string)fields[2];
			command.Flags = (VideoWallCommandFlags)(int)fields[3];
			DispatchHandle(command, (b, handler) => Module1.DispatchVideoWallCommand((Srv.CDomainStatusHandlerWrapper.CVideoWallAction*)b, handler), b => Module1.FreeVideoWallHandle((VideoWallCommandRoot*)b));
		}

		/// <summary>
		/// Asks the server for its licence and hands it to the status handlers (the licence
		/// action points to the licence record): its first licence, or none when it refuses.
		/// </summary>
		private unsafe void DispatchLicenseInfo(VMSServer.IDomain server)
		{
			object[] licenses = new object[0];
			try
			{
				licenses = NativeModule.ReadServerReply(server.GetLicenses);
			}
			catch (CentralServer.CSException)
			{
			}
			byte* license = (byte*)Module1.calloc(1u, 112u);
			int* action = (int*)Module1.calloc(1u, 4u);
			*action = (int)license;
			try
			{
				if (licenses.Length != 0)
				{
					NativeModule.ReadRecordForm(license, typeof(LicenseHelpers.CSimpleLicenseData), (object[])licenses[0]);
				}
				NativeModule.NotifyDomainStatusHandlers(m_pManagedHandlerWrapper.op_MemberSelection(), handler => Module1.DispatchLicenseInfo((Srv.CDomainStatusHandlerWrapper.CLicenseInfoAction*)action, handler));
			}
			finally
			{
				Module1.free(action);
				Module1.free(license);
			}
		}

		private static unsafe void ReadResources(VMSServer.IDomain server, ResourceList list, Type record, uint recordSize, Action<IntPtr, object[]> fill, Action<IntPtr> read, Action<IntPtr> release)
		{
			object[] records = NativeModule.ReadServerReply(reply => server.GetResources(list, reply));
			NativeModule.ReadServerRecords(records, record, recordSize, fill, read, release);
		}

		/// <summary>
		/// A layout's view ports (its form's eighth element) go into its view port array at 32,
		/// one GetLayoutViewPortAt slot each.
		/// </summary>
		private static unsafe void AppendLayoutViewPorts(IntPtr layout, object[] fields)
		{
			foreach (object viewPort in (object[])fields[7])
			{
				CentralServer.CLayoutViewPortData* slot = Module1.GetLayoutViewPortAt((NativeLists.LayoutViewPortArray*)((byte*)layout + 32));
				NativeModule.ReadRecordForm(slot, typeof(CentralServer.CLayoutViewPortData), (object[])viewPort);
			}
		}

		/// <summary>
		/// A video wall's screens (its form's eighth element) go into its screen array at 36, one
		/// GetVideoWallScreenAt slot each.
		/// </summary>
		private static unsafe void AppendVideoWallScreens(IntPtr videoWall, object[] fields)
		{
			foreach (object screen in (object[])fields[7])
			{
				CentralServer.CVideoWallScreenData* slot = Module1.GetVideoWallScreenAt((NativeLists.VideoWallItems*)((byte*)videoWall + 36));
				NativeModule.ReadRecordForm(slot, typeof(CentralServer.CVideoWallScreenData), (object[])screen);
			}
		}

		/// <summary>The relations of an array of 12-byte relation records.</summary>
		private static unsafe void ReadRelations(List<Relation> relations, byte* array)
		{
			byte* items = *(byte**)array;
			for (uint i = 0; i < *(uint*)(array + 4); i++)
			{
				relations.Add(new Relation((ClientSessions.CRelationData*)(items + i * 12u)));
			}
		}
	}
}
