/*
 * Top-level view model of the investigation layout. It builds one ServerCollection from the
 * configuration and hands that shared instance to the sources pane, the search tab and the chart
 * report tab. The two tabs make up Tabs, and the search tab starts active. Each tab restores its
 * persisted data at the end of construction. Dispose disposes every tab that implements
 * IDisposable, and it does so only once.
 */
using System;
using System.Linq;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Panes;
using VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Reports;
using VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Common.Extensions.Collections.Generic;
using VELMERIX.Controls.MVVM;
using ViewPortRendering;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
	public class ExternalServiceInvestigationViewModel : ViewModel, IDisposable
	{
		public ExternalServiceInvestigationConfiguration Configuration { get; private set; }
		public ServerCollection Sources { get; private set; }
		public SourcesPaneViewModel SourcesPane { get; private set; }
		public ExternalServiceSearchViewModel SearchTab { get; private set; }
		public ExternalServiceReportsViewModel ChartReportTab { get; private set; }
		public BindingCollection<ExternalServiceTabViewModel> Tabs { get; private set; }
		
		public ExternalServiceTabViewModel ActiveTab
		{
			get { return _activeTab; }
			set { SetProperty(ref _activeTab, value); }
		}
		
		public ExternalServiceInvestigationViewModel(ForegroundsViewModel foregrounds, ExternalServiceInvestigationConfiguration configuration)
		{
			Configuration = configuration;
			// IsSingleSelection is set before any node exists, because server and group nodes
			// decide when they are set up whether to create a selection view model.
			Sources = new ServerCollection(Configuration.GroupType) { IsSingleSelection = Configuration.SingleSelection };
			SourcesPane = new SourcesPaneViewModel(Sources);
			SearchTab = new ExternalServiceSearchViewModel(foregrounds, Configuration, Sources);
			ChartReportTab = new ExternalServiceReportsViewModel(Sources);
			
			Tabs = new BindingCollection<ExternalServiceTabViewModel> { SearchTab, ChartReportTab };
			ActiveTab = SearchTab;
			// This must run after Tabs is filled, because it walks that list.
			LoadPersistentData();
		}
		
		public void Dispose()
		{
			if (_disposed)
				return;
			
			Tabs.OfType<IDisposable>().DisposeAll();
			_disposed = true;
		}
		
		public void SetImageSearchCriteriaFromRenderSource(ViewPortSource renderSource)
		{
			// After new image criteria are set, the view switches to the search tab so they are
			// visible.
			SearchTab.SearchCriterias.SetImageCriteriaFromRenderSource(renderSource);
			ActiveTab = SearchTab;
		}
		
		private void LoadPersistentData()
		{
			Tabs.ForEach(x => x.LoadPersistentData());
		}
		
		private bool _disposed;
		
		private ExternalServiceTabViewModel _activeTab;
	}
}
