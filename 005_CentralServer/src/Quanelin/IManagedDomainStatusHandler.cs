/*
 * Domain status callbacks covering connection and disconnection, client upgrade offers, license
 * info, domain resource changes, video wall and show-message commands, external service events and
 * search results, and alert bookmark updates, each delivered with its own args or command object.
 */
using Quanelin.DomainResources;
using Quanelin.Localization;

namespace Quanelin
{
    public interface IManagedDomainStatusHandler
    {
        void OnConnected(DomainStatusConnectingEventArgs args);
        void OnDisconnected(DomainStatusDisconnectingEventArgs args);
        void OnUpgradeOffered(ClientUpgradeOfferingEventArgs args);
        void OnLicenseInfo(LicenseInfoEventArgs args);
        void OnDomainResourcesChanged(DomainResourceUpdatingEventArgs args);
        void OnVideoWallCommand(VideoWallCommand command);
        void OnExternalServiceEvent(Quanelin.DomainResources.ExternalServiceEvent command);
        void OnExternalServiceSearchResult(Quanelin.DomainResources.ExternalServiceSearchResult command);
        void OnShowMessageCommand(ShowMessageCommand command);
        void OnAlertBookmarksUpdate(AlertBookmarksUpdatingEventArgs args);
    }
}
