/*
 * Event handlers for the power, scheduled-action, preset and icon pages of the preferences form.
 * Each handler copies a control's new state into a settings object (oOther, oVolView, oVolTime,
 * oVolBar, oVolMeter or the selected entry of Params.VolSetgs.Preset). It then asks the bar
 * windows (fmBar, oFmBar, the optional oFmBarEach and oFmMeter) to redraw or re-apply what
 * changed. The shared bIgnore flag links the handlers: most of them return at once while it is
 * set. A handler that changes another control from code raises bIgnore around that change so the
 * other control's handler does not also write settings. Preset handlers first look up the row
 * being edited with iDgvPresetIndex, write into that preset, and finish with UpdateDgvPreset.
 */
using Library;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace EeSilent {
/// <summary>
/// 各種設定
/// </summary>
internal partial class fmPreference: Form {

    /// <summary>
    /// 調節バーを文字サイズを含めて既定サイズに戻す
    /// </summary>
    private void btBarDefault_Click(object sender, EventArgs e) {
        // Two questions are asked in turn. Yes to the first resets the bar and goes on; No skips
        // the reset but still goes on; any other result stops. The third button is the default
        // choice.
        const string CsReset = "調節バーを文字サイズを含めて既定サイズに戻しますか？";
        var rResult = MsgBoxA.MBox(this, CsReset, MsgBoxA.MBBtns.YesNoCancel,
            MsgBoxA.MBIcon.Question, MsgBoxA.MBDBtn.Bt3);
        if (rResult == DialogResult.Yes) {
            ResetFmBar();
        }
        else {
            // Only Cancel or closing the box reaches this return, so the second question is asked
            // after either Yes or No.
            if (rResult != DialogResult.No) return;       // No以外は何もしない
        }
        rResult = MsgBoxA.MBox(this, "総合調節を既定サイズに戻しますか？", MsgBoxA.MBBtns.YesNo,
            MsgBoxA.MBIcon.Question, MsgBoxA.MBDBtn.Bt2);
        // The combined adjuster is reset only on an explicit Yes; its box defaults to the second
        // button.
        if (rResult == DialogResult.Yes) ResetFmBarEach();
    }

    /// <summary>
    /// マウスポインタの移動：マウスクリック時
    /// </summary>
    private void cxMouseMove_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        // The sign of MouseMoveSpeed follows the checkbox and its size is kept across toggles. An
        // unset value of 0 becomes 500 on first check; after that, unchecking turns 500 into -500
        // and checking again turns -500 back into 500.
        if (cxMouseMove.Checked && oOther.MouseMoveSpeed == 0d) {
            oOther.MouseMoveSpeed = 500d;
        }
        else {
            oOther.MouseMoveSpeed = -oOther.MouseMoveSpeed;                 // ±反転
        }
        // The animated cursor may not exist yet; when it does, its default speed is kept in step,
        // including the sign.
        if (fmBar.oAniCursor != null) {
            fmBar.oAniCursor.dSpeedDefault = oOther.MouseMoveSpeed;
        }
    }

    /// <summary>
    /// 再上昇や再下降を取り消すとき
    /// </summary>
    private void cxCancelRevert_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.CancelRevert = cxCancelRevert.Checked;
    }

    /// <summary>
    /// 音量調節対象設定が変更されたとき
    /// </summary>
    private void cxControlItem_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oVolView.ControlItem = cxControlItem.Checked;
        // The power-settings view is redrawn only when the bar is showing something other than
        // Sound and the bar window is visible.
        if (fmBar.eControl != EnumBar.Sound) {
            if (oFmBar.Visible) fmBar.UpdateViewPowerStgs();
        }
    }

    /// <summary>
    /// 電源プラン設定が変更されたとき
    /// </summary>
    private void cxPowerPlan_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oVolView.PowerScheme = cxPowerPlan.Checked;
        // oFmBarEach is read once into a local, so the null test and the later call use the same
        // instance.
        var fmBarEach = oFmBarEach;
        if (fmBar.eControl != EnumBar.Sound) {
            if (oFmBar.Visible) fmBar.UpdateViewPowerStgs();
        }
        // pbeCpu.Tag holds the EnumBar value that the combined window's CPU bar is showing, so
        // that bar is refreshed with its current target.
        if (fmBarEach != null && fmBarEach.Visible) fmBarEach.UpdateValue((EnumBar)fmBarEach.pbeCpu.Tag);
    }

    /// <summary>
    /// 電源(AC/DC)設定が変更されたとき
    /// </summary>
    private void cxPowerAcDc_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        // The AC/DC flag is kept both on fmBar for live use and in oVolView for saving.
        fmBar.bPowerAcDc = cxPowerAcDc.Checked;
        oVolView.PowerAcDc = fmBar.bPowerAcDc;
        // Including battery remaining only makes sense with AC/DC display on, so that checkbox is
        // enabled only while this one is checked.
        cxBattRemain.Enabled = fmBar.bPowerAcDc;
        if (fmBar.eControl != EnumBar.Sound) {
            if (oFmBar.Visible) fmBar.UpdateViewPowerStgs();
        }
        var fmBarEach = oFmBarEach;
        if (fmBarEach != null && fmBarEach.Visible) fmBarEach.UpdateValue(EnumBar.Bright);
    }

    /// <summary>
    /// 電源(AC/DC)の残量を含めるとき
    /// </summary>
    private void cxBattRemain_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oVolView.BattRemain = cxBattRemain.Checked;
        // The live flag is the setting combined with fmBar.bBattery, so it stays false whenever
        // fmBar.bBattery is false, whatever the user chose.
        fmBar.bBattRemain = fmBar.bBattery && oVolView.BattRemain;
        if (fmBar.eControl != EnumBar.Sound) {
            if (oFmBar.Visible) fmBar.UpdateViewPowerStgs();
        }
        var fmBarEach = oFmBarEach;
        if (fmBarEach != null && fmBarEach.Visible) fmBarEach.UpdateValue(EnumBar.Bright);
    }

    /// <summary>
    /// 表示の設定が変更されたとき
    /// </summary>
    private void cxDisplay_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        // One handler serves three checkboxes; sender picks which setting is written, and the
        // screen-saver view is refreshed in every case.
        if (sender == cxSaverTime) {
            oVolView.SaverTime = cxSaverTime.Checked;
        }
        else if (sender == cxSaverLock) {
            oVolView.SaverLock = cxSaverLock.Checked;
        }
        else if (sender == cxVideoOff) {
            oVolView.VideoOff = cxVideoOff.Checked;
        }
        fmBar.UpdateViewSaver();
    }

    /// <summary>
    /// パフォーマンス調節設定をCPU調節へ反映するとき
    /// </summary>
    private void cxPolicy_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oVolView.Policy = cxPolicy.Checked;
        // The policy only affects the CPU bars, so the bar is redrawn only when it shows CpuMin or
        // CpuMax.
        if (fmBar.eControl == EnumBar.CpuMin || fmBar.eControl == EnumBar.CpuMax) {
            if (oFmBar.Visible) fmBar.UpdateViewPowerStgs();
        }
        var fmBarEach = oFmBarEach;
        if (fmBarEach != null && fmBarEach.Visible) fmBarEach.UpdateValue((EnumBar)fmBarEach.pbeCpu.Tag);
    }

    /// <summary>
    /// 予約の電源スキームを変更したとき
    /// </summary>
    private void cmbAtPowerScheme_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        // A negative index means nothing is selected, for example while the list is being
        // refilled, so nothing is recomputed.
        if (cmbAtPowerScheme.SelectedIndex < 0) return;
        UpdateTimeAct();
    }

    /// <summary>
    /// 予約種別が変更されたとき
    /// </summary>
    private void cmbAtBright_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iSelectedIndex = cmbAtBright.SelectedIndex;
        if (iSelectedIndex < 0) return;
        // The combo's item order must match EnumActLevel, because the index is cast straight to
        // it.
        var eActLevel = (EnumActLevel)iSelectedIndex;
        nudAtBright.Enabled = eActLevel != EnumActLevel.Nop;
        decimal dMiNew = 0;
        // Increase is relative, so the box is allowed down to -100; every other action uses 0 as
        // the floor.
        if (eActLevel == EnumActLevel.Increase) dMiNew = -100;
        if (nudAtBright.Minimum != dMiNew) {
            // bIgnore is raised while Minimum changes. Raising Minimum above the current value
            // clamps the value up, e.g. -20 becomes 0 when leaving Increase.
            bIgnore = true;
            nudAtBright.Minimum = dMiNew;
            bIgnore = false;
        }
        UpdateTimeAct();
    }

    /// <summary>
    /// 予約の輝度レベルを変更したとき
    /// </summary>
    private void nudAtBright_ValueChanged(object sender, EventArgs e) {
        // This handler does not test bIgnore, so every value change, including those made from
        // code, recomputes the scheduled action.
        UpdateTimeAct();
    }

    /// <summary>
    /// 予約の処理プロセッサー状態を変更したとき
    /// </summary>
    private void cmbAtCpu_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        var cmbBox = (ComboBox)sender;
        int iSelectedIndex = cmbBox.SelectedIndex;
        if (iSelectedIndex < 0) return;
        var eActLevel = (EnumActLevel)iSelectedIndex;
        // The same handler serves both CPU combos; any sender other than cmbAtCpuMin is treated as
        // the maximum one.
        var nudBar = cmbBox == cmbAtCpuMin ? nudAtCpuMin : nudAtCpuMax;
        nudBar.Enabled = eActLevel != EnumActLevel.Nop;
        decimal dMiNew = 0;
        if (eActLevel == EnumActLevel.Increase) dMiNew = -100;
        if (nudBar.Minimum != dMiNew) {
            bIgnore = true;
            nudBar.Minimum = dMiNew;
            bIgnore = false;
        }
        UpdateTimeAct();
    }

    /// <summary>
    /// 予約の処理プロセッサー状態レベルを変更したとき
    /// </summary>
    private void nudAtCpu_ValueChanged(object sender, EventArgs e) {
        UpdateTimeAct();
    }

    /// <summary>
    /// 予約の冷却ポリシーを変更したとき
    /// </summary>
    private void cxAtCoolingPassive_CheckedChanged(object sender, EventArgs e) {
        // Passive and active cooling are mutually exclusive: checking one unchecks the other. Both
        // may still be unchecked. The other handler does not test bIgnore, so it also runs and
        // calls UpdateTimeAct.
        if (cxAtCoolingPassive.Checked && cxAtCoolingActive.Checked) {
            bIgnore = true;
            cxAtCoolingActive.Checked = false;
            bIgnore = false;
        }
        UpdateTimeAct();
    }

    /// <summary>
    /// 予約の冷却ポリシーを変更したとき
    /// </summary>
    private void cxAtCoolingActive_CheckedChanged(object sender, EventArgs e) {
        if (cxAtCoolingPassive.Checked && cxAtCoolingActive.Checked) {
            bIgnore = true;
            cxAtCoolingPassive.Checked = false;
            bIgnore = false;
        }
        UpdateTimeAct();
    }

    /// <summary>
    /// 輝度の変更値(クリック数)が変更されたとき
    /// </summary>
    private void nudStepWheelBright_ValueChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        // The step value is taken from the sender as is, without conversion.
        oOther.StepWheelBright = ((NumericUpDown)sender).Value;
    }

    /// <summary>
    /// パフォーマンスの変更値(クリック数)が変更されたとき
    /// </summary>
    private void nudStepWheelThrottle_ValueChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.StepWheelCpu = ((NumericUpDown)sender).Value;
    }

    /// <summary>
    /// 輝度の変更値(秒数)が変更されたとき
    /// </summary>
    private void nudStepKeyBright_ValueChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.StepKeyBright = ((NumericUpDown)sender).Value;
    }

    /// <summary>
    /// パフォーマンスの変更値(秒数)が変更されたとき
    /// </summary>
    private void nudStepKeyThrottle_ValueChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.StepKeyCpu = ((NumericUpDown)sender).Value;
    }

    /// <summary>
    /// 音量器の変更を聴くとき
    /// </summary>
    private void cxMeterSound_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.MeterSound = cxMeterSound.Checked;
    }

    /// <summary>
    /// バッテリーの音量対象が変更されたとき
    /// </summary>
    private void cmbBtSound_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iSelectedIndex = cmbBtSound.SelectedIndex;
        if (iSelectedIndex < 0) return;
        // The raw index is stored. The code below keeps this combo and cmbBtCooling pointing at
        // the same entry among their trailing shared items.
        oVolView.BtSound = iSelectedIndex;
        // 冷却ポリシー
        bool b = true;
        // Qualifying entries are the three items just before the last one. Example: with 10 sound
        // items and 6 cooling items, indexes 6, 7 and 8 qualify. Index 7 maps to 7 - 10 + 6 = 3,
        // the item at the same distance from the end of the cooling list.
        if (iSelectedIndex >= cmbBtSound.Items.Count - (3 + 1) && iSelectedIndex != cmbBtSound.Items.Count - 1) {
            var iCooling = iSelectedIndex - cmbBtSound.Items.Count + cmbBtCooling.Items.Count;      // 相手方のインデックス値
            // The partner is moved only if its own selection is already among its last four items,
            // including its last one; otherwise the two lists stay independent.
            if (cmbBtCooling.SelectedIndex >= cmbBtCooling.Items.Count - (3 + 1) && iCooling != cmbBtCooling.Items.Count - 1) {
                if (cmbBtCooling.SelectedIndex != iCooling) {
                    // Setting SelectedIndex raises the partner's handler, because bIgnore is not
                    // raised. That handler does the refresh, and when it tries to mirror back it
                    // finds this combo already on the matching index, so it stops there.
                    cmbBtCooling.SelectedIndex = iCooling;                                              // 上記により変更
                    // The partner's handler has already refreshed the bars, so the refresh below
                    // is skipped to avoid running it twice.
                    b = false;                                                                          // 二重実行防止用
                }
            }
        }
        if (b) {
            // The buttons are rebuilt before ApplySettings(-1) re-applies the settings, and only
            // then are the mute text and the combined window refreshed.
            oFmBar.InitializeButton();
            fmBar.ApplySettings(-1);
            if (oFmBar.Visible) {
                if (fmBar.eControl == EnumBar.Sound) {
                    // The bar text is rewritten only when the bar is visible, shows Sound and is
                    // currently muted.
                    if (fmBar.bMuteNow) fmBar.UpdateBarTextSound();
                }
            }
            var fmBarEach = oFmBarEach;
            if (fmBarEach != null) if (fmBarEach.Visible) fmBarEach.UpdateValueAll();
        }
    }

    /// <summary>
    /// 冷却ポリシーの音量連動対象が変更されたとき
    /// </summary>
    private void cmbBtCooling_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iSelectedIndex = cmbBtCooling.SelectedIndex;
        if (iSelectedIndex < 0) return;
        oVolView.BtCooling = iSelectedIndex;
        // 出力デバイス
        bool b = true;
        // Mirror of cmbBtSound's logic: an index among the three items before the last maps to the
        // same distance from the end of the sound list, e.g. with 6 cooling and 10 sound items, 3
        // maps to 7.
        if (iSelectedIndex >= cmbBtCooling.Items.Count - (3 + 1) && iSelectedIndex != cmbBtCooling.Items.Count - 1) {
            var iSound = iSelectedIndex - cmbBtCooling.Items.Count + cmbBtSound.Items.Count;     // 相手方のインデックス値
            if (cmbBtSound.SelectedIndex >= cmbBtSound.Items.Count - (3 + 1) && iSound != cmbBtSound.Items.Count - 1) {
                if (cmbBtSound.SelectedIndex != iSound) {
                    // This raises cmbBtSound's handler, which refreshes the bars and finds this
                    // combo already matching, so the exchange ends after one round.
                    cmbBtSound.SelectedIndex = iSound;                                             // 上記により変更
                    b = false;                                                                     // 二重実行防止用
                }
            }
        }
        if (b) {
            oFmBar.InitializeButton();
            fmBar.ApplySettings(-1);
            if (oFmBar.Visible) {
                if (fmBar.eControl == EnumBar.Sound) {
                    if (fmBar.bMuteNow) fmBar.UpdateBarTextSound();
                }
            }
            var fmBarEach = oFmBarEach;
            if (fmBarEach != null) if (fmBarEach.Visible) fmBarEach.UpdateValueAll();
        }
        // This runs whether or not the refresh above ran: sBtWitdhMax is cleared before
        // PowerStgsChanged reports a cooling change.
        fmBar.oPowerSetting.sBtWitdhMax = null;
        fmBar.PowerStgsChanged(EnumPowerChanged.Cooling);
    }

    /// <summary>
    /// 予約のマスター音量化
    /// </summary>
    private void cxAtSoundMaster_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oVolTime.SoundMaster = cxAtSoundMaster.Checked;
    }

    /// <summary>
    /// プリセットの予約プランを変更したとき
    /// </summary>
    private void cmbPsLevel_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        // A negative index means no preset row is being edited, and all preset handlers stop
        // there.
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        // ActLevel is passed by ref so the helper can write the chosen action back into the
        // preset; the stored absolute level, the increment and the numeric box are also handed
        // over. A false return leaves the grid untouched.
        if (!bReadActLevelAndSetNudMinMax(cmbPsLevel, ref tPreset.ActLevel, tPreset.Level, tPreset.LevelInc, nudPsLevel)) return;
        UpdateDgvPreset(iPreSelect);
    }

    /// <summary>
    /// プリセットの予約レベルを変更したとき
    /// </summary>
    private void nudPsLevel_ValueChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        // Absolute and relative values live in separate fields, so switching between Increase and
        // another action keeps both. Under Nop the box value is not stored at all.
        if (tPreset.ActLevel == EnumActLevel.Increase) {
            tPreset.LevelInc = nudPsLevel.Value;
        }
        else if (tPreset.ActLevel != EnumActLevel.Nop) {
            tPreset.Level = nudPsLevel.Value;
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの予約ミュートを変更したとき
    /// </summary>
    private void cxPsMute_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        // Mute and unmute exclude each other. The handler of the box being unchecked tests bIgnore
        // and stays silent, and the three checkbox states then map to Mute, Unmute or Nop.
        if (cxPsMute.Checked && cxPsUnmute.Checked) {
            bIgnore = true;
            cxPsUnmute.Checked = false;
            bIgnore = false;
        }
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        if (cxPsMute.Checked) {
            tPreset.ActMute = EnumActMute.Mute;
        }
        else if (cxPsUnmute.Checked) {
            tPreset.ActMute = EnumActMute.Unmute;
        }
        else {
            tPreset.ActMute = EnumActMute.Nop;
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの予約ミュート解除を変更したとき
    /// </summary>
    private void cxPsUnmute_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        // Same exclusion as the mute handler, seen from the other side; the resulting ActMute is
        // derived the same way from both boxes.
        if (cxPsMute.Checked && cxPsUnmute.Checked) {
            bIgnore = true;
            cxPsMute.Checked = false;
            bIgnore = false;
        }
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        if (cxPsMute.Checked) {
            tPreset.ActMute = EnumActMute.Mute;
        }
        else if (cxPsUnmute.Checked) {
            tPreset.ActMute = EnumActMute.Unmute;
        }
        else {
            tPreset.ActMute = EnumActMute.Nop;
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの制限を設定したとき
    /// </summary>
    private void cxPsLimit_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        tPreset.ActLimit = cxPsLimit.Checked;
        // The level box is usable only while the limit is on.
        nudPsLimit.Enabled = tPreset.ActLimit;
        if (tPreset.ActLimit) {
            // The level is copied in only when the limit is switched on; switching it off leaves
            // the last LimitLevel in the preset.
            tPreset.LimitLevel = nudPsLimit.Value;
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの制限レベルを変更したとき
    /// </summary>
    private void nudPsLimit_ValueChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        Params.VolSetgs.Preset[iPreSelect].LimitLevel = nudPsLimit.Value;
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの電源スキームを変更したとき
    /// </summary>
    private void cmbPsPowerScheme_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        int iSelectedIndex = cmbPsPowerScheme.SelectedIndex;
        if (iSelectedIndex < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        // The first item means no scheme change and is stored as null; any other item's text is
        // stored as the scheme name.
        if (iSelectedIndex == 0) {
            tPreset.PowerScheme = null;
        }
        else {
            tPreset.PowerScheme = cmbPsPowerScheme.SelectedItem.ToString();
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの予約プランを変更したとき
    /// </summary>
    private void cmbPsBright_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        // Same pattern as the volume plan, using the brightness fields and nudPsBright.
        if (!bReadActLevelAndSetNudMinMax(cmbPsBright, ref tPreset.ActBright, tPreset.Bright, tPreset.BrightInc, nudPsBright)) return;
        UpdateDgvPreset(iPreSelect);
    }

    /// <summary>
    /// プリセットの予約レベルを変更したとき
    /// </summary>
    private void nudPsBright_ValueChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        // An Increase action stores into BrightInc, other non-Nop actions into Bright, and Nop
        // stores nothing.
        if (tPreset.ActBright == EnumActLevel.Increase) {
            tPreset.BrightInc = nudPsBright.Value;
        }
        else if (tPreset.ActBright != EnumActLevel.Nop) {
            tPreset.Bright = nudPsBright.Value;
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの予約プランを変更したとき
    /// </summary>
    private void cmbPsCpu_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        bool bResult;
        // The sender decides whether the minimum or maximum CPU fields and box are used.
        if (sender == cmbPsCpuMin) {
            bResult = bReadActLevelAndSetNudMinMax(cmbPsCpuMin, ref tPreset.ActCpuMin, tPreset.CpuMin, tPreset.CpuMinInc, nudPsCpuMin);
        }
        else {
            bResult = bReadActLevelAndSetNudMinMax(cmbPsCpuMax, ref tPreset.ActCpuMax, tPreset.CpuMax, tPreset.CpuMaxInc, nudPsCpuMax);
        }
        if (!bResult) return;
        UpdateDgvPreset(iPreSelect);
    }

    /// <summary>
    /// プリプリセットの予約レベルを変更したとき
    /// </summary>
    private void nudPsCpu_ValueChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                     // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];       // プリセット
        // For the minimum box, the value goes to CpuMinInc under Increase and to CpuMin under
        // other non-Nop actions; the maximum box follows the same rule with its own fields.
        if (sender == nudPsCpuMin) {
            if (tPreset.ActCpuMin == EnumActLevel.Increase) {
                tPreset.CpuMinInc = nudPsCpuMin.Value;
            }
            else if (tPreset.ActCpuMin != EnumActLevel.Nop) {
                tPreset.CpuMin = nudPsCpuMin.Value;
            }
        }
        else {
            if (tPreset.ActCpuMax == EnumActLevel.Increase) {
                tPreset.CpuMaxInc = nudPsCpuMax.Value;
            }
            else if (tPreset.ActCpuMax != EnumActLevel.Nop) {
                tPreset.CpuMax = nudPsCpuMax.Value;
            }
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの予約冷却ポリシーを変更したとき
    /// </summary>
    private void cxPsCoolingPassive_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        // Passive and active are exclusive for presets too; the silenced handler tests bIgnore.
        // The policy becomes Passive, Active or Nop from the two boxes.
        if (cxPsCoolingPassive.Checked && cxPsCoolingActive.Checked) {
            bIgnore = true;
            cxPsCoolingActive.Checked = false;
            bIgnore = false;
        }
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        if (cxPsCoolingPassive.Checked) {
            tPreset.ActCoolingPolicy = EnumActCoolingPolicy.Passive;
        }
        else if (cxPsCoolingActive.Checked) {
            tPreset.ActCoolingPolicy = EnumActCoolingPolicy.Active;
        }
        else {
            tPreset.ActCoolingPolicy = EnumActCoolingPolicy.Nop;
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの予約冷却ポリシーを変更したとき
    /// </summary>
    private void cxPsCoolingActive_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iPreSelect = iDgvPresetIndex();                 // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        if (cxPsCoolingPassive.Checked && cxPsCoolingActive.Checked) {
            bIgnore = true;
            cxPsCoolingPassive.Checked = false;
            bIgnore = false;
        }
        var tPreset = Params.VolSetgs.Preset[iPreSelect];   // プリセット
        if (cxPsCoolingPassive.Checked) {
            tPreset.ActCoolingPolicy = EnumActCoolingPolicy.Passive;
        }
        else if (cxPsCoolingActive.Checked) {
            tPreset.ActCoolingPolicy = EnumActCoolingPolicy.Active;
        }
        else {
            tPreset.ActCoolingPolicy = EnumActCoolingPolicy.Nop;
        }
        UpdateDgvPreset(-1);
    }

    /// <summary>
    /// プリセットの予約行を消去
    /// </summary>
    private void btPsClear_Click(object sender, EventArgs e) {
        // This handler has no bIgnore test. It sets every action of the edited preset back to Nop
        // and its values to fixed defaults: volume 0, brightness and both CPU levels 50,
        // increments 0, balance -1, no scheme and empty memo.
        int iPreSelect = iDgvPresetIndex();                         // 編集中のプリセットのindex
        if (iPreSelect < 0) return;
        var tPreset = Params.VolSetgs.Preset[iPreSelect];       // プリセット
        tPreset.ActLevel = EnumActLevel.Nop;
        tPreset.Level = 0;
        tPreset.LevelInc = 0;
        tPreset.ActMute = EnumActMute.Nop;
        tPreset.Balance = -1;
        tPreset.ActLimit = false;
        tPreset.PowerScheme = null;
        tPreset.ActBright = EnumActLevel.Nop;
        tPreset.Bright = 50;
        tPreset.BrightInc = 0;
        tPreset.ActCpuMin = EnumActLevel.Nop;
        tPreset.CpuMin = 50;
        tPreset.CpuMinInc = 0;
        tPreset.ActCpuMax = EnumActLevel.Nop;
        tPreset.CpuMax = 50;
        tPreset.CpuMaxInc = 0;
        tPreset.ActCoolingPolicy = EnumActCoolingPolicy.Nop;
        tPreset.Memo = "";
        // UpdatePreset is called here instead of UpdateDgvPreset.
        UpdatePreset(iPreSelect);
    }
    /*---------------------------------------------------------------------------
    * common
    */

    /// <summary>
    /// プロセッサーの状態のアイコンを表示／非表示にするとき
    /// </summary>
    private void cxIconCpuMax_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        bool b = cxIconCpuMax.Checked;
        // Hiding this icon while the sound icon is already hidden needs confirmation, because both
        // tray icons would then be hidden.
        if (!b) {   // チェックを外した場合
            if (oOther.SoundIcon == EnumIconSound.Hide) {
                if (MsgBoxA.MBox(cxIconCpuMax, csIconHideBoth, MsgBoxA.MBBtns.OKCancel, MsgBoxA.MBDBtn.Bt2)
                    != DialogResult.OK) {
                    // Anything but OK restores the check under bIgnore and leaves the setting
                    // unchanged, so this handler is not run again for the restore.
                    bIgnore = true;
                    cxIconCpuMax.Checked = true;                                // チェックを戻す
                    bIgnore = false;
                    return;
                }
            }
        }
        // The tooltip type is recomputed first, the icon is drawn only when it is being shown, and
        // then the tooltip, tray icon visibility and the dependent controls follow.
        oOther.CpuMaxIcon = b;
        fmBar.SetEnumIconTooltip();
        if (b) fmBar.SetIconCpuMax(true);
        fmBar.UpdateIconTooltip();
        oFmBar.niCpuMax.Visible = b;
        foreach (Control controls in oaIconCpuMaxControls) controls.Enabled = b;
        EnableIconTooltip();
    }

    /// <summary>
    /// 処理プロセッサーの状態のフォントを設定するとき／CPU冷却ポリシーが受動的のとき
    /// </summary>
    private void btIconPassiveFont_Click(object sender, EventArgs e) {
        bool bF = false;
        bool bC = false;
        // bColorRequest chooses between editing the colour and editing the font. On the colour
        // path, bC ends true only if the user confirmed a colour; the icon is then redrawn if
        // iCooling is 0, the case this colour applies to.
        if (bColorRequest(out bC, out _, false)) {
            if (bC) bC = bInputColor(this, ref oOther.IconPassiveColor, lbIconPassiveFont);
            if (bC) {
                if (fmBar.oPowerSetting.iCooling == 0) fmBar.SetIconCpuMax(true);           // CPU冷却ポリシーが受動的のとき
            }
        }
        else {
            // The old font is kept so it can be compared after the dialog; a false return from
            // bInputFont ends the handler with nothing changed.
            var fontPrev = oOther.IconPassiveFont;
            if (!bInputFont(this, ref oOther.IconPassiveFont, lbIconPassiveFont)) return;
            // If the field still holds the same object, nothing changed. Otherwise the previous
            // font is handed to fmBar.DisposeFont and the button text shows the new one.
            if (oOther.IconPassiveFont == fontPrev) {
                bF = false;
            }
            else {
                bF = true;
                fmBar.DisposeFont(fontPrev);
            }
            WriteFont(btIconPassiveFont, oOther.IconPassiveFont);
        }
        // The icon is redrawn only when something changed and the current cooling state, iCooling
        // equal to 0, is the one this font and colour are used for.
        if (fmBar.oPowerSetting.iCooling == 0 && (bF | bC)) fmBar.SetIconCpuMax(true);     // CPU冷却ポリシーが受動的のとき
    }

    /// <summary>
    /// 処理プロセッサーの状態のフォントを設定するとき／CPU冷却ポリシーがアクティブのとき
    /// </summary>
    private void btIconActiveFont_Click(object sender, EventArgs e) {
        bool bF = false;
        bool bC = false;
        // Same flow as the passive version, but it applies when iCooling is not 0.
        if (bColorRequest(out bC, out _, false)) {
            if (bC) bC = bInputColor(this, ref oOther.IconActiveColor, lbIconActiveFont);
            if (bC) {
                if (fmBar.oPowerSetting.iCooling != 0) fmBar.SetIconCpuMax(true);           // CPU冷却ポリシーがアクティブのとき
            }
        }
        else {
            var fontPrev = oOther.IconActiveFont;
            if (!bInputFont(btIconActiveFont, ref oOther.IconActiveFont, lbIconActiveFont)) return;
            // The same object in the field means the dialog kept the old font; a new object means
            // the old one is handed to fmBar.DisposeFont.
            if (oOther.IconActiveFont == fontPrev) {
                bF = false;
            }
            else {
                bF = true;
                fmBar.DisposeFont(fontPrev);
            }
            WriteFont(btIconActiveFont, oOther.IconActiveFont);
        }
        if (fmBar.oPowerSetting.iCooling != 0 && (bF | bC)) fmBar.SetIconCpuMax(true);     // CPU冷却ポリシーがアクティブのとき
    }

    /// <summary>
    /// プロセッサーの状態のアイコンを変更するとき
    /// </summary>
    private void rbIT_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        // The position of the sender in oRbCpuMaxIcons becomes the stored icon number; a sender
        // not in the array leaves IconCpuMax unchanged.
        for (int i = 0; i < oRbCpuMaxIcons.Length; ++i) {
            if (sender == oRbCpuMaxIcons[i]) {
                oOther.IconCpuMax = i;
                break;
            }
        }
        fmBar.SetIconCpuMax(true);
    }

    /// <summary>
    /// プロセッサーの状態アイコンを90度回転するとき
    /// </summary>
    private void btIconCpuMax90_Click(object sender, EventArgs e) {
        // Every image is treated as a square of the first image's width. Each pixel is copied so
        // that source (sx, sy) lands at (iW-1-sy, sx), a quarter turn clockwise; with iW 16, the
        // top-left pixel (0,0) ends at (15,0).
        int iW = oRbCpuMaxIcons[0].Image.Width;
        for (int i = 0; i < oRbCpuMaxIcons.Length; ++i) {
            var bmpSrc = new Bitmap(oRbCpuMaxIcons[i].Image);
            var bmpRot = new Bitmap(iW, iW);
            for (int x = 0; x < iW; ++x) {
                int j = iW - x - 1;
                for (int y = 0; y < iW; ++y) {
                    bmpRot.SetPixel(j, y, bmpSrc.GetPixel(y, x));
                }
            }
            // The old image is disposed before the radio button receives the rotated one, and the
            // temporary copy is disposed after.
            oRbCpuMaxIcons[i].Image.Dispose();
            oRbCpuMaxIcons[i].Image = bmpRot;
            bmpSrc.Dispose();
        }
        void SubDat() {
            // 設定
            oOther.IconCpuMaxRotate += 1;
            // The stored rotation counts quarter turns and stays in 0..3; a fourth turn from 3
            // wraps to 0.
            oOther.IconCpuMaxRotate %= 4;
        }
        // Called with a null sender, the images are rotated without changing the stored count, so
        // a saved rotation can be re-applied to freshly loaded images.
        if (sender != null) SubDat();
        fmBar.SetIconCpuMax(true);
    }

    /// <summary>
    /// アイコンのしきい値が変更された時
    /// </summary>
    private void cmbNumIcon100_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iSelectedIndex = cmbNumIcon100.SelectedIndex;
        if (iSelectedIndex < 0) return;
        // The threshold index is stored as is, and both the sound and CPU icons are redrawn with
        // it.
        oOther.NumIcon100 = iSelectedIndex;
        fmBar.SetIconSound(true);
        fmBar.SetIconCpuMax(true);
    }

    /// <summary>
    /// 電源スキーム一覧で変更時に標準スキームを最初に移動させるとき
    /// </summary>
    private void cxPowerStdFirst_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.PowerStdFirst = cxPowerStdFirst.Checked;
        // The power-scheme menu is rebuilt only if the list it shows is now out of date.
        fmBar.UpdateIfPowerSchemeListChanged();     // メニュー更新
    }

    /// <summary>
    /// ボタンによる電源プラン通知を制限するとき
    /// </summary>
    private void cxBtPowerLimit_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oVolView.BtPowerLimit = cxBtPowerLimit.Checked;
        oFmBar.UpdateButton();
        // When the bar shows a CPU control, a visible bar re-applies its settings at once, while a
        // hidden one has eControlBar cleared to None.
        if (fmBar.eControl == EnumBar.CpuMin || fmBar.eControl == EnumBar.CpuMax) {
            if (oFmBar.Visible) {
                fmBar.ApplySettings(-1);
                return;
            }
            fmBar.eControlBar = EnumBar.None;
        }
    }

    /// <summary>
    /// ボタンのメニューのフォントを固定するとき
    /// </summary>
    private void cxFixMenuFont_CheckStateChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.FixMenuFont = cxFixMenuFont.CheckState;
        oFmBar.UpdateButton();
    }

    /// <summary>
    /// AC/DC別のスキーム変更追尾対象が変更された時
    /// </summary>
    private void cmbSchemeACDC_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        var cmbSchemeACDC = (ComboBox)sender;
        bool bAc = sender == cmbSchemeAC;
        int iSelectedIndex = cmbSchemeACDC.SelectedIndex;
        if (iSelectedIndex < 0) return;
        // Item 0 means no tracking for that power source and is stored as null.
        if (iSelectedIndex == 0) {
            if (bAc) {
                oOther.SchemeAC = null;
            }
            else {
                oOther.SchemeDC = null;
            }
        }
        else {
            // Items after the first are offset by one from saScheme: combo index 2 reads
            // saScheme[1].
            string sScheme = fmBar.oPowerSetting.saScheme[cmbSchemeACDC.SelectedIndex - 1];
            if (bAc) {
                oOther.SchemeAC = sScheme;
            }
            else {
                oOther.SchemeDC = sScheme;
            }
        }
        // Duplicate-change prevention applies only while at least one of the AC and DC schemes is
        // tracked.
        cxChattering.Enabled = oOther.SchemeAC != null || oOther.SchemeDC != null;
    }

    /// <summary>
    /// スキーム変更の重複防止を有効にするとき
    /// </summary>
    private void cxChattering_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.SchemeChattering = cxChattering.Checked;
    }

    /// <summary>
    /// タイトルバーのアイコンが変更されたとき
    /// </summary>
    private void cmbIconTitlebar_SelectedIndexChanged(object sender, EventArgs e) {
        int iSelectedIndex = cmbIconTitlebar.SelectedIndex;
        if (iSelectedIndex < 0) return;
        oOther.IconTitlebar = (EnumIconTitlebar)iSelectedIndex;
        // This handler has no bIgnore test. Sound and CpuMax redraw the matching dynamic icon,
        // Fixed sets the fixed title bar icon, and other values are only stored.
        switch (oOther.IconTitlebar) {
        case EnumIconTitlebar.Sound:
            fmBar.SetIconSound(true);
            return;
        case EnumIconTitlebar.CpuMax:
            fmBar.SetIconCpuMax(true);
            return;
        case EnumIconTitlebar.Fixed:
            fmBar.SetIconTitlebar();
            return;
        }
    }

    /// <summary>
    /// 各音量器のバー上をマウスが通ったとき、入力を可能にする
    /// </summary>
    private void cxBarEachMouse_CheckStateChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.BarEachMouse = cxBarEachMouse.CheckState;
    }

    /// <summary>
    /// 総合調節のタイトルバーの表示を指定するとき
    /// </summary>
    private void cxEachTitle_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oVolView.EachTitle = cxEachTitle.Checked;
        // The combined window is optional, so its title bar is updated only if it exists.
        if (oFmBarEach != null) oFmBarEach.SetTitleBar();
    }

    /// <summary>
    /// 輝度の段階変更の増減をバー色へ適用するとき
    /// </summary>
    private void cxIconCpuMaxBright_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oOther.IconCpuMaxBright = cxIconCpuMaxBright.Checked;
        fmBar.UpdateIconTooltip();
    }

    /// <summary>
    /// 個別表示時にステータスバーの表示を指定するとき
    /// </summary>
    private void cxStatusBarEach_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        // Turning the status bar on copies the main bar's text only while the main status label is
        // visible. Turning it off clears the text.
        bool b = cxStatusBarEach.Checked;
        oVolView.bStatusBarEach = b;
        bool bA = false;
        if (oFmBarEach != null) {
            var lbStatus = oFmBarEach.lbStatus;
            if (b) {
                bA = oFmBar.lbStatus.Visible;
                if (bA) lbStatus.Text = oFmBar.lbStatus.Text;
            }
            else {
                lbStatus.Text = "";
            }
            oFmBarEach.SetStatusLog();
            // Visibility changes when the bar is turned off or when there is text to show; turning
            // it on while the main status is hidden leaves it as it was.
            if (bA || !b) oFmBarEach.ShowHideStatus(b);
        }
    }

    /// <summary>
    /// 現在値をセットするとき
    /// </summary>
    private void btPsCurrent_Click(object sender, EventArgs e) {
        // The index is passed even when it is negative.
        SetPresetCurrent(iDgvPresetIndex());
    }

    /// <summary>
    /// アイコンのツールチップの表示を設定するとき
    /// </summary>
    private void cmbIconToolTip_SelectedIndexChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        int iSelectedIndex = cmbIconTooltip.SelectedIndex;
        if (iSelectedIndex < 0) return;
        oOther.IconTooltip = (EnumIconTt)iSelectedIndex;
        fmBar.SetEnumIconTooltip();
        // The tooltip is refreshed only when SetEnumIconTooltip has left a tooltip type other than
        // None.
        if (fmBar.eIconTooltip != EnumIconT.None) fmBar.UpdateIconTooltip();
    }

    /// <summary>
    /// 輝度状態・Intel効果の色を一定にするとき
    /// </summary>
    private void cxFixColor_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        oVolView.FixColor = cxFixColor.Checked;
        // Fixing the colour affects the main bar, the combined window, and the colour and
        // number-font samples on this form, so all of them are refreshed.
        oFmBar.UpdateViewStateChanged(true, true);
        if (oFmBarEach != null) oFmBarEach.UpdateColorBarWindow();
        SetColorButtonBar();
        SetNumFontAndColor();
    }

    /// <summary>
    /// バーの光沢を表示するとき
    /// </summary>
    private void cxGlossBar_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        var cxGlossBar = (CheckBox)sender;
        bool b = cxGlossBar.Checked;
        // One handler serves both gloss checkboxes; any sender other than cxGlossBarFg sets the
        // background gloss. Both bar windows are then redrawn.
        if (cxGlossBar == cxGlossBarFg) {
            oVolBar.GlossFg = b;
        }
        else {
            oVolBar.GlossBg = b;
        }
        oFmBar.GlossBar();
        if (oFmBarEach != null) oFmBarEach.GlossBar();
    }

    /// <summary>
    /// 音量調節器の光沢を表示するとき
    /// </summary>
    private void cxGlossMeter_CheckedChanged(object sender, EventArgs e) {
        if (bIgnore) return;
        var cxGlossMeter = (CheckBox)sender;
        bool b = cxGlossMeter.Checked;
        // Three checkboxes share this handler: foreground, peak, and any other sender is the
        // background.
        if (cxGlossMeter == cxGlossMeterFg) {
            oVolMeter.GlossBarFg = b;
        }
        else if (cxGlossMeter == cxGlossMeterPk) {
            oVolMeter.GlossBarPk = b;
        }
        else {
            oVolMeter.GlossBarBg = b;
        }
        oFmMeter.GlossBar();
    }

}

} // namespace
