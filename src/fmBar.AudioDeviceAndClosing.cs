/*
 * Chooses and switches the audio endpoint the program watches, handles its volume notifications,
 * runs timed muting, watches power-plan and DPI changes, and tears everything down when the main
 * form closes. SetAudioDevice is the hub. bPrepareAudioDevice calls it at start with force, and
 * the device-name dialog and notifications route through it afterwards. It moves the
 * volume-notification subscription to the new device, loads or builds that device's decibel table,
 * and rebuilds the per-channel and balance forms when the channel count changes.
 * Volume_OnVolumeNotification runs on the UI thread, uses bVolIsMyVol to tell external changes
 * from the program's own, and then stores the new level in oVolLatest. fmBar_FormClosing hides the
 * bar instead of closing it unless eCloseRequest was set; otherwise it unhooks events, stops
 * timers, writes the ini file and closes the companion forms.
 */
using EeAuthor;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Collections.Generic;
using System.Linq;
using CoreAudioApi;
using static Library.FormA;
using static Library.MsgBoxA;
using static Library.Util;
using static Library.MyA;
using static EeSilent.Params;
using Library;

namespace EeSilent {
    internal partial class fmBar : Form {

        /// <summary>
        /// Takes the menu font of the sender's form when the sender is a Control, else the system
        /// menu font. Only when that differs from the tooltip's text font are both fonts replaced.
        /// The title font is 1.2 times the text size, for example 9 pt text gives a 10.8 pt title.
        /// </summary>
        internal static void SetTooltipFont(object sender) {
            Font oFontSys = SystemFonts.MenuFont;
            if (sender is Control) bMenuFontSys(((Control)sender).FindForm(), out oFontSys);
            if (oTooltipA.TextFont != oFontSys) {
                oTooltipA.TextFont = oFontSys;
                Font oFontTitle = oTooltipA.TitleFont;
                oTooltipA.TitleFont = new Font(oFontSys.FontFamily, oFontSys.SizeInPoints * 1.2f);
                // The old title font is disposed only after the tooltip holds its replacement;
                // system fonts are skipped because they are shared.
                if (!oFontTitle.IsSystemFont) oFontTitle.Dispose();
            }
        }
        
        internal static void SetAudioDevice(MMDevice oDev, bool bForce = false) {
            // The previous device is kept so its notification can be detached and a same-device
            // call can be detected.
            MMDevice oDevicePrev = oDevice;
            oDevice = oDev;
            // bPrepareAudioDevice looks for this ID among the active endpoints on the next
            // preparation.
            oOther.sDeviceId = oDev.ID;
            oOther.eDeviceFlow = oDev.DataFlow;
            if (oFmPref != null) oFmPref.SetBtAudioDevice();                        // null is tmAtInform_Tick
            if (oDevicePrev != null) {
                // The stored ID and preference button are already updated at this point; a same-ID
                // call without bForce returns before any rebuilding.
                if (oDevicePrev.ID == oDevice.ID && !bForce) return;                // null is bPrepareAudioDevice()
                // The old endpoint is unsubscribed before the new one is subscribed, so its
                // notifications stop arriving.
                SetVolumeNotification(oDevicePrev, false);
            }

            // The old count is compared further down to decide whether the per-channel and balance
            // forms must be rebuilt.
            int iChansCountPrev = iChansCount;
            iChansCount = oDevice.AudioEndpointVolume.Channels.Count;
            // Decibel tables are cached per device ID; GetVolumeTable runs only when no table is
            // stored for this ID yet, and its result is cached.
            fDecibelData = Params.ClAudioDevData.faGetData(oDevice.ID);
            if (fDecibelData == null) {
                GetVolumeTable();
                Params.ClAudioDevData.AddData(oDevice.ID, fDecibelData);
            }
            SetVolumeNotification(oDevice, true);
            // The baseline is set after subscribing, so the first notification from this device is
            // compared with its own current level and mute state.
            oVolLatest = new MyVol(DateTime.Now, fCurrentLevel(-1), bMuteNow);

            if (oFmMeter == null) return;
            // A single bar is used when the setting asks for it or the device reports fewer than
            // two peak values, as with a one-channel device.
            fmMeter.bSingleBar = oVolMeter.SingleBar || oDevice.AudioMeterInformation.PeakValues.Count < 2;
            fmMeter.ChangeBarSizeScale(true);

            string sInfo = "対象音量デバイス " + sAudioDeviceName(oDevice);
            // The current level, in dB or percent per bBar_dB, is compared with VolLimit. When it
            // is higher, the limit control is raised to its top value: -DecibelNormal in dB mode,
            // else 100. The status text notes the change.
            if ((decimal)fCurrentLevel(-1, bBar_dB, true) > oOther.VolLimit) {
                oFmPref.nudVolLimit.Value = bBar_dB ? -oVolNum.DecibelNormal : 100;
                sInfo += "  音量制限解除";
            }
            LogAndWriteStatusDevice(sInfo);

            // A channel index outside the new device's range is reset to -1, the index used for
            // the overall level. For example, channel 1 on a one-channel device gives a maximum
            // index of 0.
            if (oVolBar.Channel > iChansCount - 1) SetChannel(-1);
            UpdateViewSound();

            // The per-channel form is closed and reopened at its saved screen location, and
            // reopened only if it was visible. The balance form is only closed.
            if (iChansCount != iChansCountPrev) {
                if (oFmBarEach != null) {
                    bool bVisible = oFmBarEach.Visible;
                    oVolBar.BarEachBounds.Location = oFmBarEach.PointToScreen(oFmBarEach.ClientRectangle.Location);
                    // The close flag is set before Close(), the same order CloseForm uses.
                    fmBarEach.bCloseForm = true;
                    oFmBarEach.Close();
                    oFmBarEach = null;
                    if (bVisible) fmBarEach.ShowHideBarEach(true);
                }
                if (fmBalance.oFmBalance != null) {
                    fmBalance.bCloseForm = true;
                    fmBalance.oFmBalance.Close();
                }
            }
            fmMeter.ResetMeterValue();
        }

