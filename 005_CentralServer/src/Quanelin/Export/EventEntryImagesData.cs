namespace Quanelin.Export
{
    /// <summary>
    /// Base of the image references that one exported event entry carries.
    /// </summary>
    public abstract class EventEntryImagesData
    {
    }
}
