/*
 * Rebuilds a ContextMenuStrip from scratch each time it is called, picking one of three layouts
 * from the control the menu was opened on. A DualProgressBar gets meter settings, a ProgressBarEx
 * gets a short menu chosen by the bar kind in its Tag, and any other source gets the full menu:
 * mute, bars, meter, presets, auto, volume limit, preferences, help and exit. The modifier keys
 * held at build time matter: Shift forces the extended preference entries and Ctrl is passed on to
 * the audio device submenu. The method stores the source control and its form in shared static
 * fields and clears dcPrefMenu. Clicks are routed to the shared ct*Clicked handlers and to one
 * inline handler for the mute submenu.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;

using System.Management;
using ProgressODoom;
using Library;
using static Library.Util;

namespace EeSilent {
    #region "フォーム：fmBar"

    internal partial class fmBar : Form {
        #region PrivateMethod

        /// <summary>
        /// Every call starts by clearing dcPrefMenu and disposing the items already in oMenu, so
        /// opening the menu again never piles new entries on top of old ones. All enabled, checked
        /// and tooltip states are snapshots taken at this moment and are not refreshed while the
        /// menu stays open.
        /// </summary>
        private static void MakeContextMenu(ContextMenuStrip oMenu) {

            dcPrefMenu.Clear();
            DisposeMenuItemsIf(oMenu);
            // Keys are sampled once here, so only modifiers held at build time change the layout;
            // pressing Shift after the menu is shown has no effect on it.
            Keys kaShift = Control.ModifierKeys;

            bool bShift = (kaShift & Keys.Shift) != 0; // プリセット設定は Ctrl 追加
            bool bCtrl  = (kaShift & Keys.Control) != 0;

            // Shift alone turns on the extended preference entries even when the PrefMenuExtend
            // setting is off.
            bool bPrefMenuExtend = oOther.PrefMenuExtend || bShift;

            // SourceControl can be null, and then oMenuForm is null too; every later test against
            // oMenuForm then falls to its "no known form" branch.
            oMenuSourceControl = oMenu.SourceControl;
            oMenuForm = (oMenuSourceControl == null) ? null : oMenuSourceControl.FindForm();

            Font oMenuFont;
            // The bool that bMenuFontSys returns is ignored; only the font it writes to oMenuFont
            // is used.
            bMenuFontSys(oMenuForm, out oMenuFont);
            oMenu.Font = oMenuFont;
            ToolStripMenuItem oItem;
            ToolStripMenuItem oItem2;

            bool bBV;
            bool bBool;
            bool bBool2;
            bool bBool3;
            string sText;
            string sText2;
            double[] daValue;
            Point  oPoint;

            // --- ToolStripItemClickedEventHandler の登録 ----------------------

            ToolStripItemClickedEventHandler ctPrefClicked;
            // A single handler instance is built here and shared by several AddMenuNud and
            // AddMenuComboBox calls below.
            ctPrefClicked = new ToolStripItemClickedEventHandler(ctMenuPrefClicked);

            // - プログレスバー --------------------------------------------------

            if (oMenuSourceControl is ProgressODoom.DualProgressBar) {

                // When the menu font is judged too big the tooltip is dropped (null); only the M,
                // L and O checkboxes receive this tooltip at all.
                ToolTip oToolTip = (bFontTooBig(oMenu.Font) ? null : oFmPref.toolTip);

                AddMenuCheckBox(oMenu, oFmPref.cxMeterSingleBar, "S", null, null);
                AddMenuCheckBox(oMenu, oFmPref.cxMeterMonoSt , "M", null, oToolTip);
                AddMenuCheckBox(oMenu, oFmPref.cxMeterPost   , "P", null, null);

                sText2 = "";

                // Linear and dB modes get different preset lists. bBool reports whether the
                // sensitivity is away from its neutral value, which is 1 in linear mode and 0 in
                // dB mode, and only the dB list gets the " dB" suffix.
                if (oVolMeter.Decibel == false) {
                    daValue =  new double[10] {0.2, 0.5, 1, 2, 5, 10, 20, 50, 100,  1000};
                    bBool   = (oVolMeter.Sensitivity != 1);
                } else {
                    daValue =  new double[10] {-30, -20, -10, 0, 10, 20, 30, 40, 50,  60};
                    bBool   = (oVolMeter.Sens_dB != 0);
                    sText2  = " dB";
                }

                AddMenuNud(
                    oMenu, oFmPref.nudMeterSens, daValue, ctPrefClicked, oFmPref.lbMeterSens.Text, "F", bBool, sText2);

                AddMenuCheckBox(oMenu, oFmPref.cxMeterDecibel, "D", null, null);
                AddMenuComboBox( oMenu, null, oFmPref.cmbMeterMin, ctPrefClicked, "dB 時の最小レベル", "N", null, false);
                AddMenuCheckBox(oMenu, oFmPref.cxMeterHideLevel   , "L", null, oToolTip);
                AddMenuCheckBox(oMenu, oFmPref.cxMeterHideOver    , "O", null, oToolTip);

                AddMenuItem(oMenu, "ピークをリセットする", "R", null, true, false, true);

                daValue = new double[10] {0, 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 50};

                // Clicks anywhere in this peak hold submenu go to PeakHoldTimeDropDownItemClicked,
                // not to ctPrefClicked.
                ToolStripMenuItem oItemPkTime = AddMenuItem(oMenu, oFmPref.lbMeterPeakHold.Text, "K", null, true);
                oItemPkTime.DropDownItemClicked += PeakHoldTimeDropDownItemClicked;

                NumericUpDownA oNudPkTime = oFmPref.nudMeterPeakHold;

                // iPkTime numbers the presets, and (char)(48 + n) turns index n into the digit
                // '0'..'9', so each of the ten presets gets its own digit letter.
                int iPkTime = 0;
                sText   = " " + oFmPref.lbMeterPeakHoldU.Text + "  ";
                bBool   = false;

                // The current hold time is merged into the sorted presets exactly once. With 0.3,
                // nothing is added for 0, 0.1 and 0.2; at 0.5 the test 0.3 < 0.5 inserts a "C"
                // item for 0.3 just before it and sets bBool. With 1 the preset itself matches at
                // 107 and no extra item is made. With 100 nothing matches, and 115 appends it at
                // the end.
                foreach (double dVal in daValue) {
                    if (!bBool && oVolMeter.PeakHoldTime < dVal) {
                        bBool = true;
                        oItem = AddMenuItem(oItemPkTime, oVolMeter.PeakHoldTime.ToString() + sText, "C", oNudPkTime, true);
                        if (oVolMeter.PeakHold == false) {
                            // ラジオボタン風
                            oItem.Checked = true;
                        }
                    }
                    oItem = AddMenuItem(oItemPkTime, dVal.ToString() + sText, ((char)(48 + iPkTime++)).ToString(), oNudPkTime, true);

                    // The check mark goes on a time entry only while PeakHold is off; when
                    // PeakHold is on, the hold item added at 122 carries the check, so only one of
                    // them shows as selected.
                    if (oVolMeter.PeakHoldTime == dVal) {
                        bBool = true;
                        if (oVolMeter.PeakHold == false) {
                            // ラジオボタン風
                            oItem.Checked = true;
                        }
                    }
                }
                // Reached only when the hold time is above the largest preset (50), because any
                // smaller or equal value has already set bBool inside the loop.
                if (!bBool) {
                    AddMenuItem(oItemPkTime, oVolMeter.PeakHoldTime.ToString() + sText,
                        "C", oNudPkTime, true, oVolMeter.PeakHold == false);
                }

                // This combo box goes on the top-level meter menu, not in the peak hold submenu,
                // but it is given the peak hold click handler.
                AddMenuComboBox(
                    oMenu, oFmPref.cmbMeterPeakDate, PeakHoldTimeDropDownItemClicked, oFmPref.lbMeterPeakDate.Text, "T", null, true);
                AddMenuItem(oItemPkTime, oFmPref.cxMeterPeakHold.Text, "H", null, true, oVolMeter.PeakHold);
                AddMenuItem(oItemPkTime, "他の値に設定", "R", oNudPkTime, true, false, true);

                AddMenuCheckBox(oMenu, oFmPref.cxMeterSmooth, "C", null, null);

                daValue = new double[10] {0, 1, 2, 5, 10, 20, 50, 100, 200, 500};
                AddMenuNud(oMenu, oFmPref.nudMeterPeakDown,
                    daValue, ctPrefClicked, "ピーク間下降速度", "V", false, " " + oFmPref.lbMeterPeakDownU.Text.Replace(" ", ""));

                AddMenuCheckBox(oMenu, oFmPref.cxMeterAxsis, "G", null, null);

                // Gloss is shown as three states: Checked when all three meter gloss flags are on,
                // Indeterminate when only some are on, and Unchecked when none are.
                oMenu.Items.Add(new ToolStripSeparator());
                oItem = AddMenuItem(oMenu, "バーに光沢を付ける", "Q", oFmMeter, true);
                oItem.CheckState = CheckState.Unchecked;

                if (oVolMeter.GlossBarFg && oVolMeter.GlossBarBg && oVolMeter.GlossBarPk) {
                    oItem.CheckState = CheckState.Checked;
                } else if (oVolMeter.GlossBarFg || oVolMeter.GlossBarBg || oVolMeter.GlossBarPk) {
                    oItem.CheckState = CheckState.Indeterminate;
                }

                daValue = new double[7] {10, 20, 30, 40, 50, 70, 100};
                AddMenuNud(oMenu, oFmPref.nudMeterUpdate,
                    daValue, ctPrefClicked, oFmPref.lbMeterUpdate.Text, "I", false, " " + oFmPref.lbMeterUpdateU.Text);

                daValue = new double[9] {1, 2, 3, 4, 5, 7, 10, 15, 20};
                AddMenuNud(oMenu, oFmPref.nudMeterAckDur,
                    daValue, ctPrefClicked, oFmPref.lbMeterAckDur.Text, "J", false,
                            " " + oFmPref.lbMeterAckDurU.Text);

                // Meter menus end here; none of the main menu items below are added.
                return;
            }

            // - プログレスバー ---------------------------------------------------
            if (oMenuSourceControl is ProgressODoom.ProgressBarEx) {
                // Tag is expected to hold an EnumBar. Any value above LastBar is treated as Sound,
                // so that the switch always has a case for it.
                EnumBar eBarK = (EnumBar)oMenuSourceControl.Tag;

                if (eBarK > EnumBar.LastBar) {
                    eBarK = EnumBar.Sound;
                }

                switch (eBarK) {
                    #region 音量

                    case EnumBar.Sound: {
						    // The channel submenu is added first, and it receives the
						    // extended-preference flag.
						    AddChannelMenu(oMenu, null, null, bPrefMenuExtend);

                            AddMenuCheckBox(oMenu, oFmPref.cxDecibel, "D", null, null);
                            // bNeedShow decides whether the "show overall control" item is enabled
                            // for this menu.
                            bBool3 = Util.bNeedShow(oFmBarEach, true, oMenu);
                            AddMenuItem(oMenu, "総合調節を表示", "K", null, bBool3);

                            oMenu.Items.Add(new ToolStripSeparator());

                            AddFadeManualMenu(oMenu, null, out daValue);

                            oMenu.Items.Add(new ToolStripSeparator());
						    oItem = AddMenuItem(oMenu, "対象音量デバイス", "V", null, true);
                            // Device clicks are handled by ctAudioDeviceClicked. bCtrl is used
                            // only here, on the device submenu.
                            oItem.DropDownItemClicked += ctAudioDeviceClicked;
						    AddAudioDeviceMenu(oItem, bPrefMenuExtend, bCtrl);

						    oItem = AddMenuItem(oMenu, "バーに光沢を付ける", "Q", oFmBar, true);
                            oItem.CheckState = CheckState.Unchecked;

                            // Bar gloss has only two flags. Both on gives Checked, exactly one on
                            // gives Indeterminate, and neither on leaves it Unchecked; the same
                            // rule repeats in every bar case below.
                            if ( oVolBar.GlossFg &&  oVolBar.GlossBg) {
							    oItem.CheckState = CheckState.Checked;
						    } else if ((oVolBar.GlossFg) || (oVolBar.GlossBg)) {
							    oItem.CheckState = CheckState.Indeterminate;
						    }

                            oItem = AddMenuComboBox(
                                oMenu, null, oFmPref.cmbVolIcon, ctMenuPrefClicked, oFmPref.lbVolIcon.Text, "I", null, false);
                            // The icon item shows a check for every SoundIcon setting except
                            // MuteMm.
                            oItem.Checked = (oOther.SoundIcon != EnumSound.MuteMm);
					    }
					    break;

                    #endregion 音量

                    #region 明るさ

                    // Brightness adds the saver and power scheme entries, and CpuMin and CpuMax
                    // add only the power scheme; after that all three add the same gloss item and
                    // CPU icon checkbox.
                    case EnumBar.Bright: {
						    AddSaverMenu(oMenu, bPrefMenuExtend);

						    AddPowerSchemeMenu(oMenu, bPrefMenuExtend);

						    oMenu.Items.Add(new ToolStripSeparator());

						    oItem = AddMenuItem(oMenu, "バーに光沢を付ける", "Q", oFmBar, true);
                            oItem.CheckState = CheckState.Unchecked;

						    if ((oVolBar.GlossFg) && (oVolBar.GlossBg)) {
							    oItem.CheckState = CheckState.Checked;
						    }  else if ((oVolBar.GlossFg) || (oVolBar.GlossBg)) {
							    oItem.CheckState = CheckState.Indeterminate;
						    }
						    AddMenuCheckBox(oMenu, oFmPref.cxIconCpuMax, "I", null, null);
					    }
					    break;

                    #endregion

                    case EnumBar.CpuMin: {
						    AddPowerSchemeMenu(oMenu, bPrefMenuExtend);

						    oMenu.Items.Add(new ToolStripSeparator());

						    oItem = AddMenuItem(oMenu, "バーに光沢を付ける", "Q", oFmBar, true);
                            oItem.CheckState = CheckState.Unchecked;

						    if (oVolBar.GlossFg && oVolBar.GlossBg) {
							    oItem.CheckState = CheckState.Checked;
						    } else if (oVolBar.GlossFg || oVolBar.GlossBg) {
							    oItem.CheckState = CheckState.Indeterminate;
						    }
						    AddMenuCheckBox(oMenu, oFmPref.cxIconCpuMax, "I", null, null);
					    }
					    break;

                    case EnumBar.CpuMax: {
						    AddPowerSchemeMenu(oMenu, bPrefMenuExtend);

						    oMenu.Items.Add(new ToolStripSeparator());

						    oItem = AddMenuItem(oMenu, "バーに光沢を付ける", "Q", oFmBar, true);
                            oItem.CheckState = CheckState.Unchecked;

						    if (oVolBar.GlossFg && oVolBar.GlossBg) {
							    oItem.CheckState = CheckState.Checked;
						    } else if (oVolBar.GlossFg || oVolBar.GlossBg) {
							    oItem.CheckState = CheckState.Indeterminate;
						    }
						    AddMenuCheckBox(oMenu, oFmPref.cxIconCpuMax, "I", null, null);
					    }
					    break;
                }

                // The cancel-exit item appears only while a bar or meter command flag is set.
                if (bShowBarCmd || bShowMeterCmd) {
                    oMenu.Items.Add(new ToolStripSeparator());
                    AddMenuItem(oMenu, "終了をキャンセル", "C", null, true);
                }

				// Bar menus end here as well.
				return;
			}

            // Opening the menu on the meter restarts the meter's auto-hide handling.
            if (oMenuForm is fmMeter) {
                fmMeter.ResetAutoHide();
            }

            // - キーボード ------------------------------------------------------

            bBool = false;
            // Enter キー押し下げは fmCmdHotKey(何かを押したらキーを入力する場合）からのメニューのみ可
            fmCmdHotKey oFmCmd = fmCmdHotKey.oFmCmdHotKey;

            // The Enter key item is added only when the menu came from the command grid with
            // exactly one row selected. It is enabled while that row's key list has no Enter yet,
            // and bBool then becomes true so the mute item below gets true as its last argument
            // instead of false.
            if (oFmCmd != null && oMenuSourceControl == oFmCmd.dgvCmdKey && oFmCmd.dgvCmdKey.SelectedRows.Count == 1) {
                bBool = (oOther.CmdKey[oFmCmd.dgvCmdKey.SelectedRows[0].Index].IndexOf(Keys.Enter) < 0);

                AddMenuItem(oMenu, "［Enter］キーを入力する", "E", null, bBool);
                bBool = true;
            }

            // The mute item is checked while muted, and it also holds the mute, timed mute and
            // timing entries as a submenu.
            ToolStripMenuItem oMuteMenu = AddMenuItem(oMenu, csMute, "M", null, true, bMuteNow, bBool);

            string sTip = bMuteNow ? "ミュートを解除します。" : "ミュートします。";
            oMuteMenu.ToolTipText = sTip;

            ToolStripMenuItem oMute;
            oMute = AddMenuItem(oMuteMenu, csMute, "M", null, true, bMuteNow, false);
            oMute.ToolTipText = sTip;

            // bTimer records whether a timed mute was running when the menu was built; the click
            // handler below uses this value and reads the timer again before acting.
            bool bTimer = oFmBar.tmMuteTime.Enabled;

            ToolStripMenuItem oMuteTime = AddMenuItem(oMuteMenu, "時間ミュート", "T", null, true, bTimer);

            if (bTimer) {
                oMuteTime.ToolTipText = "ミュート時間を延長します。";
            } else {
                oMuteTime.ToolTipText = "ミュートし、指定時間後解除します。";
            }

            oMuteMenu.DropDownItems.Add(new ToolStripSeparator());

            daValue =  new double[10] {10, 30, 60, 120, 180, 240, 300, 600, 1800, 3600};

            NumericUpDownA nudMuteTime = oFmPref.nudMuteTime;
            // The "#,0" format adds thousands separators, so 3600 shows as "3,600".
            sTip = string.Format("時間ミュート {0:#,0} 秒", nudMuteTime.Value);
            AddMenuNud(oMuteMenu, nudMuteTime, daValue, ctPrefClicked, sTip, "S", false, " 秒", null, "#,0");

            nudMuteTime = oFmPref.nudMuteTimeEx;

            // A positive MuteTimeEx means the extension is counted in seconds and keeps the same
            // second presets as above. Zero or below switches to a percent list, so 50 there reads
            // "50 %".
            if (oOther.MuteTimeEx > 0) {
                sText = " 秒";
            } else {
                daValue =  new double[8] {10, 20, 30, 40, 50, 70, 100, 200};
                sText = " %";
            }

            sTip = string.Format("時間ミュート延長 {0:#,0}{1}", nudMuteTime.Value, sText);
            AddMenuNud(oMuteMenu, nudMuteTime, daValue, ctPrefClicked, sTip, "E", false, sText, null, "#,0");

            ToolStripMenuItem oMuteFade;
            // This item is enabled only when fading on manual changes is on; otherwise a tooltip
            // explains why it is unavailable.
            oMuteFade = AddMenuItem(oMuteMenu, "手動ミュートでのフェード", "F", null,
                                    Params.VolSetgs.Fade.AtManual, false);

            if (Params.VolSetgs.Fade.AtManual == false) {
                oMuteFade.ToolTipText = ("「手動では音量を徐々に変える」が\r\n非設定のため無効。");
            }

            AddFadeMuteMenu(true, oMuteFade);

            // Only two entries are handled here. oMute toggles mute. oMuteTime closes the menu
            // first; if a timer was running at build time it stops it if it is still running,
            // otherwise it starts a timed mute. A status message and a log line are written only
            // on the cancel path, because sMsg stays null in every other path.
            oMuteMenu.DropDownItemClicked += (object sender, ToolStripItemClickedEventArgs e) => {
                ToolStripItem oItemA = e.ClickedItem;

                DateTime dtClick = DateTime.Now;
                string   sMsg    = null;

                if (oItemA == oMute) {
                    SwitchMute(oMenu.Name);
                } else if (oItemA == oMuteTime) {
                    oMenu.Close();

                    if (bTimer) {
                        bTimer = oFmBar.tmMuteTime.Enabled;

                        if (bTimer) {
                            oFmBar.tmMuteTime.Stop();
                        }
                        // Adding null to a string leaves it unchanged, so the "already ended" note
                        // is appended only when the timer had stopped before the click.
                        sMsg = "時間ミュート キャンセル" + (bTimer ? null : "（既に終了）");
                    } else {
                        oFmBar.MuteTime(oMenu.Name);
                    }
                }

                if (sMsg != null) {
                    WriteStatus(dtClick, EnumFlag.Manual, sMsg);
                    Log(dtClick, EnumFlag.Manual, sMsg);
                }
            };

            // This visibility snapshot decides the tooltip wording: it offers to close the bar
            // when the bar is visible and to show it otherwise.
            bBool = oFmBar.Visible;
			oItem = AddMenuItem(oMenu, "調節バー", "B", null, true, oFmBar.Visible, true);

            sText = "";

            // Any eControl value outside these four cases leaves the label empty.
            switch (eControl) {
                case EnumBar.Sound   : sText = "音量";  break;
                case EnumBar.Bright  : sText = "明るさ"; break;
                case EnumBar.CpuMin  : sText = "速さ最小"; break;
                case EnumBar.CpuMax  : sText = "速さ最大"; break;
            }

            oItem.ToolTipText = ((bBool) ? sText + "バーを閉じます。"
                                         : sText + "バーを表示します。");
            oItem.DropDownItemClicked += oFmBar.ctMenuItemClicked;

            bBool2 = Util.bNeedShow(oFmBar, true, oMenu);

            // Each "show bar" item is enabled when it names a bar other than the current one, or
            // when bNeedShow allows showing the current bar again.
            AddMenuItem(oItem, "音量バーを表示", "S", null, eControl != EnumBar.Sound || bBool2);
            AddMenuItem(oItem, "明るさバーを表示", "I", null, eControl != EnumBar.Bright || bBool2);
            AddMenuItem(oItem, "速さ最小バーを表示", "E", null, eControl != EnumBar.CpuMin || bBool2);
            AddMenuItem(oItem, "速さ最大バーを表示", "F", null, eControl != EnumBar.CpuMax || bBool2);
            AddMenuItem(oItem, "調節バーを閉じる", "C", null, oFmBar.Visible);

            if (oMenuForm != null && oMenuForm == oFmBarEach) {
                // oPoint0 is turned into screen coordinates so it can be compared with the stored
                // close-time position.
                oPoint = oFmBarEach.PointToScreen(oPoint0);

                // Restore position is enabled when the window is away from its saved position, or
                // when CancelRevert is on and a cancel snapshot exists (X is not ciOutScreen). It
                // is checked only when that snapshot exists and eEachCancel is not None.
                bBV = (oVolView.oEachClose.X != oPoint.X || oVolView.oEachClose.Y != oPoint.Y);
                bBool2 = bBool = (oOther.CancelRevert && oVolView.oEachCloseS.X != ciOutScreen);

                bBV |= bBool;
                bBool = (bBool && oVolView.eEachCancel != EnumPos7.None);
                bBool3 = bBV;

                AddMenuItem(oItem, "総合調節の位置を戻す", "G", null, bBV, bBool, true);

                // Restore size needs a saved width. It is then enabled when width, height or, with
                // unfixed font size, the font size differs; the font counts as different only when
                // its size is more than cfFontSizeSame away from SizeSave[10].
                bBool = (oVolView.oEachClose.Width != 0
                         && (oVolView.oEachClose.Width != oFmBarEach.ClientSize.Width
                             || oVolView.oEachClose.Height != fmBarEach.iClientHeight(oVolBar.BarEachBarHeight, false)
                             || (oOther.FixFontSize == false
                                 && Math.Abs(oVolBar.BarEachFont.Size - oOther.SizeSave[10]) > cfFontSizeSame)));

                bBool2 = (oOther.CancelRevert && oVolView.oEachCloseS.Width != 0);
                bBV    = (bBool || bBool2);

                // Checked only when the cancel snapshot alone enables the item, meaning the
                // current size already matches the saved one.
                AddMenuItem(oItem, "総合調節のサイズを戻す", "Z", null, bBV, (bBool2 && !bBool), false);

                // The remember item is enabled whenever either restore item above is enabled; its
                // tooltip shows the stored location, size and time.
                bBV |= bBool3;

                oItem2 = AddMenuItem(oItem, "総合調節の位置・サイズを記憶", "Q", null, bBV);
                oItem2.ToolTipText = sTipLocAndSize(oVolView.oEachClose, oVolView.oEachCloseSize, oVolView.dtEachClose);
            } else {
                oPoint = oFmBar.PointToScreen(oPoint0);

                // Same rules as the overall-control branch, applied to the bar's oClose fields.
                // Here the size test also compares the stored bar height with pbeBar, and it uses
                // bBarFontsSameSize for the font check.
                bBV = (oVolView.oClose.X != oPoint.X || oVolView.oClose.Y != oPoint.Y);
                bBool2 = bBool = (oOther.CancelRevert && oVolView.oCloseS.X != ciOutScreen);

                bBV |= bBool;
                bBool = (bBool && oVolView.eCancel != EnumPos7.None);
                bBool3 = bBV;

                AddMenuItem(oItem, "調節バーの位置を戻す", "G", null, bBV, bBool, true);

                bBool = (oVolView.oClose.Width != 0
                         && (oVolView.oClose.Width  != oFmBar.ClientSize.Width
                             || oVolView.oClose.Height != oFmBar.ClientSize.Height
                             || oVolView.oCloseSize.Height != oFmBar.pbeBar.Height
                             || (oOther.FixFontSize == false && bBarFontsSameSize() == false)));

                bBool2 = (oOther.CancelRevert && oVolView.oCloseS.X != ciOutScreen);
                bBV    = (bBool || bBool2);

				AddMenuItem(oItem, "調節バーのサイズを戻す", "Z", null, bBV, (bBool2 && !bBool), false);

                bBV |= bBool3;

                oItem2 = AddMenuItem(oItem, "調節バーの位置・サイズを記憶", "Q", null, bBV);
                oItem2.ToolTipText = sTipLocAndSize(oVolView.oClose, oVolView.oCloseSize, oVolView.dtClose);

                bBool2 = Util.bNeedShow(oFmBarEach, true, oMenu);
				AddMenuItem(oItem, "総合調節を表示", "K", null, bBool2, false, true);
			}

            // The bar's preference entries are placed under the bar submenu.
            AddPreferenceMenu(bPrefMenuExtend, oItem, "調節バー", oMenuForm, "", false);

            // --- メータ ---------------------------

            bBool2 = Util.bNeedShow(oFmMeter, true, oMenu);

			bBool = oFmMeter.Visible;

            oItem = AddMenuItem(oMenu, "メータ", "V", null, true, bBool);
            oItem.ToolTipText = (bBool ? "メータを閉じます。" : "メータを表示します。");

            oItem.DropDownItemClicked += oFmBar.ctMenuItemClicked;
            AddMenuItem(oItem, "メータを表示", "S", null, bBool2);

            bBool = oFmMeter.Visible;
            AddMenuItem(oItem, "メータを閉じる", "C", null, bBool, false);

            oPoint = oFmMeter.PointToScreen(oPoint0);

            // Meter position uses the same rule as the bars: it differs from oClose, or a
            // CancelRevert snapshot exists.
            bBV = (oPoint.X != oVolMeter.oClose.X || oPoint.Y != oVolMeter.oClose.Y);
            bBool2 = bBool = (oOther.CancelRevert && oVolMeter.oCloseS.X != ciOutScreen);

            bBV |= bBool;
            bBool = (bBool && oVolMeter.eCancel != EnumPos7.None);
            bBool3 = bBV;

            AddMenuItem(oItem, "メータの位置を戻す", "G", null, bBV, bBool, true);

            int iClientHeight = oFmMeter.ClientSize.Height;
            int iBarWidth;

            // For a single bar, or for mono display while the data is not stereo, MeterSize
            // recomputes the expected client height from the stored close size; otherwise the
            // current client height is used for the comparison.
            if (fmMeter.bSingleBar || (oVolMeter.MonoStereo && fmMeter.MonoStData.bStereo == false)) {
                fmMeter.MeterSize(false, oVolMeter.oCloseSize.Width, oVolMeter.oCloseSize.Height,
                                  out iBarWidth, out iClientHeight);
            }

            bBool = (oVolMeter.oClose.Width != 0
                     && (oFmMeter.dpsBar0.Height != oVolMeter.oCloseSize.Height
                         || oFmMeter.ClientSize.Width != oVolMeter.oClose.Width
                         || iClientHeight != oVolMeter.oClose.Height
                         || (oOther.FixFontSize == false && bMeterFontsSameSize() == false)));

            bBool2 = (bBool || oVolMeter.oCloseS.Width != 0);
            // Size restore is enabled when the size differs, or when CancelRevert is on and a
            // snapshot width is stored. It is checked when enabled only because of that snapshot.
            bBV    = (bBool || (oOther.CancelRevert && oVolMeter.oCloseS.Width != 0));

            AddMenuItem(oItem, "メータのサイズを戻す", "Z", null, bBV, (bBV && bBool == false));

            bBV |= bBool3;

            oItem2 = AddMenuItem(oItem, "メータの位置・サイズを記憶", "Q", null, bBV);
            oItem2.ToolTipText = sTipLocAndSize(oVolMeter.oClose, oVolMeter.oCloseSize, oVolMeter.dtClose);

            // Clicks in the meter's remember submenu go to the shared preference handler.
            oItem2.DropDownItemClicked += ctPrefClicked;

            AddPreferenceMenu(bPrefMenuExtend, oItem, "メータ", oMenuForm, "", false);

            AddSilentMenu(oMenu, bPrefMenuExtend, true);

            // --- プリセット ---------------------------

            oItem = AddMenuItem(oMenu, "プリセット", "P", null, true);
            oItem.DropDownItemClicked += ctMenuPresetClicked;

            oItem2 = AddMenuItem(oItem, "プリセットを実行", "E", null, true);
            oItem2.DropDownItemClicked += ctMenuPresetClicked;


            // Labels and tooltips are built once and reused by both preset submenus.
            string[] sPreTip = new string[Params.VolSetgs.Preset.Length];
            string[] sPreText = new string[Params.VolSetgs.Preset.Length];

            for (int i = 0; i < Params.VolSetgs.Preset.Length; i++) {
                string sTime = fmPreference.sTimeAct(Params.VolSetgs.Preset[i]);

                // Times longer than 24 characters keep their full text as the tooltip and are cut
                // to 22 characters plus "…", so a 30-character time shows 23 characters.
                if (sTime.Length > 24) {
                    sPreTip[i] = sTime;
                    sTime = sTime.Substring(0, 22) + "…";
                }
                sPreText[i] = string.Format("{0}: {1}{2}", i , sTime, (oOther.ShortCut ? "  " : ""));

                ToolStripMenuItem oItem3;
                // A preset's tag is its index, and it is enabled only when its time text is not
                // empty. The letter is index % 10, so digits repeat when there are more than ten
                // presets.
                oItem3 = AddMenuItem(oItem2, sPreText[i], (i % 10).ToString(), i, sTime != "");

                if (sPreTip != null) {
                    oItem3.ToolTipText = sPreTip[i];
                }
            }

            oItem2 = AddMenuItem(oItem, "現在値を設定", "S", null, true);
            oItem2.ToolTipText = oFmPref.toolTip.GetToolTip(oFmPref.btPsCurrent);

            oItem2.DropDownItemClicked += ctMenuPresetClicked;

            for (int i = 0; i < Params.VolSetgs.Preset.Length; i++) {
                ToolStripMenuItem oItem3;
                // Tags are shifted by Preset.Length so ctMenuPresetClicked can tell "set current"
                // from "run". With 10 presets, setting preset 3 carries tag 13 while running it
                // carries 3.
                oItem3 = AddMenuItem(oItem2, sPreText[i], (i % 10).ToString(), i + Params.VolSetgs.Preset.Length, true);

                if (sPreTip != null) {
                    oItem3.ToolTipText = sPreTip[i];
                }
            }

            AddMenuItem(oItem, "プリセット設定", "R", null, true, false, true);

            // --- 自動 -------------------------------

            bBool = bReadyAuto();

			// Checked while auto is running. The tooltip offers to stop it when running, to start
			// it when bReadyAuto allows, and is empty otherwise.
			oItem = AddMenuItem(oMenu, csAuto, "A", null, true, bVolAuto);
            oItem.ToolTipText = bVolAuto ? "自動を終了します。" : bBool ? "自動を開始します。" : "";

			oItem.DropDownItemClicked += ctMenuAutoClicked;

            bBool2 = oVolTime.StartCurrent;

            // The two start options are enabled only when auto is stopped and ready. StartCurrent
            // makes exactly one of them checked.
            bBool3 = !bVolAuto & bBool;
            AddMenuItem(oItem, "今から開始", "B", null, bBool3, bBool2);
            AddMenuItem(oItem, "次から開始", "N", null, bBool3, !bBool2);

			AddMenuItem(oItem, "自動終了", "E", null, bVolAuto);
			AddMenuItem(oItem, "今の予定実行", "D", null, bBool);
			AddMenuItem(oItem, "次の予定通知", "Y", null, bBool);

			// Scene select is checked when a scene is chosen (index 0 or above) and enabled only
			// when the scene list has entries; each scene's tag is its index.
			bBool = (oVolTime.SceneIndex >= 0);
			bBool2 = (oVolTime.ListScene.Count > 0);
			ToolStripMenuItem oItemAuto = AddMenuItem(oItem, "シーン選択", "S", null, bBool2, bBool);
            oItemAuto.DropDownItemClicked += ctMenuAutoClicked;

            for (int i = 0; i < oVolTime.ListScene.Count; i++) {
                sText = oVolTime.ListScene[i].SceneName + "  ";
                bBool = (i == oVolTime.SceneIndex);

                AddMenuItem(oItemAuto, sText, (i % 10).ToString(), i, true, bBool);
            }
            AddPreferenceMenu(bPrefMenuExtend, oItem, csAuto, oMenuForm, "", false);
            AddSilentNoSoundMenu(oMenu, bPrefMenuExtend, true);

            // --- 音量制限 ---------------------------

            NumericUpDownA nudLimit = oFmPref.nudVolLimit;

            // Linear mode uses 100 as the no-limit value and the linear presets. dB mode uses the
            // negated DecibelNormal, the dB suffix and the dB presets.
            decimal       decLimit = 100;
            sText   = "";
            daValue = Params.daLimitLevel;

            if (bBar_dB) {
                decLimit = - oVolNum.DecibelNormal;
                sText    = sDecibel;
                daValue  = Params.daLimitLevel_dB;
            }

            // bBV means a limit is active, meaning the current limit differs from the no-limit
            // value. It marks the item and makes the tooltip offer to remove the limit.
            bBV = (oOther.VolLimit != decLimit);
            bool[] baDisable = new bool[daValue.Length];

            // Each preset below DecibelMin + 1 gets false and the rest get true. With DecibelMin
            // -60, dMin is -59, so -65 gets false and -50 gets true.
            double dMin = (double)oVolView.DecibelMin + 1;

            for (int i = 0; i < baDisable.Length; i ++) {
                if (daValue[i] < dMin) {
                    baDisable[i] = false;
                } else {
                    baDisable[i] = true;
                }
            }
            oItem = AddMenuNud(oMenu, nudLimit, daValue, ctPrefClicked, "音量制限",
                                "L", bBV, sText, baDisable);

            sTip = "音量制限を解除します。";

            // With no limit active, the tooltip offers the saved limit, using the dB form or the
            // linear form to match the bar mode.
            if (!bBV) {
                if (bBar_dB) {
                    sTip = string.Format("音量制限を {0} dB に設定します。", oOther.VolLimitSdB);
                } else {
                    sTip = string.Format("音量制限を {0} に設定します。", oOther.VolLimitS);
                }
            }
            oItem.ToolTipText = sTip;

            string csSnPref = "設定画面を表示";

            if (bPrefMenuExtend) {
                csSnPref = "設定";
            }
            // Settings is always enabled in extended mode; otherwise bNeedShow decides, based on
            // the preference form.
            bBool3 = (bPrefMenuExtend || Util.bNeedShow(oFmPref, true, oMenu));

            oItem = AddMenuItem(oMenu, csSnPref, "R", null, bBool3, false, true);

            // Extended mode turns the settings item into a submenu with seven category entries,
            // and their clicks go to ctMenuPrefClicked.
            if (bPrefMenuExtend) {
                oItem.DropDownItemClicked += ctMenuPrefClicked;
                AddPreferenceMenu(bPrefMenuExtend, oItem, "調節バー", oMenuForm, "B", true);
                AddPreferenceMenu(bPrefMenuExtend, oItem, "メータ", oMenuForm, "V", true);
                AddPreferenceMenu(bPrefMenuExtend, oItem, "消音", oMenuForm, "S", true);
                AddPreferenceMenu(bPrefMenuExtend, oItem, "プリセット", oMenuForm, "P", true);
                AddPreferenceMenu(bPrefMenuExtend, oItem, csAuto, oMenuForm, "A", true);
                AddPreferenceMenu(bPrefMenuExtend, oItem, "無音", oMenuForm, "N", true);
                AddPreferenceMenu(bPrefMenuExtend, oItem, "その他", oMenuForm, "O", true);
            }

			// Reset display size is enabled only when the menu was opened on the bar, the overall
			// control or the meter.
			bBool = ((oMenuForm != null)
                     && (oMenuForm == oFmBar
                         || oMenuForm == oFmBarEach
                         || oMenuForm == oFmMeter));

            oItem = AddMenuItem(oMenu, "表示サイズを初期化", "Z", null, bBool);

            if (bBool) {
                oItem.ToolTipText = "Shift を押しながらでは、調節バー、\r\n総合調節、メータをまとめて初期化。";
            }

            // Customize and reset/restart appear only in extended mode.
            if (bPrefMenuExtend) {
                AddMenuItem(oMenu, "カスタマイズ", "I", null, true);
                AddMenuItem(oMenu, "リセット・再起動", "S", null, true);
            }

            // Help clicks share the bar's item handler. The web item's tooltip shows the link and
            // notes that Shift copies it.
            oItem = AddMenuItem(oMenu, "ヘルプ", "H", null, true);
			oItem.DropDownItemClicked += oFmBar.ctMenuItemClicked;
			AddMenuItem(oItem, "説明表示", "H", null, true);
			AddMenuItem(oItem, "EeSilent について", "A", null, true);
			oItem2 = AddMenuItem(oItem, "EeSilent 最新情報 WEB へ", "N", null, true);
            oItem2.ToolTipText = CMy.LatestInfoUrl + "\r\nShift+ URL をコピー";

            // The cancel-exit item repeats the bar-menu condition, and exit is always the last
            // item.
            if (bShowBarCmd || bShowMeterCmd) {
                AddMenuItem(oMenu, "終了をキャンセル", "C", null, true);
            }

            AddMenuItem(oMenu, "終了", "X", null, true);

        }
        #endregion
    }
    #endregion
}
