/*
 * Builds the view items shown for one control panel and pushes incoming item values onto them.
 * Loading reads the panel's stored UI settings as JSON and builds list or tile view items from the
 * server's item map. When the settings are missing, unreadable or of another mode, it falls back
 * to one list item per server item, ordered by Index. UpdateItemsValues buffers values by item id
 * and applies them under a lock on ControlPanelViewItems, dropping each value once it is applied,
 * while values for items not shown stay buffered. Server events for removed items and updated
 * panels trim or rebuild that same collection, and Dispose detaches both handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Quanelin.DomainResources;
using ControlPanel.Common;
using ControlPanel.Common.CustomData;
using ControlPanel.Common.Enums;
using ControlPanel.Common.Helpers;
using ControlPanel.Common.Interface;
using ControlPanel.Common.Items;
using ControlPanel.Common.Serialization;
using ControlPanel.Common.ViewItems;
using ControlPanels.Managed;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using DynamicData;
using Newtonsoft.Json;

namespace VELMERIX.Application.Services.Resources
{
    /// <summary>
    /// Also acts as the IIconLoader handed to every view item it creates.
    /// </summary>
    public class ControlPanelItemsUpdater : IDisposable, IIconLoader
    {
        private readonly ControlPanel _controlPanel;
        /// <summary>
        /// Pending values keyed by item id. A later value for the same id overwrites an earlier one
        /// that has not been applied yet.
        /// </summary>
        private readonly Dictionary<string, ControlPanelItemValue> _controlPanelItemsValuesMap =
            new Dictionary<string, ControlPanelItemValue>();

        /// <summary>
        /// Written as the hex pair 33 at the front of #AARRGGBB backgrounds when a value gives no
        /// partial alpha or a colour range supplies the colour.
        /// </summary>
        private const byte ItemBackgroundAlpha = 51; // 20% alpha

        public ControlPanelItemsUpdater(ControlPanel controlPanel)
        {
            _controlPanel = controlPanel;

            // ControlPanelUpdated raised during this load has no subscribers yet, so callers must
            // read the mode and grid properties after construction.
            var controlPanelViewItems = LoadControlPanelViewItems();

            ControlPanelViewItems = new ObservableCollection<ViewItemBase>(controlPanelViewItems);

            // Handlers are attached only after the first load, so events can only rebuild or trim
            // a collection that already exists.
            _controlPanel.Server.ControlPanelItemsUpdated += OnControlPanelItemsUpdated;
            _controlPanel.Server.ControlPanelsUpdated += OnControlPanelsUpdated;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Looks up a named icon in GarvanexIcons.Icons for the view items that use this object as
        /// their loader.
        /// </summary>
        public Bitmap? LoadIcon(string icon)
        {
            var image = GarvanexIcons.Icons.TryGetOrNull(icon);
            return (Bitmap?) image;
        }

        public ObservableCollection<ViewItemBase> ControlPanelViewItems { get; }

        public ControlPanelModeType ControlPanelMode { get; private set; }

        public int ControlPanelTilesGridWidth { get; private set; }

        public int ControlPanelTilesGridHeight { get; private set; }

        public bool ControlPanelShouldKeepTilesAspectRatio { get; private set; }

        public event EventHandler? ControlPanelUpdated;

        /// <summary>
        /// Merges the batch into the pending map and then applies everything pending. An empty list
        /// only retries values buffered earlier.
        /// </summary>
        public void UpdateItemsValues(List<ControlPanelItemValue> itemsValues)
        {
            foreach (var value in itemsValues)
            {
                _controlPanelItemsValuesMap[value.ItemId] = value;
            }

            ApplyControlPanelItemsValues();
        }

        /// <summary>
        /// Only the explicit dispose path unsubscribes from the server events, and there is no
        /// finalizer work.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _controlPanel.Server.ControlPanelItemsUpdated -= OnControlPanelItemsUpdated;
                _controlPanel.Server.ControlPanelsUpdated -= OnControlPanelsUpdated;
            }
        }

        /// <summary>
        /// Sets ControlPanelMode, plus the grid properties in tile mode, and returns new view
        /// items. It does not change ControlPanelViewItems itself; callers swap the result in.
        /// </summary>
        private List<ViewItemBase> LoadControlPanelViewItems()
        {
            var controlPanelViewItems = new List<ViewItemBase>();

            var controlPanelItemsMap = _controlPanel.Server.GetControlPanelItemsMap(_controlPanel.Identifier);
            var controlPanelDefinition = _controlPanel.Server.GetControlPanel(_controlPanel.Identifier);
            ControlPanelSettings? controlPanelSettings = null;
            // Any deserialization failure leaves the settings null, which selects the fallback
            // branch below.
            try
            {
                controlPanelSettings =
                    JsonConvert.DeserializeObject<ControlPanelSettings>(controlPanelDefinition.UiData);
            }
            catch
            {
            }

            if (controlPanelSettings != null && controlPanelSettings.ViewMode == ControlPanelModeType.List)
            {
                ControlPanelMode = ControlPanelModeType.List;

                ControlPanelUpdated?.Invoke(this, EventArgs.Empty);

                // Each stored entry lists item ids. Ids missing from the server's map are dropped,
                // and an entry left with no items is skipped.
                foreach (var listViewItem in controlPanelSettings.ListModeSettings.ListViewItems)
                {
                    var viewItemItems = new ObservableCollection<ControlPanelItemBase>();
                    foreach (var itemId in listViewItem.Items)
                    {
                        if (controlPanelItemsMap.TryGetValue(itemId, out var item))
                        {
                            viewItemItems.Add(item);
                        }
                    }

                    if (viewItemItems.Count == 0)
                    {
                        continue;
                    }

                    // Settings migration is driven by the first resolved item only.
                    MigrationHelper.MigrateItemSettings(listViewItem, viewItemItems.First());

                    var controlPanelViewItem = new ListViewItem(listViewItem.Title, viewItemItems,
                        listViewItem.MeasurementUnit, listViewItem.Icon, this,
                        ViewItemCustomDataBase.CreateCustomData(listViewItem.CustomSettings,
                            new ViewItemCustomDataFactory()), true);
                    controlPanelViewItems.Add(controlPanelViewItem);
                }
            }
            else if (controlPanelSettings != null && controlPanelSettings.ViewMode == ControlPanelModeType.Tiles)
            {
                ControlPanelMode = ControlPanelModeType.Tiles;

                // Grid values are assigned before the event is raised, so handlers see the new
                // layout.
                ControlPanelTilesGridWidth = controlPanelSettings.TilesModeSettings.GridWidth;
                ControlPanelTilesGridHeight = controlPanelSettings.TilesModeSettings.GridHeight;
                ControlPanelShouldKeepTilesAspectRatio = controlPanelSettings.TilesModeSettings.ShouldKeepAspectRatio;

                ControlPanelUpdated?.Invoke(this, EventArgs.Empty);

                foreach (var tileViewItem in controlPanelSettings.TilesModeSettings.TileViewItems)
                {
                    var tileItems = new ObservableCollection<ControlPanelItemBase>();
                    foreach (var itemId in tileViewItem.Items)
                    {
                        if (controlPanelItemsMap.TryGetValue(itemId, out var item))
                        {
                            tileItems.Add(item);
                        }
                    }

                    if (tileItems.Count == 0)
                    {
                        continue;
                    }

                    MigrationHelper.MigrateItemSettings(tileViewItem, tileItems.First());

                    // Position and size come from the stored tile entry.
                    var controlPanelViewItem = new TileViewItem(tileViewItem.Title, tileItems,
                        tileViewItem.MeasurementUnit, tileViewItem.Icon, this,
                        ViewItemCustomDataBase.CreateCustomData(tileViewItem.CustomSettings,
                            new ViewItemCustomDataFactory()), tileViewItem.X, tileViewItem.Y, tileViewItem.TileWidth,
                        tileViewItem.TileHeight, 1, 1, 0, 0, true);
                    controlPanelViewItems.Add(controlPanelViewItem);
                }
            }
            else
            {
                // Without usable list or tile settings, each server item becomes its own list item
                // with a percent unit and custom data chosen from its type and value class.
                // ControlPanelUpdated is not raised on this path, and the grid properties keep
                // their old values.
                ControlPanelMode = ControlPanelModeType.List;

                return _controlPanel.Server.GetControlPanelItems(_controlPanel.Identifier).OrderBy(item => item.Index)
                    .Select(item =>
                        new ListViewItem(item.Title, new ObservableCollection<ControlPanelItemBase> { item },
                            MeasurementUnitType.Percent, item.Icon, this,
                            ViewItemCustomDataBase.CreateCustomDataByViewItemType(ViewItemType.List, item.ItemType,
                                item.ItemValueClass, item.Title, new ViewItemCustomDataFactory()), true))
                    .ToList<ViewItemBase>();
            }

            return controlPanelViewItems;
        }

        private void ApplyControlPanelItemsValues()
        {
            // The lock on the collection is shared with the remove and rebuild handlers, so value
            // application never interleaves with those changes.
            lock (ControlPanelViewItems)
            {
                foreach (var viewItem in ControlPanelViewItems)
                {
                    foreach (var item in viewItem.Items)
                    {
                        if (_controlPanelItemsValuesMap.TryGetValue(item.ItemId, out var itemValue))
                        {
                            item.TimeStamp = itemValue.Timestamp;

                            // An alpha strictly between 0 and 255 is kept; 0 or 255 is replaced by
                            // ItemBackgroundAlpha. For example, A=255 R=255 G=0 B=0 gives
                            // "#33FF0000", A=128 black gives "#80000000", and A=255 black counts
                            // as no colour and becomes transparent.
                            var colorHasAlpha = 0 < itemValue.Color.A && itemValue.Color.A < 255;
                            var colorHasValues = itemValue.Color.R != 0 || itemValue.Color.G != 0 ||
                                                 itemValue.Color.B != 0;
                            if (colorHasValues || colorHasAlpha)
                            {
                                item.BackgroundColor = colorHasAlpha
                                    ? FormattableString.Invariant(
                                        $"#{itemValue.Color.A:X2}{itemValue.Color.R:X2}{itemValue.Color.G:X2}{itemValue.Color.B:X2}")
                                    : FormattableString.Invariant(
                                        $"#{ItemBackgroundAlpha:X2}{itemValue.Color.R:X2}{itemValue.Color.G:X2}{itemValue.Color.B:X2}");
                            }
                            else
                            {
                                item.BackgroundColor = "#00000000";
                            }

                            switch (item)
                            {
                                case ControlPanelTextItem textItem:
                                    // Text is converted from the value's own unit to the unit
                                    // configured on the view item.
                                    textItem.TextValue = ControlPanelItemValueHelper.ConvertItemValueToText(
                                        itemValue.Value, itemValue.Type, itemValue.Class, itemValue.MeasurmentUnit,
                                        viewItem.MeasurementUnit);

                                    // Only EventState values of type Number32 turn on the on/off
                                    // display, and any positive value means on.
                                    if (itemValue.Class == ItemValueClass.EventState &&
                                        itemValue.Type == ItemValueType.Number32)
                                    {
                                        textItem.HasOnOffState = true;
                                        textItem.IsOnState = (long)itemValue.Value > 0;
                                    }

                                    if (itemValue.Type == ItemValueType.Double)
                                    {
                                        // Percentages arrive as fractions and are scaled for
                                        // display, so 0.42 becomes 42.
                                        if (itemValue.Class == ItemValueClass.EventPercentage)
                                        {
                                            textItem.NumberValue = (double)itemValue.Value * 100;
                                        }
                                        else
                                        {
                                            textItem.NumberValue = (double)itemValue.Value;
                                        }
                                    }
                                    else if (itemValue.Type == ItemValueType.Number32)
                                    {
                                        textItem.NumberValue = (long)itemValue.Value;
                                    }

                                    // Ranges are checked in order, and the first whose MaxValue is
                                    // at least NumberValue wins. An empty colour there stops the
                                    // search and keeps the background set above. For other value
                                    // types NumberValue keeps its previous value, and that is what
                                    // gets tested.
                                    if (viewItem.CustomData is NumericViewItemCustomData customData &&
                                        customData.IsBacklightEnabled)
                                    {
                                        foreach (var colorRange in customData.ColorRanges)
                                        {
                                            if (textItem.NumberValue <= colorRange.MaxValue)
                                            {
                                                if (String.IsNullOrEmpty(colorRange.Color))
                                                {
                                                    break;
                                                }

                                                // Only the last six hex digits are kept, with the
                                                // fixed alpha in front: "#12FF8800" trims to
                                                // "12FF8800" and yields "#33FF8800".
                                                var trimmedColor = colorRange.Color.TrimStart('#');
                                                var lastSixChars = trimmedColor.Substring(trimmedColor.Length - 6);
                                                item.BackgroundColor =
                                                    FormattableString.Invariant($"#{ItemBackgroundAlpha:X2}") +
                                                    lastSixChars;
                                                break;
                                            }
                                        }
                                    }

                                    break;

                                case ControlPanelSwitchItem switchItem:
                                    // The switch is on only for EventSwitch values of type
                                    // Number32 above zero. Any other class or type sets it off.
                                    switchItem.SetState(itemValue.Class == ItemValueClass.EventSwitch &&
                                                        itemValue.Type == ItemValueType.Number32 &&
                                                        (long)itemValue.Value > 0);
                                    // A switch becomes usable once it has received at least one
                                    // value.
                                    switchItem.IsEnabled = true;

                                    break;
                            }

                            // Dropping the applied value stops later calls from reapplying it.
                            // Once applied, the value is no longer available to other view items
                            // checked later in this pass.
                            _controlPanelItemsValuesMap.Remove(item.ItemId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A removed entry is considered only when its Id equals this panel's Identifier. Any view
        /// item holding that same object reference is removed whole, including any other items it
        /// groups.
        /// </summary>
        private void OnControlPanelItemsUpdated(object? sender, ControlPanelItemsUpdatedEventArgs e)
        {
            foreach (var removedItem in e.Removed)
            {
                if (removedItem.Id != _controlPanel.Identifier)
                {
                    continue;
                }

                lock (ControlPanelViewItems)
                {
                    // Matches are collected first because removing from the collection while
                    // enumerating it would throw.
                    var viewItemsToRemove = new List<ViewItemBase>();
                    foreach (var viewItem in ControlPanelViewItems)
                    {
                        foreach (var item in viewItem.Items)
                        {
                            if (ReferenceEquals(item, removedItem))
                            {
                                viewItemsToRemove.Add(viewItem);
                                break;
                            }
                        }
                    }

                    ControlPanelViewItems.RemoveRange(viewItemsToRemove);
                }
            }
        }

        /// <summary>
        /// The rebuild runs outside the lock and only the swap is locked. The break means a panel
        /// listed several times in one event reloads only once.
        /// </summary>
        private void OnControlPanelsUpdated(object? sender, ControlPanelsUpdatedEventArgs e)
        {
            foreach (var cp in e.ControlPanels)
            {
                if (cp.Id == _controlPanel.Identifier)
                {
                    var viewItems = LoadControlPanelViewItems();
                    lock (ControlPanelViewItems)
                    {
                        ControlPanelViewItems.Clear();
                        ControlPanelViewItems.AddRange(viewItems);
                    }

                    break;
                }
            }
        }
    }
}
