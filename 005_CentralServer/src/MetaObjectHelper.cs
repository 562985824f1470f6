// Helpers of the native client library that the wrappers call through the MetaObjectHelper holder.

internal static class MetaObjectHelper
{
    /// <summary>Assigns one channel source record to another (see Module1.CopySourceData).</summary>
    internal static unsafe void CopyCSObjectData(CentralServer.CSourceData* target, CentralServer.CSourceData* source)
    {
        Module1.CopySourceData(target, source);
    }
}
