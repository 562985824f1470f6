/*
 * An add-on that is started against a domain and can later be stopped.
 */
using VELMERIX.Application.Domains;

namespace VELMERIX.Application.Services.Addons {
    public interface IAddon {
        void Start(Domain domain);
        void Stop();
    }
}
