/*
 * A string title paired with a string id, the base for the channel input, variable and action
 * models.
 */
using System;

namespace CentralServer
{
    public class TitleIdPair
    {
        String m_Title;
        String m_Id;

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

        public String Id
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

        /// <summary>
        /// The title comes first in the parameter list, the reverse of IdTitlePair, so callers pass
        /// the title pointer before the id pointer.
        /// </summary>
        internal unsafe TitleIdPair(char *sTitle, char *sId)
        {
            m_Title = new String(sTitle);
            m_Id = new String(sId);
        }

        public TitleIdPair()
        {
        }
    }
}
