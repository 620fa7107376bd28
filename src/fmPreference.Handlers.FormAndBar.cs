/*
 * Event handlers of the preferences form for the form itself, the adjust bar, the meter, the auto
 * schedule and other settings. Each change handler returns at once while the static bIgnore is
 * true. Otherwise it writes the control's value into the settings objects and then asks fmBar,
 * fmBarEach or fmMeter to apply it, usually ending with a redraw. A user close only hides the form
 * through EndPreference; the form really closes only when bCloseForm is set or Windows closes it
 * for another reason. The colour and font buttons go through bInputColor and bInputFont, and a
 * replaced font is disposed only after the new one is in use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Library;
using ProgressODoom;

namespace EeSilent
{
    // 設定画面：共通の状態と、デザイナが結び付けているイベント処理の残り
    internal partial class fmPreference : Form
    {
        #region 状態

        // true の間、プログラム自身がコントロールを書き換えているので、変更イベントは何もしない
        // （InitializeComponent 中も設定値がまだ無いので true で始める）
        internal static bool bIgnore = true;

        // 各画面のインスタンス（fmBarEach、fmMeter はそれぞれの生成時に自分を登録する）
        static fmBar oFmBar;
        /// <summary>
        /// These stay null until the matching window has been made, so most handlers here check
        /// them before use.
        /// </summary>
        internal static fmBarEach oFmBarEach;
        internal static fmMeter oFmMeter;

        // タブページを一度表示したか（スクロール位置の復元は最初の一度だけ）
        Dictionary<TabPage, bool> dcPageDisplayed = new Dictionary<TabPage, bool>();

        // dtpTime の日付部分（時刻だけを扱う）
        static readonly DateTime dtOrigin = new DateTime(1900, 1, 1, 0, 0, 0, 0);

        // 戻す位置・サイズのコンボボックスの並び（cmbBarClose、cmbMeterClose）
        internal static readonly EnumClose[] eaClose = {
            EnumClose.No, EnumClose.LeftTop, EnumClose.RightTop, EnumClose.LeftBottom,
            EnumClose.RightBottom, EnumClose.Size, EnumClose.LocAndSize };

        // ステータスのコンボボックスの並び（cmbStatus）
        static readonly EnumStatus[] eaStatus = {
            EnumStatus.RealTime | EnumStatus.Log,       // 実時間、履歴共に表示する
            EnumStatus.RealTime,                        // 実時間は表示する
            EnumStatus.Log,                             // 履歴は表示する
            EnumStatus.InformIcon | EnumStatus.Log,     // 実時間は通知、履歴は表示
            EnumStatus.InformIcon,                      // 実時間は通知する
            (EnumStatus)0 };                            // どちらも表示・通知しない

        // 数字アイコンのラジオボタン（音量、速さ）
        internal static RadioButton[] oRbNumIcons;
        internal static RadioButton[] oRbCpuMaxIcons;

        // 色、フォントのダイアログ（終了時に fmBar が Dispose する）
        internal static Util.ColorDialogWithTitle colorDialog = new Util.ColorDialogWithTitle();
        internal static Util.FontDialogWithTitle fontDialog = new Util.FontDialogWithTitle();

        // 色ボタンの文字色：暗い背景用と明るい背景用
        static readonly Color oDark = Color.White;
        static readonly Color oBright = Color.Black;

        // 設定画面を開いた時に表示したので、閉じる時に隠す
        internal static bool bBarHideAtClose, bBarEachHideAtClose, bMeterHideAtClose;

        // 右クリックメニューからの要求中
        internal static bool bCtMenuRequest;

        // 設定画面を一度表示した
        internal static bool bFmPrefShown;

        // true：プログラムが閉じる（FormClosing で取り消さない）
        internal static bool bCloseForm;

        #endregion

        #region 補助

        /// <summary>
        /// True only when every bit of eFlag is set in eKeys, so Shift|Control needs both keys
        /// held; an eFlag of zero always gives true.
        /// </summary>
        static bool IsFlag(Keys eKeys, Keys eFlag)
        {
            return (eKeys & eFlag) == eFlag;
        }

        // DPI スケーリング時、自動で拡大されないコントロールの文字サイズを合わせる
        internal static void SetDpis(Control[] oaControl)
        {
            // The current size is multiplied, not set, so calling this twice on one control
            // compounds the scale: 9 pt at a scale of 1.5 becomes 13.5, then 20.25.
            float fScale = (float)fmBar.DpiScaleV;
            foreach (Control oControl in oaControl)
            {
                Font oFont = oControl.Font;
                // Family, style and unit are kept, so only the size changes.
                oControl.Font = new Font(oFont.FontFamily, oFont.Size * fScale, oFont.Style, oFont.Unit);
            }
        }

        // コンストラクタで設定しないツールチップ
        private void PrepareTooltip()
        {
            toolTip.SetToolTip(lbNoSoundProg, csTipRunFile);
            toolTip.SetToolTip(lbNoSoundParam, csTipRunParam);
        }

        // ページごとのフォーカスを ini の記憶から戻す（主要項目だけの時、隠れる項目は除く）
        private void PrepareDcFocus()
        {
            // The saved focus names are stored by tab position, so when the Focused array is
            // shorter than the page count the later pages get null.
            var oPrf = Params.oSetgs.oVolPreference;
            for (int i = 0; i < tabControl.TabPages.Count; i++)
            {
                TabPage oPage = tabControl.TabPages[i];
                Control oFocus = null;
                string sName = i < oPrf.Focused.Length ? oPrf.Focused[i] : null;
                // Restoring happens only when Restore is fully checked; an indeterminate or
                // unchecked state leaves every page without a saved focus.
                if (oPrf.Restore == CheckState.Checked && !string.IsNullOrEmpty(sName))
                {
                    // Find searches nested containers too, and the first match is taken if the
                    // name occurs more than once.
                    Control[] oaFound = oPage.Controls.Find(sName, true);
                    if (oaFound.Length > 0) oFocus = oaFound[0];
                }
                // A control that is hidden in main-only view can't take focus, so it is dropped
                // and the page falls back to its default focus.
                if (oFocus != null && oVolView.OnlyMain && Array.IndexOf(oControlNotMain, oFocus) >= 0)
                    oFocus = null;
                // Every page gets an entry, null included, so later lookups find each page.
                dcFocus[oPage] = oFocus;
            }
        }

        // ミュート時間延長：符号はコンボ（0：負、1：正）、大きさは数値
        private void ReadMuteTimeEx()
        {
            // The sign comes from the combo and the size from the box: index 0 with 5 stores -5,
            // and index 1 with 5 stores 5. With no selection the stored value is kept.
            if (bIgnore) return;
            int iIndex = cmbMuteTimeEx.SelectedIndex;
            if (iIndex < 0) return;
            int iValue = (int)nudMuteTimeEx.Value;
            oOther.MuteTimeEx = iIndex == 0 ? -iValue : iValue;
        }

        // 実行内容の数値欄は、コンボで動作が選ばれている時だけ有効
        private static void SetActControlsEnable(ComboBox cmbLevel, NumericUpDown nudLevel,
            CheckBox cxLimit, NumericUpDown nudLimit,
            ComboBox cmbBright, NumericUpDown nudBright,
            ComboBox cmbCpuMin, NumericUpDown nudCpuMin,
            ComboBox cmbCpuMax, NumericUpDown nudCpuMax)
        {
            // Each value box is paired with its combo. A box is enabled only when the combo is
            // enabled, has a selection and that selection, read as an EnumActLevel by position, is
            // not Nop.
            foreach (var (cmb, nud) in new (ComboBox, NumericUpDown)[] {
                (cmbLevel, nudLevel), (cmbBright, nudBright), (cmbCpuMin, nudCpuMin), (cmbCpuMax, nudCpuMax) })
            {
                nud.Enabled = cmb.Enabled && cmb.SelectedIndex >= 0 && (EnumActLevel)cmb.SelectedIndex != EnumActLevel.Nop;
            }
            // The limit box follows its checkbox and not a combo.
            nudLimit.Enabled = cxLimit.Enabled && cxLimit.Checked;
        }

        // 調節バーを文字サイズを含めて既定サイズに戻す
        internal static void ResetFmBar()
        {
            // The preferences display of the font and size is refreshed only when the preferences
            // window exists.
            fmBar.SetDefaultSize();
            if (oFmPref != null)
            {
                WriteFont(EnumTarget.Bar);
                WriteBtSizeAndLocation();
            }
        }

        // 総合調節を既定サイズに戻す
        internal static void ResetFmBarEach()
        {
            // With no combined-adjust window there is nothing to resize.
            if (oFmBarEach == null) return;
            fmBarEach.SetDefaultSize();
        }

        // メータを文字サイズを含めて既定サイズに戻す
        internal static void ResetFmMeter()
        {
            if (oFmMeter == null) return;
            // The window is restored first so that the client size set below is its normal size
            // and not a minimized or maximized one.
            if (oFmMeter.WindowState != FormWindowState.Normal)
                oFmMeter.WindowState = FormWindowState.Normal;
            // SizeDefault[6..9] は既定の文字サイズ
            var loFontOld = new List<Font>();
            float[] faSize = oOther.SizeDefault;
            // UpdateFontSize collects each replaced font in loFontOld. They are disposed only
            // after ApplySettings and the rescale, once no control still uses them.
            fmBar.UpdateFontSize(ref oVolMeter.PeakFont, faSize[6], loFontOld);
            fmBar.UpdateFontSize(ref oVolMeter.ShowAck.Font, faSize[7], loFontOld);
            fmBar.UpdateFontSize(ref oVolMeter.AxisFont, faSize[8], loFontOld);
            fmBar.UpdateFontSize(ref oVolMeter.MeterFont, faSize[9], loFontOld);
            fmMeter.ApplySettings();
            // A zero width means no default size is stored, so the current window size is kept.
            if (oVolMeter.SizeDefault.Width != 0)
            {
                // fmMeter's own resize handling is silenced while ClientSize is set. The earlier
                // flag is restored instead of false so that a caller that had already set it keeps
                // it.
                bool bIgn = fmMeter.bIgnore;
                fmMeter.bIgnore = true;
                oFmMeter.ClientSize = oVolMeter.SizeDefault;
                fmMeter.bIgnore = bIgn;
            }
            fmMeter.ChangeBarSizeScale();
            foreach (Font oFont in loFontOld) fmBar.DisposeFont(oFont);
            // The size ratio is saved only when font sizes are not fixed.
            if (!oOther.FixFontSize) fmBar.SaveSizeRatio(EnumTarget.Meter);
            if (oFmPref != null)
            {
                WriteFont(EnumTarget.Meter);
                WriteBtMeterSzLoc();
            }
        }

        #endregion

        #region フォーム

        /// <summary>
        /// Saved bounds are used only when they were saved and have a positive width; otherwise the
        /// designer's start position stands.
        /// </summary>
        private void fmPreference_Load(object sender, EventArgs e)
        {
            // 記憶した位置・サイズで開く
            if (oPref.LocSaved && oPref.Bounds.Width > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = oPref.Bounds;
                Util.bAdjustLocation(this);
            }
        }

        /// <summary>
        /// The flag and the tab-page work come before Opacity is set, so the page is already
        /// prepared when the form becomes visible.
        /// </summary>
        private void fmPreference_Shown(object sender, EventArgs e)
        {
            bFmPrefShown = true;
            TabPageShownOrChanged();
            // 透明で作ったので、ここで表示する
            Opacity = 1;
        }

        private void fmPreference_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 画面操作で閉じる時は隠すだけ。プログラムが閉じる時（bCloseForm）だけ本当に閉じる
            if (e.CloseReason == CloseReason.UserClosing && !bCloseForm)
            {
                // EndPreference runs instead of a close, and the cancel keeps the form and its
                // controls alive for the next opening.
                EndPreference();
                e.Cancel = true;
                return;
            }
            // The clock timer is stopped only on a real close.
            tmClock.Stop();
        }

        /// <summary>
        /// Key releases are passed to the bar's handler so that its shortcut keys also work in this
        /// window.
        /// </summary>
        private void fmPreference_KeyUp(object sender, KeyEventArgs e)
        {
            // 入力欄に打ったキーはその欄のもの、コマンドキーにはしない(F1 は打てないので除く)
            Control ctr = ActiveControl;
            // Keys typed in a text, number, combo or date box, or in a grid cell being edited,
            // belong to that box. F1 is always passed on.
            if (e.KeyCode != Keys.F1 && (ctr is TextBoxBase || ctr is UpDownBase || ctr is ComboBox || ctr is DateTimePicker ||
                (ctr as DataGridView)?.IsCurrentCellInEditMode == true)) return;
            oFmBar.fmBar_KeyUp(sender, e);
        }

        // 閉じるボタン
        private void btClose_Click(object sender, EventArgs e)
        {
            EndPreference();
        }

        // 主要項目だけ表示する
        private void cxOnlyMain_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bOnlyMain = cxOnlyMain.Checked;
            oVolView.OnlyMain = bOnlyMain;
            SetVisibleOnlyMain(bOnlyMain);
        }

        #endregion

        #region 調節バー

        // 音量を dB 単位で表示する
        private void cxDecibel_CheckedChanged(object sender, EventArgs e)
        {
            // The bar's unit switches first; the other unit-dependent displays then follow in
            // turn.
            if (bIgnore) return;
            bool bDecibel = cxDecibel.Checked;
            oVolView.Decibel = bDecibel;
            fmBar.bBar_dB = bDecibel;
            // The normal-level box reloads for the new unit, and its labels are enabled only in dB
            // mode.
            SetNumericUpDown(nudNormal, oVolNum.DecibelNormal, bDecibel);
            lbNormal.Enabled = bDecibel;
            lbNormalUnit.Enabled = bDecibel;
            // The dB minimum controls need both dB mode and ShowMinMax.
            bool bMin = bDecibel && oVolNum.ShowMinMax;
            lbDecibelMin.Enabled = bMin;
            nudDecibelMin.Enabled = bMin;
            lbDecibelMinUnit.Enabled = bMin;

            // 音量上限を新しい単位の値に直す（両単位の値は SetLimitValue で揃っている）
            oOther.VolLimit = bDecibel ? Math.Round((decimal)oOther.VolLimit_dB, 1)
                                       : Math.Round((decimal)oOther.VolLimitScalar * 100, 1);
            // The value is read back from the box after setting it, so VolLimit holds whatever the
            // box accepted. SetLimitValue then makes the values of both units agree again.
            SetNudVolume(nudVolLimit, oOther.VolLimit);
            oOther.VolLimit = nudVolLimit.Value;
            fmBar.SetLimitValue();

            // The minimum is re-limited and the bar re-applied only after the limit is consistent
            // in the new unit.
            fmBar.LimitMinimumVolume();
            fmBar.ApplySettings(-1);
            fmBar.UpdateViewSound();
            fmMeter.UpdateMeterAck(true, EnumAck.Level, "");
            // The combined-adjust window relays out and reloads only when it exists.
            if (oFmBarEach != null)
            {
                oFmBarEach.UpdateLayout();
                fmBarEach.UpdateValueAll();
            }
        }

        // 音量を整数で表示する
        private void cxNumNatural_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oOther.NumNatural = cxNumNatural.Checked;
            // The number format is rebuilt before the views redraw, so they use the new format.
            fmBar.SetNumFormat();
            fmBar.UpdateViewSound();
            if (oFmBarEach != null) fmBarEach.UpdateValueAll();
        }

        // 増減では端数が出ないようにする
        private void cxVolRound_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oOther.VolRound = cxVolRound.Checked;
        }

        // 非アクティブで閉じる
        private void cxCloseInactive_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolView.CloseInactive = cxCloseInactive.Checked;
        }

        // 常に最前面に表示する
        private void cxTopMost_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bTopMost = cxTopMost.Checked;
            oVolView.TopMost = bTopMost;
            // The bar and combined window change at once, and SetTopMostTimer is then called so
            // the timer follows the new setting.
            oFmBar.TopMost = bTopMost;
            if (oFmBarEach != null) oFmBarEach.TopMost = bTopMost;
            fmBar.SetTopMostTimer();
        }

        // ラベルの背景も透明にする
        private void cxTranspAll_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolView.TranspAll = cxTranspAll.Checked;
            // Settings are re-applied before the redraw so the labels pick up the new
            // transparency.
            fmBar.ApplySettings(-1);
            oFmBar.UpdateViewStateChanged(true, true);
        }

        // バー色設定時、背景色、ウィンドウ背景色を自動生成する
        private void cxGeneColor_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolView.GeneColor = cxGeneColor.Checked;
        }

        // 番号の文字色自動、背景色をウインドウ背景色と同じ
        private void cxNumColor_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            // Two checkboxes share this handler, and the sender picks which setting is written.
            if (sender == cxNumAutoColor)
                oVolNum.AutoColor = cxNumAutoColor.Checked;
            else if (sender == cxSameFmColor)
                oVolNum.BgSameFmColor = cxSameFmColor.Checked;
            SetNumFontAndColor();
            oFmBar.UpdateViewStateChanged(true, true);
        }

        // ステータスの日時の書式
        private void cmbStsDateFmt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            int index = cmbStsDateFmt.SelectedIndex;
            // A lost selection fires the event with -1, and the stored format is kept.
            if (index < 0) return;  // 非選択時
            oVolView.StsDateFmt = index;
        }

        // 「表示・記憶ステータス」のダブルクリックで、全項目のチェックを一括で切り替える
        private void lbStatus_DoubleClick(object sender, EventArgs e)
        {
            // If any box is unchecked all get checked; only when all are checked are all
            // unchecked. For example, 3 of 5 checked gives all 5 checked.
            bool bCheck = false;
            foreach (CheckBox cx in dcFlagStatus.Keys)
                if (!cx.Checked) bCheck = true;
            foreach (CheckBox cx in dcFlagStatus.Keys)
                cx.Checked = bCheck;    // cxSts_CheckedChanged が FlagStatus に書く
        }

        // 調節バーを表示して、位置・サイズ設定用のタイトルバーを切り替える
        private void btSizeAndLocation_Click(object sender, EventArgs e)
        {
            // The bar is shown first, then switched to its positioning mode. It is activated only
            // when it has a control box, and the button text is then rewritten.
            fmBar.ShowHideBar(true);
            fmBar.SettingFmBar();
            if (oFmBar.ControlBox)
                oFmBar.Activate();
            WriteBtSizeAndLocation();
        }

        // 色ボタン（調節バー、番号、総合調節、メータ）
        private void btColor_Click(object sender, EventArgs e)
        {
            var btSender = (Button)sender;
            // With FixColor the manual, auto and mute colours use slots 3 to 5 instead of 0 to 2.
            int iP1 = oVolView.FixColor ? 3 : 0;

            // A local shorthand so that each branch passes only the colour and the dialog title.
            bool bInput(ref Color rc, string sTitle) => bInputColor(this, ref rc, sTitle);

            // メータ
            bool bMeter = true, bSet = false;
            if (btSender == btMeterFgColor) bSet = bInput(ref oVolMeter.BarFgColor, lbMeterFgColor.Text);
            else if (btSender == btMeterPkColor) bSet = bInput(ref oVolMeter.BarPkColor, lbMeterPkColor.Text);
            else if (btSender == btMeterPkThColor) bSet = bInput(ref oVolMeter.BarPkThColor, lbThreshold.Text);
            else if (btSender == btMeterBgColor) bSet = bInput(ref oVolMeter.BarBgColor, lbMeterBgColor.Text);
            else if (btSender == btMeterBackColor) bSet = bInput(ref oVolMeter.BackColor, lbMeterBackColor.Text);
            else if (btSender == btMeterFontColor) bSet = bInput(ref oVolMeter.FontColor, lbMeterFontColor.Text);
            else bMeter = false;
            // A meter button ends here. A cancelled dialog changes nothing, and with GeneColor the
            // foreground colour also regenerates the other meter colours.
            if (bMeter)
            {
                if (!bSet) return;
                if (oVolView.GeneColor && btSender == btMeterFgColor)
                    EeSilent.SetColorsMeter(false);
                SetColorButtonMeter();
                fmMeter.ApplySettings();
                // Transparency is re-applied when it is on, then the whole meter window is
                // redrawn.
                if (oVolMeter.Transparent) fmMeter.SetTransparent();
                oFmMeter.Invalidate(true);
                return;
            }

            // 調節バー：手動(M)、自動(A)、消音(S)の 3色と、総合調節用（添字 6）
            Color[] caColor;
            string sTitle;
            int iIndex;
            // Each button list is ordered manual, auto, mute, combined, so the returned index
            // picks the colour slot.
            if ((iIndex = iButtonIndex(btSender, btBgColorM, btBgColorA, btBgColorS, btEachBackColor)) >= 0)
            {
                caColor = oVolView.BgColor; sTitle = lbBgColor.Text;
            }
            else if ((iIndex = iButtonIndex(btSender, btBarFgColorM, btBarFgColorA, btBarFgColorS, btEachBarFgColor)) >= 0)
            {
                caColor = oVolBar.FgColor; sTitle = lbBarFgColor.Text;
            }
            else if ((iIndex = iButtonIndex(btSender, btBarBgColorM, btBarBgColorA, btBarBgColorS, btEachBarBgColor)) >= 0)
            {
                caColor = oVolBar.BgColor; sTitle = lbBarBgColor.Text;
            }
            else if ((iIndex = iButtonIndex(btSender, btNumFgColorM, btNumFgColorA, btNumFgColorS)) >= 0)
            {
                // バーの外の番号は FgColor、バーの中の番号は BarFontColor
                caColor = oVolNum.Number != EnumNumber.OutBar ? oVolNum.BarFontColor : oVolNum.FgColor;
                sTitle = lbNumFgColor.Text;
            }
            else if ((iIndex = iButtonIndex(btSender, btNumBgColorM, btNumBgColorA, btNumBgColorS)) >= 0)
            {
                caColor = oVolNum.BgColor; sTitle = lbNumBgColor.Text;
            }
            else
                return;
            // The combined-adjust button, at position 3, always uses slot 6. For example, with
            // FixColor on, the auto background button (index 1) writes slot 4, and the combined
            // background button writes slot 6. The number buttons list only three, so they never
            // reach slot 6.
            int iColor = iIndex == 3 ? 6 : iIndex + iP1;
            if (!bInput(ref caColor[iColor], sTitle + " " + btSender.Text.Trim()))
                return;

            // 自動生成：バー前景色から、バー背景色とウインドウ背景色を作る
            if (oVolView.GeneColor && caColor == oVolBar.FgColor)
            {
                Color c = caColor[iColor];
                double[] fParam = oVolView.GeneColorParam;
                // Brightness below fParam[0] counts as dark. Dark colours use parameters 1 and 3,
                // bright ones 2 and 4, and both backgrounds at the same slot are overwritten.
                bool bDark = c.GetBrightness() < fParam[0];
                oVolBar.BgColor[iColor] = oColorLightDark(c, bDark, bDark ? fParam[1] : fParam[2]);
                oVolView.BgColor[iColor] = oColorLightDark(c, bDark, bDark ? fParam[3] : fParam[4]);
            }
            // Buttons, number colours and the bar redraw follow every accepted change; the
            // combined window updates only when it exists.
            SetColorButtonBar();
            SetNumFontAndColor();
            oFmBar.UpdateViewStateChanged(true, true);
            if (oFmBarEach != null) oFmBarEach.UpdateColorBarWindow();
        }

        // oButton の並びの中の位置、無ければ -1
        private static int iButtonIndex(Button oButton, params Button[] oaButton)
        {
            // The position within the given list, or -1 when the button is not in it, which makes
            // the caller try the next list.
            return Array.IndexOf(oaButton, oButton);
        }

        // 調節バーの文字のフォント（Shift キーを押しながらで色）
        private void BarFontClick(Button btSender, ref Font oFont, Label lbTitle, bool bColor, ref Color cFg, ref Color cBg)
        {
            // A colour request replaces the font dialog entirely. The |= means both dialogs can
            // show, and a redraw follows if either was accepted.
            if (bColor && bColorRequest(out bool bColorFg, out bool bColorBg, true))
            {
                bool bSet = false;
                if (bColorFg) bSet |= bInputColor(this, ref cFg, lbTitle.Text + " 文字");
                if (bColorBg) bSet |= bInputColor(this, ref cBg, lbTitle.Text + " 背景");
                if (bSet) oFmBar.UpdateViewStateChanged(true, true);
                return;
            }
            // The old font is remembered so it can be disposed once the new one has been applied
            // and saved.
            Font ftBefore = oFont;
            if (!bInputFont(btSender, ref oFont, lbTitle)) return;
            fmBar.ApplySettings(-1);
            oFmBar.UpdateViewStateChanged(true, true);
            if (!oOther.FixFontSize) fmBar.SaveSizeRatio(EnumTarget.Bar);
            WriteFont(EnumTarget.Bar);
            // 古いフォントは新しいフォントに切り替えた後で捨てる
            if (!ReferenceEquals(ftBefore, oFont)) fmBar.DisposeFont(ftBefore);
        }

        private void btNumFont_Click(object sender, EventArgs e)
        {
            Color cDummy = Color.Empty;
            // The font edited depends on where the number is drawn. bColor is false, so the dummy
            // colours are never touched.
            if (oVolNum.Number != EnumNumber.OutBar)
                BarFontClick(btNumFont, ref oVolNum.FontBar, lbNumFont, false, ref cDummy, ref cDummy);
            else
                BarFontClick(btNumFont, ref oVolNum.Font, lbNumFont, false, ref cDummy, ref cDummy);
        }

        private void btCursorFont_Click(object sender, EventArgs e)
        {
            BarFontClick(btCursorFont, ref oVolNum.CursorFont, lbCursorFont, true, ref oVolNum.CursorFgColor, ref oVolNum.CursorBgColor);
        }

        private void btVolLimitFont_Click(object sender, EventArgs e)
        {
            BarFontClick(btVolLimitFont, ref oVolNum.VolLimitFont, lbVolLimitFont, true, ref oVolNum.VolLimitFgColor, ref oVolNum.VolLimitBgColor);
        }

        private void btStsFont_Click(object sender, EventArgs e)
        {
            BarFontClick(btStsFont, ref oVolView.StsFont, lbStsFont, true, ref oVolView.StsFgColor, ref oVolView.StsBgColor);
        }

        #endregion

        #region メータ

        // メータの文字のフォント
        private void MeterFontClick(Button btSender, ref Font oFont, Label lbTitle)
        {
            // Same order as for the bar: apply, rescale, save the ratio unless sizes are fixed,
            // rewrite the display, then dispose the replaced font.
            Font ftBefore = oFont;
            if (!bInputFont(btSender, ref oFont, lbTitle)) return;
            fmMeter.ApplySettings();
            fmMeter.ChangeBarSizeScale();
            if (!oOther.FixFontSize) fmBar.SaveSizeRatio(EnumTarget.Meter);
            WriteFont(EnumTarget.Meter);
            if (!ReferenceEquals(ftBefore, oFont)) fmBar.DisposeFont(ftBefore);
        }

        private void btMeterFont_Click(object sender, EventArgs e)
        {
            MeterFontClick(btMeterFont, ref oVolMeter.PeakFont, lbMeterFont);
        }

        private void btMeterAckFont_Click(object sender, EventArgs e)
        {
            MeterFontClick(btMeterAckFont, ref oVolMeter.ShowAck.Font, lbMeterAckFont);
        }

        // 目盛のフォント（Shift キーを押しながらで色）
        private void btMeterAxisFont_Click(object sender, EventArgs e)
        {
            // Only the foreground request counts here, and an accepted axis colour needs just
            // ApplySettings.
            if (bColorRequest(out bool bColorFg, out _, false))
            {
                if (bColorFg && bInputColor(this, ref oVolMeter.AxisColor, lbMeterAxsis))
                    fmMeter.ApplySettings();
                return;
            }
            MeterFontClick(btMeterAxisFont, ref oVolMeter.AxisFont, lbMeterAxsis);
        }

        // 統合した値をバー 1つで表示する
        private void cxMeterSingleBar_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bSingle = cxMeterSingleBar.Checked;
            oVolMeter.SingleBar = bSingle;
            // A device reporting fewer than two peak channels always shows a single bar, even with
            // the box unchecked.
            fmMeter.bSingleBar = bSingle || fmBar.oDevice.AudioMeterInformation.PeakValues.Count < 2;
            // The mono/stereo switch and the channel choices only apply to separate bars, so they
            // are disabled in single-bar mode.
            cxMeterMonoSt.Enabled = !bSingle;
            grMeterMono.Enabled = cxMeterMonoSt.Checked && !bSingle;
            cmbMeterChan0.Enabled = !bSingle;
            cmbMeterChan1.Enabled = !bSingle;
            // Mono handling is reset before the bars are rescaled and the values cleared, so the
            // new layout starts from fresh values.
            fmMeter.ResetMonoStereo();
            fmMeter.ChangeBarSizeScale(true);
            fmMeter.ResetMeterValue();
            if (!oOther.FixFontSize) WriteFont(EnumTarget.Meter);
        }

        // モノラル時に切り替える
        private void cxMeterMonoSt_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bMono = cxMeterMonoSt.Checked;
            oVolMeter.MonoStereo = bMono;
            // The mono group needs both the switch checked and the switch itself enabled.
            grMeterMono.Enabled = bMono && cxMeterMonoSt.Enabled;
            fmMeter.ResetMonoStereo();
            fmMeter.ChangeBarSizeScale(true);
            fmMeter.ResetMeterValue();
        }

        // 音量調節後の値を表示する
        private void cxMeterPost_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.PostValue = cxMeterPost.Checked;
            fmMeter.ResetMeterValue();
        }

        // dB 単位で表示する（感度、閾値、減衰率は単位ごとの値に切り替える）
        private void cxMeterDecibel_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bDecibel = cxMeterDecibel.Checked;
            oVolMeter.Decibel = bDecibel;
            cmbMeterMin.Enabled = bDecibel;
            cxMeterMaxZero.Enabled = bDecibel;
            // Sensitivity, threshold and peak decay each keep one value per unit, so the boxes
            // reload the values of the new unit.
            SetNudMeterSens();
            SetNudThreshold();
            SetNumericUpDown(nudMeterPeakDown, (decimal)(bDecibel ? oVolMeter.PeakDownRateLog : oVolMeter.PeakDownRate));
            fmMeter.SetDecibelScaleMin();
            fmMeter.ResetMeterValue();
            fmMeter.UpdateMeterAck(true, EnumAck.Level, "");
        }

        // 目盛の最小値
        private void cmbMeterMin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            int index = cmbMeterMin.SelectedIndex;
            if (index < 0) return;  // 非選択時
            oVolMeter.ScaleMin = index;
            fmMeter.SetDecibelScaleMin();
        }

        // ウインドウ背景を透明にする
        private void cxMeterTransp_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bTransparent = cxMeterTransp.Checked;
            oVolMeter.Transparent = bTransparent;
            cxMeterBorder.Enabled = !bTransparent;
            fmMeter.SetTransparent();
            if (!bTransparent) fmMeter.SetBorder();
        }

        // 常に最前面に表示する
        private void cxMeterTopMost_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.TopMost = cxMeterTopMost.Checked;
            if (oFmMeter != null && oFmMeter.TopMost != oVolMeter.TopMost)
                oFmMeter.TopMost = oVolMeter.TopMost;
            fmBar.SetTopMostTimer();
        }

        // 感度（dB 表示では dB、それ以外では倍率）
        private void nudMeterSens_ValueChanged(object sender, EventArgs e)
        {
            decimal deValue = nudMeterSens.Value;
            // 既定値（0 dB、1 倍）でない時は背景色で知らせる。読み込み時も行う
            decimal deDefault = oVolMeter.Decibel ? 0 : 1;
            nudMeterSens.BackColor = deValue == deDefault ? EeSilent.oClrWindow : oOther.DbBgColor;
            if (bIgnore) return;
            if (oVolMeter.Decibel)
            {
                oVolMeter.Sens_dB = (double)deValue;
                // The S value keeps only the last non-default setting. Setting 1.5 stores 1.5 in
                // both fields, and going back to 1 leaves SensitivityS at 1.5.
                if (deValue != deDefault) oVolMeter.Sens_dBS = deValue;
            }
            else
            {
                oVolMeter.Sensitivity = (double)deValue;
                if (deValue != deDefault) oVolMeter.SensitivityS = deValue;
            }
            fmMeter.ResetMeterValue();
        }

        // ピーク値の表示位置
        private void cmbMeterPeakNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            int index = cmbMeterPeakNum.SelectedIndex;
            if (index < 0) return;  // 非選択時
            // The combo order is taken as the EnumMeterNum order.
            oVolMeter.PeakNumber = (EnumMeterNum)index;
            fmMeter.ApplySettings();
            fmMeter.ChangeBarSizeScale(true);
        }

        // ピーク保持秒
        private void nudMeterPeakHold_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.PeakHoldTime = (double)nudMeterPeakHold.Value;
        }

        // ピークの減衰率（dB 表示と直線表示で別の値）
        private void nudMeterPeakDown_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            double dRate = (double)nudMeterPeakDown.Value;
            // The value goes to the field of the current unit, matching how the box was loaded.
            if (oVolMeter.Decibel)
                oVolMeter.PeakDownRateLog = dRate;
            else
                oVolMeter.PeakDownRate = dRate;
        }

        // ピーク連続変化を時間の二乗に比例にする
        private void cxMeterSquare_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.TimeSquare = cxMeterSquare.Checked;
        }

        // ピーク保持を簡略化する
        private void cxMeterSimple_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.Simple = cxMeterSimple.Checked;
            fmMeter.ResetMeterValue();
        }

        // ピーク目盛を記入する
        private void cxMeterAxsis_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bAxis = cxMeterAxsis.Checked;
            oVolMeter.MeterAxis = bAxis;
            lbMeterAxsis.Enabled = bAxis;
            btMeterAxisFont.Enabled = bAxis;
            fmMeter.ChangeBarSizeScale(true);
        }

        // 表示の更新間隔
        private void nudMeterUpdate_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.UpdateRate = (int)nudMeterUpdate.Value;
            // The timer is reset so that the new interval takes effect at once.
            fmMeter.SetMeterTimer();
        }

        // 閾値（dB 表示と直線表示で別の値）
        private void nudMeterTh_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            double dTh = (double)nudMeterTh.Value;
            if (oVolMeter.Decibel)
                oVolMeter.BarThresholdLog = dTh;
            else
                oVolMeter.BarThreshold = dTh;
        }

        // バーの線種
        private void cmbMeterBarStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            int index = cmbMeterBarStyle.SelectedIndex;
            if (index < 0) return;  // 非選択時
            // The index is read as a PlainBorderStyle and passed straight to the meter's painter.
            oVolMeter.BorderStyle = (PlainBorderPainter.PlainBorderStyle)index;
            oFmMeter.plainBorderPainter.Style = oVolMeter.BorderStyle;
        }

        // ウインドウの余白
        private void nudMeterSpaceForm_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.SpaceForm = (int)nudMeterSpaceForm.Value;
            fmMeter.ChangeBarSizeScale(true);
        }

        // バーの間隔
        private void nudMeterSpaceBar_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.SpaceBar = (int)nudMeterSpaceBar.Value;
            fmMeter.ChangeBarSizeScale(true);
        }

        // モノラル切替調節の欄と下のパネルは一緒に表示する
        private void grMeterMono_VisibleChanged(object sender, EventArgs e)
        {
            // The panel below shows and hides with the mono group.
            pnBottom6.Visible = grMeterMono.Visible;
        }

        // モノラル切替調節
        private void nudMeterMono_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.MonoParameter.Monaural = (int)nudMeterMono.Value;
        }

        private void nudMeterStereo_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.MonoParameter.Stereo = (int)nudMeterStereo.Value;
        }

        private void nudMeterDiff_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.MonoParameter.Different = (double)nudMeterDiff.Value;
        }

        private void nudMeterZeo_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.MonoParameter.Silent = (double)nudMeterSilent.Value;
        }

        private void nudMeterSwitch_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolMeter.MonoParameter.Switch = (double)nudMeterSwitch.Value;
        }

        #endregion

        #region 自動予定

        // 自動開始時に現在の予定値を設定する
        private void cxAtStartCurrent_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolTime.StartCurrent = cxAtStartCurrent.Checked;
        }

        // 行追加時は設定をクリアする
        private void cxAtNewClear_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oVolTime.NewClear = cxAtNewClear.Checked;
        }

        // 行削除
        private void btAtDeleteAct_Click(object sender, EventArgs e)
        {
            bAtDeleteAct();
        }

        #endregion

        #region その他

        // 起動時に表示位置を補正する
        private void cxAdjustPos_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oOther.AdjustPos = cxAdjustPos.Checked;
        }

        // ウインドウのドラッグで移動する
        private void cxMoveDrag_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oOther.MoveDrag = cxMoveDrag.Checked;
        }

        // 表示の移動範囲を制限する
        private void cxKeepInArea_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bKeep = cxKeepInArea.Checked;
            oOther.KeepInArea = bKeep;
            // The sub-option is usable only while the area is kept.
            cxKeepInAreaWob.Enabled = bKeep;
        }

        // アイコン画像の音量の段階
        private void nudIconScale_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            oOther.IconScale = nudIconScale.Value;
            // The label is updated before the tray icon is redrawn at the new scale.
            SetIconLabel();
            fmBar.SetIconSound(true);
        }

        #endregion
    }
}
