using System;

namespace Quanelin
{
    /// <summary>Represents the localization of an object in geography.</summary>
    public class GeoPosition
    {
        /// <summary>Gets or sets the longtitude.</summary>
        public double Longtitude
        {
            // Stores only the values it is given and applies no range checks, so out-of-range
            // degrees or headings pass through unchanged.
            get { return m_dLongtitude; }
            set { m_dLongtitude = value; }
        }

        /// <summary>Gets or sets the latitude.</summary>
        public double Latitude
        {
            get { return m_dLatitude; }
            set { m_dLatitude = value; }
        }

        /// <summary>Gets or sets the altitude.</summary>
        public double Altitude
        {
            get { return m_dAltitude; }
            set { m_dAltitude = value; }
        }

        /// <summary>Gets or sets the heading.</summary>
        public double Heading
        {
            get { return m_dHeading; }
            set { m_dHeading = value; }
        }

        /// <summary>Gets or sets the flags.</summary>
        public GeoPositionFlags Flags
        {
            get { return m_cFlags; }
            set { m_cFlags = value; }
        }

        private double m_dLongtitude;
        private double m_dLatitude;
        private double m_dAltitude;
        private double m_dHeading;
        private GeoPositionFlags m_cFlags;
    }
}
