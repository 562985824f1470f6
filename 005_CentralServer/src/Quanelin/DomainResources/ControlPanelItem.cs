/*
 * Copies one native control panel item into managed fields: ids, item id, title, icon data, index
 * and item type. Type has no setter, so only Init fills it. UiData is not read from the record and
 * stays null until a caller sets it.
 */
using ControlPanels.Managed;
using System;
using System.Runtime.CompilerServices;

namespace Quanelin.DomainResources
{
    public unsafe class ControlPanelItem
    {
        int _id;
        int _controlPanelId;
        ControlPanels.Managed.ItemType _type;
        string _itemId;
        string _title;
        string _iconData;
        string _uiData;
        int _index;

        public int Id { get => _id; set => _id = value; }
        public int ControlPanelId { get => _controlPanelId; set => _controlPanelId = value; }
        public ControlPanels.Managed.ItemType Type { get => _type; }
        public string ItemId { get => _itemId; set => _itemId = value; }
        public string Title { get => _title; set => _title = value; }
        public string IconData { get => _iconData; set => _iconData = value; }
        public string UiData { get => _uiData; set => _uiData = value; }
        public int Index { get => _index; set => _index = value; }

        public override string ToString()
        {
            // An item with id 7 on panel 2 and item id door1 prints as Id 7, Panel 2 ItemId
            // "door1".
            return string.Format("Id {0}, Panel {1} ItemId \"{2}\"", Id, ControlPanelId, ItemId);
        }

        internal void Init(ClientSessions.CControlPanelItem* Data)
        {
            _id = Data->m_Id;
            _controlPanelId = Data->m_PanelId;
            _itemId = new string(Data->m_szItemId);
            _title = new string(Data->m_szTitle);
            _type = (ControlPanels.Managed.ItemType)Data->m_ItemTYpe;
            _iconData = new string(Data->m_szIconData);
            _index = Data->m_Index;
        }
    }
}
