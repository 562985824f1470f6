/*
 * Copies one native stream notification into a managed object: the constructor reads the error
 * code, info text, time and substream id through a raw pointer, and afterwards the object no
 * longer depends on that native memory.
 */
namespace CentralServer
{
    public class ChannelNotification
    {
        private int _nError;
        private string _strInfo;
        private double _dTime;
        private int _substreamId;

        public int Error { get => _nError; set => _nError = value; }
        public string Info { get => _strInfo; set => _strInfo = value; }
        public double Time { get => _dTime; set => _dTime = value; }
        public int SubstreamId { get => _substreamId; set => _substreamId = value; }

        public unsafe ChannelNotification(CStreamNotificationData* d)
        {
            _nError = d->nError;
            _strInfo = new string(d->szInfo);
            _dTime = d->dTime;
            _substreamId = d->nSubstreamId;
        }
    }
}
