/*
 * Eleven severity levels spaced by 100, from Level0 at 0 to Level10 at 1000, each tagged with a
 * Display key for its localized name.
 */
using Quanelin.Localization;

namespace CentralServer
{
    public enum AccessControlSeverities
	{
		[Display(960)]
		Level0,
		[Display(961)]
		Level1 = 100,
		[Display(962)]
		Level2 = 200,
		[Display(963)]
		Level3 = 300,
		[Display(964)]
		Level4 = 400,
		[Display(965)]
		Level5 = 500,
		[Display(966)]
		Level6 = 600,
		[Display(967)]
		Level7 = 700,
		[Display(968)]
		Level8 = 800,
		[Display(969)]
		Level9 = 900,
		[Display(970)]
		Level10 = 1000
    }
}
