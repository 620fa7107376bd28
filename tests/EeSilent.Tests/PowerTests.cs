/*
 * Tests power plans, brightness, CPU throttle, cooling, the screen saver and session end against
 * the shared running program. Plans are read and set directly through NativeMethods and Util. The
 * program learns of changes from WM_POWERBROADCAST, so Seen sends it the same broadcasts Windows
 * would after a change; this keeps the program's view consistent for the next test. Menu tests
 * build the bar's menus through private methods and click them. ClickAndAnswer answers the modal
 * boxes those clicks open. PowerExitTests instead run the exe on its own and read what it reports
 * on stderr.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Library;
using Xunit;

namespace EeSilent.Tests
{
    /// <summary>Power plans, brightness, CPU, cooling, standby … reboot and the screen saver.</summary>
    [Collection("Running")]
    public class PowerTests
    {
        /// <summary>
        /// Balanced and High performance, the two built-in plans that the tests switch between.
        /// </summary>
        static readonly Guid gBalanced = NativeMethods.GUID_TYPICAL_POWER_SAVINGS, gHigh = NativeMethods.GUID_MIN_POWER_SAVINGS;

        /// <summary>
        /// Joins columns 2 and 3 of each log row with a tab.
        /// </summary>
        static string[] LogRows() => RunningProgram.LogRows(r => r[2] + "\t" + r[3]);

        static Guid Active()
        {
            // The call allocates the GUID buffer itself, and LocalFree releases it once the GUID
            // has been copied out.
            NativeMethods.PowerGetActiveScheme(IntPtr.Zero, out IntPtr p);
            var g = (Guid)Marshal.PtrToStructure(p, typeof(Guid));
            NativeMethods.LocalFree(p);
            return g;
        }

        /// <summary>WM_POWERBROADCAST / PBT_POWERSETTINGCHANGE, as Windows sends it after a power setting changes.</summary>
        static void Broadcast(Guid gSetting, byte[] abData)
        {
            // The data bytes follow the header directly, so they are copied to offset iHead;
            // DataLength tells the receiver how many bytes follow.
            int iHead = Marshal.SizeOf(typeof(NativeMethods.POWERBROADCAST_SETTING));
            IntPtr p = Marshal.AllocHGlobal(iHead + abData.Length);
            try {
                Marshal.StructureToPtr(new NativeMethods.POWERBROADCAST_SETTING { PowerSetting = gSetting, DataLength = abData.Length }, p, false);
                Marshal.Copy(abData, 0, p + iHead, abData.Length);
                // The buffer is freed after Send returns.
                RunningProgram.Send(fmBar.oFmBar, NativeMethods.WM_POWERBROADCAST, (IntPtr)NativeMethods.PBT_POWERSETTINGCHANGE, p);
            }
            finally { Marshal.FreeHGlobal(p); }
        }
        /// <summary>What Windows tells the program after the active plan or its values changed.</summary>
        static void Seen()
        {
            Guid g = Active();
            // Announces the plan and each value that the program tracks, read fresh from the
            // active plan.
            Broadcast(NativeMethods.GUID_ACTIVE_POWERSCHEME, g.ToByteArray());
            Broadcast(NativeMethods.GUID_DEVICE_POWER_POLICY_VIDEO_BRIGHTNESS, BitConverter.GetBytes(Util.iScreenBrightness(ref g, true)));
            Broadcast(NativeMethods.GUID_PROCESSOR_THROTTLE_MINIMUM, BitConverter.GetBytes(Util.iCpuThrottleMin(ref g, true)));
            Broadcast(NativeMethods.GUID_PROCESSOR_THROTTLE_MAXIMUM, BitConverter.GetBytes(Util.iCpuThrottleMax(ref g, true)));
            // The cooling value is sent as 1 when the policy is 0, and as 0 otherwise.
            Broadcast(NativeMethods.GUID_SYSTEM_COOLING_POLICY, BitConverter.GetBytes(Util.iSystemCoolingPolicy(ref g, true) == 0 ? 1 : 0));
        }

        /// <summary>Within PowerDelayMax (1 s) of a plan switch the program takes a brightness change for the plan's and puts it
        /// back (明るさを維持する); the plan switches of the tests before are put out of that time.</summary>
        static void NoPlanJustSwitched() => RunningProgram.Ui(() => fmBar.oPowerSetting.dtScheme = fmBar.oPowerSetting.dtAcDc = DateTime.MinValue);

        /// <summary>
        /// Each helper reads from whichever plan is active at the moment of the call.
        /// </summary>
        static int Bright() { Guid g = Active(); return Util.iScreenBrightness(ref g, true); }
        static int CpuMin() { Guid g = Active(); return Util.iCpuThrottleMin(ref g, true); }
        static int CpuMax() { Guid g = Active(); return Util.iCpuThrottleMax(ref g, true); }
        static int Cooling() { Guid g = Active(); return Util.iSystemCoolingPolicy(ref g, true); }

        [Fact]
        public void CommandLineSetsBrightnessAndCpuOfTheActivePlan()
        {
            NoPlanJustSwitched();
            // The three commands run as one command list on the UI thread; the message shows the
            // values when the wait fails.
            RunningProgram.Ui(() => fmBar.EntryCmdLineCmds("明るさ40,速さ最小30,速さ最大80", EnumRequest.CommandLine, "test"));
            // Polls because the settings are written after the command list is queued.
            Assert.True(RunningProgram.Wait(() => Bright() == 40 && CpuMin() == 30 && CpuMax() == 80), $"{Bright()} {CpuMin()} {CpuMax()}");
            // Announces the new values, so the program's state matches the plan for later tests.
            Seen();
        }

        [Fact]
        public void TheBarShowsTheBrightnessACommandSetAsTheHostAnnouncesIt()
        {
            int iBefore = Bright();
            NoPlanJustSwitched();
            // Shows brightness on the bar, so pbeBar holds brightness instead of volume.
            Assert.True(RunningProgram.Command(EnumCmd.ShowBrightness));
            try {
                RunningProgram.Ui(() => fmBar.EntryCmdLineCmds("明るさ37", EnumRequest.CommandLine, "test"));
                // The bar holds brightness in hundredths, so 37 appears as 3700; the value comes
                // from the command itself, because no broadcast is sent here.
                Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => fmBar.oFmBar.pbeBar.Value) == 3700));    // no broadcast given here
            }
            finally {
                // Puts the brightness back and returns the bar to sound, even if the assert
                // failed.
                RunningProgram.Ui(() => fmBar.EntryCmdLineCmds("明るさ" + iBefore, EnumRequest.CommandLine, "test"));
                RunningProgram.Wait(() => fmBar.oPowerSetting.iBright == iBefore);
                RunningProgram.Command(EnumCmd.ObjectSound);
            }
        }

        [Theory]
        [InlineData((int)EnumCmd.UpBright, 1)]
        [InlineData((int)EnumCmd.DownCpuMax, -1)]
        [InlineData((int)EnumCmd.UpCpuMin, 1)]
        public void UpDownCommandsStepTheValue(int iCmd, int iSign)
        {
            var eCmd = (EnumCmd)iCmd;
            NoPlanJustSwitched();
            // Starting every value at 50 leaves room to step either way; Seen makes the program
            // read these values before the step.
            Util.bSetScreenBrightness(50); Util.bSetCpuThrottleMin(50); Util.bSetCpuThrottleMax(50);
            Seen();
            int[] Now() => new[] { Bright(), CpuMin(), CpuMax() };
            var ai0 = Now();
            Assert.True(RunningProgram.Command(eCmd));
            var ai1 = Now();
            // UpBright reads index 0, UpCpuMin index 1, and DownCpuMax, the remaining case, index
            // 2.
            int i = eCmd == EnumCmd.UpBright ? 0 : eCmd == EnumCmd.UpCpuMin ? 1 : 2;
            // Only the direction of the change is checked, not the size of the step.
            Assert.True(Math.Sign(ai1[i] - ai0[i]) == iSign, $"{ai0[i]} -> {ai1[i]}");
            Seen();
        }

        [Fact]
        public void PlanCommandsSwitchTheActivePlan()
        {
            // PowerHightPerf is the enum name as written.
            Assert.True(RunningProgram.Command(EnumCmd.PowerHightPerf));
            Assert.Equal(gHigh, Active());
            // The program's own record of the plan updates only through the notification it
            // receives, so the test polls for it.
            Assert.True(RunningProgram.Wait(() => fmBar.oPowerSetting.oScheme == gHigh));   // as the host announces it
            Assert.True(RunningProgram.Command(EnumCmd.PowerBalance));
            Assert.Equal(gBalanced, Active());
            Assert.True(RunningProgram.Wait(() => fmBar.oPowerSetting.oScheme == gBalanced));
        }

        [Fact]
        public void CoolingCommandsSetAndSwitchThePolicy()
        {
            Assert.True(RunningProgram.Command(EnumCmd.CoolingPassive));
            // CoolingPassive sets the policy to 0, and CoolingSwitch then changes it to 1.
            Assert.Equal(0, Cooling());
            Seen();
            Assert.True(RunningProgram.Command(EnumCmd.CoolingSwitch));
            Assert.Equal(1, Cooling());
            Seen();
        }

        /// <summary>
        /// Builds a new menu each time on the UI thread, so the plan lists reflect the plans that
        /// exist now.
        /// </summary>
        static ContextMenuStrip PowerMenu(bool bExtend = false) => RunningProgram.Ui(() => {
            var m = new ContextMenuStrip();
            // bExtend is passed on to the private builder; the test of all plans uses true to find
            // its item.
            RunningProgram.Call(typeof(fmBar), "AddPowerSchemeMenu", m, bExtend);
            return m;
        });
        /// <summary>
        /// Finds the first item whose text starts with sStart; First throws when no item matches.
        /// </summary>
        static ToolStripMenuItem Item(ToolStripItemCollection c, string sStart) =>
            c.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith(sStart));

        [Fact]
        public void MenuActivatesAPlan()
        {
            var m = PowerMenu();
            var it = Item(Item(m.Items, "電源プランを適用する").DropDownItems, "高パフォーマンス");
            RunningProgram.Ui(() => it.PerformClick());
            Assert.Equal(gHigh, Active());
            Seen();
            Assert.True(RunningProgram.Command(EnumCmd.PowerBalance));
            Seen();
        }

        /// <summary>Clicks the item as a user does, then answers each modal window that it opens, in turn.</summary>
        static void ClickAndAnswer(ToolStripItem it, params Action<Form>[] aAnswer) => ClickAndAnswer(it.PerformClick, aAnswer);
        static void ClickAndAnswer(Action aClick, params Action<Form>[] aAnswer)
        {
            // BeginInvoke queues the click, so this call returns before the click opens a modal
            // box that would otherwise block it.
            RunningProgram.Ui(() => fmBar.oFmBar.BeginInvoke(aClick));
            foreach (var a in aAnswer) {
                // Waits for the next input box or message box.
                var f = RunningProgram.OpenForm(o => o is fmInputText || o.GetType().Name == "MessageBoxForm");
                RunningProgram.Ui(() => a(f));
                // Waits until the answered box has closed before looking for the next one.
                Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => !f.Visible)));
            }
            // An empty call on the UI thread returns only after the click handler has finished.
            RunningProgram.Ui(() => { });
        }
        /// <summary>
        /// Fills the input box and closes it with OK.
        /// </summary>
        static Action<Form> Input(string s) => f => { ((fmInputText)f).tbInput.Text = s; f.DialogResult = DialogResult.OK; };
        static readonly Action<Form> OK = f => f.DialogResult = DialogResult.OK;
        static ToolStripMenuItem PlanItem(string sMenu, string sPlan) => Item(Item(PowerMenu().Items, sMenu).DropDownItems, sPlan);

        [Fact]
        public void MenuDuplicatesRenamesDescribesAndDeletesAPlan()
        {
            // The copy keeps its GUID g through the rename and description steps that follow, so
            // the same plan is checked at each one.
            ClickAndAnswer(PlanItem("電源プランを作成(複製)する", "バランス"), Input("複製テスト"));
            Assert.True(Util.bFindPowerScheme("複製テスト", out Guid g));
            // The copy's description ends with the source plan's name and the text 複製して作成.
            Assert.EndsWith("バランス を複製して作成。", Util.sPowerSchemeDescription(ref g));
            ClickAndAnswer(PlanItem("電源プラン名を変更する", "複製テスト"), Input("改名テスト"));
            Assert.Equal("改名テスト", Util.sPowerSchemeFrendyName(ref g));
            ClickAndAnswer(PlanItem("電源プラン説明を変更する", "改名テスト"), Input("説明テスト"));
            Assert.Equal("説明テスト", Util.sPowerSchemeDescription(ref g));
            ClickAndAnswer(PlanItem("電源プランを削除する", "改名テスト"), OK);
            Assert.False(Util.bFindPowerScheme("改名テスト", out _));
            // After deletion the plan is gone from both Windows and the program's own list of
            // names.
            Assert.DoesNotContain("改名テスト", fmBar.oPowerSetting.lsScheme);
        }

        [Fact]
        public void MenuRestoresAPlanAndAllPlansToDefaults()
        {
            Guid g = gHigh;
            // Sets CpuMax of High performance to 33, so the restore to defaults must bring it back
            // to 100.
            Util.bSetCpuThrottleMax(ref g, true, 33, false);
            ClickAndAnswer(PlanItem("電源プランを既定に戻す", "高パフォーマンス"), OK);
            Assert.Equal(100, Util.iCpuThrottleMax(ref g, true));

            Util.bSetCpuThrottleMax(ref g, true, 33, false);
            var m = PowerMenu(true);
            // The all-plans item is handled by the bar menu's ItemClicked, so the test calls the
            // private handler with the event args that a click would raise.
            var mi = typeof(fmBar).GetMethod("ctMenuItemClicked", BindingFlags.Instance | BindingFlags.NonPublic);
            var itAll = Item(m.Items, "全ての電源プランを既定に戻す");     // the bar menu's ItemClicked, as a click raises it
            ClickAndAnswer(() => mi.Invoke(fmBar.oFmBar, new object[] { m, new ToolStripItemClickedEventArgs(itAll) }), OK);
            Assert.Equal(100, Util.iCpuThrottleMax(ref g, true));
            Seen();
        }

        /// <summary>
        /// A private static field that the tests set to Balanced before a plan change.
        /// </summary>
        static FieldInfo fiSchemeSetd = typeof(fmBar).GetField("oSchemeSetd", BindingFlags.Static | BindingFlags.NonPublic);

        [Fact]
        public void OutsidePlanChangeIsTurnedBackAndLogged()
        {
            Assert.True(RunningProgram.Command(EnumCmd.PowerBalance));
            Seen();
            var eSave = Params.oSetgs.oVolBar.ExtSchemeChg;
            fiSchemeSetd.SetValue(null, gBalanced);
            // Back means an outside plan change is undone.
            Params.oSetgs.oVolBar.ExtSchemeChg = EExtSchemeChg.Back;
            try {
                Guid g = gHigh;
                // Switches the plan directly, as another program would, and then announces the
                // change the way Windows does.
                NativeMethods.PowerSetActiveScheme(IntPtr.Zero, ref g);    // another program
                Broadcast(NativeMethods.GUID_ACTIVE_POWERSCHEME, g.ToByteArray());
                // The program has already put Balanced back and logged the plan it refused.
                Assert.Equal(gBalanced, Active());
                Assert.Contains(LogRows(), s => s.StartsWith("外部からの電源プラン「高パフォーマンス」への変更を「バランス」に戻す"));
            }
            finally { Params.oSetgs.oVolBar.ExtSchemeChg = eSave; Seen(); }
        }

        [Fact]
        public void OwnPlanCommandIsNotTurnedBack()
        {
            var eSave = Params.oSetgs.oVolBar.ExtSchemeChg;
            fiSchemeSetd.SetValue(null, gBalanced);
            Params.oSetgs.oVolBar.ExtSchemeChg = EExtSchemeChg.Back;
            try {
                // A plan set by the program's own command stays active even under Back.
                Assert.True(RunningProgram.Command(EnumCmd.PowerHightPerf));
                Seen();
                Assert.Equal(gHigh, Active());
            }
            finally { Params.oSetgs.oVolBar.ExtSchemeChg = eSave; Assert.True(RunningProgram.Command(EnumCmd.PowerBalance)); Seen(); }
        }

        [Fact]
        public void PlanOfTheLastExitIsRestoredAtStart()
        {
            var gSave = Params.oSetgs.oVolBar.SchemeExit;
            // SchemeExit is the plan restored at start; setting it to High performance makes the
            // restore visible.
            Params.oSetgs.oVolBar.SchemeExit = gHigh;
            try {
                RunningProgram.Ui(() => RunningProgram.Call(typeof(fmBar), "RestorePowerScheme"));
                Assert.Equal(gHigh, Active());
                Assert.Contains(LogRows(), s => s.StartsWith("終了時の電源プランに復元"));
            }
            finally { Params.oSetgs.oVolBar.SchemeExit = gSave; Seen(); Assert.True(RunningProgram.Command(EnumCmd.PowerBalance)); Seen(); }
        }

        [Fact]
        public void PowerLineChangeAppliesTheAcPlan()
        {
            string sSave = Params.oSetgs.oOther.SchemeAC;
            Params.oSetgs.oOther.SchemeAC = "高パフォーマンス";
            // The program last saw battery power, so the status change counts as a switch to AC.
            fmBar.oPowerSetting.bAc = false;    // last seen on battery; the stand-in is on AC
            try {
                var mi = typeof(fmBar).GetMethod("PowerModeChanged", BindingFlags.Instance | BindingFlags.NonPublic);
                // Calls the private handler directly with a status change, as Windows raises it.
                mi.Invoke(fmBar.oFmBar, new object[] { null, new PowerModeChangedEventArgs(PowerModes.StatusChange) });
                Assert.True(fmBar.oPowerSetting.bAc);
                Assert.Equal(gHigh, Active());
                // The AC plan is applied by name and logged.
                Assert.Contains(LogRows(), s => s.StartsWith("AC 切替により 高パフォーマンス 適用"));
            }
            finally { Params.oSetgs.oOther.SchemeAC = sSave; Seen(); Assert.True(RunningProgram.Command(EnumCmd.PowerBalance)); Seen(); }
        }

        [Fact]
        public void SaverMenuShowsTheRegistryValues()
        {
            // These values live under Control Panel\Desktop in the current user's registry.
            string[] asKey = { "ScreenSaverIsSecure", "ScreenSaveTimeOut", "SCRNSAVE.EXE" };
            using (var k = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop")) {
                k.SetValue(asKey[0], "1"); k.SetValue(asKey[1], "600"); k.SetValue(asKey[2], @"C:\Windows\system32\Bubbles.scr");
            }
            try {
                // WM_SETTINGCHANGE makes the program read the saver settings again.
                RunningProgram.Send(fmBar.oFmBar, NativeMethods.WM_SETTINGCHANGE, IntPtr.Zero, IntPtr.Zero);
                var asText = RunningProgram.Ui(() => {
                    var m = new ContextMenuStrip();
                    RunningProgram.Call(typeof(fmBar), "AddSaverMenu", m, false);
                    return Item(m.Items, "スクリーン・セーバー等").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                });
                // The menu shows only the file name of the saver; 600 s is formatted by
                // Util.sTimeFromSeconds, and ScreenSaverIsSecure 1 reads as する.
                Assert.Equal("セーバー名: Bubbles.scr", asText[0]);
                Assert.Equal("待ち時間: " + Util.sTimeFromSeconds(600, true), asText[1]);
                Assert.Equal("再開時ロック: する", asText[2]);
            }
            finally {
                // Deletes the values and announces the change again, so later tests see the saver
                // settings unset; DeleteValue with false does not throw for values that are
                // missing.
                using (var k = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop")) foreach (string s in asKey) k.DeleteValue(s, false);
                RunningProgram.Send(fmBar.oFmBar, NativeMethods.WM_SETTINGCHANGE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        [Fact]
        public void RunningSaverIsSeenAndSilences()
        {
            // The silence rule for a running screen saver.
            var o = Params.oSetgs.oVolSilent.oSilent[(int)EnumSilent.ScreenSaver];
            // Enables the rule with mute, and SetDetectSaver makes the program watch for the saver
            // with the new setting.
            RunningProgram.Ui(() => { RunningProgram.Volume.Mute = false; o.Enabled = true; o.SetMute = true; fmBar.SetDetectSaver(); });
            bool b = false;
            // SPI_SETSCREENSAVERRUNNING with 1 marks the saver as running.
            NativeMethods.SystemParametersInfo(0x61, 1, ref b, 0);    // SPI_SETSCREENSAVERRUNNING: the saver starts
            try {
                // The device is muted before the program sets its state, on the UI thread: wait for both.
                Assert.True(RunningProgram.Wait(() => RunningProgram.Volume.Mute && fmBar.eState == EnumState.Silent, 10));
            }
            finally {
                // Marks the saver as stopped, turns the rule off, ends the silent state and
                // unmutes, so later tests start unmuted.
                NativeMethods.SystemParametersInfo(0x61, 0, ref b, 0);
                RunningProgram.Ui(() => { o.Enabled = false; o.SetMute = false; fmBar.SetDetectSaver(); });
                RunningProgram.Command(EnumCmd.CancelSilent);
                RunningProgram.Volume.Mute = false;
            }
        }
    }

    /// <summary>
    /// Not in the Running collection: each case runs the exe as its own process in a new folder,
    /// and reads the system call it reports on stderr.
    /// </summary>
    public class PowerExitTests
    {
        [Theory]
        [InlineData("ログオフ", "ExitWindowsEx(flags=0x0,")]
        [InlineData("シャットダウン", "ExitWindowsEx(flags=0x1,")]
        [InlineData("リブート", "ExitWindowsEx(flags=0x2,")]
        public void SessionEndCallsWindowsAndDropsTheRest(string sCmd, string sCall)
        {
            string sDir = Path.Combine(Path.GetTempPath(), "eesilent-exit-" + Guid.NewGuid().ToString("N"));
            // The session-end command is followed by 音量30, with no 終了, yet the run exits 0.
            Assert.Equal(0, Exe.Run(sDir, out string sErr, $"-cmd:{sCmd},音量30"));
            Assert.Contains("stand-in: " + sCall, sErr);
            // No record of the 音量30 command appears in the ini, so the commands after the session
            // end were not run.
            Assert.DoesNotContain(",CommandLine,False,0.3000,", Exe.Ini(sDir));
        }

        [Theory]
        [InlineData("スタンバイ", "SetSuspendState(hibernate=0,")]
        [InlineData("休止", "SetSuspendState(hibernate=1,")]
        public void StandbyAndHibernateCallWindows(string sCmd, string sCall)
        {
            string sDir = Path.Combine(Path.GetTempPath(), "eesilent-exit-" + Guid.NewGuid().ToString("N"));
            // 終了 follows the suspend command so that the run ends.
            Assert.Equal(0, Exe.Run(sDir, out string sErr, $"-cmd:{sCmd},終了"));
            Assert.Contains("stand-in: " + sCall, sErr);
        }
    }
}
