namespace VMS
{
    /// <summary>
    /// Cloud connection settings handed to a connection through its connect arguments.
    /// </summary>
    public class CloudConnectionData
    {
    }
}
