/*
 * Defines the stored shape of the notification filter preferences. A root contract holds one
 * filter with free text, severity and state lists, and a map from GUID to sorted integer sets.
 * Both classes create empty members in their constructors and again in OnDeserializing. The data
 * contract serializer does not run constructors, so members missing from stored data would
 * otherwise stay null.
 */
using Quanelin.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELMERIX.Application.Views.Layouts.Notifications.DataContracts
{
    /// <summary>
    /// Data contract filter preferences for <see cref="TabItemsView"/>. 
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123")]
    [DataContractIdentifier("{659FDCC8-2F38-4CDA-8D11-FC6E9DD62D43}")]
    public sealed class NotificationsDataContract
    {
        #region Public Fields
        [DataMember(Order = 0)]
        public FilterDataContract Filter;
        #endregion

        #region Instance Construction and Destruction

        public NotificationsDataContract()
        {
            Initialize();
        }
        #endregion

        #region Private Methods

        private void Initialize()
        {
            // Replaces any existing filter with a new, empty one.
            Filter = new FilterDataContract();
        }
        #endregion

        #region Private Methods (de-serialization handler)

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Runs before stored values are read, so a stored Filter overwrites this default and a
            // missing one leaves it empty rather than null.
            Initialize();
        }
        #endregion

        #region Private Types
        /// <summary>
        /// Data contract for the filter preferences of <see cref="TabItemsView"/>.
        /// </summary>
        [DataContract(Namespace = "http://schemas.vendor.example/garvanex/velmerix/20160123")]
        public sealed class FilterDataContract
        {
            #region Public Fields
            /// <summary>
            /// All four members share Order 0, so the serializer writes them in alphabetical order
            /// among themselves.
            /// </summary>
            [DataMember(Order = 0)]
            public string Text;
            [DataMember(Order = 0)]
            public List<int> Severities;
            [DataMember(Order = 0)]
            public List<int> States;
            /// <summary>
            /// Each SortedSet keeps its integers unique and ascending; adding 5, 2, 5 yields {2,
            /// 5}.
            /// </summary>
            [DataMember(Order = 0)]
            public Dictionary<Guid, SortedSet<int>> Resources;
            #endregion

            #region Instance Construction and Destruction

            public FilterDataContract()
            {
                Initialize();
            }
            #endregion

            #region Private Methods

            private void Initialize()
            {
                Text = string.Empty;

                Severities = new List<int>();
                States = new List<int>();
                Resources = new Dictionary<Guid, SortedSet<int>>();
            }
            #endregion

            #region Private Methods (de-serialization handler)

            [OnDeserializing]
            private void OnDeserializing(StreamingContext context)
            {
                // Resets every member before reading, so absent members end up as empty
                // collections instead of null.
                Initialize();
            }
            #endregion
        }
        #endregion
    }
}
