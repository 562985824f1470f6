using System.Collections.Generic;
using DevExpress.Xpf.Printing;

namespace VMSManagedReports
{
    /// <summary>
    /// A view whose printable controls are printed one after another, in the order Controls lists
    /// them.
    /// </summary>
    public interface IPrintableControlContainer
    {
        IEnumerable<IPrintableControl> Controls { get; }
    }
}
