/*
 * Copies a native quick access record: its own id, the id of the resource it refers to, and the
 * quick access string.
 */
namespace Quanelin.DomainResources
{
    public unsafe class QuickAccessItem
    {
        int _id;
        int _resourceId;
        string _quickAccessId;

        public int Id { get => _id; set => _id = value; }

        public int ResourceId { get => _resourceId; set => _resourceId = value; }

        public string QuickAccessId { get => _quickAccessId; set => _quickAccessId = value; }

        internal void Init(ClientSessions.CQuickAccessItem* Data)
        {
            _id = Data->m_Id;
            _resourceId = Data->m_ResourceId;
            _quickAccessId = new string(Data->m_szQuickAccessId);
        }
    }
}
