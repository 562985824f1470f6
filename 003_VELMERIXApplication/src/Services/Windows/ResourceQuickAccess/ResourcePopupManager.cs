/*
 * Resolves quick-search text to a resource and shows it in the active frame. It also holds the
 * search scope, persisted through WindowService. The scope is a set of ResourceQuickSearchScope
 * flags that is OR-ed into one value for searching. It is loaded lazily from the stored data
 * contract on the first GetScope call and saved again on every effective SetScope. PopupResource
 * picks the action from the runtime type: layouts and layout sequences go to the active view
 * model, user buttons are activated, and anything else goes into the selected viewport or a popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Windows.ResourceQuickAccess
{
    public class ResourcePopupManager
    {
        public static ResourcePopupManager Instance { get; } = new ResourcePopupManager();

        private readonly ResourcesService _resourcesService = CurrentDomain.ResolveService<ResourcesService>();
        private readonly WindowService _windowService = CurrentDomain.ResolveService<WindowService>();
        /// <summary>
        /// The default set holds a single element, which is the combined QuickAccess and Title
        /// flag.
        /// </summary>
        private readonly HashSet<ResourceQuickSearchScope> _scopeHashSet = new HashSet<ResourceQuickSearchScope> { ResourceQuickSearchScope.QuickAccess | ResourceQuickSearchScope.Title };
        private bool _persistentDataLoaded;

        
        public HashSet<ResourceQuickSearchScope> GetScope()
        {
            LoadPersistentData();
            return _scopeHashSet;
        }
        
        public void SetScope(HashSet<ResourceQuickSearchScope> scopeHashSet)
        {
            var old = GetScope();
            // Sets are compared by their OR-ed flags. Two differently split sets with the same
            // union count as equal, so nothing is saved.
            if (GetScope(old) == GetScope(scopeHashSet))
                return;
            
            _scopeHashSet.Clear();
            _scopeHashSet.AddRange(scopeHashSet);
            SavePersistentData();
        }

        public IEnumerable<QuickSearchResource> FindResources(string text)
        {
            var scope = GetScope(GetScope());
            
            return _resourcesService.FindResources(text, scope).Where(x => CanPopupResource(x.Resource));
        }
        
        public void PopupResource(IResource resource)
        {
            if (!CanPopupResource(resource))
                return;

            switch (resource)
            {
                case Layout layout: SetLayout(layout);
                    break;
                case LayoutSequence layoutSequence: SetLayoutSequence(layoutSequence);
                    break;
                case UserButton userButton: userButton.ActivateAsync();
                    break;
                default: SetResource(resource);
                    break;
            }
        }
        
        public void PopupResource(string text)
        {
            // Only the first match that passes CanPopupResource is shown. Text with no match does
            // nothing.
            var resource = FindResources(text).FirstOrDefault();
            if (resource != null)
                PopupResource(resource.Resource);
        }
        
        private ResourceQuickSearchScope GetScope(HashSet<ResourceQuickSearchScope> scopeHashSet)
        {
            // An empty set means search everything rather than nothing. For example, {QuickAccess,
            // Title} gives QuickAccess|Title, and {} gives All.
            if (scopeHashSet.Count == 0)
                return ResourceQuickSearchScope.All;
            
            return scopeHashSet.Aggregate(ResourceQuickSearchScope.None, (current, s) => current | s);
        }

        private bool CanPopupResource(IResource resource)
        {
            if (resource == null)
                return false;

            switch (resource.Type)
            {
                // Resources of these two numeric types are excluded from both searching and
                // showing.
                case (CentralServer.ResourceType)90:
                case (CentralServer.ResourceType)100:
                    return false;
                default:
                    return true;
            }
        }
        
        private IMediaViewModel GetActiveMediaViewModel()
        {
            return _windowService.FrameController.ActiveOrDefaultFrame.ViewModel;
        }
        
        private Views.Layouts.ViewPorts.ViewPortContainerViewModel GetSelectedViewPortContainer(IMediaViewModel vm)
        {
            // A primary frame with no live or playback foreground counts as having no selected
            // viewport, so the resource opens as a popup instead.
            if (vm is PrimaryFrameViewModel primaryFrameVm && !primaryFrameVm.Foregrounds.IsLiveOrPlaybackActive)
                return null;
            
            return vm.GetSelectedViewPort();
        }
        
        private void SetLayout(Layout layout)
        {
            var vm = GetActiveMediaViewModel();
            vm.ActivateLayout(layout);
        }

        private void SetLayoutSequence(LayoutSequence layoutSequence)
        {
            var vm = GetActiveMediaViewModel();
            vm.ActivateLayoutSequence(layoutSequence);
        }
        
        private void SetResource(IResource resource)
        {
            var vm = GetActiveMediaViewModel();
            var viewPort = GetSelectedViewPortContainer(vm);
            if (viewPort == null)
            {
                vm.PopupResource(resource, MediaPopupFlags.None);
            }
            else
            {
                // The result is checked with Trace.Assert, and a failed placement is not retried.
                var result = viewPort.SetResource(resource);
                Trace.Assert(result);
            }
        }
        
        private void SavePersistentData()
        {
            var dataContract = new Views.Layouts.Dialogs.DataContracts.QuickSearchDataContract
            {
                SearchScope = _scopeHashSet.Cast<int>().ToHashSet()
            };

            _windowService.AddCustomDataContract(dataContract);
        }

        private void LoadPersistentData()
        {
            if (_persistentDataLoaded)
                return;

            var dataContract = _windowService.GetCustomDataContract<Views.Layouts.Dialogs.DataContracts.QuickSearchDataContract>();
            // Without stored data the flag stays false, so the lookup is repeated on the next call
            // and the default scope is kept.
            if (dataContract == null)
                return;

            _scopeHashSet.Clear();
            foreach (var i in dataContract.SearchScope)
            {
                // Stored integers that do not convert to ResourceQuickSearchScope are skipped.
                if (EnumExtensions.TryCast(i, out ResourceQuickSearchScope value))
                {
                    _scopeHashSet.Add(value);
                }
            }

            _persistentDataLoaded = true;
        }
    }
}
