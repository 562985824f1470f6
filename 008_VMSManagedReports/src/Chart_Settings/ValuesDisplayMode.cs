/*
 * How chart values are displayed; only actual values are defined.
 */
namespace VMSManagedReports.Chart_Settings
{
    public enum ValuesDisplayMode
    {
        DisplayActualValues
    }
}
