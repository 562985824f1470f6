using System;
using System.Collections.Generic;
using System.Linq;
using ControlPanel.Common.Items;
using Quanelin;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	public partial class Server
	{
		/// <summary>
		/// The items of the server's control panels, by the identifier of their record.
		/// </summary>
		private readonly Dictionary<int, ControlPanelItemBase> _controlPanelItems = new Dictionary<int, ControlPanelItemBase>();

		public event EventHandler<ControlPanelItemsUpdatedEventArgs> ControlPanelItemsUpdated;

		public event EventHandler<ControlPanelsUpdatedEventArgs> ControlPanelsUpdated;

		public ControlPanel GetControlPanel(int identifier)
		{
			return FindResource(identifier) as ControlPanel;
		}

		public List<ControlPanelItemBase> GetControlPanelItems(int identifier)
		{
			return _controlPanelItems.Values.Where(x => x.Id == identifier).ToList();
		}

		/// <summary>
		/// The panel's items by their item id.
		/// </summary>
		public Dictionary<string, ControlPanelItemBase> GetControlPanelItemsMap(int identifier)
		{
			var map = new Dictionary<string, ControlPanelItemBase>();
			foreach (var item in GetControlPanelItems(identifier))
			{
				map[item.ItemId] = item;
			}
			return map;
		}

		/// <summary>
		/// A server's item is shown as text; a changed item keeps its object, so the panels
		/// showing it keep it too. The items are announced before the panels, which reload
		/// their layout with them.
		/// </summary>
		private void UpdateControlPanels(DomainResourceUpdatingEventArgs args)
		{
			var items = args.ControlPanelItems;
			if (items != null)
			{
				var e = new ControlPanelItemsUpdatedEventArgs();
				foreach (var record in items.Changed)
				{
					if (!_controlPanelItems.TryGetValue(record.Id, out var item))
					{
						_controlPanelItems[record.Id] = item = new ControlPanelTextItem();
						e.Added.Add(item);
					}
					item.Id = record.ControlPanelId;
					item.ItemId = record.ItemId;
					item.Title = record.Title;
					item.Icon = record.IconData;
					item.Index = record.Index;
					item.ItemType = record.Type;
				}
				foreach (int identifier in items.Removed)
				{
					if (_controlPanelItems.TryGetValue(identifier, out var item))
					{
						_controlPanelItems.Remove(identifier);
						e.Removed.Add(item);
					}
				}
				ControlPanelItemsUpdated?.Invoke(this, e);
			}

			if (args.ControlPanels != null)
			{
				ControlPanelsUpdated?.Invoke(this, new ControlPanelsUpdatedEventArgs { ControlPanels = args.ControlPanels.Changed.ToList() });
			}
		}
	}
}