        /// <summary>
        /// A user-set display name stored under the device ID takes precedence over the device's
        /// FriendlyName.
        /// </summary>
        internal static string sAudioDeviceName(MMDevice oDev) {
            return Params.ClAudioDevData.dcDeviceName.TryGetValue(oDev.ID, out string sName) ? sName : oDev.FriendlyName;
        }
        
        /// <summary>
        /// Reads two property-store entries by key. sName follows the same override rule as
        /// sAudioDeviceName. sInfo joins the interface name, the device ID and the friendly name on
        /// separate lines for display in the name dialog.
        /// </summary>
        internal static void GetAudioDeviceInfo(MMDevice oDev, out string sName, out string sInfo) {
            string
                sFriendlyName = oDev.Properties[new Guid(0xa45c254e, 0xdf1c, 0x4efd, 0x80, 0x20, 0x67, 0xd1, 0x46, 0xa8, 0x50, 0xe0)].Value.ToString(),            // PKEY_Device_FriendlyName
                sInterfaceFN = oDev.Properties[new Guid(0x026e516e, 0xb814, 0x414b, 0x83, 0xcd, 0x85, 0x6d, 0x6f, 0xef, 0x48, 0x22)].Value.ToString();    // PKEY_DeviceInterface_FriendlyName
            if (!Params.ClAudioDevData.dcDeviceName.TryGetValue(oDev.ID, out sName)) sName = sFriendlyName;
            sInfo = "IF名: " + sInterfaceFN + "\r\n" + oDev.ID + "\r\n" + sFriendlyName;
        }

        /// <summary>
        /// Reuses the shared fmInputText instance or creates one, prefilled with the current custom
        /// name or empty. The dialog loops until the user cancels or enters a name without '&amp;'.
        /// An empty name removes the custom entry, which reverts to the default name.
        /// </summary>
        internal static void InputAudioDeviceName(MMDevice oDev, IWin32Window oOwner) {

            string sID = oDev.ID;
            GetAudioDeviceInfo(oDev, out string _, out string sInfo);

            if (oOwner == null) oOwner = Form.ActiveForm;   // dialog can be displayed at program start up while ActiveForm is null
            fmInputText oFmInputText = fmInputText.oFmInputText;
            if (oFmInputText == null) oFmInputText = new fmInputText();
            oFmInputText.tbInput.MaxLength = ciSchemeMax;   // limit length on Show()
            oFmInputText.lbMessage.Text = "音量デバイスの表示名を設定します。\r\n空白にすると既定値に戻ります。\r\n\r\n" + sInfo;
            // bDefaultName is true when a custom name exists, and that entry is removed again
            // before a new one is added.
            bool bDefaultName = Params.ClAudioDevData.dcDeviceName.TryGetValue(sID, out string sHide);
            if (!bDefaultName) sHide = "";
            oFmInputText.tbInput.Text = sHide;
            // The dialog's own StartPosition is saved and restored on both exits, so this call's
            // centering does not stick to the shared instance.
            FormStartPosition eStartupPosition = oFmInputText.StartPosition;
            oFmInputText.StartPosition = oOwner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;

            while (true) {    // bad name
                if (oFmInputText.ShowDialog(oOwner, SystemIcons.Question) != DialogResult.OK) {
                    oFmInputText.StartPosition = eStartupPosition;
                    return;
                }
                sHide = oFmInputText.tbInput.Text;
                // A name containing '&' keeps the dialog looping with a corrective message; the
                // doubled && in the label text displays as a single ampersand.
                if (sHide.IndexOfAny(new char[] { '&' }) < 0) break;
                oFmInputText.lbMessage.Text = "表示名に && を含めることはできません。\r\n修正してください。\r\n\r\n" + sInfo;
            }

            oFmInputText.StartPosition = eStartupPosition;
            // Add throws on an existing key, so any old entry is removed first. Renaming "A" to
            // "B" removes "A" and adds "B"; blank input only removes.
            if (bDefaultName) Params.ClAudioDevData.dcDeviceName.Remove(sID);
            if (sHide != "") Params.ClAudioDevData.dcDeviceName.Add(sID, sHide);

            // Only the device currently in use needs its on-screen name refreshed.
            if (oDev.ID == oDevice.ID) UpdateAudioDeviceName();
        }

