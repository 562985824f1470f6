/*
 * Clipboard copy kinds with fixed values 1 to 3; no member is 0.
 */
namespace VELMERIX.Application.Views.Generic.CopyToClipboard {
    public enum CopyToClipboardType {
		CopyAll = 1,
		CopyDetails = 2,
		CopyEntries = 3
    }
}
