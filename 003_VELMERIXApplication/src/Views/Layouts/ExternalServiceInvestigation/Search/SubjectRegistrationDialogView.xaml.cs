/*
 * Code-behind for the subject registration dialog; the constructor only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public partial class SubjectRegistrationDialogView : UserControl
	{
		public SubjectRegistrationDialogView()
		{
			InitializeComponent();
		}
	}
}
