namespace CentralServer
{
    /// <summary>
    /// The serial port configuration inside a data source record (a GSM modem keeps it at 36): the
    /// port name string at 0, then four ints.
    /// </summary>
    public class DataSourceComPortConfig
    {
        private readonly unsafe CComPortConfigData* m_pData;

        internal unsafe DataSourceComPortConfig(CComPortConfigData* Data)
        {
            m_pData = Data;
        }
    }
}
