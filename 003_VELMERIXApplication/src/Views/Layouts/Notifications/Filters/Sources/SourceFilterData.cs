/*
 * Maps server identifiers to sets of selected resource identifiers, where an empty set stands for
 * the whole server; DeepCopy copies every set, so copies never share one.
 */
using System;
using System.Collections.Generic;

namespace VELMERIX.Application.Views.Layouts.Notifications.Filters.Sources;

public class SourceFilterData
{
    public SourceFilterData()
    {
        Resources = new Dictionary<Guid, SortedSet<int>>();
    }

    public Dictionary<Guid, SortedSet<int>> Resources { get; private set; }

    public SourceFilterData DeepCopy()
    {
        var result = new SourceFilterData();

        foreach (KeyValuePair<Guid, SortedSet<int>> pair in Resources)
            result.Resources[pair.Key] = new SortedSet<int>(pair.Value);

        return result;
    }
}
