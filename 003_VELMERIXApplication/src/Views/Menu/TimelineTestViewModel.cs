/*
 * Test dialog view model that builds a timeline items source for an archive track and logs each
 * collection change the source raises. The constructor gathers the channels of all servers and
 * wires StartCommand. Each start tears down the previous source, picks a track from the first
 * connected server, and applies Since and Till as the source's first and last times.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Application.Views.Layouts.Timeline;
using VELMERIX.Common;
using VELMERIX.Controls;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Menu
{
    public class TimelineTestViewModel : DialogViewModel
    {
        public TimelineTestViewModel()
        {
            var service = CurrentDomain.ResolveService<ResourcesService>();
            // Flattens the channels of every server known at construction into one list.
            Channels = new BindingCollection<Channel>(service.Servers.SelectMany(server => server.Channels));
            Log = new BindingCollection<string>();
            StartCommand = new RelayCommand(OnStart);
        }

        public BindingCollection<Channel> Channels { get; private set; }

        public Channel SelectedChannel
        {
            get
            {
                return _selectedChannel;
            }
            set
            {
                SetProperty(ref _selectedChannel, value, nameof(SelectedChannel));
            }
        }

        public DateTime Since
        {
            get
            {
                return _since;
            }
            set
            {
                SetProperty(ref _since, value, nameof(Since));
            }
        }

        public DateTime Till
        {
            get
            {
                return _till;
            }
            set
            {
                SetProperty(ref _till, value, nameof(Till));
            }
        }

        public int BreakLength
        {
            get
            {
                return _breakLength;
            }
            set
            {
                SetProperty(ref _breakLength, value, nameof(BreakLength));
            }
        }

        public BindingCollection<string> Log { get; private set; }

        public ICommand StartCommand { get; private set; }

        private void OnStart()
        {
            // The old source is unsubscribed before disposal so it can no longer write to Log once
            // it is replaced.
            if (_timelineItemsSource != null)
            {
                _timelineItemsSource.CollectionChanged -= OnTimelineItemsSourceCollectionChanged;
                _timelineItemsSource.Dispose();
            }

            var s = CurrentDomain.ResolveService<ResourcesService>();
            // With no connected server, server is null and the null-conditional below yields a
            // null track, which takes the early return.
            var server = s.Servers.FirstOrDefault(x => x.IsConnected);
            // Uses the first orphan archive track of the server; nothing starts without one.
            var track = server?.OrphanArchiveTracks.FirstOrDefault();
            if (track == null)
            {
                _timelineItemsSource = null;
                return;
            }

            // The two spans are five minutes and five seconds.
            _timelineItemsSource = new TimelineItemsSource(
                track,
                TimeSpan.FromMinutes(5d),
                TimeSpan.FromSeconds(5d),
                null);
            // Subscribing before FirstTime and LastTime are set means any change those assignments
            // raise is logged.
            _timelineItemsSource.CollectionChanged += OnTimelineItemsSourceCollectionChanged;
            _timelineItemsSource.FirstTime = Since;
            _timelineItemsSource.LastTime = Till;
        }

        /// <summary>
        /// Each notification adds the same fixed line; the event arguments are not recorded.
        /// </summary>
        private void OnTimelineItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) =>
                    Log.Add("Collection changed");

        private Channel _selectedChannel;
        /// <summary>
        /// Since and Till start at fixed UTC instants, just under a day apart, until the view edits
        /// them.
        /// </summary>
        private DateTime _since = new DateTime(2019, 12, 26, 12, 50, 00, DateTimeKind.Utc);
        private DateTime _till = new DateTime(2019, 12, 27, 12, 25, 00, DateTimeKind.Utc);
        private int _breakLength = 1;
        private TimelineItemsSource _timelineItemsSource;
    }
}