        /// <summary>
        /// Refreshes the preference button, then the bar text only when audio names are shown. The
        /// main bar is used when visible and showing sound, otherwise the per-channel form when
        /// visible.
        /// </summary>
        internal static void UpdateAudioDeviceName() {
            oFmPref.SetBtAudioDevice();
            if (oVolBar.ShowAudioName) {
                if (oFmBar.Visible && eControl == EnumBar.Sound) UpdateBarTextSound();
                else if (oFmBarEach != null && oFmBarEach.Visible) fmBarEach.UpdateBarTextSound();
            }
        }

        /// <summary>
        /// Enumerates active endpoints of both data flows and fails with a message when none exist.
        /// Unless default mode is set, it searches for the saved ID; a missing device is reported
        /// and replaced by the default endpoint for the saved flow and the Multimedia role.
        /// </summary>
        private bool bPrepareAudioDevice(out string sError) {

            oDeviceEnum = new MMDeviceEnumerator();
            MMDeviceCollection oDevices = oDeviceEnum.EnumerateAudioEndPoints(EDataFlow.All, EDeviceState.DEVICE_STATE_ACTIVE);
            if (oDevices.Count == 0) {
                sError = "使用可能な音量デバイスがありません。";
                return false;
            }

            MMDevice oDev = null;
            if (!oOther.bDeviceDef) {   // device was used last time
                for (int i = 0; i < oDevices.Count; i++) {
                    if (oOther.sDeviceId == oDevices[i].ID) {
                        oDev = oDevices[i];
                        break;
                    }
                }
                if (oDev == null) {
                    string sName = Params.ClAudioDevData.dcDeviceName.TryGetValue(oOther.sDeviceId, out string sHide) ? sHide : "指定のオーディオ・デバイス";
                    string sMsg = sName + "が見つかりません。";
                    DateTime dtNow = DateTime.Now;
                    WriteStatus(dtNow, EnumFlag.Other, sMsg, true);
                    Log(dtNow, EnumFlag.Other, sMsg, sName + " " + oOther.sDeviceId);
                }
            }
            // After a fallback bDeviceDef becomes true, and SetAudioDevice stores the default
            // endpoint's ID as the current one.
            oOther.bDeviceDef = oDev == null;
            if (oOther.bDeviceDef) oDev = oDeviceEnum.GetDefaultAudioEndpoint(oOther.eDeviceFlow, ERole.Multimedia);

            // bForce makes the full setup run even when oDevice already holds the same ID.
            SetAudioDevice(oDev, true);
            oNotifyAudio = new NotifyAudio();
            int iRet = oDeviceEnum.RegisterEndpointNotificationCallback(oNotifyAudio);  // after SetAudioDevice()
            // A nonzero result is only logged; preparation still reports success.
            if (iRet != 0) LogError("RegisterEndpointNotificationCallback(): " + iRet.ToString("#,0"));

            sError = null;
            return true;
        }

        /// <summary>
        /// Renders cmbMark to a bitmap and copies a square from its right edge, centred vertically.
        /// Pixels matching the square's top-left colour become transparent. A 100 x 21 control
        /// gives iW = 17, iX = 81 and iY = 2. The combo box is disposed afterwards, and only
        /// oComboBoxMark is kept; FormClosing disposes it.
        /// </summary>
        private void CaptureComboBoxMark() {       // midashi marker of ComboBox
            using (Bitmap bmp = new Bitmap(cmbMark.Width, cmbMark.Height)) {
                cmbMark.DrawToBitmap(bmp, new Rectangle(0, 0, cmbMark.Width, cmbMark.Height));
                int iW = Math.Min(bmp.Width, bmp.Height) - 4, iX = bmp.Width - iW - 2, iY = (bmp.Height - iW) / 2;
                oComboBoxMark = new Bitmap(iW, iW);
                int iBkClr = bmp.GetPixel(iX, iY).ToArgb();
                Color cColorMask = Color.FromArgb(0, 0, 0, 0);
                for (int y = 0; y < iW; y++) {
                    int iY1 = y + iY;
                    for (int x = 0; x < iW; x++) {
                        Color c = bmp.GetPixel(x + iX, iY1);
                        if (c.ToArgb() == iBkClr) c = cColorMask;
                        oComboBoxMark.SetPixel(x, y, c);
                    }
                }
            }
            cmbMark.Dispose();
        }

