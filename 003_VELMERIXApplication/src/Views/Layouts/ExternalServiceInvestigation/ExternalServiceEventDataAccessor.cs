/*
 * Tells the generic archive event grid how to read the channel, archive track, time and playback
 * length of an external service event view model, and how to mark that event as shown. The
 * constructor resolves the layout appearance service from the current domain, so that domain must
 * be set up before an instance is created. ExternalServiceEventGridViewModel creates a single
 * static instance and shares it across all of its grids.
 */
using System;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.ArchiveEventGrid;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
    public class ExternalServiceEventDataAccessor : IArchiveEventDataAccessor<ExternalServiceEventViewModel>
    {
        private readonly LayoutAppearanceService _appearanceService;

        /// <summary>
        /// Creates a new <see cref="ExternalServiceEventDataAccessor"/> object.
        /// </summary>
        public ExternalServiceEventDataAccessor()
        {
            // Resolved once here and kept, so each GetDuration call reads the duration setting
            // from this same service instance.
            _appearanceService = Domains.CurrentDomain.ResolveService<LayoutAppearanceService>();
        }

        /// <see cref="IArchiveEventDataAccessor{TEvent}.GetChannel"/>
        public Channel GetChannel(ExternalServiceEventViewModel e)
        {
            return e.Event.Channel;
        }

        /// <see cref="IArchiveEventDataAccessor{TEvent}.GetArchiveTrack"/>
        public ArchiveTrack GetArchiveTrack(ExternalServiceEventViewModel e)
        {
            return e.Event.Channel.ArchiveTracks.GetDefault(
                ArchiveTrackCollection.GetDefaultOptions.PreferPrimary);
        }

        /// <see cref="IArchiveEventDataAccessor{TEvent}.GetTime"/>
        public DateTime GetTime(ExternalServiceEventViewModel e)
        {
            return e.Event.Time;
        }

        /// <see cref="IArchiveEventDataAccessor{TEvent}.GetDuration"/>
        public TimeSpan GetDuration(ExternalServiceEventViewModel e)
        {
            // Every event gets the same length, whatever the event holds. For example, a setting
            // of 10 gives a 10-second span.
            return TimeSpan.FromSeconds(_appearanceService.InstantPlaybackDuration);
        }

        /// <see cref="IArchiveEventDataAccessor{TEvent}.SetShown"/>
        public void SetShown(ExternalServiceEventViewModel e, bool shown)
        {
            // Goes through the IsShown setter, which calls SetProperty, so bindings on the view
            // model see the change.
            e.IsShown = shown;
        }
    }
}
