/*
 * Static helpers for the bar window: silencing audio and undoing it from a history list, launching
 * a configured program, hotkey and session-notification registration, mapping mouse positions on a
 * bar to levels, stepping levels up or down, looking up scheduled actions, and showing or hiding
 * the bar and log windows. SilentProc changes the endpoint level and mute and sets the shared flag
 * bSetSilentLevel. SilentProcPost reads that flag, so it must run after SilentProc. SilentProcPost
 * also appends the pre-silence state to oVolSilent.loData, which RevertSilent later reads back
 * from newest to oldest using the shared index iRevertSilent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using CoreAudioApi;
using Library;
using ProgressODoom;

namespace EeSilent
{
    partial class fmBar : Form
    {
        /// <summary>
        /// Toggles per-channel display. Without the preference form the view flag is flipped
        /// directly; otherwise the preference checkbox is flipped instead, with
        /// fmPreference.bIgnore forced false during the change so the change is not ignored, then
        /// restored.
        /// </summary>
        static void SwitchBarEachEachChan()
        {
            if (oFmPref == null)
            {
                oVolView.EachEachChan = !oVolView.EachEachChan;
            }
            else
            {
                // Keeps the caller's ignore state so it can be put back after the checkbox change.
                bool bF = fmPreference.bIgnore;
                fmPreference.bIgnore = false;
                oFmPref.cxEachEachChan.Checked = !oVolView.EachEachChan;
                fmPreference.bIgnore = bF;
            }
        }
        /// <summary>
        /// Reverts a form's location and size through the Revert delegate only when a rectangle was
        /// remembered and the form exists; otherwise an error note is appended to the status text.
        /// In every case the status is logged and written with the same timestamp.
        /// </summary>
        private static void RevertLocSize(
            Form oForm, Rectangle oClose, dlgRevert Revert, EnumClose eClose, 
            string sStatus, string sInfo)
        {
            // A zero width is treated as "no location or size remembered yet".
            if (oClose.Width == 0)
            {
                sStatus += " エラー：戻す位置・サイズ未記憶";
            }
            else
            {
                if (oForm == null)
                {
                    sStatus += " エラー：未表示で実体なし";
                }
                else
                {
                    Revert(eClose, false);
                }
            }
            DateTime dt = DateTime.Now;
            Log(dt, EnumFlag.Other, sStatus, sInfo);
            WriteStatus(dt, EnumFlag.None, sStatus);
        }
        /// <summary>
        /// The acknowledgement appears only while the meter form is the active form; otherwise the
        /// call does nothing.
        /// </summary>
        private static void ShowAck(EnumAck eAck, string sInfo = "")
        {
            if (Form.ActiveForm == oFmMeter)
            {
                fmMeter.UpdateMeterAck(false, eAck, sInfo);
            }
        }
        /// <summary>
        /// Moves the form so that its client-area origin lands on oLocation. The offset between the
        /// window origin and the client origin (the border and title bar) is kept, e.g. Location
        /// (100,100), client origin on screen (108,131), target (200,231) gives a new Location of
        /// (192,200), which puts the client origin at (200,231).
        /// </summary>
        internal static void RevertLocationIfChanged(Form oForm, Point oLocation, bool bLog)
        {
            Point pt = oForm.Location;
            Point pGet = oForm.PointToScreen(oForm.ClientRectangle.Location);
            // Nothing is logged or moved when the client origin is already in place.
            if (pGet == oLocation) { return; }
            if (bLog)
            {
                string sInfo = $"{oForm.Name} Current{pGet}, Set{oLocation}";
                Log(DateTime.Now, EnumFlag.Program, "RevertLocation", sInfo);
            }
            oForm.Location = new(pt.X + oLocation.X - pGet.X, pt.Y + oLocation.Y - pGet.Y);
        }
        internal static void SaveLocation(
            Form oForm, ref Point oLocSave, string sFrom)
        {
            // Converts oPoint0 from client to screen coordinates. The stored value and the log
            // entry change only when that point differs from the saved one.
            Point pGet = oForm.PointToScreen(oPoint0);
            if ((oLocSave.X == pGet.X) && (oLocSave.Y == pGet.Y)) { return; }
            oLocSave = pGet;
            string sInfo = $"{pGet}, {sFrom}";
            Log(DateTime.Now, EnumFlag.Program, "SaveLocation " + oForm.Name, sInfo);
        }
        /// <summary>
        /// Applies one silence setting to the default audio device. fLevel starts as the current
        /// level, and bSetSilentLevel starts false, so SilentProcPost can tell whether a level was
        /// actually written. Mute is set only if the device is not already muted. A running
        /// auto-volume timer in the Start phase is stopped.
        /// </summary>
        private static void SilentProc(
            EnumSilent eSilent, out float fLevel, float fLevelCurrent, bool bMuteCurrent)
        {
            DateTime dt = DateTime.Now;
            Params.VolSetgs.VolSilent.Silent oSilent = oVolSilent.oSilent[(int)eSilent];
            fLevel = fLevelCurrent;
            bSetSilentLevel = false;
            if (oVolSilent.oSilent[(int)eSilent].SetLevel != EnumSilentLevel.Nop)
            {
                // The configured level is scaled by cdVolSameRange before it is compared with the
                // endpoint scalar.
                double dLevel = oSilent.Level * cdVolSameRange;
                switch (oSilent.SetLevel)
                {
                    case EnumSilentLevel.Set:
                        fLevel = (float)dLevel;
                        break;
                    // Bellow only lowers: with a target of 0.2, a current level of 0.5 becomes
                    // 0.2, while 0.1 stays 0.1.
                    case EnumSilentLevel.Bellow:
                        if (fLevel > dLevel) { fLevel = (float)dLevel; }
                        break;
                    case EnumSilentLevel.Decrease:
                        // Decrease subtracts the target from the current level; fLimitVolume then
                        // bounds the result.
                        fLevel = (float)(fLevel - dLevel);
                        break;
                }
                fLevel = fLimitVolume(fLevel, false);
                // The endpoint is written only when the change is large enough to be visible, so
                // no volume notification is produced for an unchanged level.
                if (Math.Abs(fLevel - fLevelCurrent) * 100 >= cdVolSameRange)
                {
                    // 100: % 相当の単位に合わせた見かけ上は同じ = 同一とみなす 
                    // SetMasterScalar は 0～100 % 範囲にクランプする
                    oDevice.AudioEndpointVolume.MasterVolumeLevelScalar = fLevel;
                    bSetSilentLevel = true;
                    if (bVolumeNotification)
                    {
                        // Records the level read back after the write together with the unchanged
                        // mute state, in loVolSet.
                        loVolSet.Add(new MyVol(dt, fCurrentLevel(-1, false, false, true), bMuteCurrent));
                    }
                }
            }
            if (oSilent.SetMute && (!bMuteCurrent))
            {
                if (bVolumeNotification)
                {
                    // The entry is added before Mute is set and records muted as true.
                    loVolSet.Add(new MyVol(dt, fCurrentLevel(-1, false, false, true), true));
                }
                oDevice.AudioEndpointVolume.Mute = true;
            }
            if (oFmBar.tmVolAuto.Enabled && (eTimerAuto == EnumTimerAuto.Start))
            {
                oFmBar.tmVolAuto.Stop();
            }
        }
        /// <summary>
        /// Finishes a silence after SilentProc. The new state is Cancel when auto-volume is running
        /// and this setting does not cancel it, otherwise Silent. The level and mute from before
        /// silencing (fCurrent, bCurrent) are stored as history so RevertSilent can restore them. A
        /// status line is built from the parts that took effect and then logged.
        /// </summary>
        private static void SilentProcPost(
            EnumSilent eSilent, float fLevel, float fCurrent, bool bCurrent, 
            EnumState eStateCurrent, string sInfo)
        {
            DateTime dt = DateTime.Now;
            Params.VolSetgs.VolSilent.Silent oSilent = oVolSilent.oSilent[(int)eSilent];
            eState = (bVolAuto && (!oSilent.CancelAuto)) ? EnumState.Cancel : EnumState.Silent;
            string sSilent = Params.saSilent[(int)eSilent];
            var oData = new Params.VolSetgs.VolSilent.Data
            {
                Reason = sSilent, 
                Date = dt, 
                Auto = eStateCurrent == EnumState.Auto, 
                SetLevel = oSilent.SetLevel != EnumSilentLevel.Nop, 
                SetMute = oSilent.SetMute, 
                Level = fCurrent, 
                Mute = bCurrent
            };
            // Keeps the history at MaxSilentData entries by dropping the oldest, index 0, before
            // appending.
            if (oVolSilent.loData.Count >= oVolSilent.MaxSilentData)
            {
                oVolSilent.loData.RemoveAt(0);
            }
            // Resets the revert position so the next revert starts from the newest entry, which is
            // the one added next.
            iRevertSilent = 0;
            oVolSilent.loData.Add(oData);
            // Auto-volume is ended only when it was running and this silence setting asks to
            // cancel it.
            bool bAuto = bVolAuto && oSilent.CancelAuto;
            if (bAuto)
            {
                CancelAuto(dt, eState, eState.ToString(), false);
            }
            List<string> loState = new();
            string sLevel = "";
            string sRunRet = "";
            if (oSilent.SetLevel != EnumSilentLevel.Nop)
            {
                // The 0–1 level is shown as a percentage, e.g. 0.25 becomes 25 in sVolFmt.
                sLevel = (fLevel * 100f).ToString(sVolFmt);
                loState.Add("音量 " + sLevel);
            }
            if (oSilent.SetMute)
            {
                loState.Add(csMute);
            }
            if (bAuto)
            {
                loState.Add("自動終了");
            }
            // The program runs only when enabled and the path is not blank. sRunRet is the mute
            // state after silencing: true if the device was already muted or this setting mutes
            // it.
            if (oSilent.SetRun && (oSilent.RunPath.Trim() != ""))
            {
                sRunRet = (bCurrent || oSilent.SetMute).ToString();
                if (bRunProgram(oSilent.RunPath, oSilent.RunParam,
                    eSilent, fCurrent.ToString(), sLevel, bCurrent.ToString(), sRunRet))
                {
                    loState.Add("プログラム起動");
                }
                else
                {
                    loState.Add("プログラム起動失敗");
                }
            }
            // Parts are joined with the Japanese comma after the reason text, e.g. the reason,
            // then "音量 20、ミュート".
            string sStatus = $"{sSilent} {string.Join("、", loState.ToArray())}";
            Log(dt, EnumFlag.Silent, sStatus, sInfo, eState);
            WriteStatus(dt, EnumFlag.Silent, sStatus, true);
            oFmBar.UpdateViewStateChanged(false, true);
            // The volume history is updated only when SilentProc actually changed the endpoint
            // level.
            if (bSetSilentLevel)
            {
                UpdateVolHistory(new SetVolumeMute() { Request = EnumRequest.Silent });
            }
        }
        /// <summary>
        /// Starts a program with parameters built from a template. The placeholders marked with '$'
        /// in sRunParam are filled from saInterpret through Util.sInterpret with saInterpretKey.
        /// Environment variables are then expanded in both the path and the filled parameters. The
        /// method returns true once Process.Start does not throw, even when it returns no process
        /// object. It logs the pid and name, or the exception message.
        /// </summary>
        internal static bool bRunProgram(
            string sRunPath, string sRunParam,
            EnumSilent eSilent, string sLevelCurrent, string sLevel, string sMuteCurrent, string sMute)
        {
            bool bRet = false;
            DateTime dt = DateTime.Now;
            string sInfo = null;
            Process process = null;
            // EnumSilent.None uses fixed text instead of indexing Params.saSilent.
            string sSilent = eSilent == EnumSilent.None ? "なし" : Params.saSilent[(int)eSilent];
            // These values are passed alongside saInterpretKey, so their order is tied to that
            // array.
            string[] saInterpret = { eSilent.ToString(), sSilent, sLevelCurrent, sLevel, sMuteCurrent, sMute, EeSilent.iMyPid.ToString() };
            string sFilled = Util.sInterpret(sRunParam, saInterpretKey, saInterpret, 3, '$');
            sRunPath = Environment.ExpandEnvironmentVariables(sRunPath);
            sFilled = Environment.ExpandEnvironmentVariables(sFilled);
            try
            {
                process = Process.Start(sRunPath, sFilled);
                bRet = true;
                // A file handed to a program that is already running gives no process object.
                if (process != null)
                {
                    // Setting SynchronizingObject makes the Exited handler run on the bar form's
                    // thread instead of a thread-pool thread.
                    process.SynchronizingObject = oFmBar;
                    process.EnableRaisingEvents = true;
                    process.Exited += RunProgram_Exited;
                    sInfo = $"pid {process.Id}";
                    sInfo += $", {process.ProcessName}";
                }
            }
            catch (Exception exp)
            {
                // If the exception comes after sInfo was filled, for example reading ProcessName
                // of a program that already exited, the error is appended after a comma and bRet
                // stays true.
                if (sInfo is not null && sInfo != "") { sInfo += ", "; }
                sInfo += $"Error: {exp.Message}";
            }
            Log(dt, EnumFlag.Program, "RunProgram", sInfo);
            return bRet;
        }
        /// <summary>
        /// Same as the overload below, discarding the error text.
        /// </summary>
        internal static bool bRegistHotKey(int iIndex, Keys oHotKey, bool bModWindow, bool bShowError)
        {
            string sError;
            return bRegistHotKey(iIndex, oHotKey, bModWindow, bShowError, out sError);
        }
        /// <summary>
        /// Registers a system-wide hotkey whose id equals iIndex; UnRegisterHotKey uses the same
        /// index. A key with no key code marks the slot as unregistered and returns true, because
        /// no error text is produced. Errors are shown in a message box only when bShowError is
        /// set.
        /// </summary>
        internal static bool bRegistHotKey(int iIndex, Keys oHotKey, bool bModWindow, bool bShowError, out string sError)
        {
            sError = "";
            bool bRet = ((oHotKey & Keys.KeyCode) != 0);
            oOther.HotKey[iIndex].Registed = bRet;
            if (bRet)
            {
                int id = iIndex;
                // The low 16 bits of Keys are the virtual-key code, and the modifiers sit in
                // higher bits. For example, Ctrl+Shift+F5 gives vk 0x74 with modifier flags
                // 0x2|0x4 = 0x6.
                uint uiVK = (uint)oHotKey & 0xFFFF;
                uint uiMod = 0;
                if ((oHotKey & Keys.Alt) == Keys.Alt) { uiMod |= 0x0001; }
                if ((oHotKey & Keys.Control) == Keys.Control) { uiMod |= 0x0002; }
                if ((oHotKey & Keys.Shift) == Keys.Shift) { uiMod |= 0x0004; }
                // 0x0008 is the RegisterHotKey flag for the Windows key.
                if (bModWindow) { uiMod |= 0x0008; }
                if (!NativeMethods.RegisterHotKey(oFmBar.Handle, id, uiMod, uiVK))
                {
                    int iErr = Marshal.GetLastWin32Error();
                    // 1409 is the Win32 error returned when the hotkey is already registered,
                    // which is reported with a dedicated message.
                    if (iErr == 1409)
                    {
                        sError = "このホットキーは、他のプログラムで使用されています。";
                    }
                    else
                    {
                        sError = Util.sWin32Error(iErr);
                    }
                    oOther.HotKey[iIndex].Registed = false;
                }
            }
            if ((sError != "") & bShowError)
            {
                MsgBoxA.MBox(Form.ActiveForm, Util.sKeyString(oHotKey, " + ", bModWindow) + "\r\n" + sError);
            }
            return sError == "";
        }
        /// <summary>
        /// Unregisters only slots marked as registered. The flag is cleared only when the call
        /// succeeds, so a failed attempt leaves the slot marked.
        /// </summary>
        internal static void UnRegisterHotKey(int iIndex, bool bShowError)
        {
            string sError = "";
            if (oOther.HotKey[iIndex].Registed)
            {
                if (!NativeMethods.UnregisterHotKey(oFmBar.Handle, iIndex))
                {
                    sError = Util.sWin32Error();
                }
                else
                {
                    oOther.HotKey[iIndex].Registed = false;
                }
            }
            if ((sError != "") & bShowError)
            {
                MsgBoxA.MBox(oFmBar, sError);
            }
        }
        /// <summary>
        /// Registers session change notifications for the bar's current handle, after first
        /// unregistering the previously stored handle unless bRegOnly is set. hThisHandle is
        /// updated so the next unregister targets the same window.
        /// </summary>
        private static void UnregAndRegisterSessionNotification(bool bRegOnly = false)
        {
            if (!bRegOnly)
            {
                _ = NativeMethods.WTSUnRegisterSessionNotification(hThisHandle);
            }
            hThisHandle = oFmBar.Handle;
            bool bLock = NativeMethods.WTSRegisterSessionNotification(
                hThisHandle, 0); // 0: NOTIFY_FOR_THIS_SESSION

            // A registration failure is reported only in the development environment; otherwise it
            // is silent.
            if (EeSilent.bDevelopEnv && !bLock)
            {
                MsgBoxA.MBox("WTSRegisterSessionNotification(): " + Util.sWin32Error());
            }
        }
        /// <summary>
        /// Restores the state saved before a silence. iIndex counts back from the newest entry:
        /// with 5 entries, iIndex 1 picks index 3. Out-of-range indexes and entries with an empty
        /// reason are ignored. Afterwards the entry is either removed together with all newer ones
        /// (BackRemove), or iRevertSilent advances to the next older entry and wraps to 0 past the
        /// oldest.
        /// </summary>
        private static void RevertSilent(int iIndex, string sInfo, bool bAck = false, EnumRequest eVolume = EnumRequest.Direct)
        {
            if (oVolSilent.loData.Count == 0)
            {
                MsgBoxA.MBox(Form.ActiveForm, "消音履歴が空です。消音前に戻せません。");
                return;
            }
            if ((iIndex < 0) || (iIndex >= oVolSilent.loData.Count)) { return; }
            int i = oVolSilent.loData.Count - 1 - iIndex;
            Params.VolSetgs.VolSilent.Data oData = oVolSilent.loData[i];
            if (oData.Reason == "") { return; }
            List<string> loState = new();
            bool bReady = bReadyAuto();
            if (oData.SetLevel)
            {
                loState.Add("音量 " + (oData.Level * 100f).ToString(sVolFmt));
            }
            // Unmuting is done only when this silence muted the device and it was unmuted
            // beforehand.
            if (oData.SetMute && !oData.Mute)
            {
                loState.Add("ミュート解除");
            }
            if (oData.Auto & bReady)
            {
                loState.Add(csAuto);
            }
            DateTime dt = DateTime.Now;
            string sStatus = "前に戻す。 " + sRevertSilentString(oData, false, false, true);
            string sStateInfo = string.Join("、", loState.ToArray());
            // The restored state is Auto when auto-volume was on at silence time, otherwise Off.
            EnumState eState = oData.Auto ? EnumState.Auto : EnumState.Off;
            Log(dt, EnumFlag.Silent, sStatus, sStateInfo, eState);
            WriteStatus(dt, EnumFlag.Silent, sStatus);

            SetVolumeMute mute = new()
            {
                State = eState,
                Request = eVolume,
            };
            // The stored level is a 0–1 scalar; it is converted to decibels when the bar works in
            // dB.
            float f = bBar_dB ? fToDecibel(oData.Level) : oData.Level;
            // When both level and mute were changed, one bSetMute call carries the level as
            // AfterLevel so both are applied together.
            if (oData.SetLevel && oData.SetMute)
            {
                mute.Mute = oData.Mute;
                mute.AfterLevel = f;
                bSetMute(mute);
            }
            else
            {
                if (oData.SetLevel)
                {
                    mute.Level = f;
                    bSetVolume(mute);
                }
                if (oData.SetMute && !oData.Mute)
                {
                    mute.Mute = oData.Mute;
                    bSetMute(mute);
                }
            }
            // Auto-volume is switched back on only if it was on before the silence and is off now.
            if ((eState == EnumState.Auto) && !bVolAuto)
            {
                SwitchAuto(sInfo);
            }
            if (oVolSilent.BackRemove)
            {
                // Removes iIndex + 1 entries from the end, e.g. iIndex 1 removes the two newest
                // entries.
                for (int j = 0; j < iIndex + 1; j++)
                {
                    oVolSilent.loData.RemoveAt(oVolSilent.loData.Count - 1);
                }
                iRevertSilent = 0;
            }
            else
            {
                iRevertSilent = iIndex + 1;
                // With 3 entries and iIndex 2, iRevertSilent becomes 3, which wraps to 0.
                if (iRevertSilent >= oVolSilent.loData.Count)
                {
                    iRevertSilent = 0;
                }
            }
            // With bAck the acknowledgement appears only if the meter is active; otherwise the
            // meter is told to show it directly.
            if (bAck)
            {
                ShowAck(EnumAck.MuteLevel, "");
            }
            else
            {
                fmMeter.UpdateMeterAck(true, EnumAck.MuteLevel, "");
            }
        }
        internal static string sSplitClicked(ToolStripItemClickedEventArgs e, out char cSc)
        {
            return sSplitClicked(e.ClickedItem.Text, out cSc);
        }
        /// <summary>
        /// Splits a menu caption at its "(&amp;" accelerator marker. For example "音量(&amp;V)"
        /// returns "音量" with cSc 'V'. A caption without a marker is returned unchanged with cSc
        /// '\0'. Unless bSaveSc is false, cSc is also stored in cContextMenuSc.
        /// </summary>
        internal static string sSplitClicked(string sClicked, out char cSc, bool bSaveSc = true)
        {
            cSc = '\0';
            int i = sClicked.IndexOf("(&");
            if (i >= 0)
            {
                cSc = sClicked[i + 2];
                sClicked = sClicked.Substring(0, i);
            }
            if (bSaveSc)
            {
                cContextMenuSc = cSc;
            }
            return sClicked;
        }
        /// <summary>
        /// Computes the next value of a bar: current + dStep × dValue × modifier multiplier,
        /// rounded to two decimals, then clamped to the bar's range with bLimit reporting a clamp.
        /// The switch matches one exact modifier, so a combination such as Ctrl+Shift keeps a ratio
        /// of 1. The min/max commands return the range limit directly, with bLimit false.
        /// </summary>
        internal static double dIncreaseDecrease(EnumBar eBar, int iChan, double dStep, 
            double dValue, Keys eModifier, out bool bLimit, out double dCurrent, EnumCmd eCmd = EnumCmd.Nop)
        {
            double dRatio = 1;
            // dValue: dStep に対する値 {1, -1, 0}
            switch (eModifier)
            {
                case Keys.Shift: dRatio *= (double)oOther.MultiShift; break;
                case Keys.Control: dRatio *= (double)oOther.MultiCtrl; break;
                case Keys.Alt: dRatio *= (double)oOther.MultiAlt; break;
            }
            switch(eBar)
            {
                case EnumBar.Bright: dCurrent = oPowerSetting.iBright; break;
                case EnumBar.CpuMin: dCurrent = oPowerSetting.iCpuMin; break;
                case EnumBar.CpuMax: dCurrent = oPowerSetting.iCpuMax; break;
                // Any other bar is a sound channel, read through fCurrentLevel.
                default: dCurrent = fCurrentLevel(iChan, null, true, true); break;
            }
            double dRetMin = 0;
            double dRetMax = 100;
            // Sound uses VolLimit as its maximum, and in dB mode a minimum of -81, or DecibelMin
            // when DecibelBarMin is set. The other bars use 0–100.
            if (eBar == EnumBar.Sound)
            {
                if (bBar_dB)
                {
                    dRetMin = -81;
                    if (oOther.DecibelBarMin)
                    {
                        dRetMin = (double)oVolView.DecibelMin;
                    }

                }
                dRetMax = (double)oOther.VolLimit;
            }

            bLimit = false;
            if (eCmd == EnumCmd.KMin || eCmd == EnumCmd.KMax || eCmd == EnumCmd.MinMaster || eCmd == EnumCmd.MaxMaster)
            {
                return (eCmd == EnumCmd.KMin || eCmd == EnumCmd.MinMaster) ? dRetMin : dRetMax;
            }

            // For example, current 23.4 with step 2 and direction 1 gives 25.4. With VolRound on
            // and a qualifying step, this is floored to 25; a decrease to 21.4 would be ceiled to
            // 22.
            double d = Math.Round(dCurrent + dStep * dValue * dRatio, 2);
            // Rounding to whole values applies only when the scaled step, rounded to an integer,
            // is a multiple of 10.
            if (oOther.VolRound && ((int)(dStep * dRatio * cdDragMoveMin + 0.5) % 10 == 0))
            {
                if (dValue * dStep > 0)
                {
                    d = Math.Floor(d);
                }
                else
                {
                    d = Math.Ceiling(d);
                }
            }
            if (d < dRetMin)
            {
                bLimit = true;
                d = dRetMin;
            }
            else if (d > dRetMax)
            {
                bLimit = true;
                d = dRetMax;
            }
            else
            {
                bLimit = false;
            }
            return d;
        }

        /// <summary>
        /// Lets the user edit the ini file and restarts afterwards. Current settings are written
        /// first, and all windows and tray icons are hidden. The editor is opened through the
        /// file's "edit" verb or otherwise Notepad, and the method waits for it to exit. Exit code
        /// 0 restarts, a nonzero code asks first, and a launch failure closes without restarting.
        /// If the restart call returns false, the method returns and leaves the windows hidden.
        /// </summary>
        private static void Customize(IWin32Window oOwner)
        {
            string sTitle = EeSilent.sMyName;
            DialogResult dr = MsgBoxA.MBox(oOwner, 
                "カスタマイズを開始（iniファイルを編集）します。\r\n" +
                "上書き保存して編集を終了すると再起動します。\r\n\r\n" +
                "（注意）カスタマイズには事前の調査が必要です。",
                MsgBoxA.MBBtns.OKCancel, MsgBoxA.MBDBtn.Bt2);
            if (dr != DialogResult.OK) { return; }
            string sMsgBox;
            if (!Params.bWriteIniFile(out sMsgBox))
            {
                MsgBoxA.MBox(oOwner, sMsgBox);
                return;
            }
            ShowHideBar(false);
            if (oFmBarEach != null) { fmBarEach.ShowHideBarEach(false); }
            if (fmBalance.oFmBalance != null) { fmBalance.oFmBalance.Hide(); }
            if (oFmPref.Visible) { fmPreference.EndPreference(); }
            fmMeter.ShowHideMeter(false); // 先に隠して、閉じるとき eMeterShow に現在状態が残るように。
            ShowHideLog(false);
            oFmBar.niSound.Visible = false;
            oFmBar.niCpuMax.Visible = false;
            ProcessStartInfo startInfo = new(Params.sPathIni)
            {
                FileName = Params.sPathIni,
                Verb = "edit",
            };

            // VerbEdit を起動して、起動したプロセスの終了を待つ。
            string sAction = "";
            int iExitExitCode = int.MinValue;
            bool bYes = false;
            try
            {
                Process p;
                // Verbs lists the shell verbs registered for the ini file's type; Notepad is used
                // when none contains "edit".
                if (string.Join(",", startInfo.Verbs).ToLower().IndexOf("edit") >= 0)
                {
                    sAction = "Verb edit";
                    p = Process.Start(startInfo);
                }
                else
                {
                    sAction = Path.Combine(Environment.SystemDirectory, "notepad.exe");
                    p = Process.Start(sAction, Params.sPathIni);
                }
                // Blocks the UI thread until the editor process ends.
                p.WaitForExit();
                iExitExitCode = p.ExitCode;
                p.Dispose();
                bYes = true;
            }
            catch (Exception exp)
            {
                MsgBoxA.MBox(oOwner, $"ini ファイルを編集できません。 起動情報： {sAction}\r\n" +
                    $"{exp.Message}\r\n\r\n" +
                    $"手動で編集ください。{sTitle} は終了します。");
                // Setting 0 skips the restart prompt; bYes is still false, so the program closes
                // without restarting.
                iExitExitCode = 0;
            }
            if (iExitExitCode != 0)
            {
                bYes = MsgBoxA.MBox(oOwner, $"ini ファイル編集処理の終了コードは {iExitExitCode} でした。\r\n" +
                    $"{sTitle} を再起動しますか。",
                    MsgBoxA.MBBtns.YesNo, MsgBoxA.MBIcon.Question) == DialogResult.Yes;
            }
            if (bYes)
            {
                if (!oFmBar.bRestartApplication())
                {
                    return;
                }
            }
            eCloseRequest = EnumCloseRequest.CloseOnly;
            oFmBar.Close();
        }
        /// <summary>
        /// Toggles the log window. A visible log that is uncovered, or covered but forced topmost,
        /// is hidden. Otherwise the log is shown and brought to the front. Returns the new shown
        /// state.
        /// </summary>
        private static bool bShowHideLog()
        {
            bool bShow = true;
            if ((fmLog.oFmLog != null) && fmLog.oFmLog.Visible)
            {
                bool bForceOnTop;
                bool bOverlappted = Util.bOverlappedWin(fmLog.oFmLog, out bForceOnTop);
                if ((!bOverlappted) || (bOverlappted & bForceOnTop))
                {
                    bShow = false;
                }
            }
            ShowHideLog(bShow);
            return bShow;
        }
        private static void ShowHideLog(bool bShow)
        {
            // The log form is created lazily and only when it is to be shown; hiding a form that
            // never existed does nothing.
            if (fmLog.oFmLog == null)
            {
                if (!bShow) { return; }
                fmLog.oFmLog = new();
            }
            fmLog oFmLog = fmLog.oFmLog;
            if (bShow)
            {
                bool bF = bIgnore;
                // bIgnore is held true while showing and activating, then restored to its previous
                // value.
                bIgnore = true;
                if (oFmLog.Visible)
                {
                    if (oFmLog.WindowState == FormWindowState.Minimized)
                    {
                        oFmLog.WindowState = FormWindowState.Normal;
                    }
                    else if (oFmLog.WindowState == FormWindowState.Normal)
                    {
                        oFmLog.Activate();
                    }
                }
                else
                {
                    oFmLog.Show();
                }
                oFmLog.Activate();
                bIgnore = bF;
            }
            else
            {
                oFmLog.Hide();
            }
        }
        /// <summary>
        /// Finds the first scheduled time after tsTime in the current scene whose action does
        /// something. If none is left, it falls back to the first entry, i.e. the earliest time of
        /// the next day. For example, with 07:00, 12:00 and 22:00 and tsTime 23:00, the result is
        /// 07:00. The time list must have at least one entry.
        /// </summary>
        private static void FetchAtNext(
            out TimeSpan tsSpan, out Params.TimeAct oTimeAct, TimeSpan tsTime)
        {
            int iIndex = oVolTime.SceneIndex;
            SortedList <TimeSpan, Params.TimeAct> oTimeList = oVolTime.ListScene[iIndex].TimeList;

            tsSpan = oTimeList.Keys[0];
            oTimeAct = oTimeList.Values[0];
            foreach (KeyValuePair<TimeSpan, Params.TimeAct> oPair in oTimeList)
            {
                if (oPair.Key > tsTime)
                {
                    Params.TimeAct oAct2 = oPair.Value;
                    if (bAtAction(oAct2))
                    {
                        tsSpan = oPair.Key;
                        oTimeAct = oAct2;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// An action counts only if at least one of its level, mute, limit, power, brightness, CPU
        /// or cooling settings is set.
        /// </summary>
        internal static bool bAtAction(Params.TimeAct oAct)
        {
            return (oAct.ActLevel != EnumActLevel.Nop ||
                oAct.ActMute != EnumActMute.Nop ||
                oAct.ActLimit ||
                oAct.PowerScheme != null ||
                oAct.ActBright != EnumActLevel.Nop ||
                oAct.ActCpuMin != EnumActLevel.Nop ||
                oAct.ActCpuMax != EnumActLevel.Nop ||
                oAct.ActCoolingPolicy != 0);
        }
        /// <summary>
        /// Walks from the current time through successive actions until reaching tsSpan, collecting
        /// a description of each step. The last description is the status message. A status line is
        /// written when bStatusOnly is set or InformNext is anything but Unchecked. A balloon
        /// appears only when not status-only and InformNext is Checked, and it lists every
        /// collected step when there is more than one.
        /// </summary>
        private static void InformAtSchedule(
            TimeSpan tsSpan, DateTime dtDate, bool bStatusOnly)
        {
            List<string> loTimeAct = new();
            string sMsg;
            TimeSpan ts = DateTime.Now.TimeOfDay;
            while (ts != tsSpan)
            {
                Params.TimeAct oAct;
                FetchAtNext(out ts, out oAct, ts);
                loTimeAct.Add(fmPreference.sTimeAct(oAct, ts));
            }
            sMsg = loTimeAct[loTimeAct.Count - 1];
            if (bStatusOnly || (oVolTime.InformNext != CheckState.Unchecked))
            {
                WriteStatus(dtDate, EnumFlag.Auto, $"予定 {sMsg}");
            }
            if (!bStatusOnly && (oVolTime.InformNext == CheckState.Checked))
            {
                if (loTimeAct.Count > 1)
                {
                    sMsg = string.Join("\r\n", loTimeAct.ToArray());
                }
                NotifyIcon oNIInform = oNotifyIconInform();
                if (oNIInform != null)
                {
                    oNIInform.BalloonTipIcon = ToolTipIcon.Info;
                    oNIInform.BalloonTipTitle = sMyName + " 自動予定";
                    oNIInform.BalloonTipText = sMsg;
                    oNIInform.ShowBalloonTip(oVolTime.InformTime);
                }
            }
        }
        /// <summary>
        /// Converts the mouse position to bar client coordinates by converting a zero-size
        /// rectangle at that point.
        /// </summary>
        private static void UpdateBarCursor()
        {
            Point pt = Control.MousePosition;
            pt = oFmBar.pbeBar.RectangleToClient(new Rectangle(pt.X, pt.Y, 0, 0)).Location;
            UpdateBarCursor(oFmBar.pbeBar, pt, oFmBar.lbCursor);
        }
        /// <summary>
        /// Places the value label above the bar for a pointer position. Inside the bar the label
        /// shows the level the position stands for. Outside it shows "キャンセル" and x is clamped to
        /// the bar's edges. The label is centred on x and kept within its parent's width.
        /// </summary>
        internal static void UpdateBarCursor(
            ProgressBarEx oBar, Point oPos, Label oCursor, int iAdjustY = 0)
        {
            EnumBar eBar = (EnumBar)oBar.Tag;
            int iChan = (int)eBar;
            // A Tag above -2 is a sound channel number (see ShowHideBar), so the bar is handled as
            // sound.
            if (iChan > -2)
            {
                eBar = EnumBar.Sound;
            }
            // In step mode with a zero click step a click changes nothing, so the label is left as
            // it is.
            if (!oOther.DirectLevel && (deClickStep(eBar) == 0))
            {
                return;
            }
            int iX = oPos.X;
            int iY = oPos.Y;
            string sText = "キャンセル";
            if ((iX >= 0) && (iX <= oBar.Width) && (iY >= 0) && (iY <= oBar.Height))
            {
                double dValue = dBarLevel(eBar, oBar, iX, iChan);
                double dRetMin = 0;
                double dRetMax = 100;
                if (eBar == EnumBar.Sound)
                {
                    if (bBar_dB)
                    {
                        dRetMin = (double)oVolView.DecibelMin;
                    }
                    dRetMax = (double)oOther.VolLimit;
                    string sFmt = oVolNum.CursorFormat;
                    if (sFmt == "")
                    {
                        sFmt = sVolFmt;
                    }
                    sText = dValue.ToString(sFmt);
                    if (bBar_dB && !oOther.HideUnits)
                    {
                        sText += sDecibel;
                    }
                }
                else
                {
                    sText = $"{dValue:0}";
                    if (!oOther.HideUnits)
                    {
                        sText += " %";
                    }
                }
                if (!oOther.DirectLevel)
                {
                    // In step mode the label moves to where the stepped value sits on the bar, not
                    // to the pointer.
                    iX = (int)Util.dCalcLinearValue(dRetMin, dRetMax, 0, oBar.Width, dValue);
                }
            }
            else if (iX < 0)
            {
                iX = 0;
            }
            else if (iX > oBar.Width)
            {
                iX = oBar.Width;
            }
            oCursor.Text = sText;
            // For example, x 50, label width 40 and bar left 10 give a label x of 10 + 50 − 20 =
            // 40.
            Point ptLoc = new Point((int)Math.Round(iX - oCursor.Width / 2d) + oBar.Left, oBar.Top - oCursor.Height + iAdjustY);
            int i = oCursor.Parent.ClientSize.Width;
            if (ptLoc.X < 0)
            {
                ptLoc.X = 0;
            }
            else if (ptLoc.X + oCursor.Width > i)
            {
                ptLoc.X = i - oCursor.Width;
            }
            oCursor.Location = ptLoc;
        }
        internal static decimal deClickStep(EnumBar eBar)
        {
            // Index 1 is for brightness, 2 for either CPU bar, and 0 for every other bar,
            // including sound.
            int i = eBar == EnumBar.Bright ? 1 : (eBar == EnumBar.CpuMin || eBar == EnumBar.CpuMax) ? 2 : 0;
            return ddeClickStep[i];
        }
        /// <summary>
        /// Returns the level a click at pixel iX produces. In direct mode pixels 0..Width−1 map
        /// linearly onto the bar's range, e.g. width 201 over 0–100 maps x 50 to 25. In step mode
        /// the direction comes from the half of the bar (BarCenter) or from comparing with the
        /// current level, and the value moves by one click step through dIncreaseDecrease.
        /// </summary>
        internal static double dBarLevel(
            EnumBar eBar, ProgressBarEx oBar, int iX, int iChan)
        {
            double dRetMin = 0;
            double dRetMax = 100;
            if (eBar == EnumBar.Sound)
            {
                if (bBar_dB)
                {
                    dRetMin = (double)oVolView.DecibelMin;
                }
                dRetMax = (double)oOther.VolLimit;
            }
            double d = dRetMin;
            int i = oBar.Width;
            // Bars narrower than two pixels yield the minimum, so a zero-length pixel range is
            // never passed to the mapping.
            if (i > 1)
            {
                d = Util.dCalcLinearValue(0, i - 1, dRetMin, dRetMax, iX);
            }
            if (!oOther.DirectLevel)
            {
                int iLevelCurrent = int.MinValue;
                double dCurrent = 0;
                double dValue = 1;
                if (oOther.BarCenter)
                {
                    if (iX < (oBar.Width / 2))
                    {
                        dValue = -1;
                    }
                }
                else
                {
                    switch (eBar)
                    {
                        case EnumBar.Bright: iLevelCurrent = oPowerSetting.iBright; break;
                        case EnumBar.CpuMin: iLevelCurrent = oPowerSetting.iCpuMin; break;
                        case EnumBar.CpuMax: iLevelCurrent = oPowerSetting.iCpuMax; break;
                        // Sound leaves iLevelCurrent at int.MinValue, so the integer adjustment
                        // below applies only to brightness and CPU bars.
                        default: dCurrent = fCurrentLevel(iChan, null, true, true); break;
                    }
                    if (iLevelCurrent != int.MinValue)
                    {
                        dCurrent = iLevelCurrent;
                    }
                    if (d < dCurrent)
                    {
                        dValue = -1;
                    }
                }
                bool bLimit;
                decimal dce = deClickStep(eBar);
                d = dIncreaseDecrease(eBar, iChan,
                    (double)dce, dValue, Control.ModifierKeys,
                    out bLimit, out dCurrent);
                // For integer settings the result is rounded, and if it equals the current value
                // it moves one further in the click's direction, so every click changes the
                // setting.
                if ((dce != 0) && (iLevelCurrent != int.MinValue))
                {
                    // Click が設定値なら次の値になるよう値をセット
                    double dTmp = Math.Round(d);
                    if (dTmp == iLevelCurrent)
                    {
                        dTmp += dValue > 0 ? 1 : -1;
                    }
                    d = dTmp;
                }
            }
            return d;
        }
        /// <summary>
        /// Toggles the bar. A visible bar that is uncovered, or covered but forced topmost, is
        /// hidden, unless it is in a short display state with ShortNormal set. In that case state A
        /// becomes normal and stays shown, and any other short state switches to A and returns true
        /// without calling ShowHideBar. The saved location is restored only when the bar was
        /// hidden.
        /// </summary>
        internal static bool bShowHideBar()
        {
            bool bShow = true;
            bool bRevert = true;
            if (oFmBar.Visible)
            {
                bRevert = false;
                bool bForceOnTop;
                bool bOverlapped = Util.bOverlappedWin(oFmBar, out bForceOnTop);
                if ((!bOverlapped) || (bOverlapped && bForceOnTop))
                {
                    // 重なっていない、重なって最前面時。
                    switch (eShowShort)
                    {
                        case EnumShowShort.No: bShow = false; break;
                        case EnumShowShort.A: // → 通常状態へ
                            if (oVolBar.ShortNormal)
                            {
                                WriteStatus(DateTime.Now, EnumFlag.Other, "調節バー通常表示へ移行", true);
                            }
                            else
                            {
                                bShow = false;
                            }
                            break;
                        default:
                            if (oVolBar.ShortNormal)
                            {
                                eShowShort = EnumShowShort.A;
                                WriteStatus(DateTime.Now, EnumFlag.Other, "調節バー少し表示 A へ移行", true);
                                return true;
                            }
                            else
                            {
                                bShow = false;
                            }
                            break;
                    }
                }
            }
            ShowHideBar(bShow, bRevert);
            return bShow;
        }
        internal static void ShowHideBar(bool bShow)
        {
            ShowHideBar(bShow, true);
        }
        internal static void ShowHideBar(bool bShow, bool bRevertLoc)
        {
            ShowHideBar(bShow, bRevertLoc, false);
        }
        /// <summary>
        /// Shows or hides the bar. When showing, the bar is tagged with the controlled bar or sound
        /// channel, the layout is rebuilt only when the control changed since the last show, and
        /// the matching view is refreshed. Unless bStay is set, the bar is also made opaque, shown
        /// and activated. When hiding, the bar is faded to zero opacity, hidden and reset to full
        /// opacity. Any pending settings are then applied and the location and size reverted.
        /// Unless bStay, the short display state and the ack flag are reset.
        /// </summary>
        internal static void ShowHideBar(bool bShow, bool bRevertLoc, bool bStay)
        {
            if (bShow)
            {
                if (bRevertLoc) { RevertLocationIfChanged(oFmBar, pFmBarLocation, false); }
                // For sound the channel number from oVolBar.Channel is stored as the tag, which
                // UpdateBarCursor reads back as a channel.
                EnumBar eBar = eControl == EnumBar.Sound ? (EnumBar)oVolBar.Channel : eControl;
                oFmBar.pbeBar.Tag = eBar;
                oFmBar.lbLevelBar.Tag = eBar;
                // Repeated shows of the same control skip the button, settings and area
                // adjustment.
                if (eControlBar != eControl)
                {
                    oFmBar.UpdateButton();
                    ApplySettings();
                    if (oOther.KeepInArea && !oOther.KeepInAreaWob)
                    {
                        // 表示前でも大丈夫。しないと表示が２回になることあり。
                        bool bF = bIgnore;
                        bIgnore = true;
                        // The location is saved only when bAdjustLocation reports that it moved
                        // the bar.
                        if (Util.bAdjustLocation(oFmBar))
                        {
                            SaveLocation(oFmBar, ref pFmBarLocation, "ShowHideBar()");
                        }
                        bIgnore = bF;
                    }
                    if (oFmPref.btSizeAndLocation.Visible)
                    {
                        fmPreference.WriteBtSizeAndLocation();
                    }
                    eControlBar = eControl;
                }
                if (eControl == EnumBar.Bright)
                {
                    UpdateViewBrightness();
                }
                else if (eControl == EnumBar.CpuMin)
                {
                    UpdateViewCpuMin();
                }
                else if (eControl == EnumBar.CpuMax)
                {
                    UpdateViewCpuMax();
                }
                else
                {
                    UpdateViewSound(true);
                }
                if (!bStay)
                {
                    fmMeter.StopStartTmAck(true, false);
                    if (oFmBar.Opacity != 1) { oFmBar.Opacity = 1; }
                    oFmBar.Show();
                    oFmBar.Activate();
                    fmPreference.bBarHideAtClose = false;
                }
            }
            else
            {
                // When bShowBarCmd is set and bShowMeterCmd is not, hiding the bar runs the Exit
                // command.
                if (bShowBarCmd && !bShowMeterCmd)
                {
                    bExecuteCommand(EnumCmd.Exit, "bShowBarCmd, HideBar", false);
                }
                bShowBarCmd = false;
                oFmBar.Opacity = 0;
                oFmBar.Hide();
                oFmBar.Opacity = 1; // これしないと次回表示時に何故か白く表示される。
                if (bSettingFmBar) { SettingFmBar(); }
                RevertLocAndSize(oVolView.eClose, true);
                BarObjectTimer();
            }
            if (!bStay)
            {
                fmMeter.bAckShow = false;
                eShowShort = EnumShowShort.No;
            }
        }
    }
}
