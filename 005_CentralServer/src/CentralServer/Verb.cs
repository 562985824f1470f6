namespace CentralServer
{
    public class Verb : HGEntity
    {
        public ResourceType From
        {
            get
            {
                unsafe
                {
                    // Pointer arithmetic scales by the size of ResourceType, so this reads the
                    // second element of that size in the record, not byte 1.
                    return *((ResourceType*)m_pData + 1);
                }
            }
        }

        public ResourceType To
        {
            get
            {
                unsafe
                {
                    // Reads the third ResourceType-sized slot. From, To and AllowedVerb share one
                    // buffer, so changing a slot index shifts which field is read.
                    return *((ResourceType*)m_pData + 2);
                }
            }
        }

        public Verbs AllowedVerb
        {
            get
            {
                unsafe
                {
                    // Verbs has no explicit base type, so it is int-sized and this reads bytes 12
                    // to 15 of the record. This lines up with the other fields only if
                    // ResourceType is also four bytes wide.
                    return *((Verbs*)m_pData + 3);
                }
            }
        }
    }

    /// <summary>
    /// Lists the verbs that can be performed
    /// </summary>
    public enum Verbs
    {
        /// <summary>
        /// The numbers are read straight from the record buffer, so existing values must not be
        /// renumbered. Declaration order does not matter, since View = 11 is listed after 24 and
        /// 23.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// Connects to local adder via connectionString 
        /// firstparam defines the connection string
        /// </summary>
        ConnectLocaly = 1,

        /// <summary>
        /// Connects to adder via Internet (Requires login and userid)
        /// firstparam defines the url of the web server
        /// </summary>
        ConnectRemotely = 2,

        /// <summary>
        /// Connects to various outside resources
        /// </summary>
        ConnectMobile = 3,

        /// <summary>
        /// Allows user to create new roles and users, plus assign
        /// them to objects with permissions
        /// </summary>
        [Quanelin.Localization.Display(161)]
        Administer = 10,

        /// <summary>
        /// Allows user to view stream, but not download, thus the name RECEIVE
        /// This accompanies most reef tasks 
        /// </summary>
        [Quanelin.Localization.Display(162)]
        ReceiveData = 20,

        /// <summary>
        /// This enables the archive options (rasarchive menu)
        /// </summary>
        [Quanelin.Localization.Display(163)]
        AccessArchive = 21,


        /// <summary>
        /// Manage bookmarks
        /// </summary>
        [Quanelin.Localization.Display(164)]
        ManageBookmarks = 24,

        [Quanelin.Localization.Display(165)]
        Navigate = 23,

        /// <summary>
        /// Allows one to access, view and process data
        /// </summary>
        [Quanelin.Localization.Display(166)]
        View = 11,

        /// <summary>
        /// Allows the organization to control digital output. This is a class
        /// permission that will affect all digital outputs in an organization. It
        /// can be restrictive by optionally limiting the objects a user/group can
        /// control.
        /// </summary>
        [Quanelin.Localization.Display(167)]
        ControlDigitalOutput = 51
    }
}
