using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using VMS.Shared;


namespace CentralServer
{
    /// <summary>
    /// VideoWall class.
    /// </summary>
    public class VideoWall : VideoWallBase
    {
        /// <summary>
        /// VideoWall's matrix row count.
        /// </summary>
        public int RowCount
        {
            set
            {
                unsafe
                {
                    // The row count is the 32-bit field at offset 28.
                    nint nPtr = (nint)m_pData + 28;

                    *(int*)nPtr = value;
                }
            }

            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 28;

                    return *(int*)nPtr;
                }
            }
        }

        /// <summary>
        /// VideoWall's matrix column count.
        /// </summary>
        public int ColumnCount
        {
            set
            {
                unsafe
                {
                    // The column count is the 32-bit field at offset 32.
                    nint nPtr = (nint)m_pData + 32;

                    *(int*)nPtr = value;
                }
            }

            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 32;

                    return *(int*)nPtr;
                }
            }
        }

        /// <summary>
        /// VideoWall's assigned server id.
        /// </summary>
        public int ServerId
        {
            set
            {
                unsafe
                {
                    // The server id is the 32-bit field at offset 52.
                    nint nPtr = (nint)m_pData + 52;

                    *(int*)nPtr = value;
                }
            }

            get
            {
                unsafe
                {
                    nint nPtr = (nint)m_pData + 52;

                    return *(int*)nPtr;
                }
            }
        }

        /// <summary>
        /// Get video wall screens.
        /// </summary>
        /// <returns>
        /// Returns video wall's child screen intances in list.
        /// </returns>
        /// <remarks>
        /// This function creates new item instance.
        /// </remarks>
        public unsafe List<VideoWallScreen> GetScreens()
        {
            List<VideoWallScreen> list = new List<VideoWallScreen>();

            // The screen array starts at offset 36 and its count is at offset 40. Each element is
            // 56 bytes, so screen 2 starts at byte 112.
            for (uint j = 0, k = 0; j < (uint)*(int*)((nint)m_pData + 40); j++, k += 56)
            {
                nint nScreens = (nint)m_pData + 36;

                // An index at or past the count raises E_INVALIDARG instead of reading outside the
                // array.
                if (j >= (uint)*(int*)(nScreens + 4))
                {
                    // throw an COM 'E_INVALIDARG' exception
                    Marshal.ThrowExceptionForHR(unchecked((int)0x80070057));
                }

                // Builds a managed copy of the screen, so later edits to it do not change this
                // wall until SetScreens is called.
                CVideoWallScreenData* pScreenData = (CVideoWallScreenData*)(*(int*)nScreens + (int)k);

                list.Add(new VideoWallScreen(pScreenData));
            }

            return list;
        }

        /// <summary>
        /// Set screens in this object.
        /// </summary>
        /// <param name="list">
        /// Set child screen items included in the given list. 
        /// </param>
        /// <remarks>
        /// This fucnction produces multiple items by marshalling the list resource.
        /// </remarks>
        public unsafe void SetScreens(List<VideoWallScreen> list)
        {
            // Clears the existing screens first, so the list replaces them. An empty list leaves
            // the wall with no screens.
            Module1.ClearVideoWallBuffer((NativeLists.ListBuffer*)((nint)m_pData + 36), false);

            foreach (VideoWallScreen screen in list)
            {
                // Obtains a native screen slot, which Fill then writes into in list order.
                CVideoWallScreenData* newScreen = (CVideoWallScreenData*)Module1.GetVideoWallScreenAt((NativeLists.VideoWallItems*)((nint)m_pData + 36));

                screen.Fill(newScreen);
            }
        }
    }
}
