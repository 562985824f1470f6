/*
 * Keeps a viewport source's watermark settings in step with a server OSD watermark from
 * construction until disposal. The constructor subscribes to WatermarkChanged and applies the
 * current text, and each change rebuilds the settings.
 */
using System;
using ViewPortRendering;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class RenderSourceOsdWatermarkHandler : IDisposable
    {
        private readonly ViewPortSource _source;
        private ServerOsdWatermark _serverOsdWatermark;

        public RenderSourceOsdWatermarkHandler(ViewPortSource source, ServerOsdWatermark serverOsdWatermark)
        {
            _source = source;
            _serverOsdWatermark = serverOsdWatermark;
            _serverOsdWatermark.WatermarkChanged += OnWatermarkChanged;
            UpdateWatermark();
        }

        public void Dispose()
        {
            // A null watermark reference marks the handler as disposed, so a second Dispose does
            // nothing.
            if (_serverOsdWatermark == null)
                return;

            _serverOsdWatermark.WatermarkChanged -= OnWatermarkChanged;
            _serverOsdWatermark = null;

            _source.WatermarkSettings = null;
        }

        private void UpdateWatermark()
        {
            // A null or empty text clears the settings rather than setting an empty watermark.
            _source.WatermarkSettings = !string.IsNullOrEmpty(_serverOsdWatermark.Watermark) ?
                new ViewPortWatermarkSettings { Watermark = _serverOsdWatermark.Watermark } :
                (ViewPortWatermarkSettings)null;
        }

        private void OnWatermarkChanged(object sender, EventArgs e)
        {
            UpdateWatermark();
        }
    }
}
