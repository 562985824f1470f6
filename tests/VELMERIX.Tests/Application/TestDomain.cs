using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Threading;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Resources;

// The program's services run on one thread, and some tests set the running domain: the tests run
// one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VELMERIX.Tests.Application
{
    public static class TestDomain
    {
        /// <summary>
        /// Makes the running domain one of the given services alone, on the calling thread's
        /// dispatcher: the whole domain's window service holds WPF windows, which don't load here.
        /// </summary>
        public static void Use(params PersistentDomainService[] services)
        {
            var domain = (Domain)FormatterServices.GetUninitializedObject(typeof(Domain));
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(Domain).GetField("_services", Private).SetValue(domain, services.ToList());
            typeof(Domain).GetField("_servicesByType", Private).SetValue(domain, services.ToDictionary(x => x.GetType()));
            typeof(Domain).GetProperty(nameof(Domain.Dispatcher)).SetValue(domain, Dispatcher.CurrentDispatcher);
            foreach (PersistentDomainService service in services)
            {
                typeof(PersistentDomainService).GetProperty("Identifier", Private).SetValue(service, service.GetType().GUID);
            }
            typeof(CurrentDomain).GetProperty(nameof(CurrentDomain.Domain)).SetValue(null, domain);
        }

        /// <summary>
        /// Adds a server of the stand-in (VMSServer.json: localhost, user admin) to service, titled
        /// as the connections dialog titles each, and connects it with password.
        /// </summary>
        public static Server ConnectToStandIn(ResourcesService service, string password)
        {
            Server server = service.CreateServer();
            server.Title = "Stand-in";
            server.Host = "localhost";
            server.User = "admin";
            server.Password = password;
            service.AddServer(server, true);
            server.Connect = true;
            return server;
        }

        /// <summary>
        /// What the server's thread and the domain's dispatcher have posted runs.
        /// </summary>
        public static void RunPosted()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// The services a layout's tiles resolve.
        /// </summary>
        public static void Enter()
        {
            Use(new LibraryService(), new LayoutAppearanceService());
        }
    }
}
