/*
 * Describes one on-screen text overlay for a view port and packs it into a native
 * CViewPortOsdSettings structure. GetAsNative writes at fixed byte offsets: enabled flag at 0,
 * font size at 4, RGB color from ToNativeColor at 8, rectangle left, top, right and bottom at 12
 * to 24, the three enums as ints at 28 to 36, and the clip flag at 40. Left and top under 0 become
 * 0 and right and bottom over 1 become 1, so (-0.2, 0.1, 1.5, 0.9) goes out as (0, 0.1, 1, 0.9).
 */
using System;
using VMS.Shared;

using System.Drawing;
using Color = System.Windows.Media.Color;

namespace ViewPortRendering
{
    public class ViewPortOsdSettings : ICloneable
    {
        #region Properties
        /// <summary>Gets or sets visibility of the item</summary>
        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; }
        }

        /// <summary>Gets or sets a font size</summary>
        public float FontSize
        {
            get { return m_flFontSize; }
            set { m_flFontSize = value; }
        }

        /// <summary>Gets or sets Color</summary>
        public Color Color
        {
            // This Color is the WPF System.Windows.Media.Color through the alias at the top, while
            // Rect uses System.Drawing.RectangleF.
            get { return m_color; }
            set { m_color = value; }
        }

        /// <summary>Gets or sets Rect</summary>
        public RectangleF Rect
        {
            get { return m_RectF; }
            set { m_RectF = value; }
        }

        /// <summary>Gets or sets ParagraphAlignment</summary>
        public ViewPortParagraphAlignment ParagraphAlignment
        {
            get { return m_enParagraphAlignment; }
            set { m_enParagraphAlignment = value; }
        }

        /// <summary>Gets or sets TextAlignment</summary>
        public ViewPortTextAlignment TextAlignment
        {
            get { return m_enTextAlignment; }
            set { m_enTextAlignment = value; }
        }

        /// <summary>Gets or sets WordWrapping</summary>
        public ViewPortWordWrapping WordWrapping
        {
            get { return m_enWordWrapping; }
            set { m_enWordWrapping = value; }
        }

        /// <summary>
        /// Passed unchanged to the native structure as the last field, at byte offset 40; nothing
        /// else in this class reads it.
        /// </summary>
        public bool ClipOutput
        {
            get { return m_bClipOutput; }
            set { m_bClipOutput = value; }
        }
        #endregion
        #region Public Methods

        /// <summary>Default contructor.</summary>
        public ViewPortOsdSettings()
        {
            m_bEnabled = true;
            m_flFontSize = 12;
            // Default color is opaque red, since FromRgb sets alpha to 255, and ToNativeColor
            // packs it as 0x00FF0000.
            m_color = Color.FromRgb(255, 0, 0);

            // Default rectangle spans 0 to 1 on both axes, exactly the range GetAsNative clamps
            // to.
            m_RectF = RectangleF.FromLTRB(0, 0, 1, 1);
            m_enParagraphAlignment = ViewPortParagraphAlignment.Near;
            m_enTextAlignment = ViewPortTextAlignment.Trailing;
            m_enWordWrapping = ViewPortWordWrapping.Warp;
            m_bClipOutput = false;
        }

        /// <summary>Clone this object returning a typed value</summary>
        /// <returns cref="ViewPortOsdSettings">A copy of this object</returns>
        public ViewPortOsdSettings Clone()
        {
            // MemberwiseClone gives a full copy here because every field is a value type: bool,
            // float, structs and enums.
            return (ViewPortOsdSettings)MemberwiseClone();
        }

        /// <summary>Clone this object returning an interface value</summary>
        /// <returns cref="System.Object">A copy of this object</returns>
        public virtual System.Object InterfaceClone()
        {
            return (ViewPortOsdSettings)MemberwiseClone();
        }

        /// <summary>
        /// Routes through the virtual InterfaceClone, so a derived class that overrides it also
        /// changes what ICloneable callers get, while the typed Clone above stays a plain
        /// memberwise copy.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return this.InterfaceClone();
        }

        #endregion

        #region Construction, Destruction

        /// <summary>Packs data to CViewPortOsdSettings</summary>
        internal unsafe void GetAsNative(ImageRendering.CViewPortOsdSettings* Data)
        {
            *((bool*)(Data)) = m_bEnabled;
            *((System.Single*)(((System.Byte*)(Data)) + 4)) = this.FontSize;
            *((int*)(((System.Byte*)(Data)) + 8)) = (int)ToNativeColor(m_color, false);
            *((System.Single*)(((System.Byte*)(Data)) + 12)) = m_RectF.Left > 0 ? m_RectF.Left : 0;
            *((System.Single*)(((System.Byte*)(Data)) + 16)) = m_RectF.Top > 0 ? m_RectF.Top : 0;
            *((System.Single*)(((System.Byte*)(Data)) + 20)) = m_RectF.Right < 1.0 ? m_RectF.Right : 1.0f;
            *((System.Single*)(((System.Byte*)(Data)) + 24)) = m_RectF.Bottom < 1.0 ? m_RectF.Bottom : 1.0f;
            *((int*)(((System.Byte*)(Data)) + 28)) = (int)m_enParagraphAlignment;
            *((int*)(((System.Byte*)(Data)) + 32)) = (int)m_enTextAlignment;
            *((int*)(((System.Byte*)(Data)) + 36)) = (int)m_enWordWrapping;
            *((bool*)(((System.Byte*)(Data)) + 40)) = m_bClipOutput;
        }
        #endregion
        #region Private Methods
        internal uint ToNativeColor(Color Value, bool bAddAlpha)
        {
            // Shifts R up a byte, ORs in G, shifts again, then ORs in B, giving 0x00RRGGBB; for R
            // 255, G 128, B 0 the steps give 0xFF00, then 0xFF8000, then 0xFF8000.
            uint Data = (uint)Value.R << 8;
            Data = (Data | (uint)Value.G) << 8;
            Data = (Data | (uint)Value.B);

            if (bAddAlpha)
            {
                // Alpha goes into the top byte only on request; GetAsNative passes false, so the
                // color it writes always has a zero top byte.
                Data |= (uint)Value.A << 24;
            }

            return Data;
        }
        #endregion

        #region Private Data members
        private bool m_bEnabled;
        private float m_flFontSize;
        private Color m_color;
        private RectangleF m_RectF;
        private ViewPortParagraphAlignment m_enParagraphAlignment;
        private ViewPortTextAlignment m_enTextAlignment;
        private ViewPortWordWrapping m_enWordWrapping;
        private bool m_bClipOutput;
        #endregion
    }
}
