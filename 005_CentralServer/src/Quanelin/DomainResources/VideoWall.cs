/*
 * Reads a video wall record: the shared header through the base Init, a manage permission, and an
 * array of screens, each turned into a VideoWallScreen. The screen array is a pointer at offset 36
 * followed by its count at 40, and screen records are 56 bytes apart.
 */
using System.Runtime.InteropServices;
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class VideoWall : Resource
    {
        private System.Collections.Generic.List<VideoWallScreen> _screens = null;

        private bool _isManagePermitted = false;

        internal unsafe void Init(ClientSessions.CVideoWallData* Data)
        {
            Init((CentralServer.CResourceData*)Data);
            uint screen_index_ = 0;
            // Only a stored 1 at offset 60 grants management; other values give false.
            _isManagePermitted = (*(int*)((long)Data + 60)) == 1 ? true : false;
            // The list is replaced on every Init, so an empty native array leaves an empty list
            // rather than null.
            _screens = new System.Collections.Generic.List<VideoWallScreen>();
            if (screen_index_ < *(int*)((long)Data + 40))
            {
                int i = 0;
                // screen points at the array pointer at 36 and offset at the count at 40, the same
                // count the loop condition reads.
                var screen = (ClientSessions.CVideoWallData*)((long)Data + 36);
                var offset = (ClientSessions.CVideoWallData*)((long)screen + 4);
                do
                {
                    // Index is checked against the count before each read; when it is out of range
                    // ThrowHResult is called with the error code and the loop stops.
                    if (screen_index_ >= *(int*)offset)
                    {
                        Module1.ThrowHResult(-2147024809);
                        break;
                    }
                    // Each record lives at the array base plus 56 times its index; with a count of
                    // 2 the screens are read at base + 0 and base + 56.
                    var newscreen = new VideoWallScreen((CVideoWallScreenData*)(*(int*)screen + i));
                    _screens.Add(newscreen);
                    screen_index_ = (uint)++screen_index_;
                    i += 56;
                }
                while (screen_index_ < *(int*)((long)Data + 40));
            }
        }

        public System.Collections.Generic.List<VideoWallScreen> Screens
        {
            get
            {
                return _screens;
            }
            set
            {
                _screens = value;
            }
        }

        public bool IsManagePermitted { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _isManagePermitted;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _isManagePermitted = value;
            }
        }
    }
}