        private void MuteTime(string sInfo) {

            DateTime dtNow = DateTime.Now;
            CancelCmdLineCmds();
            // A running timer means this call extends the current timed mute instead of starting a
            // new one.
            bool bCancel = tmMuteTime.Enabled;
            tmMuteTime.Stop();
            string sWinStsText;
            if (bCancel) {
                int iMuteTimeEx = oOther.MuteTimeEx;
                // A positive MuteTimeEx is seconds; otherwise its negation is a percentage of
                // MuteTime. For example, MuteTime 300 with MuteTimeEx -20 adds 60 seconds, and 0
                // adds nothing.
                decimal dcEx = iMuteTimeEx > 0 ? iMuteTimeEx : (decimal)oOther.MuteTime * -iMuteTimeEx / 100;
                deMuteTime += dcEx;
                // One decimal place is shown only for fractional totals, e.g. MuteTime 25 with -10
                // adds 2.5.
                string sEx = dcEx == (int)dcEx ? "#,0" : "#,0.0";
                sWinStsText = "時間ミュート " + dcEx.ToString(sEx) + " 秒延長(計 " + deMuteTime.ToString(sEx) + " 秒)";
            }
            else {
                // A fresh timed mute starts from now with the base duration; extensions keep the
                // original start time.
                dtMuteTime = dtNow;
                deMuteTime = oOther.MuteTime;
                sWinStsText = string.Format("時間ミュート {0:#,0} 秒{1}", oOther.MuteTime, bMuteNow ? " 既にミュート中" : "");
            }
            sWinStsText += string.Format(" {0:H:mm:ss} まで", dtMuteTime.AddSeconds((double)deMuteTime));
            // Muting is requested only when the device is not already muted.
            if (!bMuteNow) bSetMute(new SetVolumeMute { Flag = EnumFlag.Manual, Status = "", Info = sInfo, Request = EnumRequest.Mute, State = EnumState.Manual });
            WriteStatus(dtNow, EnumFlag.Other, sWinStsText, false);
            Log(dtNow, EnumFlag.Other, sWinStsText);
            // Remaining time is the total minus the seconds since start, truncated to whole
            // seconds before scaling to milliseconds. A total of 360 with 100 elapsed gives
            // 260000.
            int iInterval = (int)(deMuteTime - (decimal)(dtNow - dtMuteTime).TotalSeconds) * 1000;
            // A timer interval must be positive, so a remaining time of zero or less runs the tick
            // handler directly.
            if (iInterval > 0) {
                tmMuteTime.Interval = iInterval;
                tmMuteTime.Start();
            }
            else {
                TmMuteTimeTick(tmMuteTime, null);
            }
        }

        /// <summary>
        /// Stops and reports the timed mute only if it was running, and returns whether it was.
        /// </summary>
        private bool CancelMuteTimeIf() {
            bool bCanceled = tmMuteTime.Enabled;
            if (bCanceled) {
                DateTime dtNow = DateTime.Now;
                tmMuteTime.Stop();
                string sMsg = "時間ミュート キャンセル";
                WriteStatus(dtNow, EnumFlag.Other, sMsg, false);
                Log(dtNow, EnumFlag.Other, sMsg);
            }
            return bCanceled;
        }

        /// <summary>
        /// Builds four submenu items from the matching preference combo box, checking the one whose
        /// index equals the enum's integer value. The parent shows Checked for Both, Unchecked for
        /// None and Indeterminate otherwise.
        /// </summary>
        private static void AddFadeMuteMenu(bool bManual, ToolStripMenuItem oItem) {
            EMuteFade e = bManual ? Params.VolSetgs.Fade.MuteManual : Params.VolSetgs.Fade.MuteAuto;
            oItem.CheckState = (e == EMuteFade.Both ? CheckState.Checked : (e == EMuteFade.None ? CheckState.Unchecked : CheckState.Indeterminate));
            int iEnum = (int)e;
            Library.ComboBoxA cm = bManual ? oFmPref.cmbFadeMuteM : oFmPref.cmbFadeMuteA;
            for (int i = 0; i < 4; i++) Util.AddMenuItem(oItem, cm.Items[i].ToString(), "NMUB"[i].ToString(), i, true, i == iEnum);
            oItem.DropDownItemClicked += new ToolStripItemClickedEventHandler((sndr, ea) => {
                var oMenuItem = (ToolStripMenuItem)ea.ClickedItem;
                // Clicking the already checked item does nothing.
                if (oMenuItem.Checked) return;
                int iIndex = (int)oMenuItem.Tag;
                // bIgnore is forced false while the combo index is set and then restored to its
                // earlier value.
                bool bIgnorePrev = fmPreference.bIgnore;
                fmPreference.bIgnore = false;
                cm.SelectedIndex = iIndex;
                fmPreference.bIgnore = bIgnorePrev;
            });
        }

        private void ResetSettings(IWin32Window owner) {
            // Nothing happens unless the user confirms with OK.
            if (MBox(owner, "すべての設定を既定値に戻して再起動します。\r\n\r\n（注意）現在の設定は破棄されます。", MBBtns.OKCancel, MBDBtn.Bt2) != DialogResult.OK) return;

            // When the restart cannot be arranged, the form stays open and settings are untouched.
            if (!bRestartApplication(true)) return;
            // CloseOnly passes the hide branch in FormClosing. Because Close() reports
            // UserClosing, the ini file is not written, so the current settings are not saved over
            // the reset.
            eCloseRequest = EnumCloseRequest.CloseOnly;
            this.Close();
        }

