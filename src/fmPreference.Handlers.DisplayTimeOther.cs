/*
 * Event handlers for the preferences form that copy control values into the settings objects
 * (oVolNum, oVolView, oVolTime, oOther, oVolSilent, oVolBar) and push the changes to the bar form
 * through static fmBar members and the oFmBar instance. The shared bIgnore flag ties them
 * together: most handlers return at once while it is set, and code that fills controls itself sets
 * it around those assignments so the handlers don't write the values back. The silent and preset
 * grids follow a load-then-edit pattern: a selection handler fills the editors from the selected
 * row, and edit handlers write back to the entry at that row index. For time scenes, cmbScene
 * selection rebuilds dgvTime from the scene's sorted list, row selection loads a TimeAct through
 * SetActControls, and edits go through UpdateTimeAct(true).
 */
using System;
using System.Windows.Forms;

using System.Collections;
using System.Collections.Generic;
using System.Management;

using System.Security;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using System.Media;

using Library;
using ProgressODoom;

namespace EeSilent
{
	internal partial class fmPreference : Form
	{
#region Display

		/// <summary>
		/// The combo index is cast directly to EnumNumber, so item order must match the enum order;
		/// the key-list option is only enabled for OutBar.
		/// </summary>
		private void cmbNumber_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			if (cmbNumber.SelectedIndex < 0)
			{
				return;
			}

			// The previous mode is kept so a change into or out of OutBar can be detected below.
			EnumNumber oOldNumber = oVolNum.Number;
			oVolNum.Number = (EnumNumber)cmbNumber.SelectedIndex;
			cxShowKeyList.Enabled = oVolNum.Number is EnumNumber.OutBar;

			SetNumFontAndColor();
			fmBar.ApplySettings(-1);

			// Refreshes the view for the control the bar currently shows; any control other than
			// Bright, CpuMin or CpuMax falls through to the sound view.
			if (fmBar.eControl is EnumBar.Bright)
			{
				fmBar.UpdateViewBrightness();
			}
			else if (fmBar.eControl is EnumBar.CpuMin)
			{
				fmBar.UpdateViewCpuMin();
			}
			else if (fmBar.eControl is EnumBar.CpuMax)
			{
				fmBar.UpdateViewCpuMax();
			}
			else
			{
				fmBar.UpdateViewSound();
			}

			// FixFontSizeがOFFのときバーなら調整
			if (!oOther.FixFontSize && (oOldNumber == EnumNumber.OutBar) != (oVolNum.Number == EnumNumber.OutBar))
			{
				// The inequality is true only when exactly one side is OutBar, e.g. OutBar to
				// another mode resizes, but switching between two non-OutBar modes does not.
				fmBar.SaveSizeRatio(EnumTarget.Bar);
				WriteFont(EnumTarget.Bar);
			}
		}

		/// <summary>
		/// Showing or hiding the bar's buttons; cxButtonNotKey is only usable while buttons are
		/// shown, and UpdateButton runs only when turning them on.
		/// </summary>
		private void cxShowButton_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			bool bFlag = cxShowButton.Checked;
			oVolView.ShowButton = bFlag;
			cxButtonNotKey.Enabled = bFlag;
			if (bFlag)
			{
						oFmBar.UpdateButton();
			}

			fmBar.ApplySettings(-1);

			// The view refresh happens only while the bar form is visible.
			if (oFmBar.Visible)
			{
				if (fmBar.eControl is EnumBar.Sound)
				{
					fmBar.UpdateViewSound();
				}
				else if (fmBar.eControl is EnumBar.CpuMin)
				{
					fmBar.UpdateViewCpuMin();
				}
				else if (fmBar.eControl is EnumBar.CpuMax)
				{
					fmBar.UpdateViewCpuMax();
				}
			}

