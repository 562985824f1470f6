/*
 * Input key contract whose only member redeclares ToString from object.
 */
namespace VELMERIX.Application.Services.Accelerators.InputDevices
{
    public interface IInputKey
    {
        string ToString();
    }
}
