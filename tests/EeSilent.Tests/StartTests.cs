/*
 * Checks the program as started and as run with commands. The shared running instance must show
 * the per-object window and the meter, and must have one command name per EnumCmd member. A
 * separate run in a new temporary directory must apply the commands and write the ini.
 */
using System;
using System.IO;
using Xunit;

namespace EeSilent.Tests
{
    [Collection("Running")]
    public class StartTests
    {
        [Fact]
        public void MainBuildsTheBarAndTheMeterAndRuns()
        {
            // The default start state (Revert, ExitShow = Each) is the 総合調節 window without the bar.
            Assert.True(Params.VolSetgs.StartState.Bar == EnumBarState.Hide && Params.VolSetgs.StartState.BarEach && fmBarEach.oFmBarEach != null);
            Assert.True(RunningProgram.Wait(() => fmBar.oFmMeter != null && fmBar.oFmMeter.Visible));
            Assert.NotNull(fmReciever.oFmReciever);
            Assert.Equal(Params.saCommand.Length, Enum.GetNames(typeof(EnumCmd)).Length);
        }
    }

    public class CommandLineTests
    {
        [Fact]
        public void CmdSetsTheVolumeAndExitWritesTheIni()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "eesilent-cmd-" + Guid.NewGuid().ToString("N"));
            Assert.True(0 == Exe.Run(sDir, out string sErr, "-cmd:音量30,終了"), sErr);
            // A 30 percent volume is written to the ini as the scalar 0.3000.
            Assert.Contains(",CommandLine,False,0.3000,", Exe.Ini(sDir));
        }
    }
}
