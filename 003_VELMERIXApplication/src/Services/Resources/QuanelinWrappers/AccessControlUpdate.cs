/*
 * Packs access control changes from a domain resource update into Resource objects of a fixed
 * numeric type. GetUpdates first takes the added and updated access controls, then pulls items of
 * that same type out of the args' added and updated item lists, merging both into a dictionary
 * keyed by identifier, so a control and an item sharing an identifier end up in one update.
 */
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Common.Extensions;
using Quanelin;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources.QuanelinWrappers
{
	// Not a real resource. Special hack for synchronizing domain resources.
	internal class AccessControlUpdate : Resource
	{
		public AccessControlUpdate()
		{
			// Uses the same numeric type that GetAndRemoveInternalItems filters on.
			Type = (CentralServer.ResourceType)112;
		}

		public AccessControl AccessControl { get; set; }

		public AccessControlItem AccessControlItem { get; set; }

		public static IEnumerable<AccessControlUpdate> GetUpdates(DomainResourceUpdatingEventArgs args)
		{
			var result = new Dictionary<int, AccessControlUpdate>();
			var controls = args.AccessControls.Added.Concat(args.AccessControls.Updated);
			foreach (var control in controls)
			{
				var update = result.GetOrCreate(control.Identifier);
				update.Identifier = control.Identifier;
				update.Title = control.Title;
				update.AccessControl = control;
			}
			var items = GetAndRemoveInternalItems(args); // Fails bad - DomainResourceUpdatingEventArgs are not supposed to be altered.
			foreach (var item in items)
			{
				var update = result.GetOrCreate(item.Identifier);
				update.Identifier = item.Identifier;
				update.AccessControlItem = item;
			}
			return result.Values;
		}

		private static List<AccessControlItem> GetAndRemoveInternalItems(List<AccessControlItem> items)
		{
			// ToList captures the matches before removal, so removing them from the list does not
			// disturb the enumeration.
			var result = items.Where(x => x.Type == (CentralServer.ResourceType)112).ToList();
			items.RemoveRange(result);
			return result;
		}

		private static IEnumerable<AccessControlItem> GetAndRemoveInternalItems(DomainResourceUpdatingEventArgs args)
		{
			return GetAndRemoveInternalItems(args.AccessControlItems.Added).Concat(GetAndRemoveInternalItems(args.AccessControlItems.Updated));
		}
	}
}
