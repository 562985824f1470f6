/*
 * Copies one native video wall screen record: the id at 0, a title string pointer at 4, and four
 * doubles from 8 to 39 for its rectangle.
 */
using CentralServer;
using ClientSessions;
using VMS.Shared;

namespace Quanelin.DomainResources
{
    public class VideoWallScreen
    {
        private int _id;

        private string _title;

        private System.Windows.Rect _rect;

        internal unsafe VideoWallScreen(CVideoWallScreenData* Data)
        {
            _id = *(int*)Data;
            char* title = (char*)*(int*)((long)Data + 4);
            _title = new string(title);
            // The doubles are passed as x, y, width and height to System.Windows.Rect, whose
            // constructor throws if width or height is negative.
            var value = new System.Windows.Rect(*(double*)((long)Data + 8), *(double*)((long)Data + 16), *(double*)((long)Data + 24), *(double*)((long)Data + 32));
            System.Windows.Rect value2 = value;
            _rect = value2;
        }

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        public System.Windows.Rect Rect
        {
            get
            {
                return _rect;
            }
            set
            {
                _rect = value;
            }
        }
    }
}
