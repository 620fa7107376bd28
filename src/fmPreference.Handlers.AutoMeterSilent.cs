/*
 * Handles the settings form's control events, copying each changed checkbox, combo box or numeric
 * box into the settings objects and then asking the bar, meter and per-item bar forms to re-read
 * or redraw. Nearly every handler returns at once while bIgnore is set, and code that changes a
 * control itself sets bIgnore around the change so the matching handler does not run again. Combo
 * box handlers turn SelectedIndex into an enum, either by a direct cast or through lookup arrays
 * such as eaStatus and eaClose, and skip the -1 index that means no selection. The auto-silent
 * handlers act on the first selected row of dgvSilent, using it as the index into
 * oVolSilent.oSilent and Params.saSilent.
 */
using System;
using System.Windows.Forms;
using CoreAudioApi;

namespace EeSilent {
	// 設定クラス
	internal partial class fmPreference :Form {
		// 操作応答の開始レベルの項目が選択された
		private void cmbAtLevel_SelectedIndexChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			// The index is cast straight to EnumActLevel, so the combo box items must be in the
			// enum's order.
			int index = cmbAtLevel.SelectedIndex;
			if (index < 0) return;	// 非選択時
			var type = (EnumActLevel)index;
			nudAtLevel.Enabled = type != EnumActLevel.All;
			// Increase allows a negative start level down to -100; every other type keeps 0 as the
			// floor.
			decimal val = 0; if (type == EnumActLevel.Increase) val = -100;
			// Raising Minimum above the current value makes NumericUpDown clamp the value, so
			// bIgnore is held to keep its ValueChanged handler from running during the change.
			if (nudAtLevel.Minimum != val) {
				bIgnore = true;
				nudAtLevel.Minimum = val;
				bIgnore = false;
			}
			UpdateTimeAct(true);
		}

		// 時計の表示が更新された
		private void tmClock_Tick(object sender, EventArgs e) {
			lbTime.Text = oClock1Sec.ClockNow.ToString("'時刻 'HH:mm:ss");
		}

		// 時計の表示がダブルクリックされた
		private void lbTime_DoubleClick(object sender, EventArgs e) {
			DateTime dtNow = DateTime.Now;
			// TimeSpan normalises the extra minutes, so at 10:58 this becomes 11:03; the preset is
			// five minutes from now, added to dtOrigin.
			var hour = new TimeSpan(dtNow.Hour, dtNow.Minute + 5, 0);
			var dtVal = dtOrigin + hour;
			// The previous bIgnore is saved and restored, not cleared, so this still works when
			// called while another change is already suppressed.
			bool bIgnr = bIgnore;
			bIgnore = true;
			dtpTime.Value = dtVal;
			bIgnore = bIgnr;
		}

