/*
 * Handlers for the main bar form's timers, menus and label double-clicks. They rebuild the
 * power-scheme combo boxes when the scheme list changes, and start the silence procedure on
 * session lock or when a screen saver starts. They re-register hot keys through a one-shot timer
 * that alternates between sending a probe key and waiting for a timeout, step a volume fade, and
 * return the bar to its master channel or toggled object. Most state is static and shared, such as
 * oFmBar, oFmPref, oPowerSetting and oOther. The tooltip menu's opening handler sets bParamNi,
 * bTooltipNudShown and the numeric controls, and its closing handler reads them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using CoreAudioApi;

namespace EeSilent
{
    /// <summary>メイン フォーム</summary>
    internal partial class fmBar
        : Form
    {
        #region イベント

        /// <summary>システム設定の値に変化があったときのイベントハンドラ</summary>
        private static void PowerSchemeListChanged()
        {
            //  リストを開いていたら、閉じて、
            if (oFmBar.ctPowerScheme.Visible)
            {
                // If the scheme drop-down is open, it is closed before the combo boxes are
                // rebuilt. btLower_Click is then called directly with null sender and args, so
                // that handler must not depend on them.
                oFmBar.ctPowerScheme.Close();
                oFmBar.btLower_Click(null, null);
            }

            //  システム設定の値の名前一覧 をドロップダウンリストに再設定
            SetCmbPowerScheme(oFmPref.cmbPsPowerScheme);
            // The two scheme pickers are always refreshed. The AC/DC pickers are refreshed only
            // when bBattery is set.
            SetCmbPowerScheme(oFmPref.cmbAtPowerScheme);
            if (bBattery)
            {
                SetCmbPowerScheme(oFmPref.cmbSchemeAC);
                SetCmbPowerScheme(oFmPref.cmbSchemeDC);
            }

            // sBtWitdhMax is cleared before UpdateButton runs, so UpdateButton sees null and not a
            // value left from the old list.
            oPowerSetting.sBtWitdhMax = null;
            oFmBar.UpdateButton();

            // Only a CPU min/max bar is affected. A visible bar reapplies its settings at once. A
            // hidden one has eControlBar reset to None.
            switch (eControl)
            {
                case EnumBar.CpuMin:
                case EnumBar.CpuMax:
                    if (oFmBar.Visible)
                        ApplySettings(-1);
                    else
                        eControlBar = EnumBar.None;
                    break;
            }
        }

        /// <summary>ドロップダウンリスト要素を再設定</summary>
        /// <param name="oCombo">設定対象</param>
        internal static void SetCmbPowerScheme(ComboBox oCombo)
        {
            // Items[0] is a fixed leading entry that is kept across rebuilds, so the combo box
            // must never be empty here. Its leading spaces set the indent given to every scheme
            // name.
            int i;
            int iSelect = oCombo.SelectedIndex;
            string sText = oCombo.Items[0].ToString();

            int iDef;
            // Counts the leading spaces of the first item. For example, "  (default)" gives iDef =
            // 2. If every character is a space, iDef equals the length.
            for (iDef = 0; iDef < sText.Length; ++iDef)
            {
                if (sText[iDef] != ' ')
                    break;
            }

            string sSelect = null;  // 再設定後に選択すべき値
            string[] saScheme = oPowerSetting.saScheme;
            bool bSaScheme = (saScheme != null);
            // Only an index above 0 is a scheme entry. For -1 (no selection) or 0 (the leading
            // item), sSelect stays null. The indent is stripped so the text can be compared with
            // the raw names in saScheme.
            if (iSelect > 0)
                sSelect = oCombo.SelectedItem.ToString().Substring(iDef);

            //  未ロードか、前回と設定値が異なっていたら
            if (oCombo.Tag == null ||
                (string)oCombo.Tag != oPowerSetting.sSchemeJoin)
            {
                oCombo.Items.Clear();

                // One slot for the leading item plus one per scheme. When saScheme is null, only
                // the leading item is put back.
                string[] saText =
                    new string[1 + (bSaScheme ? saScheme.Length : 0)];

                saText[0] = sText;

                //  設定値の名前一覧
                if (bSaScheme)
                {
                    //  名前の字下げ
                    string sIndent = iDef == 0 ? null : new string(' ', iDef);

                    for (i = 0; i < saScheme.Length; ++i)
                        saText[i + 1] = sIndent + saScheme[i];
                }

                //  名前の配列を追加
                oCombo.Items.AddRange(saText);

                //  以前に選択していた値を再設定
                if (iSelect > 0)
                {
                    // Finds the previously selected name in the new list. If it is found at
                    // position i, it is selected at index i + 1. For example, a name now at
                    // saScheme[2] becomes SelectedIndex 3. A name that is no longer there falls
                    // back to 0, the leading item.
                    for (i = 0; i < saScheme.Length; ++i)
                    {
                        if (saScheme[i] == sSelect)
                            break;
                    }
                    iSelect = i < saScheme.Length ? i + 1 : 0;
                }
                oCombo.SelectedIndex = iSelect;

                // Tag is updated last, so the next call with the same joined list returns early.
                oCombo.Tag = oPowerSetting.sSchemeJoin;
            }
        }

        /// <summary>セッションのロック、ロック解除で呼び出され、警告動作する</summary>
        /// <param name="iWParam">通知されたイベント</param>
        private static void SessionLockRecieved(int iWParam)
        {
            // The notification can arrive off the UI thread. Invoke runs SessionLock synchronously
            // on the form's thread.
            if (oFmBar.InvokeRequired)
                oFmBar.Invoke((dlgVoid)delegate { SessionLock(iWParam); });
            else
                SessionLock(iWParam);
        }
        private static void SessionLock(int iWParam)
        {
            string sLog = "";
            // On lock, the silence procedure runs only when bSilentNeed allows it. Level, mute and
            // state are captured before SilentProc so that SilentProcPost can compare them with
            // the result.
            if (iWParam == 7)   // WTS_SESSION_LOCK
            {
                sLog = "SessionLock";
                if (bSilentNeed(EnumSilent.Lock))
                {
                    float fLevel = fCurrentLevel(-1, false, false, true);
                    bool bMuteNow_ = bMuteNow;
                    EnumState eStatePrev = eState;
                    float fSetLevel = fLevel;
                    SilentProc(EnumSilent.Lock, out fSetLevel, fLevel, bMuteNow_);
                    SilentProcPost(EnumSilent.Lock, fSetLevel, fLevel, bMuteNow_, eStatePrev, "SessionLock");
                }
            }
            else if (iWParam == 8)  // WTS_SESSION_UNLOCK
                sLog = "SessionUnlock";

            // Only the lock and unlock codes are logged. Any other code logs nothing but still
            // reaches the re-registration below.
            if (sLog != "")
                Log(DateTime.Now, EnumFlag.Program, sLog);

            // Registration is renewed after every notification, whatever its code.
            UnregAndRegisterSessionNotification(false);
        }

        /// <summary>フォーム右クリックメニューを閉じた</summary>
        private void ctMenuStripFm_Closed(object sender,
                                          ToolStripDropDownClosedEventArgs e)
        {
            // メニュー閉じた時間
            dtContextMenu = DateTime.Now;

            // bFmBarContextMenu is cleared here, so StopStartTmAck(false) runs once per opening of
            // the menu from the bar.
            if (bFmBarContextMenu)
            {
                bFmBarContextMenu = false;
                fmMeter.StopStartTmAck(false);
            }
        }

        /// <summary>ホットキー一時的登録解除の登録用タイマー イベント</summary>
        private void tmHotKey_Tick(object sender, EventArgs e)
        {
            // tmHotKey works as a one-shot timer. It is stopped on entry, and each branch restarts
            // it in the next mode.
            tmHotKey.Stop();

            Params.VolSetgs.ClHotKeyRecover oHotKeyRecover = oSetgs.oHotKeyRecover;

            switch (oHotKeyRecover.TimerUse)
            {
                // Timeout mode means the key sent earlier led to no reset of this timer. Hot keys
                // are unregistered and registered again. Polling starts again only if the Periodic
                // bit is set and the dummy hot key is registered.
                case Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Timeout:
                    {
                        string sOpe = string.Format("{0} msec", oHotKeyRecover.Timeout);
                        Log(DateTime.Now, EnumFlag.Program, "HotKeyRecover Timeout.", sOpe);
                        UnregistRegistHotKey(false);

                        //  定期
                        if ((oHotKeyRecover.Recover & Params.VolSetgs.ClHotKeyRecover.EnumRecover.Periodic) != 0 &&
                            oOther.HotKey[(int)EnumHotKey.HKDummy].Registed)
                            StartTmHotKey(Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Polling);
                    }
                    break;
                case Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Polling:
                case Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Resume:
                    //  一時的に解除する操作キーを送る
                    if (oHotKeyRecover.Recover != 0 &&
                        oOther.HotKey[(int)EnumHotKey.HKDummy].Registed)
                    {
                        // The send time is recorded and the Timeout timer started before
                        // SendKeys.Send. That way the timer is already running when the sent key
                        // comes back.
                        DateTime dtSendDate = DateTime.Now;
                        oHotKeyRecover.SendDate = dtSendDate;
                        StartTmHotKey(Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Timeout);

                        try
                        {
                            System.Windows.Forms.SendKeys.Send(oHotKeyRecover.SendKeyData);
                        }
                        catch (Exception ex)
                        {
                            // If the send fails, the Timeout timer is stopped and Polling
                            // restarts. break skips the success log below.
                            tmHotKey.Stop();
                            Log(dtSendDate, EnumFlag.Program, "tmHotKey_Tick(): SendKeys.Send(Recover) Exception", ex.Message);
                            StartTmHotKey(Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Polling);
                            break;
                        }

                        Log(dtSendDate, EnumFlag.Program, string.Format("SendKeys.Send(\"{0}\")", oHotKeyRecover.SendKeyData), oHotKeyRecover.TimerUse.ToString());
                    }
                    break;
            }
        }

        /// <summary>マスタに戻る用タイマーのイベント</summary>
        private void tmMaster_Tick(object sender, EventArgs e)
        {
            // Switches the channel back to master. The status text shows MasterTime with the "#,0"
            // format, so 1234.5 is shown as "1,235".
            bExecuteCommand(EnumCmd.Master, Library.Util.sMethodName(), false, EnumRequest.Direct);

            DateTime dtNow = DateTime.Now;
            double dMasterTime = oVolBar.MasterTime;
            string sFormat = "音量チャンネルをマスタに設定（{0:#,0} 秒経過）";
            string sText = string.Format(sFormat, dMasterTime);

            WriteStatus(dtNow, EnumFlag.Other, sText);
            Log(dtNow, EnumFlag.Other, sText, Library.Util.sMethodName());

            // The meter's acknowledgement display is refreshed only when it is shown and
            // bAckVolBar is not set.
            if (fmMeter.bAckShow && !bAckVolBar)
                fmMeter.UpdateMeterAck(false, fmMeter.eMeterAck, "");
        }

        /// <summary>フェードを行うタイマーのイベント</summary>
        private void tmFade_Tick(object sender, EventArgs e)
        {
            // A tick can still arrive after Fading was cleared elsewhere. The timer stops itself
            // in that case.
            if (!Params.VolSetgs.Fade.Fading)
            {
                tmFade.Stop();
                return;
            }

            DateTime dtNow = DateTime.Now;
            double dSecFromStart;
            float fTargetVolume;
            bool bDecibel = Params.VolSetgs.Fade.Decibel;
            EnumRequest eRequest = EnumRequest.Fader;
            bool bMuting = false;

            // Linear ramp: level = Speed × seconds since StartDate + StartValue. For example,
            // StartValue 0.2, Speed 0.05 and 4 s elapsed give 0.4.
            if (dtNow <= Params.VolSetgs.Fade.EndDate)
            {
                dSecFromStart = dtNow.Subtract(Params.VolSetgs.Fade.StartDate).TotalSeconds;
                fTargetVolume = (float)(Params.VolSetgs.Fade.Speed * dSecFromStart + Params.VolSetgs.Fade.StartValue);
            }
            else
            {
                // Once EndDate has passed, the exact Target is set, which avoids overshooting the
                // ramp. The fade is marked finished and the request becomes FadeComplete. A muting
                // fade instead restores AfterLevel, and when AfterMute is set, mute is applied
                // before the level is written.
                tmFade.Stop();
                fTargetVolume = Params.VolSetgs.Fade.Target;
                Params.VolSetgs.Fade.Fading = false;
                eRequest = EnumRequest.FadeComplete;
                bMuting = Params.VolSetgs.Fade.Muting;
                if (bMuting)
                {
                    Params.VolSetgs.Fade.Muting = false;
                    fTargetVolume = Params.VolSetgs.Fade.AfterLevel;
                    if (Params.VolSetgs.Fade.AfterMute)
                        bSetMute(new SetVolumeMute { Mute = true, Request = EnumRequest.Fader });
                }
            }

            // The same call serves both intermediate steps and the final step. Only the level and
            // request differ.
            bSetVolume(new SetVolumeMute { Level = fTargetVolume, Decibel = bDecibel,
                                           Channel = Params.VolSetgs.Fade.Channel, Request = eRequest });

            // The rest runs only on the completing tick.
            if (!Params.VolSetgs.Fade.Fading)
            {
                if (bMuting)
                {
                    // Reads the current per-channel balance into lfLevels and writes AfterBalance
                    // back only if some channel differs. AfterBalance must have at least as many
                    // entries as lfLevels.
                    List<float> lfLevels = new List<float>();
                    bSaveRestoreBalance(true, -999, lfLevels, cfLevelZero);
                    bool bDifferent = false;
                    for (int i = 0; i < lfLevels.Count; ++i)
                    {
                        if (lfLevels[i] != Params.VolSetgs.Fade.AfterBalance[i])
                        {
                            bDifferent = true;
                            break;
                        }
                    }
                    if (bDifferent)
                        bSaveRestoreBalance(false, -999, Params.VolSetgs.Fade.AfterBalance, cfLevelZero);
                }
                // When a command-line command sequence is running, it continues once the fade has
                // ended.
                if (CmdWork.Executing)
                    ExecuteCmdLineCmds();
            }
        }

        /// <summary>最大値最小値のラベルダブルクリックで設定画面の該当項目を表示*</summary>
        internal void lbVolLimit_DoubleClick(object sender, EventArgs e)
        {
            // The max label, or any label while the Sound bar is controlled, opens the volume
            // limit setting. Otherwise the min/max display checkbox is opened.
            if ((oFmBarEach != null && sender == oFmBarEach.lbBarMax) || eControl == EnumBar.Sound)
                PrefControl(oFmPref.nudVolLimit, 0.4);
            else
                PrefControl(oFmPref.cxShowMinMax, 0.4);
        }

        /// <summary>スクリーン セーバの動作中かを判定するイベント</summary>
        private void tmSaver_Tick(object sender, EventArgs e)
        {
            // Two ways to detect a running saver. The first uses WMI: it looks for a process whose
            // path ends in ".scr" and whose command line ends in " /s". The ManagementClass is
            // created once and cached in oMngClass.
            bool bSaver = false;

            if (oVolSilent.DetectSaverProc)
            {
                if (oMngClass == null)
                    oMngClass = new ManagementClass("Win32_Process");
                foreach (ManagementObject oMngObj in oMngClass.GetInstances())
                {
                    string sExe = (string)oMngObj["ExecutablePath"];
                    if (sExe != null &&
                        Path.GetExtension(sExe).ToLower() == ".scr")
                    {
                        bSaver = ((string)oMngObj["CommandLine"]).EndsWith(" /s");
                        if (bSaver)
                            break;
                    }
                }
            }
            else
            {
                // The other way asks SystemParametersInfo, which writes the running state into
                // bSaver.
                uint iUiAction = 0x72;  // SPI_GETSCREENSAVERRUNNING
                uint iUiParam = 0;
                uint iWinIni = 0;   // SPIF_~   0: フォルダ更新しない
                Library.NativeMethods.SystemParametersInfo(iUiAction, iUiParam, ref bSaver, iWinIni);
            }

            // Acts only on a change from not running to running. bSaverPrev is updated every tick,
            // so a long-running saver triggers the silence procedure once.
            if (!bSaverPrev && bSaver && bSilentNeed(EnumSilent.ScreenSaver))
            {
                float fLevel = fCurrentLevel(-1, false, false, true);
                bool bMuteNow_ = bMuteNow;
                EnumState eStatePrev = eState;
                float fSetLevel = fLevel;
                SilentProc(EnumSilent.ScreenSaver, out fSetLevel, fLevel, bMuteNow_);

                string sLog = "Screen saver: " + (oVolSilent.DetectSaverProc ? "Process" : "SystemParametersInfo");
                SilentProcPost(EnumSilent.ScreenSaver, fSetLevel, fLevel, bMuteNow_, eStatePrev, sLog);
            }

            bSaverPrev = bSaver;
        }

        /// <summary>（定期）警告管理タイマー イベント</summary>
        private void tmAtInform_Tick(object sender, EventArgs e)
        {
            // The timer is stopped, then restarted below with the time until the next schedule.
            tmAtInform.Stop();

            // 開始時刻までの時間
            DateTime dtNow = DateTime.Now;

            //  消音中や無音中は動作しない
            if (eState != EnumState.Silent &&
                eState != EnumState.SilentA)
            {
                InformAtSchedule(tsInformActTime, dtNow, false);
            }

            //  次の（定期）警告の時刻
            TimeSpan tsNext;
            Params.TimeAct oNext;
            // The previous schedule time is passed in so that the next one can be found. The
            // result is stored for the following tick.
            FetchAtNext(out tsNext, out oNext, tsInformActTime);
            tsInformActTime = tsNext;
            oFmBar.oInformActTime = oNext;
            // The timer fires DispNextTime minutes before the next schedule. For example, next
            // 09:00, DispNextTime 5 and now 10:00 give 08:55 − 10:00 = −65 min. That is not
            // positive, so a day is added, giving 22 h 55 min (82,500,000 ms).
            int iInterval = (int)(tsNext
                                  - TimeSpan.FromMinutes((double)oVolTime.DispNextTime)
                                  - dtNow.TimeOfDay).TotalMilliseconds; // 単位: msec
            if (iInterval <= 0)
                iInterval += 24 * 60 * 60 * 1000;  // 単位: msec
            oFmBar.tmAtInform.Interval = iInterval;
            oFmBar.tmAtInform.Start();
        }

        /// <summary>ダブルクリックでモード設定</summary>
        private void lbStatus_DoubleClick(object sender, EventArgs e)
        {
            // In main-only view, this double-click does nothing.
            if (oVolView.OnlyMain)
                return;

            PrefControl(oFmPref.cmbStatus, 0.3);
        }

        /// <summary>最大値小値のラベルダブルクリックで最大最小表示*</summary>
        internal void lbVolMin_DoubleClick(object sender, EventArgs e)
        {
            if (oVolView.OnlyMain)
                return;

            PrefControl(oFmPref.cxShowMinMax, 0.4);
        }

        /// <summary>音量のラベルダブルクリックで数値表示の設定を表示</summary>
        private void lbLevel_DoubleClick(object sender, EventArgs e)
        {
            if (bIgnore)
                return;

            //  上下開閉中の表示系の設定画面表示により、フォーカス喪失して上下開閉を
            //  させないようにする
            bool bCloseInactive = oVolView.CloseInactive;
            // CloseInactive is turned off while the preferences window takes focus, so the bar
            // does not close. The previous value is restored afterwards.
            oVolView.CloseInactive = false;
            PrefControl(oFmPref.cmbNumber, 0.3);
            oVolView.CloseInactive = bCloseInactive;
        }

        /// <summary>設定画面の該当項目を表示し、アニメーション カーソルを移動する</summary>
        internal static void PrefControl(Control oControl, double dRatio = 0.3,
                                         bool bMouse = true)
        {
            // Walks up the parents to the enclosing TabPage. ciMinimumWidth serves as the
            // iteration cap, and an exception is thrown once it is exceeded.
            Control oParent = oControl.Parent;
            int iRep = 0;
            while (!(oParent is TabPage))
            {
                oParent = oParent.Parent;
                if (++iRep > ciMinimumWidth)
                    throw new Exception("PrefControl(): Too many nest.");
            }
            TabPage oTabPage = (TabPage)oParent;
            oFmPref.ShowPreference(EPref.Current);
            oFmPref.tabControl.SelectedTab = oTabPage;

            //  見えないなら、表示対象にする
            if (!oControl.Visible && oVolView.OnlyMain)
            {
                // A control hidden by main-only view is made visible by unchecking cxOnlyMain.
                // fmPreference.bIgnore is cleared during the change and its prior value put back.
                bool bIgnore_ = fmPreference.bIgnore;
                fmPreference.bIgnore = false;
                oFmPref.cxOnlyMain.Checked = false;
                fmPreference.bIgnore = bIgnore_;
            }

            oControl.Focus();
            oParent = oControl.Parent;
            int iTop = 0;
            iRep = 0;
            while (!(oParent is TabPage))
            {
                iTop += oParent.Top;
                oParent = oParent.Parent;
                if (++iRep > ciMinimumWidth)
                    throw new Exception("PrefControl(): Too many nest.");
            }
            // The scroll position is set so the control sits at dRatio of the page height from the
            // top. AutoScrollPosition reads back negative. For example, Top 500, Y −200, height
            // 400 and ratio 0.3 give 500 + 200 − 120 = 580.
            Point oPos = oTabPage.AutoScrollPosition;
            //  項目が画面内で、上からdRatio の場所にくるように位置決め (右下スクロールバーのため負にくる)
            oTabPage.AutoScrollPosition = new Point(0, oControl.Top - oPos.Y - (int)(oTabPage.Height * dRatio));
            // The animated cursor moves to the control only when bMouse is true.
            if (bMouse)
                oAniCursor.Move(oControl);
        }

        /// <summary>一定間隔で自フォームの TopMost 表示に変更し、他ウィンドウをさせないようにする</summary>
        private void tmTopMost_Tick(object sender, EventArgs e)
        {
            // コンテキストメニュー開いているなら、何もしない
            if (ctMenuStripNi.Visible || ctMenuStripFm.Visible)
                return;

            // The forms are checked in this order: meter, per-bar form, then main form. Each null
            // or hidden form is skipped.
            ReTopMost(oFmMeter);
            ReTopMost(oFmBarEach);
            ReTopMost(oFmBar);
        }

        /// <summary>一定間隔で自フォームの TopMost 表示に変更し、他ウィンドウをさせないようにする</summary>
        /// <param name="oForm">チェック対象</param>
        private static void ReTopMost(Form oForm)
        {
            // Only visible TopMost forms are handled. Nothing happens if no overlapping window is
            // found, or if it belongs to this process.
            if (oForm == null)
                return;

            if (!oForm.TopMost || !oForm.Visible)
                return;

            bool bCovered;
            IntPtr iHwndCover;
            if (!Library.Util.bOverlappedWin(oForm, out bCovered, out iHwndCover))
                return;

            uint iPidCover;
            Library.NativeMethods.GetWindowThreadProcessId(iHwndCover, out iPidCover);
            if (iPidCover == EeSilent.iMyPid)
                return;

            //  ウィンドウの Z-Order の変更
            oForm.TopMost = false;
            // Setting TopMost to false and then true places the form back at the top of the
            // topmost Z-order, above the covering window.
            oForm.TopMost = true;
        }

        /// <summary>電源設定の一覧の変化を確認するタイマー</summary>
        private void tmPowerScheme_Tick(object sender, EventArgs e)
        {
            // The list is checked only after the time held in dtSaScheme.
            if (DateTime.Now > oPowerSetting.dtSaScheme)
                UpdateIfPowerSchemeListChanged();
        }

        /// <summary>ドロップダウンリスト終了</summary>
        private void ctPowerScheme_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Same clean-up as when the form menu closes: the flag is cleared and
            // StopStartTmAck(false) is called once.
            if (bFmBarContextMenu)
            {
                bFmBarContextMenu = false;
                fmMeter.StopStartTmAck(false);
            }
        }

        /// <summary>対象オブジェクトがトグルに変更したときに速さ最小、速さ最大の値が変化
        /// 　　　　したとき、保存および復元する用のイベント ハンドラ</summary>
        private void tmBarObject_Tick(object sender, EventArgs e)
        {
            // 単発
            tmBarObject.Stop();

            //  オブジェクトのみ
            // つまみ
            EnumBar iControl = EnumBar.Sound;
            //  日本語 名称
            string sName = "音量";
            // 増減対象
            EnumCmd iCmd = EnumCmd.ObjectSound;
            // Maps BarObject to the bar, display name and command. Any other value keeps the Sound
            // defaults set above.
            switch (oVolBar.BarObject)
            {
                case EnumBarObject.Bright:
                    //  つまみ
                    iControl = EnumBar.Bright;
                    //  日本語 名称
                    sName = "明るさ";
                    //  応答軸
                    iCmd = EnumCmd.ObjectBright;
                    break;
                case EnumBarObject.CpuMin:
                    //  つまみ
                    iControl = EnumBar.CpuMin;
                    //  日本語 名称
                    sName = "速さ最小";
                    //  応答軸
                    iCmd = EnumCmd.ObjectCpuMin;
                    break;
                case EnumBarObject.CpuMax:
                    //  つまみ
                    iControl = EnumBar.CpuMax;
                    //  日本語 名称
                    sName = "速さ最大";
                    //  応答軸
                    iCmd = EnumCmd.ObjectCpuMax;
                    break;
            }

            //  そのつまみが表示中ならイベントを発生させない. もし発生させるとつまみが操作
            //  できなくなる. 表示中には同種の通知を受け取るので、保存日時からやり直す必要はない.
            if (oFmBar.Visible || eControl == iControl)
                return;

            //  常にトグルを復元する
            string sMethodName = Library.Util.sMethodName();
            // Runs the object command with a Direct request. The status shows BarObjectTime
            // seconds in the same "#,0" format as the master timer.
            bExecuteCommand(iCmd, sMethodName, false, EnumRequest.Direct);

            DateTime dtNow = DateTime.Now;
            double dOpeTime = oVolBar.BarObjectTime;
            string sFormat = "増減対象を{0}に設定（{1:#,0} 秒経過）";
            string sText = string.Format(sFormat, sName, dOpeTime);
            WriteStatus(dtNow, EnumFlag.Other, sText);
            Log(dtNow, EnumFlag.Other, sText, sMethodName);

            if (fmMeter.bAckShow && !bAckVolBar)
                fmMeter.UpdateMeterAck(false, fmMeter.eMeterAck, "");
        }

        /// <summary>　　niSound, niCpuMax の マウス移動</summary>
        private void NotifyIcon_MouseMove(object sender, MouseEventArgs e)
        {
            // The first MouseMove after the flag is set is swallowed once.
            if (bIgnoreMouseMoveFirstTime)
            {
                bIgnoreMouseMoveFirstTime = false;
                return;
            }

            NotifyIcon ni = (NotifyIcon)sender;
            // Only when ShowOn is set. The icon that raised the event picks the bar. The bar is
            // shown if the target changes or if bNeedShow reports the form must be shown.
            if (oVolView.ShowOn)
            {
                //  ツールチップの定期チェックに使うつまみ
                EnumBar eBarCheck = (EnumBar)(ni == niSound ? EnumBar.NotifyIconSound : EnumBar.NotifyIconCpuMax);
                //  表示対象オブジェクトが異なるか  または  メインウィンドウが消える条件が設定されている
                if (eControl != eBarCheck || Library.Util.bNeedShow(oFmBar, true))
                {
                    eControl = eBarCheck;
                    ShowHideBar(true);
                }
            }
        }

        /// <summary>右クリックメニュー</summary>
        private static void ctMenuNoSoundClicked(object sender,
                                                 ToolStripItemClickedEventArgs e)
        {
            char cHotKey;
            // The clicked text is split into a name and a hot key character. Every other entry is
            // forwarded to ctMenuPrefClicked with bCtMenuRequest set for that call only.
            string sName = sSplitClicked(e, out cHotKey);
            switch (sName)
            {
                case "無音設定":
                    CloseContextMenu();
                    oFmPref.ShowPreference(EPref.NoSound);
                    break;
                default:
                    fmPreference.bCtMenuRequest = true;
                    ctMenuPrefClicked(sender, e);
                    fmPreference.bCtMenuRequest = false;
                    break;
            }
        }

        /// <summary>オーディオ デバイス メニュー</summary>
        internal static void ctAudioDeviceClicked(object sender,
                                                  ToolStripItemClickedEventArgs e)
        {
            // Item Tags are object[] { MMDevice, isDefault }. Items with a null Tag are ignored.
            object oTag = e.ClickedItem.Tag;
            if (oTag == null)
                return;

            object[] aoSend = (object[])(oTag);
            CoreAudioApi.MMDevice oMMDevice = (CoreAudioApi.MMDevice)aoSend[0];
            oOther.bDeviceDef = (bool)aoSend[1];

            CloseContextMenu();
            // ModifierKeys is compared exactly, so Shift+Ctrl or Alt falls to the default branch
            // and switches the device. Shift renames the device and Ctrl opens the sound control
            // panel.
            switch (ModifierKeys)
            {
                case Keys.Shift:
                    IWin32Window oIWin32Window = null; // 親
                    if (sender is ContextMenuStrip)
                        oIWin32Window = ((ContextMenuStrip)sender).SourceControl;
                    InputAudioDeviceName(oMMDevice, oIWin32Window);
                    break;
                case Keys.Control:
                    {
                        string sOut;
                        string sText = "サウンドのダイアログを開く";
                        // The control panel tab is 0 for a render device and 1 otherwise. Failure
                        // is written to the status line. Every attempt is logged with the tool's
                        // output.
                        string sArgs = "mmsys.cpl,," + (oOther.eDeviceFlow == EDataFlow.eRender ? "0" : "1");
                        DateTime dt = DateTime.Now;
                        if(!bRunControlExe(sArgs, out sOut))
                        {
                            sText += "失敗";
                            WriteStatus(dt, EnumFlag.Other, sText);
                        }
                        Log(dt, EnumFlag.Other, sText, sArgs + " " + sOut);
                    }
                    break;
                default:
                    SetAudioDevice(oMMDevice, false);
                    break;
            }
        }

        /// <summary> Notify Icon  ツールチップ詳細設定 用</summary>
        private void onShowNotifyIcon(object sender, out string sTitle, out string sText, out ToolTipIcon eIcon)
        {
            // The tooltip font is set before the title, text and icon are filled in. The sender is
            // stored in Tag so the context menu can tell which icon raised the tooltip.
            SetTooltipFont(sender);

            IconTooltipValue((NotifyIcon)sender, out sTitle, out sText, out eIcon);

            oTooltipA.Tag = sender;    // 区別用
        }

        /// <summary>ツールチップ右クリックメニューを開くイベント *</summary>
        private void ctmTooltipOpening(object sender, CancelEventArgs e)
        {
            // The menu is never cancelled. oTooltipA.Tag decides which items are built. Shift, or
            // the PrefMenuExtend setting, adds the numeric detail items.
            e.Cancel = false;

            object oTag = oTooltipA.Tag;
            ContextMenuStrip ctmStrip = oTooltipA.ctmTooltip;
            bool bPrefMenuExtend = oOther.PrefMenuExtend || (ModifierKeys & Keys.Shift) == Keys.Shift;

            ctmStrip.Font = oTooltipA.TextFont;
            // Earlier items are cleared first, because the menu is rebuilt on every opening.
            DisposeMenuItemsIf(ctmStrip);

            ToolStripMenuItem mItem;

            //  アイコン用
            if (oTag == niSound || oTag == niCpuMax)
            {
                ToolStripItemClickedEventHandler dlgPref = new ToolStripItemClickedEventHandler(ctMenuPrefClicked);

                //  音量アイコン
                mItem = Library.Util.AddMenuComboBox(ctmStrip, null, oFmPref.cmbIconTooltip, dlgPref,
                    oFmPref.lbIconTooltip, "T");
                mItem.Checked = (oOther.IconTooltip != EnumIconTooltip.Off);
                Library.Util.AddMenuCheckBox(ctmStrip, oFmPref.cxIconCpuMaxBright, "B");
                bool bInvalidIconTitle = (oOther.TtTitle == CheckState.Checked);
                mItem = Library.Util.AddMenuItem(ctmStrip, "ツールチップにタイトルを付けない", "I", null,
                    true, !bInvalidIconTitle);
                mItem.ToolTipText = "アイコンのツールチップにタイトルとアイコンを表示しません。\r\n" +
                    "非設定の場合、設定画面「その他」の「ツールチップにタイトルを表示する」の設定に従います。";
                mItem = Library.Util.AddMenuItem(ctmStrip, "アイコン専用設定値を使用する", "I", null,
                    true, oOther.bNiParam);
                mItem.ToolTipText = "アイコンのツールチップには、アイコン専用の\r\n設定値を使います。";

                ctmStrip.Items.Add(new ToolStripSeparator());

                //  音量アイコンの音量
                ToolStripMenuItem mItemIconVol = Library.Util.AddMenuComboBox(ctmStrip, null, oFmPref.cmbVolIcon, dlgPref,
                    oFmPref.lbVolIcon, "S");

                // Preset values offered by the icon scale menu.
                double[] daIconScales = new double[] { 5, cdDragMoveMin, 15, 20, 35, 70, 100 };

                Library.Util.AddMenuNud(ctmStrip, oFmPref.nudIconScale, daIconScales, dlgPref, oFmPref.lbIconScale.Text, "I");

                mItemIconVol.Checked = (oOther.SoundIcon != EnumIconVol.Off);

                Library.Util.AddMenuCheckBox(ctmStrip, oFmPref.cxIconCpuMax, "F");

                Library.Util.AddMenuComboBox(ctmStrip, null, oFmPref.cmbIconTitlebar, dlgPref,
                    "タイトルバー表示アイコン", "L");
            }   //  アイコン用
            else
            {
                string sTag = oTag as string;
                //  ステータス欄
                if (oTag == lbStatus)
                {
                    // Copy and clear are enabled only when there is status history.
                    Library.Util.AddMenuItem(ctmStrip, "ステータス履歴コピー", "S", null, loStatus.Count > 0);
                    Library.Util.AddMenuItem(ctmStrip, "ステータス履歴消去", "E", null, loStatus.Count > 0);
                }
                else if (oTag == lbLevel || oFmBarEach != null && oTag == oFmBarEach.lbHeader ||
                         sTag == csTitleListCmdKey || sTag == csTitleListHotKey ||
                         sTag == csTitleListKey)
                {
                    Library.Util.AddMenuItem(ctmStrip, "操作キーを設定する", "P");
                    Library.Util.AddMenuItem(ctmStrip, "ホットキーを設定する", "H");
                }
                else if (oTag is string)
                {
                    switch ((string)oTag)
                    {
                        case csTitleSilentNoSound:
                            AddSilentMenu(ctmStrip, bPrefMenuExtend, false);
                            AddSilentNoSoundMenu(ctmStrip, bPrefMenuExtend, false);
                            break;
                        case csTitlePeakMax:
                            if (oFmMeter == null || !oFmMeter.Visible)
                                Library.Util.AddMenuItem(ctmStrip, "メータを表示", "S");
                            else
                            {
                                Library.Util.AddMenuItem(ctmStrip, "ピークをリセットする", "P");
                                Library.Util.AddMenuItem(ctmStrip, "ピークをリセット 上", "U");
                                Library.Util.AddMenuItem(ctmStrip, "ピークをリセット 下", "L");
                                Library.Util.AddMenuItem(ctmStrip, "時刻を秒で表示する", "S", null, true, oVolMeter.PeakDateSecs);
                            }
                            break;
                    }
                }

                //  ステータス欄とステータス欄以外
                bool bTitle = (oOther.TtTitle != CheckState.Unchecked);
                mItem = Library.Util.AddMenuItem(ctmStrip,
                     "ツールチップにタイトルを付ける", "T", null, true, bTitle, ctmStrip.Items.Count > 0);
                mItem.ToolTipText = "ツールチップにタイトルとアイコンを表示します。";
                mItem = Library.Util.AddMenuItem(ctmStrip,
                     oFmPref.cxTooltipMouse.Text, "M", null, true, oOther.TooltipMouse);
            }
            //  アイコンとそれ以外

            bParamNi = ((oTag == niSound || oTag == niCpuMax) && oOther.bNiParam);
            bTooltipNudShown = bPrefMenuExtend;
            Library.TooltipA.CParameter oTtParam = bParamNi ? oOther.oTtParamNi : oOther.oTtParam;

            Library.Util.AddMenuItem(ctmStrip, "表示内容をコピーする", "C");
            ToolStripMenuItem mDetail = Library.Util.AddMenuItem(ctmStrip, "ツールチップ詳細設定", "R");
            mDetail.DropDownItemClicked += ctmTooltipItemClicked;
            if (bParamNi)
            {
                mItem = Library.Util.AddMenuItem(mDetail, "アイコン専用");
                mItem.BackColor = Color.LightGray;
            }
            mItem = Library.Util.AddMenuItem(mDetail, "マウスインで閉じない", "I", null, true, oTtParam.bNotHideMouseIn);
            mItem.ToolTipText = "マウス位置がツールチップ内にある間は、表示\r\n時間が経過してもツールチップを閉じません。";
            mItem = Library.Util.AddMenuItem(mDetail, "時間経過で閉じない", "L", null, true, oTtParam.bNotHideDuration);
            mItem.ToolTipText = "マウスがラベルやアイコン上にある間は、表示\r\nツールチップを閉じません。";
            mItem = Library.Util.AddMenuItem(mDetail, "タスクバーに重ねない", "T", null, true, oTtParam.bWorkingArea);
            mItem.ToolTipText = "ツールチップをタスクバーに重ならないように\r\n表示して、アイコンが隠れないようにします。";
            Library.Util.AddMenuItem(mDetail, "非アクティブでも表示", "A", null, !bParamNi, oTtParam.bShowAlways);
            Library.Util.AddMenuItem(mDetail, "マウスを入れる", "M", null, true, oOther.bInMouse);
            ToolStripMenuItem mLoc = Library.Util.AddMenuItem(mDetail, "マウス位置に表示", "B");
            int iForLocMouse = 1;
            mLoc.DropDownItemClicked += ctmTooltipItemClicked;
            // Adds one item per EMouseLoc value, numbered 1, 2, 3 … as hot keys. The current
            // location is checked.
            foreach (Library.TooltipA.EMouseLoc eLoc in Enum.GetValues(typeof(Library.TooltipA.EMouseLoc)))
                Library.Util.AddMenuItem(mLoc, eLoc.ToString(), (iForLocMouse++).ToString(), null, true, eLoc == oOther.eMouseLoc);

            if (bPrefMenuExtend)
            {
                //  詳細項目
                int iRep = saMenuTooltip.Length;
                // The order of this array must match saMenuTooltip and the read-back order in
                // ctmTooltipClosed, and its length must equal iRep. The ratio is shown as a
                // percentage, so 0.5 appears as 50.0.
                decimal[] adNow =
                {
                    oTtParam.iShowDelay, oTtParam.iLocInterval,
                    oTtParam.iHideDelay, oTtParam.iShowOpaTime,
                    oTtParam.iHideOpaTime, oTtParam.iOpacityInterval,
                    oTtParam.iShowDuration,
                    (decimal)(oTtParam.dMaxSizeRatio * 100),
                    oTooltipA.InMousePixcels,
                };
                // The hosts and numeric boxes are built once and reused on later openings. Only
                // their values and fonts are refreshed.
                if (oaTschTooltip == null)
                {
                    oaTschTooltip = new ToolStripControlHost[iRep];
                    oaNudTooltip = new NumericUpDown[iRep];
                    for (int i = 0; i < iRep; ++i)
                    {
                        //  フォント効かないので Winform で枠を作っておいて、
                        //  ToolStripControlHost を作る
                        Panel pnTooltip = new Panel();
                        pnTooltip.AutoSize = true;
                        pnTooltip.Font = ctmStrip.Font;
                        Label lbTooltip = new Label();
                        lbTooltip.AutoSize = true;
                        lbTooltip.Text = saMenuTooltip[i];
                        pnTooltip.Controls.Add(lbTooltip);
                        oaNudTooltip[i] = new NumericUpDown();
                        NumericUpDown nudTooltip = oaNudTooltip[i];
                        // Index 7 is the size ratio: 0–100 with one decimal. All others are whole
                        // numbers up to 600000. Indices 1, 5 and 8 must be at least 1. Stored
                        // values outside these ranges cannot be assigned to Value.
                        if (i == 7)     // 最大サイズの比率
                        {
                            nudTooltip.Maximum = 100;
                            nudTooltip.DecimalPlaces = 1;
                        }
                        else
                        {
                            nudTooltip.Maximum = 600000;
                            //  位置の間隔、不透明度の間隔、マウスを入れる量
                            if (i == 1 || i == 5 || i == 8)
                            {
                                nudTooltip.Minimum = 1;
                            }
                        }
                        nudTooltip.TextAlign = HorizontalAlignment.Center;
                        nudTooltip.AutoSize = true;
                        nudTooltip.ThousandsSeparator = true;
                        pnTooltip.Controls.Add(nudTooltip);
                        oaTschTooltip[i] = new ToolStripControlHost(pnTooltip);
                    }
                }

                int iSep = 0;
                int iWidth = 0;
                // Each label is offset by a fifth of the first label's height. The numeric boxes
                // start at the widest label and are 70% of its width. For example, a widest label
                // of 120 gives Left 120 and Width 84.
                int iTop = oaTschTooltip[0].Control.Controls[0].Height / 5;
                for (int i = 0; i < iRep; ++i)
                {
                    oaNudTooltip[i].Value = adNow[i];
                    oaTschTooltip[i].Control.Font = ctmStrip.Font;
                    Control oLabel = oaTschTooltip[i].Control.Controls[0];
                    oLabel.Top = iTop;
                    iWidth = Math.Max(iWidth, oLabel.Width);
                    mDetail.DropDownItems.Add(oaTschTooltip[i]);
                }
                iSep = (int)(iWidth * 0.7);
                foreach (NumericUpDown nudTooltip in oaNudTooltip)
                {
                    nudTooltip.Left = iWidth;
                    nudTooltip.Width = iSep;
                }
            }

            mDetail.DropDownItems.Add(new ToolStripSeparator());
            Library.Util.AddMenuItem(mDetail, "既定に戻す", "R");
        }

        /// <summary>詳細項目の数値欄を今回のメニューに表示したか</summary>
        private bool bTooltipNudShown;

        /// <summary>ツールチップ右クリックメニューを閉じるイベント *</summary>
        private void ctmTooltipClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            //  詳細メニューが開かれていない場合は null
            if (oaTschTooltip != null && bTooltipNudShown)
            {
                // Runs only if the numeric boxes exist and were shown in this opening. The values
                // are read in the same order as adNow. The decimal-to-int casts drop any fraction.
                Library.TooltipA.CParameter oTtParam = bParamNi ? oOther.oTtParamNi : oOther.oTtParam;
                int iIdx = 0; // 連番
                oTtParam.iShowDelay = (int)(oaNudTooltip[iIdx++].Value);
                oTtParam.iLocInterval = (int)(oaNudTooltip[iIdx++].Value);
                oTtParam.iHideDelay = (int)(oaNudTooltip[iIdx++].Value);
                oTtParam.iShowOpaTime = (int)(oaNudTooltip[iIdx++].Value);
                oTtParam.iHideOpaTime = (int)(oaNudTooltip[iIdx++].Value);
                oTtParam.iOpacityInterval = (int)(oaNudTooltip[iIdx++].Value);
                oTtParam.iShowDuration = (int)(oaNudTooltip[iIdx++].Value);
                oTtParam.dMaxSizeRatio = (double)(oaNudTooltip[iIdx++].Value) * cdVolSameRange;
                oTooltipA.InMousePixcels = (int)(oaNudTooltip[iIdx++].Value);
            }
        }
        #endregion
    }
}