        private static void ExtSchemeChangedIf() {
            Guid oScheme = oPowerSetting.oScheme;
            string sScheme = oPowerSetting.sScheme;
            // oSchemeSetd holds the plan the program last set or accepted; any other current plan
            // counts as an external change.
            if (oScheme == oSchemeSetd) return;
            bool bInform = oVolBar.ExtSchemeChg.HasFlag(EExtSchemeChg.Inform),
                bBack = oVolBar.ExtSchemeChg.HasFlag(EExtSchemeChg.Back);
            // The plan to return to is named only when going back, with "?" when its name cannot
            // be found.
            string sSchemeSetdF = bBack ? Util.sPowerSchemeFrendyName(ref oSchemeSetd) ?? "?" : null;
            
            string sText;
            if (bInform) {
                NotifyIcon niInform = oNotifyIconInform();
                if (niInform == null) return;
                sText = bBack ? "「" + sScheme + "」への変更を「" + sSchemeSetdF + "」に戻す" : sScheme;
                // Long texts are cut to 62 characters plus "..", e.g. 70 characters become 64.
                if (sText.Length > 64) sText = sText.Substring(0, 62) + "..";
                niInform.ShowBalloonTip(oVolTime.InformTime, sMyName + " 外部電源プラン変更", sText, ToolTipIcon.Info);
            }
            
            sText = "外部からの電源プラン「" + sScheme + "」への変更";
            if (bBack) {
                // On success the recorded plan stays the same; on failure the external plan is
                // accepted as the new recorded one.
                bool bRet = bSetPowerActiveScheme(oSchemeSetd, false);
                sText += "を「" + sSchemeSetdF + "」に戻す" + (bRet ? null : " 失敗");
                if (bRet) oScheme = oSchemeSetd;
            }
            oSchemeSetd = oScheme;

            // Status and log use the time of the plan change, not the current time.
            WriteStatus(oPowerSetting.dtScheme, EnumFlag.Other, sText, false);
            Log(oPowerSetting.dtScheme, EnumFlag.Other, sText);

            Util.Delay(500).Wait();
        }

        private static void RestorePowerScheme() {
            // SchemeExit is the plan stored by fmBar_FormClosing at its last run.
            Guid oScheme = oVolBar.SchemeExit;
            if (oPowerSetting.oScheme != oScheme) {
                string sText;
                // A plan no longer in loScheme cannot be reapplied and is only reported.
                if (!oPowerSetting.loScheme.Exists(g => g == oScheme)) {
                    sText = "終了時の電源プランが存在しない（削除された）ため復元できません。";
                }
                else {
                    Guid oGuid = oSchemeSetd;
                    // oSchemeSetd is set before the plan is activated, so ExtSchemeChangedIf does
                    // not treat this change as external. On failure the old value is put back.
                    oSchemeSetd = oScheme;
                    if (NativeMethods.PowerSetActiveScheme(System.IntPtr.Zero, ref oVolBar.SchemeExit) != 0) {
                        sText = "終了時の電源プランの復元に失敗";
                        oSchemeSetd = oGuid;
                    }
                    else {
                        sText = "終了時の電源プランに復元";
                        if (oVolBar.ExtSchemeChg.HasFlag(EExtSchemeChg.Inform)) {
                            NotifyIcon niInform = oNotifyIconInform();
                            if (niInform != null) niInform.ShowBalloonTip(oVolTime.InformTime, sMyName + " 外部電源プラン変更", sText, ToolTipIcon.Info);
                        }
                    }
                }
                DateTime dtNow = DateTime.Now;
                WriteStatus(dtNow, EnumFlag.Other, sText, false);
                Log(dtNow, EnumFlag.Other, sText, oScheme.ToString());
            }
        }

        private bool RestartIfDpiChanged() {
            // Reads the raw DPI of the window's monitor; a failed call or an unchanged value gives
            // false.
            int iRet = WindowDpi(Handle, NativeMethods.MDT_DPI.RAW, out int dpi, out int _);
            if (iRet != 0 || dpi == DpiRaw) return false;

            int dpiPrev = DpiRaw;
            Func<bool> oFunc = () => {
                // A restart is needed only when the DPI differs from the startup value, so
                // returning to the startup DPI restarts nothing.
                bool bRestart = dpi != DpiRawStartX;
                if (bRestart && !oSetgs.oOther.NoConfirmDpiChanged) {
                    double dScale = DpiScaleV * 100;
                    if (MBox(
                            "ディスプレイの解像度が変わりました。再起動します。（Shift を押しながら［OK］すると、今後、このメッセージを省略し直ちに再起動します）\n\n（参考）\n" +
                            $"起動時(EFFECTIVE) {DpiEffective} dpi、RAW {DpiRawStartX} dpi、スケール {(int)Math.Round(dScale)} %\n" +
                            $"変更前 RAW {dpiPrev} dpi、現在 RAW {dpi} dpi、スケール {(int)Math.Round(dScale * DpiRawStartX / dpi)} %", MBBtns.OKCancel) == DialogResult.OK) {
                        // Holding Shift while pressing OK turns off later confirmations.
                        oSetgs.oOther.NoConfirmDpiChanged = ModifierKeys == Keys.Shift;
                    }
                    else {
                        bRestart = false;
                    }
                }
                if (bRestart) bRestart = bRestartApplication();
                if (bRestart) {
                    // IniUpdate makes FormClosing write the ini file before the restart.
                    eCloseRequest = EnumCloseRequest.IniUpdate;
                    this.Close();
                }
                return bRestart;
            };
            // The closure shows a message box and closes the form, so it is marshalled to the UI
            // thread when called from another thread.
            return InvokeRequired ? (bool)Invoke(oFunc) : oFunc();
        }

