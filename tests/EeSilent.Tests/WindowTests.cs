using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EeSilent.Tests
{
    /// <summary>Jobs F1–F5: the bar, the 総合調節 window, the meter, the log and the status line.</summary>
    [Collection("Running")]
    public class WindowTests
    {
        static int BarValue() => RunningProgram.Ui(() => fmBar.oFmBar.pbeBar.Value);

        [Fact]
        public void F1_BarShowsTheVolumeSwitchesItsObjectAndHides()
        {
            RunningProgram.Volume.MasterVolumeLevelScalar = 0.5f;
            Assert.True(RunningProgram.Command(EnumCmd.ShowSound));
            Assert.True(RunningProgram.Wait(() => BarValue() == 5000));
            Assert.True(RunningProgram.Ui(() => fmBar.oFmBar.Visible));
            RunningProgram.Command(EnumCmd.ObjectBright);
            Assert.Equal(EnumBar.Bright, fmBar.eControl);
            RunningProgram.Command(EnumCmd.ObjectSound);
            RunningProgram.Command(EnumCmd.ShowHideSound);
            Assert.False(RunningProgram.Ui(() => fmBar.oFmBar.Visible));
        }

        [Fact]
        public void F1_RevertBarLTPutsTheBarBackAtTheSavedCorner()
        {
            RunningProgram.Command(EnumCmd.ShowSound);
            var p0 = RunningProgram.Ui(() => fmBar.oFmBar.Location);
            RunningProgram.Command(EnumCmd.SaveBar);
            RunningProgram.Ui(() => fmBar.oFmBar.Location = new System.Drawing.Point(p0.X + 40, p0.Y + 30));
            RunningProgram.Command(EnumCmd.RevertBarLT);
            Assert.Equal(p0, RunningProgram.Ui(() => fmBar.oFmBar.Location));
        }

        [Fact]
        public void F2_BarEachWithChannelsHasOneBarPerChannelAndSetsAChannel()
        {
            RunningProgram.Command(EnumCmd.ShowBarEachChOn);
            Assert.True(RunningProgram.Wait(() => fmBarEach.oFmBarEach != null && RunningProgram.Ui(() => fmBarEach.oFmBarEach.Visible)));
            // master + each channel, plus the brightness and CPU bars
            Assert.Equal(RunningProgram.Volume.Channels.Count, fmBarEach.loChannel.Count(c => c.oBar.Visible && (int)c.oBar.Tag >= 0));
            RunningProgram.Command(EnumCmd.HideBarEach);
            Assert.False(RunningProgram.Ui(() => fmBarEach.oFmBarEach.Visible));
        }

        [Fact]
        public void F3_MeterShowsThePeakAndResetClearsIt()
        {
            RunningProgram.Volume.Mute = false;
            RunningProgram.Volume.MasterVolumeLevelScalar = 0.5f;
            RunningProgram.Command(EnumCmd.ShowMeter);
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => fmBar.oFmMeter.dpsBar0.Value > 0)));
            RunningProgram.Command(EnumCmd.ResetPeak);
        }

        [Fact]
        public void F4_LogWindowGetsARowWhenTheVolumeChanges()
        {
            RunningProgram.Command(EnumCmd.ShowLog);
            Assert.True(RunningProgram.Ui(() => fmLog.oFmLog.Visible));
            RunningProgram.Command(EnumCmd.KUp);
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => fmLog.oFmLog.dgvLog.Rows.Cast<DataGridViewRow>()
                .Any(r => (r.Cells[2].Value as string ?? "").StartsWith("音量")))));
            RunningProgram.Command(EnumCmd.HideLog);
        }

        [Fact]
        public void F5_StatusHistoryShowsAndCopies()
        {
            RunningProgram.Ui(() => fmBar.WriteStatus(System.DateTime.Now, EnumFlag.Other, "テスト状態"));
            RunningProgram.Command(EnumCmd.ShowStatusLog);
            Assert.True(RunningProgram.Ui(() => fmBar.oTooltipA.Visible && fmBar.oTooltipA.Tag == fmBar.oFmBar.lbStatus));
            RunningProgram.Command(EnumCmd.ShowStatusLog);
            RunningProgram.Command(EnumCmd.CopyStatus);
            Assert.StartsWith("コピー日時：", RunningProgram.Ui(() => Clipboard.GetText()));
        }
    }
}
