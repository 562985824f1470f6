/*
 * Exposes the ArchiveTrack tied to a viewport, read-only.
 */
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IViewPortTrackAware
	{
		ArchiveTrack Track
		{ get; }
	}
}
