/*
 * A server's license type, trial or subscription.
 */
namespace VELMERIX.Application.Services.Resources {
    public enum ServerLicenseType {
		Trial,
		Subscription
    }
}
