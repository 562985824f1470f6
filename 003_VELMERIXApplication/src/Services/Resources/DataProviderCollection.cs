/*
 * Keeps the set of data providers in sync with server update batches. Providers are indexed by
 * identifier and by provider type, and provider-resource records are kept so later removals can
 * find their provider. Update applies a batch in a fixed order, closes each provider's update
 * session, and updates the bound list only when providers were added or removed. It then raises
 * DataProvidersChanged. The IUpdateResourceFilter calls are broadcast to every provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin.DomainResources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
    public class DataProviderCollection : BindingCollection<DataProvider>, IUpdateResourceFilter
    {
        /// <summary>
        /// Primary index by provider identifier, which decides whether a provider is new or
        /// existing.
        /// </summary>
        private readonly Dictionary<string, DataProvider> _dataProviders = new Dictionary<string, DataProvider>();

        /// <summary>
        /// Secondary index by provider type, kept in step with the primary index by Update.
        /// </summary>
        private readonly Dictionary<Guid, HashSet<DataProvider>> _dataProvidersByType =
            new Dictionary<Guid, HashSet<DataProvider>>();

        /// <summary>
        /// Provider-resource records by item id, needed because removals arrive as item ids only.
        /// </summary>
        private readonly Dictionary<string, DataProviderResource> _dataProviderResources =
            new Dictionary<string, DataProviderResource>();

        private readonly Server _server;

        public event EventHandler<DataProvidersChangedEventArgs>? DataProvidersChanged;

        public DataProviderCollection(Server server)
        {
            _server = server;
        }

        /// <summary>
        /// The order matters. New providers are created first, so resources added in the same batch
        /// find them. Resources are removed before providers, so GetProvider still resolves the
        /// records.
        /// </summary>
        public void Update(List<Quanelin.DomainResources.DataProvider> updated, List<string> removed,
            List<DataProviderResource> addedResources, List<string> removedResources)
        {
            var args = new DataProvidersChangedEventArgs
            {
                Source = this
            };

            foreach (var quanelinDataProvider in updated)
            {
                // Each entry has its own try block, so one bad entry is logged and asserted
                // without stopping the rest of the batch.
                try
                {
                    var dataProvider = _dataProviders.TryGetOrNull(quanelinDataProvider.ItemId);
                    if (dataProvider == null)
                    {
                        // GetResource throws when the server lacks the resource. The provider is
                        // then not indexed or reported.
                        dataProvider = new DataProvider(quanelinDataProvider, GetResource(quanelinDataProvider.ResourceId));
                        _dataProviders[dataProvider.Identifier] = dataProvider;
                        _dataProvidersByType.GetOrCreate(dataProvider.Type).Add(dataProvider);
                        args.Added.Add(dataProvider);
                    }

                    // Runs for new and existing providers alike, applying the latest configuration
                    // JSON.
                    dataProvider.Update(quanelinDataProvider);
                }
                catch (Exception ex)
                {
                    Trace.Write("Exception while updating provider " + quanelinDataProvider.ItemId + ": " + ex.Message);
                    Trace.Assert(false);
                }
            }

            foreach (var identifier in removedResources)
            {
                try
                {
                    // An unknown record id is asserted and skipped.
                    var resource = _dataProviderResources.TryGetAndRemove(identifier, null);
                    if (resource == null)
                    {
                        Trace.Assert(false);
                        continue;
                    }

                    var provider = GetProvider(resource);
                    provider.RemoveResource(resource.ResourceId);
                }
                catch (Exception ex)
                {
                    Trace.Write("Exception while removing provider " + identifier + ": " + ex.Message);
                    Trace.Assert(false);
                }
            }

            foreach (var identifier in removed)
            {
                var removedProvider = _dataProviders.TryGetAndRemove(identifier, null);
                if (removedProvider == null)
                {
                    Trace.Assert(false);
                    continue;
                }

                // Removed is raised on the provider before it leaves the type index.
                removedProvider.IsRemoved = true;

                var removedProviders = _dataProvidersByType.TryGetOrNull(removedProvider.Type);
                Trace.Assert(removedProviders != null && removedProviders.Remove(removedProvider));
                args.Removed.Add(removedProvider);
            }

            foreach (var quanelinResource in addedResources)
            {
                try
                {
                    // Add throws on a duplicate item id. The record stays registered if a later
                    // step here throws.
                    _dataProviderResources.Add(quanelinResource.ItemId, quanelinResource);
                    var provider = GetProvider(quanelinResource);
                    var resource = _server.FindResource(quanelinResource.ResourceId) ??
                                   throw new InvalidOperationException(
                                       $"Resource with {quanelinResource.ResourceId} id not found");
                    // The resource is added and then immediately updated in the provider's visual
                    // group.
                    provider.AddResource(resource);
                    provider.UpdateResource(resource);
                }
                catch (Exception ex)
                {
                    Trace.Write("Exception while updating provider resources " + quanelinResource.ItemId + ": " +
                                ex.Message);
                    Trace.Assert(false);
                }
            }

            // Closes the update session on every remaining provider, pairing with this
            // collection's BeginUpdate.
            foreach (var provider in _dataProviders.Values)
            {
                provider.EndUpdate();
            }

            if (args.Added.Count > 0 || args.Removed.Count > 0)
            {
                OnDataProvidersChanged(args);
            }
        }

        /// <summary>
        /// Returns a copy, or an empty list for an unknown type, so callers cannot change the
        /// index.
        /// </summary>
        public List<DataProvider> GetProviders(Guid type)
        {
            return _dataProvidersByType.TryGetOrNull(type)?.ToList() ?? new List<DataProvider>();
        }

        public DataProvider? TryGetProvider(string identifier)
        {
            return _dataProviders.TryGetOrNull(identifier);
        }

        public void BeginUpdate()
        {
            foreach (var item in _dataProviders.Values)
            {
                item.BeginUpdate();
            }
        }

        /// <summary>
        /// Left empty because Update already ends each provider's session.
        /// </summary>
        public void EndUpdate()
        {
        }

        public void AddResource(IResource resource)
        {
            foreach (var item in _dataProviders.Values)
            {
                item.AddResource(resource);
            }
        }

        public void UpdateResource(IResource resource)
        {
            foreach (var item in _dataProviders.Values)
            {
                item.UpdateResource(resource);
            }
        }

        public void RemoveResource(IResource resource)
        {
            foreach (var item in _dataProviders.Values)
            {
                item.RemoveResource(resource);
            }
        }

        public void AddRelation(int parent, int child)
        {
            foreach (var item in _dataProviders.Values)
            {
                item.AddRelation(parent, child);
            }
        }

        public void RemoveRelation(int parent, int child)
        {
            foreach (var item in _dataProviders.Values)
            {
                item.RemoveRelation(parent, child);
            }
        }

        protected virtual void OnDataProvidersChanged(DataProvidersChangedEventArgs e)
        {
            // The bound list is changed with notifications suppressed, removals before additions,
            // and DataProvidersChanged is raised afterwards.
            using (SuppressNotifications())
            {
                RemoveRange(e.Removed);
                AddRange(e.Added);
            }

            DataProvidersChanged?.Invoke(this, e);
        }

        private IResource GetResource(int identifier)
        {
            return _server.FindResource(identifier) ??
                   throw new InvalidOperationException($"Resource with {identifier} id not found");
        }

        private DataProvider GetProvider(DataProviderResource quanelinDataProviderResource)
        {
            // Throws when the record points to a provider that is not indexed; callers catch and
            // log this.
            return _dataProviders.TryGetOrNull(quanelinDataProviderResource.ProviderId) ??
                   throw new InvalidOperationException("Provider with \"" + quanelinDataProviderResource.ProviderId +
                                                       "\" id not found");
        }
    }
}
