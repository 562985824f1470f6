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
    }
}
