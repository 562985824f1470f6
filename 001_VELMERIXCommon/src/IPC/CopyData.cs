using System;
using System.Runtime.InteropServices;

namespace VELMERIX.Common.IPC
{
  /// <summary>
  /// Hands data to a window of another process through the WM_COPYDATA message.
  /// </summary>
  public static class CopyData
  {
    private const int WM_COPYDATA = 0x004A;

    [StructLayout(LayoutKind.Sequential)]
    private struct COPYDATASTRUCT
    {
      public IntPtr dwData;
      public int cbData;
      public IntPtr lpData;
    }

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

    /// <summary>
    /// Sends the string as UTF-16 with its terminating zero and waits until the window has handled
    /// it. Returns the window's answer.
    /// </summary>
    public static IntPtr SendString(IntPtr windowHandle, string message)
    {
      IntPtr buffer = Marshal.StringToHGlobalUni(message);
      try
      {
        var data = new COPYDATASTRUCT
        {
          dwData = IntPtr.Zero,
          cbData = (message.Length + 1) * 2,
          lpData = buffer
        };
        return SendMessage(windowHandle, WM_COPYDATA, IntPtr.Zero, ref data);
      }
      finally
      {
        Marshal.FreeHGlobal(buffer);
      }
    }
  }
}