			// FixFontSizeがOFFならバーは調整
			if (!oOther.FixFontSize)
			{
				// Unlike the number-mode change, the size ratio is saved on every toggle here and
				// the font is not rewritten.
				fmBar.SaveSizeRatio(EnumTarget.Bar);
			}
		}

		/// <summary>
		/// Transparency toggle; the "all" option and its tooltip only make sense while transparency
		/// is on.
		/// </summary>
		private void cxTranceparent_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			bool bTransparent = cxTransparent.Checked;

			oVolView.Transparent = bTransparent;
			cxTranspAll.Enabled = bTransparent;
			if (bTransparent)
			{
				toolTip.SetToolTip(cxTranspAll, csTranspAll);
			}
			fmBar.ApplySettings(-1);
			// When transparency is turned off, the bar's location is re-adjusted below.
			oFmBar.UpdateViewStateChanged(true, true);

			if (!bTransparent)
			{
				// バーがメニュー吹き出し位置なら移動できてしまうfmBar.bIgnoreも無効にする
				bool bOldIgnore = fmBar.bIgnore;
				fmBar.bIgnore = true;

				// fmBar.bIgnore is held true while adjusting, and the location is saved only when
				// bAdjustLocation returns true; the old flag value is restored afterwards rather
				// than forced to false.
				if (Util.bAdjustLocation(oFmBar))
				{
					fmBar.SaveLocation(oFmBar, ref fmBar.pFmBarLocation, "cxTranceparent_CheckedChanged()");
				}

				fmBar.bIgnore = bOldIgnore;
			}
		}

		private void cxShowMinMax_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			// The decibel-minimum controls need both the decibel view and min/max display, e.g.
			// Decibel on with ShowMinMax off leaves them disabled.
			bool bShow = cxShowMinMax.Checked;
			oVolNum.ShowMinMax = bShow;
			lbVolLimitFont.Enabled = bShow;
			btVolLimitFont.Enabled = bShow;
			bool bDecibel = oVolView.Decibel && bShow;
			lbDecibelMin.Enabled = bDecibel;
			nudDecibelMin.Enabled = bDecibel;
			lbDecibelMinUnit.Enabled = bDecibel;

			fmBar.ApplySettings(-1);

			if (!oOther.FixFontSize)
			{
				fmBar.SaveSizeRatio(EnumTarget.Bar);
				WriteFont(EnumTarget.Bar);
			}

			// The per-bar form may not exist; when it does, its min/max labels are shown or hidden
			// directly.
			if (oFmBarEach is not null)
			{
				foreach (Label lbMinMax in oFmBarEach.oaLbMinMax)
				{
					lbMinMax.Visible = bShow;
				}
			}
		}
#endregion


#region Time

		private void cxStartAutoC_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oVolTime.StartStartCurrent = cxStartAutoC.Checked;
		}

		private void cxAtManualCancel_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			bool bCancel = cxAtManualCancel.Checked;
			oVolTime.ManualCancel = bCancel;
		}

		/// <summary>
		/// Resume auto is scheduled only when the option is on, auto control is not running and the
		/// state is not Silent; in every other case a pending Start timer is stopped and eTimerAuto
		/// is reset to None.
		/// </summary>
		private void cxResumeAuto_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			bool bOption = cxResumeAuto.Checked;
			oVolTime.Resume = bOption;
			nudResumeAutoTime.Enabled = bOption;

			if (bOption && !fmBar.bVolAuto && fmBar.eState is not EnumState.Silent)
			{
				fmBar.ScheduleResumeAuto();
			}
			else if (fmBar.eTimerAuto is EnumTimerAuto.Start)
			{
				if (oFmBar.tmVolAuto.Enabled)
				{
					oFmBar.tmVolAuto.Stop();
				}
				fmBar.eTimerAuto = EnumTimerAuto.None;
			}
		}

		/// <summary>
		/// Stores the resume delay; it reschedules under the same condition as cxResumeAuto but
		/// never cancels a pending timer.
		/// </summary>
		private void nudResumeAutoTime_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oVolTime.ResumeTime = nudResumeAutoTime.Value;

			if (oVolTime.Resume && !fmBar.bVolAuto && fmBar.eState is not EnumState.Silent)
			{
				fmBar.ScheduleResumeAuto();
			}
		}

		private void cxAtDispNext_CheckStateChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			// The full CheckState is stored; CheckBox.Checked is true for both Checked and
			// Indeterminate, so the numeric box is enabled in either state.
			oVolTime.InformNext = cxAtDispNext.CheckState;

			nudAtDispNext.Enabled = cxAtDispNext.Checked;
			// A running auto control is restarted with false so the new notice setting takes
			// effect.
			if (fmBar.bVolAuto)
			{
				fmBar.StartAuto(false);
			}
		}

		private void nudAtDispNext_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oVolTime.DispNextTime = nudAtDispNext.Value;
			if (fmBar.bVolAuto)
			{
				fmBar.StartAuto(false);
			}
		}

		private void cxAtInform_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oVolTime.Inform = cxAtInform.Checked;
			if (fmBar.bVolAuto)
			{
				fmBar.StartAuto(false);
			}
		}
#endregion


