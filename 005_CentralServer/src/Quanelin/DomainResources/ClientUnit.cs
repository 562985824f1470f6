/*
 * Copies a native client unit record into a resource and adds its unit type and configuration
 * string.
 */
using System;

namespace Quanelin.DomainResources
{
    public unsafe class ClientUnit : Resource
    {
        private CentralServer.ClientUnitType _unitType;
        private string _configuration;

        public CentralServer.ClientUnitType UnitType { get => _unitType; set => _unitType = value; }
        public string Configuration { get => _configuration; set => _configuration = value; }

        internal void Init(ClientSessions.CClientUnitData* Data)
        {
            base.Init((CentralServer.CResourceData*)Data);

            _unitType = (CentralServer.ClientUnitType)Data->m_UnitType;
            _configuration = new string(Data->m_szConfiguration);

            // Only web page units have their resource Type replaced with ClientWebPage; every
            // other unit type keeps the Type it already has.
            if (_unitType == CentralServer.ClientUnitType.WebPage)
            {
                Type = CentralServer.ResourceType.ClientWebPage;
            }
        }
    }
}
