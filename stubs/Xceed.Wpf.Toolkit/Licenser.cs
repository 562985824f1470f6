// Stand-in for Xceed.Wpf.Toolkit.Licenser of the Extended WPF Toolkit, which no package registry
// serves. It only keeps the key the application sets; it checks nothing and unlocks nothing.
namespace Xceed.Wpf.Toolkit
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}