#region Other

		private void cxNotDirect_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			// The checkbox is inverted: checked means no direct level, and only then are the
			// per-click step boxes and the bar-center option enabled.
			bool bDirectLevel = !cxNotDirect.Checked;
			oOther.DirectLevel = bDirectLevel;
			nudClickStepSound.Enabled = !bDirectLevel;
			nudClickStepBright.Enabled = !bDirectLevel;
			nudClickStepCpuMax.Enabled = !bDirectLevel;
			cxBarCenter.Enabled = !bDirectLevel;
		}

		private void cxBarCenter_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oOther.BarCenter = cxBarCenter.Checked;
		}

		private void cxShortCut_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			bool bShortCut = cxShortCut.Checked;

			oOther.ShortCut = bShortCut;
			// 書き込まないためfmBar.ApplySettings()では反映されないためここで行う
			Util.bMenuShortcut = bShortCut;
		}

		/// <summary>
		/// One handler serves three NumericUpDowns; ddeClickStep index 0 is sound, 1 is brightness
		/// and 2 is CPU max, and any other sender is ignored.
		/// </summary>
		private void nudClickStep_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			decimal deStep = ((NumericUpDown)sender).Value;

			if (sender == nudClickStepSound)
			{
				oOther.ClickStepSound = deStep;
				fmBar.ddeClickStep[0] = deStep;
			}
			else if (sender == nudClickStepBright)
			{
				oOther.ClickStepBright = deStep;
				fmBar.ddeClickStep[1] = deStep;
			}
			else if (sender == nudClickStepCpuMax)
			{
				oOther.ClickStepCpu = deStep;
				fmBar.ddeClickStep[2] = deStep;
			}
		}

		private void nudStepWheelSound_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oOther.StepWheelSound = nudStepWheelSound.Value;
		}

		private void nudStepKeySound_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oOther.StepKeySound = nudStepKeySound.Value;
		}

		private void nudMultiShift_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oOther.MultiShift = nudMultiShift.Value;
		}

		private void nudMultiCtrl_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oOther.MultiCtrl = nudMultiCtrl.Value;
		}

		private void nudMultiAlt_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oOther.MultiAlt = nudMultiAlt.Value;
		}

		private void nudVolLimit_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			// In decibel mode the limit is clamped to the range DecibelMin+1 to -DecibelNormal,
			// e.g. DecibelMin -60 makes -59 the lowest accepted value, so -70 becomes -59.
			decimal deValue = nudVolLimit.Value;

			if (oVolView.Decibel)
			{
				decimal deMin = oVolView.DecibelMin + 1m;

				bool bAdjust = true;
				if (deValue < deMin)
				{
					deValue = deMin;
				}
				else if (deValue > -oVolNum.DecibelNormal)
				{
					deValue = -oVolNum.DecibelNormal;
				}
				else
				{
					bAdjust = false;
				}

				if (bAdjust)
				{
					// The clamped value is written back under bIgnore so this handler is not
					// re-entered.
					bIgnore = true;
					nudVolLimit.Value = deValue;
					bIgnore = false;
				}
			}

			// The value is read again from the control, so the clamped value is what gets stored.
			oOther.VolLimit = nudVolLimit.Value;

			fmBar.SetLimitValue();

			fmBar.bVolumeLimit(EnumFlag.Manual);

			// The bar view is refreshed only when the per-bar form exists or the sound bar is
			// visible.
			if (oFmBarEach is not null || (fmBar.eControl is EnumBar.Sound && fmBar.oFmBar.Visible))
			{
				fmBar.ApplySettings(-1);
				fmBar.UpdateViewSound();
			}

			fmMeter.UpdateMeterAck(true, EnumAck.Limit, "");

			if (oFmBarEach is not null)
			{
				oFmBarEach.lbBarMax.Text = fmBar.sBarMinMax(true);
				// Right-aligns the max label to pbeMaster, e.g. Right 200 and Width 30 give Left
				// 170.
				oFmBarEach.lbBarMax.Left = oFmBarEach.pbeMaster.Right - oFmBarEach.lbBarMax.Width;
			}
		}
#endregion


