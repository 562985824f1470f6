using System;

namespace VELMERIX.Application.Services.Windows.VideoWall
{
    /// <summary>
    /// Defines video wall info.
    /// </summary>
    public class VideoWallInfo : ICloneable
    {
        /// <summary>
        /// Gets or sets the server identifier.
        /// </summary>
        public Guid ServerIdentifier;

        /// <summary>
        /// Gets or sets the video wall identifier.
        /// </summary>
        public int VideoWallIdentifier;

        /// <summary>
        /// Gets or sets the screen identifier (number between 1 and the count of screens in the corresponding video wall).
        /// </summary>
        public int ScreenIdentifier;

        /// <summary>
        /// Gets or sets the screen title.
        /// </summary>
        public string ScreenTitle;

        /// <summary>
        /// Gets or sets the video wall name.
        /// </summary>
        public string VideoWallTitle;

        /// <summary>
        /// Gets or sets the name of the server to which the video wall belongs.
        /// </summary>
        public string VideoWallServerTitle;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is tile.
        /// </summary>
        public bool IsTile;

        /// <summary>
        /// Gets or sets tile (columns count in the video wall).
        /// </summary>
        public int HorizontalTileCount = 2;

        /// <summary>
        /// Gets or sets tile (rows count in the video wall).
        /// </summary>
        public int VerticalTileCount = 2;

        /// <summary>
        /// Gets or sets column where video wall (tile) is placed in the video wall.
        /// </summary>
        public int TileX;

        /// <summary>
        /// Gets or sets row where video wall (tile) is placed in the video wall.
        /// </summary>
        public int TileY;
    
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns> A new object that is a copy of this instance.</returns>
        public VideoWallInfo Clone()
        {
            // A shallow copy is enough here because every field is a value type or an immutable
            // string. Changing the clone never alters the source, including the default 2 x 2 tile
            // counts.
            return (VideoWallInfo)this.MemberwiseClone();
        }

        /// <summary>
        /// The interface member forwards to the typed Clone, so both paths return the same kind of
        /// copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
