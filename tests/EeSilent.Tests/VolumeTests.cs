/*
 * Drives the running program through its commands, bar, balance window and command-line text, and
 * checks the result on the audio endpoint itself, read through V. Each test starts from Reset,
 * which sends neutral commands, sets both channels and mute directly, and waits until the program
 * reports the same level, so a change left by an earlier test cannot leak in. Settings and
 * commands a test changes are put back in finally blocks, because all tests share one running
 * program. Log checks go through LogRows.
 */
using System;
using System.Linq;
using CoreAudioApi;
using Xunit;

namespace EeSilent.Tests
{
    /// <summary>Volume, mute, limit, balance, fades, audio device, outside changes.</summary>
    [Collection("Running")]
    public class VolumeTests
    {
        /// <summary>
        /// The endpoint volume of the running program; writing to it directly is an outside change
        /// as the program sees it, logged as External.
        /// </summary>
        static AudioEndpointVolume V => RunningProgram.Volume;

        /// <summary>
        /// Each log row as its origin flag name, a tab and its text, for example "External\t音量
        /// 40.0"; column 1 is cast to EnumFlag so the enum name is printed.
        /// </summary>
        static string[] LogRows() => RunningProgram.LogRows(r => (EnumFlag)r[1] + "\t" + r[2]);

        /// <summary>
        /// True when a and b differ by less than d; the default 0.002 is 0.2 percentage points of a
        /// scalar level.
        /// </summary>
        static bool Near(float a, float b, float d = 0.002f) => Math.Abs(a - b) < d;

        /// <summary>
        /// Indexes endpoints that are active or unplugged, so an unplugged device keeps its index
        /// and Device(Render, 1) still finds it after its state changes.
        /// </summary>
        static MMDevice Device(EDataFlow eFlow, int i) =>
            new MMDeviceEnumerator().EnumerateAudioEndPoints(eFlow, EDeviceState.DEVICE_STATE_ACTIVE | EDeviceState.DEVICE_STATE_UNPLUGGED)[i];

