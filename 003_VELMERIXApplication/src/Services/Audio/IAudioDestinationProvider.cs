/*
 * Exposes one parameterless call that returns the destination IEndpoint.
 */
namespace VELMERIX.Application.Services.Audio
{
    public interface IAudioDestinationProvider
    {
        IEndpoint GetDestination();
    }
}
