/*
 * Runs a bookmark search panel: it builds a set of search criteria, and on each search sends one
 * request per connected server through a bookmark reader, gathering results as progress events
 * stream in. Readers still working are tracked in _readers. Each one is released once a progress
 * event carries any non-None flag, and the search completes when that list empties or the user
 * cancels. Choosing a result seeks the player to the bookmark's start and selects its channel,
 * popping the channel up first if the player lacks it. Results can be exported as event entries,
 * and they are wiped when a server disconnects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CentralServer;

using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.Messages;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Generic.Export.EventEntries;
using VELMERIX.Application.Views.Generic.SearchCriterias;
using VELMERIX.Application.Views.Layouts.Notifications;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;

using GalaSoft.MvvmLight.Messaging;

using Quanelin;
using Quanelin.DomainResources;

using Ralsavel.Diagnostics;

using WindowService = VELMERIX.Application.Services.Windows.WindowService;
using Resources = VELMERIX.Application.Properties.Resources;
using Server = VELMERIX.Application.Services.Resources.Server;
using BookmarkReader = VELMERIX.Application.Services.Resources.BookmarkReader;
using UserBookmark = VELMERIX.Application.Services.Resources.UserBookmark;
using Channel = VELMERIX.Application.Services.Resources.Channel;
using BookmarkState = CentralServer.BookmarkState;

namespace VELMERIX.Application.Views.Layouts {

	public class SearchBookmarksViewModel : ViewModel, IExportEventEntriesProvider, IDisposable {
		/// <summary>
		/// Row cap sent with every per-server request; a response flagged LimitExceeded is reported
		/// as an error.
		/// </summary>
		private const int RequestBookmarksLimit = 9999;
		/// <summary>
		/// Written over a successful result code when the server flags LimitExceeded, so the
		/// overflow goes through the same notification path as a real failure.
		/// </summary>
		private const int SearchUserBookmarkOverflowError = 20316258;

		/// <summary>
		/// Readers whose search is still running. Progress from a reader missing from this list is
		/// ignored, so events from cancelled or replaced searches do nothing.
		/// </summary>
		private readonly List<BookmarkReader> _readers = new List<BookmarkReader>();
		private readonly PlayerViewModel _player;
		private readonly PlayerChannelSourceSearchCriteria _sourceCriteria;
		private readonly IntervalSearchCriteria _bookmarkTimeCriteria;
		private readonly IntervalSearchCriteria _bookmarkCreationTimeCriteria;
		private readonly StringSearchCriteria _bookmarkTitleCriteria;
		private readonly StringSearchCriteria _bookmarkDescriptionCriteria;
		private readonly TagsSearchCriteria _bookmarkSeveritySearchCriteria;
		private readonly TagsSearchCriteria _bookmarkStateSearchCriteria;

		/// <summary>
		/// Holds a status message, either "nothing found" or a generic error, rather than the
		/// results; null means no message is shown.
		/// </summary>
		private object _searchResult;
		private UserBookmark _selectedBookmark;

		public SearchBookmarksViewModel(PlayerViewModel player) {
			_player = player;

			Title = Resources.STR_SearchBookmarksViewModel_Title;
			ToolTipTitle = Resources.STR_SearchBookmarksViewModel_ToolTip_Title;
			ToolTipDescription = Resources.STR_SearchBookmarksViewModel_ToolTip_Description;
			Icon = "BookmarkIcon";

			_sourceCriteria = new PlayerChannelSourceSearchCriteria(_player, PlayerChannelSourceSearchCriteria.Behaviors.AllowAny | PlayerChannelSourceSearchCriteria.Behaviors.TrackChannelRequired);
			_bookmarkTimeCriteria = new IntervalSearchCriteria(Services.LayoutAppearance.TimeIntervalSelectionUsageLocation.BookmarksSearchByTime) {
				Title = Resources.STR_SearchBookmarksViewModel_BookmarkTimeCriteria_Title,
				Description = Resources.STR_SearchBookmarksViewModel_BookmarkTimeCriteria_Description,
				IsOptional = true
			};
			// Starts deselected, so unless the user turns it on, both creation bounds are sent as
			// DateTime.MinValue.
			_bookmarkCreationTimeCriteria = new IntervalSearchCriteria(Services.LayoutAppearance.TimeIntervalSelectionUsageLocation.BookmarksSearchByCreationTime) {
				Title = Resources.STR_SearchBookmarksViewModel_BookmarkCreationTimeCriteria_Title,
				Description = Resources.STR_SearchBookmarksViewModel_BookmarkCreationTimeCriteria_Description,
				IsOptional = true,
				IsSelected = false
			};
			_bookmarkTitleCriteria = new StringSearchCriteria {
				Title = Resources.STR_SearchBookmarksViewModel_BookmarkTitleCriteria_Title,
				Description = Resources.STR_SearchBookmarksViewModel_BookmarkTitleCriteria_Description,
			};
			_bookmarkDescriptionCriteria = new StringSearchCriteria {
				Title = Resources.STR_SearchBookmarksViewModel_BookmarkDescriptionCriteria_Title,
				Description = Resources.STR_SearchBookmarksViewModel_BookmarkDescriptionCriteria_Description,
			};
			_bookmarkSeveritySearchCriteria = new TagsSearchCriteria(Services.Resources.Severities.Values.Cast<object>()) {
				Title = Resources.STR_UserBookmarkSeveritySearchCriteria_Title,
				Description = Resources.STR_UserBookmarkSeveritySearchCriteria_Description,
			};
			_bookmarkStateSearchCriteria = new TagsSearchCriteria(Services.Resources.BookmarkStates.Values.Cast<object>()) {
				Title = Resources.STR_SearchBookmarksViewModel_BookmarkStateCriteria_Title,
				Description = Resources.STR_SearchBookmarksViewModel_BookmarkStateCriteria_Description,
			};
			// States go out as the selected list, so fixed bookmarks are left out of searches
			// unless the user selects that state again.
			_bookmarkStateSearchCriteria.SelectedValues.Remove(BookmarkState.Fixed); // exclude 'fixed' state from search

			SearchCriterias = new SearchCriteriasViewModel {
				IsCancelable = true
			};
			SearchCriterias.AddCriterias(_sourceCriteria, _bookmarkTimeCriteria, _bookmarkCreationTimeCriteria, _bookmarkTitleCriteria, _bookmarkDescriptionCriteria, _bookmarkSeveritySearchCriteria, _bookmarkStateSearchCriteria);
			SearchCriterias.SearchRequested += OnSearch;
			SearchCriterias.CancelRequested += OnCancel;

			OpenBookmarkCommand = new WindowRelayCommand(OnOpenBookmark, CanOpenBookmark);

			Bookmarks = new BindingCollection<UserBookmark>();

			// Undone in Dispose by Messenger.Default.Unregister(this).
			Messenger.Default.Register<ConnectDisconnectMessage>(this, HandleDisconnect);
		}

		public SearchCriteriasViewModel SearchCriterias { get; private set; }

		public object SearchResult {
			get => _searchResult;
			set => SetProperty(ref _searchResult, value);
		}

		public IWindowCommand OpenBookmarkCommand { get; private set; }

		public BindingCollection<UserBookmark> Bookmarks { get; private set; }

		public UserBookmark SelectedBookmark {
			get => _selectedBookmark;
			set {
				// SetProperty returns false for an unchanged value, so picking the same bookmark
				// again does not seek again; null, as set by Clear, leaves the player alone.
				if (!SetProperty(ref _selectedBookmark, value)) {
					return;
				}
				if (_selectedBookmark is null) {
					return;
				}

				_player.GotoTime(_selectedBookmark.SinceTime, immediately: true);

				var resource = _selectedBookmark.Channel;
				if (resource is null) {
					return;
				}
				// If the channel is not among the player's channels, it is popped up in the
				// primary frame and the lookup is tried once more. The second result is ignored,
				// so nothing is selected if the popup does not add the channel.
				if (SelectChannel(resource)) {
					return;
				}

				Domains.CurrentDomain.ResolveService<WindowService>().GetPrimaryFrameForegrounds().PopupResource(resource, MediaPopupFlags.None);
				SelectChannel(resource);
			}
		}

		string IExportEventEntriesProvider.ExportTitle => Title;

		/// <summary>
		/// Only bookmarks already received count; a search still running or cancelled can export a
		/// partial list.
		/// </summary>
		bool IExportEventEntriesProvider.HaveExportEventEntries => Bookmarks.Count > 0;

		Quanelin.Export.EventEntriesExportData IExportEventEntriesProvider.GetExportEventEntries() {
			var converter = new BookmarksToEventEntriesExportDataConverter();
			return converter.Convert(Bookmarks);
		}

		/// <summary>
		/// Clear detaches and disposes every running reader before the messenger registration is
		/// dropped.
		/// </summary>
		public void Dispose() {
			_bookmarkTimeCriteria.Dispose();
			_bookmarkCreationTimeCriteria.Dispose();
			Clear();
			Messenger.Default.Unregister(this);
		}

		/// <summary>
		/// Every reader made here must go through ReleaseReader, which unsubscribes it before
		/// disposing it.
		/// </summary>
		private BookmarkReader CreateReader(Server server) {
			var reader = server.CreateBookmarkReader(BookmarkReaderOperationType.Search);
			reader.SearchProgress += OnBookmarkReaderSearchProgress;
			return reader;
		}

		private void ReleaseReader(BookmarkReader reader) {
			reader.SearchProgress -= OnBookmarkReaderSearchProgress;
			reader.SafeDispose();
		}

		/// <summary>
		/// Setting SelectedBookmark to null hits the setter's null check, so clearing never moves
		/// the player.
		/// </summary>
		private void Clear() {
			foreach (var reader in _readers) {
				ReleaseReader(reader);
			}
			_readers.Clear();

			SearchResult = null;
			Bookmarks.Clear();
			SelectedBookmark = null;
		}

		private void OnSearch(object sender, SearchRequestedEventArgs e) {
			// Drops any earlier search first, so its late progress events fail the _readers check.
			Clear();

			// Both filters are read once and shared by the requests to every server.
			var selectedSeverities = _bookmarkSeveritySearchCriteria.GetSelectedValues<Severity>();
			var selectedStates = _bookmarkStateSearchCriteria.GetSelectedValues<BookmarkState>().ToList();

			foreach (var entry in _sourceCriteria.GetTracks()) {
				var server = entry.Key;
				// When no server is connected, no reader starts and OnSearchCompleted is never
				// reached, so no "nothing found" message appears.
				if (!server.IsConnected) {
					continue;
				}

				// entry.Value holds this server's tracks, so each server gets one request naming
				// only its own channels.
				var channelIdentifiers = entry.Value.Select(track => track.Channel.Identifier).ToList();
				var reader = CreateReader(server);
				var request = new SearchUserBookmarkRequest {
					Title = _bookmarkTitleCriteria.Criteria,
					Description = _bookmarkDescriptionCriteria.Criteria,
					RowCountLimit = RequestBookmarksLimit,
					DateFrom = _bookmarkTimeCriteria.IsSelected ? _bookmarkTimeCriteria.Since : DateTime.MinValue,
					DateTo = _bookmarkTimeCriteria.IsSelected ? _bookmarkTimeCriteria.Till : DateTime.MinValue,
					CreatedFrom = _bookmarkCreationTimeCriteria.IsSelected ? _bookmarkCreationTimeCriteria.Since : DateTime.MinValue,
					CreatedTo = _bookmarkCreationTimeCriteria.IsSelected ? _bookmarkCreationTimeCriteria.Till : DateTime.MinValue,
					Channels = channelIdentifiers,
					Severities = selectedSeverities,
					States = selectedStates,
				};
				Trace.Write("server {0}, request: Title \"{1}\", DateFrom {2} utc, DateTo {3} utc, CreatedFrom {4} utc, CreatedTo {5} utc,  Channels ({6})", server.Title, request.Title, request.DateFrom, request.DateTo, request.CreatedFrom, request.CreatedTo, request.Channels.ElementsToString());
				reader.Search(request);
				// IsSearching is raised once per started reader; it drops only in
				// OnSearchCompleted.
				_readers.Add(reader);

				SearchCriterias.IsSearching = true;
			}
		}

		/// <summary>
		/// Readers are unsubscribed before disposal, so they send no further progress. Bookmarks
		/// already received remain listed.
		/// </summary>
		private void OnCancel(object sender, EventArgs e) {
			foreach (var reader in _readers) {
				ReleaseReader(reader);
			}
			_readers.Clear();
			OnSearchCompleted();
		}

		private bool CanOpenBookmark(object sender, object parameters) {
			return SelectedBookmark is not null;
		}

		private void OnOpenBookmark(object sender, object parameters) {
			var windowService = Domains.CurrentDomain.ResolveService<WindowService>();
			// Opens a modal edit dialog for the selected bookmark, owned by the main frame.
			new Dialog(windowService.MainFrame, new NotificationEditDialogView(), new NotificationEditDialogViewModel(SelectedBookmark)).ShowDialog();
		}

		private void OnSearchCompleted() {
			// Both callers empty _readers before calling this.
			Trace.Assert(_readers.Count == 0);

			// An error message set by a failing server is kept; "nothing found" appears only if
			// there was no error and no bookmark arrived.
			if (SearchResult is null && Bookmarks.Count == 0) {
				SearchResult = Resources.STR_SearchResult_NothingFoundMessage;
			}

			SearchCriterias.IsSearching = false;
		}
		/// <summary>
		/// Example with servers A and B: A sends a batch with Flags None, so its bookmarks are
		/// added and A stays. A then sends a flagged event and is released, leaving one reader.
		/// When B's flagged event arrives the list is empty and the search completes.
		/// </summary>
		private void OnBookmarkReaderSearchProgress(object sender, BookmarkReaderSearchProgressEventArgs e) {
			var reader = (BookmarkReader)sender;
			if (!_readers.Contains(reader)) {
				return;
			}

			if (e.Bookmarks is not null) {
				// Batches from all servers are appended in arrival order into a single list.
				Bookmarks.AddRange(e.Bookmarks);
			}
			if (e.Result == 0 && e.Flags.HasFlag(UserBookmarkResponseFlags.LimitExceeded)) {
				// Bookmarks received up to the limit stay listed; only the result code is changed.
				e.Result = SearchUserBookmarkOverflowError;
			}
			if (e.Result != 0) {
				// Each failing server raises its own notification, while SearchResult holds a
				// single generic error message.
				CurrentDomain.Domain.Notify(SeverityLevel.Error, string.Format(Resources.STR_SearchBookmarksViewModel_SearchError, e.Server.Title, CSException.GetErrorMessage(e.Result)));
				SearchResult = Resources.STR_GenericSearchError;
			}

			// Any non-None flag, LimitExceeded included, is treated as this reader's last
			// response.
			if (e.Flags != UserBookmarkResponseFlags.None) {
				ReleaseReader(reader);
				_readers.Remove(reader);
			}

			if (_readers.Count == 0) {
				OnSearchCompleted();
			}
		}

		/// <summary>
		/// Only the results are emptied; running readers, SearchResult and SelectedBookmark stay as
		/// they are.
		/// </summary>
		private void HandleDisconnect(ConnectDisconnectMessage message) {
			if (message.Action != ConnectDisconnectMessage.ActionType.Disconnect) {
				return;
			}
			// notifications archive could contain channels for disconnected server - clearing it for now
			Bookmarks.Clear();
		}

		private bool SelectChannel(Channel channel) {
			// Uses the first player channel whose Channel compares equal with ==; false means the
			// player does not show this channel.
			var playerChannel = _player.Channels.FirstOrDefault(x => x.Channel == channel);
			if (playerChannel is null) {
				return false;
			}

			_player.SelectedChannel = playerChannel;
			return true;
		}

	}
}
