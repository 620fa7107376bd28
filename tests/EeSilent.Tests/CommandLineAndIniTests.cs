/*
 * Tests the program's command line, ini file, help, restart and exit. Most tests act on the shared
 * running program through RunningProgram, and reach its private members by reflection. Others
 * start the program as its own process with Exe in a fresh settings folder, then inspect the ini
 * it leaves behind. Helpers that change shared state restore it afterwards: PreRead restores the
 * ini name, and ReadIni restores the ini path and lines. Wherever an action opens a modal box,
 * Answer must be started before that action, because the action blocks until the box is answered.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Library;
using Xunit;

namespace EeSilent.Tests
{
    /// <summary>The command line, the second start, help, restart/reset, exit, the ini file and a DPI change.</summary>
    [Collection("Running")]
    public class CommandLineAndIniTests
    {
        /// <summary>
        /// Each call gives a new, unused folder under the temp path, so separate runs never share
        /// an ini.
        /// </summary>
        static string NewDir() => Path.Combine(Path.GetTempPath(), "eesilent-ja-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The ini sits in an EeSilent subfolder of the settings folder; for example, sName
        /// "ja.ini" gives sDir/EeSilent/ja.ini.
        /// </summary>
        static string IniPath(string sDir, string sName = "EeSilent.ini") => Path.Combine(sDir, "EeSilent", sName);
        /// <summary>
        /// Trims the \r that CRLF files leave on each line, then returns the first line that begins
        /// with the key and "="; First throws if no such line exists.
        /// </summary>
        static string Line(string sIni, string sKey) => sIni.Split('\n').Select(s => s.TrimEnd('\r')).First(s => s.StartsWith(sKey + "="));

        /// <summary>
        /// Joins columns 1 to 3 of each log row with tabs, so tests can match text across those
        /// columns with Contains.
        /// </summary>
        internal static string[] LogRows() => RunningProgram.LogRows(r => r[1] + "\t" + r[2] + "\t" + r[3]);

        /// <summary>EeSilent.PreReadArguments (Main's first look at the arguments): sError, bReset, bHelp, bWait.</summary>
        static (string sError, bool bReset, bool bHelp, bool bWait) PreRead(params string[] saArg)
        {
            // Saves the ini name, because the reflected call may set it while reading the
            // arguments; restoring it keeps the shared program on its own ini.
            string sIniFile = Params.sIniFile;
            // Index 0 holds the argument array; indices 1 to 4 are slots that reflection fills
            // with the out values.
            var ao = new object[] { saArg, null, null, null, null };
            typeof(EeSilent).GetMethod("PreReadArguments", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, ao);
            Params.sIniFile = sIniFile;
            // The out values come back in the order bReset, bHelp, bWait, sError, so ao[4] is the
            // error and ao[1..3] are the flags.
            return ((string)ao[4], (bool)ao[1], (bool)ao[2], (bool)ao[3]);
        }

        /// <summary>Answers the next message box of the shared program with dr; returns its text.</summary>
        static Task<string> Answer(DialogResult dr) => Task.Run(() => {
            // Runs on a worker thread, because the box is modal and the UI thread is blocked
            // inside the call that showed it.
            var f = RunningProgram.OpenForm(o => o.GetType().Name == "MessageBoxForm", 20);
            // Reads the text and sets DialogResult on the form's own thread; setting DialogResult
            // closes the modal box with that answer.
            return (string)f.Invoke(new Func<string>(() => {
                string s = RunningProgram.Field<string>(f, "msgbox_text");
                f.DialogResult = dr;
                return s;
            }));
        });

        /// <summary>Reads sIni with Params.bReadIniFile in the shared program, then puts its ini state back.</summary>
        static (bool bOk, string sError) ReadIni(string sIni)
        {
            // Writes the text to a scratch file and points Params.sPathIni at it; the old path and
            // the loaded lines are kept so they can be restored.
            string sPath = Path.Combine(RunningProgram.sConfig, "ja-read.ini"), sSave = Params.sPathIni;
            var lsSave = Params.lsIniFile.ToList();
            Directory.CreateDirectory(EeSilent.sAppData);
            File.WriteAllText(sPath, sIni);
            try {
                Params.sPathIni = sPath;
                // Clears the loaded lines first, so the read starts from empty rather than merging
                // with the shared program's lines.
                Params.lsIniFile.Clear();
                // Runs on the UI thread, because a read may show a message box that is owned
                // there.
                return RunningProgram.Ui(() => { bool b = Params.bReadIniFile(out string sError); return (b, sError); });
            }
            finally {
                Params.sPathIni = sSave;
                Params.lsIniFile.Clear();
                Params.lsIniFile.AddRange(lsSave);
            }
        }

        // ---- display options

        [Fact]
        public void DisplayOptionsChooseTheBarAndMeterAndAreSavedAtExit()
        {
            string sDir = NewDir();
            // The run still exits 0 with -foo after "//", so arguments after "//" are not treated
            // as options; -cmd:終了 makes the run end by itself.
            Assert.True(0 == Exe.Run(sDir, out string sErr, "-ibar", "+kbar", "+meter", "-log", "-cmd:終了", "//", "-foo"), sErr);
            string sIni = Exe.Ini(sDir);
            // -ibar selects the Revert and Bright fields of VolView00, and the first field is
            // False.
            Assert.StartsWith("VolView00=False,Revert,Bright,", Line(sIni, "VolView00"));
            // The fifth comma-separated field of VolMeter00.
            Assert.Equal("False", Line(sIni, "VolMeter00").Split(',')[4]);
            Assert.StartsWith("Log01=True,", Line(sIni, "Log01"));
            // A second run over the same folder must start from the ini the first run wrote
            // without error.
            Assert.True(0 == Exe.Run(sDir, out sErr, "-cmd:終了"), sErr);     // the ini it wrote is read back
        }

        [Fact]
        public void AnUnknownOptionIsNamedInTheError()
        {
            // The process's own arguments (here the test host's) are read; its first one is no option of the program.
            string sFirst = Environment.GetCommandLineArgs()[1];
            // bReadArgument reads Environment.GetCommandLineArgs, not a given array, so here it
            // sees the test host's arguments.
            Assert.False(Params.bReadArgument(out string sError));
            Assert.Equal("未定義のオプションが指定されました。\r\n" + sFirst, sError);
        }

        // ---- commands

        [Fact]
        public void ASecondStartHandsItsCommandsToTheRunningCopy()
        {
            // Puts the program into a known state before the volume is set directly on the device.
            RunningProgram.Command(EnumCmd.Limit9);
            RunningProgram.Volume.Mute = false;
            RunningProgram.Volume.MasterVolumeLevelScalar = 0.5f;
            // The command text reaches the program as a WM_COPYDATA message, the same way a second
            // start hands over its arguments.
            SendCopyData("音量30");
            Assert.True(RunningProgram.Wait(() => Math.Abs(RunningProgram.Volume.MasterVolumeLevelScalar - 0.3f) < 0.002f));
        }

        [Fact]
        public void APlainSecondStartSaysTheProgramRuns()
        {
            // An empty command list is the case of a second start with no commands; the log names
            // the sender pid 4321, which SendCopyData passes as wParam.
            SendCopyData("");
            Assert.Contains(LogRows(), s => s.Contains("重複起動") && s.Contains("pid 4321"));
        }

        [Fact]
        public void ACommandListThatShowsTheHiddenBarRunsOnce()
        {
            string sDir = NewDir();
            Assert.True(0 == Exe.Run(sDir, out string sErr, "-cmd:終了"), sErr);
            // Rewrites the Log01 line to begin with "Log01=True,True,", keeping everything after
            // its first 18 characters, so the log is also written to a file next to the ini.
            var ls = File.ReadAllLines(IniPath(sDir)).Select(s => s.StartsWith("Log01=") ? "Log01=True,True," + s.Substring(18) : s);
            File.WriteAllLines(IniPath(sDir), ls.ToArray());       // the log recorded to its file
            string[] Log()
            {
                // FileShare.ReadWrite lets the test read the log while the running process holds
                // it open; an IOException (the file is not yet there) gives no rows.
                try { using (var r = new StreamReader(new FileStream(Path.ChangeExtension(IniPath(sDir), ".log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd().Split('\n'); }
                catch (IOException) { return new string[0]; }
            }
            // Starts with the bar hidden. If the list ran twice, mute would be toggled twice, and
            // an unmute entry would appear in the log.
            using (var p = Process.Start(Exe.Info(sDir, "-hidebar", "-cmd:音量バーを表示,ミュート切替"))) {
                try {
                    Assert.True(RunningProgram.Wait(() => Log().Any(s => s.Contains("\tミュート\t")), 60));
                    // Leaves one second for a repeated run of the list to reach the log before the
                    // process is killed.
                    Thread.Sleep(1000);
                }
                finally { p.Kill(); }
            }
            // The start entry appears exactly once, so the list ran once.
            Assert.Single(Log(), s => s.Contains("\t開始 音量バーを表示,ミュート切替\t"));
            Assert.DoesNotContain(Log(), s => s.Contains("\tミュート解除\t"));
        }

        static void SendCopyData(string sCommands)
        {
            // cbData counts UTF-16 bytes including the terminating null; for example, "音量30" has 4
            // chars, so it gives (4+1)*2 = 10 bytes.
            var cds = new NativeMethods.COPYDATASTRUCT { cbData = (sCommands.Length + 1) * 2, lpData = Marshal.StringToHGlobalUni(sCommands) };
            // The structure itself also has to live in unmanaged memory, because lParam carries
            // only its address.
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            Marshal.StructureToPtr(cds, p, false);
            // Both buffers are freed after Send returns, whether or not it throws.
            try { RunningProgram.Send(fmReciever.oFmReciever, NativeMethods.WM.COPYDATA, (IntPtr)4321, p); }
            finally { Marshal.FreeHGlobal(cds.lpData); Marshal.FreeHGlobal(p); }
        }

        /// <summary>
        /// 以下 lowers the volume only when it is above the bound, and 以上 raises it only when it is
        /// below. For example, 0.5 with 以下30 goes to 0.3, while 0.2 stays at 0.2.
        /// </summary>
        [Theory]
        [InlineData(0.5f, "音量30以下", 0.3f)]
        [InlineData(0.2f, "音量30以下", 0.2f)]
        [InlineData(0.2f, "音量30以上", 0.3f)]
        public void BelowAndAboveSetOnlyFromTheWrongSide(float fStart, string sCmd, float fEnd)
        {
            RunningProgram.Command(EnumCmd.Limit9);
            RunningProgram.Volume.Mute = false;
            RunningProgram.Volume.MasterVolumeLevelScalar = fStart;
            // Waits until the bar's own level shows fStart, so the command is compared against the
            // new value and not a stale one.
            RunningProgram.Wait(() => Math.Abs(RunningProgram.Ui(() => fmBar.fCurrentLevel(-1, false)) - fStart) < 0.002f);
            fmBar.EntryCmdLineCmds(sCmd, EnumRequest.CommandLine, "test");
            // In the no-change case, Wait would pass at once; the pause lets a wrong change take
            // effect first, so it is caught.
            Thread.Sleep(300);
            Assert.True(RunningProgram.Wait(() => Math.Abs(RunningProgram.Volume.MasterVolumeLevelScalar - fEnd) < 0.002f));
        }

        [Theory]
        [InlineData("音量30", "Absolute", "Sound", 30, false)]
        [InlineData("音量-12dB", "Absolute", "Sound", -12, true)]
        [InlineData("音量減少3ｄＢ", "Relative", "Sound", -3, true)]
        [InlineData("音量増加５", "Relative", "Sound", 5, false)]
        [InlineData("音量20以下", "Below", "Sound", 20, false)]
        [InlineData("明るさ70以上", "Avobe", "Bright", 70, false)]
        [InlineData("速さ最大80", "Absolute", "CpuMax", 80, false)]
        [InlineData("チャンネル音量1=40", "ChanVol", "Sound", 40, false)]
        [InlineData("音量101", "Error", "Sound", 101, false)]
        [InlineData("音量3dB", "Error", "Sound", 3, true)]
        [InlineData("明るさ-5dB", "Error", "Bright", -5, true)]
        [InlineData("チャンネル音量1=40以下", "Error", "Sound", 0, false)]
        public void TheParametricCommandParser(string sCmd, string sWant, string sObj, double dValue, bool bdB)
        {
            // eParseCmdEx returns the kind, and gives the target, the number and whether it was in
            // dB. Full-width digits and ｄＢ are accepted, and "Avobe" is the enum name as written.
            Assert.Equal(sWant, EeSilent.eParseCmdEx(sCmd, out EnumBar eGot, out double dGot, out bool bdBGot, out _).ToString());
            // Error cases still report the number they parsed (101, 3, -5), except the channel
            // volume with a bound, which gives 0.
            Assert.Equal((sObj, dValue, bdB), (eGot.ToString(), dGot, bdBGot));
        }

        [Theory]
        [InlineData("-cmd:音量30,xyz", "誤りコマンド: xyz")]
        [InlineData("-cmd:音量30,消音前に戻す,xyz", "")]
        [InlineData("-cmd:音量 30、音量増加２ｄＢ，終了", "")]
        [InlineData("-ini:a/b", "フォルダは指定はできません")]
        [InlineData("-ini", "")]
        public void CommandsAndTheIniNameAreCheckedBeforeTheStart(string sArg, string sInError)
        {
            // Only checks the arguments; nothing is run. Full-width spaces and the separators 、
            // and ， are accepted between commands.
            string sError = PreRead(sArg).sError;
            if (sInError == "") Assert.Equal("", sError);
            else Assert.Contains(sInError, sError);
        }

        // ---- help

        [Fact]
        public void HelpWithoutAHelpFileSaysSo()
        {
            Assert.True(PreRead("/?").bHelp);
            // The help file is looked for beside this process's exe, which is the test host here.
            Assert.False(EeSilent.bShowHelpBody(null, out string sError));     // beside this process's exe (the test host) is no PDF
            Assert.StartsWith("説明ファイルが見つかりません。", sError);
            // The same failure, reached through the help command of the shared program, shows up
            // in its log as a failed 説明表示.
            RunningProgram.Command(EnumCmd.KHelp);
            Assert.Contains(LogRows(), s => s.Contains("説明表示") && s.Contains("失敗"));
        }

        [Fact]
        public void HelpOpensItsTopPageAndItsPagesOfTheHelpFileInTheViewer()
        {
            // The run resolves the help PDF in the test's base directory, and the viewer call it
            // makes is written to stderr, which the test reads.
            string sPdf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EeSilent.pdf");
            // 説明表示音量バー opens the named destination BarSound, while "/?" opens the first page.
            Assert.True(0 == Exe.Run(NewDir(), out string sErr, "-cmd:説明表示音量バー,終了"), sErr);
            Assert.Contains("stand-in PDF viewer: page nameddest=BarSound, file " + sPdf, sErr);
            Assert.True(0 == Exe.Run(NewDir(), out sErr, "/?"), sErr);
            Assert.Contains("stand-in PDF viewer: page (first), file " + sPdf, sErr);
        }

        // ---- restart, reset, -ini, -wait

        [Fact]
        public void RestartSavesTheIniAndStartsTheNextCopyWithTheSameIniAndWait()
        {
            string sDir = NewDir();
            // The -ini:ja run saves to ja.ini (the extension is added) and restarts itself; the
            // first process must then exit with 0.
            using (var p = Process.Start(Exe.Info(sDir, "-ini:ja", "-cmd:再起動"))) {
                Assert.True(p.WaitForExit(120000));
                Assert.Equal(0, p.ExitCode);
            }
            Assert.True(File.Exists(IniPath(sDir, "ja.ini")));
            // The next copy receives the full name -ini:ja.ini together with -wait.
            EndNextCopy(sDir, "-ini:ja.ini");
        }

        /// <summary>Waits for the copy that a restart starts (sIni and -wait, the settings folder sDir), and ends it.</summary>
        static void EndNextCopy(string sDir, string sIni)
        {
            int iPid = 0;
            // The pid is assigned inside the lambda; Wait keeps polling until a matching process
            // appears.
            Assert.True(RunningProgram.Wait(() => (iPid = NextCopy(sDir, sIni)) != 0, 30));
            Process.GetProcessById(iPid).Kill();
        }

        /// <summary>The pid of a program started with sIni and -wait and the settings folder sDir, or 0.</summary>
        static int NextCopy(string sDir, string sIni)
        {
            // Reads /proc: cmdline and environ hold NUL-separated arguments and variables.
            // Matching XDG_CONFIG_HOME keeps this from finding copies that belong to other tests.
            foreach (string sProc in Directory.GetDirectories("/proc")) {
                if (!int.TryParse(Path.GetFileName(sProc), out int iPid)) continue;
                try {
                    var saCmd = File.ReadAllText(Path.Combine(sProc, "cmdline")).Split('\0');
                    if (!saCmd.Contains(sIni) || !saCmd.Contains("-wait")) continue;
                    if (File.ReadAllText(Path.Combine(sProc, "environ")).Split('\0').Contains("XDG_CONFIG_HOME=" + sDir)) return iPid;
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            return 0;
        }

        [Fact]
        public void ResetSkipsADamagedIniAndWritesItAnew()
        {
            string sDir = NewDir();
            Directory.CreateDirectory(Path.GetDirectoryName(IniPath(sDir)));
            // A VolView00 value of "x" cannot be read, which a normal start reports as an error.
            File.WriteAllText(IniPath(sDir), "[Settings]\nVolView00=x\n");
            // With -reset the damaged ini is ignored, and the default line VolView00=False is
            // written at exit.
            Assert.True(0 == Exe.Run(sDir, out string sErr, "-reset", "-cmd:終了"), sErr);
            Assert.StartsWith("VolView00=False,", Line(Exe.Ini(sDir), "VolView00"));
        }

        [Theory]
        [InlineData("-wait", false, true)]
        [InlineData("-reset", true, false)]
        public void ResetAndWaitAreTakenBeforeTheStart(string sArg, bool bReset, bool bWait)
        {
            var r = PreRead(sArg);
            Assert.Equal(("", bReset, bWait), (r.sError, r.bReset, r.bWait));
        }

        // ---- exit

        [Fact]
        public void TheWindowsCloseOnlyHidesTheBar()
        {
            // Shows the bar first, so the test can check that WM_CLOSE hides it.
            RunningProgram.Ui(() => fmBar.ShowHideBar(true));
            RunningProgram.Send(fmBar.oFmBar, 0x0010 /* WM_CLOSE */, IntPtr.Zero, IntPtr.Zero);
            // The bar is neither disposed nor visible, so the close only hid it; it is shown again
            // for the tests that follow.
            Assert.False(RunningProgram.Ui(() => fmBar.oFmBar.IsDisposed || fmBar.oFmBar.Visible));
            RunningProgram.Ui(() => fmBar.ShowHideBar(true));
        }

        [Fact]
        public void AnAnsweredMessageBoxIsNotLeftOwnedByTheBar()
        {
            // Else Mono lays the bar out again when it is disposed at the exit, with its fonts already disposed.
            var tBox = Answer(DialogResult.OK);
            // MBox blocks the UI thread until the answer task started above closes the box.
            RunningProgram.Ui(() => MsgBoxA.MBox("test"));
            tBox.Wait();
            Assert.DoesNotContain(RunningProgram.Ui(() => fmBar.oFmBar.OwnedForms), f => f.GetType().Name == "MessageBoxForm");
        }

        // ---- customize

        [Fact]
        public void CustomizeEditsTheIniWithTheSystemEditorAndRestartsWithWait()
        {
            string sDir = NewDir();
            var psi = Exe.Info(sDir, "-cmd:カスタマイズ");
            // The EDITOR value is a sed command that turns VolView00's first field to True in
            // place, standing for the user's edit of the ini.
            psi.EnvironmentVariables["EDITOR"] = "sed -i -e s/^VolView00=False,/VolView00=True,/";   // the user's edit
            using (var p = Process.Start(psi)) {
                // The user clicks OK in the confirmation (an X window of its own under Mono).
                using (var x = Process.Start("xdotool", "search --sync --onlyvisible --name ^OK$ mousemove --window %1 5 5 click 1"))
                    Assert.True(x.WaitForExit(60000));
                // The confirmed customize ends this copy with 0 after starting the next one.
                Assert.True(p.WaitForExit(120000));
                Assert.Equal(0, p.ExitCode);
            }
            Assert.StartsWith("VolView00=True,", Line(File.ReadAllText(IniPath(sDir)), "VolView00"));
            // The restarted copy gets the default ini name together with -wait.
            EndNextCopy(sDir, "-ini:EeSilent.ini");
        }

        // ---- ini file

        [Fact]
        public void TheIniComesBackIdenticallyAtTheNextStart()
        {
            string sDir = NewDir();
            Assert.True(0 == Exe.Run(sDir, out string sErr, "-cmd:終了"), sErr);
            // Each line replaces a whole key with values that differ from the defaults, so a value
            // that is not saved back is noticed.
            string[] saChange = {
                "VolView02=DejaVu Sans,9,Bold|Italic,Red,0x203040,7,True,False,True,Unchecked",
                "VolView03=True,False,Silent|Auto,False,30,2",
                "VolBar01=0x123456,0x2F9F50,0x9F9B2F,0x2F599F,0x2F9F50,0x9F9B2F,0x654321",
                "P02=Below,12,0,Nop,True,25,,All,50,0,All,50,0,All,50,0,Passive,試験",
                "KUp=U,Up,Right,Home",
                "ShowShortA=Control|Alt|F12,False",
                "SceneName=試験シーン",
                "Other01=0,5,True,True,False,False,False,False,False,False,True,Indeterminate,False",
            };
            var ls = File.ReadAllLines(IniPath(sDir)).ToList();
            foreach (string s in saChange) {
                // The key keeps its "=", so a prefix such as VolView0 cannot match VolView02.
                string sKey = s.Substring(0, s.IndexOf('=') + 1);
                int i = ls.FindIndex(o => o.StartsWith(sKey));
                // Every key being changed must already exist in the ini that the first run wrote.
                Assert.True(i >= 0, sKey);
                ls[i] = s;
            }
            File.WriteAllLines(IniPath(sDir), ls);
            string[] saBefore = File.ReadAllLines(IniPath(sDir));
            Assert.True(0 == Exe.Run(sDir, out sErr, "-cmd:終了"), sErr);
            string[] saAfter = File.ReadAllLines(IniPath(sDir));
            // What the run itself changes: the update time and the volume history.
            bool Kept(string s) => !s.StartsWith("Update=") && !s.StartsWith("B0");
            // Every line other than Update= and the B0 lines must come back unchanged.
            Assert.Equal(saBefore.Where(Kept), saAfter.Where(Kept));
        }

        [Fact]
        public void ADamagedLineStopsTheReadNamingSectionKeyAndValue()
        {
            var r = ReadIni("[Settings]\nVolView00=x\n");
            Assert.False(r.bOk);
            // The error names the section and key on one line and the raw value after CRLF.
            Assert.Equal("Error in ini file. Section: Settings, Key: VolView00\r\nValue: x", r.sError);
        }

        [Theory]
        [InlineData(DialogResult.Yes, true, true)]
        [InlineData(DialogResult.Cancel, false, false)]
        public void AnIniOfAnotherVersionAsks(DialogResult dr, bool bOk, bool bOld)
        {
            // The old ini is deleted first, so finding the file afterwards shows that this read
            // created it.
            string sOld = Path.Combine(RunningProgram.sConfig, "ja-readOld.ini");
            File.Delete(sOld);
            // Started before ReadIni, because the read blocks in the compatibility question until
            // it is answered.
            var tBox = Answer(dr);
            var r = ReadIni("[General]\nVersion=EeSilent 0.1,Windows,.NET\n[Settings]\nVolView00=x\n");
            Assert.StartsWith("ini の互換性がありません。初期化しますか。", tBox.Result);
            // Yes keeps a copy of the old ini and the read succeeds; Cancel makes the read fail
            // and keeps no copy.
            Assert.Equal(bOk, r.bOk);
            Assert.Equal(bOld, File.Exists(sOld));
        }

        // ---- display change

        [Fact]
        public void ADpiChangeAsksBeforeTheRestart()
        {
            // Calls the private display-change handler directly with null sender and empty args.
            var mi = typeof(fmBar).GetMethod("DisplaySettingsChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            int iRaw = fmBar.DpiRaw, iStart = fmBar.DpiRawStartX;
            // Both values are set to 120 so that they differ from what the monitor reports, which
            // makes the handler see a DPI change.
            fmBar.DpiRaw = fmBar.DpiRawStartX = 120;    // the stand-in's monitor now says 96
            try {
                var tBox = Answer(DialogResult.Cancel);
                RunningProgram.Ui(() => mi.Invoke(fmBar.oFmBar, new object[] { null, EventArgs.Empty }));
                Assert.StartsWith("ディスプレイの解像度が変わりました。再起動します。", tBox.Result);
                // Answering Cancel leaves the program running, with the bar not disposed.
                Assert.False(fmBar.oFmBar.IsDisposed);
            }
            finally { fmBar.DpiRaw = iRaw; fmBar.DpiRawStartX = iStart; }
        }
    }
}
