using System.Runtime.InteropServices;

namespace CentralServer
{
    public partial class SharedChannel
    {
        /// <summary>
        /// The configuration is the VARIANT at offset 24 of the record (CopySharedChannelData copies
        /// it with VariantCopy) and holds a CGenericRTMPConfigData in its VARIANT form
        /// (Module1.Variant.cs): [Url, EnableAudio, UserName, Password].
        /// </summary>
        public unsafe GenericRtmpConfig GetConfigAsGenericRtmp()
        {
            CGenericRTMPConfigData data = default(CGenericRTMPConfigData);
            Module1.ReadRecordVariant(&data, typeof(CGenericRTMPConfigData), 0, (NativeLists.CComVariantArray*)&this.m_pData->m_Config);
            GenericRtmpConfig config = new GenericRtmpConfig(&data);
            foreach (int offset in new[] { 0, 8, 12 })
            {
                int text = *(int*)((byte*)&data + offset);
                if (text != 0)
                {
                    Module1.ihx(text - 16);
                }
            }
            return config;
        }

        private unsafe void SetConfig(GenericRtmpConfig config)
        {
            tagVARIANT* variant = &this.m_pData->m_Config;
            Module1.VariantClear(variant);
            Marshal.GetNativeVariantForObject(new object[] { config.Url, config.EnableAudio ? 1 : 0, config.UserName, config.Password }, (System.IntPtr)variant);
        }
    }
}
