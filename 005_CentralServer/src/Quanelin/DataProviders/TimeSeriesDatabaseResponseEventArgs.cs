/*
 * Event data for a time-series database response, adding the raw JSON text to the base response
 * arguments.
 */
using CentralServer;

namespace Quanelin.DataProviders
{
    public class TimeSeriesDatabaseResponseEventArgs : ResponseEventArgs
    {
        /// <summary>
        /// Starts null and is set only through the public setter.
        /// </summary>
        private string responseJson = default;
        public string ResponseJson
        {
            get
            {
                return responseJson;
            }
            set
            {
                responseJson = value;
            }
        }

        public TimeSeriesDatabaseResponseEventArgs()
        {
            
        }
    }
}
