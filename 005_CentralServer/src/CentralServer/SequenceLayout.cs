/*
 * Keeps a delay and a VisualLayout as managed values and converts them to and from a native
 * sequence layout record. The native constructor and Fill both place the delay int at offset 24.
 * They hand the start of the same record to VisualLayout as its own data, so the two share one
 * base address. The default instance has a 15000 delay and an empty visual layout.
 */
using System;
using System.Windows;

using VMS.Shared;


namespace CentralServer
{
    /// <summary>
    /// SequenceLayout class.
    /// </summary>
    public class SequenceLayout
    {
        VisualLayout m_visualLayout;
        int m_nDelay;

        /// <summary>
        /// Layout's subordinated visual layout.
        /// </summary>
        public VisualLayout VisualLayout
        {
            set
            {
                m_visualLayout = value;
            }

            get
            {
                return m_visualLayout;
            }
        }

        /// <summary>
        /// Layout's delay milli seconds.
        /// </summary>
        public int Delay
        {
            set
            {
                m_nDelay = value;
            }

            get
            {
                return m_nDelay;
            }
        }

        internal unsafe SequenceLayout(CSequenceLayoutData* Data)
        {
            // The delay is read from offset 24, and Fill writes it back at the same offset.
            m_nDelay = *(int*)((nint)Data + 24);
            // The same base pointer, cast to CVisualLayoutData, lets VisualLayout read rows,
            // columns and viewports from the front of this record.
            m_visualLayout = new VisualLayout((CVisualLayoutData*)Data);
        }

        public SequenceLayout()
        {
            m_nDelay = 15000;
            m_visualLayout = new VisualLayout();
        }

        internal unsafe void Fill(CSequenceLayoutData* Data)
        {
            *(int*)((nint)Data + 24) = m_nDelay;

            // Fill writes the delay first and then delegates the rest of the record to
            // VisualLayout.Fill at the same address.
            this.m_visualLayout.Fill((CVisualLayoutData*)Data);
        }
    }
}
