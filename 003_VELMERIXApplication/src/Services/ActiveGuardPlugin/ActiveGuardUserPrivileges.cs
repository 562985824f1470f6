/*
 * Numbers user privileges from 1 to 6: administrator, four watchlist kinds and plugin use; no
 * member has the value 0.
 */
namespace VELMERIX.Application.Services.ActiveGuardPlugin {
    public enum ActiveGuardUserPrivileges {
		Administrator = 1,
		AllowFaceWatchlist = 2,
		AllowPeopleWatchlist = 3,
		AllowPlugin = 4,
		AllowVehicleWatchlist = 5,
		AllowLprWatchlist = 6
    }
}
