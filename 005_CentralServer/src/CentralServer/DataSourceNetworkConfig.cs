/*
 * Holds a data source's listen mode, address and port, either copied from a native config struct
 * by the internal constructor or left at defaults for callers to fill through the properties.
 */
namespace CentralServer
{
  using System.Runtime.InteropServices;

  public class DataSourceNetworkConfig
  {
    public bool ListenMode
    {
      // The bool crosses the native boundary as a single byte.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.m_ListenMode;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.m_ListenMode = value;
      }
    }

    public string Address
    {
      get
      {
        return this.m_Address;
      }
      set
      {
        this.m_Address = value;
      }
    }

    public int Port
    {
      get
      {
        return this.m_Port;
      }
      set
      {
        this.m_Port = value;
      }
    }

    internal unsafe DataSourceNetworkConfig(CDataSourceNetworkConfigData* Data)
    {
      // Any positive value turns listen mode on; zero or negative leaves it off.
      this.m_ListenMode = (Data->DataByteSize_ListenMode > 0);
      // The text is copied from the native pointer up to its terminating null.
      this.m_Address = new string(Data->DataFirstByte_Address);
      this.m_Port = Data->DataByteSize_Port;
    }

    public DataSourceNetworkConfig()
    {
      this.m_ListenMode = false;
      // Address stays null until a caller assigns it.
      this.m_Address = null;
      this.m_Port = 0;
    }

    private bool m_ListenMode;
    private string m_Address;
    private int    m_Port;
  }
}
