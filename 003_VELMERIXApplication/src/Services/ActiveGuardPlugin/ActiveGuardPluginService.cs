using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains.Services;

namespace VELMERIX.Application.Services.ActiveGuardPlugin
{
    /// <summary>
    /// The host of the ActiveGuard plug-in (face, people, vehicle and plate watchlists), which
    /// keeps its own server connections. No plug-in (the maker's ActiveGuard.Plugins libraries) is
    /// loaded: the service has no connections to show.
    /// </summary>
    public class ActiveGuardPluginService : PersistentDomainService
    {
        public void ShowConnectionsDialog(object sender)
        {
            Trace.Write("ActiveGuard plug-in is not installed: no connections to show");
        }
    }
}
