namespace Quanelin.Export
{
    /// <summary>
    /// Base of the sources that supply the images of exported event entries.
    /// </summary>
    public abstract class EventEntryImagesProvider
    {
    }
}
