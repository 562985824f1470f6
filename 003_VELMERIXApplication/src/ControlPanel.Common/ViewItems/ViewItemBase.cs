using System.Collections.ObjectModel;
using System.Drawing;
using ControlPanel.Common.CustomData;
using ControlPanel.Common.Enums;
using ControlPanel.Common.Interface;
using ControlPanel.Common.Items;

namespace ControlPanel.Common.ViewItems
{
    /// <summary>
    /// One row or tile of a control panel: the panel's items it shows, their unit, its icon and
    /// custom data.
    /// </summary>
    public abstract class ViewItemBase
    {
        protected ViewItemBase(string title, ObservableCollection<ControlPanelItemBase> items, MeasurementUnitType measurementUnit,
            string icon, IIconLoader iconLoader, ViewItemCustomDataBase customData, bool loadIcon)
        {
            Title = title;
            Items = items;
            MeasurementUnit = measurementUnit;
            Icon = icon;
            CustomData = customData;
            if (loadIcon && !string.IsNullOrEmpty(icon))
                IconImage = iconLoader.LoadIcon(icon);
        }

        public string Title { get; }

        public ObservableCollection<ControlPanelItemBase> Items { get; }

        public MeasurementUnitType MeasurementUnit { get; }

        public string Icon { get; }

        /// <summary>
        /// The icon's picture; null when the loader has none of that name.
        /// </summary>
        public Bitmap IconImage { get; }

        public ViewItemCustomDataBase CustomData { get; }
    }

    public class ListViewItem : ViewItemBase
    {
        public ListViewItem(string title, ObservableCollection<ControlPanelItemBase> items, MeasurementUnitType measurementUnit,
            string icon, IIconLoader iconLoader, ViewItemCustomDataBase customData, bool loadIcon)
            : base(title, items, measurementUnit, icon, iconLoader, customData, loadIcon)
        {
        }
    }

    /// <summary>
    /// A tile at X, Y of the panel's grid, TileWidth by TileHeight cells; it is at least
    /// minWidth by minHeight cells and lies no nearer the origin than minX, minY.
    /// </summary>
    public class TileViewItem : ViewItemBase
    {
        public TileViewItem(string title, ObservableCollection<ControlPanelItemBase> items, MeasurementUnitType measurementUnit,
            string icon, IIconLoader iconLoader, ViewItemCustomDataBase customData, int x, int y, int tileWidth, int tileHeight,
            int minWidth, int minHeight, int minX, int minY, bool loadIcon)
            : base(title, items, measurementUnit, icon, iconLoader, customData, loadIcon)
        {
            X = System.Math.Max(x, minX);
            Y = System.Math.Max(y, minY);
            TileWidth = System.Math.Max(tileWidth, minWidth);
            TileHeight = System.Math.Max(tileHeight, minHeight);
        }

        public int X { get; }

        public int Y { get; }

        public int TileWidth { get; }

        public int TileHeight { get; }
    }
}
