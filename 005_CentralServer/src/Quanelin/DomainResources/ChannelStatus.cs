using System.Runtime.CompilerServices;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Online state and title of one channel.
    /// </summary>
    public unsafe class ChannelStatus
    {
        int _channelId;
        bool _isOnline;
        string _title;

        public int ChannelId { get => _channelId; set => _channelId = value; }
        public bool IsOnline { get => _isOnline; set => _isOnline = value; }
        public string Title { get => _title; set => _title = value; }

        /// <summary>
        /// Reads the channel record as Channel.Init does: id and title from the resource header,
        /// online when the status word at 44 is 1.
        /// </summary>
        internal void Init(ClientSessions.CChannelData* Data)
        {
            CentralServer.CResourceData* resource = (CentralServer.CResourceData*)Data;
            _channelId = resource->_Id;
            _title = new string(resource->_ResourceName);
            _isOnline = 1 == *(int*)((long)Data + 44);
        }
    }
}
