/*
 * Holds the persisted state of the panes view: the current mode, data for each mode, and the panes
 * width. Defaults are set in the constructors and again in each [OnDeserializing] callback. That
 * callback runs before any member is read, so data that lacks a member keeps the default even when
 * a serializer skips constructors. The defaults are an empty selected pane, an empty collapsed set
 * and a width of -1.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Panes.DataContracts
{
    [DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123"), DataContractIdentifier("{76D0C023-E2B5-4636-80AE-D6D5A061BA19}")]
    public class PanesViewModelDataContract
    {
        /// <summary>
        /// The first three members share Order 0, so among themselves they are ordered
        /// alphabetically by name. PanesWidth, at Order 1, comes after them.
        /// </summary>
        [DataMember(Order = 0)]
        public Mode PanesMode;

        [DataMember(Order = 0)]
        public SinglePaneModeDataContract SinglePaneModeData;

        [DataMember(Order = 0)]
        public MultiplePanesModeDataContract MultiplePanesModeData;

        [DataMember(Order = 1)]
        public double PanesWidth;

        public PanesViewModelDataContract()
        {
            Initialize();
        }

        private void Initialize()
        {
            SinglePaneModeData = new SinglePaneModeDataContract();
            MultiplePanesModeData = new MultiplePanesModeDataContract();

            // A stored document without PanesWidth deserializes with -1.
            PanesWidth = -1;
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Recreates the nested contracts before the members are read. Stored data without
            // SinglePaneModeData or MultiplePanesModeData therefore still yields non-null objects.
            Initialize();
        }

        [DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
        public class SinglePaneModeDataContract
        {
            [DataMember(Order = 0)]
            public Guid SelectedPane;

            public SinglePaneModeDataContract()
            {
                Initialize();
            }

            private void Initialize() {
                // Guid.Empty is what remains when no SelectedPane was stored.
                SelectedPane = Guid.Empty;
            }

            [OnDeserializing]
            private void OnDeserializing(StreamingContext context)
            {
                Initialize();
            }
        }

        [DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
        public class MultiplePanesModeDataContract
        {
            /// <summary>
            /// Because this is a set, a pane id listed twice in stored data is kept only once.
            /// </summary>
            [DataMember(Order = 0)]
            public HashSet<Guid> CollapsedPanes;

            public MultiplePanesModeDataContract()
            {
                Initialize();
            }

            private void Initialize() {
                CollapsedPanes = new HashSet<Guid>();
            }

            [OnDeserializing]
            private void OnDeserializing(StreamingContext context)
            {
                Initialize();
            }
        }

        public enum Mode
        {
            SinglePane,
            MultiplePanes
        }
    }
}
