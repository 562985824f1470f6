/*
 * Event entry image data holding a channel identifier and an entry identifier.
 */
using System;

namespace Quanelin.Export
{
    public class ExternalServiceEventEntryImagesData : EventEntryImagesData
    {
        int _channelIdentifier;
        String _entryIdentifier;
    }
}
