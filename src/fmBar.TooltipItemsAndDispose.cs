/*
 * Handles the tooltip's context-menu and drop-down clicks, its key presses, the content of the
 * status-log and key-help tooltips, the timed-mute timer, middle-click on the volume button, and
 * the form's disposal. Most menu clicks are routed by the item text that sSplitClicked returns,
 * while tagged items go to ctMenuPrefClicked. Items that also exist on the preference form are
 * kept in step by writing to that form's controls. Each such write first saves
 * fmPreference.bIgnore, sets it to false, and restores the saved value afterwards. Dispose
 * releases the shared fonts only after the base class has disposed the controls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static EeSilent.Params;
using static Library.Api;



namespace EeSilent
{
    partial class fmBar
    {
        /// <summary>
        /// コンテキストメニューのアイテムが押された場合のイベント。
        /// </summary>
        
        private void ctmTooltipItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string sClicked = sSplitClicked(e, out char cKey);       // 左クリックと&付きキーで押されたときも
            // The toggles under the tooltip-behaviour items below change whichever parameter set
            // is chosen here: the icon-specific one when bParamNi is set, otherwise the normal
            // one.
            Library.TooltipA.CParameter ttParams = bParamNi ? oOther.oTtParamNi : oOther.oTtParam;

            switch (sClicked)
            {
                case "ツールチップにタイトルを付けない":
                    // The title setting is three-state. This item moves Checked to Indeterminate,
                    // and Unchecked or Indeterminate to Checked.
                    switch (oOther.TtTitle)
                    {
                        case CheckState.Checked:
                            oOther.TtTitle = CheckState.Indeterminate;
                            break;
                        case CheckState.Unchecked:
                        case CheckState.Indeterminate:  // チェック有りにする
                            oOther.TtTitle = CheckState.Checked;
                            break;
                    }
                    // Save the flag, clear it for the write to cxTtTitle, then put the saved value
                    // back, so the preference form's checkbox mirrors oOther.TtTitle whatever
                    // state the flag was in.
                    bool bIgnorePrev = fmPreference.bIgnore;
                    fmPreference.bIgnore = false;
                    oFmPref.cxTtTitle.CheckState = oOther.TtTitle;
                    fmPreference.bIgnore = bIgnorePrev;
                    break;

                case "ツールチップにタイトルを付ける":
                    // Mirror of the case above: Checked or Indeterminate become Unchecked, and
                    // Unchecked becomes Indeterminate. Starting from Unchecked, two clicks here
                    // give Indeterminate and then Unchecked.
                    switch (oOther.TtTitle)
                    {
                        case CheckState.Checked:
                        case CheckState.Indeterminate:
                            oOther.TtTitle = CheckState.Unchecked;
                            break;
                        case CheckState.Unchecked:
                            oOther.TtTitle = CheckState.Indeterminate;  // 不確定で表示
                            break;
                    }
                    bIgnorePrev = fmPreference.bIgnore;
                    fmPreference.bIgnore = false;
                    oFmPref.cxTtTitle.CheckState = oOther.TtTitle;
                    fmPreference.bIgnore = bIgnorePrev;
                    break;

                case "アイコン専用設定値を使用する":
                    // The choice is both stored in oOther and pushed to the live tooltip, so the
                    // next display uses it.
                    oOther.bNiParam = !oOther.bNiParam;
                    oTooltipA.bNiParam = oOther.bNiParam;
                    break;

                case "ステータス履歴コピー":
                    // These four commands go through the common command path, tagged with
                    // "ContextMenu" as their source.
                    bExecuteCommand(EnumCmd.CopyStatus, "ContextMenu", false, EnumRequest.Direct);
                    break;

                case "ステータス履歴消去":
                    bExecuteCommand(EnumCmd.ClearStatusLog, "ContextMenu", false, EnumRequest.Direct);
                    break;

                case "操作キーを設定する":
                    bExecuteCommand(EnumCmd.CommandKey, "ContextMenu", false, EnumRequest.Direct);
                    break;

                case "ホットキーを設定する":
                    bExecuteCommand(EnumCmd.HotKey, "ContextMenu", false, EnumRequest.Direct);
                    break;

                case "表示内容をコピーする":
                    oTooltipA.CopyText();
                    break;

                case "メータを表示":
                    Log(DateTime.Now, EnumFlag.Other, sClicked, "ContextMenu");
                    fmMeter.ShowHideMeter(true);
                    break;

                case "ピークをリセットする":
                    // With no argument all peaks are reset; 0 and 1 reset only the upper or the
                    // lower meter, as the item texts say.
                    fmMeter.ResetMeterValue();
                    break;
                case "ピークをリセット 上":
                    fmMeter.ResetMeterValue(0);
                    break;
                case "ピークをリセット 下":
                    fmMeter.ResetMeterValue(1);
                    break;

                case "時刻を秒で表示する":
                    // The tooltip text is rebuilt at once so the peak time switches format without
                    // waiting for the next update.
                    oVolMeter.PeakDateSecs = !oVolMeter.PeakDateSecs;
                    fmMeter.UpdateTooltipPeakMax();
                    break;

                case "マウスインで閉じない":
                    ttParams.bNotHideMouseIn = !ttParams.bNotHideMouseIn;
                    break;
                case "時間経過で閉じない":
                    ttParams.bNotHideDuration = !ttParams.bNotHideDuration;
                    break;
                case "タスクバーに重ねない":
                    ttParams.bWorkingArea = !ttParams.bWorkingArea;
                    // Moving the tooltip is needed only when the option is turned on; turning it
                    // off leaves the tooltip where it is.
                    if (ttParams.bWorkingArea)
                        Library.Util.bAdjustLocation(oTooltipA);    // 即時反映
                    break;
                case "非アクティブでも表示":
                    ttParams.bShowAlways = !ttParams.bShowAlways;
                    break;
                case "マウスを入れる":
                    oOther.bInMouse = !oOther.bInMouse;
                    oTooltipA.InMouse = oOther.bInMouse;
                    // Turning mouse-in on while no location is set falls back to TopLeft, so the
                    // tooltip always has a position to use.
                    if (oOther.bInMouse && oOther.eMouseLoc == Library.TooltipA.EMouseLoc.None)
                    {
                        oOther.eMouseLoc = Library.TooltipA.EMouseLoc.TopLeft;
                        oTooltipA.MouseLoc = oOther.eMouseLoc;  // 即時反映
                    }
                    break;
                case "マウス位置に表示":       // 見出し
                    break;
                case "TopLeftMouse":
                case "BottomLeft":
                case "Center":
                case "TopLeft":
                case "TopRight":
                case "BottomRight":
                    // The item text is parsed into oOther.eMouseLoc. If parsing fails, the error
                    // is logged only in the development environment, and the location keeps its
                    // previous value, which is still re-applied below.
                    if (!bCnvFromStr(sClicked, ref oOther.eMouseLoc) && EeSilent.bDevelopEnv)
                        LogError("Error in ctmTooltipItemClicked()", sClicked);
                    oTooltipA.MouseLoc = oOther.eMouseLoc;  // 即時反映
                    break;
                case "アイコン専用設定値":     // 見出しで、処理不要
                    break;

                case "既定に戻す":
                    // The message names the icon-specific set when bParamNi is set. The box is
                    // anchored to the control that opened the menu.
                    string sMsg = (bParamNi ? "アイコン専用" : "") + "ツールチップ詳細設定を既定に戻します。\r\n" + "メニュー拡張時にしか表示されない項目も戻します。";
                    DialogResult eResult = Library.MsgBoxA.MBox(oTooltipA.ctmTooltip.SourceControl, sMsg, Library.MsgBoxA.MBBtns.OKCancel);
                    if (eResult == DialogResult.OK)
                    {
                        // The menu is closed before the reset, and only when the user confirms
                        // with OK. InitTtParameter receives the current bParamNi and its negation.
                        oTooltipA.ctmTooltip.Close();
                        InitTtParameter(!bParamNi, bParamNi);
                    }
                    break;
                case "タイトルバー表示アイコン":
                    break;
                case "":
                    break;

                case "ツールチップ詳細設定":       // 見出し
                    break;
                default:
                    // Items with a Tag go to the shared preference handler. An item whose text
                    // equals the cxTooltipMouse checkbox flips that checkbox. Texts matching the
                    // preference-form labels are ignored, and any other text is logged in
                    // development only.
                    if (((ToolStripMenuItem)e.ClickedItem).Tag != null)
                        ctMenuPrefClicked(sender, e);                           // Tagで判断
                    else if (sClicked == oFmPref.cxTooltipMouse.Text)
                    {                                                             // 設定フォーム連動分
                        bIgnorePrev = fmPreference.bIgnore;                       // チェック有無確認
                        fmPreference.bIgnore = false;
                        oFmPref.cxTooltipMouse.Checked = !oFmPref.cxTooltipMouse.Checked;
                        fmPreference.bIgnore = bIgnorePrev;
                    }       // 非アクティブは設定フォームと独立
                    else if (sClicked == oFmPref.lbIconTooltip.Text ||          // クリック不可部分
                                sClicked == oFmPref.lbVolIcon.Text ||
                                sClicked == oFmPref.lbIconScale.Text ||
                                sClicked == oFmPref.lbMeterPeakDate.Text)
                    { }
                    else if (EeSilent.bDevelopEnv)
                        LogError("ctmTooltipItemClicked(): sClicked 未作成", sClicked);
                    break;
            }
        }

        private void TooltipA_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData includes the modifiers, so F1 matches only with no modifier and Ctrl+C only
            // with Control alone. Ctrl+Shift+C, for example, does nothing.
            switch (e.KeyData)                  
            {
                case Keys.F1:
                    EeSilent.bShowHelp(EHelp.None, out string sAnchor);
                    break;

                case Keys.C | Keys.Control:
                    oTooltipA.CopyText();
                    break;
            }
        }

        /// <summary>
        /// ステータスログ表示イベント処理。
        /// </summary>
        internal void onShowStatus(object sender, out string sTitle, out string sText, out ToolTipIcon eIcon)
        {
            SetTooltipFont(sender);
            // Title and icon both depend on TtTitle. When it is Unchecked there is no title and no
            // icon; when it is Checked or Indeterminate the status-log title is shown with the
            // Info icon.
            sTitle = oOther.TtTitle == CheckState.Unchecked ? null : csTitleStatusLog;
            eIcon = oOther.TtTitle == CheckState.Unchecked ? ToolTipIcon.None : ToolTipIcon.Info;
            sText = sStatusToolTip();
            // The tooltip's Tag records what the shown content belongs to: the status label here,
            // and the sender in onShowKeyHelp.
            oTooltipA.Tag = lbStatus; 
        }

        internal void onShowKeyHelp(object sender, out string sTitle, out string sText, out ToolTipIcon eIcon)
        {
            SetTooltipFont(sender);
            // ShowKeyList selects the content. Indeterminate shows the command-key list under its
            // title, and Checked shows both lists, each preceded by "\0". Unchecked yields null
            // text and a null title. The title is also null whenever TtTitle is Unchecked.
            CheckState eCk = oVolView.ShowKeyList;

            sTitle    =   (oOther.TtTitle == CheckState.Unchecked)?           null : 
                            (eCk          == CheckState.Indeterminate)?       csTitleListCmdKey :
                            (eCk          == CheckState.Checked)?             csTitleListKey : null;
            eIcon   = (oOther.TtTitle == CheckState.Unchecked) ? ToolTipIcon.None : ToolTipIcon.Info;

            string sText_ =     (eCk == CheckState.Indeterminate) ? fmCmdHotKey.sCmdKeyList :
                                (eCk == CheckState.Unchecked)     ? null :
                                "\0" + fmCmdHotKey.sCmdKeyList + "\0" + fmCmdHotKey.sHotKeyList;

            sText = sText_;
            oTooltipA.Tag = sender;
        }





        private static void PeakHoldTimeDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's Tag decides the path. The hold-time numeric control unchecks
            // cxMeterPeakHold and forwards the click; any other item is matched by its text.
            object ooTag = e.ClickedItem.Tag;
            bool bIgnorePrev = fmPreference.bIgnore;
            fmPreference.bIgnore = false;           // PeakDate処理のため
            if (ooTag == oFmPref.nudMeterPeakHold)
            {
                oFmPref.cxMeterPeakHold.Checked = false;
                ctMenuPrefClicked(sender, e);
            }
            else
            {
                string sClicked = sSplitClicked(e, out char cKey);
                //  メータ表示ツールチップメニュー一番下の
                //  「表示時間を超えたときの日時表示を秒にするか」 ドロップダウンボックスアイテムMouseUp時の処理
                Library.ComboBoxA cmb = oFmPref.cmbMeterPeakDate;
                if (ooTag == cmb)
                {
                    // Item texts and the clicked text are compared after trimming, and the first
                    // equal entry becomes the selected index.
                    int i = 0; sClicked = sClicked.Trim();
                    for (; i < cmb.Items.Count; i++)
                        if (sClicked == cmb.Items[i].ToString().Trim())
                            break;
                    cmb.SelectedIndex = i;
                }
                else if (sClicked == oFmPref.cxMeterPeakHold.Text)   // 設定フォームと連動
                    oFmPref.cxMeterPeakHold.Checked = true;
            }
            // Restores the flag saved before either branch ran.
            fmPreference.bIgnore = bIgnorePrev;
        }

        /// <summary>
        /// 自動 ミュート逃げ 解除一覧の対象分項目MouseUp時の処理
        /// </summary>
        private static void MenuAtInformItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            object ooTag = e.ClickedItem.Tag;
            // Only items tagged with a CheckState are handled. The value is stored in oVolTime and
            // copied to the form's checkbox only when the preference form exists.
            if (ooTag is CheckState)
            {
                oVolTime.InformNext = (CheckState)ooTag;
                if (oFmPref != null)
                    oFmPref.cxAtDispNext.CheckState = oVolTime.InformNext;
            }
        }



        /// <summary>
        /// 設定フォーム 時間ミュートボタンの指定時間後にミュート解除する
        /// </summary>
        private void TmMuteTimeTick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each start produces a single tick.
            tmMuteTime.Stop();
            // The mute state is captured before unmuting, so the message and the status write
            // below reflect whether a mute was actually lifted.
            bool bMute = bMuteNow;
            DateTime dtNow = DateTime.Now;
            if (bMute)
                bSetMute(new SetVolumeMute()
                {
                    Mute = false,
                    Flag = EnumFlag.Manual,
                    Status = "",
                    Request = EnumRequest.UnMute,
                    State = EnumState.Manual
                });

            // Appending null adds nothing, so the "already unmuted" suffix appears only when the
            // sound was not muted.
            string sMsg = "時間ミュート ミュート解除" + (bMute ? null : "（既に解除中）");
            // The status line is written only when an unmute happened, while the log below is
            // written on every tick.
            if (bMute)
                WriteStatus(dtNow, EnumFlag.Other, sMsg, false, false);
            Log(DateTime.Now, EnumFlag.Other, sMsg, "");
        }


        /// <summary>
        /// 音量調整ボタンの押し上げ処理
        /// </summary>
        private void btUpper_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the middle button is handled here, and it starts the timed mute.
            switch (e.Button)
            {
                case MouseButtons.Middle:            // 中ボタン クリック
                    MuteTime("btUpper_MouseUp");
                    break;
            }
        }

        // fmBar.csに書いた方が分かりやすい
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // コントロールを破棄した後で、その Font を Dispose (Mono は破棄中もレイアウトする)
            if (disposing) {
                // Fonts are released only on the disposing path; a finalizer call with disposing
                // false leaves them alone.
                oVolNum.Font.Dispose(); oVolNum.FontBar.Dispose(); oVolNum.CursorFont.Dispose(); oVolNum.VolLimitFont.Dispose();
                oVolView.StsFont.Dispose(); oVolView.ButtonFont.Dispose(); oVolBar.BarEachFont.Dispose();
            }
        }
    }
}
