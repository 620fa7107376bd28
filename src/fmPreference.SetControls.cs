/*
 * Fills and refreshes the preference dialog's controls from the shared settings objects brought in
 * through the static Params import, and writes edited time actions back into them. Summary
 * builders (sNoSoundAct, sTimeAct with TimeActLevel, sSilentAction) turn settings records into
 * "、"-joined display text for buttons, grid cells and tooltips. UpdateTimeAct reads the
 * time-action editor, stores a TimeAct in the selected scene's TimeList and mirrors it into
 * dgvTime through WriteDgvTimeRow. Several setters raise the shared bIgnore flag around
 * programmatic writes and then restore its earlier value, so handlers such as UpdateTimeAct, which
 * return early while it is set, do not react to those writes. ShowPreference chooses the tab,
 * places and shows the form, and records which companion windows to hide at close.
 */
using Library;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static EeSilent.Params;

namespace EeSilent
{
    internal partial class fmPreference : Form
    {
        /// <summary>
        /// Builds the summary for no-sound item iIndex. It starts from the saNoSound entry picked
        /// by the numeric value of Act, or from the program's file name when the action is Program
        /// and a path is set. It then appends "、"-separated parts: the force mode (only for actions
        /// other than Program), the dialog seconds when positive, and the repeat checkbox caption.
        /// Example: a non-Program action with Force Checked, Dialog 1500 and Repeat false gives
        /// name + "、強制実行、" + dialog label + " 1,500 秒". The declared return type is object, but the
        /// value returned is a string.
        /// </summary>
        private object sNoSoundAct(int iIndex)
        {
            var oItem = oNoSound.oItems[iIndex];
            // The array lookup relies on saNoSound being in the same order as the EnumNoSoundAct
            // values.
            string sAct = saNoSound[(int)oItem.Act];
            if (oItem.Act == EnumNoSoundAct.Program && oItem.Program != "")
            {
                sAct = Path.GetFileName(oItem.Program);
            }

            var oSb = new System.Text.StringBuilder(sAct);
            if (oItem.Act != EnumNoSoundAct.Program)
            {
                // An Unchecked force state matches neither case, so nothing is appended for it.
                switch (oItem.Force)
                {
                    case CheckState.Checked:
                        oSb.Append("、強制実行");
                        break;
                    case CheckState.Indeterminate:
                        oSb.Append("、無応答に強制実行");
                        break;
                }
            }

            if (oItem.Dialog > 0)
            {
                // The "#,0" format groups thousands with no decimals, so 1500 is shown as "1,500".
                oSb.Append($"、{lbNoSoundDialog.Text} {oItem.Dialog:#,0} 秒");
            }

            if (oItem.Repeat)
            {
                oSb.Append($"、{cxNoSoundRepeat.Text}");
            }

