/*
 * Bit flags for an archive sample request; combine them with |, and None (0) asks for no option.
 */
using System;
using System.IO.Pipes;
using System.Security.AccessControl;
using Quanelin.DomainResources;
using CentralServer.ServerConnection;
using VMS;

namespace Quanelin
{
    [Flags]
    public enum ArchiveSampleProviderRequestFlags
    {
        None = 0x00,
        SplicePoint = 0x01,
        KeepAspectRatio = 0x02,
        DrawVcaObjects = 0x04,
        Decode = 0x08
    }
}
