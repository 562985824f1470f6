/*
 * Serializable settings for a time-series database view: the selected query identifier, which is
 * -1 when none is selected, and the current query.
 */
using System.Runtime.Serialization;
using Quanelin.Serialization;
using VELMERIX.Application.Services.Resources.DataContracts;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.DataContracts
{
    [DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
    [DataContractIdentifier("{A30ED798-47EA-459E-A3FA-86C199A97302}")]
    public class TimeSeriesDatabaseDataContract
    {
        [DataMember(Order = 0)] public int SelectedQueryIdentifier;
        [DataMember(Order = 0)] public TimeSeriesDatabaseQueryDataContract CurrentQuery;

        public TimeSeriesDatabaseDataContract()
        {
            Initialize();
        }

        private void Initialize()
        {
            SelectedQueryIdentifier = -1;
            CurrentQuery = null;
        }

        /// <summary>
        /// DataContractSerializer skips constructors, so this callback restores the defaults before
        /// members are read; a stream lacking a member leaves -1 or null rather than zero.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
    }
}
