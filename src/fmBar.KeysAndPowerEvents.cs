/*
 * Handles the bar window's keyboard input, volume/brightness/CPU step commands, system suspend and
 * resume, launched-program exit logging and the automatic volume timer. Key presses are resolved
 * through oOther.dcCmdKey into an EnumCmd. ePerseUpDownKey and ePerseUpDown split that command
 * into bar, channel, direction and modifier. UpDownLevel turns the result into a new level and
 * applies it, while other commands go through bExecuteKey to the shared command executor. Suspend
 * and resume stop or restart the timers, record dtSuspend and dtPowerModeResume, then run the
 * silent check. tmVolAuto is used as a one-shot timer that re-arms itself for the next scheduled
 * action.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Management;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.Timers;
using static EeSilent.Params;
using Library;
using static Library.NativeMethods;
using static Library.MsgBoxA;
using static EeSilent.fmInfo;
using static EeSilent.Program;

namespace EeSilent
{
    partial class fmBar
    {

        #region UpDownLevel()

        /// <summary>
        /// 主に上下キーで .. eBar か sChan単位で..
        /// </summary>
        private static void UpDownLevel(EnumCmd eCmd, EnumBar eBar, int iChan, double dValue, Keys eMod, string sInfo)
        {
            // 外部コマンドを持っているかもしれないので
            CancelCmdLineCmds();

            decimal decStep = 0;
            string sUnit = "";
            switch (eBar)
            {
                case EnumBar.Sound:
                    decStep = oOther.StepKeySound;
                    sUnit = "音量";
                    break;

                case EnumBar.Bright:
                    decStep = oOther.StepKeyBright;
                    sUnit = "明るさ";
                    break;

                case EnumBar.CpuMin:
                    decStep = oOther.StepKeyCpu;
                    sUnit = "速さ最小";
                    break;

                case EnumBar.CpuMax:
                    decStep = oOther.StepKeyCpu;
                    sUnit = "速さ最大";
                    break;
            }

            bool bMin;
            double dMinusMaxLevel;
            // bMin is filled here but not read afterwards; dMinusMaxLevel is subtracted from the
            // new level below to give the step amount that is shown in the log.
            double dNewLevel = dIncreaseDecrease(eBar, iChan, (double)decStep, dValue, eMod, out bMin, out dMinusMaxLevel, eCmd);
            string sStatus = Params.saCommand[(int)eCmd];

            // Commands whose numeric value lies between KUp and KDownAlt inclusive count as
            // non-step, and only they get the unit name ({1}) in the log text. Every other command
            // uses the shorter format that leaves the unit out.
            bool bStep = (int)eCmd < (int)EnumCmd.KUp || (int)eCmd > (int)EnumCmd.KDownAlt;
            string sDBUnit = "";
            // The " %" or decibel suffix is added only when units are not hidden. Sound in linear
            // mode gets no suffix.
            if (!oOther.HideUnits)
            {
                if (eBar == EnumBar.Bright || eBar == EnumBar.CpuMin || eBar == EnumBar.CpuMax)
                { // %
                    sDBUnit = " %";
                }
                else if (bBar_dB)
                {
                    sDBUnit = sDecibel;
                }
            }

            string sRelease = bStep ? "{0}、{2}、{3}{4}" : "{0}、{1} {2}、{3}{4}";
            int newLevel = 0;
            string sNewLevel;

            if (eBar == EnumBar.Sound)
            {
                // Sound keeps one decimal place for display. newLevel stays 0 on this path because
                // only the percentage bars use it.
                double d1 = Math.Round(dNewLevel, 1);
                sNewLevel = d1.ToString();
            }
            else
            {
                newLevel = (int)Math.Round(dNewLevel);
                // When rounding lands back on the current setting, the value is forced one unit in
                // the direction of dValue so the key press always changes something. Example:
                // brightness 50, computed 50.4 rounds to 50, so an up key gives 51 and a down key
                // gives 49. This happens only when the step size is nonzero.
                if (decStep != 0)
                { // 現在値と変わらなければ 1 だけ動かす
                    int d1 = 0;
                    if (eBar == EnumBar.Bright)
                    {
                        d1 = oPowerSetting.iBright;
                    }
                    else if (eBar == EnumBar.CpuMin)
                    {
                        d1 = oPowerSetting.iCpuMin;
                    }
                    else if (eBar == EnumBar.CpuMax)
                    {
                        d1 = oPowerSetting.iCpuMax;
                    }
                    if (newLevel == d1)
                    {
                        newLevel += (dValue > 0) ? 1 : -1;
                    }
                }
                sNewLevel = newLevel.ToString();
            }
            // Example log with the longer format: status, unit, then |new - dMinusMaxLevel|
            // rounded to one decimal, the new level and the suffix. For instance, status, 明るさ 5,
            // 55 %.
            string sLog = string.Format(sRelease, sStatus, sUnit, Math.Round(Math.Abs(dNewLevel - dMinusMaxLevel), 1), sNewLevel, sDBUnit);

            // バー設定
            if (eBar == EnumBar.Bright || eBar == EnumBar.CpuMin || eBar == EnumBar.CpuMax)
            {
                bool ok;
                if (eBar == EnumBar.Bright)
                {
                    // Each setter reports success as a bool. On failure the log line gets a
                    // failure suffix, but it is still written both to the log and to the status
                    // line with the same timestamp.
                    ok = Util.bSetScreenBrightness(newLevel);
                }
                else if (eBar == EnumBar.CpuMin)
                {
                    ok = Util.bSetCpuThrottleMin(newLevel);
                }
                else
                {
                    ok = Util.bSetCpuThrottleMax(newLevel);
                }
                if (!ok)
                {
                    sLog += " 設定失敗";
                }
                DateTime dt = DateTime.Now;

                Log(dt, EnumFlag.Manual, sLog, sInfo);
                WriteStatus(dt, EnumFlag.Manual, sLog, true, false);
            }
            else
            {
                // In linear mode the level is scaled by cdVolSameRange before it is sent. In dB
                // mode the value passes through unchanged.
                if (!bBar_dB)
                {
                    dNewLevel *= cdVolSameRange;
                }

                // Jumps to the minimum or maximum are tagged Edge, and every other sound step is
                // tagged ManStep. The Request value travels inside the SetVolumeMute object.
                EnumRequest e = (eCmd == EnumCmd.KMin || eCmd == EnumCmd.KMax || eCmd == EnumCmd.MinMaster || eCmd == EnumCmd.MaxMaster) ? EnumRequest.Edge : EnumRequest.ManStep;
                // The return value of bSetVolume is discarded. The meter acknowledgement is
                // refreshed below whether or not the volume call succeeded.
                _ = bSetVolume(new SetVolumeMute() { Level = (float)dNewLevel, Channel = iChan, Flag = EnumFlag.Manual, Status = sLog, Info = sInfo, State = EnumState.Manual, Request = e });

                fmMeter.UpdateMeterAck(false, EnumAck.Level, "");
            }
        }

        #endregion

        #region Keyboard

        /// <summary>
        /// sender によって ePerseUpDownKey() をラップして、
        /// instance のメソッドとして他で使われる可能性ありか？
        /// </summary>
        private static EnumCmdType ePerseUpDownKey(Keys eKey, object sender, out EnumCmd eCmd, out EnumBar eBar, out int iChan, out double dValue, out Keys eMod)
        {
            // The defaults mirror ePerseUpDown: no command, no bar, channel -3, upward direction
            // and no modifier. A key with no mapping returns Undefined with these values.
            eCmd = EnumCmd.Nop;
            eBar = EnumBar.None;
            iChan = -3;
            dValue = 1;
            eMod = Keys.None;

            var eType = EnumCmdType.Undefined;

            if (!oOther.dcCmdKey.TryGetValue(eKey, out eCmd))
            {
                return eType;
            }

            eType = ePerseUpDown(eCmd, out eBar, out iChan, out dValue, out eMod);

            // Only UpDown results need a bar resolved. For Other, eBar and the rest stay as
            // ePerseUpDown left them.
            if (eType != EnumCmdType.UpDown)
            {
                return eType;
            }

            // The bar is still undecided for plain KUp/KDown/KMin/KMax and their modifier
            // variants. It is then picked from the sender: the meter window maps to Sound when
            // MeterSound is on, the per-bar window uses the control under the mouse, and anything
            // else, including a null sender, falls back to eControl.
            if (eBar == EnumBar.None)
            {
                if (sender is fmMeter && oOther.MeterSound)
                {
                    eBar = EnumBar.Sound;
                }
                else if (sender is fmBarEach && oOther.BarEachMouse != CheckState.Unchecked)
                { // マウスオーバしているコントロールによって
                    var frm = (Form)sender;
                    var o = frm.GetChildAtPoint(frm.PointToClient(Control.MousePosition));
                    // With BarEachMouse fully Checked, pointing at nothing (or at a hidden
                    // control) yields NoObject so the caller can ignore the key. In the
                    // indeterminate state the key still acts on eControl.
                    if (o == null || !o.Visible) // それは Nop
                    {
                        eBar = eControl;
                        if (oOther.BarEachMouse == CheckState.Checked)
                        {
                            return EnumCmdType.NoObject;
                        }
                        return eType;
                    }
                    var tag = o.Tag;
                    // A control whose Tag is not an EnumBar is treated the same way as empty
                    // space.
                    if (!(tag is EnumBar))
                    {
                        eBar = eControl;
                        if (oOther.BarEachMouse == CheckState.Checked)
                        {
                            return EnumCmdType.NoObject;
                        }
                        return eType;
                    }
                    eBar = (EnumBar)tag;
                    iChan = (int)eBar; // Controlには物理IndexをTagに保存しているので
                    // Tag values -1 and above are channel indexes, so the bar becomes Sound while
                    // iChan keeps the index. Tags of -2 or lower are kept as real bar values, and
                    // iChan then holds that negative number.
                    if ((int)eBar > -2)
                    {
                        eBar = EnumBar.Sound;
                    }
                    // IChan > -1 個別チャンネルとして
                    // == -1  主音量
                }
                else
                {
                    eBar = eControl;
                }
            }

            return eType;
        }

        /// <summary>
        /// eCmd を eBar, iChan, dValue, eMod に変換する
        /// </summary>
        /// <param name="dValue">上げる音 場合は１、逆に -1</param>
        /// <returns></returns>
        private static EnumCmdType ePerseUpDown(EnumCmd eCmd, out EnumBar eBar, out int iChan, out double dValue, out Keys eMod)
        {
            eBar = EnumBar.None;
            iChan = -3;
            dValue = 1D;
            eMod = Keys.None;

            // Each case sets only the fields that differ from the defaults and then jumps to KUp,
            // which returns UpDown. A command not listed here returns Other with the defaults
            // untouched. KMin and KMax leave eBar as None, so the caller must resolve the bar.
            switch (eCmd)
            {
                #region Sound

                case EnumCmd.KUpShift:
                    eMod = Keys.Shift;
                    goto case EnumCmd.KUp;

                case EnumCmd.KUpCtrl:
                    eMod = Keys.Control;
                    goto case EnumCmd.KUp;

                case EnumCmd.KUpAlt:
                    eMod = Keys.Alt;
                    goto case EnumCmd.KUp;

                case EnumCmd.KDown:
                    dValue = -1;
                    goto case EnumCmd.KUp;

                case EnumCmd.KDownShift:
                    dValue = -1;
                    eMod = Keys.Shift;
                    goto case EnumCmd.KUp;

                case EnumCmd.KDownCtrl:
                    dValue = -1;
                    eMod = Keys.Control;
                    goto case EnumCmd.KUp;

                case EnumCmd.KDownAlt:
                    dValue = -1;
                    eMod = Keys.Alt;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpSound:
                    eBar = EnumBar.Sound;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpShiftSound:
                    eMod = Keys.Shift;
                    eBar = EnumBar.Sound;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpCtrlSound:
                    eMod = Keys.Control;
                    eBar = EnumBar.Sound;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpAltSound:
                    eMod = Keys.Alt;
                    eBar = EnumBar.Sound;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownSound:
                    dValue = -1;
                    eBar = EnumBar.Sound;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownShiftSound:
                    dValue = -1;
                    eMod = Keys.Shift;
                    eBar = EnumBar.Sound;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownCtrlSound:
                    dValue = -1;
                    eMod = Keys.Control;
                    eBar = EnumBar.Sound;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownAltSound:
                    dValue = -1;
                    eMod = Keys.Alt;
                    eBar = EnumBar.Sound;
                    goto case EnumCmd.KUp;

                // The Master variants fix the channel to M1MasterChan. The plain Sound variants
                // leave iChan at -3.
                case EnumCmd.UpMaster:
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpShiftMaster:
                    eMod = Keys.Shift;
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpCtrlMaster:
                    eMod = Keys.Control;
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpAltMaster:
                    eMod = Keys.Alt;
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownMaster:
                    dValue = -1;
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownShiftMaster:
                    dValue = -1;
                    eMod = Keys.Shift;
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownCtrlMaster:
                    dValue = -1;
                    eMod = Keys.Control;
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownAltMaster:
                    dValue = -1;
                    eMod = Keys.Alt;
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;

                case EnumCmd.MinMaster:
                case EnumCmd.MaxMaster:
                    eBar = EnumBar.Sound;
                    iChan = M1MasterChan;
                    goto case EnumCmd.KUp;
                #endregion
                #region Bright...
                case EnumCmd.UpBright:
                    eBar = EnumBar.Bright;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpShiftBright:
                    eMod = Keys.Shift;
                    eBar = EnumBar.Bright;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpCtrlBright:
                    eMod = Keys.Control;
                    eBar = EnumBar.Bright;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpAltBright:
                    eMod = Keys.Alt;
                    eBar = EnumBar.Bright;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownBright:
                    dValue = -1;
                    eBar = EnumBar.Bright;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownShiftBright:
                    dValue = -1;
                    eMod = Keys.Shift;
                    eBar = EnumBar.Bright;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownCtrlBright:
                    dValue = -1;
                    eMod = Keys.Control;
                    eBar = EnumBar.Bright;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownAltBright:
                    dValue = -1;
                    eMod = Keys.Alt;
                    eBar = EnumBar.Bright;
                    goto case EnumCmd.KUp;
                #endregion
                #region Cpu

                case EnumCmd.UpCpuMin:
                    eBar = EnumBar.CpuMin;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpShiftCpuCpuMin:
                    eMod = Keys.Shift;
                    eBar = EnumBar.CpuMin;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpCtrlCpuMin:
                    eMod = Keys.Control;
                    eBar = EnumBar.CpuMin;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpAltCpuCpuMin:
                    eMod = Keys.Alt;
                    eBar = EnumBar.CpuMin;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownCpuMin:
                    dValue = -1;
                    eBar = EnumBar.CpuMin;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownShiftCpuMin:
                    dValue = -1;
                    eMod = Keys.Shift;
                    eBar = EnumBar.CpuMin;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownCtrlCpuMin:
                    dValue = -1;
                    eMod = Keys.Control;
                    eBar = EnumBar.CpuMin;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownAltCpuMin:
                    dValue = -1;
                    eMod = Keys.Alt;
                    eBar = EnumBar.CpuMin;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpCpuMax:
                    eBar = EnumBar.CpuMax;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpShiftCpuCpuMax:
                    eMod = Keys.Shift;
                    eBar = EnumBar.CpuMax;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpCtrlCpuMax:
                    eMod = Keys.Control;
                    eBar = EnumBar.CpuMax;
                    goto case EnumCmd.KUp;

                case EnumCmd.UpAltCpuCpuMax:
                    eMod = Keys.Alt;
                    eBar = EnumBar.CpuMax;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownCpuMax:
                    dValue = -1;
                    eBar = EnumBar.CpuMax;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownShiftCpuMax:
                    dValue = -1;
                    eMod = Keys.Shift;
                    eBar = EnumBar.CpuMax;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownCtrlCpuMax:
                    dValue = -1;
                    eMod = Keys.Control;
                    eBar = EnumBar.CpuMax;
                    goto case EnumCmd.KUp;

                case EnumCmd.DownAltCpuMax:
                    dValue = -1;
                    eMod = Keys.Alt;
                    eBar = EnumBar.CpuMax;
                    goto case EnumCmd.KUp;
                #endregion
                case EnumCmd.KUp:
                case EnumCmd.KMin:
                case EnumCmd.KMax:
                    return EnumCmdType.UpDown;
            }

            return EnumCmdType.Other;
        }

        #endregion




        #region fmBar_KeyUp()

        /// <summary>
        /// Executes non-step commands on key release. Step commands (UpDown) and keys with no
        /// mapping return early, because those keys are handled elsewhere. Handled keys suppress
        /// the key press and restart the timer.
        /// </summary>
        internal void fmBar_KeyUp(object sender, KeyEventArgs e)
        {
            // While either Windows key is down (GetAsyncKeyState returns nonzero), the release is
            // ignored entirely.
            if (GetAsyncKeyState(VK.LWIN) != 0 || GetAsyncKeyState(VK.RWIN) != 0)
            {
                return;
            }
            DateTime dtNow = DateTime.Now;

            // After the shortcut context menu is opened, a release of its recall key within 3
            // seconds is swallowed. The marker is cleared on any other release or on a later one.
            // A swallowed key returns before clearing, so the marker stays set until that happens.
            if (cContextMenuSc != (char)0)
            { // バーの（ショートカットキー右クリックメニュー）から（呼び戻しキー）を押した直後は反応しない
                if (oOther.ShortCut && e.KeyValue == cContextMenuSc)
                {
                    if ((dtNow - dtContextMenu).TotalSeconds < 3)
                    {
                        return;
                    }
                }
                cContextMenuSc = '\0';
            }

            // When a suppress display (eShowShort nonzero) is shown on the visible bar, any key
            // release stops it first.
            if (oFmBar.Visible && (int)eShowShort != 0)
            {   // 抑止中表示を強制停止する
                fmMeter.StopStartTmAck(false, false);
            }

            Keys eKeyData = e.KeyData;
            Keys eKeyCode = e.KeyCode;

            string sFormName = ((Form)sender).Name;

            EnumCmd eCmd;
            double dValue;
            int iChan;
            EnumBar eBar;
            Keys eMod;

            // The lookup is tried first with modifiers included (KeyData) and, only if that is
            // unmapped, with the bare key (KeyCode). A null sender means a step command with no
            // bar resolves to eControl here.
            EnumCmdType eUpDown = fmBar.ePerseUpDownKey(eKeyData, null, out eCmd, out eBar, out iChan, out dValue, out eMod);
            if ((int)eUpDown == (int)EnumCmdType.Undefined) eUpDown = fmBar.ePerseUpDownKey(eKeyCode, null, out eCmd, out eBar, out iChan, out dValue, out eMod);

            // Undefined also differs from Other, so a key mapped under neither form returns here
            // as well. The code below is reached only for keys mapped to a non-step command.
            if (eUpDown != EnumCmdType.Other)
            { // 上下系のコマンドはここでは処理しない
                return;
            }

            bool bHandle = true;
            // A match on the full key combination runs the command with no modifier and leaves
            // bHandle true whatever bExecuteKey returns. A match on the bare key passes the live
            // modifiers, and the result decides whether the key is consumed.
            if (oOther.dcCmdKey.TryGetValue(eKeyData, out eCmd))
            {
                string sFmName = string.Format("Key {0}, {1}", Library.Util.sKeyString(eKeyData, " + ", false, true, false, false), sFormName);
                _ = bExecuteKey(eCmd, Keys.None, sFmName);
            }
            else if (oOther.dcCmdKey.TryGetValue(eKeyCode, out eCmd))
            {
                string sFmName = string.Format("Key {0}, {1}", Library.Util.sKeyString(eKeyCode, " + ", false, true, false, false), sFormName);
                bHandle = bExecuteKey(eCmd, e.Modifiers, sFmName);
            }
            else
            {
                bHandle = false;
            }
            e.SuppressKeyPress = bHandle;

            if (bHandle)
            {
                RestartTimer(); // KeyUp けど..
            }
        }

        /// <summary>
        /// Runs one mapped command and reports whether the key was consumed. Most commands act only
        /// without modifiers, and the step commands listed below always return false so the focused
        /// control can process them.
        /// </summary>
        private static bool bExecuteKey(EnumCmd eCmd, Keys oMod, string sInfo)
        {
            _ = oOther.CmdKey;
            bool bHandle = false;

            switch (eCmd)
            {
                case EnumCmd.AutoOnOff:
                    // No modifier toggles automatic mode. Shift re-applies the current automatic
                    // setting when auto is on, or turns it on otherwise. Other modifiers do
                    // nothing and return false, though the meter state is still refreshed.
                    if (oMod == Keys.None)
                    {
                        bHandle = true;
                        // 外部コマンドを持っているかもしれないので
                        CancelCmdLineCmds();
                        fmBar.SwitchAuto(sInfo, oVolTime.StartCurrent, false);
                    }
                    else if (oMod == Keys.Shift)
                    {
                        bHandle = true;
                        // 外部コマンドを持っているかもしれないので
                        CancelCmdLineCmds();
                        if (bVolAuto)
                        {
                            fmBar.SetCurrentAuto(sInfo, false);
                        }
                        else
                        {
                            fmBar.SwitchAuto(sInfo, oVolTime.StartCurrent, false);
                        }
                    }
                    if (ActiveForm == oFmMeter)
                    {
                        fmMeter.UpdateMeterAck(false, EnumAck.State, "");
                    }
                    break;

                case EnumCmd.RevertSilent:
                    if (oMod != Keys.None)
                    { break; }
                    bHandle = true;
                    // 外部コマンドを持っているかもしれないので
                    CancelCmdLineCmds();
                    RevertSilent(iRevertSilent, sInfo, false, EnumRequest.RevertSilent);
                    break;

                case EnumCmd.Mute:
                case EnumCmd.UnMute:
                case EnumCmd.MuteUnMute:
                    if (oMod != Keys.None)
                    { break; }
                    bHandle = true;
                    fmBar.bExecuteCommand(eCmd, sInfo, false, EnumRequest.ManOther);
                    if (ActiveForm == oFmMeter)
                    {
                        fmMeter.UpdateMeterAck(false, EnumAck.Mute, "");
                    }
                    break;

                case EnumCmd.Reset:
                    bHandle = true;
                    // A confirmation dialog appears only when the ini file exists, and cancelling
                    // skips the reset. Without the file, the reset runs at once. The key counts as
                    // handled either way.
                    if (File.Exists(Params.sPathIni))
                    {
                        if (MBox(Params.saCmd[(int)eCmd] + "します。\r\n\nini ファイル: " + Params.sIniFile, MBBtns.OKCancel, MBIcon.Information) != DialogResult.OK)
                        {
                            break;
                        }
                    }
                    fmBar.bExecuteCommand(eCmd, sInfo, false, EnumRequest.ManOther);
                    break;

                // Forms Control にはハンドルさせておく
                case EnumCmd.KUp:
                case EnumCmd.KDown:
                case EnumCmd.UpSound:
                case EnumCmd.DownSound:
                case EnumCmd.UpMaster:
                case EnumCmd.DownMaster:
                case EnumCmd.UpBright:
                case EnumCmd.DownBright:
                    break;

                // Any other command runs as a Direct request, but only without modifiers. With a
                // modifier it returns false and the key is left to the form.
                default:
                    if (oMod == Keys.None)
                    {
                        bHandle = true;
                        fmBar.bExecuteCommand(eCmd, sInfo, false, EnumRequest.Direct);
                    }
                    break;
            }

            return bHandle;
        }

        #endregion


        /// <summary>
        /// Applies preset iIndex from VolSetgs.Preset and logs the outcome. On success the status
        /// shows the index and the preset's description, and the detail from bExecuteAct gets sFrom
        /// appended. On failure only the index and a failure mark are shown, and sFrom is not
        /// logged. bAck is not read here.
        /// </summary>
        private static void PresetVolume(int iIndex, string sFrom, bool bAck, bool bMaster = false)
        {
            DateTime dt = DateTime.Now;

            TimeAct oTimeAct = VolSetgs.Preset[iIndex];
            string sStatus;
            string sLog;
            if (bExecuteAct(oTimeAct, bMaster, EnumRequest.Preset, out sLog))
            {
                sStatus = string.Format("{0} {1}", iIndex, fmPreference.sTimeAct(oTimeAct));
                sLog = sLog + ", " + sFrom;
            }
            else
            {
                sStatus = iIndex.ToString() + " 失敗";
            }

            Log(dt, EnumFlag.Preset, sStatus, sLog);
            WriteStatus(dt, EnumFlag.Preset, sStatus, true, false);
        }


        /// <summary>
        /// コアな仕組みは Hibernate から復帰して、PC が消音モードになる を回避すること
        /// </summary>
        private void PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Only StatusChange events are processed. The work is wrapped in an Action so it runs
            // on the form's thread through Invoke when the event arrives on another thread.
            if (e.Mode == PowerModes.StatusChange)
            {
                var act = new Action(() =>
                    {
                        // Exceptions are logged with their stack trace and not rethrown, so a
                        // failure does not escape the system event callback.
                        try
                        {
                            PowerForm_SystemPowerModeChanged(sender, e);
                            if (e.Mode == PowerModes.Resume)
                            {   // よくも悪くも消音復帰は App 起動後のみ
                                onSuspendResume(false);
                            }
                            else if (e.Mode == PowerModes.Suspend)
                            {
                                onSuspendResume(true);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogError(Util.sStackTrace(ex), ex.Message);
                        }
                    });

                if (this.InvokeRequired)
                {
                    _ = this.Invoke(act);
                }
                else
                {
                    act();
                }
            }
        }

        /// <summary>
        /// 必要なら消音処理をする
        /// </summary>
        private static void SilentIf(EnumSilent eSilent, string sInfo)
        {
            // The master level, mute flag and state are captured before SilentProc runs.
            // SilentProcPost can then compare the before and after values and log the change.
            if (bSilentNeed(eSilent))
            {
                float fPreLevel = fCurrentLevel(M1MasterChan, false, false, true);
                var bPreMute = bMuteNow;
                var ePreState = eState;

                SilentProc(eSilent, out float fPosLevel, fPreLevel, bPreMute);

                SilentProcPost(eSilent, fPosLevel, fPreLevel, bPreMute, ePreState, sInfo);
            }
        }

        #region Power

        /// <summary>
        /// スタンバイ・休止
        /// </summary>
        private void onSuspendResume(bool suspend)
        {
            // Re-enters itself on the UI thread, because the timers and form properties below
            // belong to the form.
            if (InvokeRequired)
            {
                _ = Invoke(new Action<bool>(onSuspendResume), suspend);
                return;
            }

            AboutC.SuspendResume(suspend);

            string sInfo = suspend ? "Suspend" : "Resume";

            string sStatus;
            string sLog = "";

            EnumSilent eSilent = EnumSilent.None;
            DateTime dt = DateTime.Now;

            // Suspend stops the auto, inform and hot-key timers so none of them fires on wake with
            // an outdated schedule. dtSuspend is recorded so the resume message can show how long
            // the machine was asleep.
            if (suspend)
            {
                eSilent = EnumSilent.Suspend;

                if (tmVolAuto.Enabled)
                {
                    tmVolAuto.Stop();
                }
                if (tmAtInform.Enabled)
                {
                    tmAtInform.Stop();
                }
                if (tmHotKey.Enabled)
                {
                    tmHotKey.Stop();
                }
                dtSuspend = dt;

                sStatus = "スタンバイ/休止を検出";
                WriteStatus(dt, EnumFlag.Other, sStatus, true, false);
            }
            else
            {
                eSilent = EnumSilent.Resume;

                // On resume the window location is logged as detail. Auto mode restarts if it was
                // on. Otherwise a delayed restart is scheduled, but only when the resume option is
                // set and the state is not Silent.
                sLog = Location.ToString();
                dtPowerModeResume = dt;

                if (bVolAuto)
                {
                    StartAuto(false);
                }
                else
                {
                    if (oVolTime.Resume && eState != EnumState.Silent)
                    {
                        ScheduleResumeAuto();
                    }
                }
                var v1 = oSetgs.oHotKeyRecover;
                // The hot-key recovery timer starts only if the AtResume flag is set in the
                // recovery options and hot key 404 is registered.
                if ((v1.Recover & VolSetgs.ClHotKeyRecover.EnumRecover.AtResume) != 0 && oOther.HotKey[404].Registed)
                {
                    StartTmHotKey(VolSetgs.ClHotKeyRecover.EnumTimerUse.Resume);
                }

                sStatus = "スタンバイ/休止から復帰(" + Util.sTimeSpan(dtSuspend, dt, 99, '分') + ")";
                WriteStatus(dt, EnumFlag.Other, sStatus, true, false);
            }

            Log(dt, EnumFlag.Program, sStatus, sLog);

            // Whether the silent step applies on suspend or resume is decided by SilentIf through
            // bSilentNeed.
            SilentIf(eSilent, sInfo);
        }

        #endregion




        /// <summary>
        /// 起動したプログラムの終了をログに残す
        /// </summary>
        private static void RunProgram_Exited(Object sender, EventArgs e)
        {
            // Exited can be raised off the UI thread, so the call is re-posted to oFmBar before
            // anything is logged.
            if (oFmBar.InvokeRequired)
            {
                var d = new dlgVoid(() => { RunProgram_Exited(sender, e); });
                oFmBar.Invoke(d);
                return;
            }

            var sb = new StringBuilder();
            // Process properties can throw, for example when the exit code is unavailable. The
            // empty catch keeps whatever text was built before the throw, and the exit is still
            // logged.
            try
            {
                var oRunProgram = (Process)sender;
                _ = sb.Append("pid ").Append(oRunProgram.Id);
                _ = sb.Append(", ").Append(oRunProgram.ProcessName);
                _ = sb.Append(", 終了コード ").Append(oRunProgram.ExitCode);
            }
            catch { }

            DateTime dt = DateTime.Now;

            string sStatus = "起動プログラム終了";
            Log(dt, EnumFlag.Program, sStatus, sb.ToString());
        }


        #region tmStatus

        private void tmStatus_Tick(object sender, EventArgs e)
        {
            // Fires when the status display time ends and clears the status line.
            ClearStatus();
        }

        #endregion

        #region Timer

        /// <summary>
        /// Runs before KeyDown for bar controls. It treats End, Home and the four arrow keys as
        /// input keys so the control receives them instead of losing them to focus navigation.
        /// </summary>
        internal void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            bool bNotify = false;
            var eKey = e.KeyCode;
            // Keys.ShiftKey through Keys.Menu covers Shift, Ctrl and Alt. Pressing one only
            // redraws the bar cursor, and only when it is visible and direct level mode is off.
            if (eKey >= Keys.ShiftKey && eKey <= Keys.Menu)
            {   // 修飾キーではカーソル形状を更新する
                if (lbCursor.Visible && !oOther.DirectLevel)
                {
                    UpdateBarCursor();
                }
            }
            else if (eKey >= Keys.End && eKey <= Keys.Down)
            {   // カーソルキーは入力キーとして扱う
                bNotify = true;
            }
            if (bNotify)
            {
                e.IsInputKey = true;
            }
        }
        #endregion

        #region tmVolAuto_Tick()

        /// <summary>
        /// Handles both kinds of tmVolAuto wake-up: a scheduled action, or a delayed restart of
        /// auto mode. The timer is stopped first and restarted only on paths that need another
        /// wake-up.
        /// </summary>
        private void tmVolAuto_Tick(object sender, EventArgs e)
        {
            tmVolAuto.Stop();
            DateTime dtNow = DateTime.Now;
            string sStatus;
            string sLog;
            bool bOnlyState = (eState == EnumState.Silent || eState == EnumState.SilentA);

            switch (eTimerAuto)
            {
                // While silenced, the scheduled action is skipped but logged, and the next time is
                // still scheduled. Otherwise the action runs and is logged and optionally shown in
                // a balloon. If auto mode was turned off meanwhile, no next time is set.
                case EnumTimerAuto.Action:
                    sLog = fmPreference.sTimeAct(oTimerActTime, tsTimerSpan);
                    if (eState == EnumState.Silent || eState == EnumState.SilentA)
                    { // 消音中は実行しない
                        Log(dtNow, EnumFlag.Auto, "自動抑止（消音中）", sLog);
                    }
                    else
                    {
                        bool bOk = bExecuteAct(oTimerActTime, oVolTime.SoundMaster, EnumRequest.Auto, out sStatus);
                        string sResult = (bOk ? "実行 " : "実行 失敗 ") + fmPreference.sTimeAct(oTimerActTime);

                        Log(dtNow, EnumFlag.Auto, sResult, sStatus);
                        WriteStatus(dtNow, EnumFlag.Auto, sResult, false, false);

                        if (oVolTime.Inform)
                        {
                            NotifyIcon oNotifyInform = fmBar.oNotifyIconInform();
                            if (oNotifyInform != null)
                            {
                                oNotifyInform.BalloonTipIcon = ToolTipIcon.Info;
                                oNotifyInform.BalloonTipTitle = string.Format("{0} 自動実行{1}", sMyName, bOk ? "" : " 失敗");
                                oNotifyInform.BalloonTipText = sLog;
                                oNotifyInform.ShowBalloonTip(oVolTime.InformTime);
                            }
                        }

                        if (!bVolAuto)
                        {
                            break;
                        }
                    }
                    // 次の実行時刻を設定
                    fmBar.FetchAtNext(out tsTimerSpan, out oTimerActTime, tsTimerSpan);
                    int ms = (int)(tsTimerSpan - dtNow.TimeOfDay).TotalMilliseconds;
                    if (ms <= 0)
                    {
                        ms += (int)TimeSpan.FromDays(1).TotalMilliseconds; // 1日後
                    }
                    fmBar.oFmBar.tmVolAuto.Interval = ms;
                    fmBar.oFmBar.tmVolAuto.Start();
                    return;

                case EnumTimerAuto.Start: // 自動再開
                    // A restart is needed only when the state is still Off. If anything else has
                    // already changed the state, the timer just stops.
                    if (eState != EnumState.Off)
                    {   // 他で開始してた Nop
                        tmVolAuto.Stop();
                        return;
                    }

                    int iScene = oVolTime.SceneIndex;
                    int iTimeCount = iScene >= 0 ? oVolTime.ListScene[iScene].TimeList.Count : 0;
                    // With no scene selected, or a scene with an empty time list, auto mode is not
                    // started. The restart is rescheduled and the reason is logged.
                    if (iScene < 0 || iTimeCount <= 0)
                    {
                        sStatus = "Scene: " + iScene.ToString();
                        if (iScene >= 0)
                        {
                            sStatus += ", TimeList.Count: " + iTimeCount.ToString();
                        }
                        Log(dtNow, EnumFlag.Auto, "自動再開時刻だが予定なし。", sStatus);
                        ScheduleResumeAuto();
                        return;
                    }

                    sStatus = "開始 手動または設定からの時間経過";
                    sLog = oVolTime.ResumeTime.ToString() + " 分";

                    // The state is set to Auto before AutoOn runs and before the view is
                    // refreshed.
                    eState = EnumState.Auto;
                    Log(dtNow, EnumFlag.Auto, sStatus, sLog);
                    WriteStatus(dtNow, EnumFlag.Auto, sStatus, false, false);

                    if (oVolTime.Inform)
                    {
                        NotifyIcon oNotifyInform = fmBar.oNotifyIconInform();
                        if (oNotifyInform != null)
                        {
                            oNotifyInform.BalloonTipIcon = ToolTipIcon.Info;
                            oNotifyInform.BalloonTipTitle = sMyName + " 自動開始 " + oVolTime.ListScene[iScene].SceneName;
                            oNotifyInform.BalloonTipText = "手動または設定からの時間経過";
                            oNotifyInform.ShowBalloonTip(oVolTime.InformTime);
                        }
                    }

                    AutoOn(false, "");
                    UpdateViewStateChanged(false, true);
                    break;

                // Any other eTimerAuto value is recorded as an error with the method name, and the
                // timer stays stopped.
                default:
                    LogError(string.Format("{0}: eTimerAuto: {1}", Library.Util.sMethodName(false, false, "()", ""), eTimerAuto), "");
                    break;
            }
        }

        #endregion

    }
}