            return oSb.ToString();
        }
        /// <summary>
        /// Each color array is read at slots 0–2 normally, or at 3–5 when FixColor is set, and slot
        /// 6 holds the per-device color, so every array needs at least seven entries. Button
        /// captions switch in step with the offset, so buttons M, A and S each name the meaning of
        /// slot 0, 1 or 2 of the active group. Example with FixColor true: btBgColorA shows
        /// BgColor[4] and is captioned csBright.
        /// </summary>
        private void SetColorButtonBar()
        {
            int iP1 = oVolView.FixColor ? 3 : 0;
            int iList = 6;

            SetButtonColor(btBgColorM, oVolView.BgColor[0 + iP1]);
            SetButtonColor(btBgColorA, oVolView.BgColor[1 + iP1]);
            SetButtonColor(btBgColorS, oVolView.BgColor[2 + iP1]);
            SetButtonColor(btEachBackColor, oVolView.BgColor[iList]);

            SetButtonColor(btBarFgColorM, oVolBar.FgColor[0 + iP1]);
            SetButtonColor(btBarFgColorA, oVolBar.FgColor[1 + iP1]);
            SetButtonColor(btBarFgColorS, oVolBar.FgColor[2 + iP1]);
            SetButtonColor(btEachBarFgColor, oVolBar.FgColor[iList]);

            SetButtonColor(btBarBgColorM, oVolBar.BgColor[0 + iP1]);
            SetButtonColor(btBarBgColorA, oVolBar.BgColor[1 + iP1]);
            SetButtonColor(btBarBgColorS, oVolBar.BgColor[2 + iP1]);
            SetButtonColor(btEachBarBgColor, oVolBar.BgColor[iList]);

            string sB = oVolView.FixColor ? csSound : csManual;
            foreach (var b in new Button[] { btBgColorM, btBarFgColorM, btBarBgColorM })
            {
                b.Text = sB;
            }

            sB = oVolView.FixColor ? csBright : csAuto;
            foreach (var b in new Button[] { btBgColorA, btBarFgColorA, btBarBgColorA })
            {
                b.Text = sB;
            }

            sB = oVolView.FixColor ? csCpuMax : csSilent;
            foreach (var b in new Button[] { btBgColorS, btBarFgColorS, btBarBgColorS })
            {
                b.Text = sB;
            }

            // These two labels are the half-transparent covers that InitBtColorCover attached to
            // the per-device bar buttons, so the tint is shown only in FixColor mode.
            lbEachBarFgColor.Visible = oVolView.FixColor;
            lbEachBarBgColor.Visible = oVolView.FixColor;
        }
        private void SetColorButtonMeter()
        {
            SetButtonColor(btMeterFgColor, oVolMeter.BarFgColor);
            SetButtonColor(btMeterPkColor, oVolMeter.BarPkColor);
            SetButtonColor(btMeterPkThColor, oVolMeter.BarPkThColor);
            SetButtonColor(btMeterBgColor, oVolMeter.BarBgColor);
            SetButtonColor(btMeterBackColor, oVolMeter.BackColor);
            SetButtonColor(btMeterFontColor, oVolMeter.FontColor);
        }
        internal void SetBtAudioDevice()
        {
            // The caption and tooltip describe the device held in fmBar.oDevice. When bDeviceDef
            // is set, the name is wrapped to mark it as the default device, and the caption gets a
            // leading space.
            fmBar.GetAudioDeviceInfo(fmBar.oDevice, out string sAudioDevice, out string sToolTip);
            if (oOther.bDeviceDef)
            {
                sAudioDevice = "既定(" + sAudioDevice + ")";
            }

            btAudioDevice.Text = " " + sAudioDevice;
            toolTip.SetToolTip(btAudioDevice, sToolTip);
        }
        /// <summary>
        /// The two arrays are parallel: label i is put inside button i, so both must stay the same
        /// length and in the same order. Each label is emptied, given the cover color, placed at
        /// fmBar.oPoint0 and added to the button's own Controls, which makes it a child drawn over
        /// the button. Other methods then only toggle Visible on these labels.
        /// </summary>
        private void InitBtColorCover()
        {
            var oLbs = new Label[] {
                lbBtFgCoverM, lbBtFgCoverA, lbBtFgCoverS, lbBtBgCoverM, lbBtBgCoverA, lbBtBgCoverS,
                lbEachBarFgColor, lbEachBarBgColor
            };
            var oBts = new Button[] {
                btNumFgColorM, btNumFgColorA, btNumFgColorS, btNumBgColorM, btNumBgColorA, btNumBgColorS,
                btEachBarFgColor, btEachBarBgColor
            };
            // The cover color is the design-time back color of lbBtBgCoverM with its alpha
            // replaced by 0x80 (half opacity). It is computed once, before the loop assigns that
            // same label's BackColor.
            var oColor = Color.FromArgb(0x80, lbBtBgCoverM.BackColor);

            for (int i = 0; i < oLbs.Length; i++)
            {
                Label oLb = oLbs[i];
                oLb.Text = "";
                oLb.BackColor = oColor;
                oLb.Location = fmBar.oPoint0;
                oBts[i].Controls.Add(oLb);
            }
        }
        /// <summary>
        /// In linear mode the range is 0..ciMaxScene and the value is BarThreshold. In decibel mode
        /// the lower bound is DecibelMin and the value is BarThresholdLog. Minimum and Maximum are
        /// assigned before Value, so the new value is checked against the new range. The previous
        /// bIgnore is saved and restored rather than cleared, so a caller that already set it keeps
        /// it set.
        /// </summary>
        private static void SetNudThreshold()
        {
            decimal decMin = 0;
            decimal decMax = ciMaxScene;
            double dbTh = oVolMeter.BarThreshold;
            if (oVolMeter.Decibel)
            {
                decMin = oVolView.DecibelMin;
                decMax = 7;
                dbTh = oVolMeter.BarThresholdLog;
            }

            bool bIgn = bIgnore;
            bIgnore = true;
            oFmPref.nudMeterTh.Minimum = decMin;
            oFmPref.nudMeterTh.Maximum = decMax;
            oFmPref.nudMeterTh.Value = (decimal)dbTh;
            bIgnore = bIgn;
        }
        /// <summary>
        /// Removes every character listed by Path.GetInvalidPathChars from the input and returns
        /// the result. The user is told only when something was actually removed. Example: an input
        /// containing a tab loses the tab and triggers the message; a clean input comes back
        /// unchanged with no message.
        /// </summary>
        internal static string sInputRun(string sName, string sInput)
        {
            string sResult = sInput;
            foreach (var c in Path.GetInvalidPathChars())
            {
                sResult = sResult.Replace(c.ToString(), "");
            }

            if (sResult != sInput)
            {
                MsgBoxA.MBox(oFmPref, "「" + sName + "」に使用できない\r\n文字が見つかったため削除しました。\r\n必要により再入力ください。");
            }

            return sResult;
        }
        /// <summary>
        /// Decides whether a program may be run for silent event iIndex. For suspend, unless the
        /// skip flag is set, a Yes/No/Cancel warning appears: Yes stores the skip flag and allows
        /// the run, No allows it this time only, and any other result refuses it. For shutdown, the
        /// run is refused outright when PermitRun is off; otherwise the same three-way warning is
        /// used with SkipMsgPermitRun. Any other index returns true with no prompt.
        /// </summary>
        private static bool bSilentRunWarning(int iIndex)
        {
            bool bResult = true;

            if (iIndex == (int)EnumSilent.MainSuspend)
            {
                if (!oVolSilent.SkipMsgSuspend)
                {
                    DialogResult eResult = MsgBoxA.MBox(oFmPref, "注意： " + saSilent[iIndex] + "時のプログラム実行は、完了できずに\r\n　　　 再開後まで継続する恐れがあります。\r\n\r\n　　　 以降、この注意をスキップしますか。", MsgBoxA.MBBtns.YesNoCancel, MsgBoxA.MBDBtn.Bt3);
                    if (eResult == DialogResult.Yes)
                    {
                        oVolSilent.SkipMsgSuspend = true;
                    }
                    else if (eResult != DialogResult.No)
                    {
                        bResult = false;
                    }
                }
            }
            else if (iIndex == (int)EnumSilent.MainShutdown)
            {
                if (!oVolSilent.PermitRun)
                {
                    bResult = false;
                }
                else if (!oVolSilent.SkipMsgPermitRun)
                {
                    DialogResult eResult = MsgBoxA.MBox(oFmPref, "注意： " + saSilent[iIndex] + "時のプログラム実行は、起動あるいは\r\n　　　 完了できずに打ち切られる恐れがあります。\r\n\r\n　　　 以降、この注意をスキップしますか。", MsgBoxA.MBBtns.YesNoCancel, MsgBoxA.MBDBtn.Bt3);
                    if (eResult == DialogResult.Yes)
                    {
                        oVolSilent.SkipMsgPermitRun = true;
                    }
                    else if (eResult != DialogResult.No)
                    {
                        bResult = false;
                    }
                }
            }

            return bResult;
        }
        /// <summary>
        /// Either inserts a new grid row at iRow or overwrites the existing one. Either way the
        /// cells are time, action summary and memo, in that column order.
        /// </summary>
        private static void WriteDgvTimeRow(bool bInsert, int iRow, TimeSpan tsSpan, TimeAct oTimeAct)
        {
            string sAction = sTimeAct(oTimeAct);
            if (bInsert)
            {
                oFmPref.dgvTime.Rows.Insert(iRow, tsSpan, sAction, oTimeAct.Memo);
            }
            else
            {
                oFmPref.dgvTime.Rows[iRow].SetValues(tsSpan, sAction, oTimeAct.Memo);
            }
        }
        /// <summary>
        /// Hides every control in oControlNotMain when bOnlyMain is true and shows them all when it
        /// is false.
        /// </summary>
        internal static void SetVisibleOnlyMain(bool bOnlyMain)
        {
            bool b = !bOnlyMain;
            foreach (var c in oControlNotMain)
            {
                c.Visible = b;
            }
        }
        /// <summary>
        /// A negative balance is shown as "-" and any other value as its number, e.g. -1 gives "-"
        /// and 50 gives "50".
        /// </summary>
        private static string sPresetBalance(int iBalance)
        {
            string sResult = "-";
            if (iBalance >= 0)
            {
                sResult = iBalance.ToString();
            }

            return sResult;
        }
        /// <summary>
        /// Labels the icon steps. The step is IconScale divided by (label count − 1), and label i
        /// shows the upper bound step×(i+1) as "～ x.x". The first label gets a "0 " prefix. The
        /// first bound at or above 100 reads "以上", and the bounds after it are blank. The loop
        /// leaves the last label untouched. Example with five labels and IconScale 200: the step is
        /// 50, giving "0 ～ 50.0", "以上", "", "".
        /// </summary>
        private static void SetIconLabel()
        {
            double dStep = (double)Params.oSetgs.oOther.IconScale / (oLbIcons.Length - 1);
            bool bMin = false;
            string sFormat = "0.0";
            for (int i = 0; i < oLbIcons.Length - 1; i++)
            {
                double dNum = dStep * (i + 1);
                string sText;
                if (dNum >= 100)
                {
                    if (!bMin)
                    {
                        sText = "以上";
                    }
                    else
                    {
                        sText = "";
                    }

                    bMin = true;
                }
                else
                {
                    sText = "～ " + dNum.ToString(sFormat);
                }

                // If no bound reached 100 by the second-to-last label, that label is turned into
                // "以上". Example with five labels and IconScale 80: the fourth label would read "～
                // 80.0" but shows "以上". If the first bound is already 100 or more, the first label
                // reads "0 以上".
                if (sText != "" && i == 0)
                {
                    sText = "0 " + sText;
                }
                else if (sText != "" && i >= oLbIcons.Length - 2 && !bMin)
                {
                    sText = "以上";
                    bMin = true;
                }

                oLbIcons[i].Text = sText;
            }
        }
        /// <summary>
        /// A level below 1 is passed to ControlPaint.Light or Dark as a fractional amount for one
        /// call. A level of 1 or more instead applies the default Light or Dark step repeatedly,
        /// once per loop pass. Example: 2.5 runs the loop for i = 0, 1 and 2, which is three steps.
        /// A negative level takes the first branch.
        /// </summary>
        internal static Color oColorLightDark(Color oColor, bool bLight, double dLevel)
        {
            Color oResult = oColor;
            if (dLevel < 1)
            {
                if (bLight)
                {
                    oResult = ControlPaint.Light(oColor, (float)(dLevel));
                }
                else
                {
                    oResult = ControlPaint.Dark(oColor, (float)(dLevel));
                }
            }
            else
            {
                for (int i = 0; i < dLevel; i++)
                {
                    if (bLight)
                    {
                        oResult = ControlPaint.Light(oResult);
                    }
                    else
                    {
                        oResult = ControlPaint.Dark(oResult);
                    }
                }
            }

            return oResult;
        }
        /// <summary>
        /// Commits the time-action editor into the selected scene and dgvTime. It returns early
        /// while bIgnore is set or when any listed combo has no selection. If the selected row
        /// already has a time equal to the picker's time, the stored TimeAct is edited in place.
        /// Otherwise the old key (if any) and the grid row are removed, a new TimeAct is added
        /// under a free second, and a row is inserted at that key's sorted index. Afterwards the
        /// row is selected, the picker is synced, the grid scrolls, and the delete button, btLower
        /// and auto mode are refreshed.
        /// </summary>
        private static void UpdateTimeAct(bool bNotImedInform = false)
        {
            if (bIgnore)
            {
                return;
            }

            foreach (var c in new ComboBox[] {
                oFmPref.cmbScene,
                oFmPref.cmbAtLevel, oFmPref.cmbAtPowerScheme, oFmPref.cmbAtBright,
                oFmPref.cmbAtCpuMax })
            {
                if (c.SelectedIndex < 0)
                {
                    if (EeSilent.bDevelopEnv)
                    {
                        MsgBoxA.MBox("UpdateTimeAct() ComboBox not selected " + c.Name);
                    }

                    return;
                }
            }

            int iSceneIndex = oFmPref.cmbScene.SelectedIndex;
            // This requires at least one selected grid row; SelectedRows[0] would throw otherwise.
            int iRow = oFmPref.dgvTime.SelectedRows[0].Index;

            // A null time cell marks a placeholder row for a new entry, which has no key in
            // TimeList.
            bool bNull = oFmPref.dgvTime[0, iRow].Value == null;
            TimeSpan tsSpan = oFmPref.dtpTime.Value.TimeOfDay;

            bool bMatch = false;
            // bIgnore stays set while the grid, the selection and the picker are changed below, so
            // handlers fired by those changes, including a re-entry into this method, return
            // early. It is cleared again near the end.
            bIgnore = true;
            if (!bNull)
            {
                bMatch = oFmPref.dtpTime.Value.TimeOfDay == (TimeSpan)oFmPref.dgvTime[0, iRow].Value;
                if (!bMatch)
                {
                    // 時刻設定変更, 古い行を消す
                    TimeSpan tsOld = (TimeSpan)oFmPref.dgvTime[0, iRow].Value;
                    oVolTime.ListScene[iSceneIndex].TimeList.Remove(tsOld);
                }
            }

            // Whether the time changed or the row is a new placeholder, the row is removed here
            // and reinserted later at its sorted position.
            if (!bMatch)
            {
                // 時刻設定変更, 古い行を消す; または 新挿入, 次の消し忘れ防止
                oFmPref.dgvTime.Rows.RemoveAt(iRow);
            }

            EnumActLevel eActLevel = (EnumActLevel)oFmPref.cmbAtLevel.SelectedIndex;
            decimal decActLevel = oFmPref.nudAtLevel.Value;

            EnumActMute eActMute = EnumActMute.Nop;
            if (oFmPref.cxAtMute.Checked)
            {
                eActMute = EnumActMute.Mute;
            }
            else if (oFmPref.cxAtUnmute.Checked)
            {
                eActMute = EnumActMute.Unmute;
            }

            decimal decActLimit = 0;
            bool bActLimit = oFmPref.cxAtLimit.Checked;
            if (bActLimit)
            {
                decActLimit = oFmPref.nudAtLimit.Value;
            }

            string sPowerScheme = null;
            // Index 0 of the power-scheme combo means "no change" and is stored as null, which
            // sTimeAct then omits from the summary.
            if (oFmPref.cmbAtPowerScheme.SelectedIndex > 0)
            {
                sPowerScheme = (string)oFmPref.cmbAtPowerScheme.SelectedItem;
            }

            EnumActLevel eActBright = (EnumActLevel)oFmPref.cmbAtBright.SelectedIndex;
            decimal decActBright = oFmPref.nudAtBright.Value;

            EnumActLevel eActCpuMin = (EnumActLevel)oFmPref.cmbAtCpuMin.SelectedIndex;
            decimal decActCpuMin = oFmPref.nudAtCpuMin.Value;

            EnumActLevel eActCpuMax = (EnumActLevel)oFmPref.cmbAtCpuMax.SelectedIndex;
            decimal decActCpuMax = oFmPref.nudAtCpuMax.Value;

            EnumActCoolingPolicy eActCoolingPolicy = EnumActCoolingPolicy.Nop;
            if (oFmPref.cxAtCoolingPassive.Checked)
            {
                eActCoolingPolicy = EnumActCoolingPolicy.Passive;
            }
            else if (oFmPref.cxAtCoolingActive.Checked)
            {
                eActCoolingPolicy = EnumActCoolingPolicy.Active;
            }

            string sMemo = oFmPref.tbAtMemo.Text;

            TimeAct oTimeAct;

            // When the time is unchanged, the stored object is edited in place. Level and Bright
            // write only the field their mode uses: the Inc field for Increase, the plain field
            // for Set, Below or Above, and nothing for Nop. The value kept for the other mode
            // therefore survives.
            if (bMatch)
            {
                oTimeAct = oVolTime.ListScene[iSceneIndex].TimeList[tsSpan];
                oTimeAct.ActLevel = eActLevel;
                if (eActLevel == EnumActLevel.Increase)
                {
                    oTimeAct.LevelInc = decActLevel;
                }
                else if (eActLevel != EnumActLevel.Nop)
                {
                    oTimeAct.Level = decActLevel;
                }

                oTimeAct.ActMute = eActMute;
                oTimeAct.ActLimit = bActLimit;
                oTimeAct.LimitLevel = decActLimit;
                oTimeAct.PowerScheme = sPowerScheme;
                oTimeAct.ActBright = eActBright;
                if (eActBright == EnumActLevel.Increase)
                {
                    oTimeAct.BrightInc = decActBright;
                }
                else if (eActBright != EnumActLevel.Nop)
                {
                    oTimeAct.Bright = decActBright;
                }

                oTimeAct.ActCpuMin = eActCpuMin;
                oTimeAct.CpuMin = decActCpuMin;
                if (eActCpuMin == EnumActLevel.Increase)
                {
                    oTimeAct.CpuMinInc = decActCpuMin;
                }
                else if (eActCpuMin != EnumActLevel.Nop)
                {
                    oTimeAct.CpuMin = decActCpuMin;
                }

                oTimeAct.ActCpuMax = eActCpuMax;
                oTimeAct.CpuMax = decActCpuMax;
                if (eActCpuMax == EnumActLevel.Increase)
                {
                    oTimeAct.CpuMaxInc = decActCpuMax;
                }
                else if (eActCpuMax != EnumActLevel.Nop)
                {
                    oTimeAct.CpuMax = decActCpuMax;
                }

                oTimeAct.ActCoolingPolicy = eActCoolingPolicy;

                oTimeAct.Memo = sMemo;
            }
            else
            {
                oTimeAct = new TimeAct(eActLevel, decActLevel, -1, eActMute, bActLimit, decActLimit,
                    sPowerScheme, eActBright, decActBright, eActCpuMin, decActCpuMin, eActCpuMax,
                    decActCpuMax, eActCoolingPolicy, sMemo);

                // 既存時刻挿入時は、同時刻不可なので秒を動かす
                var tsList = oVolTime.ListScene[iSceneIndex].TimeList;
                // TimeList keys must be unique. Example: with 08:00:00 and 08:00:01 already taken,
                // a new 08:00:00 becomes 08:00:02, and an occupied 23:59:59 wraps to 00:00:00.
                while (tsList.ContainsKey(tsSpan))
                {
                    tsSpan += TimeSpan.FromSeconds(1);
                    if (tsSpan.TotalDays >= 1)
                    {
                        tsSpan = TimeSpan.FromSeconds(0);
                    }
                }

                tsList.Add(tsSpan, oTimeAct);
                // The key's index in TimeList is used directly as the grid row index, so grid rows
                // must mirror TimeList order one for one.
                iRow = tsList.IndexOfKey(tsSpan);
            }

            // New entries are inserted as rows; in-place edits overwrite the existing row.
            WriteDgvTimeRow(!bMatch, iRow, tsSpan, oTimeAct);

            oFmPref.dgvTime.Rows[iRow].Selected = true;
            // The picker is moved only if the time was shifted by the loop above, so it shows the
            // stored time.
            if (oFmPref.dtpTime.Value.TimeOfDay != tsSpan)
            {
                oFmPref.dtpTime.Value = dtOrigin.Add(tsSpan);
            }

            if (!oFmPref.dgvTime[0, iRow].Displayed)
            {
                // Scrolls so the row appears with up to three rows above it; e.g. row 2 scrolls to
                // the top (0) and row 10 scrolls to row 7.
                oFmPref.dgvTime.FirstDisplayedScrollingRowIndex = (iRow - 3 < 0) ? 0 : iRow - 3;
            }

            // Deleting is offered only for rows that hold a time, not for an empty placeholder.
            oFmPref.btAtDeleteAct.Enabled = oFmPref.dgvTime[0, iRow].Value != null;
            bIgnore = false;

            if (fmBar.eControl == EnumBar.Sound)
            {
                // In Sound control mode, btLower is enabled only while the scene has at least one
                // time entry. It is written only when the state differs.
                bool bEnEdit = oVolTime.ListScene[iSceneIndex].TimeList.Count > 0;
                if (oFmBar.btLower.Enabled != bEnEdit)
                {
                    oFmBar.btLower.Enabled = bEnEdit;
                }
            }

            if (fmBar.bVolAuto)
            {
                // Auto のときのみ
                fmBar.StartAuto(bNotImedInform);
            }
        }
        /// <summary>
        /// Builds a one-line summary of a time action. Parts are added in a fixed order (volume,
        /// mute, limit, power scheme, brightness, CPU minimum, CPU maximum, cooling) and joined
        /// with "、". An optional "hh:mm:ss " prefix can lead the line. When iLenMax is positive and
        /// the text is longer, it is cut to iLenMax − 1 characters plus "…", so the result is
        /// exactly iLenMax long, prefix included. Example: a limit of 10 on 15 characters gives 9
        /// characters and "…". An action with no parts yields an empty string, or just the prefix.
        /// </summary>
        internal static string sTimeAct(TimeAct oTimeAct, TimeSpan? tsSpan = null, int iLenMax = 0)
        {
            var sActions = new List<string>(4);
            TimeActLevel(oTimeAct.ActLevel, csSound, oTimeAct.Level, oTimeAct.LevelInc, sActions);

            if (oTimeAct.ActMute == EnumActMute.Mute)
            {
                sActions.Add("ミュート");
            }
            else if (oTimeAct.ActMute == EnumActMute.Unmute)
            {
                sActions.Add("ミュート解除");
            }

            if (oTimeAct.ActLimit)
            {
                // The decimal is converted to double before printing so that trailing zeros are
                // dropped: a decimal 50.0 would print "50.0", while the double prints "50".
                sActions.Add("音量制限 " + ((double)oTimeAct.LimitLevel).ToString());
            }

            if (oTimeAct.PowerScheme != null)
            {
                sActions.Add(oTimeAct.PowerScheme);
            }

            TimeActLevel(oTimeAct.ActBright, csBright, oTimeAct.Bright, oTimeAct.BrightInc, sActions);
            TimeActLevel(oTimeAct.ActCpuMin, "速さ最小", oTimeAct.CpuMin, oTimeAct.CpuMinInc, sActions);
            TimeActLevel(oTimeAct.ActCpuMax, "速さ最大", oTimeAct.CpuMax, oTimeAct.CpuMaxInc, sActions);

            if (oTimeAct.ActCoolingPolicy == EnumActCoolingPolicy.Passive)
            {
                sActions.Add("パッシブ");
            }
            else if (oTimeAct.ActCoolingPolicy == EnumActCoolingPolicy.Active)
            {
                sActions.Add("アクティブ");
            }

            var oSb = new System.Text.StringBuilder();
            if (tsSpan != null)
            {
                // The colons are escaped because the TimeSpan custom format requires literal
                // separators to be escaped.
                oSb.AppendFormat("{0:hh\\:mm\\:ss} ", tsSpan);
            }

            oSb.Append(string.Join("、", sActions.ToArray()));
            if (iLenMax > 0 && oSb.Length > iLenMax)
            {
                oSb.Length = iLenMax - 1;
                oSb.Append('…');
            }

            return oSb.ToString();
        }
        /// <summary>
        /// Appends one part for a level action. Set gives "name value". Increase gives "name増減"
        /// followed by the signed increment, with "+" added for zero and positive values since
        /// negatives already carry "-": 5 gives "+5", 0 gives "+0" and -3 gives "-3". Below and
        /// Above add a suffix after the value. Nop and any other value add nothing.
        /// </summary>
        private static void TimeActLevel(EnumActLevel eAct, string sName, decimal deLevel, decimal deInc, List<string> lsAct)
        {
            switch (eAct)
            {
                case EnumActLevel.Set:
                    lsAct.Add($"{sName} {deLevel}");
                    break;
                case EnumActLevel.Increase:
                    string sP = "";
                    if (deInc >= 0)
                    {
                        sP = "+";
                    }

                    lsAct.Add($"{sName}増減 {sP}{deInc}");
                    break;
                case EnumActLevel.Below:
                    lsAct.Add($"{sName} {deLevel} 以下");
                    break;
                case EnumActLevel.Above:
                    lsAct.Add($"{sName} {deLevel} 以上");
                    break;
            }
        }
        /// <summary>
        /// Runs when the form is shown or the tab changes. The bar and meter tabs refresh their
        /// size-and-location text, and their font text unless the font size is fixed. The clock
        /// timer runs only on the auto tab, and the time label is reset on the others. Focus is
        /// returned to the control saved for the page. Saved scroll positions are restored once per
        /// page, after the form has been shown.
        /// </summary>
        internal void TabPageShownOrChanged()
        {
            TabPage oPage = oFmPref.tabControl.SelectedTab;
            if (oPage == null)
            {
                return;
            }

            bool bTmClock = false;
            if (oPage == tpBar)
            {
                WriteBtSizeAndLocation();

                if (!Params.oSetgs.oOther.FixFontSize)
                {
                    WriteFont(EnumTarget.Bar);
                }
            }
            else if (oPage == tpMeter)
            {
                WriteBtMeterSzLoc();

                if (!Params.oSetgs.oOther.FixFontSize)
                {
                    WriteFont(EnumTarget.Meter);
                }
            }
            else if (oPage == tpAuto)
            {
                bTmClock = true;
            }

            tmClock.Enabled = bTmClock;
            if (!bTmClock)
            {
                oFmPref.lbTime.Text = "時刻";
            }

            // フォーカスを戻す
            Control oCtrlFocus = dcFocus[oPage];
            if (oCtrlFocus != null)
            {
                oCtrlFocus.Focus();
            }

            // dcPageDisplayed marks pages whose scroll position has already been restored, so
            // restoring happens at most once per page after the form is shown.
            if (bFmPrefShown && !dcPageDisplayed[oPage])
            {
                dcPageDisplayed[oPage] = true;
                var oPref = Params.oSetgs.oVolPreference;
                if (oPref.Restore == CheckState.Checked)
                {
                    // スクロール位置を復元
                    int iScrollY = -oPref.ScrollY[tabControl.SelectedIndex];
                    if (iScrollY != 0)
                    {
                        oPage.AutoScrollPosition = new Point(0, iScrollY);
                    }
                }
            }
        }
        /// <summary>
        /// Warns at most once if a scene other than iIndex already uses the same name, compared
        /// with ordinal string equality. It does not block the name or change it.
        /// </summary>
        private static void CheckSceneName(string sScene, int iIndex)
        {
            for (int i = 0; i < oVolTime.ListScene.Count; i++)
            {
                if (i != iIndex && sScene == oVolTime.ListScene[i].SceneName)
                {
                    MsgBoxA.MBox(oFmPref,
                        "既に同じ名前のシーンがあります。\r\n"
                        + "シーン名: " + sScene + "\r\n\r\n"
                        + "間違わないように注意してください。");
                    return;
                }
            }
        }
        /// <summary>
        /// Builds the summary for silent event iIndex and a tooltip. The tooltip is the same
        /// summary, plus, when a program runs, a second line indented with two ideographic spaces
        /// that holds the full path and parameters. Example: Set with level 20 and mute gives "音量
        /// 20、ミュート". Level modes other than the three shown add no level part.
        /// </summary>
        internal static string sSilentAction(int iIndex, out string sToolTip)
        {
            sToolTip = null;

            var oSilent = oVolSilent.oSilent[iIndex];
            var sResults = new List<string>();

            string sLevel = oSilent.Level.ToString();
            var oBuilder = new System.Text.StringBuilder();
            switch (oSilent.SetLevel)
            {
                case EnumSilentLevel.Set:
                    oBuilder.Append("音量 ").Append(sLevel);
                    break;
                case EnumSilentLevel.Bellow:
                    oBuilder.Append("音量 ").Append(sLevel).Append(" 以下");
                    break;
                case EnumSilentLevel.Decrease:
                    oBuilder.Append("音量減少 ").Append(sLevel);
                    break;
            }

            if (oBuilder.Length != 0)
            {
                sResults.Add(oBuilder.ToString());
            }

            if (oSilent.SetMute)
            {
                sResults.Add("ミュート");
            }
            if (oSilent.CancelAuto)
            {
                sResults.Add("自動を終了");
            }
            // The "消音中も動作" note is shown only when Force is set and fmBar reports that this event
            // requires it.
            if (oSilent.Force && fmBar.bSilentRequire((EnumSilent)iIndex))
            {
                sResults.Add("消音中も動作");
            }

            bool bRun = oSilent.SetRun && oSilent.RunPath != "";
            string sToolTipRun = "";

            if (bRun)
            {
                string sName;
                // Path.GetFileName can throw for paths containing invalid characters; in that case
                // the raw path is shown instead.
                try
                {
                    sName = Path.GetFileName(oSilent.RunPath);
                }
                catch
                {
                    sName = oSilent.RunPath;
                }

                sResults.Add(sName + " 実行");
                sToolTipRun = $"\r\n\u3000\u3000{oSilent.RunPath} {oSilent.RunParam}";
            }

            string sResult = string.Join("、", sResults.ToArray());
            sToolTip = bRun ? sResult + sToolTipRun : sResult;

            return sResult;
        }

