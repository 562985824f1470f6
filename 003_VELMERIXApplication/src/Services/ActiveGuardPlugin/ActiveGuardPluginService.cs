using Ralsavel.Diagnostics;
using VELMERIX.Application.Domains.Services;

namespace VELMERIX.Application.Services.ActiveGuardPlugin
{
    /// <summary>
    /// The host of the ActiveGuard plug-in (face, people, vehicle and plate watchlists), which
    /// keeps its own server connections. The plug-in (the maker's ActiveGuard.Plugins libraries)
    /// is not in this tree: the service stands in for it and has no connections to show.
    /// </summary>
    public class ActiveGuardPluginService : PersistentDomainService
    {
        public void ShowConnectionsDialog(object sender)
        {
            Trace.Write("ActiveGuard plug-in is not installed: no connections to show");
        }
    }
}
