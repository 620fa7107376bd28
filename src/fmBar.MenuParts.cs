/*
 * Builds the context-menu sections for the tray bar: screen saver info, no-sound presets, silence
 * events and their history, power schemes and cooling, audio endpoints, and per-channel volume
 * with balance memory. Each Add method creates items through AddMenuItem under a ContextMenuStrip
 * or a parent ToolStripMenuItem and hooks a DropDownItemClicked handler on that parent. Each
 * item's Tag carries what the handler needs, such as an index, an enum value, a control or an
 * object array. All methods read shared static state such as oPowerSetting, oVolSilent, oVolBar,
 * oOther and oDevice, so that state must be loaded before the menu opens. The string helpers
 * format history entries as menu captions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Management;
using CoreAudioApi;
using static Library.Util;

namespace EeSilent
{
    internal partial class fmBar : Form
    {
        #region Menu.
        /// <summary>
        /// Adds the saver submenu: disabled information rows (saver name, timeout, lock on resume,
        /// display-off time), then two rows that open control panel pages. The parent's checked
        /// state follows ScreenSaver.bActive.
        /// </summary>
        private static void AddSaverMenu(ContextMenuStrip oMenu, bool bExtend)
        {
            string s;
            bool bSEnable = ScreenSaver.bActive;
            ToolStripMenuItem oItem = AddMenuItem(oMenu, "スクリーン・セーバー等", "V", null, true, bSEnable);
            ToolStripDropDownMenu oSbMenu = (ToolStripDropDownMenu)oItem.DropDown;
            // The rows show no checks or images, so both margins are hidden to keep the dropdown
            // narrow.
            oSbMenu.ShowCheckMargin = false;
            oSbMenu.ShowImageMargin = false;
            // The handler gets clicks from every row in the submenu, including the information
            // rows. ctMenuSaverClicked ignores those because their captions match no case.
            oItem.DropDownItemClicked += ctMenuSaverClicked;

            // When no saver is set, a single notice row replaces the name, timeout and lock rows.
            if(bSEnable)
                s = "セーバー名: " + ScreenSaver.sDescriptionA;
            else
                s = "セーバーは設定されていません。";
            AddMenuItem(oItem, s, null, null, false, false);
            if(bSEnable) {
                s = "待ち時間: " + sTimeFromSeconds(ScreenSaver.iTimeOut, true);
                AddMenuItem(oItem, s, null, null, false, false);
                s = "再開時ロック: " + (ScreenSaver.bIsSecure ? "する" : "しない");
                AddMenuItem(oItem, s, null, null, false, false);
            }
            // The display-off time comes from the power settings, so this row is shown even when
            // no saver is configured.
            s = "表示OFF時間: " + sTimeFromSeconds(oPowerSetting.iVideoOff, true);
            AddMenuItem(oItem, s, null, null, false, false, true);
            AddMenuItem(oItem, "セーバー設定", "R", null, true, false, true);
            AddMenuItem(oItem, "表示OFF等の設定", "S", null, true);

            oMenu.Items.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// Turns the clicked caption into control.exe arguments. Any caption that is not one of the
        /// two actionable entries returns before the menu is closed or anything is logged.
        /// </summary>
        private static void ctMenuSaverClicked(Object sender, ToolStripItemClickedEventArgs e)
        {
            // sSplitClicked gives the caption text used for the switch. The out character is not
            // needed here.
            string s = sSplitClicked(e, out char ch);
            string args, sName;
            switch (s) {
            case "セーバー設定":
                args = "desk.cpl,ScreenSaver,@ScreenSaver";
                sName = "スクリーン・セーバー設定";
                break;
            case "表示OFF等の設定":
                args = "/name Microsoft.PowerOptions /page pagePlanSettings";
                sName = "表示OFF等(電源プラン)設定";
                break;
            default:
                return;
            }

            CloseContextMenu();

            // sInfo holds either the new process id or the failure message. On failure the log
            // title gets the failure suffix appended.
            if(!bRunControlExe(args, out string sInfo))
                sName += "失敗";
            Log(DateTime.Now, EnumFlag.Program, sName, sInfo);
        }

        /// <summary>
        /// Starts control.exe with the given arguments and returns without waiting. It returns
        /// false in two cases: Process.Start throws, or it returns null because no new process was
        /// started. On success it reports the pid.
        /// </summary>
        internal static bool bRunControlExe(string sArg, out string sInfo)
        {
            // The full path under the system directory is used, so the PATH search order does not
            // decide which control.exe runs.
            string sPath = Path.Combine(Environment.SystemDirectory, "control.exe");
            Process oProc = null;
            try {
                oProc = Process.Start(sPath, sArg);

                if(oProc == null) {
                    sInfo = sPath + " 起動失敗。";
                    return false;
                }
            }
            catch(Exception e) {
                sInfo = e.Message;
                return false;
            }

            // The pid is read before Dispose, which only releases the handle; the control panel
            // keeps running.
            sInfo = string.Format("pid: {0}", oProc.Id);
            oProc.Dispose();
            return true;
        }

        /// <summary>
        /// Builds the no-sound combo submenu from oFmPref.cmbNoSound. The enable list starts with
        /// one always-enabled entry, then has one flag per preset. For example, presets {Act 0, no
        /// program} and {Act 2} give [true, false, true].
        /// </summary>
        private static void AddSilentNoSoundMenu(ContextMenuStrip oMenu, bool bExtend, bool bMainMenu)
        {
            List<bool> lbEnable = new List<bool>();
            lbEnable.Add(true);
            foreach(Params.VolSetgs.NoSoundItem Item in oNoSound.oItems) {
                // A preset with no action and an empty program would do nothing, so its row is
                // disabled.
                lbEnable.Add(Item.Act != 0 || Item.Program != "");
            }
            ToolStripMenuItem oItem = AddMenuComboBox(oMenu, null, oFmPref.cmbNoSound, ctMenuNoSoundClicked, "無音", "N", lbEnable);

            // iNoSound of zero or more means a preset is in effect. The parent is then checked,
            // and its tooltip says that clicking cancels it.
            if(oNoSound.iNoSound >= 0) {
                oItem.Checked = true;
                oItem.ToolTipText = "無音の設定を解除します。";
            }

            AddPreferenceMenu(bExtend, oItem, "無音");
        }

        /// <summary>
        /// Builds the silence submenu. The parent is checked while the state is Silent or SilentA.
        /// The set/cancel row appears only in the extended or main menu.
        /// </summary>
        private static void AddSilentMenu(ContextMenuStrip oMenu, bool bExtend, bool bMainMenu)
        {
            bool b = eState == EnumState.Silent || eState == EnumState.SilentA;
            ToolStripMenuItem oItem = AddMenuItem(oMenu, "消音", "I", null, true, b);
            oItem.DropDownItemClicked += ctMenuSilentClicked;

            if(bExtend | bMainMenu) {
                string s = "消音を解除する";
                bool bA = b;
                // Only the extended menu can switch this row to "set". For example, with bExtend
                // false, bMainMenu true and not silent, the row reads "cancel" and is disabled.
                if(bExtend && !b) {
                    s = "消音を設定する";
                    bA = true;
                }
                AddMenuItem(oItem, s, "S", null, bA);
            }

            // b is reused here. The enable/disable parent is checked when at least one silence
            // event is enabled, and only then gets the tooltip about disabling all.
            b = false;
            foreach(Params.VolSetgs.VolSilent.Silent Si in oVolSilent.oSilent)
                if(Si.Enabled) {
                    b = true;
                    break;
                }
            ToolStripMenuItem oEnable = AddMenuItem(oItem, "有効/無効を切り替える", "E", null, true, b);
            if(b)
                oEnable.ToolTipText = "全ての消音イベントを無効にします。";
            oEnable.DropDownItemClicked += ctMenuSilentClicked;

            // Walks Params.saSilent and reads oVolSilent.oSilent at the same index, so oSilent
            // needs at least as many entries.
            for(int i = 0; i < Params.saSilent.Length; ++i) {
                Params.VolSetgs.VolSilent.Silent Si = oVolSilent.oSilent[i];
                // A row is enabled only when the event does something: it sets a level, mutes,
                // cancels auto, or runs a non-empty path. The row's check mark shows whether the
                // event is enabled.
                bool bA = (Si.SetLevel != 0 || Si.SetMute || Si.CancelAuto || (Si.SetRun && Si.RunPath != ""));
                b = Si.Enabled;
                string sM = fmPreference.sSilentAction(i, out string sA);
                // The shortcut is i % 10, so events 0 and 10 would share "0". The tag is the
                // checkbox cxSilentEnable, so the handler can toggle through the preference form.
                AddMenuItem(oEnable, Params.saSilent[i], (i % 10).ToString(), oFmPref.cxSilentEnable, bA, b).ToolTipText = sM;
            }

            // Lists silence history newest first, limited to entries newer than now minus DaysOld.
            // The parent is enabled only when the newest entry passes that cutoff.
            if(bExtend | bMainMenu) {
                int iCount = oVolSilent.loData.Count;
                int iLast = iCount - 1;
                bool bA = iLast >= 0;
                DateTime dtNow = DateTime.Now;
                DateTime dtSave = dtNow.Subtract(TimeSpan.FromDays(oVolSilent.DaysOld));
                if(bA)
                    bA = oVolSilent.loData[iLast].Date > dtSave;

                ToolStripMenuItem oRevert = AddMenuItem(oItem, "消音前に戻す", "B", null, bA);
                oRevert.DropDownItemClicked += ctMenuSilentClicked;
                // The walk stops at the first entry from the end that fails the cutoff. With
                // DaysOld 7 and entry ages 1, 3, 10 and 2 days counted from the end, only the
                // first two are listed.
                for(int i = 0; i < iCount; ++i) {
                    int iL = iLast - i;
                    Params.VolSetgs.VolSilent.Data oD = oVolSilent.loData[iL];
                    if(!(oD.Date > dtSave))
                        break;

                    string s = sRevertSilentString(oD, true, false);
                    b = i == iRevertSilent;
                    // The tag is i, the offset from the newest entry, not the list index. The row
                    // is checked when that offset equals iRevertSilent.
                    AddMenuItem(oRevert, s, (i % 10).ToString(), i, true, b);
                }

                // Clearing is enabled whenever any history exists, even if every entry is older
                // than the cutoff and none are listed above.
                AddMenuItem(oItem, "消音履歴を消す", "C", null, (iCount > 0), false, false);
            }

            AddPreferenceMenu(bExtend, oItem, "消音");
        }

        /// <summary>
        /// Adds the power section: cooling policy, one submenu per scheme operation, AC/DC scheme
        /// pickers when a battery exists, the keep-bright checkbox, and external-change flags.
        /// Nothing is added if the active scheme cannot be read.
        /// </summary>
        private static void AddPowerSchemeMenu(ContextMenuStrip oMenu, bool bExtend)
        {
            if(!bPowerGetActiveScheme())
                return;
            UpdateIfPowerSchemeListChanged();

            // With an oversized menu font, both the scheme descriptions and the checkbox tooltip
            // are dropped.
            bool bTooBig = bFontTooBig(oMenu.Font);
            ToolTip oTip = bTooBig ? null : oFmPref.toolTip;
            int iCount = oPowerSetting.loScheme.Count;
            // Descriptions are fetched only when the option is on, the font fits and at least one
            // scheme exists. They fill saDescri, which the tooltips index later.
            bool bActiveScheme = oOther.PowerDescri && !bTooBig && iCount > 0;
            if(bActiveScheme)
                oPowerSetting.GetDescriptions();

            ToolStripMenuItem oItem = AddMenuItem(oMenu, "冷却ポリシーを設定する", "C", null, true, false);
            oItem.DropDownItemClicked += ctMenuPowerSchemeClicked;
            // iCooling of 1 means active cooling, so exactly one of the two rows is checked.
            bool bActive = oPowerSetting.iCooling == 1;
            AddMenuItem(oItem, sBtPassiveWoMark, "P", EnumPowerMenu.Cooling, true, !bActive);
            AddMenuItem(oItem, sBtActiveWoMark, "A", EnumPowerMenu.ActiveCooling, true, bActive);

            oItem = AddMenuItem(oMenu, "電源プランを適用する", "P", null, true, false);
            oItem.DropDownItemClicked += ctMenuPowerSchemeClicked;
            // In the apply list the active scheme is checked but disabled, since applying it again
            // would change nothing.
            EnumSchemeItem oItemEnable = EnumSchemeItem.DisableActive | EnumSchemeItem.CheckedActive;
            AddPowerSchemeListMenu(null, oItem, EnumPowerMenu.Activate, oItemEnable, bActiveScheme);

            bool bMenuEnabled = true;
            oItem = AddMenuItem(oMenu, "電源プランを編集する", "S", null, bMenuEnabled, false, true);
            oItem.DropDownItemClicked += ctMenuPowerSchemeClicked;
            if(bMenuEnabled)
                AddPowerSchemeListMenu(null, oItem, EnumPowerMenu.Edit, EnumSchemeItem.CheckedActive, bActiveScheme);
            else
                oItem.ToolTipText = "既に編集ダイアログが開いています。";

            oItem = AddMenuItem(oMenu, "電源プラン名を変更する", "N", null, true, false);
            oItem.DropDownItemClicked += ctMenuPowerSchemeClicked;
            AddPowerSchemeListMenu(null, oItem, EnumPowerMenu.ReName, EnumSchemeItem.CheckedActive, bActiveScheme);

            oItem = AddMenuItem(oMenu, "電源プラン説明を変更する", "T", null, true, false);
            oItem.DropDownItemClicked += ctMenuPowerSchemeClicked;
            AddPowerSchemeListMenu(null, oItem, EnumPowerMenu.ReDescri, EnumSchemeItem.CheckedActive, bActiveScheme);

            oItem = AddMenuItem(oMenu, "電源プランを既定に戻す", "R", null, true, false);
            oItem.DropDownItemClicked += ctMenuPowerSchemeClicked;
            // Restore disables the custom schemes, so only standard schemes can be reset to their
            // defaults.
            oItemEnable = EnumSchemeItem.DisableCustom | EnumSchemeItem.CheckedActive;
            AddPowerSchemeListMenu(null, oItem, EnumPowerMenu.Restore, oItemEnable, bActiveScheme);

            oItem = AddMenuItem(oMenu, "電源プランを作成(複製)する", "M", null, true, false);
            oItem.DropDownItemClicked += ctMenuPowerSchemeClicked;
            AddPowerSchemeListMenu(null, oItem, EnumPowerMenu.Duplicate, EnumSchemeItem.CheckedActive, bActiveScheme);

            oItem = AddMenuItem(oMenu, "電源プランを削除する", "D", null, true, false);
            oItem.DropDownItemClicked += ctMenuPowerSchemeClicked;
            oItem.ToolTipText = "現在適用中のプラン、システム既定プランは\r\n" + "削除できません。";
            // Delete disables the active scheme and every standard scheme, which matches the
            // tooltip text.
            oItemEnable = EnumSchemeItem.DisableActive | EnumSchemeItem.DisableStandard | EnumSchemeItem.CheckedActive;
            AddPowerSchemeListMenu(null, oItem, EnumPowerMenu.Delete, oItemEnable, bActiveScheme);

            if(bExtend) {
                oItem = AddMenuItem(oMenu, "全ての電源プランを既定に戻す", "Z", null, true, false);
                oItem.ToolTipText = "このメニューは使わないことを勧めます。";
            }

            // When there is a battery, the AC and DC pickers mirror their combo boxes row for row.
            // A parent is checked when its combo has a selection past index 0.
            if(bBattery) {
                oMenu.Items.Add(new ToolStripSeparator());
                ComboBox[] acmb = { oFmPref.cmbSchemeAC, oFmPref.cmbSchemeDC };
                string[] asText = { oFmPref.lbSchemeAC.Text, oFmPref.lbSchemeDC.Text };
                string[] asTag = { "A", "B" };
                for(int i = 0; i < acmb.Length; ++i) {
                    bool bA = acmb[i].SelectedIndex > 0;
                    ToolStripMenuItem oScheme = AddMenuItem(oMenu, asText[i], asTag[i], null, true, bA);
                    oScheme.DropDownItemClicked += ctMenuPrefClicked;

                    for(int j = 0; j < acmb[i].Items.Count; ++j) {
                        ComboBox cmb = acmb[i];
                        string s = cmb.Items[j].ToString().TrimStart();
                        if(oOther.ShortCut)
                            s += "  ";

                        // Combo row 0 gets tag "N"; every later row j gets j-1. For example, row 3
                        // gets tag "2" and its tooltip is saDescri[2].
                        string sT = j == 0 ? "N" : (j-1).ToString();
                        bA = cmb.SelectedIndex == j;
                        // Puts a separator above row 1 and above the row where the standard and
                        // custom groups meet. With 5 schemes, 3 standard and standard last, the
                        // boundary is j-1 == 2, so the separator goes above row 3.
                        bool bHisStdTop = j == 1 || (oOther.PowerStdFirst ? (j-1 == oPowerSetting.iStdScheme) : (j-1 == oPowerSetting.lsScheme.Count - oPowerSetting.iStdScheme));
                        oItem = AddMenuItem(oScheme, s, sT, cmb, true, bA, bHisStdTop);
                        // Row 0 has no scheme of its own, so it gets no description.
                        if(j != 0 & bActiveScheme)
                            oItem.ToolTipText = oPowerSetting.saDescri[j-1];
                    }
                }
            }

            oMenu.Items.Add(new ToolStripSeparator());
            AddMenuCheckBox(oMenu, oFmPref.cxKeepBright, "K", null, oTip);
            oItem = AddMenuItem(oMenu, "外部からの電源プラン変更", "E", null, true, false);
            // eEx is read once, so the captured local function checks each flag against its value
            // when the menu was built.
            EExtSchemeChg eEx = oVolBar.ExtSchemeChg;
            ToolStripMenuItem AddExtSchmMenu(string sText, string sTag, EExtSchemeChg eFlag)
            {
                return AddMenuItem(oItem, sText, sTag, eFlag, true, eEx.HasFlag(eFlag), false, false);
            }
            // The parent is tri-state: unchecked for no flags, checked when the value equals
            // EExtSchemeChg.Max, and indeterminate otherwise.
            oItem.CheckState = eEx == 0 ? CheckState.Unchecked : (eEx == EExtSchemeChg.Max ? CheckState.Checked : CheckState.Indeterminate);
            AddExtSchmMenu("通知する", "I", EExtSchemeChg.Inform);
            AddExtSchmMenu("強制的に戻す", "B", EExtSchemeChg.Back);
            AddExtSchmMenu("起動時に復元する", "R", EExtSchemeChg.Restore);
            // Each click flips one flag bit with XOR, using the row's tag. A second click on the
            // same row clears that bit again.
            oItem.DropDownItemClicked += (sender, e) => {
                oVolBar.ExtSchemeChg ^= (EExtSchemeChg)e.ClickedItem.Tag;
            };
        }

        /// <summary>
        /// Fills one operation's submenu with one row per scheme. The row is placed under oMenu if
        /// it is given, otherwise under oItem. saScheme, loScheme and saDescri are indexed
        /// together, so their lengths must match.
        /// </summary>
        private static void AddPowerSchemeListMenu(ContextMenuStrip
            oMenu, ToolStripMenuItem oItem, EnumPowerMenu eAct, EnumSchemeItem eItem, bool bDescri)
        {
            if(oPowerSetting.sScheme == null)
                return;

            string[] asScheme = oPowerSetting.saScheme;
            for(int i = 0; i < asScheme.Length; ++i) {
                // The second argument is used only in the shortcut format, which adds two trailing
                // spaces after the name.
                string s = string.Format(oOther.ShortCut ? "{0}{1}" : "{0}", asScheme[i], "  ");
                bool bA = oPowerSetting.loScheme[i] == oPowerSetting.oScheme;
                // iStdScheme counts the standard schemes, which sit at the front or the back of
                // the list. With 5 schemes and 3 standard at the back, indices 2 to 4 are standard
                // and bStdTop is true at index 2.
                bool bHisStd = oOther.PowerStdFirst ? (i < oPowerSetting.iStdScheme) : (i > oPowerSetting.lsScheme.Count - oPowerSetting.iStdScheme - 1);
                bool bStdTop = i != 0 && (oOther.PowerStdFirst ? (i == oPowerSetting.iStdScheme) : (i == oPowerSetting.lsScheme.Count - oPowerSetting.iStdScheme));
                string sTag = i.ToString();
                // Adding the index to the operation's enum value packs both the operation and the
                // scheme index into a single tag.
                EnumPowerMenu eW = eAct + i;

                // Each disable flag removes one group. For example, with Delete, a custom scheme
                // that is not active stays enabled, while the active scheme and every standard
                // scheme are disabled.
                bool bEnable = !(bA && (eItem & EnumSchemeItem.DisableActive) != 0) &&
                    !(bHisStd && (eItem & EnumSchemeItem.DisableStandard) != 0) &&
                    !(!bHisStd && (eItem & EnumSchemeItem.DisableCustom) != 0);
                bool bChecked = bA && (eItem & EnumSchemeItem.CheckedActive) != 0;
                ToolStripMenuItem oIt = null;
                if(oMenu != null)
                    oIt = AddMenuItem(oMenu, s, sTag, eW, bEnable, bChecked, bStdTop);
                else
                    oIt = AddMenuItem(oItem, s, sTag, eW, bEnable, bChecked, bStdTop);
                if(bDescri)
                    oIt.ToolTipText = oPowerSetting.saDescri[i];
            }
        }

        /// <summary>
        /// Lists audio endpoints under either a context strip or a menu item; any other argument
        /// type throws. The first row is the default endpoint. The extended menu then lists render
        /// devices followed by capture devices.
        /// </summary>
        internal static void AddAudioDeviceMenu(object oCmsOrTsmi, bool bExtend, bool bUnplugged)
        {
            ContextMenuStrip oCntx = null;
            ToolStripMenuItem oTsmi = null;
            ContextMenuStrip oC = oCmsOrTsmi as ContextMenuStrip;
            if(oC != null)
                oCntx = oC;
            else {
                ToolStripMenuItem oT = oCmsOrTsmi as ToolStripMenuItem;
                if(oT != null)
                    oTsmi = oT;
                else
                    throw new Exception("AddAudioDeviceMenu()");
            }

            int iWidth = oFmPref.btAudioDevice.Width - 2;
            int iHeight = 0;
            // Unplugged devices are enumerated only on request. They still appear disabled,
            // because enabling needs the ACTIVE flag.
            EDeviceState eState = bUnplugged ? (EDeviceState.DEVICE_STATE_ACTIVE | EDeviceState.DEVICE_STATE_UNPLUGGED) : EDeviceState.DEVICE_STATE_ACTIVE;
            // Outside extended mode the array holds one element with the enum's default value.
            EDataFlow[] aeData = bExtend ? new EDataFlow[] { EDataFlow.Render, EDataFlow.Capture } : new EDataFlow[1];
            int iIndex = 0;

            bool bFirst = true;
            for(int j = 0; j < aeData.Length; ++j) {
                EDataFlow eData = aeData[j];
                MMDeviceCollection oDevs = oDeviceEnum.EnumerateAudioEndPoints(eData, eState);
                for(int i = 0; i < oDevs.Count; ++i) {
                    MMDevice oDev;
                    // The first row is the default multimedia endpoint for the current device's
                    // flow, or Render when no device is open.
                    if(bFirst) {
                        EDataFlow eF = oDevice != null ? oDevice.DataFlow : EDataFlow.Render;
                        oDev = oDeviceEnum.GetDefaultAudioEndpoint(eF, ERole.Multimedia);
                    }
                    else {
                        // Decrementing i after the default row means the first collection starts
                        // again at 0. A separator then goes between the default row and that
                        // collection's first device, and before each later collection. If the
                        // first collection is empty, no default row is added.
                        if(i == 0) {
                            ToolStripSeparator oTss = new ToolStripSeparator();
                            if(oCntx != null) {
                                oCntx.Items.Add(oTss);
                                iHeight += oTss.Height + 1;
                            }
                            else
                                oTsmi.DropDownItems.Add(oTss);
                        }
                        oDev = oDevs[i];
                    }
                    GetAudioDeviceInfo(oDev, out string s, out string sT);
                    if(bFirst)
                        s = "既定(" + s + ")";

                    string sM = oOther.ShortCut ? s + "  " : s;
                    // In context-strip mode rows get no numeric shortcut. In submenu mode iIndex
                    // numbers the rows across all collections.
                    string sN = oCntx != null ? "" : iIndex.ToString();
                    CheckState eOpn = CheckState.Unchecked;
                    // The default row is checked when the app follows the system default. A
                    // specific device matching the open one is then indeterminate; when the app is
                    // not following the default, that device is checked instead.
                    if(bFirst) {
                        if(oOther.bDeviceDef)
                            eOpn = CheckState.Checked;
                    }
                    else if(oDevice != null && oDev.ID == oDevice.ID)
                        eOpn = oOther.bDeviceDef ? CheckState.Indeterminate : CheckState.Checked;

                    bool bEnb = oDev.State.HasFlag(EDeviceState.DEVICE_STATE_ACTIVE);
                    // The tag pairs the device with whether its row is the default, so the handler
                    // can tell the two apart.
                    object[] aoTag = { oDev, bFirst };
                    ToolStripMenuItem oItem;
                    // In strip mode the rows have a fixed width taken from the button. The checked
                    // row is painted in highlight colours, and heights are summed to size the
                    // strip at the end.
                    if(oCntx != null) {
                        oItem = AddMenuItem(oCntx, sM, sN, aoTag, bEnb, false, false);
                        iHeight += oItem.Height + 1;
                        oItem.AutoSize = false;
                        oItem.Width = iWidth;
                        if(eOpn == CheckState.Checked) {
                            oItem.ForeColor = SystemColors.HighlightText;
                            oItem.BackColor = SystemColors.Highlight;
                        }
                    }
                    else
                        oItem = AddMenuItem(oTsmi, sM, sN, aoTag, bEnb, false);
                    oItem.CheckState = eOpn;

                    if(bFirst) {
                        // sF names the flow opposite to oOther.eDeviceFlow. The extended-mode
                        // tooltip uses it to explain how to make a device of that kind the
                        // default.
                        string sF = oOther.eDeviceFlow == EDataFlow.Capture ? "再生": "録音";
                        sT = (bExtend ? sF + "デバイスの既定にするには、何れかの\r\n" + sF + "デバイスを選択後に既定を選びます。\r\n" : null) +
                        "Controlキーを押しながらクリックすると既定\r\nデバイスを設定するダイアログを表示します。";
                    }
                    oItem.ToolTipText = sT;

                    ++iIndex;
                    if(bFirst) {
                        bFirst = false;
                        --i;
                    }
                }
            }

            if(oCntx != null)
                oCntx.Size = new Size(iWidth + 1, iHeight);
        }
        #endregion

        /// <summary>
        /// True only when all six bar and view fonts are within cfFontSizeSame of SizeSave[0] to
        /// SizeSave[5].
        /// </summary>
        private static bool bBarFontsSameSize()
        {
            return
                Math.Abs(oVolNum.Font.Size - oOther.SizeSave[0]) < cfFontSizeSame &&
                Math.Abs(oVolNum.FontBar.Size - oOther.SizeSave[1]) < cfFontSizeSame &&
                Math.Abs(oVolNum.CursorFont.Size - oOther.SizeSave[2]) < cfFontSizeSame &&
                Math.Abs(oVolNum.VolLimitFont.Size - oOther.SizeSave[3]) < cfFontSizeSame &&
                Math.Abs(oVolView.StsFont.Size - oOther.SizeSave[4]) < cfFontSizeSame &&
                Math.Abs(oVolView.ButtonFont.Size - oOther.SizeSave[5]) < cfFontSizeSame;
        }

        /// <summary>
        /// Checks the four meter fonts against SizeSave[6] to SizeSave[9] within the same
        /// tolerance, so SizeSave needs at least ten entries.
        /// </summary>
        internal static bool bMeterFontsSameSize()
        {
            return
                Math.Abs(oVolMeter.PeakFont.Size - oOther.SizeSave[6]) < cfFontSizeSame &&
                Math.Abs(oVolMeter.ShowAck.Font.Size - oOther.SizeSave[7]) < cfFontSizeSame &&
                Math.Abs(oVolMeter.AxisFont.Size - oOther.SizeSave[8]) < cfFontSizeSame &&
                Math.Abs(oVolMeter.MeterFont.Size - oOther.SizeSave[9]) < cfFontSizeSame;
        }

        /// <summary>
        /// Builds a silence-history caption: the date, the reason, and optionally what reverting
        /// would restore. bSimple replaces the fixed date pattern with sDateTimeSimple's output.
        /// </summary>
        private static string sRevertSilentString(Params.VolSetgs.VolSilent.Data oData, bool bRevert, bool bSecond, bool bSimple = false)
        {
            string s = bSecond ? "M/dd HH:mm:ss" : "M/dd HH:mm";
            if(bSimple)
                s = sDateTimeSimple(oData.Date, DateTime.Now, bSecond, false, true, true);
            StringBuilder sb = new StringBuilder(oData.Date.ToString(s))
                .Append(' ')
                .Append(oData.Reason);

            // The restore list names only the parts that will be restored. For example, a stored
            // level of 0.35 gives 35 formatted with sVolFmt, and unmuting is listed only when the
            // saved state was unmuted. An empty list still leaves ": " at the end.
            if(bRevert) {
                List<string> ls = new List<string>();
                if(oData.SetLevel)
                    ls.Add("音量 " + (oData.Level * 100).ToString(sVolFmt));
                if(oData.SetMute && !oData.Mute)
                    ls.Add("ミュート解除");
                if(oData.Auto)
                    ls.Add(csAuto);
                sb.Append(": ").Append(string.Join("、", ls.ToArray()));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 音量メニュー
        /// </summary>
        private static void AddChannelMenu(ContextMenuStrip oMenu, ToolStripMenuItem oChan, ToolStripMenuItem oMenuItem, bool bExtend)
        {
            // bBalance first marks whether any channel differs from the master. It is reused later
            // for the volume history count.
            bool bBalance = false;
            DateTime dtNow = DateTime.Now;
            string s, sN;

            ToolStripMenuItem oItem = null;
            try {
                double dbMst = oDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 100;
                // i of -1 is the master row, then one row per channel. With one channel the loop
                // breaks after the master row, so the same level is not listed twice.
                for(int i = -1; i < iChansCount; ++i) {
                    double dbCur;
                    if(i == -1)
                        dbCur = dbMst;
                    else
                        dbCur = oDevice.AudioEndpointVolume.Channels[i].VolumeLevelScalar * 100;
                    // A channel counts as off balance when it differs from the master by more than
                    // cdVolSameRange percent. For example, master 50 and channel 45 differ by 5.
                    bBalance = bBalance || Math.Abs(dbCur - dbMst) > cdVolSameRange;

                    string sLv = sCurrentLevel(i, bBar_dB, false);
                    string sT = "";
                    // The extended menu adds the level in the other unit (dB or percent) in
                    // parentheses.
                    if(bExtend)
                        sT = string.Format(" ({0})", sCurrentLevel(i, !bBar_dB, false));

                    if(i == -1) {
                        s = string.Format("マスタ {0,8}{1}{2}", sLv, sT, "  ");
                        sN = "M";
                    }
                    else {
                        // The full-width spaces indent the channel rows under the master row.
                        s = string.Format("\u3000\u3000{0}\u3000{1,8}{2}{3}", i, sLv, sT, "  ");
                        sN = (i % 10).ToString();
                    }

                    bool bChk = i == oVolBar.Channel;
                    if(oMenuItem == null)
                        oItem = AddMenuItem(oMenu, s, sN, i, true, bChk);
                    else
                        oItem = AddMenuItem(oChan, s, sN, i, true, bChk);

                    if(iChansCount == 1) break;
                }
            }
            catch(Exception e) {
                // Errors from the endpoint are logged, and the rest of the menu is still built.
                Log(DateTime.Now, EnumFlag.Program, "Error in " + sMethodName() + "()", e.Message);
            }

            // Balance rows appear only with more than one channel. Reset is enabled only when some
            // channel was seen off balance.
            if(iChansCount > 1) {
                s = "バランス リセット";
                sN = "N";
                if(oMenuItem == null)
                    oItem = AddMenuItem(oMenu, s, sN, null, bBalance, false, true);
                else
                    oItem = AddMenuItem(oMenuItem, s, sN, null, bBalance, false);
                oItem.DropDownItemClicked += oFmBar.ctMenuItemClicked;
                AddMenuItem(oItem, "最大にリセット", "A", null, bBalance, false);
                AddMenuItem(oItem, "最小にリセット", "I", null, bBalance, false);

                // bLog is true when any of the eight balance memory slots holds data.
                bool bLog = false;
                for(int i = 0; i < 8; ++i) {
                    if(oVolBar.Balance[i].Count > 0) {
                        bLog = true;
                        break;
                    }
                }
                // With the master at zero there is no balance to store or restore, so those
                // entries are disabled.
                bool bZero = fCurrentLevel(-1, false, false, true) == 0;
                string[] asBl = { "バランス記憶", "バランス復元", "バランス基準", "バランス記憶消去" };
                string[] asBlN = { "S", "R", "B", "I" };
                bool[] abBlEn = { !bZero, !bZero && bLog, true, bLog };
                string[] asBlA = { "無音を記憶する", "最大音量で復元する", "設定しない", "全て消去する" };
                string[] asBlNA = { "S", "M", "N", "A" };
                bool[] abBlCk = { oVolBar.BalanceZero, oVolBar.BalanceMax, oVolBar.DeltaIndex < 0, false };
                for(int i = 0; i < asBl.Length; ++i) {
                    // The erase entry (the last one) appears only in the extended menu.
                    if(!bExtend && i == asBl.Length - 1)
                        break;
                    if(oMenuItem == null)
                        oItem = AddMenuItem(oMenu, asBl[i], asBlN[i], null, abBlEn[i], false);
                    else
                        oItem = AddMenuItem(oMenuItem, asBl[i], asBlN[i], null, abBlEn[i], false);
                    // The base entry is checked when a slot is chosen; its "none" option is
                    // checked when DeltaIndex is negative.
                    if(i == 2)
                        oItem.Checked = oVolBar.DeltaIndex >= 0;
                    oItem.DropDownItemClicked += ctMenuBalanceClicked;

                    for(int j = 0; j < 8; ++j) {
                        s = string.Format("{0}  {1}{2}", j, sBalanceString(j, null, out bool bEx), "  ");
                        bool bChk = abBlEn[i];
                        // Restore, base and erase enable a slot only when it holds data. Store can
                        // write to any slot.
                        if(i == 1 || i == 2 || i == 3)
                            bChk = bChk && oVolBar.Balance[j].Count > 0;
                        AddMenuItem(oItem, s, j.ToString(), j, bChk, j == oVolBar.DeltaIndex);
                    }

                    // The max-volume option under restore is added only while BalanceMax is on.
                    if(i == 1 && !oVolBar.BalanceMax)
                        continue;
                    AddMenuItem(oItem, asBlA[i], asBlNA[i], null, true, abBlCk[i], true);
                }
            }

            s = "音量とバランスを戻す";
            sN = "E";
            int iVc = Params.VolSetgs.oVolHist.loVolHist.Count;
            bBalance = iVc > 0;
            if(oMenuItem == null)
                oItem = AddMenuItem(oMenu, s, sN, null, bBalance, false, true);
            else
                oItem = AddMenuItem(oMenuItem, s, sN, null, bBalance, false);
            oItem.DropDownItemClicked += ctMenuBackClicked;
            bool bReq = Params.VolSetgs.oVolHist.ShowRequest;
            // History is listed newest first. The shortcut is the position in the menu, and the
            // tag iR is the real list index.
            for(int i = 0; i < iVc; ++i) {
                int iR = iVc - 1 - i;
                s = sBackString(iR, true, bReq);
                AddMenuItem(oItem, s, i.ToString(), iR, true, false);
            }

            bBalance = iVc > 0;
            AddMenuItem(oItem, "音量とバランスの履歴を消す", "C", null, bBalance, false, true);
        }

        /// <summary>
        /// Formats one volume history entry as date, level, balance and, optionally, the request.
        /// An index past the end returns an empty string.
        /// </summary>
        private static string sBackString(int iIndex, bool bDate = true, bool bRequest = false)
        {
            if(iIndex >= Params.VolSetgs.oVolHist.loVolHist.Count)
                return "";

            Params.VolSetgs.VolHist A = Params.VolSetgs.oVolHist.loVolHist[iIndex];
            DateTime dtNow = DateTime.Now;
            StringBuilder sb = new StringBuilder();

            string s;
            if(bDate) {
                // The date shows only as much as needed: the full date for another year, month and
                // day for another day, otherwise the time alone.
                if(A.Date.Year != dtNow.Year) s = "yyyy/M/d HH:mm:ss";
                else if(A.Date.Day != dtNow.Day || A.Date.Month != dtNow.Month) s = "M/d HH:mm:ss";
                else s = "HH:mm:ss";

                sb.Append(A.Date.ToString(s));
            }

            float fV = A.Master;
            // dB entries are shown relative to DecibelNormal; scalar entries are scaled to
            // percent. For example, 0.42 becomes 42 with NumNatural, or 42.0 without.
            if(A.Decibel)
                fV -= (float)oVolNum.DecibelNormal;
            else
                fV *= 100;

            s = oOther.NumNatural ? "0" : "0.0";
            sb.Append(' ')
                .Append(fV.ToString(s));
            if(A.Decibel)
                sb.Append(sDecibel);

            sb.Append(" (").Append(sBalanceString(-999, A.Balance, out bool bM)).Append(')');

            if(bRequest) {
                // A request with no label in dcRequest falls back to the enum's name.
                if(!dcRequest.TryGetValue(A.Request, out s))
                    s = A.Request.ToString();
                sb.Append(' ').Append(s);
            }

            sb.Append(' ');

            return sb.ToString();
        }
    }
}
