/*
 * Connection status callback; its bool is marshaled as U1, so it crosses interop as a single byte.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

using Quanelin.DomainResources;
using CentralServer;

namespace Quanelin
{
    public interface IManagedConnectionStatusHandler
    {
        void OnConnectionStatusChanged([MarshalAs(UnmanagedType.U1)] bool isConnected, Int32 connectionResult);
    }
}