#region Preset イベント処理

		private void dgvSilent_SelectionChanged(object sender, EventArgs e)
		{
			// This handler has no bIgnore guard; it saves and restores the previous flag so it can
			// run inside other guarded code.
			bool bEnable = (dgvSilent.SelectedRows.Count > 0);

			bool bOldIgnore = bIgnore;
			bIgnore = true;

			if (bEnable)
			{
				Params.VolSetgs.VolSilent.Silent data = oVolSilent.oSilent[dgvSilent.SelectedRows[0].Index];
				cxSilentEnable.Checked = data.Enabled;
				// SetLevel is cast to a combo index, so item order must match its enum.
				cmbSilentLevel.SelectedIndex = (int)data.SetLevel;
				nudSilentValue.Value = (decimal)data.Level;
				cxSilentMute.Checked = data.SetMute;
				cxSilentAuto.Checked = data.CancelAuto;
				cxSilentForce.Checked = data.Force;
				cxSilentRun.Checked = data.SetRun;
				tbSilentRun.Text = data.RunPath;
				tbSilentParam.Text = data.RunParam;
			}
			else
			{
				cxSilentEnable.Checked = false;
				cmbSilentLevel.SelectedIndex = -1;
				nudSilentValue.Value = 0;
				cxSilentMute.Checked = false;
				cxSilentAuto.Checked = false;
				cxSilentForce.Checked = false;
				cxSilentRun.Checked = false;
				tbSilentRun.Text = "";
				tbSilentParam.Text = "";
			}

			bIgnore = bOldIgnore;

			// Runs after bIgnore is restored.
			EnableSilentControl(false);
		}

		private void dgvPreset_SelectionChanged(object sender, EventArgs e)
		{
			// An empty selection disables every preset editor, even while bIgnore is set.
			if (dgvPreset.SelectedRows.Count <= 0)
			{
				foreach (Control oControl in oaPreset)
				{
					oControl.Enabled = false;
				}
				return;
			}

			if (bIgnore)
			{
				return;
			}

			// Editors are loaded only once the preset page has been displayed.
			if (!dcPageDisplayed[tpPreset])
			{
				return;
			}

			bIgnore = true;
			int iIndex = dgvPreset.SelectedRows[0].Index;
			// Column 1 of the row is passed so SetActControls can rewrite its text if the stored
			// power scheme has disappeared.
			SetActControls(Params.VolSetgs.Preset[iIndex],
				cmbPsLevel, nudPsLevel, cxPsUnmute, cxPsMute, cxPsLimit, nudPsLimit,
				cmbPsPowerScheme, cmbPsBright, nudPsBright, cmbPsCpuMin, nudPsCpuMin, cmbPsCpuMax, nudPsCpuMax,
				cxPsCoolingPassive, cxPsCoolingActive,
				tbPsMemo, dgvPreset[1, iIndex]);
			SetActControlsEnable(cmbPsLevel, nudPsLevel, cxPsLimit, nudPsLimit,
				cmbPsBright, nudPsBright, cmbPsCpuMin, nudPsCpuMin, cmbPsCpuMax, nudPsCpuMax);
			// The limit value box follows the limit checkbox.
			nudPsLimit.Enabled = cxPsLimit.Checked;
			foreach (Control oControl in new Control[]
			{
				btPsClear, btPsCurrent,
				lbPsLevel, cmbPsLevel, lbPsMute, cxPsMute, cxPsUnmute,
				lbPsLimit, cxPsLimit, lbPsPowerScheme, cmbPsPowerScheme, lbPsBright, cmbPsBright,
				lbPsCpuMin, cmbPsCpuMin, lbPsCpuMax, cmbPsCpuMax, lbPsCooling, cxPsCoolingPassive, cxPsCoolingActive,
				lbPsMemo, tbPsMemo
			})
			{
				oControl.Enabled = true;
			}
			// Setting false is the same as restoring, because the method returned earlier if
			// bIgnore was already set.
			bIgnore = false;
		}

		private void cxSilentMute_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			if (dgvSilent.SelectedRows.Count <= 0)
			{
				return;
			}

			int iIndex = dgvSilent.SelectedRows[0].Index;
			bool bFlag = cxSilentMute.Checked;

			oVolSilent.oSilent[iIndex].SetMute = bFlag;

			// Row 1 additionally calls fmBar.SetDetectSaver after mute, run or run-path changes.
			if (iIndex is 1)
			{
				fmBar.SetDetectSaver();
			}

			UpdateDgvSilentValue(iIndex);
		}

		private void nudSilentValue_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			if (dgvSilent.SelectedRows.Count <= 0)
			{
				return;
			}

			int iIndex = dgvSilent.SelectedRows[0].Index;
			// The settings keep the level as double while the control holds decimal.
			oVolSilent.oSilent[iIndex].Level = (double)nudSilentValue.Value;

			UpdateDgvSilentValue(iIndex);
		}

		private void cxSilentRun_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			if (dgvSilent.SelectedRows.Count <= 0)
			{
				return;
			}

			int iIndex = dgvSilent.SelectedRows[0].Index;
			bool bChecked = cxSilentRun.Checked;

			// チェックありのときは確認ダイアログを出し、OK以外ならチェックを戻す
			if (bChecked)
			{
				// bSilentRunWarning decides whether checking is kept; a refusal stores false.
				bChecked = bSilentRunWarning(iIndex);
			}

			oVolSilent.oSilent[iIndex].SetRun = bChecked;
			if (bChecked != cxSilentRun.Checked)
			{
				// The checkbox is reverted under bIgnore so the revert doesn't run this handler
				// again.
				bIgnore = true;
				cxSilentRun.Checked = bChecked;
				bIgnore = false;
			}

			UpdateDgvSilentValue(iIndex);
			if (iIndex is 1)
			{
				fmBar.SetDetectSaver();
			}

			EnableSilentControl(false);
		}

		private void tbSilentRun_TextChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			if (dgvSilent.SelectedRows.Count <= 0)
			{
				return;
			}

			int iIndex = dgvSilent.SelectedRows[0].Index;
			// sInputRun may change the typed text; after a rewrite the caret is moved to the end
			// so typing continues there.
			string sNewText = sInputRun(lbSilentRun.Text, tbSilentRun.Text);
			if (sNewText != tbSilentRun.Text)
			{
				bIgnore = true;
				tbSilentRun.Text = sNewText;
				tbSilentRun.SelectionStart = sNewText.Length;
				tbSilentRun.SelectionLength = 0;
				bIgnore = false;
			}
			oVolSilent.oSilent[iIndex].RunPath = sNewText;
			UpdateDgvSilentValue(iIndex);
			if (iIndex is 1)
			{
				fmBar.SetDetectSaver();
			}
		}

		private void tbSilentParam_TextChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			if (dgvSilent.SelectedRows.Count <= 0)
			{
				return;
			}

			int iIndex = dgvSilent.SelectedRows[0].Index;
			// The parameter is stored only; the grid row and SetDetectSaver are not updated.
			oVolSilent.oSilent[iIndex].RunParam = tbSilentParam.Text;
		}

		private void btSilentRun_Click(object sender, EventArgs e)
		{
			if (dgvSilent.SelectedRows.Count <= 0)
			{
				return;
			}

			string sPath = sSelectRunFile(oFmPref);
			// An empty result leaves the path unchanged; assigning the text raises
			// tbSilentRun_TextChanged, which stores it.
			if (sPath != "")
			{
				tbSilentRun.Text = sPath;
			}
		}

		/// <summary>動作「全て同一」ボタン。</summary>
		private void btSilentSame_Click(object sender, EventArgs e)
		{
			int iIndex = dgvSilent.SelectedRows[0].Index;
			if (iIndex < 0)
			{
				return;
			}

			// Copies the selected event's actions to every other event except itself and index 5,
			// after the user confirms; the Enabled flag is not copied.
			Params.VolSetgs.VolSilent.Silent[] oData = oVolSilent.oSilent;

			string sBtn = Params.saSilent[iIndex];
			string sAction = sSilentAction(iIndex, out _);
			string sMessage = $"全てのイベントに対する動作を選択されている「{sBtn}」の\r\n下記動作と同じにします。\r\n\r\n{ sAction }";
			if (MsgBoxA.MBox(this, sMessage, MsgBoxA.MBBtns.OKCancel, MsgBoxA.MBIcon.Information) is not DialogResult.OK)
			{
				return;
			}

			for (int i = 0; i < Params.saSilent.Length; ++i)
			{
				if (i == iIndex || i == 5)
				{
					continue;
				}

				oData[i].SetLevel = oData[iIndex].SetLevel;
				oData[i].SetMute = oData[iIndex].SetMute;
				oData[i].Level = oData[iIndex].Level;
				oData[i].CancelAuto = oData[iIndex].CancelAuto;
				oData[i].Force = oData[iIndex].Force;
				oData[i].RunPath = oData[iIndex].RunPath;
				oData[i].RunParam = oData[iIndex].RunParam;

				// 実行ありのときは確認ダイアログを出し、OKのときだけ反映する
				bool bRun = true;
				if (oData[iIndex].SetRun)
				{
					bRun = bSilentRunWarning(i);
				}
				if (bRun)
				{
					oData[i].SetRun = oData[iIndex].SetRun;
				}

				UpdateDgvSilentValue(i);
			}
		}

		private void tbPsMemo_TextChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			int iIndex = dgvPreset.SelectedRows[0].Index;
			if (iIndex < 0)
			{
				return;
			}

			// The memo goes to the preset and to column 2 of its grid row.
			Params.VolSetgs.Preset[iIndex].Memo = tbPsMemo.Text;
			dgvPreset[2, iIndex].Value = tbPsMemo.Text;
		}
