/*
 * Describes a grid layout: row and column counts plus a list of viewports. It is read from three
 * native shapes: a bare visual layout, or a template or layout record that also carries a resource
 * header. Fill writes the layout back into a visual layout record.
 */
using System;
using System.Collections.Generic;

namespace Quanelin.DomainResources
{
    public unsafe class Layout : Resource
    {
        int _rowCount;
        int _columnCount;
        List<LayoutViewPort> _viewPorts;

        /// <summary>
        /// Leaves the viewport list null and both counts at zero; Fill enumerates ViewPorts, so
        /// ViewPorts must be set before Fill is called.
        /// </summary>
        public Layout()
        {
        }

        /// <summary>
        /// A layout that a video wall command carries: grid size and viewports only, no resource
        /// header.
        /// </summary>
        internal Layout(CentralServer.CVisualLayoutData* Data)
        {
            _viewPorts = new List<LayoutViewPort>();

            // The viewport array at 8 holds its count at 12.
            CentralServer.CLayoutViewPortData* viewPorts = *(CentralServer.CLayoutViewPortData**)((byte*)Data + 8);
            // The count is read again from the record on each pass, and viewports are copied in
            // array order.
            for (UInt32 i = 0; i < *(UInt32*)((byte*)Data + 12); i++)
            {
                _viewPorts.Add(new LayoutViewPort(viewPorts + i));
            }

            _columnCount = Data->Columns;
            _rowCount = Data->Rows;
        }

        internal void Init(ClientSessions.CLayoutTemplateData* Data)
        {
            base.Init((CentralServer.CResourceData*)Data);

            _viewPorts = new List<LayoutViewPort>();

            // TemplateCount bounds this loop and ViewPortsCount bounds the one in the other Init;
            // both loops read from the same CVisualLayoutData_Preset array.
            for (UInt32 i = 0; i < Data->TemplateCount; i++)
            {
                LayoutViewPort info = new LayoutViewPort(Data->CVisualLayoutData_Preset + i);
                _viewPorts.Add(info);
            }

            _columnCount = Data->Columns;
            _rowCount = Data->Rows;
        }

        internal void Init(ClientSessions.CLayoutData* Data)
        {
            base.Init((CentralServer.CResourceData*)Data);

            _viewPorts = new List<LayoutViewPort>();

            for (UInt32 i = 0; i < Data->ViewPortsCount; i++)
            {
                LayoutViewPort info = new LayoutViewPort(Data->CVisualLayoutData_Preset + i);
                _viewPorts.Add(info);
            }

            _columnCount = Data->Columns;
            _rowCount = Data->Rows;
        }
        
        internal void Fill(CentralServer.CVisualLayoutData* Data)
        {
            // The counts are written first. Then each viewport, in list order, takes one slot from
            // Module1.GetLayoutViewPortAt and writes itself into it.
            Data->Columns = ColumnCount;
            Data->Rows = RowCount;

            foreach (var viewPort in ViewPorts)
            {
                CentralServer.CLayoutViewPortData* d = Module1.GetLayoutViewPortAt(&Data->ViewPorts);
                viewPort.Fill(d);
            }
        }

        /// <summary>
        /// Rows in layout template.
        /// </summary>
        public int RowCount { get => _rowCount; set => _rowCount = value; }

        /// <summary>
        /// Columns in layout template.
        /// </summary>
        public int ColumnCount { get => _columnCount; set => _columnCount = value; }

        /// <summary>
        /// List of layout viewports.
        /// </summary>
        public List<LayoutViewPort> ViewPorts { get => _viewPorts; set => _viewPorts = value; }
    }
}
