namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// One operating mode of a PTZ camera, as IPtzController lists it in Modes and sets it through
	/// SetMode. No caller reads its contents.
	/// </summary>
	public class PtzMode
	{
	}
}