#endregion


#region Status イベント処理

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			TabPageShownOrChanged();
		}

		private void cxSts_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			CheckBox oCheckBox = (CheckBox)sender;

			// dcFlagStatus maps each checkbox to its flag bit; checking ORs it in and unchecking
			// clears it, e.g. flags 0b101 with bit 0b100 cleared become 0b001.
			if (oCheckBox.Checked)
			{
				oVolView.FlagStatus |= dcFlagStatus[oCheckBox];
			}
			else
			{
				Params.VolSetgs.VolView oView = oVolView;
				oView.FlagStatus &= ~dcFlagStatus[oCheckBox];
			}
		}

		private void cxStsClear_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			bool bFlag = cxStsClear.Checked;

			oVolView.StsClear = bFlag;
			nudStsTime.Enabled = bFlag;

			// Stopping first means the timer restarts its full countdown when enabled again.
			if (oFmBar.tmStatus.Enabled)
			{
				oFmBar.tmStatus.Stop();
			}
			if (bFlag)
			{
				oFmBar.tmStatus.Start();
			}
		}

		private void nudStsTime_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			oVolView.StatusTime = (double)nudStsTime.Value;

			if (oFmBar.tmStatus.Enabled)
			{
				oFmBar.tmStatus.Stop();
			}
			// Seconds become milliseconds, e.g. 2.5 gives 2500, and the timer is restarted with
			// the new interval.
			oFmBar.tmStatus.Interval = (int)(oVolView.StatusTime * 1000);
			oFmBar.tmStatus.Start();
		}

		private void nudStsViewSize_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			int iNowSize = (int)nudStsViewSize.Value;
			oVolView.StsViewSize = iNowSize;
			fmBar.UpdateStatusTooltip();
		}
#endregion




#region その他設定 イベント処理
		private void cmbBarStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			int iMinBar = cmbBarStyle.SelectedIndex;
			if (iMinBar < 0)
			{
				return;
			}

			// The combo index is cast to PlainBorderStyle, so item order must match that enum; the
			// style goes to the settings and to the live painter.
			oVolBar.BorderStyle = (PlainBorderPainter.PlainBorderStyle)iMinBar;
			oFmBar.plainBorderPainter.Style = oVolBar.BorderStyle;
		}
		#endregion


