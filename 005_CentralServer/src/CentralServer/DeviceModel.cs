/*
 * Plain data holder for a device model: ids, channel and license counts, capabilities, priority,
 * descriptive strings and a string dictionary, all settable, with no logic of its own.
 */
using System.Collections.Generic;

namespace CentralServer
{   
    public class DeviceModel
    {
        #region Data members

        public int Id { get; set; }
        public int ParentId { get; set; }
        public int ChannelCount { get; set; }
        public int LicenseChannelCount { get; set; }
        public DeviceModelCapabilities Capabilities { get; set; }
        public int Priority { get; set; }
        public string Vendor { get; set; }
        public string Title { get; set; }
        public string DriverData { get; set; }
        public string ModelName { get; set; }
        /// <summary>
        /// Nothing initialises DataDict, so it is null until a caller assigns a dictionary.
        /// </summary>
        public Dictionary<string, string> DataDict { get; set; }
        public int LicenseId { get; set; }

        #endregion
    }
}
