/*
 * Holds a layout's row count, column count and viewports as managed values, converted to and from
 * a native CVisualLayoutData record. The native constructor reads the rows at offset 0, the
 * columns at 4 and a viewport array whose header is at 8, with the entry count at 12. It builds
 * one LayoutViewPort per 72-byte entry. Fill writes the rows and columns back and obtains one
 * native viewport slot per managed viewport, which that viewport then fills. SequenceLayout points
 * both directions at the front of its own record.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

using VMS.Shared;


namespace CentralServer
{
    /// <summary>
    /// VisualLayout class.
    /// </summary>
    public class VisualLayout
    {
        private int m_nRowCount;
        private int m_nColumnCount;
        /// <summary>
        /// Setting LayoutViewPorts to null makes a later Fill throw NullReferenceException when its
        /// foreach starts.
        /// </summary>
        List<LayoutViewPort> m_listLayoutViewPort;

        /// <summary>
        /// Layout's matrix row count.
        /// </summary>
        public int RowCount
        {
            set
            {
                m_nRowCount = value;
            }

            get
            {
                return m_nRowCount;
            }
        }

        /// <summary>
        /// Layout's matrix colum count.
        /// </summary>
        public int ColumnCount
        {
            set
            {
                m_nColumnCount = value;
            }

            get
            {
                return m_nColumnCount;
            }
        }

        /// <summary>
        /// Layout's occupied view ports.
        /// </summary>
        public List<LayoutViewPort> LayoutViewPorts
        {
            set
            {
                m_listLayoutViewPort = value;
            }

            get
            {
                return m_listLayoutViewPort;
            }
        }

        internal unsafe VisualLayout(CVisualLayoutData* Data)
        {
            m_nRowCount = *(int*)Data;
            m_nColumnCount = *(int*)((nint)Data + 4);

            m_listLayoutViewPort = new List<LayoutViewPort>();

            // The first word of the array header holds the element base address. The count read
            // for the loop sits 4 bytes further on.
            nint nViewPorts = (nint)Data + 8;

            // The stride is 72 bytes, so viewport j starts at base + 72*j. For example, j = 3
            // gives k = 216.
            for (uint j = 0, k = 0; j < (uint)*(int*)((nint)Data + 12); j++, k += 72)
            {
                if (j >= (uint)*(int*)(nViewPorts + 4))
                {
                    // throw an COM 'E_INVALIDARG' exception
                    Marshal.ThrowExceptionForHR(unchecked((int)0x80070057));
                }

                LayoutViewPort viewPort = new LayoutViewPort((CLayoutViewPortData*)(*(int*)nViewPorts + (int)k));

                m_listLayoutViewPort.Add(viewPort);
            }
        }

		/// <summary>
		/// This starts with an empty viewport list and zero rows and columns, so Fill on a new
		/// instance writes two zeros and no viewports.
		/// </summary>
		public VisualLayout()
        {
            m_listLayoutViewPort = new List<LayoutViewPort>();
        }

        internal unsafe void Fill(CVisualLayoutData* Data)
        {
            *(int*)Data = m_nRowCount;
            *(int*)((nint)Data + 4) = m_nColumnCount;

            foreach (LayoutViewPort viewPort in this.m_listLayoutViewPort)
            {
                unsafe
                {
                    // Each slot comes from the array at offset 8 and is filled right away, which
                    // keeps the native order equal to the list order.
                    CLayoutViewPortData* newLayoutViewport = (CLayoutViewPortData*)Module1.GetLayoutViewPortAt((NativeLists.LayoutViewPortArray*)((nint)Data + 8));

                    viewPort.Fill(newLayoutViewport);
                }
            }
        }
    }
}
