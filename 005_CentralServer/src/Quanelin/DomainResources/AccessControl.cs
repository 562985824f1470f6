/*
 * Copies a native access control record into a resource: the shared header goes through
 * Resource.Init, and the merge-doors flag comes from bit 0 of m_Flags.
 */
namespace Quanelin.DomainResources
{
    public unsafe class AccessControl : Resource
    {
        private bool _isMergeDoors;
        public bool IsMergeDoors { get => _isMergeDoors; set => _isMergeDoors = value; }

        internal void Init(ClientSessions.CAccessControlData* Data)
        {
            base.Init((CentralServer.CResourceData*)Data);
            var flags = (Data->m_Flags & 1) > 0;
            IsMergeDoors = flags;
        }
    }
}