		// 音量メータで枠表示の有無を切り換えた
		private void cxMeterBorder_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolMeter.Border = cxMeterBorder.Checked;
			fmMeter.SetBorder();
		}

		// 状態の表示位置が確定した
		private void TabPage_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (bIgnore) return;
			TabPage oPage = (TabPage)sender;
			SaveFocused(oPage);
		}

		// 音量メータで選択された入力チャンネルを切り換えた
		private void cmbMeterChan_SelectedIndexChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			// Both channel combo boxes share this handler and are told apart by sender below.
			int ch = ((ComboBox)sender).SelectedIndex;
			// Items 0 to count-1 are the device's peak channels and item count is the mix entry;
			// with two channels, index 2 is stored as -1.
			int count = fmBar.oDevice.AudioMeterInformation.PeakValues.Count;
			if (ch < 0 || ch > count) return;	// 非選択時
			if (ch == count)
				ch = -1;	// 「ミックス」を選択
			if (sender == cmbMeterChan0)
				oVolMeter.Channel0 = ch;
			else if (sender == cmbMeterChan1)
				oVolMeter.Channel1 = ch;
			// A warning only; the same channel on both bars is still saved, and a single-channel
			// device never shows it.
			if (oVolMeter.Channel0 == oVolMeter.Channel1 && count != 1)
				Library.MsgBoxA.MBox(this, "注意： 上下バーに同じチャンネルが指定されています。");
		}

		// 音量バーで最小目盛のみdB表示を切り換えた
		private void cxDecibelBarMin_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oOther.DecibelBarMin = cxDecibelBarMin.Checked;
			fmBar.LimitMinimumVolume();
		}

		// 音量メータで0dBを常に最大にする設定を切り替えた
		private void cxMeterMaxZero_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolMeter.MeterMaxZero = cxMeterMaxZero.Checked;
			fmMeter.SetDecibelScaleMin();
		}

		// 音量メータで滑らか動作の設定を切り替えた
		private void cxMeterSmooth_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			bool bEnable = cxMeterSmooth.Checked;
			oVolMeter.Smooth = bEnable;
			// The peak fall value and the square option only apply to smooth motion, so they
			// follow this checkbox.
			nudMeterPeakDown.Enabled = bEnable;
			cxMeterSquare.Enabled = bEnable;
		}

		// 操作応答の開始時刻の一覧でキー操作された
		private void dgvTime_KeyUp(object sender, KeyEventArgs e) {
			Keys keys = e.KeyData;
			// Delete removes and Insert adds a row in the time list; this handler does not check
			// bIgnore.
			if (keys == Keys.Delete)
				bAtDeleteAct();
			else if (keys == Keys.Insert)
				bAtAddAct();
		}

		// 表示の単位文字を隠す設定を切り替えた
		private void cxHideUnits_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			bool bHide = cxHideUnits.Checked;
			oOther.HideUnits = bHide;
			// The unit suffix that the bar uses when it formats decibel values.
			fmBar.sDecibel = bHide ? "" : " dB";
			fmBar.ApplySettings(-1);
			// Only the view for the bar's current mode (brightness, CPU minimum, CPU maximum,
			// otherwise sound) is redrawn, and only while the bar form is visible.
			if (oFmBar.Visible) {
				if (fmBar.eControl == EnumBar.Bright)
					fmBar.UpdateViewBrightness();
				else if (fmBar.eControl == EnumBar.CpuMin)
					fmBar.UpdateViewCpuMin();
				else if (fmBar.eControl == EnumBar.CpuMax)
					fmBar.UpdateViewCpuMax();
				else
					fmBar.UpdateViewSound();
			}
			fmBar.UpdateIconTooltip();
			// The meter and the per-item bars show units too, so they are re-laid out after the
			// bar; the per-item bars only when their form exists.
			fmMeter.ChangeBarSizeScale(false);
			fmMeter.UpdateMeterAck(true, EnumAck.Level, "");
			if (oFmBarEach != null) {
				oFmBarEach.UpdateLayout();
				fmBarEach.UpdateValueAll();
			}
		}

		// 音量メータのキー操作応答の項目が選択された
		private void cmbMeterAck_SelectedIndexChanged(object sender, EventArgs e) {
			// There is no bIgnore check, so this also runs while settings are being loaded into
			// the controls.
			int index = cmbMeterAck.SelectedIndex;
			if (index < 0) return;	// 非選択時
			var type = (EnumShowAck)index;
			oVolMeter.ShowAck.Ack = type;
			bool bEnable = oVolMeter.ShowAck.Ack != EnumShowAck.NotShow;
			cxMeterMouse.Enabled = bEnable;
			nudMeterAckDur.Enabled = bEnable;
			// Any of the six VolBar variants means the key response is drawn with the volume bar
			// instead of the meter's text label.
			fmBar.bAckVolBar = type == EnumShowAck.VolBar || type == EnumShowAck.VolBarUp || type == EnumShowAck.VolBarDown
								|| type == EnumShowAck.VolBarLeft || type == EnumShowAck.VolBarRight || type == EnumShowAck.VolBarStack;
			// The font controls only matter for the text label, so they are enabled only when a
			// response is shown and it is not a volume bar one.
			bEnable = oVolMeter.ShowAck.Ack != EnumShowAck.NotShow && !fmBar.bAckVolBar;
			lbMeterAckFont.Enabled = bEnable;
			btMeterAckFont.Enabled = bEnable;
			if (oFmMeter == null) return;
			// When switching to a bar-style response, a label still on screen is hidden at once.
			if (oFmMeter.lbAck.Visible && fmBar.bAckVolBar)
				oFmMeter.lbAck.Hide();
			// Only a warning; the VolBarStack choice is kept even when the meter is topmost and
			// the bar is not.
			if (oVolMeter.ShowAck.Ack == EnumShowAck.VolBarStack && oVolMeter.TopMost && !oVolView.TopMost) {
				Library.MsgBoxA.MBox("メータが常に最前面表示で、音量バーが常に最前面表示" + "\r\n"
										+ "でない場合は、メータでの操作応答表示に音量バーを重" + "\r\n"
										+ "ねて表示できません。");
			}
		}

		// バー背景を消して音量メータを表示する設定を切り替えた
		private void cxBackRemove_CheckedChanged(object sender, EventArgs e) {
			// This runs before the bIgnore check, so a checked value set while loading also
			// reveals the normally hidden checkbox.
			if (cxBackRemove.Checked && !cxBackRemove.Visible) {
				cxBackRemove.Visible = true;
			}
			if (bIgnore) return;
			oVolSilent.BackRemove = cxBackRemove.Checked;
		}

		//音量メータを表示する
		private void btMeterSzLoc_Click(object sender, EventArgs e) {
			fmMeter.ShowHideMeter(true);
			// Shows the meter and then switches its title bar; it is activated only when it has a
			// control box.
			fmMeter.SwitchTitleBar();
			if (oFmMeter.ControlBox)
				oFmMeter.Activate();
		}

		// 状態の表示病態の開始状態の項目が選択された
		private void cmbStartAuto_SelectedIndexChanged(object sender, EventArgs e) {
			int index = cmbStartAuto.SelectedIndex;
			// bIgnore and the empty selection are tested together after SelectedIndex is read.
			if (bIgnore || index < 0) return;	// 非選択時
			oVolTime.Start = (Params.VolSetgs.VolTime.EnumStart)index;
			// The auto-close option has no effect when auto display does not start, so it is
			// disabled for NotStart.
			cxStartAutoC.Enabled = oVolTime.Start != Params.VolSetgs.VolTime.EnumStart.NotStart;
		}

		// 音量メータの開始状態の項目が選択された
		private void cmbMeterStart_SelectedIndexChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			int index = cmbMeterStart.SelectedIndex;
			if (index < 0) return;	// 非選択時
			oVolMeter.ShowStart = (EnumShowStart)index;
		}

		// 音量バーの開始状態の項目が選択された
		private void cmbBarStart_SelectedIndexChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			int index = cmbBarStart.SelectedIndex;
			if (index < 0) return;	// 非選択時
			oVolView.StartState = (EnumBarState)index;
		}

		// 音量メータのキー操作応答の時間が変更された
		private void nudMeterAckDur_ValueChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolMeter.ShowAck.Duration = (double)nudMeterAckDur.Value;
		}

		// 音量メータのキー操作応答でマウス操作時に応答する設定を切り替えた
		private void cxMeterMouse_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolMeter.ShowAck.MouseEnter = cxMeterMouse.Checked;
		}

		// 隠れる条件で最前面になったら戻す設定を切り替えた
		private void cxMeterHideOver_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			// Changing either flag clears the matching runtime state flags before the meter timer
			// is set again.
			Params.VolSetgs.HideMeter heMeter = oVolMeter.HideMeter;
			heMeter.Over = cxMeterHideOver.Checked;
			heMeter.OverState = false;
			fmMeter.SetMeterTimer();
		}

		// 隠れる条件で音量バーが表示されたら戻す設定を切り替えた
		private void cxMeterHideLevel_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			Params.VolSetgs.HideMeter heMeter = oVolMeter.HideMeter;
			heMeter.Level = cxMeterHideLevel.Checked;
			// Both low-level state flags are cleared together in one chained assignment.
			heMeter.LevelLowClose = heMeter.LevelLowState = false;
			fmMeter.SetMeterTimer();
		}

		// 隠れる条件で移動完了までの速さが変更された
		private void nudBarHideSpeed_ValueChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolBar.HideSpeed = (double)nudBarHideSpeed.Value;
		}

		// 操作なしで隠れるまでの待機時間が変更された
		private void nudBarHideDelay_ValueChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolBar.HideDelay = (double)nudBarHideDelay.Value;
		}

		// 左右音量バランスの表示方向の項目が選択された
		private void cmbPsBalance_SelectedIndexChanged(object sender, EventArgs e) {
		}

		// 音量バーの自動操作で自動ミュートを戻す設定を切り替えた
		private void cxMaster_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			bool bEnable = cxMaster.Checked;
			oVolBar.Master = bEnable;
			nudMaster.Enabled = bEnable;
			// The master timer is rescheduled on both the on/off switch and a change of the delay.
			fmBar.ChannelMasterTimer();
		}

		// 音量バーの自動操作での自動ミュートからの復帰までの時間が変更された
		private void nudMaster_ValueChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolBar.MasterTime = (double)nudMaster.Value;
			fmBar.ChannelMasterTimer();
		}

		// 機能で手動操作を利用可能にする設定を切り替えた
		private void cxFadeManual_CheckedChanged(object sender, EventArgs e) {
			// No bIgnore check here: loading a value into the checkbox also stores it and updates
			// which manual-speed controls are enabled.
			bool bEnable = cxFadeManual.Checked;
			Params.VolSetgs.Fade.AtManual = bEnable;
			cxFadeFixSpeedMan.Enabled = bEnable;
			lbFadeSpeedM.Enabled = bEnable;
			nudFadeManual.Enabled = bEnable;
			lbFadeMuteM.Enabled = bEnable;
			cmbFadeMuteM.Enabled = bEnable;
			cxFadeUpdate.Enabled = bEnable;
		}

		// 手動操作での音量変化の速さが変更された
		private void nudFadeManual_ValueChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			double val = (double)nudFadeManual.Value;
			// One numeric box holds two settings; the fix-speed flag decides whether the edit goes
			// to the fixed speed or the variable speed.
			if (Params.VolSetgs.Fade.FixSpeedManual)
				Params.VolSetgs.Fade.SpeedManualFix = val;
			else
				Params.VolSetgs.Fade.SpeedManual = val;
		}

		// 機能で自動操作を利用可能にする設定を切り替えた
		private void cxFadeAuto_CheckedChanged(object sender, EventArgs e) {
			// Like the manual checkbox, it runs even while bIgnore is set.
			bool bEnable = cxFadeAuto.Checked;
			Params.VolSetgs.Fade.AtAuto = bEnable;
			cxFadeFixSpeedAuto.Enabled = bEnable;
			lbFadeSpeedA.Enabled = bEnable;
			nudFadeAuto.Enabled = bEnable;
			lbFadeMuteA.Enabled = bEnable;
			cmbFadeMuteA.Enabled = bEnable;
		}

		// 自動操作での音量変化の速さが変更された
		private void nudFadeAuto_ValueChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			double val = (double)nudFadeAuto.Value;
			if (Params.VolSetgs.Fade.FixSpeedAuto)
				Params.VolSetgs.Fade.SpeedAutoFix = val;
			else
				Params.VolSetgs.Fade.SpeedAuto = val;
		}

		// 音量バーへの反映を即時に行う設定を切り替えた
		private void cxFadeUpdate_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			Params.VolSetgs.Fade.BarUpdate = cxFadeUpdate.Checked;
		}

		// 自動消音機能で個々の項目を有効・無効にする設定を切り替えた
		private void cxSilentEnable_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			// Every auto-silent handler needs a selected row, because that row picks both the
			// settings entry and its event name.
			if (dgvSilent.SelectedRows.Count <= 0) return;
			int row = dgvSilent.SelectedRows[0].Index;
			var oSilent = oVolSilent.oSilent[row];
			string csEvent = Params.saSilent[row];
			bool bEnable = cxSilentEnable.Checked;
			// Captured once at entry; a null value (the settings form not active) is what switches
			// on the control locking used around the dialogs below.
			var fmActive = Form.ActiveForm;
			if (bEnable) {
				bool bReset = false;
				// An entry that changes no level, does not mute, cancel auto or run anything is
				// refused with a message.
				if (oSilent.SetLevel == EnumSilentLevel.No && !oSilent.SetMute && !oSilent.CancelAuto && !oSilent.SetRun) {
					bReset = true;
					Library.MsgBoxA.MBox(fmActive, string.Format("イベント：{0}"
																+ "\r\n\n" + "実行する項目が何もありません。", csEvent));
				} else if (oSilent.SetRun) {
					if (oSilent.RunPath == "") {
						bReset = true;
						Library.MsgBoxA.MBox(fmActive, string.Format("イベント：{0}"
																	+ "\r\n\n" + "実行するプログラムが指定されていません。", csEvent));
					} else if (oOther.CheckRunFile) {
						if (fmActive == null) {		// 消音を有効にするをCheckedChangedで連続してMBox表示し
							EnableSilentControl(true);// 「はい」を選択してプログラム無指定でもダイアログ表示されて
							dgvSilent.Enabled = false;// 設定画面が操作できなくなるので MBoxを表示する前に設定画面を操作不可にする
						}
						// Only with the file check option on is a missing program reported; OK
						// keeps it enabled, any other answer reverts.
						if (!Library.Util.bRunFileExist(oSilent.RunPath, true)) {
							bReset = Library.MsgBoxA.MBox(fmActive, string.Format("イベント：{0}"
																+ "\r\n\n" + "実行するプログラムが存在しません。"
																+ "\r\n" + "{1}" + "\r\n\n" + "このまま継続しますか。", csEvent, oSilent.RunPath),
														Library.MsgBoxA.MBBtns.OKCancel)
													!= DialogResult.OK;
						}
					}
				}
				if (!bReset) {
					// Checked always asks for confirmation; Indeterminate asks only when
					// bCtMenuRequest is set; Unchecked never asks.
					if (oVolSilent.Confirm == CheckState.Checked
						|| (oVolSilent.Confirm == CheckState.Indeterminate && bCtMenuRequest)) {
						var lnItems = new System.Collections.Generic.List<string>();
						lnItems.Add("イベント：" + csEvent);
						lnItems.Add("\r\n" + "イベントを検出すると以下を行います。");
						string item = null;
						switch (oSilent.SetLevel) {
						case EnumSilentLevel.Set:
							item = "・ 音量を {0} にします。"; break;
						case EnumSilentLevel.Decrease:
							item = "・ 音量を {0} 減少します。"; break;
						case EnumSilentLevel.Bellow:
							// {0} appears twice, so the same level fills both places in the
							// sentence.
							item = "・ 音量が {0} 以上の場合、{0} にします。"; break;
						}
						if (item != null)
							lnItems.Add(string.Format(item, oSilent.Level));
						if (oSilent.SetMute)
							lnItems.Add("・ ミュートにします。");
						if (oSilent.CancelAuto)
							lnItems.Add("・ 自動を終了します。");
						if (oSilent.SetRun)
							lnItems.Add("・ 次のプログラム（ファイル）を実行します。"
										+ "\r\n" + Library.Util.sLimit("　 " + oSilent.RunPath + " " + oSilent.RunParam, 56, "…"));
						lnItems.Add((oSilent.Force) ? "\r\nなお、既に消音中でも上記を行います。"
													: "\r\nなお、既に消音中の場合は上記を行いません。");
						// Cancel or closing the dialog sets bReset; only OK goes on to enable.
						bReset = Library.MsgBoxA.MBox(Form.ActiveForm, String.Join("\r\n", lnItems.ToArray()),
													Library.MsgBoxA.MBBtns.OKCancel)
													== DialogResult.OK ? false : true;
					}
				}
				// Unchecks the box under bIgnore so this handler is not entered again, and undoes
				// the locking done when no form was active.
				if (bReset) {
					bIgnore = true;
					cxSilentEnable.Checked = false;
					bIgnore = false;
					if (fmActive == null) {
						EnableSilentControl(false);
						dgvSilent.Enabled = true;
					}
					return;
				}
			}
			oSilent.Enabled = bEnable;
			// The enable column shows its own header text as the mark when on and is blank when
			// off.
			dgvSilent[dgvSilentColEnable.Index, row].Value = (bEnable) ? dgvSilentColEnable.HeaderText : "";
			fmBar.UpdateSilentNoSoundTt();
			// Reached on both enabling and disabling; unchecking skips all checks and stores false
			// directly.
			EnableSilentControl(false);
			if (fmActive == null)
				dgvSilent.Enabled = true;
		}

		// 自動消音機能で音量の操作の項目が選択された
		private void cmbSilentLevel_SelectedIndexChanged(object sender, EventArgs e) {
			if (dgvSilent.SelectedRows.Count <= 0) return;
			int row = dgvSilent.SelectedRows[0].Index;
			var oSilent = oVolSilent.oSilent[row];
			// This handler reads the selected row before testing the index and does not check
			// bIgnore.
			int index = cmbSilentLevel.SelectedIndex;
			if (index < 0) return;	// 非選択時
			var type = (EnumSilentLevel)index;
			oSilent.SetLevel = type;
			UpdateDgvSilentValue(row);
			bool bEnable = type != EnumSilentLevel.No;
			lbSilentValue.Enabled = bEnable;
			nudSilentValue.Enabled = bEnable;
			// Only the entry at row index 1 requires SetDetectSaver to run again after its action
			// changes.
			if (row == 1) fmBar.SetDetectSaver();
		}

		// 速さを固定する設定を切り替えた
		private void cxFadeFixSpeed_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			// Starts with the manual speeds and box, switches to the auto ones for the auto
			// checkbox, and ignores any other sender.
			double dSpeedS = Params.VolSetgs.Fade.SpeedManual, dSpeedF = Params.VolSetgs.Fade.SpeedManualFix;
			Library.NumericUpDownA nudSpeed = nudFadeManual;
			if (sender == cxFadeFixSpeedAuto) {
				dSpeedS = Params.VolSetgs.Fade.SpeedAuto; dSpeedF = Params.VolSetgs.Fade.SpeedAutoFix;
				nudSpeed = nudFadeAuto;
			} else if (sender != cxFadeFixSpeedMan)
				return;
			bool bFix = ((CheckBox)sender).Checked;
			if (sender == cxFadeFixSpeedMan)
				Params.VolSetgs.Fade.FixSpeedManual = bFix;
			else if (sender == cxFadeFixSpeedAuto)
				Params.VolSetgs.Fade.FixSpeedAuto = bFix;
			// Shows the stored speed for the new mode, e.g. variable 1.5 and fixed 3 with the box
			// checked puts 3 in the numeric box.
			var dSpeed = dSpeedS; if (bFix) dSpeed = dSpeedF;
			SetNumericUpDown(nudSpeed, (decimal)dSpeed, true);
		}

		// 表示その他

		// 右クリックのメニューを拡張する設定を切り替えた
		private void cxMenuExtend_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oOther.PrefMenuExtend = cxMenuExtend.Checked;
		}

		// 音量履歴の記憶件数が変更された
		private void nudVolHist_ValueChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			int iMax = (int)nudVolHist.Value;
			Params.VolSetgs.oVolHist.VolHistMax = iMax;
			int iCount = Params.VolSetgs.oVolHist.loVolHist.Count;
			// Entries beyond the new limit are removed from the start of the list; with 50 stored
			// and a limit of 30, indexes 0 to 19 go.
			if (iCount > iMax) {
				Params.VolSetgs.oVolHist.loVolHist.RemoveRange(0, iCount - iMax);
			}
		}

		// 音量履歴の記録項目で後から変更を記録する設定を切り替えた
		private void cxVolRequest_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			Params.VolSetgs.oVolHist.ShowRequest = cxVolRequest.Checked;
		}

		// 自動消音機能でPCの状態の自動表示で解除を行う設定を切り替えた
		private void cxSilentAuto_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			if (dgvSilent.SelectedRows.Count <= 0) return;
			int row = dgvSilent.SelectedRows[0].Index;
			oVolSilent.oSilent[row].CancelAuto = cxSilentAuto.Checked;
			UpdateDgvSilentValue(row);
			if (row == 1) fmBar.SetDetectSaver();
		}

		// 自動消音機能で消音中でも強制する設定を切り替えた
		private void cxSilentForce_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			if (dgvSilent.SelectedRows.Count <= 0) return;
			int row = dgvSilent.SelectedRows[0].Index;
			oVolSilent.oSilent[row].Force = cxSilentForce.Checked;
			UpdateDgvSilentValue(row);
		}

		// 消音を終了した時に消音状態を戻す設定を切り替えた
		private void cxSilentCancel_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolSilent.SilentCancel = cxSilentCancel.Checked;
		}

		// 自動消音機能で設定実行時にメッセージ表示する設定を切り替えた
		private void cxSilentConfirm_CheckStateChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolSilent.Confirm = cxSilentConfirm.CheckState;
		}

		// 自動消音機能の消音記録の件数が変更された
		private void nudSilentMax_ValueChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			int iMax = (int)nudSilentMax.Value;
			oVolSilent.MaxSilentData = iMax;
			int iCount = oVolSilent.loData.Count;
			if (iCount > iMax) {
				// Same trimming as the volume history: the excess is removed from index 0.
				oVolSilent.loData.RemoveRange(0, iCount - iMax);
			}
		}

		// 音量バーでマウスドラッグして移動する設定を切り替えた
		private void cxBarMouse_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolBar.BarMouse = cxBarMouse.Checked;
		}

		// 全画面表示中に領域内を飛び回る設定を切り替えた
		private void cxKeepInAreaWob_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oOther.KeepInAreaWob = cxKeepInAreaWob.Checked;
		}

		// 通知領域にアイコンを表示する設定の項目が選択された
		private void cmbVolIcon_SelectedIndexChanged(object sender, EventArgs e) {
			int index = cmbVolIcon.SelectedIndex;
			if (index < 0) return;	// 非選択時
			var type = (EnumSoundIcon)index;
			// Choosing no sound icon while the CPU maximum icon is also off asks first, as the
			// matching volume-side check does.
			if (!bIgnore && type == EnumSoundIcon.No && !oOther.CpuMaxIcon		// 音量と同じ条件式 見直す時は連動を考慮する
				&& Library.MsgBoxA.MBox(cxIconCpuMax, csIconHideBoth,
										Library.MsgBoxA.MBBtns.OKCancel, Library.MsgBoxA.MBDBtn.Bt2) != DialogResult.OK) {
				// On refusal the combo box is put back to the stored type under bIgnore and
				// nothing is saved.
				bIgnore = true;
				cmbVolIcon.SelectedIndex = (int)oOther.SoundIcon;
				bIgnore = false;
				return;
			}
			oOther.SoundIcon = type;
			if (type != EnumSoundIcon.No)
				oOther.SoundIconS = type;
			bool bNumber = type == EnumSoundIcon.Number;
			bool bImage = type == EnumSoundIcon.Image;
			lbIconFont.Enabled = bNumber;
			lbIconFontMute.Enabled = bNumber;
			btIconFont.Enabled = bNumber;
			btIconFontMute.Enabled = bNumber;
			// Font and rotation controls apply only to the number icon; scale and picture choices
			// only to the image icon.
			grIcon.Enabled = bNumber;
			btIcon90.Enabled = bNumber;
			lbIconScale.Enabled = bImage;
			nudIconScale.Enabled = bImage;
			for (int ii = 0; ii < oPbIcons.Length; ii++) {
				oPbIcons[ii].Enabled = bImage;
				oLbIcons[ii].Enabled = bImage;
			}
			bool bEnable = oOther.SoundIcon != EnumSoundIcon.No;
			lbClickSound.Enabled = bEnable;
			cmbClickModSound.Enabled = bEnable;
			cmbClickSound.Enabled = bEnable;
			oFmBar.niSound.Visible = bEnable;
			fmBar.SetIconSound(true);
			EnableIconTooltip();
			fmBar.SetEnumIconTooltip();
			fmBar.UpdateIconTooltip();
		}

		// 音量をアイコンに表示する設定のイメージの項目が選択された
		private void rbIcon_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			// A radio button raises CheckedChanged when it is cleared as well as when it is set,
			// so only the newly checked one is handled.
			if (!((RadioButton)sender).Checked) return;	// 選択から解除された時にも来るので無視
			// The position of the checked button in oRbNumIcons becomes IconVol.
			for (int ii = 0; ii < oRbNumIcons.Length; ii++) {
				if (sender == oRbNumIcons[ii]) {
					oOther.IconVol = ii;
					break;
				}
			}
			fmBar.SetIconSound(true);
		}

		// 音量バーへのマウス入力でのボタンの操作の項目が選択された
		private void cmbMouseMove_SelectedIndexChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			int index = cmbMouseMove.SelectedIndex;
			if (index < 0) return;	// 非選択時
			oVolBar.BarMouseMove = (EnumMouseMove)index;
		}

		// アイコンの90度回転ボタンが押された
		private void btIcon90_Click(object sender, EventArgs e) {
			// Every image is treated as a square the width of the first one.
			int iSize = oRbNumIcons[0].Image.Width;
			for (int ii = 0; ii < oRbNumIcons.Length; ii++) {
				var oImage = new System.Drawing.Bitmap(oRbNumIcons[ii].Image);
				var bmImage = new System.Drawing.Bitmap(iSize, iSize);
				for (int hh = 0; hh < iSize; hh++) {
					// Source pixel (yy, hh) goes to (iSize-1-hh, yy), turning each image 90
					// degrees clockwise; for size 16, pixel (0,0) moves to (15,0).
					int xx = iSize - hh - 1;
					for (int yy = 0; yy < iSize; yy++)
						 bmImage.SetPixel(xx, yy, oImage.GetPixel(yy, hh));
				}
				// The old image is disposed before the rotated bitmap replaces it; the temporary
				// copy is disposed after.
				oRbNumIcons[ii].Image.Dispose();
				oRbNumIcons[ii].Image = bmImage;
				oImage.Dispose();
			}
			// A null sender only turns the pictures; a button click also advances the stored
			// rotation, where 3 wraps back to 0.
			if (sender != null) {
				oOther.IconVolRotate = (oOther.IconVolRotate + 1) % 4;
				fmBar.SetIconSound(true);
			}
		}

		// 折りたたみを標準へのメニュー項目で確認メッセージなしで標準に戻す設定を切り替えた
		private void cxShortNormal_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolBar.ShortNormal = cxShortNormal.Checked;
		}

		// アイコンで表示する文字の文字の色ボタンかフォントボタンが押された
		private void btIconFont_Click(object sender, EventArgs e) {
			bool bFontResourceChanged = false;
			bool bColorSet = false;
			bool bFontNormalRequest;
			var btSender = (Button)sender;
			// 無音動作（押されたのが無音用ボタンで無音動作をしている）
			bool bFlagMute = btSender == btIconFontMute;
			var lbName = (bFlagMute) ? lbIconFontMute : lbIconFont;
			// bColorRequest tells whether the click asks for the colour instead of the font;
			// bColorSet reports whether a colour should be picked.
			if (bColorRequest(out bColorSet, out bFontNormalRequest, false)) {		// 色ボタンが押された
				System.Drawing.Color ciBefore = (bFlagMute) ? oOther.IconFontMuteColor : oOther.IconFontColor;
				var ciColor = ciBefore;
				if (bColorSet)
					bColorSet = bInputColor(this, ref ciColor, lbName);
				// bColorSet stays true when OK is pressed with the same colour, so the icon may
				// still be redrawn though nothing is saved.
				if (bColorSet && ciColor != ciBefore) {	// 保存は色に変化があった時
					if (bFlagMute)
						oOther.IconFontMuteColor = ciColor;
					else
						oOther.IconFontColor = ciColor;
				}
			} else {											// フォントボタンが押された
				var ftBefore = (bFlagMute) ? oOther.IconFontMute : oOther.IconFont;
				var ftFont = ftBefore;
				if (!bInputFont(btSender, ref ftFont, lbName))
					return;
				// Compared by reference: a new Font object counts as a change even when its values
				// match.
				bFontResourceChanged = !ReferenceEquals(ftBefore, ftFont);
				if (bFontResourceChanged) {							// 保存はフォントが変更された時
					if (bFlagMute)
						oOther.IconFontMute = ftFont;
					else
						oOther.IconFont = ftFont;
				}
				fmBar.PrepIconFontDecibel();
				// The old font is disposed only after PrepIconFontDecibel has run against the new
				// settings.
				if (bFontResourceChanged)
					fmBar.DisposeFont(ftBefore);
				WriteFont(btSender, ftFont, 0);
			}
			// 変更した側が現在の無音状態の側と一致する時だけアイコンを更新する
			if (bFlagMute == fmBar.bMuteNow && bFontResourceChanged | bColorSet) {
				fmBar.SetIconSound(true);
			}
		}

		// 表示

		// 既定の色に従う設定を切り替えた
		private void cxDefaultColor_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			oVolView.DefaultColor = cxDefaultColor.Checked;
			oFmBar.UpdateViewStateChanged(true, true);
			if (oFmBarEach != null)
				fmBarEach.oFmBarEach.SetFontColor();
		}

		// 表示する項目の項目が選択された
		private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e) {
			int index = cmbStatus.SelectedIndex;
			if (index < 0) return;	// 非選択時
			// eaStatus maps combo items to flag combinations, so each bit is compared between old
			// and new values below.
			var type = eaStatus[index];
			var typeOld = oVolView.eStatus;
			oVolView.eStatus = type;
			if ((type & EnumStatus.Log) != (typeOld & EnumStatus.Log))
				oFmBar.SetStatusLog();
			bool bEnable = (type & EnumStatus.RealTime) != 0;	// リアルタイム
			bool bDisable = (typeOld & EnumStatus.RealTime) != 0;
			// Status is cleared only when the RealTime bit goes from on to off.
			if (!bEnable && bEnable != bDisable)
				fmBar.ClearStatus();
			lbStsFont.Enabled = bEnable;
			btStsFont.Enabled = bEnable;
			if ((type & EnumStatus.Bar) != (typeOld & EnumStatus.Bar)) {
				fmBar.ApplySettings(-1);
				// With a fixed font size the ratio stays unused and the text size cannot change,
				// so both steps are skipped.
				if (!oOther.FixFontSize) {	// 固定なら文字サイズの比率の計算不要で、文字サイズの変化も無い
					fmBar.SaveSizeRatio(EnumTarget.Bar);
					WriteFont(EnumTarget.Bar);
				}
			}
		}

		// 音量バーを戻す位置とサイズの項目が選択された
		private void cmbBarClose_SelectedIndexChanged(object sender, EventArgs e) {
			int index = cmbBarClose.SelectedIndex;
			if (index < 0) return;	// 非選択時
			var type = eaClose[index];
			oVolView.eClose = type;
			// One choice sets the close behaviour of the bar and of the per-item bars alike.
			oVolView.eEachClose = type;
			if (type != EnumClose.No) {
				// A width of 0 means no position and size have been saved yet; the choice is still
				// kept after the notice.
				if (oVolView.oClose.Width == 0)	// まだ一度も戻したことがないだけあって設定が空
					Library.MsgBoxA.MBox(this, "戻す位置・サイズが記憶されていません。" + "\r\n"
												+ "目的の位置・サイズにした後［" + btBarClose.Text + "］を押してください。");
			}
			SetBtShow(oVolView.oClose, btBarClose, oVolView.oCloseSize, oVolView.dtClose);
		}
		
		// 音量バーを戻す位置とサイズを記憶するボタンが押された
		private void btBarClose_Click(object sender, EventArgs e) {
			BarSaveLocAndSize();
		}

		// 音量メータを戻す位置とサイズの項目が選択された
		private void cmbMeterClose_SelectedIndexChanged(object sender, EventArgs e) {
			int index = cmbMeterClose.SelectedIndex;
			if (index < 0) return;	// 非選択時
			var type = eaClose[index];
			oVolMeter.eClose = type;
			if (type != EnumClose.No) {
				if (oVolMeter.oClose.Width == 0)	// まだ一度も戻したことがないだけあって設定が空
					Library.MsgBoxA.MBox(this, "戻す位置・サイズが記憶されていません。" + "\r\n"
												+ "目的の位置・サイズにした後［" + btBarClose.Text + "］を押してください。");
			}
			SetBtShow(oVolMeter.oClose, btMeterClose, oVolMeter.oCloseSize, oVolMeter.dtClose);
		}

		// 音量メータを戻す位置とサイズを記憶するボタンが押された
		private void btMeterClose_Click(object sender, EventArgs e) {
			MeterSaveLocAndSize();
		}

		// 音量インジケータコマンドボタンが押された
		internal void btCmdKey_Click(object sender, EventArgs e) {
			// The hotkey form is created lazily and shared with ShowPrefHotKey, so both buttons
			// reuse one instance.
			if (oFmCmdHotKey == null)
				oFmCmdHotKey = new fmCmdHotKey();
			// The button text is set to csSetting while the key form is shown.
			btCmdKey.Text = csSetting;
			oFmCmdHotKey.ShowCmdKey();
		}

		// ショートカットキーボタンが押された
		private void btHotKey_Click(object sender, EventArgs e) {
			ShowPrefHotKey();
		}

		// ショートカットキーの設定画面を表示する
		internal void ShowPrefHotKey() {
			if (oFmCmdHotKey == null)
				oFmCmdHotKey = new fmCmdHotKey();
			btHotKey.Text = csSetting;
			oFmCmdHotKey.ShowHotKey();
		}

		// ボタンのクリック音を実行する設定を切り替えた
		private void cxButtonNotKey_CheckedChanged(object sender, EventArgs e) {
			// No bIgnore check, so a loaded value also rebinds the bar's button event handlers.
			bool bEnable = cxButtonNotKey.Checked;
			oVolView.ButtonNotKey = bEnable;
			fmBar.SetButtonEventHandler();
		}

		// 音量バーの文字サイズを固定にする設定を切り替えた
		private void cxFixFontSize_CheckedChanged(object sender, EventArgs e) {
			if (bIgnore) return;
			bool bEnable = cxFixFontSize.Checked;
			oOther.FixFontSize = bEnable;
			fmBar.ApplySettings(-1);
			// A minimum size is applied only when the font is not fixed, to the meter and to the
			// per-item bars if that form exists.
			fmMeter.SetMinimumSize(!bEnable);
			if (oFmBarEach != null) {
				fmBarEach.SetMinimumSize(!bEnable);
			}
			if (!bEnable)		// 固定なら文字サイズの比率の計算不要で、文字サイズの変化も無い
				fmBar.SaveSizeRatio(EnumTarget.All);
			WriteFont(EnumTarget.All);
		}

		// 操作応答メータを標準位置・サイズで表示にするボタンが押された
		private void btMeterDefault_Click(object sender, EventArgs e) {
			var stText = "メータを文字サイズを含めて既定サイズに戻しますか？";
			// The second button (No) is the default, so Enter alone does not reset the meter.
			if (Library.MsgBoxA.MBox(this, stText, Library.MsgBoxA.MBBtns.YesNo,
						Library.MsgBoxA.MBIcon.Question, Library.MsgBoxA.MBDBtn.Bt2) == DialogResult.Yes) {
				ResetFmMeter();
			}
		}
	}
}
