namespace Modbus.Managed
{
    /// <summary>
    /// How a Modbus register value is read (int in the Modbus action and event parameters).
    /// </summary>
    public enum ValueType
    {
    }

    /// <summary>
    /// Byte/word order of a Modbus register value.
    /// </summary>
    public enum SwapType
    {
    }
}
