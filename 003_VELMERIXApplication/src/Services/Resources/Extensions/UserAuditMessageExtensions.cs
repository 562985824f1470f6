/*
 * Fills the first or second resource slot of a UserAuditMessage with an identifier and title read
 * from any object. Both setters share GetIdentifierAndTitle, which handles IResource and
 * ArchiveTrack. For null or any other type it leaves identifier 0 and an empty title.
 */
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources.Extensions
{
	public static class UserAuditMessageExtensions
	{
		public static void SetResource1(this UserAuditMessage message, object target)
		{
			GetIdentifierAndTitle(target, out var id, out var title);

			message.ResourceIdentifier1 = id;
			message.ResourceTitle1 = title;
		}

		public static void SetResource2(this UserAuditMessage message, object target)
		{
			GetIdentifierAndTitle(target, out var id, out var title);

			message.ResourceIdentifier2 = id;
			message.ResourceTitle2 = title;
		}

		private static void GetIdentifierAndTitle(object target, out int identifier, out string title)
		{
			identifier = 0;
			title = string.Empty;

			if (target == null)
				return;

			if (target is IResource resource)
			{
				identifier = resource.Identifier;
				title = resource.Title;

				return;
			}

			// A track with a channel reports the channel's values through recursion. Without one,
			// only the track's title is used and the identifier stays 0.
			if (target is ArchiveTrack track)
			{
				if (track.Channel != null)
				{
					GetIdentifierAndTitle(track.Channel, out identifier, out title);

					return;
				}

				title = track.Title;

				return;
			}
		}
	}
}
