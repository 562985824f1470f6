/*
 * Small data holders for view port rendering: substream descriptions, GPS positions, render modes
 * with the event data listing them, digital PTZ status event data, and PtzSpeed in the
 * ViewPortRendering namespace. Each class is only fields behind get/set properties with no
 * validation, so values pass through unchanged. Numeric fields start at zero and reference fields
 * such as ModeList, Title and Position start null until assigned. DigitalPtzStatusEventArgs holds
 * a PtzPosition object rather than copies of pan, tilt and zoom, so a change made through one
 * reference is seen by every holder.
 */
using System.Xml.Serialization;
using System.Security;
using System.Windows.Interop;

using VMS.Shared;

namespace Quanelin
{
    /// <summary>Substream information.</summary>
    public class SubstreamInfo
    {
        #region Construction

        /// <summary>Constructor.</summary>
        public SubstreamInfo()
        {
            // Sets the same zero a new int field already has, so an unassigned substream reports
            // Id 0.
            m_iId = 0;
        }

        #endregion
        #region Properties

        /// <summary>Substream identifier.</summary>
        public int Id
        {
            get { return m_iId; }
            set { m_iId = value; }
        }

        /// <summary>Substream picture size.</summary>
        public System.Drawing.Size ImageSize
        {
            get { return m_sImageSize; }
            set { m_sImageSize = value; }
        }

        /// <summary>Substream quality value.</summary>
        public SubstreamQuality Quality
        {
            get { return m_sQuality; }
            set { m_sQuality = value; }
        }

        #endregion

        private int m_iId;
        private System.Drawing.Size m_sImageSize;
        /// <summary>
        /// ImageSize and Quality get no constructor values: an empty 0 by 0 Size and the zero value
        /// of the SubstreamQuality enum.
        /// </summary>
        private SubstreamQuality m_sQuality;
    }

    /// <summary>GPS position information.</summary>
    public class GpsPositionInfo
    {
        /// <summary>Constructor.</summary>
        public GpsPositionInfo()
        {
        }

        /// <summary>Longtitude.</summary>
        public double Longtitude
        {
            // No range check: any double, including NaN, is stored and returned as given.
            get { return m_dLongtitude; }
            set { m_dLongtitude = value; }
        }

        /// <summary>Latitude.</summary>
        public double Latitude
        {
            get { return m_dLatitude; }
            set { m_dLatitude = value; }
        }

        /// <summary>Atitude.</summary>
        public double Altitude
        {
            get { return m_dAltitude; }
            set { m_dAltitude = value; }
        }

        /// <summary>Azimuth.</summary>
        public double Azimuth
        {
            get { return m_dAzimuth; }
            set { m_dAzimuth = value; }
        }

        private double m_dLongtitude;
        private double m_dLatitude;
        private double m_dAltitude;
        private double m_dAzimuth;
    }

    /// <summary>Render mode information.</summary>
    public class RenderModeInfo
    {
        #region Construction

        /// <summary>Constructor.</summary>
        public RenderModeInfo()
        {
            // Id starts at 0 while Title stays null until set.
            m_iId = 0;
        }

        #endregion
        #region Properties

        /// <summary>Render mode identifier.</summary>
        public int Id
        {
            get { return m_iId; }
            set { m_iId = value; }
        }

        /// <summary>Render mode string.</summary>
        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        #endregion

        private int m_iId;
        private string m_strTitle;
    }

    /// <summary>Contains information about available render modes.</summary>
    public class RenderModeInfoEventArgs
    {
        #region Properties

        /// <summary>List of available render modes.</summary>
        public System.Collections.Generic.List<RenderModeInfo> ModeList
        {
            // No constructor creates this list, so ModeList is null until assigned and handlers
            // should check before iterating.
            get { return m_cList; }
            set { m_cList = value; }
        }

        /// <summary>Current render mode.</summary>
        public int CurrentMode
        {
            // A plain int; nothing here checks that it matches the Id of any entry in ModeList.
            get { return m_iCurrentMode; }
            set { m_iCurrentMode = value; }
        }

        #endregion

        private System.Collections.Generic.List<RenderModeInfo> m_cList;
        private int m_iCurrentMode;
    }

    /// <summary>
    /// Event data for digital PTZ state: two flags and a PtzPosition, defaulting to false, false
    /// and null.
    /// </summary>
    public class DigitalPtzStatusEventArgs
    {
        #region Properties

        /// <summary>Is digital PTZ enabled.</summary>
        public bool IsDigitalPtzEnabled
        {
            get { return m_bIsDigitalPtzEnabled; }
            set { m_bIsDigitalPtzEnabled = value; }
        }

        /// <summary>Dewarp mode.</summary>
        public bool IsDewarpMode
        {
            get { return m_bIsDewarpMode; }
            set { m_bIsDewarpMode = value; }
        }

        /// <summary>Current PTZ position.</summary>
        public ViewPortRendering.PtzPosition Position
        {
            // Holds the PtzPosition reference, not a copy, so edits made through it change the
            // caller's object too.
            get { return m_oPosition; }
            set { m_oPosition = value; }
        }

        #endregion

        private bool m_bIsDigitalPtzEnabled;
        private bool m_bIsDewarpMode;
        private ViewPortRendering.PtzPosition m_oPosition;
    }
}

namespace ViewPortRendering
{
    /// <summary>
    /// Container structure for default PTZ speed.
    /// </summary>
    public class PtzSpeed
    {
        #region Construction

        /// <summary>Structure constructor.</summary>
        public PtzSpeed()
        {
            // All three speeds start at zero, unlike PtzPosition, whose default puts pan and tilt
            // at 0.5.
            m_dZoom = 0.0;
            m_dPan = 0.0;
            m_dTilt = 0.0;
        }

        #endregion
        #region Properties

        /// <summary>PTZSpeed.Zoom value.</summary>
        public double Zoom
        {
            get { return m_dZoom; }
            set { m_dZoom = value; }
        }

        /// <summary>PTZSpeed.Pan value.</summary>
        public double Pan
        {
            get { return m_dPan; }
            set { m_dPan = value; }
        }

        /// <summary>PTZSpeed.Tilt value.</summary>
        public double Tilt
        {
            get { return m_dTilt; }
            set { m_dTilt = value; }
        }

        #endregion

        private double m_dZoom;
        private double m_dPan;
        private double m_dTilt;
    }
}