        /// <summary>
        /// Records the visibility of the bar, each-bar and meter windows before anything changes.
        /// When OpenAtPreference is set, the meter and each-bar windows are shown. It then picks
        /// and selects the tab and shows or activates the form. Finally, it sets the flags that
        /// decide which windows to hide again when the dialog closes.
        /// </summary>
        internal void ShowPreference(EPref ePage)
        {
            Form oFmActive = ActiveForm;

            bool bBarVisibleBefor = oFmBar.Visible;         // 既に表示
            bool bBarEachVisibleBefor = oFmBarEach != null && oFmBarEach.Visible;
            // The bar counts as auto-hidden if it is visible only because of the short-show state,
            // or because of the meter's acknowledge flags together with the bar's.
            bool bBarAutoHide = bBarVisibleBefor && (fmBar.eShowShort != EShow.No || fmMeter.bAckShow && fmBar.bAckVolBar);
            bool bMeterVisibleBefor = oFmMeter.Visible;     // 既に表示

            if (oOther.OpenAtPreference)
            {
                if (!oFmMeter.Visible)
                {
                    // メータを表示
                    fmMeter.ShowHideMeter(true);
                }
                oFmMeter.Activate();

                if (!bBarEachVisibleBefor)
                {
                    fmBarEach.ShowHideBarEach(true);
                }
            }

            TabPage oPage2nd = oFmPref.tabControl.SelectedTab;      // 現在ページ退避しておく
            TabPage oPageNew;
            if (ePage == EPref.Current)
            {
                oPageNew = oPage2nd;
                // EPref.Current keeps the current tab, except on the first showing with Restore
                // checked, when the saved page index is used. Any other value is used as a tab
                // index, so EPref values must follow tab order.
                if (!bFmPrefShown && oPref.Restore == CheckState.Checked)
                {
                    oPageNew = oFmPref.tabControl.TabPages[oPref.Page];
                }
            }
            else
            {
                oPageNew = oFmPref.tabControl.TabPages[(int)ePage];
            }

            // ページが変更された場合だけ SelectedTab 書き込み
            if (oPageNew != oPage2nd)
            {
                oFmPref.tabControl.SelectedTab = oPageNew;
            }

            if (oFmPref.Visible)
            {
                if (oFmPref.WindowState == FormWindowState.Minimized)
                {
                    oFmPref.WindowState = FormWindowState.Normal;
                }
                else
                {
                    oFmPref.Activate();
                }
            }
            else
            {
                // The dialog is placed beside the active form only if its position is not already
                // manual. It goes to the right with a 5-pixel gap, or to the left if that would
                // pass the right edge of the working area. The value -30000 marks "neither fits",
                // and the default position is then kept.
                if (oFmPref.StartPosition != FormStartPosition.Manual && oFmActive != null)
                {
                    // Example: with Right 1000, a dialog 600 wide and working-area right 1500,
                    // 1005 + 600 = 1605 overflows. Trying the left side with Left 300 gives 300 −
                    // 605 = −305, so the sentinel is used.
                    int iLeftX30000 = oFmActive.Right + 5;
                    if (iLeftX30000 + oFmPref.Width > Screen.FromControl(oFmActive).WorkingArea.Right)
                    {
                        iLeftX30000 = oFmActive.Left - oFmPref.Width - 5;
                        if (iLeftX30000 < 0)
                        {
                            iLeftX30000 = -30000;
                        }
                    }

                    if (iLeftX30000 != -30000)
                    {
                        oFmPref.StartPosition = FormStartPosition.Manual;
                        oFmPref.Left = iLeftX30000;
                        oFmPref.Top = oFmActive.Top;
                        Util.bAdjustLocation(oFmPref);
                    }
                }
                oFmPref.Visible = true;
            }

            // The bar is shown and the close flags are recorded only when the chosen page has
            // already been marked displayed by TabPageShownOrChanged.
            if (dcPageDisplayed[oPageNew] && Params.oSetgs.oOther.OpenAtPreference)
            {
                fmBar.ShowHideBar(true, !bBarVisibleBefor);
                // The bar is hidden at close if it was hidden before, or was visible only in its
                // auto-hide state.
                bBarHideAtClose = !bBarVisibleBefor | bBarAutoHide;
                bBarEachHideAtClose = !bBarEachVisibleBefor;
                bMeterHideAtClose = !bMeterVisibleBefor;
            }
        }
        /// <summary>
        /// Font and foreground controls are enabled unless the number display is None. Background
        /// controls are enabled only for a manual color with the number outside the bar. The covers
        /// tint the foreground buttons when AutoColor is set, and the background buttons when
        /// AutoColor or BgSameFmColor is set. Button colors come from the slot group chosen by
        /// FixColor, as in SetColorButtonBar.
        /// </summary>
        private void SetNumFontAndColor()
        {
            bool bEnable = oVolNum.Number != EnumNumber.None;
            lbNumFont.Enabled = bEnable;
            btNumFont.Enabled = bEnable;
            lbNumFgColor.Enabled = bEnable;
            cxNumAutoColor.Enabled = bEnable;

            string sB = oVolView.FixColor ? csSound : csManual;
            // All six captions change together, so comparing only the M foreground caption is
            // enough to detect a switch.
            if (btNumFgColorM.Text != sB)
            {
                // 変わるときだけ
                btNumFgColorM.Text = sB;
                btNumBgColorM.Text = sB;

                sB = oVolView.FixColor ? csBright : csAuto;
                btNumFgColorA.Text = sB;
                btNumBgColorA.Text = sB;

                sB = oVolView.FixColor ? csCpuMax : csSilent;
                btNumFgColorS.Text = sB;
                btNumBgColorS.Text = sB;
            }

            bEnable = !oVolNum.AutoColor && oVolNum.Number == EnumNumber.OutBar;
            lbNumBgColor.Enabled = bEnable;
            cxSameFmColor.Enabled = bEnable;

            bEnable = oVolNum.AutoColor;
            foreach (var l in oLbBtFgCover)
            {
                l.Visible = bEnable;
            }

            bEnable = oVolNum.AutoColor || oVolNum.BgSameFmColor;
            foreach (var l in oLbBtBgCover)
            {
                l.Visible = bEnable;
            }

            int iBarHeight = oFmBar.ClientSize.Height;
            int iP1 = oVolView.FixColor ? 3 : 0;
            switch (oVolNum.Number)
            {
                case EnumNumber.OutBar:
                    // Outside the bar, the font caption is given as a percentage of the bar's
                    // client height.
                    WriteFont(btNumFont, oVolNum.Font, iBarHeight);

                    if (oVolNum.AutoColor)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // GetBrightness returns the HSL lightness from 0 to 1. A background
                            // darker than GeneColorParam[0] shows oClrControl as the number color,
                            // and a lighter one shows oClrControlText.
                            bool bBrightBg = oVolView.BgColor[iP1 + i].GetBrightness() < oVolView.GeneColorParam[0];
                            SetButtonColor(oaBtNumFgColor[i], bBrightBg ? EeSilent.oClrControl : EeSilent.oClrControlText);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            SetButtonColor(oaBtNumFgColor[i], oVolNum.FgColor[iP1 + i]);
                        }
                    }

