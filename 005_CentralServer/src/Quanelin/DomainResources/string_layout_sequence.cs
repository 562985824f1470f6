/*
 * Builds layout sequences: each SequenceLayout pairs a Layout with a switch delay in milliseconds.
 * LayoutSequence writes its entries into a native layout list, one record per entry in list order.
 */
using System;
using System.Collections.Generic;
using Quanelin.DomainResources;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Layout sequence within sequence.
    /// </summary>
    public unsafe class SequenceLayout
    {
        private Layout _layout;
        private int _delay;

        public SequenceLayout()
        {
            // 15 * 1000 ms, so a new entry switches after 15 seconds.
            _delay = 15 * 1000;
            _layout = new Layout();
        }

        internal void Fill(CentralServer.CSequenceLayoutData* Data)
        {
            Data->SwitchDelayMs = (uint)_delay;
            // The sequence record's address is read as a visual layout, so the layout is written
            // at the start of that same record.
            _layout.Fill((CentralServer.CVisualLayoutData*)Data);
        }

        /// <summary>
        /// Current layout in sequence.
        /// </summary>
        public Layout Layout { get => _layout; set => _layout = value; }

        /// <summary>
        /// Delay for switching to next layout in sequence.
        /// </summary>
        public int Delay { get => _delay; set => _delay = value; }
    }

    /// <summary>
    /// Layout sequence info
    /// </summary>
    public unsafe class LayoutSequence
    {
        private List<SequenceLayout> _sequenceLayouts;

        public LayoutSequence()
        {
            _sequenceLayouts = new List<SequenceLayout>();
        }

        /// <summary>
        /// List of all sequence layout settings.
        /// </summary>
        public List<SequenceLayout> SequenceLayouts { get => _sequenceLayouts; set => _sequenceLayouts = value; }

        internal void Fill(NativeLists.LayoutList* Layouts)
        {
            foreach (SequenceLayout item in _sequenceLayouts)
            {
                // Each pass takes one record from Module1.GetSequenceLayoutAt and writes the delay
                // and then the layout, the same steps as SequenceLayout.Fill.
                CentralServer.CSequenceLayoutData* d = Module1.GetSequenceLayoutAt(Layouts);
                d->SwitchDelayMs = (UInt32)item.Delay;
                item.Layout.Fill((CentralServer.CVisualLayoutData*)d);
            }
        }

        internal void Fill(ClientSessions.CLayoutSequenceVideoWallCommandData* Data)
        {
            // Passes the address of the command's own layout list, so the entries are written into
            // the command record itself.
            Fill(&Data->_Layouts);
        }
    }
}
