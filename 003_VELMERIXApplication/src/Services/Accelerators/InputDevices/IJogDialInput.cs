/*
 * Extends the input key contract with a settable QuanelinInput.JogDialDirection value.
 */
namespace VELMERIX.Application.Services.Accelerators.InputDevices
{
    public interface IJogDialInput : IInputKey
    {
        QuanelinInput.JogDialDirection Direction { get; set; }
    }
}
