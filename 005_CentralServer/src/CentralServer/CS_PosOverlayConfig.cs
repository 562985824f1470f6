/*
 * Settings holders for image overlays: a motion grid, a point-of-sale text overlay and a dewarp
 * view. Each class is a set of plain fields behind properties, and the two with constructors give
 * default rectangles as System.Windows.Rect values built from x, y, width and height.
 */
using System;
using System.Windows;

namespace CentralServer
{
    /// <summary>
    /// Width, Height and DataArray are set separately; nothing here checks that the array length
    /// equals Width times Height.
    /// </summary>
    public class MotionGrid
    {
        Int32 m_iWidth;

        public Int32 Width
        {
            get
            {
                return m_iWidth;
            }
            set
            {
                m_iWidth = value;
            }
        }

        Int32 m_iHeight;

        public Int32 Height
        {
            get
            {
                return m_iHeight;
            }
            set
            {
                m_iHeight = value;
            }
        }

        bool[] m_pDataArray;

        public bool[] DataArray
        {
            get
            {
                return m_pDataArray;
            }
            set
            {
                m_pDataArray = value;
            }
        }
    }

    public class PosOverlayConfig
    {
        Int32 m_dwLineTimeout;

        public Int32 LineTimeout
        {
            get
            {
                return m_dwLineTimeout;
            }
            set
            {
                m_dwLineTimeout = value;
            }
        }

        Int32 m_dwLineCount;

        public Int32 LineCount
        {
            get
            {
                return m_dwLineCount;
            }
            set
            {
                m_dwLineCount = value;
            }
        }

        Rect m_rcRectangle;

        public Rect Rect
        {
            get
            {
                return m_rcRectangle;
            }
            set
            {
                m_rcRectangle = value;
            }
        }

        Int32 m_uArgbColor;

        public Int32 ArgbColor
        {
            get
            {
                return m_uArgbColor;
            }
            set
            {
                m_uArgbColor = value;
            }
        }

        /// <summary>
        /// Defaults: 20 lines, a timeout of 5 and an overlay color, set before any caller changes
        /// them.
        /// </summary>
        public PosOverlayConfig()
        {
            m_dwLineCount = 20;
            m_dwLineTimeout = 5;
            // Rect takes x, y, width, height, so the box starts at x 0.6 and, being 0.4 wide, ends
            // at x 1.0, spanning y 0 to 1.
            m_rcRectangle = new Rect(0.6, 0, 0.4, 1);
            // The constant is larger than Int32.MaxValue, so unchecked keeps its bit pattern,
            // which is stored as a negative Int32.
            m_uArgbColor = unchecked((Int32)0xFFF5F5F5);
        }
    }

    /// <summary>
    /// Type, MountType and LensType start at zero; only Position gets a default.
    /// </summary>
    public class DewarpConfig
    {
        DewarpTypes m_clsType;

        public DewarpTypes Type
        {
            get
            {
                return m_clsType;
            }
            set
            {
                m_clsType = value;
            }
        }

        MountTypes m_clsMountType;

        public MountTypes MountType
        {
            get
            {
                return m_clsMountType;
            }
            set
            {
                m_clsMountType = value;
            }
        }

        Int32 m_iLensType;

        public Int32 LensType
        {
            get
            {
                return m_iLensType;
            }
            set
            {
                m_iLensType = value;
            }
        }

        Rect m_rcPosition;

        public Rect Position
        {
            get
            {
                return m_rcPosition;
            }
            set
            {
                m_rcPosition = value;
            }
        }

        public DewarpConfig()
        {
            // Starts at x 0.5, y 0.5 with width and height 0.5, so the box ends at 1.0 on both
            // axes.
            m_rcPosition = new Rect(0.5, 0.5, 0.5, 0.5);
        }
    }
}
