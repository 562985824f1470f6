/*
 * Managed copy of a native action token. The internal constructor copies the string whose pointer
 * is the first field of the native parameters.
 */
namespace CentralServer
{
    public class AccessControlSystemActionData
    {
        private string _ActionToken;
        public string ActionToken
        {
            get => _ActionToken;
            set => _ActionToken = value;
        }
        internal unsafe AccessControlSystemActionData(CAccessControlSystemActionParameters* Data)
        {
            var lpOle2 = *(char**)Data;
            _ActionToken = new string(lpOle2);
        }
        public AccessControlSystemActionData()
        { }
    }
}
