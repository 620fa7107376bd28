/*
 * Helpers for the volume bar form that sit between the Core Audio endpoint (oDevice) and the app's
 * settings objects. They read master or per-channel levels as scalars or normalized decibels,
 * clamp and set volume, save and restore channel balance, and format levels for logs and tooltips.
 * Volume changes go through bSetVolume/bSetMute or are queued as command strings via
 * EntryCmdLineCmds. bVolIsMyVol later matches incoming endpoint notifications against the loVolSet
 * queue. Hotkey registration, the recovery, master-return and bar-object timers, silent-state
 * checks, mouse-wheel step learning and icon loading share static state such as oVolBar, oOther,
 * oSetgs, bBar_dB and eState, and reach the form instance through oFmBar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using CoreAudioApi;

namespace EeSilent
{
    /// <summary>
    /// 音量バーWindow
    /// </summary>
    internal partial class fmBar : Form
    {
        #region メソッド
        /// <summary>
        /// OnVolumeNotificationのNotifyDataがmyでないか
        /// </summary>
        /// <param name="fLevel">音量</param>
        /// <param name="bMute">ミュート</param>
        /// <param name="bMyVolume">このアプリによる音量変更</param>
        /// <param name="bMyMute">このアプリによるミュート変更</param>
        /// <returns></returns>
        internal bool bVolIsMyVol(float fLevel, bool bMute, out bool bMyVolume, out bool bMyMute)
        {
            // Both out flags are set on every path. The method returns true only when the
            // notification matches either the latest known state (when the queue is empty) or one
            // of the first 100 queued entries.
            bMyVolume = false;
            bMyMute = false;

            MyVol o;
            DateTime dt = DateTime.Now;

            // Drops queued entries whose timestamp is 30 seconds or more before now, logging each
            // one. The loop stops at the first entry younger than that, leaving it and everything
            // behind it in the queue.
            while (true)                                // データを消化する
            {
                if (loVolSet.Count == 0)                // なぜかきれいに対応しなくなることがあるがそれもやむなしとして受け入れる
                {
                    // With nothing queued, the notification is compared with oVolLatest. A level
                    // difference of 0.004 becomes 0.4 after scaling, and that value is tested
                    // against cdVolSameRange.
                    bMyVolume = Math.Abs(fLevel - oVolLatest.Level) * 100 < cdVolSameRange;
                    bMyMute = oVolLatest.Mute == bMute;

                    return bMyVolume && bMyMute;
                }

                o = loVolSet[0];
                if (dt.Subtract(o.Date).TotalSeconds < 30)      // 時刻の確認が不十分
                {
                    break;
                }

                // The removed entry's time, its level as a percentage and its mute flag go into
                // the log text.
                string
                    s1 = "RemoveQueue",
                    s2 = string.Format("{0:MM/dd HH:mm:ss} Level: {1}, Mute: {2}", o.Date, o.Level * 100, o.Mute);
                Log(dt, EnumFlag.Program, s1, s2);

                loVolSet.RemoveAt(0);
            }

            // データが一件になったらそれは現在の音量、二件以上なら処理に使われる

            bool b = false;
            // Scans queued entries in order for one whose level and mute both match. The queue is
            // non-empty here, because the loop above only breaks on an existing entry.
            for (int i = 0; i < 100; i++)
            {
                if (i >= loVolSet.Count)
                {
                    break;
                }
                o = loVolSet[i];

                // The difference here is scaled by 100, like the empty-queue and no-match
                // branches, so cdVolSameRange is a tolerance in percent in this loop too.
                bMyVolume = Math.Abs(o.Level - fLevel) * 100 < cdVolSameRange;
                bMyMute = o.Mute == bMute;
                b = bMyVolume && bMyMute;

                if (b)
                {
                    // A match beyond the head means the earlier entries never produced their own
                    // notification. For i = 2 the log and status show "LostEvent 2".
                    if (i != 0)
                    {
                        string s1 = "LostEvent " + i.ToString();
                        Log(dt, EnumFlag.Program, s1, "");
                        WriteStatus(dt, EnumFlag.Program, s1, true, false);
                    }

                    // Removes the matched entry together with every entry before it, so a match at
                    // index 2 drops three entries.
                    loVolSet.RemoveRange(0, i + 1);
                    break;
                }
            }

            if (b)
            {
                return true;
            }
            else                    // 未検出
            {
                // When nothing matched, the out flags report the comparison against the head entry
                // only. The queue is left unchanged and false is returned.
                o = loVolSet[0];
                double d = Math.Abs(o.Level - fLevel) * 100;
                bMyVolume = d < cdVolSameRange;
                bMyMute = o.Mute == bMute;

                b = false;
            }

            return b;
        }

        /// <summary>
        /// ログにメッセージ出力　略記用
        /// </summary>
        /// <param name="dtDate">処理の時刻</param>
        /// <param name="eFlag">処理の起動手段</param>
        /// <param name="sStatus">処理される内容　または処理の種類</param>
        /// <param name="sInfo">処理の補足情報</param>
        internal static void Log(DateTime dtDate, EnumFlag eFlag, string sStatus, string sInfo = "")
        {
            // Does nothing until the log form exists. The state recorded is the current global
            // eState; the overload below takes the state from the caller instead.
            if (fmLog.oFmLog != null)
            {
                fmLog.Log(dtDate, eFlag, sStatus, sInfo, eState);
            }
        }

        /// <summary>
        /// ログにメッセージ出力　略記用　EnumStateも
        /// </summary>
        /// <param name="dtDate">処理の時刻</param>
        /// <param name="eFlag">処理の起動手段</param>
        /// <param name="sStatus">処理される内容　または処理の種類</param>
        /// <param name="sInfo">処理の補足情報</param>
        /// <param name="eStateLog">処理の状態</param>
        internal static void Log(DateTime dtDate, EnumFlag eFlag, string sStatus, string sInfo, EnumState eStateLog)
        {
            if (fmLog.oFmLog != null)
            {
                fmLog.Log(dtDate, eFlag, sStatus, sInfo, eStateLog);
            }
        }

        /// <summary>
        /// 音量を制限する
        /// </summary>
        /// <param name="eFlag">処理の起動手段</param>
        /// <returns>制限された</returns>
        internal static bool bVolumeLimit(EnumFlag eFlag)
        {
            // Reads the master level (channel -1) in the bar's unit: normalized decibels when
            // bBar_dB is set, otherwise a scalar from 0 to 1.
            float fNow = fCurrentLevel(-1, bBar_dB);
            float fReSet = fLimitVolume(fNow, bBar_dB);
            // Uses an exact float comparison, so any clamping by fLimitVolume counts as a change
            // and triggers a set.
            bool b = fReSet != fNow;

            if (b)
            {
                StringBuilder sb = new StringBuilder("音量 ");
                if (bBar_dB)
                {
                    sb.Append(fNow.ToString(sVolFmt)).Append(sDecibel).Append(" を ").Append(fReSet.ToString(sVolFmt)).Append(sDecibel);
                }
                else
                {
                    // Scalar levels are shown as percentages, so 0.85 limited to 0.7 is reported
                    // as 85 and 70 in sVolFmt.
                    sb.Append((fNow * 100).ToString(sVolFmt)).Append(" を ").Append((fReSet * 100).ToString(sVolFmt));
                }
                sb.Append(" に制限");

                // Sets the master level, passing eFlag through so the log shows what triggered the
                // limit.
                bSetVolume(new SetVolumeMute
                {
                    Level = fReSet,
                    Channel = -1,
                    Flag = eFlag,
                    Status = sb.ToString()
                });
            }

            return b;
        }

        /// <summary>
        /// 音量を制限範囲内に収める
        /// </summary>
        /// <param name="fLevel">音量</param>
        /// <param name="bDecibel">Decibelか</param>
        /// <returns>制限範囲内の音量</returns>
        internal static float fLimitVolume(float fLevel, bool bDecibel)
        {
            float
                fReturn = fLevel,
                fMin, fMax;
            if (bDecibel)
            {
                // Decibel bounds use the normalized scale of fCurrentLevel (raw dB minus
                // DecibelNormal). If MindB were -96 and DecibelNormal 0, the default range would
                // be -96 to 0, and -100 would be raised to -96.
                fMin = oVolumeRange.MindB - (float)oVolNum.DecibelNormal;
                fMax = -(float)oVolNum.DecibelNormal;
                // The user floor replaces the device minimum, and the limiter value replaces the
                // ceiling; each applies independently of the other.
                if (oOther.DecibelBarMin)
                {
                    fMin = (float)oVolView.DecibelMin;
                }
                if (bLimitVolume)
                {
                    fMax = (float)oOther.VolLimit_dB;
                }
            }
            else
            {
                fMin = 0;
                fMax = 1;
                if (bLimitVolume)
                {
                    fMax = (float)(double)oOther.VolLimitScalar;
                }
            }

            // The lower bound is tested first, so a value below fMin never reaches the ceiling
            // check.
            if (fReturn < fMin)
            {
                fReturn = fMin;
            }
            else if (fReturn > fMax)
            {
                fReturn = fMax;
            }

            return fReturn;
        }

        /// <summary>
        /// ホットキー登録解除　登録しなおす
        /// </summary>
        /// <param name="bOnlyUnregist">登録解除のみ　ホットキー閲覧中のフォーカスの行き来</param>
        internal static void UnregistRegistHotKey(bool bOnlyUnregist = false)
        {
            // Index into oOther.HotKey and Params.saCommand for the recovery hotkey entry, which
            // gets special handling below.
            const int iRecover = 404;

            int iRegist = 0;                                            // 登録できたHotKeyの個数
            int iUnregist = 0;                                          // 登録解除できたHotKeyの個数
            StringBuilder sbInfo = new StringBuilder();

            // The recovery timer is stopped while keys change. It is restarted only at the end,
            // and only when periodic recovery applies.
            if (oFmBar.tmHotKey.Enabled)
            {
                oFmBar.tmHotKey.Stop();
            }

            // コマンド数分繰り返す
            for (int iCommand = 0; iCommand < Params.saCommand.Length; iCommand++)
            {
                // 指定アプリと登録しているホットキー設定を取得
                Params.VolSetgs.ClHotKey oHotKey = oOther.HotKey[iCommand];

                // The unregister count includes only entries whose Registed flag actually went
                // false after UnRegisterHotKey.
                if (oHotKey.Registed)
                {
                    // ホットキーが失敗しても無視
                    UnRegisterHotKey(iCommand, false);
                    if (!oHotKey.Registed)
                    {
                        iUnregist++;
                    }
                }

                if (!bOnlyUnregist)
                {
                    // On reaching the recovery entry, the loop ends if recovery is None or no
                    // earlier hotkey registered. That entry is then not re-registered, and every
                    // later command is neither unregistered nor registered in this pass.
                    if (iCommand == iRecover)
                    {
                        if (oSetgs.oHotKeyRecover.Recover == Params.VolSetgs.ClHotKeyRecover.EnumRecover.None || iRegist == 0)
                        {
                            break;                                      // cAutoStartが走るから
                        }
                    }

                    // RegisterHotKeyを試す
                    if (bRegistHotKey(iCommand, oHotKey.KeyData, oHotKey.ModWindow, false, out string sMessage))      // 成功
                    {
                        // A successful call counts only if it also left Registed true.
                        if (oHotKey.Registed)
                        {
                            iRegist++;
                        }
                    }
                    else                            // 設定失敗
                    {
                        // A failure is logged and shown in a message box with the key combination,
                        // the command name and the reason. The loop then continues with the next
                        // command.
                        Log(DateTime.Now, EnumFlag.Program, "UnregistRegistHotKey()", sMessage);
                        string
                            sKeys = Library.Util.sKeyString(oHotKey.KeyData, " + ", oHotKey.ModWindow, true, false, false),
                            sMes = sKeys + "\r\n" +
                            "ホットキー「" + Params.saCommand[iCommand] + "」を登録できません。" + "\r\n" +
                            sMessage;
                        Library.MsgBoxA.MBox(oFmBar, sMes);
                    }
                }
            }

            // 表示数
            Color oColor = Color.FromKnownColor(KnownColor.Transparent);
            if (bOnlyUnregist)
            {
                // Unregister-only mode tints the preference label; otherwise the label is
                // transparent.
                oColor = Color.FromKnownColor(KnownColor.GradientInactiveCaption);
            }
            oFmPref.lbHotKey.BackColor = oColor;

            string sInfo = string.Format("Unreg {0}, Reg {1}", iUnregist, iRegist);

            if (!bOnlyUnregist)
            {
                oSetgs.oHotKeyRecover.SendKeyData = "";                                 // ホットキーに設定されるかもしれない文字列は無効化する

                // Builds the recovery key in SendKeys notation: + for Shift, ^ for Ctrl, % for
                // Alt, then the key name in braces. Entries with only modifiers and no key code
                // leave SendKeyData empty.
                if ((oOther.HotKey[iRecover].KeyData & Keys.KeyCode) != 0)              // wheelはデータがあるが登録はしていない
                {
                    Params.VolSetgs.ClHotKey oHotKey = oOther.HotKey[iRecover];
                    sbInfo.Length = 0;
                    if ((oHotKey.KeyData & Keys.Shift) == Keys.Shift)
                    {
                        sbInfo.Append('+');
                    }
                    if ((oHotKey.KeyData & Keys.Control) == Keys.Control)
                    {
                        sbInfo.Append('^');
                    }
                    if ((oHotKey.KeyData & Keys.Alt) == Keys.Alt)
                    {
                        sbInfo.Append('%');
                    }
                    string s = (oHotKey.KeyData & Keys.KeyCode).ToString();
                    // Turns D followed by a digit into the digit, so Ctrl+Shift+D5 becomes
                    // "+^{5}".
                    s = System.Text.RegularExpressions.Regex.Replace(s, @"D([0-9])", "$1");
                    sbInfo.Append('{').Append(s).Append('}');
                    oSetgs.oHotKeyRecover.SendKeyData = sbInfo.ToString();
                }

                // Polling starts only when the periodic flag is set and the recovery key really
                // registered.
                if ((oSetgs.oHotKeyRecover.Recover & Params.VolSetgs.ClHotKeyRecover.EnumRecover.Periodic) != 0 &&
                    oOther.HotKey[iRecover].Registed)               // 監視開始
                {
                    sInfo += ", Recover tmHotKey.Start()";
                    StartTmHotKey(Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Polling);
                }
            }

            // In unregister-only mode this becomes 0, since no registration was attempted.
            iRegistedHotKeyCount = iRegist;
            sbInfo.Length = 0;
            sbInfo.Append("UnregistRegistHotKey").Append('(');
            if (bOnlyUnregist)
            {
                sbInfo.Append("Unreg");
            }
            sbInfo.Append(')');
            // Logs as "UnregistRegistHotKey()" or "UnregistRegistHotKey(Unreg)", with the
            // unregister and register counts.
            Log(DateTime.Now, EnumFlag.Program, sbInfo.ToString(), sInfo);
        }

        /// <summary>
        /// ceVolView.DecibelMinに返る音量設定の最小値制限　自動的に記録も行う
        /// </summary>
        internal static void LimitMinimumVolume()
        {
            // Acts only when the bar works in decibels and the user floor is enabled.
            if (!bBar_dB || !oOther.DecibelBarMin)          // Decibel
            {
                return;
            }

            float f_dB = (float)oVolView.DecibelMin;

            // Checks the selected channel (-3 resolves to oVolBar.Channel) in normalized dB. A
            // level of -70 with a floor of -60 is raised to -60 on that same channel.
            if (fCurrentLevel(-3, true) < f_dB)
            {
                bSetVolume(new SetVolumeMute
                {
                    Level = f_dB,
                    Decibel = true,
                    Channel = -3,
                    Request = EnumRequest.ManOther
                });

                DateTime dt = DateTime.Now;
                string s = "最小値制限 " + f_dB.ToString(sVolFmt) + sDecibel;
                WriteStatus(dt, EnumFlag.Other, s, true, false);
                Log(dt, EnumFlag.Other, s, "");
            }
        }

        /// <summary>
        /// tmHotKey起動
        /// </summary>
        /// <param name="eTimerUse">目的</param>
        private static void StartTmHotKey(Params.VolSetgs.ClHotKeyRecover.EnumTimerUse eTimerUse)
        {
            // The purpose is stored before the switch, so it changes even when the value matches
            // none of the three cases.
            oSetgs.oHotKeyRecover.TimerUse = eTimerUse;
            int iInterval;

            switch (oSetgs.oHotKeyRecover.TimerUse)
            {
                // Any other purpose returns without changing the timer's interval or running
                // state.
                default:
                    return;

                case Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Polling:
                    iInterval = oSetgs.oHotKeyRecover.Interval;
                    break;

                case Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Timeout:
                    iInterval = oSetgs.oHotKeyRecover.Timeout;
                    break;

                case Params.VolSetgs.ClHotKeyRecover.EnumTimerUse.Resume:
                    iInterval = oSetgs.oHotKeyRecover.ResumeDelay;
                    break;
            }

            // Setting Interval before Start makes the countdown begin from the newly chosen value.
            oFmBar.tmHotKey.Interval = iInterval;
            oFmBar.tmHotKey.Start();
        }

        /// <summary>
        /// 消音と無音のリストをTooltipで表示
        /// </summary>
        /// <param name="oForm">表示するForm</param>
        private static void ShowSilentNoSound(Form oForm)
        {
            // The same constant serves as tag and title. ShowTooltip compares tags by reference
            // and constant strings share one instance, so repeated calls update the open tooltip
            // in place.
            ShowTooltip(oForm, csTitleSilentNoSound, csTitleSilentNoSound, sSilentNoSound(), ToolTipIcon.Info);
        }

        /// <summary>
        /// 消音と無音の解説文
        /// </summary>
        /// <returns>解説文</returns>
        private static string sSilentNoSound()
        {
            // Index 0 is a placeholder. It later becomes the section header, or the list is
            // cleared when no silent item is enabled.
            List<string> loText = new List<string>();
            loText.Add("");

            for (int i = 0; i < Params.saSilent.Length; i++)
            {
                if (oVolSilent.oSilent[i].Enabled)
                {
                    fmPreference.sSilentAction(i, out string sAction);
                    loText.Add(Params.saSilent[i] + "： " + sAction);
                }
            }
            bool bSilent = loText.Count > 1;
            if (bSilent)
            {
                loText[0] = "--- 消音設定";
            }
            else
            {
                loText.Clear();
            }

            // 音量を無音に
            int iNoSound = oNoSound.iNoSound;
            // A negative index means no no-sound item is selected. The message differs depending
            // on whether silent items were listed.
            if (iNoSound < 0)
            {
                loText.Add(bSilent ? "--- 無音は設定されていません。" : "消音と無音共に設定されていません。");
            }
            else
            {
                if (!bSilent)
                {
                    loText.Add("--- 消音は設定されていません。");
                }

                // The item's Act value picks its display name from Params.saNoSound.
                string sBuiltIn = Params.saNoSound[(int)oNoSound.oItems[iNoSound].Act];
                loText.Add(string.Format("--- 無音設定（名前：{0}）", sBuiltIn));
                loText.Add(fmPreference.sNoSoundItem(iNoSound));
            }

            // Lines are joined with CRLF. With only a no-sound item the text has three lines: the
            // no-silent notice, the no-sound header and the item description.
            return string.Join("\r\n", loText.ToArray());
        }
        #endregion

        #region 音量バーWindows
        /// <summary>
        /// ツールチップを表示
        /// </summary>
        /// <param name="oOwner">親Window</param>
        /// <param name="oTag">識別用</param>
        /// <param name="sTitle">表題</param>
        /// <param name="sText">内容</param>
        /// <param name="eIcon">アイコン</param>
        internal static void ShowTooltip(Control oOwner, object oTag, string sTitle, string sText, ToolTipIcon eIcon)
        {
            // Title and icon are dropped when titles are off, or when the setting is indeterminate
            // and the tooltip belongs to a NotifyIcon.
            if (oOther.TtTitle == CheckState.Unchecked || (oOther.TtTitle == CheckState.Indeterminate && oTag != null && oTag is NotifyIcon))
            {
                sTitle = null;
                eIcon = ToolTipIcon.None;
            }

            // Tag identity tells whether this tooltip is already showing. If so, it is updated in
            // place and refitted to the screen rather than shown again.
            if (oTooltipA.Tag == oTag)       // 次を呼ぶと位置が変わるので
            {
                oTooltipA.UpdateView(sTitle, sText, eIcon);
                Library.Util.bAdjustLocation(oTooltipA);
                return;
            }

            // 表示位置を考慮する
            Point? pToParent = null;
            if (oOwner != null)
            {
                Point p;
                // For a form, the anchor is the screen position of oPoint0 in its client area,
                // shifted 3 pixels right and down. For other controls it is the control's centre,
                // e.g. client (50, 10) for a 100×20 control.
                if (oOwner is Form)
                {
                    p = oOwner.PointToScreen(oPoint0);
                    p.Offset(3, 3);
                }
                else
                {
                    p = oOwner.PointToScreen(new Point(oOwner.Width / 2, oOwner.Height / 2));
                }

                pToParent = p;
            }

            SetTooltipFont(oOwner);

            // The tag is set before Show so the next call with the same tag takes the update path.
            // When TooltipMouse is on, no position is passed.
            oTooltipA.Tag = oTag;
            oTooltipA.Show(oOwner, sTitle, sText, eIcon, oOther.TooltipMouse ? null : pToParent);
        }
        #endregion

        #region miscellaneous

        #region データ読取・保存

        /// <summary>
        /// 指定Modの位置に調整
        /// </summary>
        private static void ResetBalance(bool bMax, string sInfo)
        {
            // The discarded read touches AudioEndpointVolume before any level is queried.
            _ = oDevice.AudioEndpointVolume;
            // Master level in the bar's unit with bM100 set, so scalars are 0 to 100 and decibels
            // are normalized.
            float fGroup = fCurrentLevel(-1, bBar_dB, true);
            float[] aBalanceNow = new float[iChansCount];

            string sLog = bMax ? "バランス最大にリセット" : "バランス最小にリセット";

            try
            {
                for (int i = 0; i < iChansCount; i++)
                {
                    // A null bDecibel falls back to bBar_dB inside fCurrentLevel, so channel
                    // values share fGroup's unit.
                    aBalanceNow[i] = fCurrentLevel(i, null, true);
                }

                // The minimum reset targets the lowest of the master and every channel. The
                // maximum reset targets the master level itself.
                if (!bMax)
                {
                    for (int i = 0; i < iChansCount; i++)
                    {
                        if (aBalanceNow[i] < fGroup)
                        {
                            fGroup = aBalanceNow[i];
                        }
                    }
                }

                // With fading on manual operations, the changes are queued as one command string,
                // one csChanVol entry per differing channel, and the trailing comma is removed.
                if (Params.VolSetgs.Fade.AtManual)
                {
                    // 100分の1がバランスの判定基準だが実処理には100を使う　結果が異なる
                    StringBuilder sb = new StringBuilder();
                    string sFormat = bBar_dB ? "{0}{1}={2}dB," : "{0}{1}={2},";
                    for (int ch = 0; ch < iChansCount; ch++)
                    {
                        // Uses an exact float comparison, so only channels not already at the
                        // target are touched.
                        if (fGroup != aBalanceNow[ch])
                        {
                            sb.AppendFormat(sFormat, csChanVol, ch, fGroup);
                        }
                    }
                    if (sb.Length != 0)
                    {
                        sb.Length--;
                        EntryCmdLineCmds(sb.ToString(), EnumRequest.Balance, "InternalResetBalance", true);
                    }
                }
                else
                {
                    // Without fading, each differing channel is set directly. Scalar targets are
                    // divided back to 0 to 1 (42 becomes 0.42), while decibel targets pass
                    // unchanged. The same SetVolumeMute instance is reused with only Channel
                    // changed.
                    SetVolumeMute o = new SetVolumeMute
                    {
                        Level = bBar_dB ? fGroup : fGroup * 0.01F
                    };
                    for (int i = 0; i < iChansCount; i++)
                    {
                        if (fGroup != aBalanceNow[i])
                        {
                            o.Channel = i;
                            bSetVolume(o);
                        }
                    }
                }

                sLog += " " + fGroup.ToString("0.0");
                if (bBar_dB)
                {
                    sLog += sDecibel;
                }
            }
            catch (Exception er)
            {
                // Any exception replaces the whole log text; the error is logged together with
                // sInfo and not rethrown.
                sLog = "Error in ResetBalance(): " + er.Message;
            }

            Log(DateTime.Now, EnumFlag.Other, sLog, sInfo);
        }

        /// <summary>
        /// 現在の音量バーのWindow位置
        /// </summary>
        /// <param name="sInfo">起動条件</param>
        private static void SaveBarLocation(string sInfo)
        {
            // Nothing is saved while a short display mode is active or the meter acknowledgement
            // is shown on the volume bar, so pFmBarLocation keeps its earlier value.
            if (eShowShort != EnumShowShort.None || (fmMeter.bAckShow && bAckVolBar))
            {
                return;
            }

            SaveLocation(oFmBar, ref pFmBarLocation, sInfo);
        }

        /// <summary>
        /// バランス記憶配列から文字列を取得
        /// </summary>
        /// <param name="iBalance">バランス記憶配列のインデックス</param>
        /// <param name="lfBalance">iBalanceの代わりに使うバランス記憶配列</param>
        /// <param name="bNotSaved">true 未登録</param>
        /// <returns>バランス記憶配列から作った文字列</returns>
        private static string sBalanceString(int iBalance, List<float> lfBalance, out bool bNotSaved)
        {
            // With no list supplied, -1 captures the current device balance into a new list
            // through the save path of bSaveRestoreBalance, leaving stored slots alone. Any other
            // index reads oVolBar.Balance.
            if (lfBalance == null)
            {
                if (iBalance == -1)         // エントリーフォームの既定値'-1'
                {
                    lfBalance = new List<float>();
                    bNotSaved = true;
                    if (!bSaveRestoreBalance(true, -1, lfBalance))
                    {
                        return "";
                    }
                }
                else
                {
                    lfBalance = oVolBar.Balance[iBalance];
                }
            }

            // Only as many channels as both the device and the list have are shown. If that count
            // is 0, the result is "-" with bNotSaved true.
            int iCount = Math.Min(iChansCount, lfBalance.Count);

            bNotSaved = iCount == 0;
            if (bNotSaved)
            {
                return "-";
            }

            // Values are offsets from the master level. If every one lies within cdVolSameRange of
            // zero, the balance is reported as all channels equal.
            int i = 0;
            for (; i < iCount; i++)
            {
                if (Math.Abs(lfBalance[i]) > cdVolSameRange)
                {
                    break;
                }
            }
            if (i == iCount)
            {
                return "全チャンネル同じ";
            }

            StringBuilder sb = new StringBuilder();
            for (int iCh = 0; iCh < iCount; iCh++)
            {
                float f = lfBalance[iCh];
                string s = "※";
                // Values below MindB are shown as ※ instead of a number.
                if (f >= oVolumeRange.MindB)
                {
                    s = Math.Round(f, 3).ToString();
                }
                sb.Append(s).Append(", ");
            }

            StringBuilder sb1 = sb;
            // Long lists are cut to 36 characters plus " ...". Otherwise the trailing ", " is
            // removed, so offsets 0 and -1.5 give "0, -1.5" followed by sDecibel.
            if (sb1.Length > 40)      // 無音の(-100,..)のせいで)
            {
                sb1.Length = 36;
                sb1.Append(" ...");
            }
            else
            {
                sb1.Length = sb1.Length - ", ".Length;
            }
            sb1.Append(sDecibel);

            return sb1.ToString();
        }

        /// <summary>
        /// 保存・復元バランスのON/OFF
        /// </summary>
        /// <param name="bSave">true=Save, false=Restore</param>
        /// <param name="iBalance">バランス記憶配列のインデックス</param>
        /// <param name="lfBalance">iBalanceの代わりに使うバランス記憶配列</param>
        /// <param name="fPreMaster">前音量</param>
        private static bool bSaveRestoreBalance(bool bSave, int iBalance, List<float> lfBalance = null, float fPreMaster = cfLevelZero)
        {
            // A null list means the numbered slot oVolBar.Balance[iBalance] is used. A supplied
            // list replaces it, and DeltaIndex is then left alone.
            bool bSelfBalance = lfBalance == null;
            List<float> loBalance = bSelfBalance ? oVolBar.Balance[iBalance] : lfBalance;

            // Master is read in raw decibels (bNormal false), so saved offsets do not depend on
            // DecibelNormal.
            float
                fGroup = fCurrentLevel(-1, true, false, false),
                fMerge = fPreMaster;
            // Unless a previous master level above cfLevelZero is given, the master to restore is
            // the current one in normalized dB.
            if (fPreMaster <= cfLevelZero)
            {
                fMerge = fGroup - (float)oVolNum.DecibelNormal;            // 通常
            }

            bool bBmax = oVolBar.BalanceMax;                                // バランスの正規化方法

            bool bDeltaIndex = false;

            if (bSave)
            {
                // Each channel is stored as its raw dB minus the raw master, so master -10 with
                // channels -10 and -13 gives [0, -3]. With BalanceZero, a channel at or below
                // MindB is stored as cfLevelZero instead.
                loBalance.Clear();
                for (int i = 0; i < iChansCount; i++)
                {
                    float f = fCurrentLevel(i, true, false, false);
                    if (oVolBar.BalanceZero && f <= oVolumeRange.MindB)
                    {
                        f = cfLevelZero;
                    }
                    else
                    {
                        f -= fGroup;
                    }

                    loBalance.Add(f);
                }

                // Saving moves DeltaIndex only for a numbered slot when DeltaSet is fully Checked.
                // Restoring below also accepts Indeterminate.
                bDeltaIndex = bSelfBalance && oVolBar.DeltaSet == CheckState.Checked;
                if (bDeltaIndex)
                {
                    oVolBar.DeltaIndex = iBalance;
                }
            }
            else                            // Restore
            {
                // A stored balance is applied only when its channel count equals the device's.
                // Otherwise the user is told and false is returned with nothing changed.
                if (loBalance.Count != iChansCount)
                {
                    Library.MsgBoxA.MBox(string.Format("記憶されているバランス{0}のチャンネル数({1})が音量デバイスのチャンネル数({2})と異なります。",
                        bSelfBalance ? iBalance.ToString() + " " : "", loBalance.Count, iChansCount), sMyName);
                    return false;
                }

                // This is the lowest level a channel may be set to: the device minimum in
                // normalized dB, raised to the user's decibel floor when that is enabled and
                // higher.
                float fOutLimits = (float)oVolumeRange.MindB - (float)oVolNum.DecibelNormal;
                float fMinus0 = (float)oVolView.DecibelMin;
                if (oVolView.Decibel && oOther.DecibelBarMin && fMinus0 > fOutLimits)
                {
                    fOutLimits = fMinus0;
                }

                // On this path the limiter flag is cleared for the duration and notifications are
                // detached. The endpoint is also muted unless it already was, so intermediate
                // levels are applied while muted.
                if (bBmax)                                                  // 既定値だとリミッタに掛かる
                {
                    bool b1 = bLimitVolume;
                    bLimitVolume = false;
                    bool bMute = bMuteNow;

                    SetVolumeNotification(oDevice, false);
                    if (!bMute)        // 誤解を招くようだが一旦Mute
                    {
                        oDevice.AudioEndpointVolume.Mute = true;            // 遅延しない
                    }

                    // Master goes to 0 normalized dB first, then each channel to its offset
                    // clamped to the floor, and finally master to fMerge. Offsets [0, -3] give
                    // channels 0 and -3 before the final master step.
                    float fZero = 0F;
                    bSetVolume(new SetVolumeMute
                    {
                        Level = fZero,
                        Decibel = true,
                        Channel = -1,
                        Flag = EnumFlag.Program,
                        Status = "",
                        Info = "RestoreBalance"
                    });

                    for (int i = 0; i < iChansCount; i++)
                    {
                        double fLevel = fZero;
                        if (loBalance.Count > i)
                        {
                            fLevel += loBalance[i];
                        }

                        if (fLevel < fOutLimits)
                        {
                            fLevel = fOutLimits;
                        }

                        if (fLevel != fCurrentLevel(i, true, false, true))
                        {
                            bSetVolume(new SetVolumeMute
                            {
                                Level = (float)fLevel,
                                Decibel = true,
                                Channel = i,
                                Flag = EnumFlag.Program,
                                Status = "",
                                Info = "RestoreBalance"
                            });
                        }
                    }

                    bSetVolume(new SetVolumeMute
                    {
                        Level = fMerge,
                        Decibel = true,
                        Channel = -1,
                        Flag = EnumFlag.Program,
                        Status = "",
                        Info = "RestoreBalance"
                    });

                    // Mute, the limiter flag and the view are restored. DoEvents and the 100 ms
                    // pause let pending volume events pass before the notification handler is
                    // attached again.
                    if (!bMute)
                    {
                        oDevice.AudioEndpointVolume.Mute = false;
                    }

                    bLimitVolume = b1;
                    UpdateViewSound();
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    SetVolumeNotification(oDevice, true);
                }
                else                                                     // cfg_Max == -3 ファイルアクセスの負荷重減のため
                {
                    // On the queued path, pending commands are cancelled. One command string is
                    // built with an optional master entry from fPreMaster and each channel at
                    // fMerge plus its offset, rounded to 5 decimals. Channels already at that
                    // level are left out.
                    CancelCmdLineCmds();

                    StringBuilder sb = new StringBuilder();
                    if (fPreMaster > cfLevelZero)
                    {
                        sb.AppendFormat("{0}{1}={2}dB,", csChanVol, -1, Math.Round(fPreMaster, 5));
                    }

                    bool b = bMuteNow;

                    for (int ch = 0; ch < iChansCount; ch++)
                    {
                        double fLevel = fMerge;

                        if (loBalance.Count > ch)
                        {
                            fLevel += loBalance[ch];
                        }

                        if (fLevel != fCurrentLevel(ch, true, false, true))
                        {
                            sb.AppendFormat("{0}{1}={2}dB,", csChanVol, ch, Math.Round(fLevel, 5));
                        }
                    }
                    if (sb.Length != 0)
                    {
                        sb.Length--;
                        EntryCmdLineCmds(sb.ToString(), EnumRequest.Balance, "InternalRestoreBalance", true);
                    }
                }

                bDeltaIndex = bSelfBalance && oVolBar.DeltaSet != CheckState.Unchecked;
                if (bDeltaIndex)
                {
                    oVolBar.DeltaIndex = iBalance;
                }
            }

            // Restoring or saving the slot that delta operation uses ends delta mode and refreshes
            // its display.
            if (bDeltaIndex && iBalance == oVolBar.DeltaIndex && bDelta)     // 解除　再開はreceive_Timerの切替後
            {
                bDelta = false;                                             // delta操作中否
                UpdateViewDelta();
            }
            return true;
        }

        /// <summary>
        /// 次回予定表示
        /// </summary>
        /// <param name="sInfo">起動条件</param>
        private static void InformAtNext(string sInfo)
        {
            // Does nothing unless automatic execution is ready.
            if (!bReadyAuto())
            {
                return;
            }

            Log(DateTime.Now, EnumFlag.Auto, "予定表示", sInfo);
            // The next scheduled action is looked up from the current time of day. Only its
            // countdown is shown; the action itself is not used here.
            FetchAtNext(out TimeSpan tsCountDown, out Params.TimeAct oAct, DateTime.Now.TimeOfDay);
            InformAtSchedule(tsCountDown, DateTime.Now, false);
        }
        #endregion

        #region タイマー
        /// <summary>
        /// チャンネル切替
        /// </summary>
        /// <param name="iChan">対象チャンネル</param>
        internal static void SetChannel(int iChan)           // VolBar.Channel用
        {
            // A new channel is stored, the decibel floor is re-applied to it, and the view is
            // refreshed. The steps below run even when the channel did not change.
            if (oVolBar.Channel != iChan)
            {
                oVolBar.Channel = iChan;
                LimitMinimumVolume();                                               // vDecibelBarMin
                UpdateViewSound();
            }

            if (eControlBar == EnumBar.Sound)
            {
                // The channel number is cast to EnumBar and stored as the tag of both bar
                // controls.
                EnumBar e = (EnumBar)iChan;

                oFmBar.pbeBar.Tag = e;
                oFmBar.lbLevelBar.Tag = e;
            }
            // Calling this on every channel selection resets the master-return countdown.
            ChannelMasterTimer();

            if (fmMeter.bAckShow && !bAckVolBar)
            {
                fmMeter.UpdateMeterAck(false, fmMeter.eMeterAck, "");
            }

            if (oFmBarEach != null)
            {
                oFmBarEach.SetBarObject();
            }
        }

        /// <summary>
        /// マスターに戻す ChannelMasterTimer
        /// </summary>
        internal static void ChannelMasterTimer()
        {
            // The timer is stopped first so a new interval applies and a running countdown
            // restarts from zero.
            Timer tmMaster = oFmBar.tmMaster;
            bool bEnable = tmMaster.Enabled;
            if (bEnable)
            {
                tmMaster.Stop();
            }

            string sInfo = "";
            // Runs only when return-to-master is on, a single channel is selected and no fade is
            // in progress. MasterTime is in seconds, so 2.5 gives 2500 ms.
            if (oVolBar.Master && oVolBar.Channel != -1 && !Params.VolSetgs.Fade.Fading)
            {
                tmMaster.Interval = (int)(oVolBar.MasterTime * 1000);
                tmMaster.Start();
                string sStart = "Start";
                if (bEnable)
                {
                    sStart = "Re-Start";
                }
                sInfo = string.Format("{0}, Turn to Master {1:HH:mm:ss}", sStart, DateTime.Now.AddSeconds(oVolBar.MasterTime));
            }
            else if (bEnable)
            {
                sInfo = "Stop";
            }

            if (sInfo != "")
            {
                Log(DateTime.Now, EnumFlag.Program, "ChannelMasterTimer()", sInfo);
            }
        }

        /// <summary>
        /// バーオブジェクトを戻す
        /// </summary>
        internal static void BarObjectTimer()
        {
            Timer tmBarObject = oFmBar.tmBarObject;
            bool bEnable = tmBarObject.Enabled;
            if (bEnable)
            {
                tmBarObject.Stop();
            }

            DateTime dt = DateTime.Now;
            string sInfo = "";
            EnumBarObject eControlNow = EnumBarObject.Sound;
            // Bar kinds other than Bright, CpuMin and CpuMax count as Sound.
            switch (eControl)
            {
                case EnumBar.Bright: eControlNow = EnumBarObject.Bright; break;
                case EnumBar.CpuMin: eControlNow = EnumBarObject.CpuMin; break;
                case EnumBar.CpuMax: eControlNow = EnumBarObject.CpuMax; break;
            }

            // The timer runs only when a non-Sound default bar object is configured and the bar
            // currently controls something else. Otherwise a running timer is stopped and the stop
            // is logged.
            if (oVolBar.BarObject != EnumBarObject.Sound && eControlNow != oVolBar.BarObject)           // 実行中のみに有効
            {
                tmBarObject.Interval = (int)(oVolBar.BarObjectTime * 1000);
                tmBarObject.Start();
                string sStart = bEnable ? "Re-Start" : "Start";
                sInfo = string.Format("{0}, BarObject {1:HH:mm:ss}", sStart, dt.AddSeconds(oVolBar.BarObjectTime));
            }
            else if (bEnable)
            {
                sInfo = "Stop";
            }

            if (sInfo != "")
            {
                Log(dt, EnumFlag.Program, "BarObjectTimer()", sInfo);
            }
        }
        #endregion

        #region 音量調節　ジャグリング
        /// <summary>
        /// Records the subscription state in bVolumeNotification and adds or removes the form's
        /// handler. Removal works with a new delegate because delegates compare by target and
        /// method. Each true call must be paired with a false call, since subscribing twice adds
        /// the handler twice.
        /// </summary>
        private static void SetVolumeNotification(MMDevice oDev, bool bSet)
        {
            bVolumeNotification = bSet;

            if (bSet)
            {
                oDev.AudioEndpointVolume.OnVolumeNotification += new AudioEndpointVolumeNotificationDelegate(oFmBar.Volume_OnVolumeNotification);
            }
            else
            {
                oDev.AudioEndpointVolume.OnVolumeNotification -= new AudioEndpointVolumeNotificationDelegate(oFmBar.Volume_OnVolumeNotification);
            }
        }
        #endregion

        #region その他
        /// <summary>
        /// 現在のマスター音量（解析用）
        /// </summary>
        /// <param name="iChannel">チャンネル</param>
        /// <param name="bDecibel">表現　既定はbMeter_dB</param>
        /// <param name="bM100">乗数100</param>
        /// <param name="bNormal">dBのみ　正規化調整</param>
        /// <returns>音量　ただし乗数100</returns>
        internal static float fCurrentLevel(int iChannel = -3, bool? bDecibel = null, bool bM100 = false, bool bNormal = true)
        {
            float f;
            bool bDec = bBar_dB;
            if (bDecibel != null)
            {
                bDec = (bool)bDecibel;
            }

            // -3 selects the bar's current channel. A valid index reads that channel, and -1 or
            // any index outside 0..iChansCount-1 reads the master level.
            int iChan = iChannel;
            if (iChan == -3)
            {
                iChan = oVolBar.Channel;
            }

            if (iChan >= 0 && iChan < iChansCount)
            {
                if (bDec)
                {
                    f = oDevice.AudioEndpointVolume.Channels[iChan].VolumeLevel;
                }
                else
                {
                    f = oDevice.AudioEndpointVolume.Channels[iChan].VolumeLevelScalar;
                }
            }
            else
            {
                if (bDec)
                {
                    f = oDevice.AudioEndpointVolume.MasterVolumeLevel;
                }
                else
                {
                    f = oDevice.AudioEndpointVolume.MasterVolumeLevelScalar;
                }
            }

            // Decibels are normalized by subtracting DecibelNormal unless bNormal is false.
            // Scalars are multiplied by 100 only with bM100, so 0.42 becomes 42; bM100 has no
            // effect on decibels.
            if (bDec)
            {
                if (bNormal)
                {
                    f -= (float)oVolNum.DecibelNormal;
                }
            }
            else
            {
                if (bM100)
                {
                    f *= 100;
                }
            }

            return f;
        }

        /// <summary>
        /// 現在のマスター音量（記録用）
        /// </summary>
        /// <param name="iChannel">チャンネル</param>
        /// <param name="bDecibel">表現　既定はbMeter_dB</param>
        /// <param name="bChannel">チャンネル附記</param>
        /// <returns>文字型で</returns>
        internal static string sCurrentLevel(int iChannel = -3, bool? bDecibel = null, bool bChannel = false)
        {
            bool bDec = bBar_dB;
            if (bDecibel != null)
            {
                bDec = (bool)bDecibel;
            }

            // bDecibel is passed on unchanged, so fCurrentLevel resolves null the same way bDec
            // does here.
            return sVolumeLevel(fCurrentLevel(iChannel, bDecibel), bDec, iChannel, bChannel);
        }

        /// <summary>
        /// 音量の文字列化
        /// </summary>
        /// <param name="fLevel">音量</param>
        /// <param name="bDecibel">音量の単位がDecibelか</param>
        /// <param name="iChannel">チャンネル</param>
        /// <param name="bChannel">チャンネルの記録の要不要</param>
        /// <returns>音量の文字列化</returns>
        internal static string sVolumeLevel(float fLevel, bool bDecibel, int iChannel = -3, bool bChannel = false)
        {
            float f = fLevel;

            StringBuilder sb = new StringBuilder();
            if (bDecibel)
            {
                // Decibel values at or below the normalized device minimum print as ※ instead of a
                // number.
                string s = "※";
                if (fLevel > oVolumeRange.MindB - (float)oVolNum.DecibelNormal)     // ceVolumeRange.MindB = -96 と最小値は土台に近い
                {
                    s = f.ToString(sVolFmt);
                }
                sb.Append(s).Append(sDecibel);
            }
            else
            {
                // Scalar levels print as percentages, so 0.3 becomes 30 in sVolFmt.
                f *= 100F;
                sb.Append(f.ToString(sVolFmt));
            }

            if (bChannel)
            {
                int iChan = iChannel;
                if (iChan == -3)
                {
                    iChan = oVolBar.Channel;
                }

                // The channel suffix is added only for a single channel, never for master (-1).
                if (iChan != -1 && bChannel)
                {
                    sb.AppendFormat(" チャンネル{0}", iChan);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 雑いが目盛り位置計算用とmin後点制限用も
        /// </summary>
        internal static void SetLimitValue()
        {
            // VolLimit is read as decibels in dB mode and as a percentage otherwise. The other
            // representation is derived from it and rounded to one decimal.
            if (bBar_dB)
            {
                oOther.VolLimit_dB = (float)oOther.VolLimit;
                oOther.VolLimitScalar = (float)Math.Round(fToScalar(oOther.VolLimit_dB), 1);
                // A non-zero decibel limit is kept in VolLimitSdB and the method returns; a 0 dB
                // limit leaves the remembered value untouched.
                if (oOther.VolLimit != 0)
                {
                    oOther.VolLimitSdB = oOther.VolLimit;
                    return;
                }
            }
            else
            {
                oOther.VolLimitScalar = (float)(oOther.VolLimit * 0.01m);                        // 小数1桁なので確実
                oOther.VolLimit_dB = (float)Math.Round(fToDecibel(oOther.VolLimitScalar), 1);
                // Scalar mode remembers any limit other than 100 in VolLimitS. For example, 70
                // gives VolLimitScalar 0.7 and is remembered.
                if (oOther.VolLimit != 100)
                {
                    oOther.VolLimitS = oOther.VolLimit;
                }
            }
        }
        #endregion
        #endregion

        #region イベント処理
        /// <summary>
        /// ミュート切替
        /// </summary>
        /// <param name="sInfo">起動条件</param>
        internal static void SwitchMute(string sInfo)
        {
            // Pending command-line commands are cancelled before the toggle.
            CancelCmdLineCmds();
            bool b = bMuteNow;

            // The request follows the direction of the toggle: muted now gives ManMuteOff with
            // Mute false.
            EnumRequest eRequest = (EnumRequest)(b ? EnumRequest.ManMuteOff : EnumRequest.ManMuteOn);

            bSetMute(new SetVolumeMute
            {
                Mute = !b,
                Flag = EnumFlag.Manual,
                Status = "",
                Info = sInfo,
                State = EnumState.Manual,
                Request = eRequest
            });
        }

        /// <summary>
        /// スクリーンセーバー監視開始
        /// </summary>
        internal static void SetDetectSaver()
        {
            var o = oVolSilent.oSilent[(int)EnumSilent.ScreenSaver];
            // The screen-saver timer runs exactly when the screen-saver silent item has any action
            // configured. Enabled is written only when it changes.
            bool b = bSilentRequire(EnumSilent.ScreenSaver);
            if (b != oFmBar.tmSaver.Enabled)
            {
                oFmBar.tmSaver.Enabled = b;
            }
        }
        #endregion

        #region 自動実行に伴う状態変化

        /// <summary>
        /// 自動実行状態のキャンセル
        /// </summary>
        /// <param name="eStateNew">設定後の動作状態</param>
        private static void CancelSilent(ref EnumState eStateNew)
        {
            // eStateNew changes only in a silent state. Manual silent returns to Manual and
            // schedules resuming automatic execution if Resume is set. Automatic silent returns to
            // Auto and restarts automatic execution. In any other state eStateNew is left as
            // passed.
            if (eState == EnumState.Silent)                     // 手動開始での停止
            {
                eStateNew = EnumState.Manual;
                if (oVolTime.Resume)
                {
                    ScheduleResumeAuto();
                }
            }
            else if (eState == EnumState.SilentA)               // 自動開始での停止
            {
                eStateNew = EnumState.Auto;
                StartAuto(false);
            }
        }
        #endregion

        #region 消音(Form同士の協調実行で使うため）と無音
        /// <summary>
        /// その要素を実行して良いか
        /// </summary>
        /// <param name="eSilent">消音</param>
        /// <returns>実行要求あり</returns>
        internal static bool bSilentNeed(EnumSilent eSilent)
        {
            bool b = false;

            // None is never allowed. Otherwise the item must be enabled and have an action, and
            // must either be forced or find no silent state already running.
            if (eSilent != EnumSilent.None)
            {
                Params.VolSetgs.VolSilent.Silent o = oVolSilent.oSilent[(int)eSilent];
                b = o.Enabled && bSilentRequire(eSilent) &&     // 実行要求あり
                    (o.Force || (eState != EnumState.Silent && eState != EnumState.SilentA));//強制実行、または消音実行中でない
            }

            return b;
        }

        /// <summary>
        /// その要素に実行要求があるか
        /// </summary>
        /// <param name="eSilent">消音</param>
        /// <returns>実行要求あり</returns>
        internal static bool bSilentRequire(EnumSilent eSilent)
        {
            bool b = false;

            if (eSilent != EnumSilent.None)
            {
                Params.VolSetgs.VolSilent.Silent o = oVolSilent.oSilent[(int)eSilent];
                // An item counts as requested when it changes the level, mutes, cancels automatic
                // execution, or runs a program with a non-empty path.
                b = o.SetLevel != 0 || o.SetMute || o.CancelAuto || (o.SetRun && o.RunPath != "");
            }

            return b;
        }
        #endregion

        #region ホイールボタンの変則回転
        /// <summary>
        /// MouseWheel回転
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        /// <returns>回転</returns>
        internal double dMouseWheel(MouseEventArgs e)
        {
            double d = 0;
            int iDelta = e.Delta;
            // A zero delta returns 0 without touching the learned step.
            if (iDelta == 0)
            {
                return d;
            }

            // A positive MouseWheel is a fixed step size: with 120, deltas of 120, 240 and 60 give
            // 1, 2 and 0.5. Zero or negative means the step is learned and stored negated, and the
            // result starts at ±1.
            int iBase = oOther.MouseWheel;
            if (iBase > 0)
            {
                d = (double)iDelta / iBase;
            }
            else
            {
                int iAbdelta = Math.Abs(iDelta);
                if (iDelta > 0)
                {
                    d = 1;
                }
                else
                {
                    d = -1;
                }

                if (iBase == 0)                             // delta未確定
                {
                    // While the count of unresolved deltas is below WheelUnfixed, the first delta
                    // seen becomes the step, so 120 stores -120.
                    if (iWheelUnfixed < oOther.WheelUnfixed)
                    {
                        oOther.MouseWheel = -iAbdelta;           // 直接指定
                    }
                }
                else                                        // 破綻する場合あり
                {
                    int iTry = -iBase;

                    // Deltas that are multiples of the learned step give whole steps, so -240 with
                    // step 120 gives -2.
                    if (iDelta % iTry == 0)                 // うまい感じに回ってる
                    {
                        d = iDelta / iTry;
                    }
                    else if (iTry > iAbdelta && iTry % iAbdelta == 0)
                    {
                        // A smaller delta that divides the learned step becomes the new step: step
                        // 120 with delta 40 stores -40. This delta still counts as ±1.
                        oOther.MouseWheel = -iAbdelta;           // 直接指定
                    }
                    else                                        // 未確定の場合
                    {
                        // Otherwise the miss is counted and the step is reset to unknown. Once
                        // iWheelUnfixed reaches WheelUnfixed, no new step is learned and every
                        // delta counts as ±1.
                        iWheelUnfixed++;
                        oOther.MouseWheel = 0;
                    }
                }
            }

            // WheelPolar (ホイールの方向反転) reverses the direction of the wheel.
            if (oOther.WheelPolar)
            {
                return -d;
            }
            return d;
        }

        /// <summary>
        /// マウスカーソルを音量バーの中央へ移動
        /// </summary>
        private static void MoveMouseBar()
        {
            // Screen coordinates of the form's centre, computed from its Left, Top, Width and
            // Height.
            Cursor.Position = new Point((oFmBar.Left + oFmBar.Width / 2), (oFmBar.Top + oFmBar.Height / 2));
        }
        #endregion

        #region 音量アイコン
        private static bool bReadVolumeIcon(out string sError)
        {
            // When neither Volume_0.ico nor Volume_Mute.ico exists in sAppData, nothing is loaded
            // or logged and true is returned.
            sError = "";
            string
                sVol0 = Path.Combine(EeSilent.sAppData, "Volume_0.ico"),
                sVolMute = Path.Combine(EeSilent.sAppData, "Volume_Mute.ico");

            bool
                bExistVol0 = File.Exists(sVol0),
                bExistVolMute = File.Exists(sVolMute);

            if (bExistVol0 | bExistVolMute)
            {
                int iGet = 0;
                try
                {
                    if (bExistVol0)
                    {
                        Icon o = null;

                        // Numbered icons fill every slot except the last, which holds the mute
                        // icon. A missing Volume_i.ico reuses the previously loaded icon, or null
                        // before any was found.
                        for (int i = 0; i < oVolIcons.Length - 1; i++)
                        {
                            i.ToString();
                            sVol0 = Path.Combine(EeSilent.sAppData, "Volume_" + i.ToString() + ".ico");
                            if (File.Exists(sVol0))
                            {
                                o = new Icon(sVol0);
                                iGet++;
                            }
                            oVolIcons[i] = o;
                        }
                    }

                    if (bExistVolMute)
                    {
                        oVolIcons[oVolIcons.Length - 1] = new Icon(sVolMute);
                        iGet++;
                    }
                }
                catch (Exception er)
                {
                    // An exception stops loading. Icons already assigned stay in oVolIcons, and
                    // the message names the path held in sVol0.
                    sError = sVol0 + "\r\n" + er.Message;
                }

                string sStatus = "アイコン読取";
                string sInfo = iGet.ToString();
                if (sError != "")
                {
                    sStatus += " 失敗";
                    sInfo = sError;
                }

                // The result is logged with the number of icons loaded, or with the error text on
                // failure.
                if (fmLog.oFmLog != null)
                {
                    fmLog.Log(DateTime.Now, EnumFlag.Other, sStatus, sInfo, EnumState.Manual);
                }
            }

            // On failure the returned message gets a leading explanation for the user.
            bool bRead = sError == "";
            if (!bRead)
            {
                sError = "ボリューム・アイコンの読み取りに失敗しました。\r\n" + sError;
            }

            return bRead;
        }
        #endregion
    }
}
