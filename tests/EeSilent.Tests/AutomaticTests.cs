using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace EeSilent.Tests
{
    /// <summary>Presets, timed scenes (自動), silent mode (消音), no-sound detection (無音).</summary>
    [Collection("Running")]
    public class AutomaticTests
    {
        /// <summary>
        /// Each row is column 2 and column 3 joined by a tab, so the prefix checks below can end a
        /// match with "\t".
        /// </summary>
        static string[] LogRows() => RunningProgram.LogRows(r => r[2] + "\t" + r[3]);

        [Fact]
        public void Preset1SetsFivePercentAndTheStatus()
        {
            RunningProgram.Volume.Mute = false;
            RunningProgram.Volume.MasterVolumeLevelScalar = 0.5f;
            Assert.True(RunningProgram.Command(EnumCmd.Preset1));
            // The level is polled until it is within 0.001 of 0.05, the 5 that preset 1 sets.
            Assert.True(RunningProgram.Wait(() => Math.Abs(RunningProgram.Volume.MasterVolumeLevelScalar - 0.05f) < 0.001f));
            var rows = LogRows();
            Assert.True(rows.Any(s => s.StartsWith("1 音量 5\t")), string.Join("\n", rows));
        }

        [Fact]
        public void AutoActsAtTheSlotAndLogsIt()
        {
            var oScene = Params.oSetgs.oVolTime.ListScene[Params.oSetgs.oVolTime.SceneIndex];
            // Whole seconds plus 3 puts the new slot just ahead of now. The wait of 8 seconds
            // below covers the gap with some slack.
            var ts = TimeSpan.FromSeconds(Math.Floor(DateTime.Now.TimeOfDay.TotalSeconds) + 3);
            RunningProgram.Ui(() => {
                RunningProgram.Volume.Mute = false;
                RunningProgram.Volume.MasterVolumeLevelScalar = 0.5f;
                oScene.TimeList[ts] = new Params.TimeAct { ActLevel = EnumActLevel.Set, Level = 10 };
            });
            // With fading off, the level is already 0.10 when the log row appears, so it can be
            // compared to 3 places. The finally turns fading back on.
            RunningProgram.Command(EnumCmd.FadeAutoOff);
            try {
                Assert.True(RunningProgram.Command(EnumCmd.AutoOn));
                Assert.True(fmBar.bVolAuto);
                Assert.True(RunningProgram.Wait(() => LogRows().Any(s => s.StartsWith("実行 音量 10")), 8), string.Join("\n", LogRows()));
                Assert.Equal(0.10f, RunningProgram.Volume.MasterVolumeLevelScalar, 3);
            }
            finally {
                // The finally turns auto off, restores fading and removes the slot, so the shared
                // scene is left as it was for the other tests of the collection.
                RunningProgram.Command(EnumCmd.AutoOff);
                RunningProgram.Command(EnumCmd.FadeAutoOn);
                RunningProgram.Ui(() => oScene.TimeList.Remove(ts));
            }
            Assert.False(fmBar.bVolAuto);
        }

        /// <summary>
        /// The silent settings are indexed by the EnumSilent value.
        /// </summary>
        static Params.VolSetgs.VolSilent.Silent Silent(EnumSilent e) => Params.oSetgs.oVolSilent.oSilent[(int)e];

        [Fact]
        public void LockSilencesAndRevertUnmutes()
        {
            RunningProgram.Ui(() => { RunningProgram.Volume.Mute = false; RunningProgram.Volume.MasterVolumeLevelScalar = 0.5f; });
            var o = Silent(EnumSilent.Lock);
            o.Enabled = true; o.SetMute = true;
            try {
                // A wParam of 7 is WTS_SESSION_LOCK, the session-lock notification.
                RunningProgram.Send(fmBar.oFmBar, (int)Library.NativeMethods.WM_WTSSESSION_CHANGE, (IntPtr)7, IntPtr.Zero);
                Assert.True(RunningProgram.Volume.Mute);
                Assert.Equal(EnumState.Silent, fmBar.eState);
                Assert.Contains(LogRows(), s => s.StartsWith("画面ロック ミュート"));
                Assert.True(RunningProgram.Command(EnumCmd.RevertSilent));
                Assert.True(RunningProgram.Wait(() => !RunningProgram.Volume.Mute), string.Join("\n", LogRows()));
            }
            finally {
                // Disabling the trigger alone is not enough: CancelSilent also has to leave the
                // silent state, or the next test starts silenced.
                o.Enabled = false; o.SetMute = false;
                RunningProgram.Command(EnumCmd.CancelSilent);
            }
        }

        [Fact]
        public void NoSoundShowsTheCountdownThenRunsTheProgram()
        {
            var oNoSound = Params.oSetgs.oNoSound;
            var o = oNoSound.oItems[0];
            // Item 0 runs a program that exits at once, so the "completed" row follows the
            // countdown. With Repeat off, detection ends after one run.
            o.Act = EnumNoSound.Program; o.Program = "/bin/true"; o.Param = ""; o.Time = 1; o.Level = -60; o.Dialog = 2; o.Repeat = false;
            oNoSound.eConfirm = System.Windows.Forms.CheckState.Unchecked;
            RunningProgram.Ui(() => RunningProgram.Volume.Mute = true);   // the stand-in's peaks are 0 when muted
            try {
                // NoSoundSet0 makes item 0 the active one. -1 means detection is off.
                Assert.True(RunningProgram.Command(EnumCmd.NoSoundSet0));
                Assert.Equal(0, oNoSound.iNoSound);
                Assert.True(RunningProgram.Wait(() => fmMeter.oFmDialog != null && fmMeter.oFmDialog.Visible, 5), string.Join("\n", LogRows()));
                Assert.True(RunningProgram.Wait(() => LogRows().Any(s => s.StartsWith("無音 プログラム実行完了")), 6), string.Join("\n", LogRows()));
                // In this row, column 2 is "RunProgram" and column 3 starts with the pid.
                Assert.Contains(LogRows(), s => s.StartsWith("RunProgram\tpid "));
                Assert.Equal(-1, oNoSound.iNoSound);   // not Repeat: detection turns off
            }
            finally {
                RunningProgram.Command(EnumCmd.NoSoundUnset);
                RunningProgram.Ui(() => RunningProgram.Volume.Mute = false);
            }
        }

        static void SetLevel(float f, bool bMute = false) => RunningProgram.Ui(() => {
            RunningProgram.Volume.Mute = bMute; RunningProgram.Volume.MasterVolumeLevelScalar = f; });
        /// <summary>
        /// A tolerance of 0.002 is 0.2 points on the 0..100 scale.
        /// </summary>
        static bool Near(float f) => Math.Abs(RunningProgram.Volume.MasterVolumeLevelScalar - f) < 0.002f;
        static void LimitOff() => RunningProgram.Ui(() => {
            // bIgnore is cleared so that the change of the control is acted on, and is then put
            // back. A value of 100 lifts the limit that preset 3 set.
            bool b = fmPreference.bIgnore; fmPreference.bIgnore = false;
            fmBar.oFmPref.nudVolLimit.Value = 100; fmPreference.bIgnore = b; });

        [Fact]
        public void PresetSaveCurrentStoresTheStateAndAppliesIt()
        {
            SetLevel(0.3f);
            try {
                // The current 0.3, unmuted, is stored as Set 30, Unmute, with the limit on at 100.
                Assert.True(RunningProgram.Command(EnumCmd.PresetSetCur2));
                var o = Params.VolSetgs.Preset[2];
                Assert.Equal((EnumActLevel.Set, 30m, EnumActMute.Unmute, true, 100m), (o.ActLevel, o.Level, o.ActMute, o.ActLimit, o.LimitLevel));
                // The level and mute are moved away (0.6, muted) so that applying preset 2 has to
                // bring back both.
                SetLevel(0.6f, true);
                RunningProgram.Command(EnumCmd.Preset2);
                Assert.True(RunningProgram.Wait(() => Near(0.3f) && !RunningProgram.Volume.Mute));
            }
            finally { Params.VolSetgs.Preset[2] = new Params.TimeAct(); }
        }

        // Preset 3 (音量 17 以下, 音量制限 20): only lowers, and sets the limit either way.
        [Theory]
        [InlineData(0.5f, 0.17f)]
        [InlineData(0.1f, 0.1f)]
        public void PresetBelowLowersOnlyAndSetsTheLimit(float fBefore, float fAfter)
        {
            SetLevel(fBefore);
            try {
                RunningProgram.Command(EnumCmd.Preset3);
                Assert.True(RunningProgram.Wait(() => Near(fAfter)), RunningProgram.Volume.MasterVolumeLevelScalar.ToString());
                // Both cases set the limit to 0.2, whether or not the level was lowered.
                Assert.Equal(0.2f, Params.oSetgs.oOther.VolLimitScalar, 3);
            }
            finally { LimitOff(); }
        }

        /// <summary>
        /// FetchAtNext is private and static. In the argument array, a[2] is the time searched from
        /// and a[0] receives the next slot.
        /// </summary>
        static readonly MethodInfo miFetchAtNext = typeof(fmBar).GetMethod("FetchAtNext", BindingFlags.Static | BindingFlags.NonPublic);

        // The next slot after a time: later today with an action, else the first of the list (tomorrow).
        [Theory]
        [InlineData("08:30", "09:00")]
        [InlineData("09:00", "22:00")]   // 12:00 has no action and is skipped
        [InlineData("23:00", "06:00")]   // wraps to the first slot
        public void NextSlotSkipsEmptyOnesAndWraps(string sNow, string sNext)
        {
            var oScene = new Params.VolSetgs.VolTime.Scene("t");
            foreach (var s in new[] { "06:00", "09:00", "22:00" })
                oScene.TimeList[TimeSpan.Parse(s)] = new Params.TimeAct { ActLevel = EnumActLevel.Set, Level = 10 };
            // An empty TimeAct has no action, so this slot must be passed over.
            oScene.TimeList[TimeSpan.Parse("12:00")] = new Params.TimeAct();
            var oVolTime = Params.oSetgs.oVolTime;
            RunningProgram.Ui(() => {
                oVolTime.ListScene.Add(oScene);
                int iSave = oVolTime.SceneIndex;
                // The test scene is selected only for the call. The finally restores the index and
                // removes the scene before the assertion, so a failure leaves the settings
                // unchanged.
                oVolTime.SceneIndex = oVolTime.ListScene.Count - 1;
                var a = new object[] { null, null, TimeSpan.Parse(sNow) };
                try { miFetchAtNext.Invoke(null, a); }
                finally { oVolTime.SceneIndex = iSave; oVolTime.ListScene.Remove(oScene); }
                Assert.Equal(TimeSpan.Parse(sNext), (TimeSpan)a[0]);
            });
        }

        [Fact]
        public void SlotIsSkippedWhileSilenced()
        {
            var oScene = Params.oSetgs.oVolTime.ListScene[Params.oSetgs.oVolTime.SceneIndex];
            // ts is assigned inside the lambda so that the finally can remove the slot that was
            // actually added.
            TimeSpan ts = default;
            SetLevel(0.5f);
            RunningProgram.Command(EnumCmd.FadeAutoOff);
            try {
                RunningProgram.Ui(() => {
                    ts = TimeSpan.FromSeconds(Math.Floor(DateTime.Now.TimeOfDay.TotalSeconds) + 3);
                    oScene.TimeList[ts] = new Params.TimeAct { ActLevel = EnumActLevel.Set, Level = 20 };
                });
                RunningProgram.Command(EnumCmd.AutoOn);
                RunningProgram.Command(EnumCmd.SetSilent);
                // Silencing while auto is on gives SilentA, and cancelling returns to Auto rather
                // than Manual.
                Assert.Equal(EnumState.SilentA, fmBar.eState);
                Assert.True(RunningProgram.Wait(() => LogRows().Any(s => s.StartsWith("自動抑止（消音中）")), 8));
                // The slot came while silenced, so its level of 20 was not applied and 0.5
                // remains.
                Assert.True(Near(0.5f));
                RunningProgram.Command(EnumCmd.CancelSilent);
                Assert.Equal(EnumState.Auto, fmBar.eState);
            }
            finally {
                RunningProgram.Command(EnumCmd.AutoOff);
                RunningProgram.Command(EnumCmd.FadeAutoOn);
                RunningProgram.Ui(() => oScene.TimeList.Remove(ts));
                // The state is forced back to Manual in case an assertion failed before
                // CancelSilent.
                fmBar.eState = EnumState.Manual;
            }
        }

        /// <summary>
        /// onSuspendResume is private and is called by name on the UI thread.
        /// </summary>
        static void OnSuspendResume(bool bSuspend) => RunningProgram.Ui(() => RunningProgram.Call(fmBar.oFmBar, "onSuspendResume", bSuspend));

        [Fact]
        public void SuspendLowersTheLevelAndResumeMutes()
        {
            SetLevel(0.5f);
            var oS = Silent(EnumSilent.Suspend); var oR = Silent(EnumSilent.Resume);
            oS.Enabled = true; oS.SetLevel = EnumSilentLevel.Set; oS.Level = 10;
            oR.Enabled = true; oR.SetMute = true; oR.Force = true;   // Force: acts although already silenced
            try {
                OnSuspendResume(true);
                // Suspend sets level 10, so the scalar is 0.1.
                Assert.True(Near(0.1f));
                Assert.Equal(EnumState.Silent, fmBar.eState);
                OnSuspendResume(false);
                Assert.True(RunningProgram.Volume.Mute);
                Assert.Contains(LogRows(), s => s.StartsWith("レジューム（復帰） ミュート"));
            }
            finally {
                // Every field changed above is put back, Force included, so no trigger stays armed
                // for later tests.
                oS.Enabled = false; oS.SetLevel = EnumSilentLevel.Nop; oR.Enabled = false; oR.SetMute = oR.Force = false;
                RunningProgram.Command(EnumCmd.CancelSilent);
                SetLevel(0.5f);
            }
        }

        /// <summary>
        /// PowerStatus has no public constructor, so one is built through the non-public one. Only
        /// the line status varies between calls.
        /// </summary>
        static System.Windows.Forms.PowerStatus PowerStatus(System.Windows.Forms.PowerLineStatus e) =>
            (System.Windows.Forms.PowerStatus)Activator.CreateInstance(typeof(System.Windows.Forms.PowerStatus), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { System.Windows.Forms.BatteryChargeStatus.High, -1, 1f, -1, e }, null);

        [Fact]
        public void PowerOfflineSilences()
        {
            SetLevel(0.5f);
            var o = Silent(EnumSilent.PowerOffLine);
            o.Enabled = true; o.SetMute = true;
            // The real power status is saved. The finally restores it and raises the handler
            // again, so the program sees the real line status afterwards.
            var oSave = fmBar.oSysPowerSts;
            var mi = typeof(fmBar).GetMethod("PowerModeChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            var ev = new Microsoft.Win32.PowerModeChangedEventArgs(Microsoft.Win32.PowerModes.StatusChange);
            try {
                fmBar.oSysPowerSts = PowerStatus(System.Windows.Forms.PowerLineStatus.Offline);
                RunningProgram.Ui(() => mi.Invoke(fmBar.oFmBar, new object[] { null, ev }));
                Assert.True(RunningProgram.Volume.Mute);
                Assert.Contains(LogRows(), s => s.StartsWith("電源オフライン ミュート"));
            }
            finally {
                o.Enabled = false; o.SetMute = false;
                fmBar.oSysPowerSts = oSave;
                RunningProgram.Ui(() => mi.Invoke(fmBar.oFmBar, new object[] { null, ev }));
                RunningProgram.Command(EnumCmd.CancelSilent);
                SetLevel(0.5f);
            }
        }

        // What 消音前に戻す puts back, for each kind of silencing (lock as the trigger).
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        [InlineData(true, true)]
        public void RevertPutsBackLevelAndMute(bool bLevel, bool bMute)
        {
            var eLevel = bLevel ? EnumSilentLevel.Set : EnumSilentLevel.Nop;
            SetLevel(0.5f);
            var o = Silent(EnumSilent.Lock);
            o.Enabled = true; o.SetLevel = eLevel; o.Level = 10; o.SetMute = bMute;
            try {
                RunningProgram.Send(fmBar.oFmBar, (int)Library.NativeMethods.WM_WTSSESSION_CHANGE, (IntPtr)7, IntPtr.Zero);
                Assert.Equal(bMute, RunningProgram.Volume.Mute);
                // Only a Set level moves 0.5 to 0.1. With Nop, the level is left at 0.5.
                Assert.True(Near(eLevel == EnumSilentLevel.Set ? 0.1f : 0.5f));
                RunningProgram.Command(EnumCmd.RevertSilent);
                // Whatever the lock changed, revert must give back 0.5 and unmuted.
                Assert.True(RunningProgram.Wait(() => Near(0.5f) && !RunningProgram.Volume.Mute));
            }
            finally {
                o.Enabled = false; o.SetLevel = EnumSilentLevel.Nop; o.SetMute = false;
                RunningProgram.Command(EnumCmd.CancelSilent);
            }
        }
    }
}