        /// <summary>
        /// The default render device unmuted at the level, taken in by the program; no limit, no
        /// fades, the master channel, the linear bar.
        /// </summary>
        static void Reset(float fScalar = 0.5f)
        {
            // Sent before the level is set, so that a limit left on by an earlier test cannot pull
            // the level written below back down.
            foreach (EnumCmd e in new[] { EnumCmd.AudioDevR0, EnumCmd.Limit9, EnumCmd.FadeManOff, EnumCmd.BarLinear, EnumCmd.Master })
                RunningProgram.Command(e);
            V.Mute = false;
            // Channels 0 and 1 get the same scalar, so every test starts balanced on a device with
            // at least two channels.
            V.Channels[0].VolumeLevelScalar = V.Channels[1].VolumeLevelScalar = fScalar;
            // The outside change is heard asynchronously: wait until the program has taken it in.
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => Near(fmBar.fCurrentLevel(-1, false), fScalar))));
            // A further pause and an empty Ui round trip before the test acts, for notifications
            // of this change that arrive after the level already matches.
            System.Threading.Thread.Sleep(300);
            RunningProgram.Ui(() => { });
        }

        [Fact]
        public void ShiftUpRaisesTheVolumeByMultiShiftSteps()
        {
            Reset(0.3f);
            Assert.True(RunningProgram.Command(EnumCmd.KUpShift));
            // Expected level is the start plus StepKeySound times MultiShift percent; for example,
            // a step of 2 and a multiplier of 5 give 0.3 + 10 / 100 = 0.40.
            Assert.True(Near(V.MasterVolumeLevelScalar, 0.3f + (float)(Params.oSetgs.oOther.StepKeySound * Params.oSetgs.oOther.MultiShift) / 100));
        }

        [Theory]
        [InlineData((int)EnumCmd.UpCtrlSound, false, 0.5)]     // linear bar: steps in %
        [InlineData((int)EnumCmd.DownAltSound, true, -0.1)]    // dB bar: steps in dB
        public void StepsFollowTheBarScale(int iCmd, bool bDecibel, double dRatio)
        {
            Reset(0.5f);
            try {
                RunningProgram.Command(bDecibel ? EnumCmd.BarDecibel : EnumCmd.BarLinear);
                // Read with the same bDecibel flag as the bar, so the before and after values are
                // in the bar's unit.
                float fBefore = RunningProgram.Ui(() => fmBar.fCurrentLevel(-1, bDecibel));
                Assert.True(RunningProgram.Command((EnumCmd)iCmd));
                // The step is StepKeySound scaled by the ratio's size and given its sign; with a
                // step of 2, UpCtrlSound gives +1 percent and DownAltSound gives -0.2 dB. The
                // decimal cast keeps the product exact before it becomes float.
                float fStep = (float)(Params.oSetgs.oOther.StepKeySound * Math.Abs((decimal)dRatio)) * Math.Sign(dRatio);
                float fAfter = RunningProgram.Ui(() => fmBar.fCurrentLevel(-1, bDecibel));
                // A linear step is in percent, so it is divided by 100 to match the scalar level;
                // a dB step is compared as it is, with the wider 0.05 dB tolerance.
                Assert.True(Near(fAfter, fBefore + (bDecibel ? fStep : fStep / 100), bDecibel ? 0.05f : 0.002f), $"{fBefore} {fAfter}");
            }
            finally { RunningProgram.Command(EnumCmd.BarLinear); }
        }

        [Fact]
        public void WheelUpRaisesTheVolumeByOneStep()
        {
            Reset(0.3f);
            // A wheel delta of 120 is one notch, so exactly one StepWheelSound step is expected;
            // from 0.3, a step of 5 would give 0.35.
            RunningProgram.Ui(() => fmBar.oFmBar.fmBar_MouseWheel(fmBar.oFmBar, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 10, 10, 120)));
            Assert.True(Near(V.MasterVolumeLevelScalar, 0.3f + (float)Params.oSetgs.oOther.StepWheelSound / 100), $"{V.MasterVolumeLevelScalar}");
        }

        [Fact]
        public void ChannelVolumeCommandSetsOneChannel()
        {
            Reset();
            // The command addresses channel 0 alone with 20 percent; channel 1 must keep the 0.5
            // that Reset set.
            RunningProgram.Ui(() => fmBar.EntryCmdLineCmds("チャンネル音量0=20", EnumRequest.CommandLine, "test"));
            Assert.True(Near(V.Channels[0].VolumeLevelScalar, 0.2f));
            Assert.True(Near(V.Channels[1].VolumeLevelScalar, 0.5f));
        }

        [Fact]
        public void TimedMuteMutesShowsTheEndAndUnmutes()
        {
            Reset();
            // MuteTime is a shared setting, so it is saved here and restored in finally for the
            // tests that follow.
            int iSave = Params.oSetgs.oOther.MuteTime;
            Params.oSetgs.oOther.MuteTime = 1;
            try {
                // With MuteTime 1, the timed mute must mute at once, show its end on the status
                // line, and unmute by itself within the Wait limit of 5.
                Assert.True(RunningProgram.Command(EnumCmd.MuteTime));
                Assert.True(V.Mute);
                Assert.EndsWith("まで", RunningProgram.Ui(() => fmBar.oFmBar.lbStatus.Text));
                Assert.True(RunningProgram.Wait(() => !V.Mute, 5));
            }
            finally { Params.oSetgs.oOther.MuteTime = iSave; }
        }

        [Fact]
        public void MuteCommandsSetClearAndToggle()
        {
            Reset();
            Assert.True(RunningProgram.Command(EnumCmd.Mute));
            Assert.True(V.Mute);
            Assert.True(RunningProgram.Command(EnumCmd.MuteUnMute));
            Assert.False(V.Mute);
            // The second toggle mutes again, so UnMute below is checked on a muted device.
            Assert.True(RunningProgram.Command(EnumCmd.MuteUnMute));
            Assert.True(RunningProgram.Command(EnumCmd.UnMute));
            Assert.False(V.Mute);
        }

        [Fact]
        public void TimedMuteRepeatedExtendsAndAnotherMuteRequestCancels()
        {
            Reset();
            Assert.True(RunningProgram.Command(EnumCmd.MuteTime));
            // A second request while the timed mute runs extends it, and the status line must say
            // so.
            Assert.True(RunningProgram.Command(EnumCmd.MuteTime));
            Assert.Contains("延長", RunningProgram.Ui(() => fmBar.oFmBar.lbStatus.Text));
            // UnMute during the timed mute cancels it and must leave a log row for the cancel.
            Assert.True(RunningProgram.Command(EnumCmd.UnMute));
            Assert.False(V.Mute);
            Assert.Contains(LogRows(), s => s.EndsWith("時間ミュート キャンセル"));
        }

        [Fact]
        public void LimitPutsAnOutsideRaiseBack()
        {
            Reset(0.1f);
            try {
                Assert.True(RunningProgram.Command(EnumCmd.Limit3));       // 20 %
                // An outside raise to 0.8 after the limit is set must be pulled back to the cap
                // and logged as External, with both numbers in percent: 80.0 and 20.0.
                V.MasterVolumeLevelScalar = 0.8f;
                Assert.True(RunningProgram.Wait(() => Near(V.MasterVolumeLevelScalar, 0.2f)));
                Assert.Contains(LogRows(), s => s == "External\t音量 80.0 を 20.0 に制限");
            }
            finally { RunningProgram.Command(EnumCmd.Limit9); }
        }

        [Fact]
        public void LimitCapsTheProgramsOwnRaise()
        {
            Reset(0.1f);
            try {
                Assert.True(RunningProgram.Command(EnumCmd.Limit1));       // 10 %
                // MaxMaster asks for the highest level, but starting at the 0.1 cap the level must
                // stay at 0.1.
                Assert.True(RunningProgram.Command(EnumCmd.MaxMaster));
                Assert.True(Near(V.MasterVolumeLevelScalar, 0.1f));
            }
            finally { RunningProgram.Command(EnumCmd.Limit9); }
        }

        [Fact]
        public void BalanceWindowSetsAChannel()
        {
            Reset();
            Assert.True(RunningProgram.Command(EnumCmd.ShowBalance));
            try {
                RunningProgram.Ui(() => {
                    // The first control of the balance window holds its NumericUpDown boxes; the
                    // one tagged 1 controls channel 1 and starts at 50 after Reset. Its value is
                    // rounded because it comes from a float scalar.
                    var nud = fmBalance.oFmBalance.Controls[0].Controls.OfType<System.Windows.Forms.NumericUpDown>().First(n => (int)n.Tag == 1);
                    Assert.Equal(50m, Math.Round(nud.Value));
                    nud.Value = 30;
                });
                // Setting the box to 30 writes 0.3 to channel 1 alone; channel 0 keeps 0.5.
                Assert.True(Near(V.Channels[1].VolumeLevelScalar, 0.3f));
                Assert.True(Near(V.Channels[0].VolumeLevelScalar, 0.5f));
            }
            finally { RunningProgram.Command(EnumCmd.HideBalance); }
        }

        [Fact]
        public void BalanceMemoryRestoresTheChannels()
        {
            Reset();
            V.Channels[1].VolumeLevelScalar = 0.25f;
            // Slot 2 stores channel 1 at 0.25 while channel 0 is at 0.5; after channel 1 is moved
            // back to 0.5, the restore must bring 0.25 back.
            Assert.True(RunningProgram.Command(EnumCmd.SaveBalance2));
            V.Channels[1].VolumeLevelScalar = 0.5f;
            Assert.True(RunningProgram.Command(EnumCmd.RestoreBalance2));
            Assert.True(RunningProgram.Wait(() => Near(V.Channels[1].VolumeLevelScalar, 0.25f, 0.01f)), $"{V.Channels[1].VolumeLevelScalar}");
            // ResetBalanceMax must raise channel 1 back to 0.5, the level of channel 0. Both
            // changes are polled with a 0.01 tolerance rather than read at once.
            Assert.True(RunningProgram.Command(EnumCmd.ResetBalanceMax));
            Assert.True(RunningProgram.Wait(() => Near(V.Channels[1].VolumeLevelScalar, 0.5f, 0.01f)), $"{V.Channels[1].VolumeLevelScalar}");
        }

        [Fact]
        public void ManualFadeMuteRampsDownThenMutes()
        {
            Reset(0.8f);
            try {
                // With manual fade on, SwitchMute does not mute at once. The level first passes
                // through the band between 0.05 and 0.6, then the device mutes within the Wait
                // limit of 10, and the master level is set back to 0.8 under the mute.
                Assert.True(RunningProgram.Command(EnumCmd.FadeManOn));
                RunningProgram.Ui(() => fmBar.SwitchMute("test"));
                Assert.False(V.Mute);
                Assert.True(RunningProgram.Wait(() => V.MasterVolumeLevelScalar < 0.6f && V.MasterVolumeLevelScalar > 0.05f, 5));
                Assert.True(RunningProgram.Wait(() => V.Mute, 10));
                Assert.True(Near(V.MasterVolumeLevelScalar, 0.8f));     // the level is back, under mute
            }
            finally { RunningProgram.Command(EnumCmd.FadeManOff); V.Mute = false; }
        }

        [Fact]
        public void RecordingDeviceIsControlled()
        {
            Reset();
            try {
                // Capture device 0 becomes the controlled device, so the same volume command text
                // then sets that device's level to 0.3 instead of the speaker's.
                Assert.True(RunningProgram.Command(EnumCmd.AudioDevC0));
                Assert.Equal(Device(EDataFlow.Capture, 0).ID, fmBar.oDevice.ID);
                RunningProgram.Ui(() => fmBar.EntryCmdLineCmds("音量30", EnumRequest.CommandLine, "test"));
                Assert.True(Near(Device(EDataFlow.Capture, 0).AudioEndpointVolume.MasterVolumeLevelScalar, 0.3f));
            }
            finally { RunningProgram.Command(EnumCmd.AudioDevR0); }
        }

        [Fact]
        public void UnpluggedDeviceFallsBackToTheDefaultAndIsRefused()
        {
            Reset();
            MMDevice oHeadphones = Device(EDataFlow.Render, 1);
            try {
                Assert.True(RunningProgram.Command(EnumCmd.AudioDevR1));
                Assert.Equal(oHeadphones.ID, fmBar.oDevice.ID);
                // The controlled render device 1 is set to unplugged directly on its endpoint
                // object.
                oHeadphones.State = EDeviceState.DEVICE_STATE_UNPLUGGED;
                // The program must notice this on its own, fall back to render device 0 and log a
                // row ending in 音量デバイスが無効.
                Assert.True(RunningProgram.Wait(() => fmBar.oDevice.ID == Device(EDataFlow.Render, 0).ID));
                Assert.Contains(LogRows(), s => s.EndsWith("音量デバイスが無効"));
                // Selecting the unplugged device again still returns true but is refused; the
                // refusal is the last space-separated word of the status line.
                Assert.True(RunningProgram.Command(EnumCmd.AudioDevR1));
                Assert.Equal("指定の音量デバイスはアクティブではありません。", RunningProgram.Ui(() => fmBar.oFmBar.lbStatus.Text).Split(' ').Last());
            }
            finally { oHeadphones.State = EDeviceState.DEVICE_STATE_ACTIVE; RunningProgram.Command(EnumCmd.AudioDevR0); }
        }

        [Fact]
        public void OutsideChangeShowsOnTheBarAndIsLoggedAsExternal()
        {
            Reset(0.5f);
            // With the bar shown, an outside change to 0.4 must be logged as External with 40.0
            // and appear as 40 in the private lbLevelBar label or in lbLevel.
            RunningProgram.Command(EnumCmd.ShowSound);
            Assert.True(RunningProgram.Ui(() => fmBar.oFmBar.Visible));
            V.MasterVolumeLevelScalar = 0.4f;
            Assert.True(RunningProgram.Wait(() => LogRows().Contains("External\t音量 40.0")));
            Assert.Contains("40", RunningProgram.Ui(() =>
                RunningProgram.Field<System.Windows.Forms.Label>(fmBar.oFmBar, "lbLevelBar").Text + fmBar.oFmBar.lbLevel.Text));
        }
    }
}
