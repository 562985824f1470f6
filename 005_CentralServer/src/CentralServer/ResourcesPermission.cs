/*
 * Groups resource types and permission items, with both lists created empty by the constructors so
 * they are not null unless a setter assigns null.
 */
using System.Collections.Generic;

namespace CentralServer
{
    public class ResourcesPermission
    {
        List<ResourceType> m_ResourceTypes;
        
        List<Item> m_Items;

        public List<ResourceType> ResourceTypes
        {
            get
            {
                return m_ResourceTypes;
            }
            set
            {
                m_ResourceTypes = value;
            }
        }

        public List<Item> Items
        {
            get
            {
                return m_Items;
            }
            set
            {
                m_Items = value;
            }
        }

        public ResourcesPermission()
        {
            m_ResourceTypes = new List<ResourceType>();
            m_Items = new List<Item>();
        }

        #region Permission Item class definition
        /// <summary>
        /// One item lists the resource types it covers and a dictionary of permission entries.
        /// </summary>
        public class Item
        {
            List<ResourceType> m_ResourceTypes;
            
            /// <summary>
            /// Each UserPermissions key maps to a list of other UserPermissions values; the
            /// dictionary starts empty and Dictionary rejects a duplicate key on Add.
            /// </summary>
            Dictionary<UserPermissions, List<UserPermissions>> m_PermissionDict;

            public List<ResourceType> ResourceTypes
            {
                get
                {
                    return m_ResourceTypes;
                }
                set
                {
                    m_ResourceTypes = value;
                }
            }

            public Dictionary<UserPermissions, List<UserPermissions>> PermissionDict
            {
                get
                {
                    return m_PermissionDict;
                }
                set
                {
                    m_PermissionDict = value;
                }
            }

            public Item()
            {
                m_ResourceTypes = new List<ResourceType>();
                m_PermissionDict = new Dictionary<UserPermissions, List<UserPermissions>>();
            }
        }
        #endregion
    }
}
