/*
 * Copies a native resource icon record, an id and its icon data string, into managed fields.
 */
namespace Quanelin.DomainResources
{
    public unsafe class ResourceIcon
    {
        int _id;
        string _iconData;

        public int Id { get => _id; set => _id = value; }

        public string IconData { get => _iconData; set => _iconData = value; }

        internal void Init(ClientSessions.CResourceIcon* Data)
        {
            _id = Data->m_Id;
            _iconData = new string(Data->m_szIconData);
        }
    }
}
