using System;
using System.Runtime.InteropServices;
using System.Threading;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Domains
{
	/// <summary>
	/// Traces low available memory. Every CheckInterval it reads the free physical memory and the
	/// free part of the process's address space (small in a 32-bit process), traces once when
	/// either falls below its limit, and once more when both are above it again.
	/// </summary>
	public sealed class AvailableMemoryAnalyzer : IDisposable
	{
		private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(30);
		private const ulong LowPhysicalMemory = 256UL * 1024 * 1024;
		private const ulong LowVirtualMemory = 256UL * 1024 * 1024;

		private readonly Timer _timer;
		private bool _isLow;

		[StructLayout(LayoutKind.Sequential)]
		private struct MEMORYSTATUSEX
		{
			public uint dwLength;
			public uint dwMemoryLoad;
			public ulong ullTotalPhys;
			public ulong ullAvailPhys;
			public ulong ullTotalPageFile;
			public ulong ullAvailPageFile;
			public ulong ullTotalVirtual;
			public ulong ullAvailVirtual;
			public ulong ullAvailExtendedVirtual;
		}

		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX buffer);

		public AvailableMemoryAnalyzer()
		{
			this._timer = new Timer(this.OnTimer, null, TimeSpan.Zero, CheckInterval);
		}

		public void Dispose()
		{
			this._timer.Dispose();
		}

		private void OnTimer(object state)
		{
			var status = new MEMORYSTATUSEX { dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX)) };
			if (!GlobalMemoryStatusEx(ref status))
			{
				return;
			}

			bool isLow = status.ullAvailPhys < LowPhysicalMemory || status.ullAvailVirtual < LowVirtualMemory;
			if (isLow == this._isLow)
			{
				return;
			}

			this._isLow = isLow;
			Trace.Write("{0} available memory: physical {1} MB of {2} MB, address space {3} MB of {4} MB",
				isLow ? "Low" : "Enough",
				status.ullAvailPhys >> 20, status.ullTotalPhys >> 20,
				status.ullAvailVirtual >> 20, status.ullTotalVirtual >> 20);
		}
	}
}
