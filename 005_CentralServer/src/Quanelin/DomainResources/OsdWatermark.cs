/*
 * Copies a native on-screen watermark record, an id and its text; ToString gives, for instance, Id
 * 3, Text "Exit".
 */
namespace Quanelin.DomainResources
{
    public unsafe class OsdWatermark
    {
        int _id;
        string _text;

        public int Id { get => _id; set => _id = value; }

        public string Text { get => _text; set => _text = value; }

        public override string ToString()
        {
            return string.Format("Id {0}, Text \"{1}\"", Id, Text);
        }

        internal void Init(ClientSessions.COsdWatermark* Data)
        {
            _id = Data->m_Id;
            _text = new string(Data->m_szText);
        }
    }
}