        private void DisplaySettingsChanged(object sender, EventArgs e) {       // OS events(Microsoft.Win32.SystemEvents.DisplaySettingsChanged) handler
            RestartIfDpiChanged();
        }

        private void PrepareDpiScaling() {
            // GetDpiForMonitor(RAW()) is faster than GetDeviceCaps

            int dpi, iRet;
            // Uses the monitor under the cursor, since no window position is available at this
            // point.
            if (!NativeMethods.GetCursorPos(out NativeMethods.POINT oPoint) && CMy.DevEnv) {
                iRet = Marshal.GetLastWin32Error();
                MBox($"PrepareDpiScaling(): GetCursorPos failed. {sWin32Error(iRet)}");
            }
            IntPtr hMonitor = NativeMethods.MonitorFromPoint(new Point(oPoint.X, oPoint.Y), 2);
            iRet = NativeMethods.GetDpiForMonitor(hMonitor, NativeMethods.MDT_DPI.RAW, out DpiRawStartX, out DpiRawStartY);
            if (iRet != 0 && CMy.DevEnv) MBox($"PrepareDpiScaling(): GetDpiForMonitor(RAW) failed. {sWin32Error(iRet)}");
            // DpiRaw starts equal to the startup raw DPI, and RestartIfDpiChanged compares against
            // it.
            DpiRaw = DpiRawStartX;
            iRet = NativeMethods.GetDpiForMonitor(hMonitor, NativeMethods.MDT_DPI.EFFECTIVE, out DpiEffective, out dpi);
            if (iRet != 0 && CMy.DevEnv) MBox($"PrepareDpiScaling(): GetDpiForMonitor(RAW) failed. {sWin32Error(iRet)}");
            DpiScaleV = 1;
            if (iRet == 0) {
                // Effective DPI over 96 gives the scale, e.g. 144 gives 1.5 and sets DpiScaling. A
                // failed call leaves the scale at 1.
                float scale = DpiEffective / (float)96;
                if (scale != 0) DpiScaleV = scale;
            }
            DpiScaling = DpiScaleV != 1;

            // The handler is removed again in fmBar_FormClosing.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(DisplaySettingsChanged);
        }

        internal static void NewInfoWeb() {
            // With Shift held the link is copied instead of opened.
            if (ModifierKeys == Keys.Shift) {
                if (!bWriteToClipboard(CMy.LatestInfoUrl, out string sError) && CMy.DevEnv) MBox("NewInfoWeb(): bWriteToClipboard()\r\n" + sError, sMyName + " DEVENV");
            }
            else {
                // The returned process object is disposed right away; it may be null, which the
                // null-conditional call allows.
                Process.Start(CMy.LatestInfoUrl)?.Dispose();
                AboutC oAboutC = AboutC.About;
                if (oAboutC != null) oAboutC.LlInfoLatest.LinkVisited = true;
            }
        }

        internal void Volume_OnVolumeNotification(AudioVolumeNotificationData oData) {
            // Notifications arriving after a close request are ignored.
            if (eCloseRequest != EnumCloseRequest.None) return;
            
            // "If you are getting this notification call back from another thread other than your main UI thread, you may get problems"
            // https://naudio.codeplex.com/discussions/566606
            //  fmBar.Volume_OnVolumeNotification():System.Runtime.InteropServices.ExternalException: 'ハンドルが無効です。 (0x80070006 (E_HANDLE))'
            //      at System.Drawing.Graphics.Clear(Color color)
            
            if (InvokeRequired) {   // Program started from Startup during night time
                // The call re-enters itself synchronously on the UI thread and then returns.
                dlgVoid oFunc = () => { Volume_OnVolumeNotification(oData); };
                Invoke(oFunc);
                return;
            }

            DateTime dtNow = DateTime.Now;
            float flVolCurrent = oData.MasterVolume;
            if (bLimitVolume) {
                float flVolLimit = oOther.VolLimitScalar;
                // The excess above the limit is measured in percentage points. With a limit of
                // 0.50 and a level of 0.55, 5 is compared with cdVolSameRange. When bVolumeLimit
                // handles it, nothing else runs.
                if ((flVolCurrent - flVolLimit) * 100d > cdVolSameRange && bVolumeLimit(EnumFlag.External)) return;
            }

            fmMeter.UpdateMeterAck(true, EnumAck.MuteLevel);

            if (oVolBar.DeltaIndex >= 0) UpdateDelta();

            bool bUpdated = true;       // bSetMute() when false
            bool bMeusure;
            // Only changes bVolIsMyVol classifies as not the program's own are logged as external.
            bool bSound = bVolIsMyVol(flVolCurrent, oData.Muted, out bool bMute, out bMeusure);   // bMeusure is true when bMute is false

            if (!bSound) {
                
                // Within ResumeExt seconds after resume, a drift under 0.02 with the same mute
                // state only refreshes the date. Returning before the level update keeps the old
                // baseline, so repeated small drifts do not add up.
                if (dtNow.Subtract(dtPowerModeResume).TotalSeconds < oOther.ResumeExt && Math.Abs(flVolCurrent - oVolLatest.Level) < 0.02 && oVolLatest.Mute == oData.Muted) {
                    oVolLatest.Date = dtNow;
                    Log(dtNow, EnumFlag.Program, "AfterResume", "SameRange");
                    return;     // for NVIDIA audio driver which changes 0.999 very often
                                // "last weird sounds" sometimes changes to 0.0x just after resume from suspend
                }
                if (!bMute) {
                    // When an external change cancels automatic volume, the view refresh at the
                    // end is skipped.
                    if (bVolAuto && oVolTime.ManualCancel) bUpdated = false;
                    if (bVolAuto && oVolTime.ManualCancel) CancelAuto(dtNow, EnumState.Manual, EnumFlag.External.ToString(), true);
                    float flCurrentDB = bBar_dB ? fToDecibel(flVolCurrent) : flVolCurrent;
                    string sText = "音量 " + sVolumeLevel(flCurrentDB, bBar_dB);
                    string sInfo = $"Latest: {oVolLatest.Level * 100:0.000}, Current: {flVolCurrent * 100:0.000}, Abs(Diff): {Math.Abs(oVolLatest.Level - flVolCurrent) * 100:0.000}";
                    Log(dtNow, EnumFlag.External, sText, sInfo);
                    WriteStatus(dtNow, EnumFlag.External, sText, true);
                    UpdateVolHistory(new SetVolumeMute { Request = EnumRequest.External });
                }
                else if (!bMeusure) {
                    bUpdated = bUpdated || !bVolAuto;
                    if (bVolAuto && oVolTime.ManualCancel) CancelAuto(dtNow, EnumState.Manual, EnumFlag.External.ToString(), true);
                    string sMute = csMute + (oData.Muted ? "" : "解除");
                    Log(dtNow, EnumFlag.External, sMute);
                    WriteStatus(dtNow, EnumFlag.External, sMute, true);
                }
            }

            // The baseline is updated after classification, so the next notification is compared
            // with this one.
            oVolLatest.Level = flVolCurrent;
            oVolLatest.Mute = oData.Muted;
            oVolLatest.Date = dtNow;
            
            int iChanTarget = oVolBar.Channel;
            if (iChanTarget != -1) _ = fCurrentLevel(iChanTarget);    // refresh oChans value

            // The sound view is refreshed unless automatic volume was just cancelled by an
            // external change.
            if (bUpdated) UpdateViewSound();
        }

