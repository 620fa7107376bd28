/*
 * Shuts down, reboots, powers off or logs off Windows through ExitWindowsEx. When a shutdown,
 * reboot or power-off bit is requested, it first enables the shutdown privilege on the current
 * process token. DoExitWindowsEx is the single entry point and is fed by the constants and
 * P/Invoke declarations above it. It returns false as soon as opening the token, looking up the
 * privilege or adjusting the token fails.
 */
using System.Runtime.InteropServices;
using System;

namespace Library
{
  public static class ExitWin
  {
    internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
    internal const int TOKEN_QUERY = 0x00000008;
    internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
    internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
    internal const int EWX_LOGOFF = 0x00000000;
    internal const int EWX_SHUTDOWN = 0x00000001;
    internal const int EWX_REBOOT = 0x00000002;
    internal const int EWX_FORCE = 0x00000004;
    internal const int EWX_POWEROFF = 0x00000008;
    internal const int EWX_FORCEIFHUNG = 0x00000010;

    [DllImport("kernel32.dll", ExactSpelling = true)]
    internal static extern IntPtr GetCurrentProcess();

    [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
    internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

    [DllImport("advapi32.dll", SetLastError = true)]
    internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);

    /// <summary>
    /// Pack = 1 lays the fields out as a 4-byte count, an 8-byte LUID and a 4-byte attribute with
    /// no padding, matching a privilege list with one entry.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TokPriv1Luid
    {
      internal int Count;
      internal long Luid;
      internal int Attr;
    }

    [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
    internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall,
      ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

    [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
    internal static extern bool ExitWindowsEx(int flg, int rea);

    public static bool DoExitWindowsEx(int iControl)
    {
      // Logoff is 0 and needs no privilege, so only flags with a shutdown, reboot or power-off bit
      // take this path: EWX_REBOOT|EWX_FORCE = 6 enters it, while EWX_LOGOFF|EWX_FORCE = 4 goes
      // straight to ExitWindowsEx.
      if ((iControl & (EWX_SHUTDOWN | EWX_POWEROFF | EWX_REBOOT)) != 0)
      {
        IntPtr htok = GetCurrentProcess();
        TokPriv1Luid tp;
        IntPtr hproc = new IntPtr(0);

        // htok holds the process pseudo-handle and hproc receives the token handle, which is
        // opened for both query and privilege adjustment.
        if (!OpenProcessToken(htok, (TOKEN_QUERY | TOKEN_ADJUST_PRIVILEGES), ref hproc))
          return false;

        tp.Count = 1;
        tp.Luid = 0;
        tp.Attr = SE_PRIVILEGE_ENABLED;

        // A null host looks the privilege up on the local system and writes its LUID straight into
        // tp.Luid.
        if (!LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid))
          return false;

        if (!AdjustTokenPrivileges(hproc, false, ref tp, 0, new IntPtr(0), new IntPtr(0)))
          return false;
      }

      // The reason argument passed is always 0.
      return ExitWindowsEx(iControl, 0);
    }
  }
}
