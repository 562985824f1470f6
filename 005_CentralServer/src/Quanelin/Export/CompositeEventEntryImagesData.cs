/*
 * Gathers image data from several providers, each tagged with its provider's Guid.
 */
using System;
using System.Collections.Generic;

namespace Quanelin.Export
{
    public class CompositeEventEntryImagesData : EventEntryImagesData
    {
        List<Tuple<Guid, EventEntryImagesData>> _imagesDataCollection = new List<Tuple<Guid, EventEntryImagesData>>();

        public void AddImagesData(Guid provider, EventEntryImagesData data)
        {
            // The same Guid added twice keeps both pairs, and the order of calls is kept.
            _imagesDataCollection.Add(Tuple.Create(provider, data));
        }
    }
}
