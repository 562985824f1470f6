/*
 * Holds an audit-log action's text template and critical flag as managed values. The internal
 * constructor copies them once out of a native parameter record. After that the properties only
 * read and write the managed fields, and nothing here writes them back to native memory.
 */
using System.Runtime.InteropServices;

#nullable enable
namespace CentralServer
{
    public class AuditLogAction
    {
        private string m_TextTemplate;
        private bool m_bIsCritical;

        /// <summary>
        /// Reads the template through the character pointer at offset 0 and the flag from the byte
        /// at offset 4, where any nonzero byte means true; a null text pointer gives an empty
        /// string.
        /// </summary>
        internal unsafe AuditLogAction(CAuditLogActionParameter* Data)
        {
            byte* ptr = (byte*)Data;
            this.m_bIsCritical = *(ptr + 4) != 0;
            char* bytesBuffer = *(char**)Data;
            this.m_TextTemplate = new string(bytesBuffer);
        }

        public AuditLogAction()
        {
        }

        public string TextTemplate
        {
            get
            {
                return this.m_TextTemplate;
            }
            set
            {
                this.m_TextTemplate = value;
            }
        }

        public bool IsCritical
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bIsCritical;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_bIsCritical = value;
            }
        }
    }
}
