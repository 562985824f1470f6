namespace VELMERIX.Application.Services.Audio
{
    public interface IAudioModuleEndpoint : IEndpoint
    {
        /// <summary>
        /// The Quanelin.Channel this audio endpoint wraps.
        /// </summary>
        Quanelin.Channel Endpoint { get; }
    }
}
