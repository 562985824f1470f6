/*
 * Closes the generic value-equals-parameter visibility converter over the export manager item type
 * so XAML can use it.
 */
using Quanelin.Export;

using VELMERIX.Controls.Converters;


namespace VELMERIX.Application.Views.Layouts
{
    public class ExportManagerItemTypeVisibilityConverter : ValueEqualsParameterVisibilityConverter<ExportManagerItemType> { }
}
