using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Quanelin.DomainResources;
using Srv;

namespace Quanelin
{
	public partial class Domain
	{
		/// <summary>
		/// What the server sends once the connection is up reaches the status handlers through
		/// their dispatchers: its alert bookmarks, each of its messages and the client upgrade it
		/// offers (nothing after a refusal).
		/// </summary>
		private unsafe void DispatchServerEvents(VMSServer.IDomain server)
		{
			List<UserBookmark> bookmarks = NativeModule.ReadServerReply(reply => server.GetEvents(VMSServer.EventList.AlertBookmarks, reply)).Cast<object[]>().Select(ToAlertBookmark).ToList();
			if (bookmarks.Count != 0)
			{
				DispatchAlertBookmarks(bookmarks);
			}
			foreach (object[] message in NativeModule.ReadServerReply(reply => server.GetEvents(VMSServer.EventList.Messages, reply)))
			{
				ShowMessageCommand command = new ShowMessageCommand
				{
					Flags = (ShowMessageCommandFlags)message[0],
					Message = (string)message[1],
					ChannelPaneId = (int)message[2],
					AudioId = (int)message[3],
					RequestId = (int)message[4],
					RequestTimeoutSeconds = (int)message[5],
					EventTime = DateTime.Now
				};
				DispatchHandle(command, (b, handler) => Module1.DispatchShowMessageCommand((CDomainStatusHandlerWrapper.CShowCommandAction*)b, handler), b => Module1.ReleaseShowCommandAction((CDomainStatusHandlerWrapper.CShowCommandAction*)b));
			}
			foreach (object[] offer in NativeModule.ReadServerReply(reply => server.GetEvents(VMSServer.EventList.UpgradeOffers, reply)))
			{
				DispatchUpgradeOffer(offer.Cast<string>().ToArray());
			}
		}

		/// <summary>
		/// A bookmark record: id, channel, title, description, start, end, severity, state, and
		/// the comments (text, time, user) once it has any.
		/// </summary>
		internal static UserBookmark ToAlertBookmark(object[] record)
		{
			return new UserBookmark
			{
				Id = (int)record[0],
				ChannelId = (int)record[1],
				Title = (string)record[2],
				Description = (string)record[3],
				TimeFrom = (DateTime)record[4],
				TimeTo = (DateTime)record[5],
				Updated = (DateTime)record[5],
				Severity = (CentralServer.Severity)(int)record[6],
				State = (BookmarkState)(int)record[7],
				Comments = record.Length > 8 ? ((object[])record[8]).Cast<object[]>().Select(c => new BookmarkComment { Description = (string)c[0], Created = (DateTime)c[1], UserName = (string)c[2], Type = BookmarkCommentType.Text }).ToList() : new List<BookmarkComment>()
			};
		}

		/// <summary>
		/// Changes the server's alert bookmark as flags say (bookmark's severity and state, comment
		/// added) and gives it as the server then holds it; the status handlers hear of the changed
		/// bookmark too. Null when the server holds no such bookmark.
		/// </summary>
		public unsafe UserBookmark UpdateUserBookmark(UserBookmark bookmark, UserBookmark.UpdateFlags flags, string comment)
		{
			VMSServer.IAlertBookmarks server = NativeModule.FromServerPointer<VMSServer.IAlertBookmarks>(m_pDomain.GetPtr());
			object[] record = NativeModule.ReadServerReply(reply => server.UpdateAlertBookmark((int)bookmark.Id, (int)flags, (int)bookmark.Severity, (int)bookmark.State, comment, reply));
			if (record.Length == 0)
			{
				return null;
			}
			DispatchAlertBookmarks(new List<UserBookmark> { ToAlertBookmark(record) });
			return ToAlertBookmark(record);
		}

		private unsafe void DispatchAlertBookmarks(List<UserBookmark> bookmarks)
		{
			DispatchHandle(new AlertBookmarksUpdatingEventArgs(0, bookmarks), (b, handler) => Module1.DispatchAlertBookmarksUpdate((CDomainStatusHandlerWrapper.CAlertBookmarksAction*)b, handler), b => Module1.ReleaseAlertBookmarksAction((CDomainStatusHandlerWrapper.CAlertBookmarksAction*)b));
		}

		/// <summary>
		/// An action block holding a handle of value, dispatched to each handler, then released.
		/// </summary>
		private unsafe void DispatchHandle(object value, Action<IntPtr, IManagedDomainStatusHandler> dispatch, Action<IntPtr> release)
		{
			IntPtr action = Marshal.AllocHGlobal(4);
			Marshal.WriteInt32(action, (int)GCHandle.ToIntPtr(GCHandle.Alloc(value)));
			try
			{
				NativeModule.NotifyDomainStatusHandlers(m_pManagedHandlerWrapper.op_MemberSelection(), handler => dispatch(action, handler));
			}
			finally
			{
				release(action);
				Marshal.FreeHGlobal(action);
			}
		}

		/// <summary>
		/// The upgrade action points at the response: the host, package address and version, one
		/// string pointer each.
		/// </summary>
		private unsafe void DispatchUpgradeOffer(string[] offer)
		{
			IntPtr action = Marshal.AllocHGlobal(16);
			for (int i = 0; i < 3; i++)
			{
				Marshal.WriteInt32(action, 4 + 4 * i, (int)Marshal.StringToHGlobalUni(offer[i]));
			}
			Marshal.WriteInt32(action, (int)action + 4);
			try
			{
				NativeModule.NotifyDomainStatusHandlers(m_pManagedHandlerWrapper.op_MemberSelection(), handler => Module1.DispatchUpgradeOffered((CDomainStatusHandlerWrapper.CUpgradeAction*)action, handler));
			}
			finally
			{
				for (int i = 0; i < 3; i++)
				{
					Marshal.FreeHGlobal((IntPtr)Marshal.ReadInt32(action, 4 + 4 * i));
				}
				Marshal.FreeHGlobal(action);
			}
		}
	}
}
