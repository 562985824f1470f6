/*
 * Copies a native security item into a resource that holds its access control id and whether
 * actions are permitted. The Actions list starts empty, and Init leaves it as it is.
 */
namespace Quanelin.DomainResources
{
    public unsafe class AccessControlItem : Resource
    {
        private int _accessControlId;
        private bool _isActionsPermitted;
        private System.Collections.Generic.List<AccessControlItemAction> _actions = new System.Collections.Generic.List<AccessControlItemAction>();

        public AccessControlItem()
        {
        }

        /// <summary>
        /// Lets a derived class pass its own resource type to the base constructor; the public
        /// constructor calls the parameterless base constructor instead.
        /// </summary>
        protected AccessControlItem(CentralServer.ResourceType type)
            : base(type)
        {
        }

        public int AccessControlId { get => _accessControlId; set => _accessControlId = value; }
        public bool IsActionsPermitted { get => _isActionsPermitted; set => _isActionsPermitted = value; }
        public System.Collections.Generic.List<AccessControlItemAction> Actions { get => _actions; }

        internal void Init(ClientSessions.CSecurityItem* Data)
        {
            base.Init((CentralServer.CResourceData*)Data);

            _accessControlId = Data->m_AccessControlId;
            // Only bit 25 (mask 0x02000000) of m_SharingMode is tested, so 0x02000001 gives true
            // and 0x00000001 gives false.
            _isActionsPermitted = (Data->m_SharingMode & 0x02000000) != 0;
        }
    }
}
