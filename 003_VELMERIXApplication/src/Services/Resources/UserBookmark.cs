using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CentralServer;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A bookmark a user put on a channel's archive, as a server reports it
	/// (Quanelin.DomainResources.UserBookmark): the span it marks, its text, severity and state.
	/// </summary>
	public class UserBookmark : NotifyPropertyChanged
	{
		private string _title = string.Empty;
		private string _description = string.Empty;
		private DateTime _sinceTime;
		private DateTime _tillTime;
		private DateTime _updateTime;
		private Severity _severity;
		private BookmarkState _state;
		private System.Drawing.Color _color;

		public UserBookmark(Server server)
		{
			Server = server;
			Comments = new ObservableCollection<Quanelin.DomainResources.BookmarkComment>();
		}

		public Server Server { get; private set; }

		public Guid ServerIdentifier => Server?.Identifier ?? Guid.Empty;

		public long Identifier { get; set; }

		public int ChannelIdentifier { get; set; }

		public Channel Channel => Server?.FindChannel(ChannelIdentifier);

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public string Description
		{
			get => _description;
			set => SetProperty(ref _description, value);
		}

		public DateTime SinceTime
		{
			get => _sinceTime;
			set => SetProperty(ref _sinceTime, value);
		}

		public DateTime TillTime
		{
			get => _tillTime;
			set => SetProperty(ref _tillTime, value);
		}

		/// <summary>
		/// When the bookmark last changed.
		/// </summary>
		public DateTime UpdateTime
		{
			get => _updateTime;
			set => SetProperty(ref _updateTime, value);
		}

		public Severity Severity
		{
			get => _severity;
			set => SetProperty(ref _severity, value);
		}

		public BookmarkState State
		{
			get => _state;
			set
			{
				var previousState = _state;
				if (SetProperty(ref _state, value))
				{
					StateChanged?.Invoke(this, new UserBookmarkStateChangedEventArgs(previousState, value));
				}
			}
		}

		public event EventHandler<UserBookmarkStateChangedEventArgs> StateChanged;

		public ObservableCollection<Quanelin.DomainResources.BookmarkComment> Comments { get; }

		/// <summary>
		/// The colour the server gave the bookmark (kept as System.Drawing's, as the server sends it).
		/// </summary>
		public System.Windows.Media.Color Color => System.Windows.Media.Color.FromArgb(_color.A, _color.R, _color.G, _color.B);

		/// <summary>
		/// Its server takes changes of severity, state and comments only where it keeps alert
		/// bookmarks.
		/// </summary>
		public bool CanUpdate => Server != null && Server.Features.HasFlag(Quanelin.ServerFeatures.AlertBookmarks);

		/// <summary>
		/// Another state than the current one; Hidden only where the server has that state.
		/// </summary>
		public bool CanChangeState(BookmarkState state)
		{
			return state != State && (state != BookmarkState.Hidden || Server.Features.HasFlag(Quanelin.ServerFeatures.AlertBookmarksHiddenState));
		}

		public ServerAsyncRequest SendUpdateSeverityRequest(Severity severity)
		{
			return Server.SendUpdateUserBookmarkRequest(this, Quanelin.DomainResources.UserBookmark.UpdateFlags.Severity, severity, State, null);
		}

		public ServerAsyncRequest SendUpdateStateRequest(BookmarkState state)
		{
			return Server.SendUpdateUserBookmarkRequest(this, Quanelin.DomainResources.UserBookmark.UpdateFlags.State, Severity, state, null);
		}

		public ServerAsyncRequest SendAddCommentRequest(string comment)
		{
			return Server.SendUpdateUserBookmarkRequest(this, Quanelin.DomainResources.UserBookmark.UpdateFlags.AddComment, Severity, State, comment);
		}

		/// <summary>
		/// Takes the data of the same bookmark as a server reports it (Quanelin.DomainResources.UserBookmark).
		/// </summary>
		public void Update(object quanelin)
		{
			if (quanelin is Quanelin.DomainResources.UserBookmark bookmark)
			{
				ChannelIdentifier = bookmark.ChannelId;
				Title = bookmark.Title ?? string.Empty;
				Description = bookmark.Description ?? string.Empty;
				SinceTime = bookmark.TimeFrom;
				TillTime = bookmark.TimeTo;
				UpdateTime = bookmark.Updated;
				Severity = bookmark.Severity;
				State = (BookmarkState)bookmark.State;
				SetComments(bookmark.Comments ?? new List<Quanelin.DomainResources.BookmarkComment>());
				_color = bookmark.Color;
			}
		}

		/// <summary>
		/// Takes the later data of the same bookmark.
		/// </summary>
		public void Update(UserBookmark bookmark)
		{
			ChannelIdentifier = bookmark.ChannelIdentifier;
			Title = bookmark.Title;
			Description = bookmark.Description;
			SinceTime = bookmark.SinceTime;
			TillTime = bookmark.TillTime;
			UpdateTime = bookmark.UpdateTime;
			Severity = bookmark.Severity;
			State = bookmark.State;
			SetComments(bookmark.Comments);
			_color = bookmark._color;
		}

		/// <summary>
		/// The collection stays, with the comments given in it (those watching it hear the change).
		/// </summary>
		private void SetComments(IEnumerable<Quanelin.DomainResources.BookmarkComment> comments)
		{
			List<Quanelin.DomainResources.BookmarkComment> given = new List<Quanelin.DomainResources.BookmarkComment>(comments);
			Comments.Clear();
			foreach (Quanelin.DomainResources.BookmarkComment comment in given)
			{
				Comments.Add(comment);
			}
		}
	}
}
