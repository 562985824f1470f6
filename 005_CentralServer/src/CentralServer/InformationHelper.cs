/*
 * Adds an UpgradeConfigurationDB overload that passes null as the first argument.
 */
namespace CentralServer;

public partial class InformationHelper
{
	public static void UpgradeConfigurationDB(bool makeCopy)
	{
		UpgradeConfigurationDB(null, makeCopy);
	}
}
