/*
 * Export manager host callback, invoked with the updated items' event args.
 */
namespace Quanelin.Export
{
    public interface IExportManagerSite
    {
        void OnItemsUpdated(ExportManagerItemsUpdatedEventArgs e);
    }
}
