using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.SearchCriterias;
using VELMERIX.Common;
using Resources = VELMERIX.Application.Properties.Resources;

namespace VELMERIX.Application.Views.Layouts
{
	/// <summary>
	/// Which of a player's channels a search covers: any of them (where allowed), the selected one,
	/// or one channel of the player's layout. The choices follow the player's channels.
	/// </summary>
	public class PlayerChannelSourceSearchCriteria : SearchCriteria
	{
		[Flags]
		public enum Behaviors
		{
			None = 0,
			AllowAny = 1,
			/// <summary>
			/// Tracks of no channel are left out.
			/// </summary>
			TrackChannelRequired = 2
		}

		/// <summary>
		/// One choice: its title and the player channels it stands for.
		/// </summary>
		public class Source
		{
			internal Source(string title, Func<IEnumerable<PlayerViewModel.PlayerChannel>> getChannels)
			{
				Title = title;
				GetChannels = getChannels;
			}

			public string Title { get; internal set; }

			internal Func<IEnumerable<PlayerViewModel.PlayerChannel>> GetChannels { get; }
		}

		private readonly PlayerViewModel _player;
		private readonly Behaviors _behaviors;
		private readonly Source _anySource;
		private readonly Source _selectedChannelSource;
		private Dictionary<PlayerViewModel.PlayerChannel, Source> _channelSources = new Dictionary<PlayerViewModel.PlayerChannel, Source>();
		private Source _selectedSource;

		public PlayerChannelSourceSearchCriteria(PlayerViewModel player, Behaviors behaviors)
		{
			_player = player;
			_behaviors = behaviors;
			Title = Resources.STR_PlayerChannelSourceSearchCriteria_Title;
			Description = Resources.STR_PlayerChannelSourceSearchCriteria_Description;
			if (behaviors.HasFlag(Behaviors.AllowAny))
			{
				_anySource = new Source(Resources.STR_PlayerChannelSourceSearchCriteria_AnySourceTitle, () => _player.Channels);
			}
			_selectedChannelSource = new Source(null, () => _player.SelectedChannel == null ? Enumerable.Empty<PlayerViewModel.PlayerChannel>() : new[] { _player.SelectedChannel });
			Sources = new BindingCollection<Source>();
			UpdateSources();
			_player.Channels.CollectionChanged += OnPlayerChannelsChanged;
			_player.PropertyChanged += OnPlayerPropertyChanged;
		}

		public BindingCollection<Source> Sources { get; }

		public Source SelectedSource
		{
			get => _selectedSource;
			set => SetProperty(ref _selectedSource, value);
		}

		/// <summary>
		/// The tracks of the chosen channels, by server.
		/// </summary>
		public Dictionary<Server, List<ArchiveTrack>> GetTracks()
		{
			var tracks = (SelectedSource?.GetChannels() ?? Enumerable.Empty<PlayerViewModel.PlayerChannel>())
				.Select(x => x.Track)
				.Where(x => !_behaviors.HasFlag(Behaviors.TrackChannelRequired) || x.Channel != null);
			return tracks.GroupBy(x => x.Server).ToDictionary(x => x.Key, x => x.ToList());
		}

		/// <summary>
		/// The choices again from the player's channels; the chosen one stays where it still is,
		/// else the first is chosen.
		/// </summary>
		private void UpdateSources()
		{
			var sources = new List<Source>();
			if (_anySource != null)
			{
				sources.Add(_anySource);
			}
			_selectedChannelSource.Title = _player.SelectedChannel == null
				? Resources.STR_PlayerChannelSourceSearchCriteria_SelectedChannelSourceNone
				: string.Format(Resources.STR_PlayerChannelSourceSearchCriteria_SelectedChannelSourceTitleFormat, _player.SelectedChannel.Track.FullTitle);
			sources.Add(_selectedChannelSource);
			var channelSources = _channelSources;
			_channelSources = new Dictionary<PlayerViewModel.PlayerChannel, Source>();
			foreach (var channel in _player.Channels)
			{
				if (!channelSources.TryGetValue(channel, out var source))
				{
					var playerChannel = channel;
					source = new Source(string.Format(Resources.STR_PlayerChannelSourceSearchCriteria_LayoutChannelSourceTitleFormat, channel.Track.FullTitle), () => new[] { playerChannel });
				}
				_channelSources[channel] = source;
				sources.Add(source);
			}
			var selected = SelectedSource;
			Sources.Reset(sources);
			SelectedSource = sources.Contains(selected) ? selected : sources.FirstOrDefault();
		}

		private void OnPlayerChannelsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			UpdateSources();
		}

		private void OnPlayerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(PlayerViewModel.SelectedChannel))
			{
				UpdateSources();
			}
		}
	}
}
