/*
 * Copies a native control panel record into a resource, with its server id, panel type, UI data
 * string and an actions-permitted flag.
 */
using ControlPanels.Managed;
using System;
using System.Runtime.CompilerServices;

namespace Quanelin.DomainResources
{
    public unsafe class ControlPanel : Resource
    {
        int _serverId;
        bool _isActionsPermitted;
        ControlPanels.Managed.PanelType _type;
        string _uiData;

        public int ServerId { get => _serverId; set => _serverId = value; }
        public bool IsActionsPermitted { get => _isActionsPermitted; set => _isActionsPermitted = value; }
        /// <summary>
        /// This Type has a different type from the inherited resource Type and hides it, so code
        /// holding the object as a Resource reads the inherited one.
        /// </summary>
        public ControlPanels.Managed.PanelType Type { get => _type; }
        public string UiData { get => _uiData; set => _uiData = value; }

        internal void Init(ClientSessions.CControlPanel* Data)
        {
            base.Init((CentralServer.CResourceData*)Data);

            _serverId = Data->m_ServerId;
            // This is the same test as in AccessControlItem: only bit 25 (mask 0x02000000) of
            // m_SharingMode counts.
            _isActionsPermitted = (Data->m_SharingMode & 0x02000000) != 0;
            _type = (ControlPanels.Managed.PanelType)Data->m_Type;
            _uiData = new string(Data->m_szUiData);
        }
    }
}