        protected override bool IsInputKey(Keys oKeyData) {          // End/Home/Left/Up/Right/Down key eats dialog default button
            Keys eKeyCode = oKeyData & Keys.KeyCode;
            // Keys.End through Keys.Down covers the six navigation keys; returning true makes the
            // form take them as ordinary input, and other keys fall back to the base rule.
            bool bEat = (eKeyCode >= Keys.End && eKeyCode <= Keys.Down);
            if (bEat) return true;
            return base.IsInputKey(oKeyData);
        }

        private void fmBar_FormClosing(object sender, FormClosingEventArgs e) {
            // An ordinary user close only hides the bar, so the program keeps running in the tray.
            if (e.CloseReason == CloseReason.UserClosing && eCloseRequest == EnumCloseRequest.None) {
                ShowHideBar(false);
                e.Cancel = true;
                return;
            }

            niSound.Visible = niCpuMax.Visible = false;
            string sCloseReason = e.CloseReason.ToString();
            Log(DateTime.Now, EnumFlag.Other, "fmBar FormClosing()", sCloseReason);
            // On Windows shutdown, session-end silencing runs when bSilentNeed asks for it. The
            // level, mute and state are captured first so the follow-up step can compare or
            // restore them.
            if (e.CloseReason == CloseReason.WindowsShutDown) {
                EnumSilent eSilent = EnumSilent.SessionEnd;
                if (bSilentNeed(eSilent)) {
                    float flVolSave = fCurrentLevel(-1, false);
                    bool bMuteSave = bMuteNow;
                    EnumState eStateSave = eState;

                    float flVol = flVolSave;
                    SilentProc(eSilent, out flVol, flVolSave, bMuteSave);
                    SilentProcPost(eSilent, flVol, flVolSave, bMuteSave, eStateSave, sCloseReason);
                }
            }

            // Notifications and system events registered during setup are detached before any form
            // or resource is torn down.
            oDevice.AudioEndpointVolume.OnVolumeNotification -= Volume_OnVolumeNotification;
            oDeviceEnum.UnregisterEndpointNotificationCallback(oNotifyAudio);
            MouseWheel -= fmBar_MouseWheel;

            Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(PowerModeChanged);

            NativeMethods.WTSUnRegisterSessionNotification(hThisHandle);

            Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= new EventHandler(DisplaySettingsChanged);

            foreach (IntPtr h in lhNotifyHandle) if (h != IntPtr.Zero) NativeMethods.UnregisterPowerSettingNotification(h);
            // Hotkeys are unregistered for every command index.
            for (int i = 0; i < saCommand.Length; i++) UnRegisterHotKey(i, false);

            System.Windows.Forms.Timer[] aTm = { tmAtInform, tmBarObject, tmCursor, tmFade, tmHotKey, tmMaster, tmPowerScheme, tmSaver, tmStatus, tmTopMost, tmVolAuto };
            // All listed timers stop so no tick runs against objects being disposed.
            foreach (System.Windows.Forms.Timer tm in aTm) tm.Stop();

            // Stores the current plan for RestorePowerScheme.
            oVolBar.SchemeExit = oPowerSetting.oScheme;
            // The ini file is written for IniUpdate or any close not reported as UserClosing, such
            // as a shutdown. A plain CloseOnly close from code skips it.
            if (eCloseRequest == EnumCloseRequest.IniUpdate || e.CloseReason != CloseReason.UserClosing) {
                if (!Params.bWriteIniFile(out string sError)) MBox(sError);
            }

            if (oMngClass != null) oMngClass.Dispose();

            // initially, font properties of controls on oFmMeter and oFmPref are CorrectDpiScaling() set, so don't Dispose for ResizeControls. do after FormClosing every time
            // ... oFmPref.lbCsName.Font is not disposed if it is replaced with suffix-E font (not SystemFonts.MessageBoxFont). this disposes too

            oaFontDispose = new Font[] {
                oFmMeter.lbPeak0.Font, oFmMeter.lbAck.Font, oFmMeter.lbTick0.Font,
                oFmPref.btNumFont.Font, oFmPref.btCursorFont.Font, oFmPref.btVolLimitFont.Font, oFmPref.btStsFont.Font,
                oFmPref.btMeterFont.Font, oFmPref.btMeterAxisFont.Font, oFmPref.btMeterAckFont.Font,
                oFmPref.btIconFont.Font, oFmPref.btIconFontMute.Font, oFmPref.btIconPassiveFont.Font, oFmPref.btIconActiveFont.Font
            };
            oaImageDispose = new Image[] {
                oFmPref.rbI0.Image, oFmPref.rbI1.Image, oFmPref.rbI2.Image, oFmPref.rbI3.Image,
                oFmPref.rbI4.Image, oFmPref.rbI5.Image, oFmPref.rbI6.Image, oFmPref.rbI7.Image,
                oFmPref.pbIcon0.Image, oFmPref.pbIcon0.Image, oFmPref.pbIcon1.Image, oFmPref.pbIcon2.Image,
                oFmPref.pbIcon3.Image, oFmPref.pbIcon4.Image, oFmPref.pbIcon5.Image, oFmPref.pbIcon6.Image, oFmPref.pbIconMute.Image
            };

            // The shared color and font dialogs are disposed once, with the main form.
            fmPreference.colorDialog.Dispose();
            fmPreference.fontDialog.Dispose();

            if (oaTschTooltip != null) {        // mouse may still not leave, so dispose explicitly instead of tooltip.Dispose()
                foreach (ToolStripControlHost tsch in oaTschTooltip) {
                    foreach (Control ctrl in tsch.Control.Controls) {
                        tsch.Control.Controls.Remove(ctrl);     // this removal is necessary startup mouse was on tooltip (this results name,value controls are disposed twice)
                        ctrl.Dispose();
                    }
                    tsch.Control.Dispose();
                    tsch.Dispose();
                }
                oaTschTooltip = null;
            }

            // The three context menus dispose their items through Util.DisposeMenuItems.
            Util.DisposeMenuItems(ctMenuStripFm);
            Util.DisposeMenuItems(ctMenuStripNi);
            Util.DisposeMenuItems(ctPowerScheme);

            // Companion forms are closed through CloseForm, which sets each form's close flag
            // first where one exists.
            CloseForm(oFmPref, ref fmPreference.bCloseForm);
            CloseForm(fmLog.oFmLog, ref fmLog.bCloseForm);
            CloseForm(oFmMeter, ref fmMeter.bCloseForm);
            CloseForm(fmReciever.oFmReciever);
            CloseForm(fmBalance.oFmBalance, ref fmBalance.bCloseForm);
            CloseForm(oFmBarEach, ref fmBarEach.bCloseForm);
            if (oTooltipA != null && !oTooltipA.IsDisposed) {       // if FormClosed() goes on hourse, tooltip.Hided is not called (bDisableShowNew doesn't help this)
                oTooltipA.bDisableShowNew = true;
                CloseForm(oTooltipA);
            }
            CloseForm(fmCmdHotKey.oFmCmdHotKey, ref fmCmdHotKey.bCloseForm);
            CloseForm(fmInputRun.oFmInputRun);
            CloseForm(fmInputText.oFmInputText);
            CloseForm(fmMeter.oFmDialog, ref fmDialog.bCloseForm);

            btLower.Image = null;   // GDI+ avoid error
            oComboBoxMark.Dispose();    // Dispose() it doesn't raise ObjectDisposedException when CloseForm() calls through bfmFill() etc., so code carefully
        }

        /// <summary>
        /// Null forms are skipped. Dispose runs only when Close() has not already disposed the
        /// form.
        /// </summary>
        private void CloseForm(Form oForm) {      // close by myself
            if (oForm == null) return;
            oForm.Close();
            if (!oForm.IsDisposed) oForm.Dispose();
        }

        /// <summary>
        /// The flag is set before Close(), so it is already true while the form's closing events
        /// run.
        /// </summary>
        private void CloseForm(Form oForm, ref bool bCloseForm) {    // close by myself
            if (oForm == null) return;
            bCloseForm = true;
            oForm.Close();
            if (!oForm.IsDisposed) oForm.Dispose();
        }
    }
}
