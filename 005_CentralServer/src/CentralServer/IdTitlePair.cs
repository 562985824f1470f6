/*
 * An integer id paired with a string title, read from native memory or set through properties.
 */
using System;

namespace CentralServer
{
    public class IdTitlePair
    {
        Int32 m_Id;
        String m_Title;

        public Int32 Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        public String Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }

        /// <summary>
        /// Copies the native title up to its terminating null into a new managed string; the
        /// pointer is not kept.
        /// </summary>
        internal unsafe IdTitlePair(Int32 nId, char *sTitle)
        {
            m_Id = nId;
            m_Title = new String(sTitle);
        }

        public IdTitlePair()
        {
        }
    }
}
