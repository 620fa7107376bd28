using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Library;

namespace EeSilent
{
    /// <summary>
    /// Hidden window that receives the commands of a second start. Main of the second copy finds
    /// it by its text, 2x2 size, (-30000,-30000) location and style, and sends its command text
    /// with WM_COPYDATA; the text goes to fmBar.EntryCmdLineCmds as a SecondProcess request.
    /// </summary>
    class fmReciever : Form
    {
        internal static fmReciever oFmReciever;
        // WS_CLIPSIBLINGS | WS_CLIPCHILDREN | WS_MAXIMIZEBOX, and no WS_VISIBLE: must equal
        // FindSpec.WinStyle in EeSilent.Main.
        private const int ciStyle = 0x0601_0000;
        private static readonly Point oLoc = new Point(-30000, -30000);
        private static readonly Size oSize = new Size(2, 2);

        internal fmReciever()
        {
            oFmReciever = this;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = oLoc;
            Size = oSize;
            Text = EeSilent.csCommandReciever;
            // Nothing shows this form, so the window is created here and stays hidden while the
            // program runs.
            CreateHandle();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style = ciStyle;
                cp.X = oLoc.X;
                cp.Y = oLoc.Y;
                cp.Width = oSize.Width;
                cp.Height = oSize.Height;
                return cp;
            }
        }

        protected override bool ShowWithoutActivation => true;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == (int)NativeMethods.WM.COPYDATA && m.LParam != IntPtr.Zero)
            {
                // cbData counts UTF-16 bytes including the terminator. The text is copied before
                // returning, because the sender frees its buffer when SendMessage returns.
                NativeMethods.COPYDATASTRUCT oData = (NativeMethods.COPYDATASTRUCT)Marshal.PtrToStructure(
                    m.LParam, typeof(NativeMethods.COPYDATASTRUCT));
                string sCommands = "";
                if (oData.lpData != IntPtr.Zero && oData.cbData >= 2)
                {
                    sCommands = Marshal.PtrToStringUni(oData.lpData, oData.cbData / 2);
                    int iEnd = sCommands.IndexOf('\0');
                    if (iEnd >= 0)
                        sCommands = sCommands.Substring(0, iEnd);
                }
                // An empty text means a second start without commands; EntryCmdLineCmds then
                // brings the bar up and reports the double start.
                fmBar.EntryCmdLineCmds(sCommands, EnumRequest.SecondProcess, $"pid {(long)m.WParam}");
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
