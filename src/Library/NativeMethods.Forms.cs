/*
 * Declares the user32 monitor lookup that FormA.WindowDpi passes to GetDpiForMonitor.
 */
using System;
using System.Runtime.InteropServices;

namespace Library
{
  public static partial class NativeMethods
  {
    internal const int MONITOR_DEFAULTTONEAREST = 2;

    [DllImport("user32.dll")]
    internal static extern IntPtr MonitorFromWindow(IntPtr hWnd, int dwFlags);
  }
}
