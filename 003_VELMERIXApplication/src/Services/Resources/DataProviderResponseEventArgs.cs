/*
 * Wraps one converted response of type TResponse for ResponseReceived subscribers.
 */
namespace VELMERIX.Application.Services.Resources
{
	public class DataProviderResponseEventArgs<TResponse>
	{
		public TResponse Response { get; set; }
	}
}
