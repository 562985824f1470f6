using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// A shared channel's configuration is the VARIANT at 24 of its record, in the record form of
    /// CGenericRTMPConfigData (URL, audio flag, user name, password).
    /// </summary>
    public partial class SharedChannel
    {
        private unsafe GenericRtmpConfig GetConfigAsGenericRtmp()
        {
            void* data = NativeRecord.Allocate(sizeof(CGenericRTMPConfigData), 16, 0, 8, 12);
            try
            {
                Module1.ReadRecordVariant(data, typeof(CGenericRTMPConfigData), 0, (NativeLists.CComVariantArray*)((byte*)this.m_pData + 24));
                return new GenericRtmpConfig((CGenericRTMPConfigData*)data);
            }
            finally
            {
                NativeRecord.Free(data, sizeof(CGenericRTMPConfigData), 16, 0, 8, 12);
            }
        }

        private unsafe void SetConfig(GenericRtmpConfig config)
        {
            tagVARIANT* variant = (tagVARIANT*)((byte*)this.m_pData + 24);
            Module1.VariantClear(variant);
            Marshal.GetNativeVariantForObject(new object[] { config.Url, config.EnableAudio ? 1 : 0, config.UserName, config.Password }, (System.IntPtr)variant);
        }
    }
}
