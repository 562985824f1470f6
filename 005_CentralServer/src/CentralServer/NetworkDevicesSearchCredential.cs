/*
 * An immutable user name and password pair, set once in the constructor, that
 * NetworkDevicesSearchRequest collects as a search credential.
 */
namespace CentralServer
{
    public class NetworkDevicesSearchCredential
    {
        private string _user;
        private string _password;

        public NetworkDevicesSearchCredential(string user, string pass)	
        {
            _user = user;
            _password = pass;
        }

        public string User => _user;
        public string Password => _password;
    }
}
