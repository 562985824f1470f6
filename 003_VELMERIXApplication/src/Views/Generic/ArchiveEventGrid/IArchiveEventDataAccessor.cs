/*
 * Reads the channel, track, time and duration of an archive event and sets whether it is shown;
 * the event type is contravariant and must be a class.
 */
using System;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Generic.ArchiveEventGrid {
    public interface IArchiveEventDataAccessor<in TArchiveEvent> where TArchiveEvent : class {

		Channel GetChannel(TArchiveEvent e);
		ArchiveTrack GetArchiveTrack(TArchiveEvent e);

		DateTime GetTime(TArchiveEvent e);
		TimeSpan GetDuration(TArchiveEvent e);

		void SetShown(TArchiveEvent e, bool shown);
	}
}
