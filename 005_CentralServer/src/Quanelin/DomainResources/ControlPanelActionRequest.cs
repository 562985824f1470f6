/*
 * Groups a server id, a control panel id and one ControlPanelItemValue into a single request
 * object; nothing here reads or writes native memory.
 */
using ControlPanels.Managed;
using System.Runtime.CompilerServices;

namespace Quanelin.DomainResources
{
    public unsafe class ControlPanelActionRequest
    {
        int _serverId;
        int _controlPanelId;
        ControlPanelItemValue _value;

        public int ServerId { get => _serverId; set => _serverId = value; }
        public int ControlPanelId { get => _controlPanelId; set => _controlPanelId = value; }
        public ControlPanelItemValue Value { get => _value; set => _value = value; }
    }
}
