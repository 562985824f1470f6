/*
 * Holds a video wall screen's id, title, rectangle and sequence layouts as managed copies. The
 * native constructor reads them from a CVideoWallScreenData record, and Fill writes them back at
 * the same offsets. The record's layout is the id at 0, the title pointer at 4, four doubles for
 * x, y, width and height from 8 to 32, and a sequence array whose header is at 40. Each sequence
 * entry is handed to SequenceLayout, which in turn hands its front part to VisualLayout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// VideoWallScreen class.
    /// </summary>
    public class VideoWallScreen
    {
        private int m_nId;
        private string m_sTitle;
        private Rect m_rect;

        /// <summary>
        /// If the SequenceLayouts setter replaces this with null, a later Fill throws
        /// NullReferenceException in its loop.
        /// </summary>
        private List<SequenceLayout> m_listSequence;

        /// <summary>
        /// Screen's Id.
        /// </summary>
        public int Id
        {
            set
            {
                m_nId = value;
            }

            get
            {
                return m_nId;
            }
        }

        /// <summary>
        /// Screen's Title.
        /// </summary>
        public string Title
        {
            set
            {
                m_sTitle = value;
            }

            get
            {
                return m_sTitle;
            }
        }

        /// <summary>
        /// Screen's boundary on the video wall.
        /// </summary>
        public Rect Rect
        {
            set
            {
                m_rect = value;
            }

            get
            {
                return m_rect;
            }
        }

        /// <summary>
        /// Sequences that contain the layout.
        /// </summary>
        public List<SequenceLayout> SequenceLayouts
        {
            set
            {
                m_listSequence = value;
            }

            get
            {
                return m_listSequence;
            }
        }

        internal unsafe VideoWallScreen(CVideoWallScreenData* Data)
        {
            m_nId = *(int*)Data;
            m_sTitle = new string(*(char**)((nint)Data + 4));
            // System.Windows.Rect throws ArgumentException when the stored width or height is
            // negative.
            m_rect = new Rect(*(double*)((nint)Data + 8), *(double*)((nint)Data + 16), *(double*)((nint)Data + 24), *(double*)((nint)Data + 32));

            m_listSequence = new List<SequenceLayout>();

            // The word at nSequences holds the element base address, and the int at offset 44
            // gives the number of entries read.
            nint nSequences = (nint)Data + 40;

            // Entries are 28 bytes apart, so entry j starts at base + 28*j. For example, j = 2
            // gives k = 56.
            for (uint j = 0, k = 0; j < (uint)*(int*)((nint)Data + 44); j++, k += 28)
            {
                if (j >= (uint)*(int*)(nSequences + 4))
                {
                    // throw an COM 'E_INVALIDARG' exception
                    Marshal.ThrowExceptionForHR(unchecked((int)0x80070057));
                }

                SequenceLayout sequence = new SequenceLayout(
                    (CSequenceLayoutData*)(*(int*)nSequences + (int)k)
                );

                m_listSequence.Add(sequence);
            }
        }

        /// <summary>
        /// Writes the screen back at the offsets the constructor reads, appending one native
        /// sequence slot per sequence layout in list order.
        /// </summary>
        internal unsafe void Fill(CVideoWallScreenData* Data)
        {
            *(int*)Data = m_nId;
            // The title is written through CSObjectRecord.SetString into the same pointer slot at
            // offset 4 that the constructor reads.
            CSObjectRecord.SetString((byte*)Data + 4, m_sTitle);
            *(double*)((nint)Data + 8) = m_rect.X;
            *(double*)((nint)Data + 16) = m_rect.Y;
            *(double*)((nint)Data + 24) = m_rect.Width;
            *(double*)((nint)Data + 32) = m_rect.Height;
            foreach (SequenceLayout sequence in m_listSequence)
            {
                // A native sequence slot is obtained and filled immediately, one per layout, so
                // the native order matches m_listSequence.
                CSequenceLayoutData* d = Module1.GetSequenceLayoutAt((NativeLists.LayoutList*)((nint)Data + 40));
                sequence.Fill(d);
            }
        }

		/// <summary>
		/// The list is created so that Fill and the SequenceLayouts getter never see null. The Id
		/// stays 0, the Title stays null and the Rect stays all zeros until they are set.
		/// </summary>
		public VideoWallScreen()
        {
            m_listSequence = new List<SequenceLayout>();
        }
    }

}