                    var oBgColor = oVolNum.BgColor;
                    if (oVolNum.AutoColor || oVolNum.BgSameFmColor)
                    {
                        // With automatic color or same-as-form background, the background buttons
                        // show the view's background colors rather than the number's own.
                        oBgColor = oVolView.BgColor;
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        SetButtonColor(oaBtNumBgColor[i], oBgColor[iP1 + i]);
                    }

                    break;
                // For every other number mode, the bar font and bar font colors are used, and the
                // background buttons are left as they are.
                default:
                    WriteFont(btNumFont, oVolNum.FontBar, iBarHeight);

                    for (int i = 0; i < 3; i++)
                    {
                        SetButtonColor(oaBtNumFgColor[i], oVolNum.BarFontColor[iP1 + i]);
                    }

                    break;
            }
        }
        /// <summary>
        /// Clamps the value into the control's current range before assigning it, so the assignment
        /// cannot throw; e.g. with range 0..100, 150 becomes 100. The write happens under bIgnore.
        /// Enabled is changed only when bEnable is given.
        /// </summary>
        private static void SetNumericUpDown(NumericUpDown oNud, decimal dValue, bool? bEnable = null)
        {
            decimal deValue = dValue;
            if (deValue < oNud.Minimum)
            {
                deValue = oNud.Minimum;
            }
            else if (deValue > oNud.Maximum)
            {
                deValue = oNud.Maximum;
            }

            bool bBakIgnore = bIgnore;
            bIgnore = true;
            oNud.Value = deValue;
            bIgnore = bBakIgnore;

            if (bEnable != null)
            {
                oNud.Enabled = (bool)bEnable;
            }
        }
        /// <summary>
        /// Sets the range to −60..40 in decibel mode, or 0.1..ciMaxScene otherwise, and clamps the
        /// value into it; e.g. 55 in decibel mode becomes 40. Changing Minimum or Maximum can
        /// itself adjust Value, so those writes run under bIgnore. The previous flag is restored
        /// before the final Value write, which handlers therefore see.
        /// </summary>
        internal static void SetNudVolume(NumericUpDown oNud, decimal dValue)
        {
            decimal deMin, deMax;
            if (oVolView.Decibel)
            {
                deMin = -60;
                deMax = 40;
            }
            else
            {
                deMin = 0.1M;
                deMax = ciMaxScene;
            }

            bool bIgn = bIgnore;
            bIgnore = true;
            oNud.Minimum = deMin;
            oNud.Maximum = deMax;
            if (dValue < oNud.Minimum)
            {
                dValue = oNud.Minimum;
            }
            else if (dValue > oNud.Maximum)
            {
                dValue = oNud.Maximum;
            }

            bIgnore = bIgn;
            oNud.Value = dValue;
        }
        internal static void WriteBtSizeAndLocation()
        {
            string sControlBox = "";
            if (oFmBar.ControlBox)
            {
                sControlBox = csSetting;
            }

            // PointToScreen of the client origin gives the screen position of the client area, not
            // of the window frame.
            Point oLocation = oFmBar.PointToScreen(oFmBar.ClientRectangle.Location);
            // The first line shows the position and client size. The second shows the setting
            // marker when the window has a control box, followed by the bar control's size.
            string sBtn = $"({oLocation.X}, {oLocation.Y})、{oFmBar.ClientSize.Width} x {oFmBar.ClientSize.Height}" +
                "\r\n" + $"{sControlBox}　{oFmBar.pbeBar.Width} x {oFmBar.pbeBar.Height}";

            oFmPref.btSizeAndLocation.Text = sBtn;
        }
        internal static void WriteBtMeterSzLoc()
        {
            Point oLocation = oFmMeter.PointToScreen(oFmBar.ClientRectangle.Location);
            string sControlBox = "";
            if (oFmMeter.ControlBox)
            {
                sControlBox = csSetting;
            }

            string sBtn = $"({oLocation.X}, {oLocation.Y})、{oFmMeter.ClientSize.Width} x {oFmMeter.ClientSize.Height}" +
                "\r\n" + $"{sControlBox}　{oFmMeter.dpsBar0.Width} x {oFmMeter.dpsBar0.Height}";
            // The caption is rewritten only when the text actually changes.
            if (oFmPref.btMeterSzLoc.Text != sBtn)
            {
                oFmPref.btMeterSzLoc.Text = sBtn;
            }
        }
        /// <summary>
        /// The caption shows the point size when font sizes are fixed or no reference height is
        /// given. Otherwise it shows the font's pixel height as a percentage of iHeight: Height 15
        /// against 30 gives "50 %". The control then gets a new font in oFont's style. The previous
        /// font is disposed unless it is the same object as the form's own font, which is shared.
        /// </summary>
        private static void WriteFont(Control oControl, Font oFont, int iHeight = 0)
        {
            string sText;
            if (oOther.FixFontSize || iHeight <= 0)
            {
                sText = $"{oFont.FontFamily.Name}、{oFont.Size:0} ポイント";
            }
            else
            {
                sText = $"{oFont.FontFamily.Name}、{(float)oFont.Height / iHeight * 100:0} %";
            }

            oControl.Text = sText;
            var oFontOlder = oControl.Font;
            oControl.Font = new Font(oControl.Font, oFont.Style);
            if (oFontOlder != oFmPref.Font)
            {
                fmBar.DisposeFont(oFontOlder);
            }
        }
    }
}
