/*
 * Builds the preference submenus of the bar form's menus, mirroring controls on the preference
 * form oFmPref as menu check boxes, combo-box submenus and numeric preset lists. The short
 * overload passes no context menu to the full builder. The full builder names the item, attaches
 * it, and, only when the extended layout is requested, hooks ctMenuPrefClicked and fills the item
 * according to the section name. Each filled item is cached in dcPrefMenu by its caption; a later
 * request for the same caption reuses the cached item instead of building it again. bFontTooBig
 * decides whether tooltips are shown, AddFadeManualMenu supplies the manual fade block, and
 * SetNumFormat picks the volume number format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Library;

namespace EeSilent
{
    internal partial class fmBar : Form
    {

        //******************************************************************
        // メソッド

        /// <summary>
        /// メニューを作り、末端 DropDownItemClicked に設定　改変 64 注意！
        /// 　[ Preference ]　[ cmbConfig ]　画面設定 メニュー
        /// </summary>
        /// <param name="bExtend">項目全表示</param>
        /// <param name="oMenu">対象 メニュー</param>
        /// <param name="sName">設定名</param>
        /// <param name="oForm">対象フォーム</param>
        /// <param name="sShortcut">ショートカットキー</param>
        /// <param name="bPreference">末尾に「設定」を付けない</param>
        private static void AddPreferenceMenu(bool bExtend, ToolStripMenuItem oMenu, string sName
            , Form oForm = null, string sShortcut = "", bool bPreference = false)
        {
            // Passes a null context menu, so the full builder always attaches the new item to
            // oMenu.
            AddPreferenceMenu(bExtend, null, oMenu, sName, oForm, sShortcut, bPreference);
        }

        /// <summary>画面設定 メニュー</summary>
        private static void AddPreferenceMenu(bool bExtend, ContextMenuStrip ctMenu, ToolStripMenuItem oMenu
            , string sName, Form oForm, string sShortcut, bool bPreference)
        {
            // The caption gets "設定" appended unless bPreference is set, e.g. "消音" becomes "消音設定";
            // this suffixed text is also the cache key used below.
            string sText = sName;
            if (!bPreference) { sText = sName + "設定"; }

            // An empty shortcut falls back to "R".
            string sKey = "R";
            if (sShortcut != "") { sKey = sShortcut; }

            ToolStripMenuItem oMenuItem;
            // A context menu, when given, takes precedence over oMenu as the parent of the new
            // item.
            if (ctMenu != null) {
                oMenuItem = Util.AddMenuItem(ctMenu, sText, sKey, null, true, false, !bPreference, false);

            } else {
                oMenuItem = Util.AddMenuItem(oMenu, sText, sKey, null, true, false, !bPreference, false);
            }
            // Without bExtend only the bare item is created: no click handler, no cache entry and
            // no children.
            if (!bExtend) { return; }

            // One handler serves every nested combo and numeric submenu built below, so their
            // clicks reach ctMenuPrefClicked.
            ToolStripItemClickedEventHandler ctItemClick = ctMenuPrefClicked;
            // Tooltips are dropped when the menu font is more than 1.5 times the system menu font;
            // the check boxes below then receive null.
            ToolTip oToolTip = bFontTooBig(oMenu.Font) ? null : oFmPref.toolTip;

            //------------------------------------------------------------
            // メニュを作り、末端 DropDownItemClicked に設定

            oMenuItem.DropDownItemClicked += ctItemClick;

            // 下へ納めきれなかったら新設　改変 64
            if (dcPrefMenu.TryGetValue(sText, out var oMenuNew)) {
                // The caption was built before, so the cached item is added under the new item and
                // the switch is skipped, which keeps the section from being filled twice.
                oMenuItem.DropDownItems.Add(oMenuNew);
                return;
            }
            // Registered before filling; the TryGetValue check above keeps this Add from ever
            // seeing a duplicate key.
            dcPrefMenu.Add(sText, oMenuItem);

            // Selection uses sName, not the suffixed caption; a name with no case leaves the item
            // with its handler and no children.
            switch (sName) {
            //========================================================
            case "調節バー":
                // Only some check boxes get the tooltip argument; the rest are added without it.
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxCloseInactive, "K", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxDefaultColor, "G", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxShowButton, "B");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxTransparent, "U");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxTranspAll, "A");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxDecibel, "D");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxFadeUpdate, "O");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxTopMost, "T");

                // Combo-box submenus take their caption from the matching label on the preference
                // form.
                Util.AddMenuComboBox(oMenuItem, oFmPref.cmbBarStart, ctItemClick
                    , oFmPref.lbBarStart.Text, "S", null, false);

                ToolStripMenuItem oMenuClose;
                // For the per-item bar form, the close submenu is built by hand so the checked
                // entry follows oVolView.eEachClose instead of the combo box.
                if (oForm != null && oForm == oFmBarEach) {
                    oMenuClose = Util.AddMenuItem(oMenuItem, oFmPref.lbBarClose.Text, "3", null);
                    oMenuClose.DropDownItemClicked += ctItemClick;

                    // Relies on fmPreference.eaClose and cmbBarClose.Items listing the same
                    // choices in the same order; each entry's key is its index and its tag is the
                    // enum value.
                    for (int ii = 0; ii < fmPreference.eaClose.Length; ii++) {
                        EnumClose eClose = fmPreference.eaClose[ii];
                        bool bCheck = (eClose == oVolView.eEachClose);
                        // sText is reused as a scratch variable; the cache entry was already
                        // stored under the original caption.
                        sText = ((string)oFmPref.cmbBarClose.Items[ii]).Trim();
                        Util.AddMenuItem(oMenuClose, sText, ii.ToString(), eClose, true, bCheck);
                    }
                    // Beneath the choices, a separator and an item whose tooltip describes the
                    // stored location, size and time for the per-item form.
                    oMenuClose.DropDownItems.Add(new ToolStripSeparator());
                    oMenuClose = Util.AddMenuItem(oMenuClose, "総合調節の位置・サイズを記憶", "S", null);
                    oMenuClose.ToolTipText = sTipLocAndSize(oVolView.oEachClose, oVolView.oEachCloseSize
                        , oVolView.dtEachClose);

                } else {
                    // Any other form gets the generic combo-box submenu, and the remember item
                    // below reports the bar's own stored location and size.
                    oMenuClose = Util.AddMenuComboBox(oMenuItem, oFmPref.cmbBarClose, ctItemClick
                        , oFmPref.lbBarClose.Text, "3");
                    oMenuClose.DropDownItems.Add(new ToolStripSeparator());
                    oMenuClose = Util.AddMenuItem(oMenuClose, "調節バーの位置・サイズを記憶", "S", null);
                    oMenuClose.ToolTipText = sTipLocAndSize(oVolView.oClose, oVolView.oCloseSize, oVolView.dtClose);
                }
                Util.AddMenuComboBox(oMenuItem, oFmPref.cmbMouseMove, ctItemClick, oFmPref.lbMouseMove.Text, "K");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxFixColor, "4");

                //switch 開始
                oMenuClose = Util.AddMenuItem(oMenuItem, "バーに光沢を付ける", "5", oFmBar);
                // Tri-state gloss: both foreground and background set gives Checked, exactly one
                // gives Indeterminate, neither gives Unchecked.
                CheckState eGloss = CheckState.Unchecked;
                if (oVolBar.GlossFg && oVolBar.GlossBg) {
                    eGloss = CheckState.Checked;

                } else if (oVolBar.GlossFg || oVolBar.GlossBg) {
                    eGloss = CheckState.Indeterminate;
                }
                // oMenuClose is reused as a scratch reference for whichever item was last added.
                oMenuClose.CheckState = eGloss; //switch 終了

                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbBarStyle, ctItemClick, oFmPref.lbBarStyle.Text, "W");

                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbNumber, ctItemClick, oFmPref.lbNumber.Text, "P");
                Util.AddMenuItem(oMenuItem, oFmPref.lbNumFont.Text, "F", oFmPref.btNumFont);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxShowMinMax, "L");

                // Preset minimums for the dB scale; each is enabled only when it is at or below
                // VolLimit_dB minus 1.
                double[] daMenu = { cdDecibelMin, -70, -60, -50, -40, -30, -20, -10, 0 };
                bool[] baEnabled = new bool[daMenu.Length];
                // Example: VolLimit_dB 0 gives dMax -1, so the 0 preset is disabled and -10 and
                // lower stay enabled.
                double dMax = oOther.VolLimit_dB - 1;
                for (int ii = 0; ii < daMenu.Length; ii++) {
                    baEnabled[ii] = (daMenu[ii] <= dMax);
                }

                // The returned submenu is enabled only in bar decibel mode (bBar_dB).
                Util.AddMenuNud(oMenuItem, oFmPref.nudDecibelMin, daMenu, ctItemClick
                    ,  oFmPref.lbDecibelMin.Text, "N", false, sDecibel, baEnabled)
                    .Enabled = bBar_dB;

                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                oMenuClose = Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbStatus, ctItemClick, oFmPref.lbStatus.Text, "Z");
                // The status combo always copies its tooltip from the form's tooltip, even when
                // oToolTip is null for large fonts.
                oMenuClose.ToolTipText = oFmPref.toolTip.GetToolTip(oFmPref.cmbStatus);

                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbStsDateFmt, ctItemClick, oFmPref.lbStsDateFmt.Text, "2");
                oMenuClose = Util.AddMenuItem(oMenuItem, oFmPref.lbStatusItem.Text, "Q");

                bool bExist = false;
                // One check box per status flag; the progress flag is left out only when it is
                // both unchecked and hidden.
                foreach (CheckBox oCheck in fmPreference.dcFlagStatus.Keys) {
                    if (oCheck == oFmPref.cxStsProg && !oCheck.Checked && !oCheck.Visible) { continue; }

                    // The shortcut key is the sixth character of the check box's Name, so every
                    // name must be at least six characters long.
                    Util.AddMenuCheckBox(oMenuClose, oCheck, oCheck.Name.Substring(5, 1), null, null);
                    // Example: if any flag other than manual or progress is unchecked, bExist
                    // turns true and the parent item is shown checked.
                    if (oCheck != oFmPref.cxStsManual && oCheck != oFmPref.cxStsProg && !oCheck.Checked) {
                        bExist = true;
                    }
                }
                oMenuClose.Checked = bExist;
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxStsClear, "C");

                // Preset values offered in the numeric submenus; cdDragMoveMin is placed among
                // them as one of the choices.
                daMenu = new double[] { 1, 2, 5, cdDragMoveMin, 15, 30, 60, 180, 600, 1800 };
                Util.AddMenuNud(oMenuItem, oFmPref.nudStsTime
                    , daMenu, ctItemClick, "ステータス表示時間", "H", false, " 秒");

                daMenu = new double[] { 0, 1, 2, 5, cdDragMoveMin, 15, 20, 30 };
                Util.AddMenuNud(oMenuItem, oFmPref.nudStsViewSize
                    , daMenu, ctItemClick, oFmPref.lbStsViewSize.Text, "N");

                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMaster, "M");

                daMenu = new double[] { 2, 5, cdDragMoveMin, 15, 30, 60, 300, 600, 1800, 3600 };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudMaster, daMenu, ctItemClick, "マスタに戻す時間", "R", false, " 秒");

                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                daMenu = new double[] { 0.1, 0.2, 0.5, 1, 2, 5, cdDragMoveMin, 20, 50 };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudBarHideSpeed, daMenu, ctItemClick, oFmPref.lbBarHideSpeed.Text, "I", false, " / 秒");

                daMenu = new double[] { 0, 0.1, 0.2, 0.5, 1, 2, 5, cdDragMoveMin };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudBarHideDelay, daMenu, ctItemClick, oFmPref.lbBarHideDelay.Text, "E", false, " 秒");

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxBarMouse, "J");
                break;

            //========================================================
            case "メータ":
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterSingleBar, "S");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterMonoSt, "M", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterPost, "P");

                // Sensitivity presets, the non-default flag and the unit depend on the meter's
                // scale: in decibels the default is 0 and the unit is " dB", otherwise the default
                // is 1 and there is no unit.
                sText = "";
                if (oVolMeter.Decibel) {
                    daMenu = new double[] { -30, -20, -10, 0, cdDragMoveMin, 20, 30, 40, 50, 60 };
                    bExist = (oVolMeter.Sens_dB != 0);
                    sText = " dB";

                } else {
                    daMenu = new double[] { 0.2, 0.5, 1, 2, 5, cdDragMoveMin, 20, 50, 100, 1000 };
                    bExist = (oVolMeter.Sensitivity != 1);
                }
                // bExist goes in as the flag argument, and sText as the unit suffix.
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudMeterSens, daMenu, ctItemClick, oFmPref.lbMeterSens.Text
                    , "F", bExist, sText);

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterDecibel, "D");
                Util.AddMenuComboBox(oMenuItem, oFmPref.cmbMeterMin, ctItemClick, oFmPref.lbMeterMin.Text, "N");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterMaxZero, "Z");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterHideLevel, "L", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterHideOver, "O", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterTransp, "U");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterBorder, "B");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterTopMost, "T");

                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbMeterStart, ctItemClick, oFmPref.lbMeterStart.Text, "A");

                // Same close-submenu shape as the bar's generic branch, using the meter's stored
                // location, size and time.
                oMenuClose = Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbMeterClose, ctItemClick, oFmPref.lbMeterClose.Text, "3");
                oMenuClose.DropDownItems.Add(new ToolStripSeparator());
                oMenuClose = Util.AddMenuItem(oMenuClose, "メータの位置・サイズを記憶", "S", null);
                oMenuClose.ToolTipText = sTipLocAndSize(oVolMeter.oClose, oVolMeter.oCloseSize, oVolMeter.dtClose);

                //switch 開始
                oMenuClose = Util.AddMenuItem(oMenuItem, "バーに光沢を付ける", "5", oFmMeter);
                eGloss = CheckState.Unchecked;
                // Like the bar, but with three flags: all three set gives Checked, some gives
                // Indeterminate, none gives Unchecked.
                if (oVolMeter.GlossBarFg && oVolMeter.GlossBarBg && oVolMeter.GlossBarPk) {
                    eGloss = CheckState.Checked;

                } else if (oVolMeter.GlossBarFg || oVolMeter.GlossBarBg || oVolMeter.GlossBarPk) {
                    eGloss = CheckState.Indeterminate;
                }
                oMenuClose.CheckState = eGloss; //switch 終了

                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbMeterBarStyle, ctItemClick, oFmPref.lbMeterBarStyle.Text, "W");

                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbMeterPeakNum, ctItemClick, oFmPref.lbMeterPeakNum.Text, "P");

                daMenu = new double[] { 0, 0.1, 0.2, 0.5, 1, 2, 5, cdDragMoveMin, 20, 50 };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudMeterPeakHold, daMenu, ctItemClick, oFmPref.lbMeterPeakHold.Text, "K", false
                    , " " + oFmPref.lbMeterPeakHoldU.Text);

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterSmooth, "C");

                daMenu = new double[] { 0, 1, 2, 5, cdDragMoveMin, 20, 50, 100, 200, 500 };
                // The unit label has its spaces removed before a single leading space is added.
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudMeterPeakDown, daMenu, ctItemClick, "ピーク間移動速度", "V"
                    , false, " " + oFmPref.lbMeterPeakDownU.Text.Replace(" ", ""));

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterAxsis, "R");
                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbMeterChan0, ctItemClick, oFmPref.lbMeterChan0.Text, "G");
                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbMeterChan1, ctItemClick, oFmPref.lbMeterChan1.Text, "H");

                daMenu = new double[] { cdDragMoveMin, 20, 30, 40, 50, 70, 100 };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudMeterUpdate, daMenu, ctItemClick, oFmPref.lbMeterUpdate.Text
                    , "I", false, " " + oFmPref.lbMeterUpdateU.Text);

                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbMeterAck, ctItemClick, oFmPref.lbMeterShowAck.Text, "Q");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMeterMouse, "E");

                daMenu = new double[] { 1, 2, 3, 4, 5, 7, cdDragMoveMin, 15, 20 };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudMeterAckDur, daMenu, ctItemClick
                    , oFmPref.lbMeterAckDur.Text, "J", false, " " + oFmPref.lbMeterAckDurU.Text);
                break;

            //========================================================
            case "消音":
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxSilentCancel, "C");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxSilentConfirm, "F");

                daMenu = new double[] { 5, cdDragMoveMin, 20, 30, 40, 50, 100 };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudSilentMax, daMenu, ctItemClick, oFmPref.lbSilentMax.Text, "M", false);

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxBackRemove, "R");
                break;

            //========================================================
            case csAuto:
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxAtManualCancel, "M");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxAtStartCurrent, "C");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxResumeAuto, "R");

                daMenu = new double[] { 5, cdDragMoveMin, 20, 30, 60, 120, 180, 300, 600 };
                sText = "手動後、自動再開までの時間";
                string sUnit = " " + oFmPref.lbResumeUnit.Text;
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudResumeAutoTime, daMenu, ctItemClick, sText, "T", false, sUnit);

                // The caption is the check box text minus its last two characters, so that text
                // must be at least two characters long.
                sText = oFmPref.cxAtDispNext.Text.Substring(0, oFmPref.cxAtDispNext.Text.Length - 2);
                oMenuClose = Util.AddMenuItem(oMenuItem, sText, "N");
                // This submenu uses MenuAtInformItemClicked rather than the preference handler;
                // its three items carry CheckState tags.
                oMenuClose.DropDownItemClicked += MenuAtInformItemClicked;

                CheckState eCheck = CheckState.Unchecked;
                // Each choice is checked when its CheckState equals oVolTime.InformNext:
                // Unchecked, Indeterminate and Checked map to the three options.
                Util.AddMenuItem(oMenuClose, "何もしない", "N", eCheck, true, (oVolTime.InformNext == eCheck));

                eCheck = CheckState.Indeterminate;
                Util.AddMenuItem(oMenuClose, "表示する", "S", eCheck, true, (oVolTime.InformNext == eCheck));

                eCheck = CheckState.Checked;
                Util.AddMenuItem(oMenuClose, "表示し通知する", "B", eCheck, true, (oVolTime.InformNext == eCheck));

                daMenu = new double[] { 0.1, 0.2, 0.3, 0.5, 1, 2, 3, 4, 5, cdDragMoveMin };
                sText = "自動の次の予定を通知・表示する時間";
                sUnit = " " + oFmPref.lbAtDispUnit.Text;
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudAtDispNext, daMenu, ctItemClick, sText, "J", false, sUnit);

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxAtInform, "I");
                Util.AddMenuComboBox(oMenuItem
                    , oFmPref.cmbStartAuto, ctItemClick, oFmPref.lbStartAuto.Text, "S");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxStartAutoC, "D");
                break;

            //========================================================
            case "無音":
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxNoSoundConfirm, "C");
                break;

            //========================================================
            case "その他":
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxFixFontSize, "B", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxAdjustPos, "P");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMoveDrag, "M", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxKeepInArea, "A");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxKeepInAreaWob, "X");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxMenuExtend, "T", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxShortCut, "S", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxHideUnits, "E");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxCancelRevert, "2", null, oToolTip);
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxNumNatural, "N");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxVolRound, "O");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxDecibelBarMin, "I");
                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxNotDirect, "D"
                    , "マウス・クリックではステップで増減");

                // sUnit is emptied here, so both step submenus and the automatic fade speed below
                // show no unit.
                sUnit = "";
                sText = "0.0";
                daMenu = new double[] { 0.5, 1, 1.5, 2, 2.5, 3 };
                // The two step submenus share one preset list and pass "0.0" as the final
                // argument.
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudStepWheelSound, daMenu, ctItemClick
                    , oFmPref.lbStepWheel.Text, "W", false, sUnit, null, sText);

                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudStepKeySound, daMenu, ctItemClick
                    , oFmPref.lbStepKey.Text, "K", false, sUnit, null, sText);

                daMenu = new double[] { 1, 2, 5, cdDragMoveMin, 15, 20, 25, 30, 50 };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudVolHist, daMenu, ctItemClick, oFmPref.lbVolHist.Text, "Y");

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxVolRequest, "R");
                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                // Adds the manual fade block and returns its speed presets in daMenu, which the
                // automatic fade speed below reuses.
                AddFadeManualMenu(null, oMenuItem, out daMenu);

                Util.AddMenuCheckBox(oMenuItem, oFmPref.cxFadeAuto, "J");
                oMenuClose = Util.AddMenuItem(oMenuItem, "自動でのミュート", "Q");
                // The automatic mute submenu passes false where the manual fade block passes true.
                AddFadeMuteMenu(false, oMenuClose);

                CheckBox oCheckBox = oFmPref.cxFadeFixSpeedAuto;
                Util.AddMenuCheckBox(oMenuItem
                    , oCheckBox, "V", "自動での" + oCheckBox.Text);

                // Reuses the manual fade presets but with the empty unit set earlier in this case.
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudFadeAuto, daMenu, ctItemClick, "自動でのフェード速さ", "L"
                    , false, sUnit);

                oMenuItem.DropDownItems.Add(new ToolStripSeparator());

                Util.AddMenuComboBox(oMenuItem, oFmPref.cmbVolIcon, ctItemClick, oFmPref.lbVolIcon.Text, "Z");
                daMenu = new double[] { 5, cdDragMoveMin, 15, 20, 35, 70, 100 };
                Util.AddMenuNud(oMenuItem
                    , oFmPref.nudIconScale, daMenu, ctItemClick, oFmPref.lbIconScale.Text, "I");
                Util.AddMenuItem(oMenuItem, oFmPref.lbCmdKey.Text, "3", oFmPref.btCmdKey);
                Util.AddMenuItem(oMenuItem, oFmPref.lbHotKey.Text, "4", oFmPref.btHotKey);
                break;
            }
        }

        /// <summary>メニューのフォントは大き過ぎるか</summary>
        internal static bool bFontTooBig(Font oFont)
        {
            // Example: with a 9 pt system menu font the limit is 13.5 pt, so a 14 pt menu font
            // counts as too big.
            return oFont.SizeInPoints > SystemInformation.MenuFont.SizeInPoints * 1.5;
        }

        /// <summary>手動でのフェード menu</summary>
        private static void AddFadeManualMenu(ContextMenuStrip oMenu, ToolStripMenuItem oItem, out double[] daMenu)
        {
            // Each helper call receives both parents, the context menu and the menu item; callers
            // here pass null for the one not used.
            Util.AddMenuCheckBox(oMenu, oItem, oFmPref.cxFadeManual, "F");
            string sName = "ミュートでのフェード";
            string sKey = "H";
            // The stored manual fade setting is passed where the preference items pass true.
            bool bExist = Params.VolSetgs.Fade.AtManual;
            // The mute fade submenu goes under the context menu when one is given, otherwise under
            // oItem.
            ToolStripMenuItem oMenuItem = (oMenu != null)
                ? Util.AddMenuItem(oMenu, sName, sKey, null, bExist, false, false, false)
                : Util.AddMenuItem(oItem, sName, sKey, null, bExist, false, false, false);

            // Passes true here, where the automatic mute submenu passes false.
            AddFadeMuteMenu(true, oMenuItem);

            CheckBox oCheckBox = oFmPref.cxFadeFixSpeedMan;
            Util.AddMenuCheckBox(oMenu, oItem, oCheckBox, "U", "手動での" + oCheckBox.Text);

            // The out array must be assigned before returning; the caller uses these same presets
            // for the automatic fade speed.
            daMenu = new double[] { 0.5, 1, 2, 5, cdDragMoveMin, 20, 50, 100, 200, 500 };
            string sUnit = " " + oFmPref.lbFadeManualU.Text;
            Util.AddMenuNud(oMenu, oItem, oFmPref.nudFadeManual
                , daMenu, ctMenuPrefClicked, "手動でのフェード速さ", "G", false, sUnit);
        }

        /// <summary>数値表示文字列を設定する</summary>
        internal static void SetNumFormat() { sVolFmt = oOther.NumNatural ? "0" : "0.0"; }
    }
}
