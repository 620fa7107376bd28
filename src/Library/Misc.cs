using System;

namespace Library
{
  /// <summary>
  /// フォーム関係
  /// </summary>
  public static class FormA
  {
    /// <summary>
    /// ウィンドウのあるモニタの DPI。戻り値は GetDpiForMonitor の HRESULT（0 で成功）
    /// </summary>
    public static int WindowDpi(IntPtr hWnd, NativeMethods.MDT_DPI type, out int dpiX, out int dpiY)
    {
      IntPtr hMonitor = NativeMethods.MonitorFromWindow(hWnd, NativeMethods.MONITOR_DEFAULTTONEAREST);
      return NativeMethods.GetDpiForMonitor(hMonitor, type, out dpiX, out dpiY);
    }
  }

  // 以下は using static の対象のみ（使われるメンバはない）
  public static class Sound { }

  public static class Api { }

  public static class You { }

  public static class MyA { }
}

namespace EeAuthor
{
  // using EeAuthor; のための名前空間
  internal static class Placeholder { }
}