#region Time State イベント処理

		private void cmbScene_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			int iIndex = cmbScene.SelectedIndex;

			// The grid is cleared under bIgnore so dgvTime_SelectionChanged does not react while
			// rows are removed.
			bIgnore = true;
			dgvTime.Rows.Clear();
			bIgnore = false;

			// btLower is enabled only when a scene is selected and its time list has entries; it
			// is assigned only when the value changes.
			bool aReload = iIndex >= 0 && oVolTime.ListScene[iIndex].TimeList.Count > 0;
			if (oFmBar.btLower.Enabled != aReload)
			{
				oFmBar.btLower.Enabled = aReload;
			}

			// With no selection, the grid is left empty.
			if (iIndex < 0)
			{
				return;
			}

			// リストが空で、自動制御中なら、自動制御は解除
			if (fmBar.bVolAuto && oVolTime.ListScene[iIndex].TimeList.Count <= 0)
			{
				fmBar.CancelAuto(DateTime.Now, EnumState.Manual, "Scene Changed, TimeList Empty.", true);
			}

			// Selection is logged, and also written to the status when auto control is running.
			oVolTime.SceneIndex = iIndex;
			string sSceneName = cmbScene.SelectedItem.ToString();
			DateTime dt = DateTime.Now;
			string sMemo = $"シーン選択 {sSceneName}";
			fmBar.Log(dt, EnumFlag.Auto, sMemo, "");
			if (fmBar.bVolAuto)
			{
				fmBar.WriteStatus(dt, EnumFlag.Auto, sMemo, true, false);
			}

			SortedList<TimeSpan, Params.TimeAct> dtaTime = oVolTime.ListScene[iIndex].TimeList;

			int j = 0;
			foreach (KeyValuePair<TimeSpan, Params.TimeAct> pItem in dtaTime)
			{
				// Rows are written in SortedList order, so times appear ascending, and j is the
				// row index.
				WriteDgvTimeRow(true, j++, pItem.Key, pItem.Value);
			}

			bIgnore = false;
			EnableAtControl();

			// A running auto control is restarted so it follows the newly selected scene.
			if (fmBar.bVolAuto)
			{
				fmBar.StartAuto(false);
			}
		}

		private void btAtNew_Click(object sender, EventArgs e)
		{
			// 使わないとき破棄されるので、辻褄合わせのためこうする
			fmInputText fmText = fmInputText.oFmInputText;
			// Reuses the shared input form if it exists, otherwise creates one.
			fmText ??= new fmInputText();
			fmText.tbInput.MaxLength = ciSceneMaxLen;
			fmText.lbMessage.Text = "作成するシーンの名前を入力してください。";
			fmText.tbInput.Text = "";

			DialogResult dlgrInput = fmText.ShowDialog(this, SystemIcons.Question);
			if (dlgrInput is not DialogResult.OK)
			{
				return;
			}

			string sName = fmText.tbInput.Text;

			// シーン名に<>「」"',&"が入ってもファイルには問題なく保存できる
			fmBar.Log(DateTime.Now, EnumFlag.Other, "シーン新規", sName);
			CheckSceneName(sName, -1);

			// Setting SelectedIndex raises cmbScene_SelectedIndexChanged, which loads the new
			// scene's empty grid.
			int iIndex = iNewScene(sName);

			// SelectedIndexChanged発生
			cmbScene.SelectedIndex = iIndex;
		}

		private void btAtDelete_Click(object sender, EventArgs e)
		{
			int iIndex = cmbScene.SelectedIndex;
			if (iIndex < 0)
			{
				MsgBoxA.MBox(this, "削除するシーンを選択してから操作してください。");
				return;
			}

			string sName = cmbScene.SelectedItem.ToString();
			string sMessage = $"シーン「{sName}」を削除します。";

			// Bt2 makes Cancel the default button.
			DialogResult dgRet = MsgBoxA.MBox(this, sMessage, MsgBoxA.MBBtns.OKCancel, MsgBoxA.MBDBtn.Bt2);

			if (dgRet is not DialogResult.OK)
			{
				return;
			}

			fmBar.Log(DateTime.Now, EnumFlag.Other, "シーン削除", sName);

			// 自動制御中なら、自動制御は解除
			if (fmBar.bVolAuto)
			{
				fmBar.CancelAuto(DateTime.Now, EnumState.Manual, "Scene Deleted", true);
			}

			oFmBar.btLower.Enabled = false;

			// The scene is removed from ListScene and cmbScene.Items at the same index, keeping
			// the two lists parallel.
			oVolTime.ListScene.RemoveAt(iIndex);
			oVolTime.SceneIndex = -1;
			cmbScene.Items.RemoveAt(iIndex);

			bIgnore = true;
			dgvTime.Rows.Clear();
			EnableAtControl();
			bIgnore = false;

			// Creating a scene is possible again once the count drops below ciMaxScene.
			btAtNew.Enabled = oVolTime.ListScene.Count < ciMaxScene;
		}

		private void btAtMod_Click(object sender, EventArgs e)
		{
			int iIndex = cmbScene.SelectedIndex;
			if (iIndex < 0)
			{
				MsgBoxA.MBox(this, "変更するシーンを選択してから操作してください。");
				return;
			}

			// 使わないとき破棄されるので、辻褄合わせのためこうする
			fmInputText fmText = fmInputText.oFmInputText;
			fmText ??= new fmInputText();
			fmText.tbInput.MaxLength = ciSceneMaxLen;

			// fmText.lbMessage.Text と fmText.tbInput.Text が先
			string sOldName = cmbScene.Items[iIndex].ToString();
			fmText.lbMessage.Text = "シーンの名前を変更します。";
			fmText.tbInput.Text = sOldName;
			// bSelectText has the old name selected when the dialog opens.
			fmText.bSelectText = true;

			DialogResult dlgrInput = fmText.ShowDialog(this, SystemIcons.Question);

			if (dlgrInput is not DialogResult.OK)
			{
				return;
			}

			string sNewName = fmText.tbInput.Text;

			string sMemo = $"{sOldName} to {sNewName}";

			// シーン名に<>「」"',&"が入ってもファイルには問題なく保存できる
			fmBar.Log(DateTime.Now, EnumFlag.Other, "シーン名変更", sMemo);
			CheckSceneName(sNewName, iIndex);

			oVolTime.ListScene[iIndex].SceneName = sNewName;

			bIgnore = true;
			// Replacing the item under bIgnore keeps the selection handler from reloading the grid
			// for a rename.
			cmbScene.Items[iIndex] = sNewName;
			bIgnore = false;
		}

		private void dtpTime_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			if (cmbScene.SelectedIndex < 0)
			{
				return;
			}

			UpdateTimeAct(true);
		}

		private void nudAtLevel_ValueChanged(object sender, EventArgs e)
		{
			// This handler, like the limit and memo handlers below, has no bIgnore guard of its
			// own and passes every change to UpdateTimeAct.
			UpdateTimeAct(true);
		}

		private void cxAtMute_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			// Mute and unmute are exclusive; checking one clears the other under bIgnore, so
			// UpdateTimeAct runs only once.
			if (cxAtMute.Checked && cxAtUnmute.Checked)
			{
				bIgnore = true;
				cxAtUnmute.Checked = false;
				bIgnore = false;
			}

			UpdateTimeAct(true);
		}

		private void cxAtUnmute_CheckedChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			if (cxAtMute.Checked && cxAtUnmute.Checked)
			{
				bIgnore = true;
				cxAtMute.Checked = false;
				bIgnore = false;
			}

			UpdateTimeAct(true);
		}

		private void cxAtLimit_CheckedChanged(object sender, EventArgs e)
		{
			UpdateTimeAct(true);
			nudAtLimit.Enabled = cxAtLimit.Checked;
		}

		private void nudAtLimit_ValueChanged(object sender, EventArgs e)
		{
			UpdateTimeAct(true);
		}

		private void tbAtMemo_TextChanged(object sender, EventArgs e)
		{
			UpdateTimeAct(true);
		}

		private void dgvTime_SelectionChanged(object sender, EventArgs e)
		{
			if (bIgnore)
			{
				return;
			}

			int iSceneIndex = cmbScene.SelectedIndex;
			if (iSceneIndex < 0)
			{
				return;
			}

			if (dgvTime.SelectedRows.Count == 0)
			{
				EnableAtControl();
				return;
			}

			int iRow = dgvTime.SelectedRows[0].Index;
			// Column 0 holds the TimeSpan key used to look up the entry in the scene's SortedList.
			object oKey = dgvTime[0, iRow].Value;

			btAtDeleteAct.Enabled = true;
			dtpTime.Enabled = true;

			bIgnore = true;
			TimeSpan ts = (TimeSpan)oKey;
			Params.TimeAct oAct = oVolTime.ListScene[iSceneIndex].TimeList[ts];
			// The picker shows the time of day as dtOrigin plus the key.
			dtpTime.Value = dtOrigin.Add(ts);
			SetActControls(oAct, cmbAtLevel, nudAtLevel, cxAtUnmute, cxAtMute, cxAtLimit, nudAtLimit,
				cmbAtPowerScheme, cmbAtBright, nudAtBright, cmbAtCpuMin, nudAtCpuMin, cmbAtCpuMax, nudAtCpuMax,
				cxAtCoolingPassive, cxAtCoolingActive,
				tbAtMemo, dgvTime[1, iRow]);
			EnableAtControl();
			bIgnore = false;
		}

		/// <summary>Level , Mute / Unmute , Limit , Power Scheme , Brightness の設定を各コントロールに反映する。</summary>
		private static void SetActControls(Params.TimeAct oAct,
			ComboBox cmbLevel, NumericUpDown nudLevel, CheckBox cxUnmute, CheckBox cxMute, CheckBox cxLimit, NumericUpDown nudLimit,
			ComboBox cmbPowerScheme, ComboBox cmbBright, NumericUpDown nudBright,
			ComboBox cmbCpuMin, NumericUpDown nudCpuMin, ComboBox cmbCpuMax, NumericUpDown nudCpuMax,
			CheckBox cxCoolingPassive, CheckBox cxCoolingActive,
			TextBox tbMemo, DataGridViewCell oCell)
		{
			// Rebuilds the power-scheme list, keeping item 0 as the no-scheme entry; removing at
			// index 1 Count-1 times, e.g. 4 items means 3 removals, leaves only item 0 before the
			// current schemes are added.
			string[] saScheme = fmBar.oPowerSetting.saScheme;
			int iCount = cmbPowerScheme.Items.Count;
			for (int i = 1; i < iCount; ++i)
			{
				cmbPowerScheme.Items.RemoveAt(1);
			}
			if (saScheme is not null && saScheme.Length > 0)
			{
				cmbPowerScheme.Items.AddRange(saScheme);
			}

			SetActLevel(oAct.ActLevel, oAct.Level, oAct.LevelInc, cmbLevel, nudLevel);
			bool bChecked;
			bChecked = (oAct.ActMute is EnumActMute.Mute);
			// Checked is assigned only when it differs, which avoids raising CheckedChanged for
			// unchanged values.
			if (cxMute.Checked != bChecked)
			{
				cxMute.Checked = bChecked;
			}
			bChecked = (oAct.ActMute is EnumActMute.Unmute);
			if (cxUnmute.Checked != bChecked)
			{
				cxUnmute.Checked = bChecked;
			}
			bool bChecked2 = oAct.ActLimit;
			if (cxLimit.Checked != bChecked2)
			{
				cxLimit.Checked = bChecked2;
			}
			// The limit value is updated only when the limit is on.
			if (bChecked2 && nudLimit.Value != oAct.LimitLevel)
			{
				nudLimit.Value = oAct.LimitLevel;
			}

			string sPowerScheme = oAct.PowerScheme;
			int iIndex = 0;

			// A null scheme stays at index 0; a stored name that is no longer in the list is
			// reported, cleared to null and the grid cell text is rebuilt with sTimeAct.
			if (oAct.PowerScheme is not null)
			{
				for (int j = 1; j < cmbPowerScheme.Items.Count; ++j)
				{
					if (sPowerScheme == (string)cmbPowerScheme.Items[j])
					{
						iIndex = j;
						break;
					}
				}
				// プランが消えた場合は最初の項目に戻す
				if (iIndex == 0)
				{
					MsgBoxA.MBox(oFmPref, string.Format("電源プラン {0} は、削除済みなので、\r\n（{1}）に変更します。", sPowerScheme, cmbPowerScheme.Items[0]));
					oAct.PowerScheme = null;
					oCell.Value = sTimeAct(oAct, null, 0);
				}
			}

			cmbPowerScheme.SelectedIndex = iIndex;

			SetActLevel(oAct.ActBright, oAct.Bright, oAct.BrightInc, cmbBright, nudBright);
			SetActLevel(oAct.ActCpuMin, oAct.CpuMin, oAct.CpuMinInc, cmbCpuMin, nudCpuMin);
			SetActLevel(oAct.ActCpuMax, oAct.CpuMax, oAct.CpuMaxInc, cmbCpuMax, nudCpuMax);

			bChecked = oAct.ActCoolingPolicy is EnumActCoolingPolicy.Passive;
			if (cxCoolingPassive.Checked != bChecked)
			{
				cxCoolingPassive.Checked = bChecked;
			}

			bChecked = oAct.ActCoolingPolicy is EnumActCoolingPolicy.Active;
			if (cxCoolingActive.Checked != bChecked)
			{
				cxCoolingActive.Checked = bChecked;
			}

			tbMemo.Text = oAct.Memo;
		}

		private static void SetActLevel(EnumActLevel eActLevel, decimal deLevel, decimal deInc, ComboBox oCombo, NumericUpDown oNud)
		{
			// The combo index equals the enum value; NoAction leaves the numeric box untouched.
			// Increase shows the increment with a Minimum of -100, and other actions show the
			// absolute level with a Minimum of 0. Minimum is set before Value so a negative
			// increment fits, e.g. an increment of -20 gives Minimum -100 and Value -20.
			oCombo.SelectedIndex = (int)eActLevel;
			if (eActLevel is not EnumActLevel.NoAction)
			{
				decimal deMin = default;
				decimal deValue = deLevel;
				if (eActLevel is EnumActLevel.Increase)
				{
					deMin = -100m;
					deValue = deInc;
				}

				oNud.Minimum = deMin;
				oNud.Value = deValue;
			}
		}
		#endregion
	}
}
