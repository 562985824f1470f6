/*
 * Adds a write-only IsPlaying flag to the base endpoint contract.
 */
namespace VELMERIX.Application.Services.Audio
{
    public interface ISimpleEndpoint : IEndpoint
    {
        bool IsPlaying { set; }
    }
}
