namespace Quanelin
{
    /// <summary>Called when somebody updates a position of a device channel on a map.</summary>
    public class GeoPositionUpdatingEventArgs
    {
        /// <summary>Gets or sets the channel resource identifier.</summary>
        public int ChannelId
        {
            get { return m_oChannelId; }
            set { m_oChannelId = value; }
        }

        /// <summary>Gets or sets the new position.</summary>
        public GeoPosition Position
        {
            get { return m_oPosition; }
            set { m_oPosition = value; }
        }

        /// <summary>Class constructor.</summary>
        public GeoPositionUpdatingEventArgs()
        {
        }

        private int m_oChannelId;
        private GeoPosition m_oPosition;
    }
}
