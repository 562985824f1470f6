/*
 * Plain mutable holder for an access-control event's code string and description; both stay null
 * until set, and no value is checked.
 */
namespace CentralServer
{
    public class AccessControlEventData
    {
        private string _CodeString;
        private string _Description;
        public string CodeString
        {
            get => _CodeString;
            set => _CodeString = value;
        }
        public string Description
        {
            get => _Description;
            set => _Description = value;
        }
        public AccessControlEventData()
        { }
    }
}
