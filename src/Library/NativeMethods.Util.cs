/*
 * Win32 imports for window rectangles, the minimized state, window styles, window titles, DWM
 * attributes and file-association strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Library
{
  /// <summary>
  /// Util が使う Win32 の宣言（user32, dwmapi, shlwapi）
  /// </summary>
  public static partial class NativeMethods
  {
    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool IsIconic(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "GetWindowLongW", SetLastError = true)]
    public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll", EntryPoint = "GetWindowTextLengthW", SetLastError = true)]
    public static extern int GetWindowTextLength(IntPtr hWnd);

    /// <summary>
    /// nMaxCount counts the terminating null, so the buffer needs GetWindowTextLength plus one
    /// characters; the return value excludes the null.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowTextW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

    /// <summary>
    /// Two overloads let the same export fill either a RECT or an int; cbAttribute must equal the
    /// size of that output, and the return is an HRESULT.
    /// </summary>
    [DllImport("dwmapi.dll")]
    public static extern int DwmGetWindowAttribute(IntPtr hwnd, int dwAttribute, out RECT pvAttribute, int cbAttribute);

    [DllImport("dwmapi.dll")]
    public static extern int DwmGetWindowAttribute(IntPtr hwnd, int dwAttribute, out int pvAttribute, int cbAttribute);

    /// <summary>
    /// pcchOut gives the buffer size in characters on input and receives the needed or written
    /// length; the return is an HRESULT.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "AssocQueryStringW", CharSet = CharSet.Unicode)]
    public static extern int AssocQueryString(uint flags, int str, string pszAssoc, string pszExtra,
      StringBuilder pszOut, ref uint pcchOut);
  }
}
