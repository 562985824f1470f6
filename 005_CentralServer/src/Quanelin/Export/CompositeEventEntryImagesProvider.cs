/*
 * Holds a set of image providers, each wrapped in a ProviderData that carries its Guid and a
 * display title, in a dictionary keyed by that Guid. AddProvider reads the identifier from the
 * ProviderData itself, so Identifier must be set before the call.
 */
using System;
using System.Collections.Generic;

namespace Quanelin.Export
{
    public class CompositeEventEntryImagesProvider : EventEntryImagesProvider
    {
        /// <summary>
        /// Keyed by provider identifier.
        /// </summary>
        Dictionary<Guid, ProviderData> _providers = new Dictionary<Guid, ProviderData>();

        public void AddProvider(ProviderData data)
        {
            var identifier = data.Identifier;
            // Dictionary.Add throws ArgumentException if a provider with the same Identifier was
            // already added, so each Guid can be registered only once.
            _providers.Add(identifier, data);
        }

        public class ProviderData
        {
            Guid _identifier;
            /// <summary>
            /// Идентификатор провайдера картинок.
            /// </summary>
            public Guid Identifier
            {
                get { return _identifier; }
                set { _identifier = value; }
            }

            string _title;
            /// <summary>
            /// Наименование источника данных.
            /// </summary>
            public string Title
            {
                get { return _title; }
                set { _title = value; }
            }

            EventEntryImagesProvider _provider;
            /// <summary>
            /// Провайдер.
            /// </summary>
            public EventEntryImagesProvider Provider
            {
                get { return _provider; }
                set { _provider = value; }
            }

        }
    }
}
