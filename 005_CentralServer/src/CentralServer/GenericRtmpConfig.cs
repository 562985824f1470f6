/*
 * Holds RTMP stream settings, set through properties or copied from a native
 * CGenericRTMPConfigData block read as four 32-bit slots.
 */
using System.Runtime.InteropServices;

namespace CentralServer
{
    public class GenericRtmpConfig
    {
        private bool enableAudio;

        public bool EnableAudio
        {
            // Marshals the flag as a one-byte value.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return enableAudio; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { enableAudio = value; }
        }

        public string Url { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }


        internal unsafe GenericRtmpConfig(CGenericRTMPConfigData* Data)
        {
            // Slot 1 is an int flag: any positive value enables audio; zero or negative disables
            // it.
            this.EnableAudio = ((*(((int*)Data) + 1)) > 0) ? true : false;
            // Slots 0, 2 and 3 hold addresses of null-terminated UTF-16 strings, copied into
            // managed strings.
            this.Url = new string((char*)(*(int*)Data));
            this.UserName = new string((char*)(*(((int*)Data) + 2)));
            this.Password = new string((char*)(*(((int*)Data) + 3)));
        }

        public GenericRtmpConfig()
        {

        }
    }
}
