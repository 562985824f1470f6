/*
 * Result of a share video request: the URL produced and the server error code reported with it.
 */
namespace Quanelin.DomainResources
{
    public class ShareVideoResponse
    {
        private string _Url;

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
        private CentralServer.ServerErrorCode _Error;

        public CentralServer.ServerErrorCode Error
        {
          get { return _Error; }
          set { _Error = value; }
        }

    }
}
