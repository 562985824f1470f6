/*
 * Keeps a history of string addresses, passing 50 to its generic History base constructor.
 */
namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class ClientWebPageBrowserHistory : Generic.History<string>
    {
        public ClientWebPageBrowserHistory() : base(50)
        {
        }
    }
}
