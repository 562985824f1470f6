/*
 * Picks ImagePreviewTemplate for any ISubjectImageViewModel and no template for anything else.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class SubjectImageDataTemplateSelector : DataTemplateSelector
	{
		public DataTemplate ImagePreviewTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (!(item is ISubjectImageViewModel))
			{
				return null;
			}

			return ImagePreviewTemplate;
		}
	}
}
