/*
 * Holds parameters for two incident actions, a bookmark request in CreateBookmarkData and a client
 * message in SendEventToClientData. Each is filled either by the caller through setters or by an
 * internal constructor that copies a native parameter struct.
 */
using System;

namespace CentralServer
{
    public class CreateBookmarkData
    {
        private string title;

        private string description;

        private int nRequestTimeoutSeconds;

        private BookmarkCreationRequestFlags flags;

        private Severity severity;

        private TimeSpan timeOffset;

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public int RequestTimeoutSeconds
        {
            get
            {
                return nRequestTimeoutSeconds;
            }
            set
            {
                nRequestTimeoutSeconds = value;
            }
        }

        public BookmarkCreationRequestFlags Flags
        {
            get
            {
                return flags;
            }
            set
            {
                flags = value;
            }
        }

        public Severity Severity
        {
            get
            {
                return severity;
            }
            set
            {
                severity = value;
            }
        }

        public TimeSpan TimeOffset
        {
            get
            {
                return timeOffset;
            }
            set
            {
                timeOffset = value;
            }
        }

        /// <summary>
        /// A fixed bound exposed to callers; the RequestTimeoutSeconds setter stores any value
        /// without comparing it against this.
        /// </summary>
        public static int MaximalTimeout => 9999999;

        /// <summary>
        /// Copies all six values from the native struct; title and description become managed
        /// strings, and the stored time offset in milliseconds becomes a TimeSpan.
        /// </summary>
        internal unsafe CreateBookmarkData(CCreateBookmarkParameters* Data)
        {
            char* pstrTitle = Data->m_pstrTitle;
            title = new string(pstrTitle);
            char* pstrDescription = Data->m_pstrDescription;
            description = new string(pstrDescription);
            nRequestTimeoutSeconds = Data->m_nRequestTimeout;
            flags = (BookmarkCreationRequestFlags)Data->m_nFlags;
            severity = (Severity)Data->m_nSeverity;
            // Example: a stored offset of 1500 gives a TimeOffset of 1.5 seconds; a negative value
            // gives a negative TimeSpan.
            timeOffset = TimeSpan.FromMilliseconds(Data->m_nTimeOffest);
        }

        /// <summary>
        /// Leaves every value at its default: null strings, zero timeout, zero flags and severity,
        /// and a zero TimeOffset.
        /// </summary>
        public CreateBookmarkData()
        {
        }
    }

    public class SendEventToClientData
    {
        private string strText;

        private SendEventToClientFlags flags;

        private int nAudioId;

        public string Message
        {
            get
            {
                return strText;
            }
            set
            {
                strText = value;
            }
        }

        public SendEventToClientFlags Flags
        {
            get
            {
                return flags;
            }
            set
            {
                flags = value;
            }
        }

        public int AudioId
        {
            get
            {
                return nAudioId;
            }
            set
            {
                nAudioId = value;
            }
        }

        /// <summary>
        /// Copies the message text, flags and audio id out of the native struct; nothing else is
        /// read.
        /// </summary>
        internal unsafe SendEventToClientData(CShowMessageParameters* Data)
        {
            char* pstrText = Data->m_pstrText;
            strText = new string(pstrText);
            flags = (SendEventToClientFlags)Data->m_nFlags;
            nAudioId = Data->m_nAudioId;
        }

        public SendEventToClientData()
        {
        }
    }
}
