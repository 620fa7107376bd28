/*
 * Shows the about dialog from the Library assembly and keeps that dialog inside the display area
 * while it is dragged. ShowAbout sets up the shared dialog only on first use and installs
 * AboutWndProcPre as its message pre-filter. On WM_ENTERSIZEMOVE, that filter stores the bounds
 * derived from the dialog's current screen in oDisplayArea. Each later WM_MOVING then clamps the
 * proposed rectangle against those bounds when KeepInArea is on. SetUSERDATA tags a window by
 * storing an EUserData value in its GWL_USERDATA slot.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Library;
using EeSilent.Properties;

namespace EeSilent
{
    static partial class EeSilent
    {
        internal static void SetUSERDATA(IntPtr hWnd, EUserData data)
        {
            _ = NativeMethods.SetWindowLongPtr(hWnd, (int)NativeMethods.GWL.USERDATA, new IntPtr((int)data));
            // Outside the development environment, the call's result and any Win32 error are
            // ignored.
            if (bDevelopEnv == false) return;
            int i = Marshal.GetLastWin32Error();
            if (i != 0) MsgBoxA.MBox($"SetUSERDATA({data}): {Util.sWin32Error(i)}");
        }

        #region dll:Library
        internal static void ShowAbout(IWin32Window owner)
        {
            // Settings, fixed texts, help action and hook are applied only while AboutC.About is
            // still null, so repeated calls only show the dialog.
            bool bFirst = AboutC.About == null;

            if (bFirst) {
                AboutC.SetSettings(sPathIni: Params.sPathIni, bLang: !Params.bIniReset);
                AboutC.MakeFixed("冷却、音量、明るさ調節", "冷却、音量、明るさを調節します。", "Release", dtMyBuildDate);
                AboutC.Title = "EeSilent について";
                AboutC.OnHelp = () => { fmBar.bExecuteCommand(EnumCmd.KHelp, $"{nameof(AboutC)}", false, EnumRequest.Direct); };
                AboutC.HelpText = "説明表示 (&H)";
                AboutC.WndProcPre = AboutWndProcPre;
            }
            AboutC.Show(owner, null);

            // The tag is written after Show, when AboutC.About holds the dialog whose handle it
            // needs.
            if (bFirst)
                SetUSERDATA(AboutC.About.Handle, EUserData.About);
        }

        static bool AboutWndProcPre(ref Message oMsg)
        {   // AboutForm への代理 WndProc, WM_MOVING, WM_ENTERSIZEMOVE, return bCancel
            AboutC oWin = AboutC.About;

            const UInt32 WM_MOVING = 534;
            const UInt32 WM_ENTERSIZEMOVE = 561;
            switch ((uint)oMsg.Msg) {
                case WM_MOVING: //534
                    if (oOther.KeepInArea) {
                        var r = (NativeMethods.RECT)Marshal.PtrToStructure(oMsg.LParam, typeof(NativeMethods.RECT));
                        if (Util.bAdjustLocation(ref r, oWin.Size, oDisplayArea))
                            Marshal.StructureToPtr(r, oMsg.LParam, true);
                    }
                    break;
                case WM_ENTERSIZEMOVE: //561
                    Screen oScreen = Screen.FromControl(oWin);
                    Rectangle workingArea = oScreen.WorkingArea;
                    Rectangle oRect = Util.BoundsToExtend(oWin, workingArea);
                    oDisplayArea.Left = oRect.Left;  oDisplayArea.Right = oRect.Right;
                    oDisplayArea.Top = oRect.Top;    oDisplayArea.Bottom = oRect.Bottom;
                    break;
            }
            // Always false, so no message is cancelled and the dialog's own handling runs after
            // this filter.
            return false;
        }
        #endregion
    }
}
