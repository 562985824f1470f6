/*
 * Pairs one point-of-sale receipt line with the archive track it belongs to.
 */
using Quanelin.ExternalData;

namespace VELMERIX.Application.Services.Resources
{
	public class PosProviderItem
	{
		#region Public Properties

		public ArchiveTrack Track { get; set; }
		public PosReceiptLine Line { get; set; }

		#endregion
	}
}
