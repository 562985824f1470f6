/*
 * Adapts ExternalServiceEventViewModel to the archive event grid. It maps each event to its target
 * channel, that channel's default archive track, the event time and a playback duration. It also
 * writes the shown flag back onto the view model.
 */
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.ArchiveEventGrid;
using System;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ExternalServiceEventDataAccessor : IArchiveEventDataAccessor<ExternalServiceEventViewModel>
	{
		LayoutAppearanceService _appearanceService;
		public ExternalServiceEventDataAccessor()
		{
			// The layout appearance service is resolved once, from the current domain, when the
			// accessor is constructed.
			_appearanceService = Domains.CurrentDomain.ResolveService<LayoutAppearanceService>();
		}
		public Channel GetChannel(ExternalServiceEventViewModel e)
		{
			// Returns null when the event's target is not a Channel.
			return e.Event.Target as Channel;
		}
		public ArchiveTrack GetArchiveTrack(ExternalServiceEventViewModel e)
		{
			var channel = GetChannel(e);
			if (channel == null)
			{
				return null;
			}

			// PreferPrimary picks the primary track as the default when the channel has one.
			return channel.ArchiveTracks.GetDefault(ArchiveTrackCollection.GetDefaultOptions.PreferPrimary);
		}
		public DateTime GetTime(ExternalServiceEventViewModel e)
		{
			return e.Event.Time;
		}
		public TimeSpan GetDuration(ExternalServiceEventViewModel e)
		{
			// The duration is the same for every event. It is read from the appearance setting on
			// each call, in seconds, so 5 gives 00:00:05.
			return TimeSpan.FromSeconds(_appearanceService.InstantPlaybackDuration);
		}
		public void SetShown(ExternalServiceEventViewModel e, bool shown)
		{
			e.IsShown = shown;
		}
	}
}
