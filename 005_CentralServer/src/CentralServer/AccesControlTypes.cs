/*
 * Lists access control kinds; Invalid is zero, so an unset value reads as Invalid.
 */
namespace CentralServer
{
	public enum AccesControlTypes
	{
		Invalid,
		Keri
	}
}
