/*
 * Mutable holder for a pan, tilt and zoom position. The parameterless constructor puts pan and
 * tilt at 0.5 and zoom at 0; the other constructor takes pan, tilt, zoom in that order and stores
 * them unchecked.
 */
using System.Xml.Serialization;
using System.Security;
using System.Windows.Interop;

using VMS.Shared;

namespace ViewPortRendering
{
    /// <summary>
    /// Container structure for current PTZ position.
    /// </summary>
    public class PtzPosition
    {
        #region Construction

        /// <summary>Structure constructor.</summary>
        public PtzPosition()
        {
            m_dZoom = 0.0;
            m_dPan = 0.5;
            m_dTilt = 0.5;
        }

        /// <summary>Structure constructor.</summary>
        public PtzPosition(double pan, double tilt, double zoom)
        {
            // Arguments arrive as pan, tilt, zoom, so PtzPosition(0.2, 0.7, 1.0) gives Pan 0.2,
            // Tilt 0.7, Zoom 1.0 despite the assignment order here.
            m_dZoom = zoom;
            m_dPan = pan;
            m_dTilt = tilt;
        }

        #endregion
        #region Properties

        /// <summary>Zoom position value.</summary>
        public double Zoom
        {
            get { return m_dZoom; }
            set { m_dZoom = value; }
        }

        /// <summary>Pan position value.</summary>
        public double Pan
        {
            get { return m_dPan; }
            set { m_dPan = value; }
        }

        /// <summary>Tilt position value.</summary>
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
