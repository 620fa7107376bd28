using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CoreAudioApi;
using Xunit;

namespace EeSilent.Tests
{
    /// <summary>
    /// The program started in this process as Main starts it (Main on its own UI thread, with the
    /// settings folder in a temporary XDG_CONFIG_HOME), shared by the tests of the "Running" collection.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        internal static readonly string sConfig = Path.Combine(Path.GetTempPath(), "eesilent-tests-" + Process.GetCurrentProcess().Id);
        readonly Thread oThread;
        internal int iExitCode = -1;
        internal static Exception oError;
        static volatile bool bEnded, bShown;

        public RunningProgram()
        {
            Directory.CreateDirectory(sConfig);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sConfig);
            // Main's steps, but for reading the process's own command line (here the test host's).
            // The body is its own method: Mono compiles a lambda's body when the delegate is made, and
            // that would run the program's type initialisers on this thread.
            oThread = new Thread(() => Body());
            oThread.SetApartmentState(ApartmentState.STA);
            oThread.IsBackground = true;
            oThread.Start();
            // fmBar is not touched from this thread before it is shown: its type initialiser runs on the UI thread.
            if (!Wait(() => bEnded || bShown, 60)) throw new TimeoutException("the program did not show its bar");
            if (bEnded) throw new Exception($"Main ended: {iExitCode}", oError);
            Ui(() => { });
        }

        void Body()
        {
            try {
                Call(typeof(EeSilent), "InitVariables");
                Call(typeof(EeSilent), "InitParameters");
                Params.sPathIni = Path.Combine(sConfig, "EeSilent.ini");
                if (!Params.bReadIniFile(out string sError)) throw new Exception(sError);
                if (Params.lsIniFile.Count == 0) Call(typeof(EeSilent), "SetDefault");
                var oVolView = Params.oSetgs.oVolView;
                Params.VolSetgs.StartState.Bar = oVolView.StartState == EnumBarState.Revert ? oVolView.ExitShow : oVolView.StartState;
                if (Params.VolSetgs.StartState.Bar >= EnumBarState.ShowMini) {
                    Params.VolSetgs.StartState.Bar -= 5;
                    Params.VolSetgs.StartState.BarEach = true;
                }
                var oVolMeter = Params.oSetgs.oVolMeter;
                Params.VolSetgs.StartState.Meter = oVolMeter.ShowStart == EnumShowStart.Show ||
                    (oVolMeter.ShowStart == EnumShowStart.Revert && oVolMeter.ExitShow);
                _ = new fmLog();
                _ = new fmBar(out EeSilent.EnumRetCode eRet, out sError);
                if (eRet != EeSilent.EnumRetCode.Success) throw new Exception(sError);
                fmBar.oFmBar.Shown += (o, e) => bShown = true;
                Application.Run(fmBar.oFmBar);
                iExitCode = 0;
            }
            catch (Exception ex) { oError = ex; }
            finally { bEnded = true; }
        }

        /// <summary>Calls a private method of o (of the type o, for a static method); for an event's On… method, this raises
        /// the event as WinForms does for the user's input. Call it on the UI thread.</summary>
        internal static void Call(object o, string sName, params object[] oaArg) =>
            (o as Type ?? o.GetType()).GetMethod(sName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o is Type ? null : o, oaArg);

        /// <summary>Runs an action on the program's UI thread and waits for it.</summary>
        internal static void Ui(Action a) => fmBar.oFmBar.Invoke(a);
        internal static T Ui<T>(Func<T> f) => (T)fmBar.oFmBar.Invoke(f);

        /// <summary>Lets the UI thread work (timers, posted calls) until the condition holds.</summary>
        internal static bool Wait(Func<bool> bDone, double dSeconds = 10)
        {
            var sw = Stopwatch.StartNew();
            while (sw.Elapsed.TotalSeconds < dSeconds) {
                if (bDone()) return true;
                Thread.Sleep(50);
            }
            return bDone();
        }

        /// <summary>Waits for a visible window of the program (a dialog) that matches.</summary>
        internal static Form OpenForm(Func<Form, bool> bMatch, double dSeconds = 10)
        {
            Form f = null;
            Xunit.Assert.True(Wait(() => {
                try { f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Visible && bMatch(o)); } catch (InvalidOperationException) { }
                return f != null;
            }, dSeconds), "no such window");
            return f;
        }

        /// <summary>A private field of o (of the type o, for a static field).</summary>
        internal static T Field<T>(object o, string sName) =>
            (T)(o as Type ?? o.GetType()).GetField(sName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o is Type ? null : o);

        /// <summary>The log window's rows (fmLog's table), each as fRow writes it.</summary>
        internal static string[] LogRows(Func<System.Data.DataRow, string> fRow) =>
            Ui(() => Field<System.Data.DataTable>(typeof(fmLog), "oDataTable").Rows.Cast<System.Data.DataRow>().Select(fRow).ToArray());

        /// <summary>The command, as a hot key or command key runs it.</summary>
        internal static bool Command(EnumCmd eCmd) => Ui(() => fmBar.bExecuteCommand(eCmd, "test", false, EnumRequest.Direct));

        internal static AudioEndpointVolume Volume =>
            new MMDeviceEnumerator().GetDefaultAudioEndpoint(EDataFlow.Render, ERole.Multimedia).AudioEndpointVolume;

        /// <summary>Gives a Windows message to the form's WndProc, as Windows would.</summary>
        internal static void Send(Control oForm, int iMsg, IntPtr wParam, IntPtr lParam)
        {
            var m = Message.Create(oForm.Handle, iMsg, wParam, lParam);
            var mi = oForm.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            Ui(() => mi.Invoke(oForm, new object[] { m }));
        }

        public void Dispose()
        {
            Ui(() => { fmBar.eCloseRequest = EnumCloseRequest.IniUpdate; fmBar.oFmBar.Close(); });
            oThread.Join(30000);
        }
    }

    [CollectionDefinition("Running")]
    public class RunningCollection : ICollectionFixture<RunningProgram> { }

    /// <summary>Starts the exe as a user does, with its own settings folder; returns the exit code.</summary>
    static class Exe
    {
        /// <summary>How the exe is started with the settings folder sConfig (made here) and the arguments.</summary>
        internal static ProcessStartInfo Info(string sConfig, params string[] saArg)
        {
            Directory.CreateDirectory(sConfig);
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EeSilent.exe") + "\" " + string.Join(" ", saArg)) {
                UseShellExecute = false,
            };
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = sConfig;
            return psi;
        }

        internal static int Run(string sConfig, out string sStdErr, params string[] saArg)
        {
            var psi = Info(sConfig, saArg);
            psi.RedirectStandardError = psi.RedirectStandardOutput = true;
            using (var p = Process.Start(psi)) {
                sStdErr = p.StandardError.ReadToEnd();
                p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(120000)) { p.Kill(); return -1; }
                return p.ExitCode;
            }
        }

        internal static string Ini(string sConfig) => File.ReadAllText(Path.Combine(sConfig, "EeSilent", "EeSilent.ini"));
    }
}
