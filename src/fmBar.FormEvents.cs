/*
 * Event handlers and window-message processing for the main slider form: applying a scheduled
 * action, drag-moving and resizing the bar, opening the matching preference row from a balloon
 * click, and the startup sequence spread over Load and Shown. Power-setting broadcasts are decoded
 * in WndProc, cached in the shared oPowerSetting, and passed on to PowerStgsChanged on the UI
 * thread, which refreshes whichever bars, icons and tooltips show the changed value. A shared
 * bIgnore flag ties these handlers together: Load sets it and Shown clears it, and code that moves
 * the form sets it briefly so fmBar_LocationChanged leaves the move alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProgressODoom;

namespace EeSilent
{
    // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
    // ★★　メインフォーム　処理_スライダー
    // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★

    internal partial class fmBar : Form
    {
        // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
        // ★★　自動動作　実行
        private static bool bExecuteAct(Params.TimeAct oAct, bool bMaster, EnumRequest eRequest,
            out string sInfo)
        {
            // Each target starts as null, meaning "leave unchanged". A value stays set only when
            // the action asks for a change and that change differs from the current state. Nothing
            // is written to the system until all targets have been worked out.
            decimal? deAfterLevel = null;
            decimal? deAfterBright = null;
            decimal? deAfterCpuMin = null;
            decimal? deAfterCpuMax = null;
            bool? bAfterMute = null;
            bool? bAfterCooling = null;
            string sScheme = null;

            // The same channel value is used for reading the current level and for the
            // SetVolumeMute request, so the read and the write refer to the same channel.
            int iChannel = bMaster ? -1 : -3;
            List<string> list = new List<string>();

            decimal dePrevLevel = (decimal)fCurrentLevel(iChannel, false, true, true);

            // deInterpretActLevel gives the new level from the current one and the action's
            // setting, or null. A result within cdVolSameRange of the current level is dropped, so
            // no volume call is made and nothing is listed.
            deAfterLevel = deInterpretActLevel(dePrevLevel, oAct.ActLevel, oAct.Level, oAct.LevelInc, false);
            if (deAfterLevel != null && Math.Abs((double)(deAfterLevel - dePrevLevel)) < cdVolSameRange)
                deAfterLevel = null;

            if (oAct.ActMute == EnumActMute.Mute)
                bAfterMute = true;
            else if (oAct.ActMute == EnumActMute.Unmute)
                bAfterMute = false;
            // A mute request that matches the current mute state is dropped, so no call is made
            // and nothing is listed.
            if (bAfterMute != null && bAfterMute == bMuteNow)
                bAfterMute = null;

            // LimitLevel is a percentage compared as a scalar; for example LimitLevel 80 gives
            // 0.8f, and the limit is applied only if the stored scalar differs.
            bool bAfterVolLimit = oAct.ActLimit && oOther.VolLimitScalar != (float)(oAct.LimitLevel * 0.01m);
            // A scheme name equal to the active one becomes null, so ActPower gets no scheme
            // change and the name is not listed.
            if (oAct.PowerScheme != null && oAct.PowerScheme == oPowerSetting.sScheme)
                sScheme = null;
            else
                sScheme = oAct.PowerScheme;

            // Brightness and the CPU minimum and maximum are compared exactly against the cached
            // power values, with no tolerance band as volume has.
            decimal dePrevBright = oPowerSetting.iBright;
            deAfterBright = deInterpretActLevel(dePrevBright, oAct.ActBright, oAct.Bright, oAct.BrightInc, false);
            if (deAfterBright != null && deAfterBright == dePrevBright)
                deAfterBright = null;

            decimal dePrevCpuMin = oPowerSetting.iCpuMin;
            deAfterCpuMin = deInterpretActLevel(dePrevCpuMin, oAct.ActCpuMin, oAct.CpuMin, oAct.CpuMinInc, false);
            if (deAfterCpuMin != null && deAfterCpuMin == dePrevCpuMin)
                deAfterCpuMin = null;

            decimal dePrevCpuMax = oPowerSetting.iCpuMax;
            deAfterCpuMax = deInterpretActLevel(dePrevCpuMax, oAct.ActCpuMax, oAct.CpuMax, oAct.CpuMaxInc, false);
            if (deAfterCpuMax != null && deAfterCpuMax == dePrevCpuMax)
                deAfterCpuMax = null;

            switch (oAct.ActCoolingPolicy)
            {
                case EnumActCoolingPolicy.Passive:
                    bAfterCooling = false;
                    break;
                case EnumActCoolingPolicy.Active:
                    bAfterCooling = true;
                    break;
            }
            // oPowerSetting.iCooling is read as active when non-zero, which matches the inversion
            // applied in PowerBroadcast.
            if (bAfterCooling != null && bAfterCooling == (oPowerSetting.iCooling != 0))
                bAfterCooling = null;

            if (bAfterVolLimit)
            {
                double dAfterVolLimit = (double)oAct.LimitLevel;
                // The listed text always shows the percentage; the value written to the preference
                // control is converted to decibels only when the bar is in dB mode.
                list.Add("音量制限 " + dAfterVolLimit.ToString());
                if (bBar_dB)
                {
                    dAfterVolLimit = Math.Round(fToDecibel((float)(dAfterVolLimit * cdVolSameRange)), 1);
                }
                // fmPreference.bIgnore is cleared just for this assignment and then put back, so
                // the flag does not suppress the value change and its outer state is kept.
                bool bIg = fmPreference.bIgnore;
                fmPreference.bIgnore = false;
                oFmPref.nudVolLimit.Value = (decimal)dAfterVolLimit;
                fmPreference.bIgnore = bIg;
            }

            SetVolumeMute oSetVM = new SetVolumeMute() { Channel = iChannel, Decibel = false, Request = eRequest };
            bool bFaded = false;
            // The fade path is taken only when level and mute both change, fading is enabled for
            // automatic actions, and the MuteAuto mask covers this direction (On for mute, Off for
            // unmute). A single bSetMute call then carries the target level as AfterLevel.
            if (deAfterLevel != null && bAfterMute != null && Params.VolSetgs.Fade.AtAuto)
            {
                if ((Params.VolSetgs.Fade.MuteAuto & (bAfterMute.Value ? EnumMB.On :
                    EnumMB.Off)) != EMuteFade.None)
                {
                    oSetVM.Mute = bAfterMute.Value;
                    oSetVM.AfterLevel = (float)(deAfterLevel * 0.01m);
                    bSetMute(oSetVM);
                    list.Add(oSetVM.Mute ? csMute : "ミュート解除");
                    list.Add("音量 " + deAfterLevel.Value.ToString("0.0"));
                    bFaded = true;
                }
            }
            // Without fading, the level is set first and the mute state second, each as its own
            // request built on the same SetVolumeMute object.
            if (!bFaded)
            {
                if (deAfterLevel != null)
                {
                    oSetVM.Level = (float)(deAfterLevel * 0.01m);
                    bSetVolume(oSetVM);
                    list.Add("音量 " + deAfterLevel.Value.ToString("0.0"));
                }
                if (bAfterMute != null)
                {
                    oSetVM.Mute = bAfterMute.Value;
                    bSetMute(oSetVM);
                    list.Add(oSetVM.Mute ? csMute : "ミュート解除");
                }
            }

            // Power items are applied after the sound changes. Sound changes are therefore already
            // in effect even when ActPower returns text in sPwr.
            ActPower(sScheme, deAfterBright, deAfterCpuMin, deAfterCpuMax, bAfterCooling, out string sPwr);
            if (sScheme != null)
                list.Add(sScheme);
            if (deAfterBright != null)
                list.Add("明るさ " + deAfterBright.ToString());
            if (deAfterCpuMin != null)
                list.Add("速さ最小 " + deAfterCpuMin.ToString());
            if (deAfterCpuMax != null)
                list.Add("速さ最大 " + deAfterCpuMax.ToString());
            if (bAfterCooling != null)
                list.Add(bAfterCooling.Value ? "アクティブ" : "パッシブ");

            // Non-empty sPwr is reported as sInfo and the method returns false. Otherwise sInfo
            // lists what changed, for example "実行: 音量 30.0, 明るさ 70", or "No Action" if nothing
            // changed.
            bool bAct = sPwr != "";
            sInfo = bAct ? sPwr : list.Count == 0 ? "No Action" : "実行: " + string.Join(", ", list.ToArray());
            return !bAct;
        }

        // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
        // ★★　ドラッグによる移動
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging works only when it is enabled in the settings and the left button is
            // pressed. The press point is kept in client coordinates as the anchor for
            // Control_MouseMove.
            if (!oOther.MoveDrag)
                return;

            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;

            oMousePoint = e.Location;
            bDragMove = false;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (!oOther.MoveDrag || (e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;

            // No new anchor is stored while moving. Moving the form by the delta puts the cursor
            // back at the same client point, so each delta is the step since the last move.
            int iMoveX = e.X - oMousePoint.X;
            int iMoveY = e.Y - oMousePoint.Y;

            if (!bDragMove)
            {
                // Movement starts only once the pointer is at least cdDragMoveMin away from the
                // press point; for example an offset of (3, 4) is distance 5. After that, every
                // move in this press follows the pointer.
                bDragMove = Math.Sqrt((double)iMoveX * iMoveX + (double)iMoveY * iMoveY) >= cdDragMoveMin;
                if (!bDragMove)
                    return;
            }

            Point pLocation = new Point(Left + iMoveX, Top + iMoveY);
            // When keeping in area is on, the new location is clamped. The whole screen is used
            // while the bar is topmost, otherwise the working area.
            if (oOther.KeepInArea && !oOther.KeepInAreaWob)
            {
                Screen oScr = Screen.FromControl(this);
                Rectangle rcArea =
                    Library.Util.BoundsToExtend(this, oVolView.TopMost ? oScr.Bounds : oScr.WorkingArea);

                Library.Util.bAdjustLocation(pLocation, Size, rcArea, out pLocation);
            }
            // bIgnore is set during the assignment so fmBar_LocationChanged returns at once and
            // does not revert this move to the saved location.
            bool bIg = bIgnore;
            bIgnore = true;
            Location = pLocation;
            bIgnore = bIg;

            SaveBarLocation("Control_MouseMove()");
            if (oFmPref.btSizeAndLocation.Visible)
                fmPreference.WriteBtSizeAndLocation();

            // If the bar is showing only briefly or as an acknowledgement, that timer is stopped
            // and the bar is switched to normal display so it does not hide during the drag.
            // fmBar_ResizeBegin does the same.
            if (eShowShort != EnumShowShort.No || (fmMeter.bAckShow && bAckVolBar))
            {
                fmMeter.StopStartTmAck(true, false);
                eShowShort = EnumShowShort.No;
                ShowHideBar(true, false);
            }
            oVolView.eCancel = EnumClose.None;
        }

        // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
        // ★★　通知アイコンバルーンをクリック
        private void NotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // A balloon whose text contains csLogAddRecording is the one raised in fmBar_Shown,
            // and clicking it opens the log. Other balloons are matched by title markers, checked
            // in order.
            NotifyIcon ni = (NotifyIcon)sender;
            if (ni.BalloonTipText.IndexOf(csLogAddRecording) >= 0)
            {
                ShowHideLog(true);
            }
            else
            {
                bool bSchEd = ni.BalloonTipTitle.IndexOf("自動予定") >= 0;
                bool bSchDo = false;
                bool bSchStart = false;
                if (!bSchEd)
                {
                    bSchDo = ni.BalloonTipTitle.IndexOf("自動実行") >= 0;
                    if (!bSchDo)
                        bSchStart = ni.BalloonTipTitle.IndexOf("自動開始") >= 0;
                }

                if (bSchEd || bSchDo || bSchStart)
                {
                    // For schedule balloons the Auto preference page is opened first, then the
                    // grid row for the related time is selected.
                    oFmPref.ShowPreference(EPref.Auto);
                    int iFirstIndex = oVolTime.SceneIndex;
                    if (iFirstIndex < 0)
                        return;

                    TimeSpan ts;
                    if (bSchEd || bSchDo)
                    {
                        // The time is the text before the first space; for example "07:30:00 …"
                        // parses to 7:30.
                        string sTime = ni.BalloonTipText;
                        if (!TimeSpan.TryParse(sTime.Substring(0, sTime.IndexOf(' ')), out ts))
                            return;
                    }
                    else
                        FetchAtNext(out ts, out Params.TimeAct oAct, DateTime.Now.TimeOfDay);

                    // The time's position among the scene's TimeList keys is used directly as the
                    // grid row index.
                    int iRow = oVolTime.ListScene[iFirstIndex].TimeList.IndexOfKey(ts);
                    if (iRow < 0)
                        return;

                    DataGridViewRow dgv = oFmPref.dgvTime.Rows[iRow];
                    dgv.Selected = true;
                    if (!dgv.Displayed)
                    {
                        // A hidden row is scrolled so three rows show above it; for example row 10
                        // makes row 7 first, and row 1 gives 0.
                        int iDisp = iRow - 3;
                        oFmPref.dgvTime.FirstDisplayedScrollingRowIndex = iDisp < 0 ? 0 : iDisp;
                    }
                    oFmPref.tpAuto.AutoScrollPosition = new Point(0, 1000);         // maximum
                    oFmPref.dgvTime.Select();
                }
            }
        }

        // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
        // ★★　マスタースライダーウィンドウ開く
        private void fmBar_Load(object sender, EventArgs e)
        {
            // Pending messages are processed before setup begins.
            Application.DoEvents();

            // A zero saved width means no bar bounds were stored, so the default size is used
            // below instead of the saved location.
            bool bSizeEmpty = oVolView.Bounds.Width == 0;

            CaptureComboBoxMark();
            UnregistRegistHotKey(false);
            GlossBar();

            if (oSetgs.oVolPreference.Restore != ESEnum.eRestore.No &&
                oSetgs.oVolPreference.Visible)
            {
                oFmPref.ShowPreference(EPref.Current);
            }

            // eControl is assigned only for the four bar states. For EnumBarState.No it keeps its
            // current value.
            EnumBarState eBar = Params.VolSetgs.StartState.Bar;
            switch (eBar)
            {
                case EnumBarState.Sound:
                    eControl = EnumBar.Sound;
                    break;
                case EnumBarState.Bright:
                    eControl = EnumBar.Bright;
                    break;
                case EnumBarState.CpuMin:
                    eControl = EnumBar.CpuMin;
                    break;
                case EnumBarState.CpuMax:
                    eControl = EnumBar.CpuMax;
                    break;
            }

            oFmBar.UpdateButton();

            if (bSizeEmpty)
            {
                SetDefaultSize();
            }
            else
            {
                StartPosition = FormStartPosition.Manual;
                Location = Library.Util.oLocFormFromClient(oFmBar, oVolView.Bounds.Location);
                ApplySettings(oVolBar.Height);
            }

            // The sound bar's level controls are tagged as Master; the power bars use their own
            // value.
            EnumBar eInitBarVol = eControl == EnumBar.Sound ? EnumBar.Master : eControl;
            pbeBar.Tag = eInitBarVol;
            lbLevelBar.Tag = eInitBarVol;
            eControlBar = eControl;

            if (eBar == EnumBarState.Sound)
            {
                // 音量の場合の必要な処理
                UpdateViewSound();
            }
            else
            {
                // 電源バーの場合の必要な処理
                UpdateViewPowerStgs();
            }

            // When no bar is shown at start, the command for the last used control is run, with
            // the calling method's name as its source.
            if (eBar == EnumBarState.No)
            {
                EnumCmd eCand = EnumCmd.ObjectSound;
                switch (oVolView.LastControl)
                {
                    case EnumBar.Bright:
                        eCand = EnumCmd.ObjectBright;
                        break;
                    case EnumBar.CpuMin:
                        eCand = EnumCmd.ObjectCpuMin;
                        break;
                    case EnumBar.CpuMax:
                        eCand = EnumCmd.ObjectCpuMax;
                        break;
                    default:
                        break;
                }
                bExecuteCommand(eCand, Library.Util.sMethodName(false, false, "()", ""), false, EnumRequest.Direct);
            }

            // メータースライダーの起動
            if (Params.VolSetgs.StartState.Meter)
            {
                fmMeter.ShowHideMeter(true);
                if (eBar != EnumBarState.No)
                    Activate();
            }
            else
            {
                // When the meter is not shown at start, its saved location and size are reverted
                // using its stored close state.
                fmMeter.RevertLocAndSize(oVolMeter.eClose, true);
            }
            fmMeter.NoSound();

            // 情報スライダーの起動
            if (Params.VolSetgs.StartState.BarEach)
            {
                fmBarEach.ShowHideBarEach(true);
            }

            // A non-positive close width means no closing bounds are stored yet, so the current
            // ones are saved.
            if (oVolView.oClose.Width <= 0)
            {
                fmPreference.BarSaveLocAndSize();
            }

            // フォントサイズ変更対応に必要な準備
            if (oOther.SizeRatio[0] <= 0)
            {
                SaveSizeRatio(EnumTarget.Bar);
            }

            // bIgnore stays true from here until the end of fmBar_Shown, so location and size
            // events raised during startup are not handled.
            bIgnore = true;
            UpdateViewStateChanged(true, true);
            if (eBar == EnumBarState.No)
            {
                // fmBar の表示アニメをなくす
                Opacity = 0;
            }

            // Tray icons, screen-saver detection and topmost state are set up before the
            // power-scheme timer and the other timers start.
            niSound.Visible = oOther.SoundIcon != EnumSoundIcon.No;
            niCpuMax.Visible = oOther.CpuMaxIcon;
            SetDetectSaver();
            TopMost = oVolView.TopMost;
            SetTopMostTimer();
            SetIconCpuMax(false);

            if (oVolBar.ExtSchemeChg.HasFlag(EExtSchemeChg.Restore))
                RestorePowerScheme();

            tmPowerScheme.Start();

            RestartTimer();
        }
        // Mono は fmBar_Shown の中でバーが表示されると Shown をもう一度起こすので、Windows と同じく一度だけ処理する
        bool bShownDone;
        private void fmBar_Shown(object sender, EventArgs e)
        {
            // fmBar_Shown sets bShownDone on its first run, so later Shown events return at once.
            if (bShownDone) return;
            bShownDone = true;
            // The window handle is registered with EeSilent.SetUSERDATA under the fmBar entry.
            EeSilent.SetUSERDATA(Handle, EUserData.fmBar);

            // The zero opacity set in fmBar_Load is undone only after hiding, so the form never
            // shows.
            if (Params.VolSetgs.StartState.Bar == EnumBarState.No)
            {
                Hide();
                Opacity = 1;
                RevertLocAndSize(oVolView.eClose, true);
            }

            if (oOther.AdjustPos)
            {
                Library.Util.bAdjustLocation(this);
            }
            // The bar's location is saved at startup even when it was not moved.
            SaveBarLocation("fmBar_Shown()");        // 画面をまたがった状態で終了した場合

            Params.VolSetgs.VolLog oLog = oSetgs.oVolLog;
            // When logging starts in append mode to a file, a balloon reports the log file's
            // current size, formatted by Library.Util.sLucidSize with 1024 per step. The text
            // includes csLogAddRecording, which NotifyIcon_BalloonTipClicked looks for to open the
            // log.
            if (oLog.Start && oLog.LogFile && oLog.Append)
            {
                NotifyIcon oNotifyIcon = oNotifyIconInform();
                if (oNotifyIcon != null)
                {
                    oNotifyIcon.BalloonTipTitle = sMyName + " 注意";
                    string sSize = Library.Util.sLucidSize(new FileInfo(fmLog.sLogPath).Length, 1024.0, 2, "バイト", "#,0");
                    oNotifyIcon.BalloonTipText = string.Format("{0}。現在 {1}。", csLogAddRecording, sSize);
                    oNotifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                    // The balloon timeout is given in milliseconds.
                    oNotifyIcon.ShowBalloonTip(10000);
                }
            }
            // This ends the startup period begun in fmBar_Load, so from here location and size
            // events are handled.
            bIgnore = false;

            // 起動コマンドから直接指定した動作
            if (EeSilent.sCommands != "")
                EntryCmdLineCmds(EeSilent.sCommands, EnumRequest.CommandLine, "起動時引数", false);

            // The preference form's border style is switched to FixedDialog and then Sizable, with
            // Width read after each change, and then put back to its previous style.
            FormBorderStyle eBorder = oFmPref.FormBorderStyle;
            oFmPref.FormBorderStyle = FormBorderStyle.FixedDialog;
            _ = oFmPref.Width;
            oFmPref.FormBorderStyle = FormBorderStyle.Sizable;
            _ = oFmPref.Width;
            oFmPref.FormBorderStyle = eBorder;
        }
        private void fmBar_LocationChanged(object sender, EventArgs e)
        {
            // Moves made while bIgnore is set are left alone.
            if (bIgnore)
                return;

            // Moves during this program's own bar settings or a user resize are saved, and shown
            // in the preferences if open.
            if (bSettingFmBar || bFmBarResizing)
            {
                SaveBarLocation("fmBar_LocationChanged()");
                if (oFmPref.btSizeAndLocation.Visible)
                    fmPreference.WriteBtSizeAndLocation();
            }
            else
            {
                // Moves not made by this program's own sizing are reverted to the saved location.
                // The revert's own move is ignored: a window manager places the frame a pixel off,
                // and reverting that again would never settle.
                bIgnore = true;
                RevertLocationIfChanged(this, pFmBarLocation, true);
                bIgnore = false;
            }
            // As after a drag, oVolView.eCancel is reset to None after every handled move.
            oVolView.eCancel = EnumClose.None;
        }

        // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
        // ★★　音量バーのサイズ変更
        private void fmBar_ResizeBegin(object sender, EventArgs e)
        {
            // bFmBarResizing makes fmBar_LocationChanged save the location rather than revert it,
            // because dragging a left or top edge also moves the form.
            bFmBarResizing = true;
            if (eShowShort != EnumShowShort.No || (fmMeter.bAckShow && bAckVolBar))
            {
                fmMeter.StopStartTmAck(true, false);
                eShowShort = EnumShowShort.No;
                ShowHideBar(true, false);
            }
        }

        private void fmBar_ResizeEnd(object sender, EventArgs e)
        {
            bFmBarResizing = false;

            if (bIgnore)
                return;

            // The picture bar's height is passed to ApplySettings. With a fixed font size at
            // minimum height, 1 is passed instead.
            int iHeight = pbeBar.Height;
            if (oOther.FixFontSize)
            {
                if (Height == MinimumSize.Height)
                    iHeight = 1;
            }
            // The stored bounds take the new client size before ApplySettings lays out the bar.
            oVolView.Bounds.Size = ClientSize;
            ApplySettings(iHeight);

            if (oOther.KeepInArea && !oOther.KeepInAreaWob)
            {
                // 作業領域を超えるサイズ、位置に自動調整
                bIgnore = true;
                // bIgnore hides the clamping move from fmBar_LocationChanged.
                Library.Util.bAdjustLocation(this);
                bIgnore = false;
            }

            // SaveLocation updates pFmBarLocation, the point that fmBar_LocationChanged reverts to
            // for moves made elsewhere.
            SaveLocation(this, ref pFmBarLocation, "fmBar_ResizeEnd()");
            EnumNumber eNum = oVolNum.Number;
            // Level numbers shown to the left or right of the bar depend on its width, so the
            // sound view is redrawn.
            if (eNum == EnumNumber.LevelLeft || eNum == EnumNumber.LevelRight)
                UpdateViewSound();

            if (oFmPref.btSizeAndLocation.Visible)
                fmPreference.WriteBtSizeAndLocation();
            if (!oOther.FixFontSize && oFmPref.btNumFont.Visible)
                fmPreference.WriteFont(EnumTarget.Bar);
        }

        // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
        // ★★　音量バー_フォント比率を保つためのサイズ変更
        private void fmBar_ClientSizeChanged(object sender, EventArgs e)
        {
            if (bIgnore)
                return;

            if (!oOther.FixFontSize)
            {
                // Each font's size is the client height divided by its stored ratio; for example
                // height 60 and ratio 5 give 12. The ratios are indexed in the order SaveSizeRatio
                // stores them.
                float fClientHeight = (float)oFmBar.ClientSize.Height;
                float[] fSizeRatio = oOther.SizeRatio;
                List<Font> dispF = new List<Font>();
                UpdateFontSize(ref oVolNum.Font, fClientHeight / fSizeRatio[0], dispF);
                UpdateFontSize(ref oVolNum.FontBar, fClientHeight / fSizeRatio[1], dispF);
                UpdateFontSize(ref oVolNum.CursorFont, fClientHeight / fSizeRatio[2], dispF);
                UpdateFontSize(ref oVolNum.VolLimitFont, fClientHeight / fSizeRatio[3], dispF);
                UpdateFontSize(ref oVolView.StsFont, fClientHeight / fSizeRatio[4], dispF);
                UpdateFontSize(ref oVolView.ButtonFont, fClientHeight / fSizeRatio[5], dispF);

                // Buttons and layout are updated with the new fonts, and the replaced fonts
                // collected in dispF are disposed only after that.
                oFmBar.UpdateButton();

                oVolView.Bounds.Size = oFmBar.ClientSize;
                ApplySettings(-2);      // ClientSizeに合わせる

                for (int i = 0; i < dispF.Count; i++)
                {
                    DisposeFont(dispF[i]);
                }
            }
        }

        // ★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★
        // ★★　ウィンドウプロシジャ
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]

        protected override void WndProc(ref Message oMessage)
        {
            // Only these four messages get extra handling. base.WndProc is then called for every
            // message, so default processing still happens.
            switch ((uint)oMessage.Msg)
            {
                case Library.NativeMethods.WM_HOTKEY:
                    HotKeyRecieved((int)oMessage.WParam);
                    break;
                case Library.NativeMethods.WM_WTSSESSION_CHANGE:
                    SessionLockRecieved((int)oMessage.WParam);
                    break;
                case Library.NativeMethods.WM_POWERBROADCAST:
                    PowerBroadcast(ref oMessage);
                    break;
                case Library.NativeMethods.WM_SETTINGCHANGE:
                    // Setting-change messages reach the screen-saver handler only when saver
                    // handling is not off.
                    if (oVolView.Saver != ESEnum.Saver.Off)
                        ScreenSaver.SettingChanged(ref oMessage);
                    break;
            }

            base.WndProc(ref oMessage);
        }
        private static void PowerBroadcast(ref Message oMsg)
        {
            // Only power-setting-change broadcasts are handled; other power events return without
            // reaching PowerStgsChanged.
            if ((int)oMsg.WParam != Library.NativeMethods.PBT_POWERSETTINGCHANGE)
                return;

            // https://docs.microsoft.com/ja-jp/windows-hardware/customize/power-settings/options-for-user-presence-settings
            // http://msdn.microsoft.com/library/windows/desktop/aa372721.aspx

            Library.NativeMethods.POWERBROADCAST_SETTING oPowerSetting =
                (Library.NativeMethods.POWERBROADCAST_SETTING)Marshal.PtrToStructure(
                    oMsg.LParam, typeof(Library.NativeMethods.POWERBROADCAST_SETTING));
            // The setting's payload is read at the address just past the marshalled header struct.
            IntPtr pData = oMsg.LParam + Marshal.SizeOf(oPowerSetting);
            EnumPowerChanged eChanged = EnumPowerChanged.None;

            // The scheme GUID is accepted only when the payload is GUID-sized, and counts as a
            // change only when it differs from the cached one.
            if (oPowerSetting.PowerSetting == Library.NativeMethods.GUID_ACTIVE_POWERSCHEME)
            {
                if (oPowerSetting.DataLength == Marshal.SizeOf(typeof(Guid)))
                {
                    Guid oPwrOld = fmBar.oPowerSetting.oScheme;
                    fmBar.oPowerSetting.oScheme = (Guid)Marshal.PtrToStructure(pData, typeof(Guid));
                    if (fmBar.oPowerSetting.oScheme != oPwrOld)
                        eChanged = EnumPowerChanged.Scheme;
                }
            }
            else if (oPowerSetting.PowerSetting == Library.NativeMethods.GUID_VIDEO_POWERDOWN_TIMEOUT)
                eChanged = EnumPowerChanged.VideoOff;
            else if (oPowerSetting.PowerSetting == Library.NativeMethods.GUID_DEVICE_POWER_POLICY_VIDEO_BRIGHTNESS)
                eChanged = EnumPowerChanged.Bright;
            else if (oPowerSetting.PowerSetting == Library.NativeMethods.GUID_PROCESSOR_THROTTLE_MINIMUM)
                eChanged = EnumPowerChanged.CpuMin;
            else if (oPowerSetting.PowerSetting == Library.NativeMethods.GUID_PROCESSOR_THROTTLE_MAXIMUM)
                eChanged = EnumPowerChanged.CpuMax;
            else if (oPowerSetting.PowerSetting == Library.NativeMethods.GUID_SYSTEM_COOLING_POLICY)
                eChanged = EnumPowerChanged.Cooling;
            else if (oPowerSetting.PowerSetting == Library.NativeMethods.GUID_BATTERY_PERCENTAGE_REMAINING)
                eChanged = EnumPowerChanged.BattRemain;
            else
                eChanged = EnumPowerChanged.Unknown;

            // Kinds flagged HasIntData carry an int payload. A value equal to the cached one
            // becomes None, so PowerStgsChanged does not refresh anything.
            if ((eChanged & EnumPowerChanged.HasIntData) != 0)
            {
                if (oPowerSetting.DataLength == Marshal.SizeOf(typeof(int)))
                {
                    int iData = (int)Marshal.PtrToStructure(pData, typeof(int));
                    switch (eChanged)
                    {
                        case EnumPowerChanged.VideoOff:
                            if (iData != fmBar.oPowerSetting.iVideoOff)
                                fmBar.oPowerSetting.iVideoOff = iData;
                            else eChanged = EnumPowerChanged.None;
                            break;
                        case EnumPowerChanged.Bright:
                            if (iData != fmBar.oPowerSetting.iBright)
                            {
                                // The previous brightness is kept so PowerStgsChanged can restore
                                // it in the Back mode.
                                fmBar.oPowerSetting.iBrightPrev = fmBar.oPowerSetting.iBright;
                                fmBar.oPowerSetting.iBright = iData;
                            }
                            else eChanged = EnumPowerChanged.None;
                            break;
                        case EnumPowerChanged.CpuMin:
                            if (iData != fmBar.oPowerSetting.iCpuMin)
                                fmBar.oPowerSetting.iCpuMin = iData;
                            else eChanged = EnumPowerChanged.None;
                            break;
                        case EnumPowerChanged.CpuMax:
                            if (iData != fmBar.oPowerSetting.iCpuMax)
                                fmBar.oPowerSetting.iCpuMax = iData;
                            else eChanged = EnumPowerChanged.None;
                            break;
                        case EnumPowerChanged.Cooling:
                            // A reported 0 is stored as 1 and any other value as 0; bExecuteAct
                            // treats a non-zero iCooling as active.
                            iData = iData == 0 ? 1 : 0;
                            if (iData != fmBar.oPowerSetting.iCooling)
                                fmBar.oPowerSetting.iCooling = iData;
                            else eChanged = EnumPowerChanged.None;
                            break;
                        case EnumPowerChanged.BattRemain:
                            // Battery charge is always stored and is never changed to None, even
                            // if unchanged.
                            fmBar.oPowerSetting.fBattRemain = iData;
                            break;
                        default:
                            break;
                    }
                }
                else eChanged = EnumPowerChanged.None;
            }

            // Broadcasts may arrive off the UI thread, so PowerStgsChanged is run on the form's
            // thread through a blocking Invoke.
            if (fmBar.oFmBar.InvokeRequired)
            {
                dlgVoid dlg = delegate
                {
                    PowerStgsChanged(eChanged);
                };
                fmBar.oFmBar.Invoke(dlg);
            }
            else
                PowerStgsChanged(eChanged);
        }

        internal static void PowerStgsChanged(EnumPowerChanged eChanged)
        {
            DateTime dtNow = DateTime.Now;

            // The bar counts as showing a power value only when visible with a non-sound control.
            // This is captured before any handling below.
            bool bVisible = eControl != EnumBar.Sound && oFmBar.Visible;

            if (eChanged == EnumPowerChanged.SchemeList)
            {
                // A scheme-list change is handled alone and skips every refresh below.
                PowerSchemeListChanged();
                return;
            }

            switch (eChanged)
            {
                case EnumPowerChanged.Scheme:
                    // dtScheme marks when the scheme changed, so a brightness change within
                    // PowerDelayMax seconds can be undone as a side effect.
                    oPowerSetting.dtScheme = dtNow;

                    oPowerSetting.sScheme =
                        Library.Util.sPowerSchemeFrendyName(ref fmBar.oPowerSetting.oScheme);
                    if (oPowerSetting.sScheme == null)
                        LogError("PowerStgsChanged(): sPowerSchemeFrendyName()", Library.Util.sWin32Error());

                    // An unknown scheme name refreshes the scheme list, which can re-enter this
                    // method with SchemeList.
                    if (!oPowerSetting.lsScheme.Contains(oPowerSetting.sScheme))
                        UpdateIfPowerSchemeListChanged();

                    ExtSchemeChangedIf();

                    break;

                case EnumPowerChanged.AcDc:
                    // With chattering protection, the AC/DC scheme is applied only if more than
                    // PowerStatusIgnore seconds passed since the previous switch. dtAcDc is
                    // updated on every switch, so with 5 s, switches at 0, 3 and 6 s skip the
                    // later two.
                    if (!oOther.SchemeChattering ||
                        dtNow > oPowerSetting.dtAcDc.AddSeconds(oVolSilent.PowerStatusIgnore))
                    {
                        string sSchemeAcDc = oPowerSetting.bAc ? oOther.SchemeAC : oOther.SchemeDC;
                        if (sSchemeAcDc != oPowerSetting.sScheme)
                        {
                            // lsScheme names and loScheme GUIDs are parallel lists, so the name's
                            // index selects the GUID to activate.
                            int iInd = oPowerSetting.lsScheme.IndexOf(sSchemeAcDc);
                            if (iInd >= 0)
                            {
                                string sAcDcLog = (oPowerSetting.bAc ? "AC" : "DC") + " 切替により " +
                                    sSchemeAcDc + " 適用";
                                Guid oSchemeSetdPre = oSchemeSetd;
                                // oSchemeSetd is assigned before the call and restored if
                                // activation fails.
                                if (!bSetPowerActiveScheme(oSchemeSetd = oPowerSetting.loScheme[iInd], oOther.KeepBright == EKeepBright.SetAllScheme))
                                {
                                    oSchemeSetd = oSchemeSetdPre;
                                    sAcDcLog += "失敗";
                                }
                                Log(dtNow, EnumFlag.Other, sAcDcLog, "PowerStgsChanged()");
                                WriteStatus(dtNow, EnumFlag.Other, sAcDcLog, true, true);
                            }
                        }
                    }

                    oPowerSetting.dtAcDc = dtNow;
                    break;

                case EnumPowerChanged.Bright:
                    if (oOther.KeepBright == EKeepBright.SetAllScheme)
                    {
                        // In SetAllScheme mode the new brightness is copied to every scheme.
                        bSetBrightnessAllScheme(oPowerSetting.iBright);
                    }
                    else if (oOther.KeepBright == EKeepBright.Back)
                    {
                        // 電源プラン変更時に残像的に変更される事がある。それを戻す
                        if (dtNow < oPowerSetting.dtAcDc.AddSeconds(oOther.PowerDelayMax))
                        {
                            // Each timestamp is reset to MinValue after use, so only the first
                            // brightness event after a switch is reverted.
                            oPowerSetting.dtAcDc = DateTime.MinValue;
                            string sAcDcLog = "AC/DC 切替による明るさ変更を戻す";
                            if (!Library.Util.bSetScreenBrightness(
                                ref oPowerSetting.oScheme, oPowerSetting.bAc, oPowerSetting.iBrightPrev, true))
                            {
                                LogError("PowerStgsChanged(): bSetScreenBrightness()", Library.Util.sWin32Error());
                                sAcDcLog += "失敗";
                            }
                            Log(dtNow, EnumFlag.Other, sAcDcLog, "明るさ " + oPowerSetting.iBright.ToString());
                        }

                        if (dtNow < oPowerSetting.dtScheme.AddSeconds(oOther.PowerDelayMax))
                        {
                            oPowerSetting.dtScheme = DateTime.MinValue;
                            string sSchemeLog = "外部の電源プラン切替による明るさ変更を戻す";
                            if (!Library.Util.bSetScreenBrightness(
                                ref oPowerSetting.oScheme, oPowerSetting.bAc, oPowerSetting.iBrightPrev, true))
                            {
                                LogError("PowerStgsChanged(): bSetScreenBrightness()", Library.Util.sWin32Error());
                                sSchemeLog += "失敗";
                            }
                            Log(dtNow, EnumFlag.Other, sSchemeLog, "明るさ " + oPowerSetting.iBright.ToString());
                        }
                    }
                    break;

                case EnumPowerChanged.Cooling:
                    // The cooling label is derived from iCooling here, after PowerBroadcast has
                    // cached it.
                    oPowerSetting.sCooling = oPowerSetting.iCooling == 0 ?
                        fmBar.sBtPassiveWoMark : fmBar.sBtActiveWoMark;
                    break;

                case EnumPowerChanged.VideoOff:

                    break;

                case EnumPowerChanged.CpuMin:

                    break;

                case EnumPowerChanged.CpuMax:
                    break;

                case EnumPowerChanged.BattRemain:
                    break;
            }

            // Each kind refreshes the power view only when the bar shows that item, such as
            // brightness for Bright and VideoOff, and the acknowledgement meter is updated with
            // it.
            if (bVisible)
            {
                bool bUpdate = true;
                switch (eChanged)
                {
                    case EnumPowerChanged.Scheme:
                        if (!oVolView.PowerScheme)
                            bUpdate = false;
                        break;
                    case EnumPowerChanged.AcDc:
                        if (!bPowerAcDc)
                            bUpdate = false;
                        break;
                    case EnumPowerChanged.Bright:
                    case EnumPowerChanged.VideoOff:
                        if (eControl != EnumBar.Bright)
                            bUpdate = false;
                        break;
                    case EnumPowerChanged.CpuMin:
                        if (eControl != EnumBar.CpuMin)
                            bUpdate = false;
                        break;
                    case EnumPowerChanged.CpuMax:
                        if (eControl != EnumBar.CpuMax)
                            bUpdate = false;
                        break;
                    case EnumPowerChanged.BattRemain:
                        if (!bBattRemain)
                            bUpdate = false;
                        break;
                    case EnumPowerChanged.Cooling:
                        break;
                }

                if (bUpdate)
                {
                    UpdateViewPowerStgs();
                    fmMeter.UpdateMeterAck(true, EnumAck.PowerScheme, "");
                }
                // The CPU panel is refreshed for scheme and cooling changes whether or not the
                // main view was.
                if (eChanged == EnumPowerChanged.Scheme || eChanged == EnumPowerChanged.Cooling)
                    UpdateCpuPannel();
            }

            if (oOther.CpuMaxIcon)
            {
                if (eChanged == EnumPowerChanged.CpuMin || eChanged == EnumPowerChanged.CpuMax)
                    SetIconCpuMax(false);

                // This compares the enum's numeric values, so only kinds above AcDc update the
                // icon tooltip.
                if ((int)eChanged > (int)EnumPowerChanged.AcDc)
                    UpdateIconTooltip();
            }

            // The per-item bar updates the bar that shows the change. CPU changes update it only
            // when its CPU bar shows that item; cooling always does, and a scheme change does only
            // when the scheme is shown.
            if (oFmBarEach != null && oFmBarEach.Visible)
            {
                EnumBar eBar = EnumBar.None;
                switch (eChanged)
                {
                    case EnumPowerChanged.Bright:
                    case EnumPowerChanged.VideoOff:
                        eBar = EnumBar.Bright;
                        break;
                    case EnumPowerChanged.AcDc:
                        if (bPowerAcDc) eBar = EnumBar.Bright;
                        break;
                    case EnumPowerChanged.BattRemain:
                        if (bPowerAcDc && bBattRemain) eBar = EnumBar.Bright;
                        break;
                    case EnumPowerChanged.Scheme:
                    case EnumPowerChanged.CpuMin:
                    case EnumPowerChanged.CpuMax:
                    case EnumPowerChanged.Cooling:
                        EnumBar eBarCpu = (EnumBar)oFmBarEach.pbeCpu.Tag;
                        if (eChanged == EnumPowerChanged.Cooling ||
                            ((eChanged == EnumPowerChanged.CpuMin && eBarCpu == EnumBar.CpuMin) ||
                            (eChanged == EnumPowerChanged.CpuMax && eBarCpu == EnumBar.CpuMax) ||
                            (eChanged == EnumPowerChanged.Scheme && oVolView.PowerScheme)))
                            eBar = eBarCpu;
                        // A visible tooltip anchored on the CPU label is refreshed for every
                        // CPU-related change except a scheme change.
                        if ((oTooltipA != null && oTooltipA.Visible ? oTooltipA.Tag : null) == (object)oFmBarEach.lbCpu &&
                            eChanged != EnumPowerChanged.Scheme)
                            oTooltipA.UpdateView(true);
                        break;
                }
                if (eBar != EnumBar.None)
                    fmBarEach.UpdateValue(eBar);
            }
        }

        internal static void UpdateIfPowerSchemeListChanged()
        {
            // The list is reloaded by oPowerSetting.bPowerSchemeList, and only a true result leads
            // to the SchemeList handling.
            if (oPowerSetting.bPowerSchemeList())
                PowerStgsChanged(EnumPowerChanged.SchemeList);
        }
    }
}
