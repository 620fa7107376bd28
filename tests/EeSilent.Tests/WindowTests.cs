/*
 * Drives the running program's windows as a user does and checks what they show. It covers the
 * volume bar with its saved place and size, dragging within the working area, the per-channel
 * window, the meter's peaks and scales, the log window with its menu and file, and the status
 * history and key lists. Private fields and protected On handlers are reached through
 * RunningProgram.Field and Call. Menu items go through Click, which posts the click so a dialog it
 * opens does not block the test. Changed settings are read first and put back at the end.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EeSilent.Tests
{
    /// <summary>The bar, the 総合調節 window, the meter, the log and the status line.</summary>
    [Collection("Running")]
    public class WindowTests
    {
        /// <summary>
        /// The bar's progress value; a level of 0.5 is expected to show as 5000.
        /// </summary>
        static int BarValue() => RunningProgram.Ui(() => fmBar.oFmBar.pbeBar.Value);

        [Fact]
        public void BarShowsTheVolumeSwitchesItsObjectAndHides()
        {
            // Set directly before the bar is shown; the bar value is polled because the change
            // reaches the bar asynchronously.
            RunningProgram.Volume.MasterVolumeLevelScalar = 0.5f;
            Assert.True(RunningProgram.Command(EnumCmd.ShowSound));
            Assert.True(RunningProgram.Wait(() => BarValue() == 5000));
            Assert.True(RunningProgram.Ui(() => fmBar.oFmBar.Visible));
            // ObjectBright points the bar at brightness; ObjectSound points it back before
            // ShowHideSound hides the bar shown above.
            RunningProgram.Command(EnumCmd.ObjectBright);
            Assert.Equal(EnumBar.Bright, fmBar.eControl);
            RunningProgram.Command(EnumCmd.ObjectSound);
            RunningProgram.Command(EnumCmd.ShowHideSound);
            Assert.False(RunningProgram.Ui(() => fmBar.oFmBar.Visible));
        }

        [Fact]
        public void RevertPutsTheBarBackAtTheSavedCornerAndSize()
        {
            RunningProgram.Command(EnumCmd.ShowSound);
            var p0 = RunningProgram.Ui(() => fmBar.oFmBar.Location);
            // SaveBar stores the current place and size. The bar is then moved by 40, 30, and
            // RevertBarLT must restore the left-top corner exactly.
            RunningProgram.Command(EnumCmd.SaveBar);
            RunningProgram.Ui(() => fmBar.oFmBar.Location = new System.Drawing.Point(p0.X + 40, p0.Y + 30));
            RunningProgram.Command(EnumCmd.RevertBarLT);
            Assert.Equal(p0, RunningProgram.Ui(() => fmBar.oFmBar.Location));
            // Read after the revert, when the size still equals the saved one; it is then widened
            // by 60 and reverted.
            var s0 = RunningProgram.Ui(() => fmBar.oFmBar.Size);
            RunningProgram.Ui(() => fmBar.oFmBar.Size = new System.Drawing.Size(s0.Width + 60, s0.Height));
            RunningProgram.Command(EnumCmd.RevertBarSize);
            Assert.Equal(s0, RunningProgram.Ui(() => fmBar.oFmBar.Size));
        }

        [Fact]
        public void DraggingTheBarMovesItButNotOutOfTheWorkingArea()
        {
            RunningProgram.Command(EnumCmd.ShowSound);
            var o = Params.oSetgs.oOther;
            bool bKeep = o.KeepInArea, bWob = o.KeepInAreaWob;
            // KeepInArea on with KeepInAreaWob off must stop the bar at the working area's edge;
            // both are restored in finally.
            o.KeepInArea = true; o.KeepInAreaWob = false;
            var lb = fmBar.oFmBar.lbLevel;
            // A drag is a left mouse down at 5, 5 on the level label followed by a move dx pixels
            // right, through the label's protected handlers.
            void Drag(int dx) => RunningProgram.Ui(() => {
                RunningProgram.Call(lb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                RunningProgram.Call(lb, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 5 + dx, 5, 0));
            });
            try {
                RunningProgram.Ui(() => fmBar.oFmBar.Location = new System.Drawing.Point(100, 100));
                // From left 100, a 30-pixel drag must give left 130.
                Drag(30);
                Assert.Equal(130, RunningProgram.Ui(() => fmBar.oFmBar.Left));
                // A drag far past the screen must stop with the bar's right edge on the working
                // area's right edge.
                Drag(100000);
                Assert.Equal(RunningProgram.Ui(() => Screen.FromControl(fmBar.oFmBar).WorkingArea.Right - fmBar.oFmBar.Width), RunningProgram.Ui(() => fmBar.oFmBar.Left));
            }
            finally { o.KeepInArea = bKeep; o.KeepInAreaWob = bWob; }
        }

        [Fact]
        public void TheRevertOfAnOutsideMoveDoesNotRevertItself()
        {
            RunningProgram.Command(EnumCmd.ShowSound);
            var f = fmBar.oFmBar;
            // The bar's private saved place, to which its LocationChanged handler moves the bar
            // back.
            var fi = typeof(fmBar).GetField("pFmBarLocation", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            var p0 = RunningProgram.Ui(() => f.Location);
            var pSaved = p0 + new System.Drawing.Size(30, 30);
            int n = 0;
            // A window manager places the bar a pixel off (Mono reads the old place): the revert's own move must not be reverted again.
            EventHandler eCount = (o, e) => { if (++n > 20) throw new InvalidOperationException("the revert reverts itself"); };
            // Bound to this form instance so the handler can be removed and subscribed again after
            // eCount.
            var eBar = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), f, "fmBar_LocationChanged");
            RunningProgram.Ui(() => {
                fi.SetValue(null, pSaved);     // the bar was moved from outside, away from where it was saved
                f.LocationChanged -= eBar; f.LocationChanged += eCount; f.LocationChanged += eBar;     // counted before the bar's handler
                // One LocationChanged runs the revert to pSaved; the move it makes raises the
                // event again, and that chain must stop.
                try { RunningProgram.Call(f, "OnLocationChanged", EventArgs.Empty); }
                finally { f.LocationChanged -= eCount; }
            });
            Assert.Equal(pSaved, RunningProgram.Ui(() => f.Location));
            // Puts the bar and its saved place back at p0, with bIgnore true during the move so
            // the restore is not handled as another outside move.
            RunningProgram.Ui(() => { fmBar.bIgnore = true; f.Location = p0; fi.SetValue(null, p0); fmBar.bIgnore = false; });
        }

        [Fact]
        public void BarEachWithChannelsHasOneBarPerChannelAndSetsAChannel()
        {
            RunningProgram.Command(EnumCmd.ShowBarEachChOn);
            // The window may not exist yet, so both its creation and its visibility are polled.
            Assert.True(RunningProgram.Wait(() => fmBarEach.oFmBarEach != null && RunningProgram.Ui(() => fmBarEach.oFmBarEach.Visible)));
            // master + each channel, plus the brightness and CPU bars
            Assert.Equal(RunningProgram.Volume.Channels.Count, fmBarEach.loChannel.Count(c => c.oBar.Visible && (int)c.oBar.Tag >= 0));
            // a click near the right end of channel 1's bar raises that channel alone
            var V = RunningProgram.Volume;
            // Both channels start at 0.5, so a raise of channel 1 alone can be told apart.
            V.Channels[0].VolumeLevelScalar = V.Channels[1].VolumeLevelScalar = 0.5f;
            // Channel bars carry their channel index as Tag; the count above holds only if the
            // master and the other bars carry a negative Tag.
            var oBar = fmBarEach.loChannel.First(c => (int)c.oBar.Tag == 1).oBar;
            // A mouse up two pixels from the right end raises channel 1, while channel 0 must keep
            // exactly 0.5.
            RunningProgram.Ui(() => RunningProgram.Call(oBar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, oBar.Width - 2, oBar.Height / 2, 0)));
            Assert.True(RunningProgram.Wait(() => V.Channels[1].VolumeLevelScalar > 0.5f));
            Assert.Equal(0.5f, V.Channels[0].VolumeLevelScalar);
            RunningProgram.Command(EnumCmd.HideBarEach);
            Assert.False(RunningProgram.Ui(() => fmBarEach.oFmBarEach.Visible));
        }

        /// <summary>
        /// The held value of meter bar 0 or 1.
        /// </summary>
        static int Peak(int iBar) => RunningProgram.Ui(() => (iBar == 0 ? fmBar.oFmMeter.dpsBar0 : fmBar.oFmMeter.dpsBar1).Value);

        [Fact]
        public void PeakHoldKeepsTheHighestPeakUntilTheMenuResetsIt()
        {
            // The automatic mono setting is remembered because Stereo below turns it off; it is
            // restored at the end.
            bool bMonoAuto = Params.oSetgs.oVolMeter.MonoStereo;
            RunningProgram.Volume.Mute = false;
            RunningProgram.Volume.MasterVolumeLevelScalar = 0.8f;
            RunningProgram.Command(EnumCmd.ShowMeter);
            RunningProgram.Command(EnumCmd.Stereo);     // no automatic mono switch, which resets the peaks
            RunningProgram.Command(EnumCmd.PeakHoldOn);
            RunningProgram.Command(EnumCmd.ResetPeak);
            Thread.Sleep(500);  // the reset is taken at the next tick of the meter
            int iHeld = Peak(0);
            // Right after the reset, the held peak must be non-zero and equal to the bar's live
            // MasterValue at 0.8.
            Assert.True(iHeld > 0 && iHeld == RunningProgram.Ui(() => fmBar.oFmMeter.dpsBar0.MasterValue));
            // At 0.3 the live value must drop below iHeld while both held peaks stay at iHeld.
            RunningProgram.Volume.MasterVolumeLevelScalar = 0.3f;
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => fmBar.oFmMeter.dpsBar0.MasterValue) < iHeld));
            Thread.Sleep(500);
            Assert.Equal((iHeld, iHeld), (Peak(0), Peak(1)));
            // ピークをリセットする in the menu of a meter bar
            var m = fmBar.oFmBar.ctMenuStripFm;
            var oBar = fmBar.oFmMeter.dpsBar0;
            // The message goes to bar 0's handle and opens ctMenuStripFm for that bar; Click then
            // picks the reset item.
            RunningProgram.Send(oBar, 0x007B /* WM_CONTEXTMENU, a right click */, oBar.Handle, (IntPtr)(-1));
            Click(m, m.Items.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith("ピークをリセットする")));
            Assert.True(RunningProgram.Wait(() => Peak(0) < iHeld && Peak(1) < iHeld));
            RunningProgram.Command(EnumCmd.PeakHoldOff);
            if (bMonoAuto) RunningProgram.Command(EnumCmd.MonauralAutoOn);
        }

        [Fact]
        public void MonauralShowsOneBarAndStereoTwoAndTheScaleSwitchesTheUnit()
        {
            bool bMonoAuto = Params.oSetgs.oVolMeter.MonoStereo;
            RunningProgram.Command(EnumCmd.ShowMeter);
            // Monaural must hide bar 1, and Stereo must show it again.
            RunningProgram.Command(EnumCmd.Monaural);
            Assert.False(RunningProgram.Ui(() => fmBar.oFmMeter.dpsBar1.Visible));
            RunningProgram.Command(EnumCmd.Stereo);
            Assert.True(RunningProgram.Ui(() => fmBar.oFmMeter.dpsBar1.Visible));
            if (bMonoAuto) RunningProgram.Command(EnumCmd.MonauralAutoOn);
            // the peak number follows the scale: "… dB" in decibels, a bare number in linear
            var lb = fmMeter.oLbPeak[0];
            RunningProgram.Command(EnumCmd.MeterLinear);
            // The label text is re-read on every poll, because it may change only after the
            // command returns.
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => lb.Text) != "" && !RunningProgram.Ui(() => lb.Text).Contains("dB")));
            RunningProgram.Command(EnumCmd.MeterDecibel);
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => lb.Text).Contains("dB")));
        }

        [Fact]
        public void LogWindowGetsARowWhenTheVolumeChanges()
        {
            RunningProgram.Command(EnumCmd.ShowLog);
            Assert.True(RunningProgram.Ui(() => fmLog.oFmLog.Visible));
            // One key step up must add a row whose column 2 contains 音量.
            RunningProgram.Command(EnumCmd.KUp);
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => fmLog.oFmLog.dgvLog.Rows.Cast<DataGridViewRow>()
                .Any(r => (r.Cells[2].Value as string ?? "").Contains("音量")))));
            RunningProgram.Command(EnumCmd.HideLog);
            // the toggle shows and hides the log and keeps 非アクティブで閉じる on
            bool bBefore = Params.oSetgs.oVolView.CloseInactive;
            // CloseInactive is set on; two toggles show and then hide the log, and the setting
            // must still be on afterwards.
            Params.oSetgs.oVolView.CloseInactive = true;
            RunningProgram.Command(EnumCmd.ShowHideLog);
            Assert.True(RunningProgram.Ui(() => fmLog.oFmLog.Visible));
            RunningProgram.Command(EnumCmd.ShowHideLog);
            Assert.False(RunningProgram.Ui(() => fmLog.oFmLog.Visible));
            Assert.True(Params.oSetgs.oVolView.CloseInactive);
            Params.oSetgs.oVolView.CloseInactive = bBefore;
        }

        /// <summary>Opens the log window's menu as a right click does and clicks the item.</summary>
        static void LogMenu(string sItem)
        {
            // The log window's private menu. OnOpening is raised with a fresh CancelEventArgs, so
            // its Opening handlers run as they do for a right click.
            var m = RunningProgram.Field<ContextMenuStrip>(fmLog.oFmLog, "ctMenu");
            RunningProgram.Ui(() => RunningProgram.Call(m, "OnOpening", new System.ComponentModel.CancelEventArgs()));
            Click(m, m.Items.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith(sItem)));
        }

        /// <summary>Closes the open menu and clicks its item, as the user does (the item's dialog may stay open after this).</summary>
        internal static void Click(ContextMenuStrip m, ToolStripItem it) => RunningProgram.Ui(() => fmBar.oFmBar.BeginInvoke(new Action(() => {
            // The menu is closed first, as a real click does. BeginInvoke posts both steps to the
            // bar's message loop and returns at once, so a modal dialog opened by the item does
            // not hold up the Ui call.
            m.Close();
            RunningProgram.Call(m, "OnItemClicked", new ToolStripItemClickedEventArgs(it));
        })));

        /// <summary>
        /// Log grid rows whose column 2 contains 音量; an empty cell counts as no match.
        /// </summary>
        static DataGridViewRow[] VolumeRows() => RunningProgram.Ui(() => fmLog.oFmLog.dgvLog.Rows.Cast<DataGridViewRow>()
            .Where(o => (o.Cells[2].Value as string ?? "").Contains("音量")).ToArray());

        /// <summary>Changes the volume with the log window open and selects the row that it logs; returns its text.</summary>
        static string SelectNewVolumeRow()
        {
            RunningProgram.Command(EnumCmd.ShowLog);
            // The count before the key step lets the wait tell the new row from older ones.
            int n = VolumeRows().Length;
            RunningProgram.Command(EnumCmd.KUp);
            Assert.True(RunningProgram.Wait(() => VolumeRows().Length > n));
            return RunningProgram.Ui(() => {
                // Only the newest volume row is selected. The returned text is columns 2 and 3
                // joined by a tab.
                fmLog.oFmLog.dgvLog.ClearSelection();
                var r = VolumeRows().Last();
                r.Selected = true;
                return (string)r.Cells[2].Value + "\t" + r.Cells[3].Value;
            });
        }

        [Fact]
        public void LogMenuSavesTheSelectedRowToTheChosenFile()
        {
            string sRow = SelectNewVolumeRow();
            string sFile = System.IO.Path.Combine(RunningProgram.sConfig, "saved.log");
            LogMenu("選択行をファイルに保存");
            // The save dialog is found by its title; it is still open because Click only posted
            // the menu click.
            var f = RunningProgram.OpenForm(o => o.Text == "保存先を指定してください。");
            // The user types the file's path and clicks Open.
            RunningProgram.Ui(() => {
                // In the dialog, the last combo box whose text ends in .log is taken as the file
                // name box; the full path is typed there and Open is clicked.
                PreferenceTests.AllControls(f).OfType<ComboBox>().Last(c => c.Text.EndsWith(".log")).Text = sFile;
                PreferenceTests.AllControls(f).OfType<Button>().First(o => o.Text == "Open").PerformClick();
            });
            // File.WriteAllLines makes the file before it writes the lines
            Assert.True(RunningProgram.Wait(() => System.IO.File.Exists(sFile) && System.IO.File.ReadAllText(sFile) != ""));
            // Only the selected row is saved: exactly one non-empty line, containing that row's
            // text.
            Assert.Contains(sRow, System.IO.File.ReadAllLines(sFile).Single(s => s != ""));
        }

        [Fact]
        public void LogMenuCopiesTheSelectedRowAndDeletesAllRows()
        {
            string sRow = SelectNewVolumeRow();
            LogMenu("選択行をコピー");
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => Clipboard.GetText()).Contains(sRow)));
            // with the rows of the other origins hidden, the selected row alone is deleted
            var dcFlag = RunningProgram.Field<System.Collections.Generic.Dictionary<CheckBox, EnumFlag>>(typeof(fmLog), "dcFlag");
            // Counts all log rows before the delete; the projection does not matter for the count.
            int n = RunningProgram.LogRows(o => "").Length;
            RunningProgram.Ui(() => {
                var r = VolumeRows().Last();
                // The origin of the newest volume row comes from column 1 of its bound data row,
                // and only that origin's box stays checked.
                var eFlag = (EnumFlag)((System.Data.DataRowView)r.DataBoundItem).Row[1];
                foreach (var o in dcFlag) o.Key.Checked = o.Value == eFlag;
                fmLog.oFmLog.dgvLog.ClearSelection();
                VolumeRows().Last().Selected = true;
            });
            LogMenu("選択行を削除");
            // Exactly one row must be removed, and the selected row's text must be gone from the
            // log.
            Assert.True(RunningProgram.Wait(() => RunningProgram.LogRows(o => "").Length == n - 1));
            Assert.DoesNotContain(sRow, RunningProgram.LogRows(o => o[2] + "\t" + o[3]));
            // With all filters back on, 全行削除 must empty the grid.
            RunningProgram.Ui(() => { foreach (var o in dcFlag) o.Key.Checked = true; });
            LogMenu("全行削除");
            Assert.True(RunningProgram.Wait(() => RunningProgram.Ui(() => fmLog.oFmLog.dgvLog.Rows.Count) == 0));
        }

        [Fact]
        public void LogFileGetsEachRowAsATabSeparatedLine()
        {
            System.IO.Directory.CreateDirectory(EeSilent.sAppData);     // made by the first ini write
            var cx = RunningProgram.Field<CheckBox>(fmLog.oFmLog, "cxToFile");
            // Checking cxToFile starts writing rows to the log file, so the row made next is
            // written.
            RunningProgram.Ui(() => cx.Checked = true);
            string sRow = SelectNewVolumeRow();
            RunningProgram.Ui(() => cx.Checked = false);                // closes the file
            // The file is sMyName plus .log in sAppData. The row text must have a tab on each
            // side, since it sits among other tab-separated fields.
            Assert.Contains("\t" + sRow + "\t", System.IO.File.ReadAllText(System.IO.Path.Combine(EeSilent.sAppData, EeSilent.sMyName + ".log")));
        }

        [Fact]
        public void StatusHistoryShowsAndCopiesAndTheKeyListsShow()
        {
            // A status entry with origin Other, so the history is not empty.
            RunningProgram.Ui(() => fmBar.WriteStatus(System.DateTime.Now, EnumFlag.Other, "テスト状態"));
            RunningProgram.Command(EnumCmd.ShowStatusLog);
            // The history is shown in oTooltipA with the status label itself as Tag, compared by
            // reference.
            Assert.True(RunningProgram.Ui(() => fmBar.oTooltipA.Visible && fmBar.oTooltipA.Tag == fmBar.oFmBar.lbStatus));
            RunningProgram.Command(EnumCmd.ShowStatusLog);
            // CopyStatus must put text on the clipboard that starts with コピー日時：.
            RunningProgram.Command(EnumCmd.CopyStatus);
            Assert.StartsWith("コピー日時：", RunningProgram.Ui(() => Clipboard.GetText()));
            // the key lists: the hot keys, then the command keys
            RunningProgram.Command(EnumCmd.ListHotKey);
            // The key lists use the same tooltip and are told apart by a title string in Tag; the
            // cast makes == compare string contents, not references.
            Assert.True(RunningProgram.Ui(() => fmBar.oTooltipA.Visible && (string)fmBar.oTooltipA.Tag == fmBar.csTitleListHotKey));
            RunningProgram.Command(EnumCmd.ListCmdKey);
            Assert.True(RunningProgram.Ui(() => fmBar.oTooltipA.Visible && (string)fmBar.oTooltipA.Tag == fmBar.csTitleListCmdKey));
            Assert.Contains("M", fmCmdHotKey.sCmdKeyList);
            // Hidden so that later tests start without the tooltip.
            RunningProgram.Ui(() => fmBar.oTooltipA.Hide());
        }
    }
}
