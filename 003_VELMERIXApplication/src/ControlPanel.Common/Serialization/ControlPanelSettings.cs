using System.Collections.Generic;
using ControlPanel.Common.Enums;

namespace ControlPanel.Common.Serialization
{
    /// <summary>
    /// A control panel's layout: the JSON the server keeps as the panel's UiData.
    /// </summary>
    public class ControlPanelSettings
    {
        public ControlPanelModeType ViewMode { get; set; }

        public ListModeSettings ListModeSettings { get; set; } = new ListModeSettings();

        public TilesModeSettings TilesModeSettings { get; set; } = new TilesModeSettings();
    }

    public class ListModeSettings
    {
        public List<ViewItemSettings> ListViewItems { get; set; } = new List<ViewItemSettings>();
    }

    public class TilesModeSettings
    {
        public int GridWidth { get; set; }

        public int GridHeight { get; set; }

        public bool ShouldKeepAspectRatio { get; set; }

        public List<TileViewItemSettings> TileViewItems { get; set; } = new List<TileViewItemSettings>();
    }

    /// <summary>
    /// One row or tile: its title, the ids of the panel's items it shows, their unit and icon, and
    /// its custom settings (the JSON of its custom data).
    /// </summary>
    public class ViewItemSettings
    {
        public string Title { get; set; }

        public List<string> Items { get; set; } = new List<string>();

        public MeasurementUnitType MeasurementUnit { get; set; }

        public string Icon { get; set; }

        public string CustomSettings { get; set; }
    }

    /// <summary>
    /// A tile's place and size in grid cells.
    /// </summary>
    public class TileViewItemSettings : ViewItemSettings
    {
        public int X { get; set; }

        public int Y { get; set; }

        public int TileWidth { get; set; }

        public int TileHeight { get; set; }
    }
}
