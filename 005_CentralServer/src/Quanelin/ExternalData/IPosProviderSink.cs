/*
 * Callback that receives each POS provider response together with the sending provider.
 */
namespace Quanelin.ExternalData
{
    public interface IPosProviderSink
    {
        void OnResponseReceived(PosProvider sender, PosProviderResponse response);
    }
}
