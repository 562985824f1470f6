using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Threading;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Libraries;

namespace VELMERIX.Tests.Application
{
    /// <summary>
    /// A current domain of the services the tiles resolve, on the calling thread's dispatcher (the
    /// whole domain needs WPF's window service). The tests that set the current domain run one at a
    /// time in its collection.
    /// </summary>
    internal static class TestDomain
    {
        public const string Collection = "CurrentDomain";

        public static void Enter()
        {
            lock (typeof(TestDomain))
            {
                if (CurrentDomain.Domain == null)
                {
                    var domain = (Domain)FormatterServices.GetUninitializedObject(typeof(Domain));
                    typeof(Domain).GetField("_servicesByType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(domain, new Dictionary<Type, PersistentDomainService>
                    {
                        [typeof(LibraryService)] = new LibraryService(),
                        [typeof(LayoutAppearanceService)] = new LayoutAppearanceService()
                    });
                    typeof(CurrentDomain).GetProperty(nameof(CurrentDomain.Domain)).SetValue(null, domain);
                }
                typeof(Domain).GetProperty(nameof(Domain.Dispatcher)).SetValue(CurrentDomain.Domain, Dispatcher.CurrentDispatcher);
            }
        }
    }
}
