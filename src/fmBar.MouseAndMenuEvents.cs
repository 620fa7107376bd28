/*
 * Handles the adjustment bar form's closing, deactivation, mouse wheel, clicks on the level bars,
 * its two buttons and its context menu items. The wheel and click handlers turn a wheel movement
 * or a click position into a level. For brightness and the CPU minimum and maximum
 * (EnumBar.Bright, CpuMin, CpuMax), the level goes to a Util setter and the result is logged and
 * written to the status. For sound, it is wrapped in a SetVolumeMute request for bSetVolume. Menu
 * clicks are sorted first by the clicked item's Tag type and then by the item text returned from
 * sSplitClicked. The preset and silent menus have their own static handlers. Shared state steers
 * all of these: eControl picks which quantity the bar adjusts, and oMenuSourceControl and
 * oMenuForm tell which form a menu was opened from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CoreAudioApi;
using Library;
using ProgressODoom;

namespace EeSilent {
    /// <summary>
    /// fmBar class
    /// </summary>
    internal partial class fmBar : Form {

        #region 調節バー System.Windows.Forms.Form の標準メッソドのオーバーライド

        /// <summary>
        /// 調節バーが閉じられる時に行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fmBar_FormClosed(object sender, FormClosedEventArgs e) {
            // 使用した Font を Dispose
            // Every font this form used is released here, but those of the bar's controls in Dispose(bool) after
            // the controls; the handles would otherwise stay allocated until the finalizer runs.
            oVolMeter.PeakFont.Dispose(); oVolMeter.ShowAck.Font.Dispose(); oVolMeter.AxisFont.Dispose(); oVolMeter.MeterFont.Dispose();
            oOther.IconFont.Dispose(); oOther.IconFontMute.Dispose(); oIconFontNegative.Dispose(); oIconFontNegativeMute.Dispose();
            // Each icon handle is destroyed only when it was created, that is, when it is
            // non-zero; the normal icon and the CPU-maximum icon are checked separately.
            if (hIcon != IntPtr.Zero) {
                NativeMethods.DestroyIcon(hIcon); // 作製したアイコン・ハンドルを破棄する
            }
            if (hIconCpuMax != IntPtr.Zero) {
                NativeMethods.DestroyIcon(hIconCpuMax); // 作製したアイコン・ハンドルを破棄する
            }
            // Fonts and images collected in these lists while the form was running are released
            // here, after the fixed fonts above.
            foreach (Font oin in oaFontDispose) {
                oin.Dispose();
            }
            foreach (Image oii in oaImageDispose) {
                oii.Dispose();
            }
        }

        /// <summary>
        /// マウスホイールの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void fmBar_MouseWheel(object sender, MouseEventArgs e) {
            // dir carries the wheel movement as computed by dMouseWheel; its sign gives the
            // direction in both branches below, and in the height branch its value is added to the
            // height as is.
            double dir = dMouseWheel(e);
            // A wheel event forwarded from the meter form never resizes the bar; it may instead be
            // redirected to the sound level below.
            bool bMeterBalance = sender == oFmMeter;
            // The timer is restarted on every wheel event, whichever branch runs.
            RestartTimer();

            // マウスホイールによる調節バー、メータの高さ調整
            if (bSettingFmBar && !bMeterBalance) {
                // The stored height is first synced from the bar as actually displayed, so the
                // wheel step is added to what the user sees.
                oVolBar.Height = pbeBar.Height;
                // Worked case: height 20 with dir 3 gives 21+2=23; the result is clamped to the
                // range 1..ciBarHeightMax, so a wheel step past either end lands exactly on the
                // limit.
                int iHnew = (int)(oVolBar.Height + dir);
                if (iHnew < 1) {
                    iHnew = 1;
                }
                else if (iHnew > ciBarHeightMax) {
                    iHnew = ciBarHeightMax;
                }
                // At a limit the clamped height equals the current one and nothing is re-applied,
                // so repeated wheel steps there cost nothing.
                if (iHnew != oVolBar.Height) {
                    oVolBar.Height = iHnew;
                    ApplySettings(iHnew); // 調節バーのサイズ等設定
                    var numtype = oVolNum.Number;
                    // Number displays showing the left or right level are refreshed after a
                    // resize; other number types are not updated here.
                    if (numtype == EnumNumber.LevelLeft || numtype == EnumNumber.LevelRight) {
                        UpdateViewSound();
                    }

                    // The size-default switch in the preference form is rewritten only while its
                    // button is visible.
                    if (oFmPref.btSizeAndLocation.Visible) {
                        fmPreference.WriteBtSizeAndLocation(); // サイズ既定値スイッチを更新
                    }
                }
                // This runs even when the height did not change, so with unfixed font size the
                // ratio and font are saved on every wheel step in settings mode.
                if (!oOther.FixFontSize) {
                    SaveSizeRatio(EnumTarget.Bar);
                    fmPreference.WriteFont(EnumTarget.Bar);
                }
            }
            else {
                // Level-changing branch: a pending command-line command is cancelled first, so it
                // does not override the manual change.
                CancelCmdLineCmds(); // コマンドラインキャンセル
                DateTime dt = DateTime.Now;
                var ctrltype = eControl;
                // When the bar is hidden, or the wheel came from the meter while MeterSound is on,
                // the sound level is adjusted regardless of eControl.
                if (!Visible || bMeterBalance && oOther.MeterSound) {
                    ctrltype = EnumBar.Sound;
                }

                // An open right-click menu is closed before the level changes.
                if (ctMenuStripFm.Visible) ctMenuStripFm.Close(); // 右クリック メニューを閉じる

                // ホイール使用時の変化分
                decimal myBarStepWheel = default; // ホイール使用時の 1 回分変化のステップ値
                // The per-notch step is taken from the setting of the target quantity; any EnumBar
                // value not listed leaves it at zero.
                switch (ctrltype) {
                    case EnumBar.Sound: myBarStepWheel = oOther.StepWheelSound; break;
                    case EnumBar.Bright: myBarStepWheel = oOther.StepWheelBright; break;
                    case EnumBar.CpuMax:
                    case EnumBar.CpuMin: myBarStepWheel = oOther.StepWheelCpu; break;
                }
                bool bAdvanced;
                double dLevelold;
                // dIncreaseDecrease computes the new level from the step, dir and held modifier
                // keys for channel -3, the same channel passed to bSetVolume below; the old level
                // and bAdvanced outputs are not used further here.
                double dLevelnew = dIncreaseDecrease(ctrltype, -3, (double)myBarStepWheel,
                    dir, ModifierKeys, out bAdvanced, out dLevelold, EnumCmd.Nop);

                int iBarWay = oOther.MouseWheel;
                // Log text holding the raw wheel delta, the MouseWheel setting and the name of the
                // control that raised the event.
                string sInfo = string.Format("MouseWheel {0}, {1}, {2}", e.Delta, iBarWay, ((Control)sender).Name);
                if (ctrltype == EnumBar.Bright || ctrltype == EnumBar.CpuMin || ctrltype == EnumBar.CpuMax) {
                    int iSet = (int)Math.Round(dLevelnew);
                    // With a non-zero step, a rounded level that equals the current setting is
                    // nudged one unit in the wheel direction. Worked case: brightness 50, new
                    // level 50.3 rounds to 50, so wheeling up sets 51 and a small step still moves
                    // the setting.
                    if (myBarStepWheel != decimal.Zero) { // ホイールの変化値加算による変化無しの時は、処理を行ってみる
                        int iOld = int.MinValue;
                        if (ctrltype == EnumBar.Bright) {
                            iOld = oPowerSetting.iBright;
                        }
                        else if (ctrltype == EnumBar.CpuMin) {
                            iOld = oPowerSetting.iCpuMin;
                        }
                        else if (ctrltype == EnumBar.CpuMax) {
                            iOld = oPowerSetting.iCpuMax;
                        }
                        if (iSet == iOld) {
                            iSet += dir > 0 ? 1 : -1; // 1 進めて、処理を行ってみる
                        }
                    }

                    string sInfo2 = ctrltype == EnumBar.Bright ? "明るさ" : (ctrltype == EnumBar.CpuMin ? "速さ最小" : "速さ最大");
                    // With HideUnits the " %" suffix is left out of the status text.
                    sInfo2 = string.Format(oOther.HideUnits ? "{0} {1}" : "{0} {1} %", sInfo2, iSet);
                    bool bResult = false;
                    if (ctrltype == EnumBar.Bright) {
                        bResult = Util.bSetScreenBrightness(iSet);
                    }
                    else if (ctrltype == EnumBar.CpuMin) {
                        bResult = Util.bSetCpuThrottleMin(iSet);
                    }
                    else if (ctrltype == EnumBar.CpuMax) {
                        bResult = Util.bSetCpuThrottleMax(iSet);
                    }
                    // A failed setter is reported by appending 設定失敗 to the same message, which is
                    // both logged and shown in the status.
                    if (!bResult) {
                        sInfo2 += " 設定失敗";
                    }
                    Log(dt, EnumFlag.Manual, sInfo2, sInfo);
                    WriteStatus(dt, EnumFlag.Manual, sInfo2, true, false);
                }
                else {
                    // Outside dB mode the level is scaled by cdVolSameRange before being sent; in
                    // dB mode it is passed unscaled with Decibel set so bSetVolume reads it as
                    // decibels.
                    if (!bBar_dB) {
                        dLevelnew *= cdVolSameRange;
                    }
                    bSetVolume(new SetVolumeMute() {
                        Level = (float)dLevelnew, Decibel = bBar_dB, Channel = -3, Flag = EnumFlag.Manual, Status = "", Info = sInfo, State = EnumState.Manual, Request = EnumRequest.Wheel
                    });
                    // When the wheel came from the meter, the meter's acknowledgement display is
                    // updated to show the level.
                    if (bMeterBalance) {
                        fmMeter.UpdateMeterAck(false, EnumAck.Level, "");
                    }
                }
                // In step mode with the cursor label visible, the move handler is replayed with
                // coordinates made relative to pbeBar, so the bar cursor follows the changed level
                // without a real mouse move.
                if (!oOther.DirectLevel && lbCursor.Visible) {
                    BarlbLevelBar_MouseMove(
                        pbeBar, new MouseEventArgs(e.Button, 0, e.X - pbeBar.Left, e.Y - pbeBar.Top, e.Delta));
                }
            }
        }

        /// <summary>
        /// Hides the bar when it loses activation, unless CloseInactive is off, bIgnore is set or
        /// the bar is in its own settings mode.
        /// </summary>
        private void fmBar_Deactivate(object sender, EventArgs e) {
            if (!oVolView.CloseInactive || bIgnore) {
                return; // 閉じないとき、設定画面を開いているときは、その動作を行わない
            }
            if (bSettingFmBar) {
                return;
            }
            ShowHideBar(false);
        }
        #endregion
        #region 調節バー イベント処理
        private void BarlbLevelBar_MouseEnter(object sender, EventArgs e) {
            // The cursor label appears on entering a bar only when direct positioning is on or the
            // bar's quantity, read from the control's Tag, has a non-zero click step.
            lbCursor.Visible = oOther.DirectLevel || deClickStep((EnumBar)((Control)sender).Tag) != decimal.Zero;
        }
        private void BarlbLevelBar_MouseLeave(object sender, EventArgs e) {
            lbCursor.Visible = false;
        }
        /// <summary>
        /// X と Y から、音量調節バー内のみでの値を求める
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void BarLbLevelBar_MouseUp(object sender, MouseEventArgs e) {
            // Only a left-button release sets a level; other buttons are ignored.
            if (e.Button != MouseButtons.Left) {
                return;
            }
            int iX = e.X;
            int iY = e.Y;
            ProgressBarEx me;
            // The sender is either the ProgressBarEx itself or a Label inside it; for a label, its
            // Left is added so X is measured in the bar's coordinates.
            if (sender is ProgressBarEx) {
                me = (ProgressBarEx)sender;
            }
            else {
                me = (ProgressBarEx)((Label)sender).Parent;
                iX += ((Label)sender).Left;
            }
            // A release outside the bar is ignored, so dragging off the bar before releasing
            // cancels the change.
            if (iX < 0 || iY < 0 || iX > me.Width || iY > me.Height) {
                return;
            }
            EnumBar ebar = (EnumBar)((Control)sender).Tag;
            // Tag values above -2 are channel numbers: the quantity becomes sound and the value is
            // passed on as the channel.
            int iChann = (int)ebar;
            if (iChann > -2) {
                ebar = EnumBar.Sound;
            }
            string sInfo = string.Format("MouseUp, {0}, {1}",
                oOther.DirectLevel ? "Direct" : "Step", ((Form)me.Parent).Name);
            // dBarLevel turns the X position within the bar into a level for the chosen quantity
            // and channel.
            double dLevel = dBarLevel(ebar, me, iX, iChann);
            if (ebar != EnumBar.Sound) {
                // Brightness and CPU throttle take whole numbers, so the level is rounded before
                // being set.
                int iSet = (int)Math.Round(dLevel);
                bool bResult = false;
                if (ebar == EnumBar.Bright) {
                    bResult = Util.bSetScreenBrightness(iSet);
                }
                else if (ebar == EnumBar.CpuMin) {
                    bResult = Util.bSetCpuThrottleMin(iSet);
                }
                else if (ebar == EnumBar.CpuMax) {
                    bResult = Util.bSetCpuThrottleMax(iSet);
                }

                DateTime dt = DateTime.Now;
                // The failure suffix is built into the format string, so the message and status
                // match the setter result.
                string sFormat = bResult ? "{0} {1}{2}" : "{0} {1}{2} 設定失敗";
                string sInfo2 = oOther.HideUnits ? "" : " %";
                sInfo2 = string.Format(sFormat, ebar == EnumBar.Bright ? "明るさ" : (ebar == EnumBar.CpuMin ? "速さ最小" : "速さ最大"), iSet, sInfo2);
                Log(dt, EnumFlag.Manual, sInfo2, sInfo);
                WriteStatus(dt, EnumFlag.Manual, sInfo2, true, false);
            }
            else {
                // Same scaling rule as the wheel path: scaled by cdVolSameRange unless the bar
                // works in dB.
                if (!bBar_dB) {
                    dLevel *= cdVolSameRange;
                }
                bSetVolume(new SetVolumeMute() {
                    Level = (float)dLevel, Decibel = bBar_dB, Channel = iChann, Flag = EnumFlag.Manual, Status = "", Info = sInfo, State = EnumState.Manual, Request = EnumRequest.Click
                });
            }
        }
        private void BarlbLevelBar_MouseMove(object sender, MouseEventArgs e) {
            Point pt = e.Location;
            if (sender == lbLevelBar) {
                // Events from lbLevelBar are shifted by the label's offset so the point is in the
                // parent's coordinates, like events from pbeBar.
                pt = new Point(e.X + lbLevelBar.Left, e.Y + lbLevelBar.Top);
            }
            MouseEventArgs me = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
            // Only the level label and the main bar act on eControl; any other sender is treated
            // as the Each quantity.
            EnumBar nocontrol = sender == lbLevelBar || sender == pbeBar ? eControl : EnumBar.Each;

            // In step mode with a zero click step the bar has no cursor, and the move is passed to
            // the common Control_MouseMove; otherwise the bar cursor is redrawn at the point.
            if (!oOther.DirectLevel && deClickStep(nocontrol) == decimal.Zero) {
                Control_MouseMove(sender, me);
            }
            else { // 調節バーでのカーソル
                UpdateBarCursor(pbeBar, pt, lbCursor, 0);
            }
        }

        /// <summary>
        /// 一定値で移動するなら、メータの一定値で移動処理へ
        /// バーの長さの比を移動値とする場合はメータの文字盤での移動が蛇行して移動が見づらいため、調節バーと同様の処理に
        /// </summary>
        private void BarlbLevelBar_MouseDown(object sender, MouseEventArgs e) {
            // Under the same condition the press goes to Control_MouseDown; otherwise the press is
            // ignored and the level is set on release in BarLbLevelBar_MouseUp.
            if (!oOther.DirectLevel && deClickStep((EnumBar)((Control)sender).Tag) == decimal.Zero) {
                Control_MouseDown(sender, e);
            }
        }
        #endregion
        #region Button
        /// <summary>
        /// 調節バーの btUpper ボタンのクリックの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btUpper_Click(object sender, EventArgs e) {
            string sTag = "btUpper";
            Keys keys = ModifierKeys;
            // The action depends on the bar's current quantity; for brightness the button does
            // nothing here.
            switch (eControl) {
                case EnumBar.CpuMax:
                case EnumBar.CpuMin:
                    // A button text equal to sBtPassive selects policy index 1, labelled アクティブ;
                    // any other text selects index 0, labelled パッシブ.
                    bool bPassive = btUpper.Text == sBtPassive;
                    // The active power scheme must be read first; if that fails, nothing is set or
                    // logged.
                    if (!bPowerGetActiveScheme()) return;

                    string sPassive = "パッシブ", sError;
                    int iSel = 0;
                    if (bPassive) { iSel = 1; sPassive = "アクティブ"; }
                    // sError stays empty on success, so the log line gets 設定失敗 only on failure.
                    sError = Util.bSetSystemCoolingPolicy(ref oPowerSetting.oScheme, oPowerSetting.bAc, iSel, true) ? "" : " 設定失敗";
                    string s = string.Format("{0} システム冷却ポリシー {1}{2}", oPowerSetting.sScheme, sPassive, sError);
                    Log(DateTime.Now, EnumFlag.Manual, s, sTag);
                    break;

                case EnumBar.Sound:
                    // Shift alone (exact match, so Shift with Ctrl does not count) starts timed
                    // mute; otherwise mute is toggled.
                    if (keys == Keys.Shift) {
                        MuteTime("btUpper_Click");
                    }
                    else {
                        SwitchMute(sTag);
                    }
                    break;
            }
        }
        /// <summary>
        /// ボタンのクリック イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btLower_Click(object sender, EventArgs e) {
            string sTag = "btLower";
            bool bShift = ModifierKeys == Keys.Shift;
            var ecntrl = eControl;
            if (ecntrl == EnumBar.Sound) {
                // The flag passed to SwitchAuto defaults to StartCurrent and is inverted when
                // Shift is held.
                bool bFlagrev = oVolTime.StartCurrent;
                if (bShift) {
                    bFlagrev = !bFlagrev;
                    sTag = "btLower Shift";
                }
                // While automatic volume is on, Shift applies the current level to auto instead of
                // switching auto off.
                if (bVolAuto && bShift) {
                    SetCurrentAuto(sTag, false);
                }
                else {
                    SwitchAuto(sTag, bFlagrev, false);
                }
                // If the meter acknowledgement was opened by a bar operation, its timer is stopped
                // here.
                if (fmMeter.bAckShow && bAckVolBar) {
                    fmMeter.StopStartTmAck(true, false); // 調節バー操作による表示でのメータ Ack 表示でのメータタイマー Stop
                }
            }
            else {
                // The power plan menu is rebuilt on each click, so it is emptied first.
                ctPowerScheme.Items.Clear();
                // A null sender marks a call from code; the scheme-list refresh is then skipped
                // and the cached list is used.
                if (sender != null) {
                    UpdateIfPowerSchemeListChanged();
                }
                // Plan descriptions are fetched only when enabled, when at least one plan exists
                // and when the menu font is not too big.
                bool bDescri = oOther.PowerDescri && oPowerSetting.saScheme.Length != 0 && !bFontTooBig(ctPowerScheme.Font);
                if (bDescri) {
                    oPowerSetting.GetDescriptions();
                }
                AddPowerSchemeListMenu(ctPowerScheme, null, EnumPowerMenu.Activate, EnumSchemeItem.DisableActive, bDescri);
                // The menu is shown just below the button's lower-left corner.
                ctPowerScheme.Show(btLower, new Point(1, btLower.Height -1));

                if (eShowShort != EnumShowShort.Open) {
                    bFmBarContextMenu = true;
                }
            }
        }
        #endregion

        #region 調節バー ContextMenu

        /// <summary>
        /// ctMenuStripNi, ctMenuStripFm が 各々 Opening の時に行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctMenuStripNi_Opening(object sender, CancelEventArgs e) {
            // The opening is never cancelled; the items are built fresh by MakeContextMenu on each
            // opening.
            e.Cancel = false;
            MakeContextMenu(ctMenuStripNi);
        }
        private void ctMenuStripFm_Opening(object sender, CancelEventArgs e) {
            e.Cancel = false;
            // Unlike the notify-icon menu, the bar's menu records that it was opened from the bar.
            bFmBarContextMenu = true;
            MakeContextMenu((ContextMenuStrip)sender);
        }
        /// <summary>
        /// ctMenuStrip がクリックされた時に行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctMenuItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // Items carrying a Tag are routed by its type: an int goes to the balance-memory
            // handler, an MMDevice to the audio device handler, and any other tag to the
            // preference handler. The int test comes first.
            var oObject = e.ClickedItem.Tag;
            if (oObject != null) {
                if (oObject is int) { // バランス記憶
                    ctMenuChannelClicked(sender, e); return;
                }
                else if (e.ClickedItem.Tag is MMDevice) { // 音響デバイス
                    ctAudioDeviceClicked(sender, e); return;
                }
                else { // 電源プラン
                    ctMenuPrefClicked(sender, e); return;
                }
            }
            // Modifier keys are read at click time, for the Shift test of 表示サイズを初期化 below.
            Keys keys = ModifierKeys;
            string sClicked = sSplitClicked(e, out _);

            DateTime dt = DateTime.Now;
            // Header or submenu items return here, which leaves the menu open.
            switch (sClicked) {
                case "無音":
                    // 無音 acts only while a no-sound entry is active (iNoSound 0 or more); it logs
                    // the release and selects index 0 in the preference combo.
                    if (oNoSound.iNoSound >= 0) {
                        CloseContextMenu();
                        string sInfo2 = string.Format("無音“{0}”を解除", oNoSound.oItems[oNoSound.iNoSound].Name);
                        Log(dt, EnumFlag.Other, sInfo2, "ContextMenu");
                        WriteStatus(dt, EnumFlag.Other, sInfo2, false, false);
                        oFmPref.cmbNoSound.SelectedIndex = 0;
                    }
                    return;
                case "消音":
                case "プリセット":
                case "チャンネル":
                case "バランス記憶":
                case "バランス基準":
                case "表示更新周期":
                case "音量とバランスを戻す":
                case "電源プランを適用する":
                case "電源プランを編集する":
                case "電源プランを削除する":
                case "dB 時の最小レベル":
                case "手動でのフェード速さ":
                case "バランス記憶消去":
                case "対象音量デバイス":
                case "電源プラン名を変更する":
                case "電源プランを既定に戻す":
                case "冷却ポリシーを設定する":
                case "スクリーン・セーバー等":
                case "電源プラン説明を変更する":
                case "外部からの電源プラン変更":
                case "電源プランを作成(複製)する":
                case "ピーク保持時間":
                case "操作応答の表示時間":
                case "":
                    return;
            }
            // Items whose text matches these preference labels are display-only and are ignored.
            if (sClicked == oFmPref.lbSchemeAC.Text || sClicked == oFmPref.lbSchemeDC.Text || sClicked == oFmPref.lbMeterPeakDate.Text) {
                return;
            }
            // Every remaining action runs with the menu already closed.
            CloseContextMenu();
            switch (sClicked) {
                case csMute:
                    SwitchMute("ContextMenu"); break;
                case "調節バー":
                    string sTagName = "閉じる";
                    // bShowHideBar toggles the bar and returns true when it was shown, which picks
                    // the word written to the log.
                    if (bShowHideBar()) {
                        sTagName = "表示"; // fmbar.Visible == false で、表示する場合
                    }
                    Log(dt, EnumFlag.Other, "調節バー表示切替 " + sTagName, "ContextMenu"); break;
                case "音量バーを表示":
                case "明るさバーを表示":
                case "速さ最小バーを表示":
                case "速さ最大バーを表示":
                    // The chosen quantity is stored in eControl before the bar is shown, so the
                    // bar opens on that quantity.
                    switch (sClicked) {
                        case "音量バーを表示": eControl = EnumBar.Sound; break;
                        case "明るさバーを表示": eControl = EnumBar.Bright; break;
                        case "速さ最小バーを表示": eControl = EnumBar.CpuMin; break;
                        case "速さ最大バーを表示": eControl = EnumBar.CpuMax; break;
                    }
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    ShowHideBar(true);
                    break;
                case "調節バーを閉じる":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    ShowHideBar(false);
                    break;
                case "調節バーの位置を戻す":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    RevertLocAndSize(EnumClose.LeftTop, false);
                    break;
                case "調節バーのサイズを戻す":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    RevertLocAndSize(EnumClose.Size, false);
                    break;
                case "調節バーの位置・サイズを記憶":
                case "総合調節の位置・サイズを記憶":
                case "メータの位置・サイズを記憶":
                    ctMenuPrefClicked(sender, e); break;
                case "総合調節の位置を戻す":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    fmBarEach.RevertLocAndSize(EnumClose.LeftTop, false);
                    break;
                case "総合調節のサイズを戻す":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    fmBarEach.RevertLocAndSize(EnumClose.Size, false);
                    break;
                case "総合調節を表示":
                    fmBarEach.ShowHideBarEach(true);
                    break;
                case "バランス調整画面を表示":
                    fmBalance.AdjustBalance();
                    break;
                case "最大にリセット":
                case "バランス リセット":
                    // Both reset items cancel pending command-line commands; true resets balance
                    // to maximum, false to minimum.
                    CancelCmdLineCmds(); ResetBalance(true, "ContextMenu");
                    break;
                case "最小にリセット":
                    CancelCmdLineCmds(); ResetBalance(false, "ContextMenu");
                    break;
                case "バランス復元":
                    // A negative DeltaIndex means no base balance is stored, and the item then
                    // does nothing.
                    if (oVolBar.DeltaIndex >= 0) {
                        string sINfo = "バランスを基準(" + oVolBar.DeltaIndex + ")に復元";
                        if (!bSaveRestoreBalance(false, oVolBar.DeltaIndex, null, cfLevelZero)) {
                            sINfo += " 失敗";
                        }
                        Log(dt, EnumFlag.Other, sINfo, "ContextMenu");
                        WriteStatus(dt, EnumFlag.Other, sINfo, true, false);
                    }
                    break;
                case "調節バー設定":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    // When the menu was opened from the overall adjustment form, its title control
                    // in the preference form is targeted instead of the bar page.
                    if (oMenuSourceControl != null && oMenuSourceControl == oFmBarEach) {
                        PrefControl(oFmPref.cxEachTitle, 0.3, false);
                    }
                    else {
                        oFmPref.ShowPreference(EPref.Bar);
                    }
                    break;

                case "メータ":
                    string sTagName1 = "閉じる";
                    if (fmMeter.bShowHideMeter()) {
                        sTagName1 = "表示"; // fmbar.Visible == false で、表示する場合
                    }
                    Log(dt, EnumFlag.Other, "メータ表示切替 " + sTagName1, "ContextMenu"); break;
                case "メータを表示":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    fmMeter.ShowHideMeter(true);
                    break;
                case "メータを閉じる":
                    fmMeter.ShowHideMeter(false);
                    break;
                case "メータの位置を戻す":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    fmMeter.RevertLocAndSize(EnumClose.LeftTop, false);
                    break;
                case "メータのサイズを戻す":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    fmMeter.RevertLocAndSize(EnumClose.Size, false);
                    break;
                case "メータ設定":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    oFmPref.ShowPreference(EPref.Meter);
                    break;
                case "ピークをリセットする":
                    fmMeter.ResetMeterValue(); break;

                case "音量制限":
                    SwitchLimit(); break;

                case "全ての電源プランを既定に戻す":
                    // Confirmation with the second button as default; anything but OK leaves the
                    // plans untouched.
                    if (MsgBoxA.MBox(oFmBar, "（警告）この機能は動作試験をしていません。期待の動作を\r\n　しない恐れや予期しない結果を招く恐れがあります。\r\n\r\n（注意）作成したカスタムプランは全て削除され、システム\r\n　既定プランの内容は全て既定の値に戻るでしょう。\r\n\r\n本当に実行しますか。",
                          sMyName, MsgBoxA.MBBtns.OKCancel, MsgBoxA.MBIcon.Exclamation, MsgBoxA.MBDBtn.Bt2) != DialogResult.OK) {
                        break;
                    }
                    string sInfo = sClicked;
                    string sResult = "";
                    // Brightness is captured before the plans are reset, so it can be written back
                    // to every plan when KeepBright is SetAllScheme.
                    int iBright = oPowerSetting.iBright;
                    // A non-zero return means failure; the Win32 error text is logged and 失敗
                    // appended to the message.
                    if (NativeMethods.PowerRestoreDefaultPowerSchemes() != 0) {
                        sResult = Util.sWin32Error();
                        LogError("ctMenuItemClicked(): PowerRestoreDefaultPowerSchemes()", sResult);
                        sInfo += " 失敗";
                    }
                    else {
                        UpdateIfPowerSchemeListChanged();
                        if (oOther.KeepBright == EKeepBright.SetAllScheme) {
                            bSetBrightnessAllScheme(iBright);
                        }
                    }
                    Log(dt, EnumFlag.Other, sInfo, sResult);
                    WriteStatus(dt, EnumFlag.Other, sInfo, true, true);
                    break;
                case csAuto:
                    SwitchAuto("ContextMenu"); break;

                case "設定画面を表示":
                case "設定":
                    // The preference page follows the form the menu came from: bar or overall
                    // adjustment opens the bar page, meter opens the meter page, anything else the
                    // current page.
                    EPref p = EPref.Current;
                    if (oMenuSourceControl is fmBar || oMenuSourceControl is fmBarEach) {
                        p = EPref.Bar;
                    }
                    else if (oMenuSourceControl is fmMeter) {
                        p = EPref.Meter;
                    }
                    oFmPref.ShowPreference(p);
                    break;

                case "表示サイズを初期化":
                    // Shift resets all three forms; otherwise only the form the menu was opened
                    // from, named in the confirmation text.
                    bool bAll = keys == Keys.Shift;
                    string smsg2 = bAll ? "調節バー、総合調節、メータ" : oMenuForm == oFmBar ? "調節バー" : (oMenuForm == oFmBarEach ? "総合調節" : (oMenuForm == oFmMeter ? "メーター" : "?"));
                    smsg2 += "の表示サイズを文字サイズを含めて既定に戻します。";
                    if (MsgBoxA.MBox(oMenuForm, smsg2, MsgBoxA.MBBtns.OKCancel) == DialogResult.OK) {
                        if (bAll) {
                            fmPreference.ResetFmBar(); fmPreference.ResetFmBarEach(); fmPreference.ResetFmMeter();
                        }
                        else {
                            if (oMenuForm == oFmBar) {
                                fmPreference.ResetFmBar();
                            }
                            else if (oMenuForm == oFmBarEach) {
                                fmPreference.ResetFmBarEach();
                            }
                            else if (oMenuForm == oFmMeter) {
                                fmPreference.ResetFmMeter();
                            }
                        }
                    }
                    break;

                case "カスタマイズ":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    Customize(oMenuSourceControl); break;
                case "リセット・再起動":
                    CloseContextMenu();
                    ResetSettings(oMenuSourceControl);
                    break;

                case "説明表示":
                case "ヘルプ":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    bExecuteCommand(EnumCmd.KHelp, "ContextMenu", false, EnumRequest.ManFlag); break;
                case "EeSilent について":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    EeSilent.ShowAbout(null); break;
                case "EeSilent 最新情報 WEB へ":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    NewInfoWeb(); break;

                case "終了":
                    Log(dt, EnumFlag.Other, sClicked, "ContextMenu");
                    // The close request is marked IniUpdate before the form is closed, so the
                    // closing path sees it.
                    eCloseRequest = EnumCloseRequest.IniUpdate;
                    oFmBar.Close();
                    break;
                case "終了をキャンセル":
                    // Clearing both flags cancels the pending show requests for the bar and the
                    // meter.
                    bShowBarCmd = false;
                    bShowMeterCmd = false;
                    WriteStatus(dt, EnumFlag.Other, sClicked, true, false);
                    Log(dt, EnumFlag.Other, sClicked, "");
                    break;
                case "［Enter］キーを入力する": // dgvCmdKey 内右クリック
                    var dgv = fmCmdHotKey.oFmCmdHotKey.dgvCmdKey;
                    // Without a selected command row there is nothing to assign, so the item does
                    // nothing.
                    if (dgv.SelectedRows.Count == 0) break;
                    int icmd = dgv.SelectedRows[0].Index;

                    var dc = oOther.dcCmdKey;
                    // If Enter is already bound to a command, the user is asked; on Yes it is
                    // removed from that command's list and from the key map, so the Add below
                    // cannot find a duplicate key.
                    if (dc.TryGetValue(Keys.Return, out EnumCmd e2)) {
                        int i = (int)e2;
                        dgv.Enabled = false;
                        DialogResult dr = MsgBoxA.MBox(fmCmdHotKey.oFmCmdHotKey, string.Format(
                            "{0}\r\nこのキーは、既に「{1}」に割り当てられています。\r\n\r\n「{2}」に変更しますか？",
                            Util.sKeyString(Keys.Return, " + ", false, true, false, false),
                            Params.saCommand[i], Params.saCommand[icmd]), sMyName, MsgBoxA.MBBtns.YesNo, MsgBoxA.MBIcon.Question, MsgBoxA.MBDBtn.Bt2);
                        dgv.Enabled = true;
                        dgv.Focus();
                        if (dr != DialogResult.Yes) {
                            break;
                        }
                        oOther.CmdKey[i].Remove(Keys.Return);
                        dc.Remove(Keys.Return);
                        fmCmdHotKey.oFmCmdHotKey.SetDgvCmdKeyColKey(i);
                    }
                    oOther.CmdKey[icmd].Add(Keys.Return);
                    dc.Add(Keys.Return, (EnumCmd)icmd);
                    fmCmdHotKey.oFmCmdHotKey.SetDgvCmdKeyColKey(icmd);
                    // The key list string and the tooltip are rebuilt after the binding changes.
                    fmCmdHotKey.sCmdKeyList = fmCmdHotKey.sListKey(true);
                    UpdateKeyListTooltip();
                    break;

                default:
                    string sError = null;
                    if (sClicked == oFmPref.lbVolIcon.Text) {
                        // Toggles the volume icon: index 0 becomes the saved SoundIconS, any other
                        // index becomes 0. Worked case: saved 2 and current 0 gives 2; current 2
                        // gives 0.
                        var eIcon = (EnumSoundIcon)(oOther.SoundIcon == 0 ? oOther.SoundIconS : 0);
                        oFmPref.cmbVolIcon.SelectedIndex = (int)eIcon;
                    }
                    else if (sClicked == oFmPref.lbMeterSens.Text) {
                        decimal d;
                        // Toggles sensitivity between its neutral value (0 dB, or 1.0 when linear)
                        // and the saved value; setting the numeric control passes the value on
                        // through the preference form.
                        if (oVolMeter.Decibel) {
                            d = oVolMeter.Sens_dB == 0.0 ? oVolMeter.Sens_dBS : 0;
                        }
                        else {
                            d = oVolMeter.Sensitivity == 1.0 ? oVolMeter.SensitivityS : 1;
                        }
                        oFmPref.nudMeterSens.Value = d;
                    }
                    else {
                        // Any item text not handled above is reported in a message box.
                        sError = "ctMenuItemClicked(): 未定義 sClicked: " + sClicked;
                    }
                    if (sError != null && sError != "") {
                        MsgBoxA.MBox(oFmBar, sError);
                    }
                    break;
            }
        }

        /// <summary>
        /// ctMenuPreset がクリックされた時に行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ctMenuPresetClicked(object sender, ToolStripItemClickedEventArgs e) {
            string sClicked = sSplitClicked(e, out _);
            CloseContextMenu();
            // Headers and the two submenu titles do nothing; the menu has already been closed.
            switch (sClicked) {
                case "プリセット設定":
                    oFmPref.ShowPreference(EPref.Preset); break;
                case "":
                case "プリセットを実行":
                case "現在値を設定":
                    break;
                default:
                    // The Tag is an int index: below the preset count it runs that preset,
                    // otherwise it names a current-value slot. Worked case: with 5 presets, Tag 6
                    // stores the current values into slot 1.
                    int idx = (int)e.ClickedItem.Tag;
                    string sRequest = "NotifyIcon";
                    // The request text names the source form, or NotifyIcon when the menu came
                    // from the tray icon.
                    if (oMenuSourceControl != null) sRequest = oMenuSourceControl.Name;
                    sRequest += " ContextMenu";
                    if (idx < Params.VolSetgs.Preset.Length) {
                        CancelCmdLineCmds(); // コマンドラインキャンセル
                        PresetVolume(idx, sRequest, oMenuSourceControl == oFmMeter, false);
                    }
                    else { // Current
                        fmPreference.SetPresetCurrent(idx - Params.VolSetgs.Preset.Length, null, true, sRequest);
                    }
                    break;
            }
        }
        /// <summary>
        /// ctMenuSilent がクリックされた時に行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ctMenuSilentClicked(object sender, ToolStripItemClickedEventArgs e) {
            string sClicked = sSplitClicked(e, out _);
            CloseContextMenu();
            string sError = "";
            switch (sClicked) {
                case "消音を解除する":
                    // Release acts only in a silent state; the state returns to Auto or Manual
                    // according to whether automatic volume is on.
                    if (eState == EnumState.Silent || eState == EnumState.SilentA) {
                        eState = bVolAuto ? EnumState.Auto : EnumState.Manual;
                        Log(DateTime.Now, EnumFlag.Silent, "消音解除", "ContextMenu");
                        oFmBar.UpdateViewStateChanged(false, true);
                    }
                    break;
                case "消音を設定する":
                    // Setting is skipped when already silent; SilentA is chosen instead of Silent
                    // while automatic volume is on.
                    if (eState != EnumState.Silent && eState != EnumState.SilentA) {
                        eState = bVolAuto ? EnumState.SilentA : EnumState.Silent;
                        Log(DateTime.Now, EnumFlag.Silent, "消音設定", "ContextMenu");
                        oFmBar.UpdateViewStateChanged(false, true);
                    }
                    break;
                case "有効/無効を切り替える":
                    // The command runs only when the clicked item is checked; the sender's name,
                    // or "?" for a null sender, is passed as the request source.
                    if (((ToolStripMenuItem)e.ClickedItem).Checked) {
                        bExecuteCommand(EnumCmd.SilentAllOff, sender == null ? "?" : ((ToolStripMenuItem)sender).Name, false, EnumRequest.Direct);
                    }
                    break;
                case "消音前に戻す":
                    CancelCmdLineCmds(); // コマンドラインキャンセル
                    // Returns to the state recorded at index iRevertSilent in the silent history.
                    RevertSilent(iRevertSilent, "ContextMenu", false, EnumRequest.RevertSilent); break; // 消音解除前の状態へ戻す
                case "消音履歴を消す":
                    if (MsgBoxA.MBox(oFmBar, "消音履歴を消します。",
                        MsgBoxA.MBBtns.OKCancel, MsgBoxA.MBDBtn.Bt2) == DialogResult.OK) {
                        // The silent history is cleared only after OK in the confirmation.
                        oVolSilent.loData.Clear();
                    }
                    break;
                case "消音設定":
                    oFmPref.ShowPreference(EPref.Silent); break;
                case "消音":
                case "":
                    break;
                default:
                    // An int Tag is a history index that is reverted to directly.
                    object oRev = e.ClickedItem.Tag; // 戻る[ 1:0:-1 ]
                    if (oRev is int) {
                        int j = (int)oRev;
                        Log(DateTime.Now, EnumFlag.Program, "Back", j.ToString());
                        CancelCmdLineCmds(); // コマンドラインキャンセル
                        RevertSilent(j, "ContextMenu", false, EnumRequest.RevertSilent);
                    }
                    else { // MediaKey 用消音項目
                        bool bFound = false;
                        // Other items are matched by text against Params.saSilent; the matching
                        // row in the preference grid is selected and the preference handler is
                        // invoked with bCtMenuRequest set only for the duration of that call.
                        for (int i = 0; i < Params.saSilent.Length; i++) {
                            if (sClicked == Params.saSilent[i]) {
                                oFmPref.dgvSilent.Rows[i].Selected = true;
                                fmPreference.bCtMenuRequest = true;
                                ctMenuPrefClicked(oFmPref.cxSilentEnable, e);
                                fmPreference.bCtMenuRequest = false;
                                bFound = true;
                                break;
                            }
                        }
                        if (!bFound) {
                            sError = "未定義のメニュー項目を検出しました。 sClicked: " + sClicked;
                        }
                    }
                    break;
            }
            // Unmatched items are logged as errors with the method name instead of being shown to
            // the user.
            if (sError != "") {
                LogError("Error in " + Util.sMethodName(false, false, "()", ""), sError);
            }
        }
        #endregion
    }
}
