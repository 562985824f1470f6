/*
 * Access control system types: Invalid is 0 and each later member takes the next integer in
 * declaration order, so inserting a member shifts every stored value after it.
 */
using Quanelin.Localization;

namespace CentralServer
{
    public enum AccessControlTypes
	{
		[Display(605)]
		Invalid,
		[Display(606)]
		Keri,
		[Display(607)]
		BolidOrion,
		[Display(608)]
		Feenics,
		[Display(609)]
		Gallagher,
		[Display(610)]
		Gsf,
		[Display(644)]
		Roger,
		[Display(104)]
		Paxton,
		[Display(845)]
		Nedap,
		[Display(891)]
		InnerRangeIntegriti,
		[Display(895)]
		EntraPassKantech,
		[Display(901)]
		SatelIntegra,
		[Display(902)]
		GenericAdapter,
		[Display(956)]
		RiscoLightSys,
		[Display(1020)]
		AxisDoorController
	}
}
