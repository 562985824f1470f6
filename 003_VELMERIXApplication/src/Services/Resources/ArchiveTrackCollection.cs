using System.Linq;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The archive tracks of a channel (or a server's tracks of no channel).
	/// </summary>
	public class ArchiveTrackCollection : BindingCollection<ArchiveTrack>
	{
		public enum GetDefaultOptions
		{
			PreferPrimary
		}

		/// <summary>
		/// The track to show by default: the primary track, else the first; null when empty.
		/// </summary>
		public ArchiveTrack GetDefault(GetDefaultOptions options = GetDefaultOptions.PreferPrimary)
		{
			return this.FirstOrDefault(x => x.IsPrimary) ?? this.FirstOrDefault();
		}
	}
}
