/*
 * Map callbacks for configuration updates and for geo position updates.
 */
namespace Quanelin
{
    public interface IManagedMapStatusHandler
    {
        void OnConfigurationUpdated(Quanelin.MapConfigurationUpdatingEventArgs args);
        void OnGeoPositionUpdated(Quanelin.GeoPositionUpdatingEventArgs args);
    }
}
