/*
 * Timeline precision codes: Seconds is 100, and Minutes is 200.
 */
namespace Quanelin
{
    public enum TimelineProviderPrecision
    {
        Seconds = 100,
        Minutes = 200
    }
}
