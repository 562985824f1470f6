/*
 * Counterpart to the destination provider: one call that returns the source IEndpoint.
 */
namespace VELMERIX.Application.Services.Audio
{
    public interface IAudioSourceProvider
    {
        IEndpoint GetSource();
    }
}
