/*
 * Holds the match settings of an SMS-received event: the phone number, the text, and whether the
 * text is a regular expression. The internal constructor copies them once from a native record.
 * After that the properties work on managed fields only, and nothing here writes them back.
 */
using System.Runtime.InteropServices;

#nullable enable
namespace CentralServer
{
    public class SmsMessageReceivedEvent
    {
        private string m_szPhoneNumber;
        private string m_szText;
        private bool m_bIsRegularExpression;

        /// <summary>
        /// Reads the phone number pointer at offset 0, the text pointer at 4 and the flag from the
        /// byte at 8, where any nonzero byte means true; null pointers become empty strings.
        /// </summary>
        internal unsafe SmsMessageReceivedEvent(EventActionParameters.CSmsMessageReceivedEventParameters* d)
        {
            char* bytesBuffer = *(char**)d;
            this.m_szPhoneNumber = new string(bytesBuffer);
            char* pText = *(char**)((byte*)d + 4);
            this.m_szText = new string(pText);
            byte* ptr = (byte*)d;
            this.m_bIsRegularExpression = *(ptr + 8) != 0;
        }

        public SmsMessageReceivedEvent()
        {
        }

        public string PhoneNumber
        {
            get
            {
                return this.m_szPhoneNumber;
            }
            set
            {
                this.m_szPhoneNumber = value;
            }
        }

        public string Text
        {
            get
            {
                return this.m_szText;
            }
            set
            {
                this.m_szText = value;
            }
        }

        public bool IsRegularExpression
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bIsRegularExpression;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_bIsRegularExpression = value;
            }
        }
    }
}
