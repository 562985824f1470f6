/*
 * Callback that receives each VCA provider response together with its sender.
 */
namespace Quanelin.Vca
{
    public interface IVcaProviderSink
    {
        void OnResponseReceived(VcaProvider sender, VcaProviderResponse response);
    }
}
