/*
 * Event handlers for a preferences form. Most handlers return at once while bIgnore is set.
 * Otherwise they copy a control's value into a settings object such as oVolBar, oNoSound, oOther,
 * oVolView or oVolMeter, then ask fmBar, fmBarEach or fmMeter to refresh. The no-sound section has
 * three linked parts: a grid of NoSoundItem rows, editor controls bound to the selected row, and
 * cmbNoSound, whose index is one more than oNoSound.iNoSound. Code that writes to a control raises
 * bIgnore around the write, so the control's own handler does not store the value back. The wheel
 * and page-key helpers scroll the selected tab page unless oPref.WheelAndKey is set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace EeSilent
{
    internal partial class fmPreference : Form
    {
        #region Volume

        /// <summary>
        /// Stores the relative-dB flag and refreshes the per-channel bar form, but only when one
        /// exists (oFmBarEach is not null).
        /// </summary>
        private void cxDbRelative_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oVolBar.DbRelative = cxDbRelative.Checked;
            if (oFmBarEach != null)
            {
                fmBarEach.UpdateValueSound(false);
            }
        }

        private void btAudioDevice_Click(object sender, EventArgs e)
        {
            // The menu is rebuilt on every click, so the previous items are disposed first and do
            // not pile up.
            Library.Util.DisposeMenuItems(ctAudioDevice);
            Keys eMod = ModifierKeys;
            // The second argument is true when oOther.PrefMenuExtend is set or Shift is held. The
            // third argument is true when Control is held.
            fmBar.AddAudioDeviceMenu(ctAudioDevice, oOther.PrefMenuExtend || IsFlag(eMod, Keys.Shift), IsFlag(eMod, Keys.Control));
            // Opens the menu directly under the button, overlapping its bottom edge by one pixel.
            ctAudioDevice.Show(btAudioDevice, new Point(0, btAudioDevice.Height - 1));
        }

        private void cmbObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            // SelectedIndex is -1 when nothing is selected, and that case is ignored.
            int iIndex1 = cmbBarObject.SelectedIndex;
            if (iIndex1 < 0)
            {
                return;
            }
            // The combo index is cast straight to EnumBarObject, so the item order in the list
            // must match the enum order.
            oVolBar.BarObject = (EnumBarObject)iIndex1;
            // The time box is enabled only when an object other than None is chosen.
            bool bEnable = oVolBar.BarObject != EnumBarObject.None;
            nudBarObject.Enabled = bEnable;
            fmBar.BarObjectTimer();
        }

        private void nudObject_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oVolBar.BarObjectTime = (double)nudBarObject.Value;
            fmBar.BarObjectTimer();
        }

        #endregion

        /// <summary>
        /// Sizes a grid to show a fixed number of rows. The handler unsubscribes itself at the end,
        /// so it runs only on the grid's first visibility change.
        /// </summary>
        private void DataGridView_VisibleChanged(object sender, EventArgs e)
        {
            int iRowN = 0;
            DataGridView dgv = (DataGridView)sender;
            if (dgv == dgvSilent)
            {
                // The silent grid shows one row fewer than the length of oVolSilent.oSilent. The
                // other grids use fixed counts, and any other grid keeps zero rows.
                iRowN = oVolSilent.oSilent.Length - 1;
            }
            else if (dgv == dgvPreset)
            {
                iRowN = 6;
            }
            else if (dgv == dgvTime)
            {
                iRowN = 7;
            }
            else if (dgv == dgvNoSound)
            {
                iRowN = 5;
            }
            // Example: a header 24 high, a font height of 12 and 5 rows give 24 + (12 + 3) * 5 + 2
            // = 101 pixels.
            dgv.Height = dgv.ColumnHeadersHeight + ((dgv.Font.Height + 3) * iRowN) + 2;
            // Clears the default selection so that no row appears selected when the grid first
            // shows.
            dgv.ClearSelection();
            ((DataGridView)sender).VisibleChanged -= DataGridView_VisibleChanged;
        }

        #region NoSound

        /// <summary>
        /// Loads the editors from the selected row, or resets them to defaults when no row is
        /// selected.
        /// </summary>
        private void dgvNoSound_SelectionChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            // While the editors are filled, their change handlers see bIgnore and do not write the
            // values back into oItems.
            bIgnore = true;
            if (dgvNoSound.SelectedRows.Count == 0)
            {
                foreach (TextBox tb in new TextBox[] { tbNoSoundName, tbNoSoundProg, tbNoSoundParam })
                {
                    tb.Text = "";
                }
                // Defaults for an empty selection: time 1, level 0, no action, force off, dialog 0
                // and repeat off.
                SetNumericUpDown(nudNoSoundTime, decimal.One);
                SetNumericUpDown(nudNoSoundLevel, decimal.Zero);
                cmbNoSoundAct.SelectedIndex = -1;
                cxNoSoundForce.Checked = false;
                SetNumericUpDown(nudNoSoundDialog, decimal.Zero);
                cxNoSoundRepeat.Checked = false;
            }
            else
            {
                // The grid row index is used directly as an index into oItems, so the grid rows
                // must stay in the same order as oItems.
                Params.VolSetgs.NoSoundItem item = oNoSound.oItems[dgvNoSound.SelectedRows[0].Index];
                tbNoSoundName.Text = item.Name;
                SetNumericUpDown(nudNoSoundTime, (decimal)item.Time);
                SetNumericUpDown(nudNoSoundLevel, (decimal)item.Level);
                // The value of Act is used as the action combo index.
                cmbNoSoundAct.SelectedIndex = (int)item.Act;
                // Force is three-state for every action except Sleep and Hibernate. ThreeState is
                // set before CheckState so that an Indeterminate value from the item can be shown.
                cxNoSoundForce.ThreeState = (item.Act != EnumNoSound.Sleep) && (item.Act != EnumNoSound.Hibernate);
                cxNoSoundForce.CheckState = item.Force;
                SetNumericUpDown(nudNoSoundDialog, (decimal)item.Dialog);
                cxNoSoundRepeat.Checked = item.Repeat;
                tbNoSoundProg.Text = item.Program;
                tbNoSoundParam.Text = item.Param;
            }
            bIgnore = false;
            EnableNoSoundControl(false);
        }

        /// <summary>
        /// Makes the item chosen in cmbNoSound the active one. Combo index 0 means none (iNoSound
        /// -1), and index k means oItems[k-1]. For example, selecting index 3 activates oItems[2].
        /// </summary>
        private void cmbNoSound_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            int iIndex1 = cmbNoSound.SelectedIndex;
            if (iIndex1 < 0)
            {
                return;
            }
            int iNoSound = iIndex1 - 1;
            // Selecting the item that is already active does nothing.
            if (iNoSound == oNoSound.iNoSound)
            {
                return;
            }
            // Only a real item is checked and confirmed. Choosing none skips straight to the
            // assignment below.
            if (iNoSound >= 0)
            {
                bool bCancel = false;
                Params.VolSetgs.NoSoundItem item = oNoSound.oItems[iNoSound];
                // The active form owns the message boxes. It is null when no form of this
                // application is active.
                Form oActiveForm = Form.ActiveForm;
                if (item.Act == EnumNoSound.Program)
                {
                    // A Program action with no path is rejected with a message, and the selection
                    // is reverted.
                    if (item.Program == "")
                    {
                        Library.MsgBoxA.MBox(oActiveForm,
                            "名前：" + item.Name + "\r\n\n" + "実行するプログラムが設定されていません。");
                        bCancel = true;
                    }
                    else if (oOther.CheckRunFile)
                    {
                        // The existence check runs only when oOther.CheckRunFile is on. If the
                        // file is missing, OK keeps the selection and Cancel reverts it.
                        if (!Library.Util.bRunFileExist(item.Program, true))
                        {
                            bCancel = Library.MsgBoxA.MBox(oActiveForm,
                                "名前：" + item.Name + "\r\n\n" + "実行するプログラムが存在しません。" +
                                "\r\n" + item.Program + "\r\n\n" + "このまま継続しますか。", Library.MsgBoxA.MBBtns.OKCancel)
                                    != DialogResult.OK;
                        }
                    }
                }
                if (!bCancel)
                {
                    // A confirmation is shown when eConfirm is Checked, or when it is
                    // Indeterminate and bCtMenuRequest is set.
                    if ((oNoSound.eConfirm == CheckState.Checked) ||
                        ((oNoSound.eConfirm == CheckState.Indeterminate) && bCtMenuRequest))
                    {
                        // With no owner form, the editors and grid are disabled while the message
                        // box is open.
                        if (oActiveForm == null)
                        {
                            EnableNoSoundControl(true);
                            dgvNoSound.Enabled = false;
                        }
                        // Params.saNoSound is indexed by the action value to get the action label.
                        string sAct = Params.saNoSound[(int)item.Act];
                        string sProg = "";
                        if ((item.Act == EnumNoSound.Program))
                        {
                            // The program line is cut to 48 characters with a "..." marker, so a
                            // long path cannot widen the dialog.
                            sProg = (item.Program == "" ? "\r\nプログラムは、まだ設定されていません。" :
                                Library.Util.sLimit("\r\nプログラム：" + Path.GetFileName(item.Program) + " " + item.Param, 48, "..."));
                        }
                        // When Dialog is 0 or less, sConfirm is just the action label. Otherwise
                        // it is a sentence giving the dialog duration in seconds.
                        string sConfirm = (item.Dialog <= 0 ? sAct :
                            string.Format("、確認のために\r\nダイアログを {0} 秒間表示し、応答がない場合は動作を開始\r\n", item.Dialog));
                        string sForce = "";
                        if (item.Act != EnumNoSound.Program)
                        {
                            if (item.Force != CheckState.Unchecked)
                            {
                                // A force note is added only for non-program actions whose Force
                                // is not Unchecked. Checked and Indeterminate produce different
                                // wording.
                                sForce = "\r\n" + sAct + (item.Force == CheckState.Checked ? "は強制実行します。" : "は応答しないアプリには強制実行します。");
                            }
                        }
                        string sRepeat = (item.Repeat) ? "\r\n無音の検出と動作は繰り返し行います。" : "";
                        // Placeholders: 0 name, 1 action, 2 program, 3 time, 4 level, 5 confirm
                        // text, 6 force note, 7 repeat note.
                        string sMsg = string.Format("名前：{0}\r\n\n" +
                            "無音検出時に{1}するように設定します。{2}\r\n\n" +
                            "{3} 秒間以上レベルが {4} dB 以下になると{5}します。{6}{7}",
                            item.Name, sAct, sProg, item.Time, item.Level, sConfirm, sForce, sRepeat);
                        bCancel = Library.MsgBoxA.MBox(oActiveForm, sMsg, Library.MsgBoxA.MBBtns.OKCancel) != DialogResult.OK;
                    }
                }
                if (bCancel)
                {
                    bIgnore = true;
                    // Puts the combo back on the active item (iNoSound + 1). bIgnore is raised so
                    // this handler does not run again for the reverted selection.
                    cmbNoSound.SelectedIndex = oNoSound.iNoSound + 1;
                    bIgnore = false;
                    if (oActiveForm == null)
                    {
                        EnableNoSoundControl(false);
                        dgvNoSound.Enabled = true;
                    }
                    return;
                }
            }
            // Commits the new active item, then refreshes the meter's no-sound state and the bar
            // tooltip.
            oNoSound.iNoSound = iNoSound;
            EnableNoSoundControl(false);
            fmMeter.NoSound();
            fmBar.UpdateSilentNoSoundTt();
        }

        /// <summary>
        /// Builds a shorter summary of item iItm, using the same parts as the confirmation text. A
        /// negative index returns null.
        /// </summary>
        internal static string sNoSoundItem(int iItm)
        {
            if (iItm < 0)
            {
                return null;
            }
            Params.VolSetgs.NoSoundItem item = oNoSound.oItems[iItm];
            string sAct = Params.saNoSound[(int)item.Act];
            string sProg = "";
            if (item.Act == EnumNoSound.Program)
            {
                sAct = " " + Path.GetFileName(item.Program) + " 実行";
                sProg = "\r\n" + (item.Program == "" ? "実行ファイルは未設定" : "\u3000\u3000" + item.Program + " " + item.Param);
            }
            // When there is no dialog, sConfirm repeats sAct, so for a program the file-name label
            // appears twice.
            string sConfirm = (item.Dialog <= 0 ? sAct :
                string.Format("確認のためにダイアログを\r\n{0} 秒間表示し、応答がない場合は動作を開始", item.Dialog));
            string sForce = "";
            if (item.Act != EnumNoSound.Program)
            {
                if (item.Force != CheckState.Unchecked)
                {
                    sForce = "\r\n" + sAct + (item.Force == CheckState.Checked ? "は強制実行" : "は応答しないアプリには強制実行") + "する。";
                }
            }
            string sRepeat = (item.Repeat) ? "\r\n無音の検出と動作は繰り返す。" : "";
            return string.Format("無音検出時に{0}する。{1}\r\n" +
                "{2} 秒間以上レベルが {3} dB 以下になると、{4}する。{5}{6}",
                sAct, sProg, item.Time, item.Level, sConfirm, sForce, sRepeat);
        }

        /// <summary>
        /// Keeps the item name free of commas, then mirrors it to the item, the grid and
        /// cmbNoSound.
        /// </summary>
        private void tbNoSoundName_TextChanged(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            int iRow = dgvNoSound.SelectedRows[0].Index;
            string sNam = tbNoSoundName.Text;
            int iSam = sNam.IndexOf(',');
            if (iSam >= 0)
            {
                // Removes every comma, puts the caret where the first comma was, and plays the
                // system default sound as feedback. bIgnore is raised so the rewrite does not
                // re-enter this handler.
                sNam = sNam.Replace(",", "");
                bIgnore = true;
                tbNoSoundName.Text = sNam;
                tbNoSoundName.Select(iSam, 0);
                bIgnore = false;
                Library.NativeMethods.PlaySound(".Default", IntPtr.Zero,
                    Library.NativeMethods.SND.ASYNC | Library.NativeMethods.SND.NODEFAULT | Library.NativeMethods.SND.ALIAS);
            }
            oNoSound.oItems[iRow].Name = sNam;
            dgvNoSound[dgvNoSoundColName.Index, iRow].Value = sNam;
            // The combo entry is at iRow + 1 because index 0 is the "none" entry.
            cmbNoSound.Items[iRow + 1] = sNam;
        }

        /// <summary>
        /// Stores the detection time in the selected item and in its grid cell. The level, dialog,
        /// repeat, force, program and parameter handlers below follow the same pattern.
        /// </summary>
        private void nudNoSoundTime_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            double dTime = (double)nudNoSoundTime.Value;
            int iRow = dgvNoSound.SelectedRows[0].Index;
            oNoSound.oItems[iRow].Time = dTime;
            dgvNoSound[dgvNoSoundColTime.Index, iRow].Value = dTime;
        }

        private void nudNoSoundLevel_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            double dLvl = (double)nudNoSoundLevel.Value;
            int iRow = dgvNoSound.SelectedRows[0].Index;
            oNoSound.oItems[iRow].Level = dLvl;
            dgvNoSound[dgvNoSoundColLevel.Index, iRow].Value = dLvl;
        }

        /// <summary>
        /// Changes the action of the selected item and rebuilds that row's action cell through
        /// sNoSoundAct.
        /// </summary>
        private void cmbNoSoundAct_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex1 = cmbNoSoundAct.SelectedIndex;
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0) || (iIndex1 < 0))
            {
                return;
            }
            int iRow = dgvNoSound.SelectedRows[0].Index;
            EnumNoSound eAct = (EnumNoSound)iIndex1;
            Params.VolSetgs.NoSoundItem item = oNoSound.oItems[iRow];
            item.Act = eAct;
            dgvNoSound[dgvNoSoundColAct.Index, iRow].Value = sNoSoundAct(iRow);
            EnableNoSoundControl(false);
            cxNoSoundForce.ThreeState = (item.Act != EnumNoSound.Sleep) && (item.Act != EnumNoSound.Hibernate);
            // On a switch to Sleep or Hibernate, an Indeterminate Force is cleared. That raises
            // CheckStateChanged with bIgnore off, so the item's Force is saved as Unchecked too.
            if (!cxNoSoundForce.ThreeState && (cxNoSoundForce.CheckState == CheckState.Indeterminate))
            {
                cxNoSoundForce.Checked = false;
            }
        }

        /// <summary>
        /// The dialog, repeat, force and program handlers also recompute the action cell through
        /// sNoSoundAct after the item changes.
        /// </summary>
        private void nudNoSoundDialog_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            int iRow = dgvNoSound.SelectedRows[0].Index;
            oNoSound.oItems[iRow].Dialog = (double)nudNoSoundDialog.Value;
            dgvNoSound[dgvNoSoundColAct.Index, iRow].Value = sNoSoundAct(iRow);
        }

        private void cxNoSoundRepeat_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            int iRow = dgvNoSound.SelectedRows[0].Index;
            oNoSound.oItems[iRow].Repeat = cxNoSoundRepeat.Checked;
            dgvNoSound[dgvNoSoundColAct.Index, iRow].Value = sNoSoundAct(iRow);
        }

        private void cxNoSoundForce_CheckStateChanged(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            int iRow = dgvNoSound.SelectedRows[0].Index;
            oNoSound.oItems[iRow].Force = cxNoSoundForce.CheckState;
            dgvNoSound[dgvNoSoundColAct.Index, iRow].Value = sNoSoundAct(iRow);
        }

        private void tbNoSoundProg_TextChanged(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            int iRow = dgvNoSound.SelectedRows[0].Index;
            // sInputRun may rewrite the typed text. If it does, the box is updated under bIgnore
            // and the caret moves to the end, so typing continues after the rewritten text.
            string sPath = sInputRun(lbNoSoundProg.Text, tbNoSoundProg.Text);
            if (sPath != tbNoSoundProg.Text)
            {
                bIgnore = true;
                tbNoSoundProg.Text = sPath;
                tbNoSoundProg.SelectionStart = sPath.Length;
                tbNoSoundProg.SelectionLength = 0;
                bIgnore = false;
            }
            oNoSound.oItems[iRow].Program = sPath;
            dgvNoSound[dgvNoSoundColAct.Index, iRow].Value = sNoSoundAct(iRow);
        }

        private void btNoSoundProg_Click(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            int iRow = dgvNoSound.SelectedRows[0].Index;
            // An empty result means the picker returned no file, and the text is left unchanged.
            // Setting Text raises tbNoSoundProg_TextChanged, which stores the path.
            string sPath = sSelectRunFile(oFmPref);
            if (sPath != "")
            {
                tbNoSoundProg.Text = sPath;
            }
        }

        private void tbNoSoundParam_TextChanged(object sender, EventArgs e)
        {
            if (bIgnore || (dgvNoSound.SelectedRows.Count <= 0))
            {
                return;
            }
            int iRow = dgvNoSound.SelectedRows[0].Index;
            // Only the item is updated here. The parameter string does not change any grid cell in
            // this handler.
            oNoSound.oItems[iRow].Param = tbNoSoundParam.Text;
        }

        private void cxNoSoundConfirm_CheckStateChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            // Three-state setting read at confirmation time: Checked always asks, and
            // Indeterminate asks only when bCtMenuRequest is set.
            oNoSound.eConfirm = cxNoSoundConfirm.CheckState;
        }

        #endregion

        private void cxCheckRunFile_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oOther.CheckRunFile = cxCheckRunFile.Checked;
        }

        private void cxCpuSwitch_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oVolView.CpuSwitch = cxCpuSwitch.Checked;
        }

        private void btAtAddAct_Click(object sender, EventArgs e)
        {
            bAtAddAct();
        }

        #region Meter

        private void cxMeterPeakHold_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            // Turning peak hold on or off updates the dependent controls and resets the meter's
            // current values.
            oVolMeter.PeakHold = cxMeterPeakHold.Checked;
            EnablePeakHoldControls();
            fmMeter.ResetMeterValue();
        }

        private void cmbMeterPeakDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            int iIndex1 = cmbMeterPeakDate.SelectedIndex;
            if (iIndex1 < 0)
            {
                return;
            }
            // The index is cast to EnumPeakDate. The peak is then rewritten with -1, and the
            // peak-maximum tooltip is refreshed.
            oVolMeter.PeakDate = (EnumPeakDate)iIndex1;
            fmMeter.ReqestWritePeak(-1);
            fmMeter.UpdateTooltipPeakMax();
        }

        #endregion

        #region Tooltip

        private void cxTtTitle_CheckStateChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            // After saving the title setting, a visible tooltip is regenerated so the change shows
            // at once.
            oOther.TtTitle = cxTtTitle.CheckState;
            if ((oTooltipA == null) || (oTooltipA.Tag == null) || (!oTooltipA.Visible))
            {
                return;
            }
            object oTag = oTooltipA.Tag;
            // A string tag names the tooltip, and that name picks the builder that regenerates it.
            // Other string tags get no refresh. Non-string tags fall through to UpdateView(true).
            if (oTag is string)
            {
                string sTag = (string)oTag;
                if ((sTag == "操作キー一覧") || (sTag == "ホットキー一覧") || (sTag == "キー一覧 (左: 操作キー、右: ホットキー)"))
                {
                    fmBar.UpdateKeyListTooltip();
                }
                else if (sTag == "消音と無音の設定")
                {
                    fmBar.UpdateSilentNoSoundTt();
                }
                else if (sTag == "ピークの最大")
                {
                    fmMeter.UpdateTooltipPeakMax();
                }
                return;
            }
            oTooltipA.UpdateView(true);
        }

        private void cxTooltipMouse_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oOther.TooltipMouse = cxTooltipMouse.Checked;
        }

        #endregion

        #region Other

        private void nudNormal_ValueChanged(object sender, EventArgs e)
        {
            decimal dNew = nudNormal.Value;
            // The background colour is set before the bIgnore check, so it also follows values set
            // from code. Zero uses the window colour, and any other value uses DbBgColor.
            nudNormal.BackColor = (dNew == decimal.Zero) ? EeSilent.oClrWindow : oOther.DbBgColor;
            if (bIgnore)
            {
                return;
            }
            oVolNum.DecibelNormal = dNew;
            fmBar.UpdateViewSound();
        }

        private void lbNormal_DoubleClick(object sender, EventArgs e)
        {
            // Reads the current level from fmBar, then sets it as the normal level.
            decimal dLevel = (decimal)fmBar.fCurrentLevel(-1, true, false, false);
            bool bSv = bIgnore;
            // bIgnore is cleared for the assignment so nudNormal_ValueChanged stores the value and
            // refreshes the bar. The previous flag is then restored.
            bIgnore = false;
            nudNormal.Value = dLevel;
            bIgnore = bSv;
            string sStat = string.Format("{0}を現在値 {1:0.0}{2} に設定", lbNormal.Text, oVolNum.DecibelNormal, fmBar.sDecibel);
            DateTime dateNow = DateTime.Now;
            // The log entry and the status line share one timestamp.
            fmBar.Log(dateNow, EnumFlag.Other, sStat, "");
            fmBar.WriteStatus(dateNow, EnumFlag.Other, sStat, true, false);
        }

        private void cxEachEachChan_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oVolView.EachEachChan = cxEachEachChan.Checked;
            if (oFmBarEach != null)
            {
                oFmBarEach.EachChanChanged();
            }
        }

        private void cxOpenAtPref_CheckedChanged(object sender, EventArgs e)
        {
            oOther.OpenAtPreference = cxOpenAtPref.Checked;
        }

        private void nudDecibelMin_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            // Keeps DecibelMin at least 1 dB below VolLimit_dB. For example, with a limit of -10
            // an input of -5 is clamped to -11, and the box is rewritten under bIgnore.
            oVolView.DecibelMin = nudDecibelMin.Value;
            decimal limNew = (decimal)oOther.VolLimit_dB - 1;
            if (oVolView.DecibelMin > limNew)
            {
                oVolView.DecibelMin = limNew;
                bIgnore = true;
                nudDecibelMin.Value = limNew;
                bIgnore = false;
            }
            fmBar.UpdateViewSound();
            fmBar.LimitMinimumVolume();
            // The minimum label is updated on the main bar only when it shows the Sound control,
            // and on the per-channel bar whenever that form exists.
            if (((oFmBar.Visible) && (fmBar.eControl == EnumBar.Sound)) || (oFmBarEach != null))
            {
                string sMin = fmBar.sBarMinMax(false);
                if ((oFmBar.Visible) && (fmBar.eControl == EnumBar.Sound))
                {
                    oFmBar.lbVolMin.Text = sMin;
                }
                if (oFmBarEach != null)
                {
                    oFmBarEach.lbBarMin.Text = sMin;
                }
            }
            fmMeter.UpdateMeterAck(true, EnumAck.Level, "");
        }

        #endregion

        #region Bar

        private void tbDelta_TextChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oVolBar.DeltaText = tbDelta.Text;
            // Changing the delta text refreshes the views only when fmBar.bDelta is set.
            if (fmBar.bDelta)
            {
                fmBar.UpdateViewDelta();
                if ((oFmBarEach != null) && oFmBarEach.Visible)
                {
                    fmBarEach.UpdateValue(EnumBar.Master);
                }
            }
        }

        /// <summary>
        /// Selecting a modifier shows the click action stored for it. ClickSound or ClickCpu is
        /// indexed by the modifier combo index.
        /// </summary>
        private void cmbClickMod_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            int iIndex1 = cmb.SelectedIndex;
            if (iIndex1 < 0)
            {
                return;
            }
            bool bSound = (sender == cmbClickModSound);
            EnumClick eAct = (bSound ? oOther.ClickSound : oOther.ClickCpu)[iIndex1];
            // The previous bIgnore value is saved and restored rather than cleared, so a caller
            // that already raised it keeps it raised.
            bool bSv = bIgnore;
            bIgnore = true;
            (bSound ? cmbClickSound : cmbClickCpu).SelectedIndex = (int)eAct;
            bIgnore = bSv;
        }

        private void cmbClick_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            int iIndex1 = ((ComboBox)sender).SelectedIndex;
            if (iIndex1 < 0)
            {
                return;
            }
            // The sender decides which pair of combos and which array are used: sound or CPU.
            bool bSound = (sender == cmbClickSound);
            Library.ComboBoxA cmbMod = bSound ? cmbClickModSound : cmbClickModCpu;
            int iIndexM = cmbMod.SelectedIndex;
            if (iIndexM < 0)
            {
                return;
            }
            EnumClick[] saClick = (bSound ? oOther.ClickSound : oOther.ClickCpu);
            Library.ComboBoxA cmb = (bSound ? cmbClickSound : cmbClickCpu);
            // Stores the chosen action in the slot of the selected modifier and refreshes the
            // tooltip. Nothing is stored when no modifier is selected.
            saClick[iIndexM] = (EnumClick)iIndex1;
            SetTooltipClick(cmbMod, cmb, cmbMod, saClick);
        }

        private void cxSaver_CheckStateChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oVolView.Saver = cxSaver.CheckState;
            // When the saver option is on, the screen saver values are read before the saver view
            // is refreshed.
            if (oVolView.Saver != CheckState.Unchecked)
            {
                fmBar.GetScreenSaverValues();
            }
            fmBar.UpdateViewSaver();
            // The time and lock options are enabled only while the saver setting is not Unchecked.
            bool bEnable = oVolView.Saver != CheckState.Unchecked;
            cxSaverTime.Enabled = bEnable;
            cxSaverLock.Enabled = bEnable;
        }

        private void cxDeltaSet_CheckStateChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oVolBar.DeltaSet = cxDeltaSet.CheckState;
        }

        private void btAudioName_Click(object sender, EventArgs e)
        {
            fmBar.InputAudioDeviceName(fmBar.oDevice, this);
        }

        private void cxAudioName_CheckedChanged(object sender, EventArgs e)
        {
            oVolBar.ShowAudioName = cxAudioName.Checked;
            if (oFmBar.Visible && (fmBar.eControl == EnumBar.Sound))
            {
                fmBar.UpdateBarTextSound();
            }
            else if ((oFmBarEach != null) && oFmBarEach.Visible)
            {
                fmBarEach.UpdateBarTextSound();
            }
        }

        #endregion

        #region Bar2

        private void cxBarEachAddi_CheckStateChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oVolBar.eBarEachAddi = cxBarEachAddi.CheckState;
            if (oFmBarEach != null)
            {
                oFmBarEach.SetAddtiVisibleAndStatusWidth(null);
            }
        }
        #endregion

        private void fmPreference_Deactivate(object sender, EventArgs e)
        {
            // Saves which control had focus on the current tab when the form loses activation,
            // except while bIgnore is set.
            if (!bIgnore)
            {
                SaveFocused(tabControl.SelectedTab);
            }
        }

        private void nudMuteTime_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            oOther.MuteTime = (int)nudMuteTime.Value;
        }

        private void cmbFadeMuteM_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            Params.VolSetgs.Fade.MuteManual = (EMuteFade)cmbFadeMuteM.SelectedIndex;
        }

        private void cmbFadeMuteA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            Params.VolSetgs.Fade.MuteAuto = (EMuteFade)cmbFadeMuteA.SelectedIndex;
        }

        private void btPrefFont_Click(object sender, EventArgs e)
        {
            Font oFontLast = Font;
            // bInputFont returning false leaves the form font unchanged.
            if (!bInputFont(btPrefFont, ref Params.oSetgs.oVolPreference.Font, lbPrefFont))
            {
                return;
            }
            Font = Params.oSetgs.oVolPreference.Font;
            // The old font is disposed only when a different font object replaced it.
            if (oFontLast != Font)
            {
                fmBar.DisposeFont(oFontLast);
            }
            WriteFont(btPrefFont, Font);
        }

        /// <summary>
        /// When oPref.WheelAndKey is set, returns true and does nothing else. Otherwise the wheel
        /// scrolls the selected tab page and the method returns false.
        /// </summary>
        bool NudOnMouseWheel(Library.NumericUpDownA nud, MouseEventArgs e)
        {
            if (oPref.WheelAndKey)
            {
                return true;
            }
            ((Library.TabPageA)tabControl.SelectedTab).OnMouseWheelA(e);
            return false;
        }

        bool CmbOnMouseWheel(Library.ComboBoxA cmb, MouseEventArgs e)
        {
            if (oPref.WheelAndKey)
            {
                return true;
            }
            // Closes any open drop-down and scrolls the page only if it can auto-scroll. The event
            // is marked handled so the combo does not also change its selection.
            cmb.DroppedDown = false;
            Library.TabPageA tp = (Library.TabPageA)tabControl.SelectedTab;
            if (tp.AutoScroll)
            {
                tp.OnMouseWheelA(e);
            }
            HandledMouseEventArgs he = e as HandledMouseEventArgs;
            if (he != null)
            {
                he.Handled = true;
            }
            return false;
        }

        void CmbOnKeyDown(Library.ComboBoxA cmb, KeyEventArgs e)
        {
            if (oPref.WheelAndKey)
            {
                return;
            }
            // Page keys scroll the page instead of moving through the combo's items.
            if (PageKey(e.KeyCode))
            {
                cmb.DroppedDown = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Scrolls the selected page for Home, End, PageUp or PageDown and returns true. Other keys
        /// return false.
        /// </summary>
        bool PageKey(Keys eCode)
        {
            TabPage tp = tabControl.SelectedTab;
            int iY;
            switch (eCode)
            {
                case Keys.Home:
                    iY = 0;
                    break;
                case Keys.End:
                    // 9999 is a large target, used to reach the end of the page.
                    iY = 9999;
                    break;
                case Keys.PageUp:
                    // AutoScrollPosition.Y is negative when scrolled, so -Y is the current offset.
                    // For example, at offset 300 on a page 200 high, PageUp targets 100 and
                    // PageDown targets 500.
                    iY = -tp.AutoScrollPosition.Y - tp.Height;
                    break;
                case Keys.PageDown:
                    iY = -tp.AutoScrollPosition.Y + tp.Height;
                    break;
                default:
                    return false;
            }
            tp.AutoScrollPosition = new Point(0, iY);
            return true;
        }

        private void cxKeepBright_CheckStateChanged(object sender, EventArgs e)
        {
            // A checked box is stored as EKeepBright value 1, and an unchecked box as 0.
            oOther.KeepBright = (EKeepBright)(cxKeepBright.Checked ? 1 : 0);
        }

        private void cxPrefWheel_CheckedChanged(object sender, EventArgs e)
        {
            oPref.WheelAndKey = cxPrefWheel.Checked;
        }

        private void tabControl_KeyDown(object sender, KeyEventArgs e)
        {
            // A handled page key also closes any open drop-down of the active combo box.
            if (!oPref.WheelAndKey && PageKey(e.KeyCode))
            {
                e.Handled = true;
                ComboBox cmb = this.ActiveControl as ComboBox;
                if (cmb != null)
                {
                    cmb.DroppedDown = false;
                }
            }
        }

        private void FmPreferenceMouseWheel(object sender, MouseEventArgs e)
        {
            // Any wheel event on the form scrolls the selected page if it can auto-scroll.
            Library.TabPageA tp = (Library.TabPageA)tabControl.SelectedTab;
            if (tp.AutoScroll)
            {
                tp.OnMouseWheelA(e);
            }
            if (e is HandledMouseEventArgs he) he.Handled = true;   // Mono は MouseEventArgs のまま渡す
        }
        private void btAudioDevice_MouseWheel(object sender, MouseEventArgs e)
        {
            // With WheelAndKey set, the wheel is swallowed on the button. Otherwise the wheel
            // closes an open device menu.
            if (oPref.WheelAndKey)
            {
                HandledMouseEventArgs he = e as HandledMouseEventArgs;
                if (he != null)
                {
                    he.Handled = true;
                }
            }
            else
            {
                if (ctAudioDevice.Visible)
                {
                    ctAudioDevice.Close();
                }
            }
        }

        private void ctAudioDevice_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Page keys close the device menu only when the menu was opened from btAudioDevice and
            // WheelAndKey is off.
            if (oPref.WheelAndKey || (ctAudioDevice.SourceControl != btAudioDevice))
            {
                return;
            }
            if (PageKey(e.KeyCode))
            {
                ctAudioDevice.Close();
            }
        }

        private void cxShowKeyList_CheckStateChanged(object sender, EventArgs e)
        {
            if (bIgnore)
            {
                return;
            }
            // Reapplies the key-list tooltip to the bar and regenerates its text.
            oVolView.ShowKeyList = cxShowKeyList.CheckState;
            oFmBar.SetKeyListTooltip();
            fmBar.UpdateKeyListTooltip();
        }

        private void nudMuteTimeEx_ValueChanged(object sender, EventArgs e)
        {
            // The number box and the unit combo both call ReadMuteTimeEx, which reads the two
            // controls together.
            ReadMuteTimeEx();
        }

        private void cmbMuteTimeEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReadMuteTimeEx();
        }

        private void cxWheelPolarCheckedChanged(object sender, EventArgs e)
        {
            oOther.WheelPolar = cxWheelPolar.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
