/*
 * Carries out one command from EnumCmd: showing, hiding and placing the bar, per-channel, meter,
 * balance, log and preference windows; switching the controlled object and channel; changing
 * levels, mute, balance slots, silent and auto modes, meter and display options, audio device,
 * power plan and cooling policy; and system power or session actions. bExecuteCommand takes the
 * command's display name from Params.saCommand, runs one switch arm, and most arms record the
 * outcome with Log and often WriteStatus, adding markers such as csNoAction when nothing changed.
 * Many option commands work by setting a control on the preference form while fmPreference.bIgnore
 * is held false, and windows opened here hold oVolView.CloseInactive false while they appear. The
 * arms read and write shared static state such as eControl, eShowShort, eState and the form
 * references. The result is false only on paths that set bFalse, and most other failures only
 * change the logged text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;
using CoreAudioApi;
using Library;

namespace EeSilent
{
    partial class fmBar
    {
        /// <summary>
        /// Runs eCmd and returns true unless the chosen arm set bFalse. sInfo is extra detail that
        /// most arms append to the log line. bAck is passed on by the mute, revert-silent and auto
        /// arms to request an acknowledgement display. eRequest tells where the command came from:
        /// a HotKey request together with oOther.HotShowBar makes many arms bring the bar up before
        /// acting, and the value is passed to bSetMute and RevertSilent. Arms run on whichever
        /// thread calls this and touch forms directly, so calls are expected from the UI thread.
        /// </summary>
        internal static bool
            bExecuteCommand(EnumCmd eCmd, string sInfo, bool bAck = false, EnumRequest eRequest = EnumRequest.Direct)
        {
            // The enum's numeric value does two jobs: it indexes Params.saCommand for the display
            // name, and the range arms below subtract a first member from it to get a slot number.
            // Both depend on EnumCmd values staying in the same order as saCommand and on each
            // numbered group being contiguous.
            int Ix = (int)eCmd;
            string sCmd = Params.saCommand[Ix];
            // Only a few arms set this: missing or unsupported active form for the hide, revert
            // and save-location commands, a failed help display, and an unknown command. Other
            // failures, such as a preset or program run failing, only change snMsg and still
            // return true.
            bool bFalse = false;
            DateTime
                dDateTime0 = DateTime.Now;
            // Starts as the bare command name; arms append results such as csNoAction or a failure
            // word, or rebuild it entirely, before passing it to Log and WriteStatus.
            string snMsg = sCmd;
            bool bHotKeyShow =           // メニューを出すように設定されている
                eRequest == EnumRequest.HotKey &&
                oOther.HotShowBar;
            // Ix2 and iChan are scratch values shared between arms; iChan is reused as a channel
            // number, a device index, and a sentinel in the object-switch arm.
            int Ix2;
            int iChan;

            switch (eCmd)
            {
                case EnumCmd.KShow:
                    {
                        // Shows the bar unconditionally; unlike the ShowSound group, it neither
                        // changes eControl nor moves the mouse.
                        ShowHideBar(true);
                        break;
                    }
                case EnumCmd.KHide:
                    {
                        // Hides whichever of the known windows is active. If the active form is
                        // none of the five compared below, nothing happens, no log line is written
                        // and the result is still true; only a missing active form counts as
                        // failure.
                        Form f1 = ActiveForm;
                        if (f1 == null)
                        {
                            Log(dDateTime0, EnumFlag.Other, sCmd + ": エラー ActiveFormなし", sInfo);
                            bFalse = true;
                            break;
                        }
                        if (f1 == oFmBar)
                        {
                            ShowHideBar(false);
                        }
                        else if (f1 == oFmBarEach)
                        {
                            oFmBarEach.Hide();
                        }
                        else if (f1 == fmBalance.oFmBalance)
                        {
                            fmBalance.oFmBalance.Hide();
                        }
                        else if (f1 == oFmMeter)
                        {
                            fmMeter.ShowHideMeter(false);
                        }
                        else if (f1 == fmLog.oFmLog)
                        {
                            ShowHideLog(false);
                        }
                        break;
                    }
                case EnumCmd.KShowHide:
                    {
                        string s1, s3;
                        // bShowHideBar toggles the bar and reports whether it ended up shown,
                        // which picks the shown or closed word for the log and decides whether the
                        // mouse may be moved onto the bar.
                        if (bShowHideBar())
                        {
                            s1 = "表示";
                            // The mouse is moved only for the modes that include the normal
                            // display; OnlyShort and any other mode leave the pointer where it is.
                            if (oVolBar.BarMouseMove is EnumMouseMove.OnlyNormal or EnumMouseMove.NormalAndShort)
                            {
                                MoveMouseBar();
                            }
                        }
                        else
                        {
                            s1 = "閉じる";
                        }
                        // Names the bar by eControl: Sound, Bright and CpuMin get their own words,
                        // and every other value, CpuMax and also Master, falls through to the last
                        // word.
                        s3 = eControl == EnumBar.Sound ? "音量" : eControl == EnumBar.Bright ? "明るさ" : eControl == EnumBar.CpuMin ? "速さ最小" : "速さ最大";
                        snMsg = $"{sCmd} {s3} {s1}";
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                // Revert commands that act on whichever window is active. The offset Ix - 16 + 1
                // turns each command in this range into an entry of fmPreference.eaClose, so the
                // position of these members in EnumCmd and the layout of eaClose must change
                // together.
                case >= EnumCmd.KRevertLT and <= EnumCmd.KRevertLocSize:
                    {
                        EnumClose eClose = fmPreference.eaClose[Ix - 16 + 1];
                        Form f1 = ActiveForm;
                        // With no active form there is no target; the log detail uses the literal
                        // text null in place of a form name and the command fails.
                        if (f1 == null)
                        {
                            Log(dDateTime0, EnumFlag.Other, sCmd + ": エラー ActiveFormなし", $"{sInfo}, {"null"} {eClose}");
                            bFalse = true;
                            break;
                        }
                        bool bOk = true;
                        // Only the bar, the per-channel form and the meter can be reverted;
                        // balance, log, preference or any other active window is logged as out of
                        // scope and makes the command fail.
                        if (f1 == oFmBar)
                        {
                            // The false second argument is the same for all three targets; each
                            // form class has its own RevertLocAndSize with this signature.
                            RevertLocAndSize(eClose, false);
                        }
                        else if (f1 == oFmBarEach)
                        {
                            fmBarEach.RevertLocAndSize(eClose, false);
                        }
                        else if (f1 == oFmMeter)
                        {
                            fmMeter.RevertLocAndSize(eClose, false);
                        }
                        else
                        {
                            bOk = false;
                            bFalse = true;
                        }
                        if (bOk)
                        {
                            Log(dDateTime0, EnumFlag.Other, sCmd, $"{sInfo}, {f1.Name} {eClose}");
                        }
                        else
                        {
                            Log(dDateTime0, EnumFlag.Other, sCmd + ": エラー 対象外", $"{sInfo}, {f1.Name} {eClose}");
                        }
                        break;
                    }
                case EnumCmd.KSaveLocSize:
                    {
                        // Saves the current position and size of the active window through the
                        // matching fmPreference method; s2 holds a label for the status line and
                        // stays the literal null when no form is active.
                        Form f1 = ActiveForm;
                        string s2 = "null";
                        if (f1 == null)
                        {
                            Log(dDateTime0, EnumFlag.Other, sCmd + ": エラー ActiveFormなし", sInfo);
                            bFalse = true;
                        }
                        else if (f1 == oFmBar)
                        {
                            s2 = "調節バー";
                            fmPreference.BarSaveLocAndSize();
                        }
                        else if (f1 == oFmBarEach)
                        {
                            s2 = "総合調節";
                            fmPreference.BarEachSaveLocAndSize();
                        }
                        else if (f1 == oFmMeter)
                        {
                            s2 = "メータ";
                            fmPreference.MeterSaveLocAndSize();
                        }
                        else
                        {
                            Log(dDateTime0, EnumFlag.Other, sCmd + ": エラー 対象外", $"{sInfo}, {f1.Name}");
                            bFalse = true;
                        }
                        // Any failure above has already been logged with its own error text, so
                        // the common success log and status line are skipped.
                        if (bFalse)
                        {
                            break;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        // Substring(2) drops the first two characters of the command name to form
                        // the status text; it throws if a name in saCommand is shorter than two
                        // characters and yields an empty string for exactly two.
                        WriteStatus(dDateTime0, EnumFlag.Other, $"{s2}の{sCmd.Substring(2)}");
                        break;
                    }
                case EnumCmd.KPreference:
                    {
                        Form f1 = ActiveForm;
                        // Current is kept when no form is active or the active one is not listed;
                        // both the bar and the per-channel form open the bar page.
                        EPref ePref = EPref.Current;
                        if (f1 != null)
                        {
                            if (f1 == oFmBar || f1 == oFmBarEach)
                            {
                                ePref = EPref.Bar;
                            }
                            else if (f1 == oFmMeter)
                            {
                                ePref = EPref.Meter;
                            }
                        }
                        // CloseInactive is held false while the preference window opens and put
                        // back afterwards to the value it had, so a value set by the caller
                        // survives.
                        bool bTemp = oVolView.CloseInactive;
                        oVolView.CloseInactive = false;
                        oFmPref.ShowPreference(ePref);
                        oVolView.CloseInactive = bTemp;
                        string s1 = "null";
                        if (f1 != null)
                        {
                            s1 = f1.Name;
                        }
                        Log(dDateTime0, EnumFlag.Other, sCmd, $"{sInfo}, {s1} {ePref}");
                        break;
                    }
                case EnumCmd.KHelp:
                    {
                        Form f1 = ActiveForm;
                        EHelp eHelp = EHelp.None;
                        // Picks the help topic from the active window: no active form opens the
                        // index, the bar chooses by eControl, and the preference form chooses by
                        // its selected tab. If the active form matches none of the comparisons,
                        // eHelp stays None and is still passed to bShowHelp.
                        if (f1 == null)
                        {
                            eHelp = EHelp.Index;
                        }
                        else if (f1 == oFmBar)
                        {
                            // Master and any unlisted value fall back to the index topic; CpuMin
                            // and CpuMax share one topic.
                            eHelp = eControl == EnumBar.Sound ? EHelp.BarSound :
                                    eControl == EnumBar.Bright ? EHelp.BarBright :
                                    eControl is EnumBar.CpuMin or EnumBar.CpuMax ? EHelp.BarCpu :
                                    EHelp.Index;
                        }
                        else if (f1 == oFmBarEach)
                        {
                            eHelp = EHelp.EachBar;
                        }
                        else if (f1 == oFmMeter)
                        {
                            eHelp = EHelp.Meter;
                        }
                        else if (f1 == fmPreference.oFmPref)
                        {
                            TabPage oPage = oFmPref.tabControl.SelectedTab;
                            eHelp = (EHelp)(oPage == oFmPref.tpBar ? EHelp.PrefBar :
                                            oPage == oFmPref.tpMeter ? EHelp.PrefMeter :
                                            oPage == oFmPref.tpSilent ? EHelp.Silent :
                                            oPage == oFmPref.tpPreset ? EHelp.Preset :
                                            oPage == oFmPref.tpAuto ? EHelp.Auto :
                                            oPage == oFmPref.tpNoSound ? EHelp.NoSound :
                                            oPage == oFmPref.tpOther ? EHelp.Other :
                                            EHelp.Index);
                        }
                        else if (f1 == fmCmdHotKey.oFmCmdHotKey)
                        {
                            // The same window serves both key lists, so fmCmdHotKey.bCmdKey tells
                            // which one it is showing.
                            eHelp = (EHelp)(fmCmdHotKey.bCmdKey ? EHelp.CommandKey : EHelp.HotKey);
                        }
                        else if (f1 == AboutC.About)
                        {
                            eHelp = EHelp.About;
                        }

                        // The out value is discarded; only the success flag matters, and a failure
                        // is both logged as such and returned as false.
                        bFalse = !EeSilent.bShowHelp(eHelp, out var _);
                        if (bFalse)
                        {
                            sInfo += " 失敗";
                        }
                        // The topic name is appended only when one was chosen, so a None result
                        // leaves the detail as sInfo alone.
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo + (eHelp != EHelp.None ? $" {eHelp}" : ""));
                        break;
                    }
                case EnumCmd.ObjectSound or EnumCmd.ObjectBright or EnumCmd.ObjectCpu or EnumCmd.ObjectCpuMin or EnumCmd.ObjectCpuMax or
                    EnumCmd.SwitchObjectA or EnumCmd.SwitchObjectB:
                    {
                        // int.MinValue means no channel change: the later tests use iChan >= -1 to
                        // decide whether a channel applies, and -1 is itself a real value handed
                        // to SetChannel. ObjectSound goes to the default arm with this sentinel,
                        // so an already selected sound bar is reported as csNoAction and its
                        // channel left alone.
                        iChan = int.MinValue;
                        EnumBar eOld;
                        if (eCmd == EnumCmd.SwitchObjectA)
                        {
                            // SwitchObjectA cycles through three objects: Master or Sound goes to
                            // Bright, Bright goes to CpuMax, and CpuMin, CpuMax or anything else
                            // goes to Sound.
                            eOld = eControl is EnumBar.Master or EnumBar.Sound ? EnumBar.Bright :
                                   eControl == EnumBar.Bright ? EnumBar.CpuMax :
                                   EnumBar.Sound;
                            // On the way back to Sound the channel is reset to -1 unless it
                            // already is -1.
                            if (eOld == EnumBar.Sound && oVolBar.Channel != -1)
                            {
                                iChan = -1;
                            }
                        }
                        else if (eCmd == EnumCmd.SwitchObjectB)
                        {
                            // SwitchObjectB steps through every object and every sound channel:
                            // Master goes to Sound channel 0, Sound moves to the next channel
                            // until the last, then Bright, CpuMin, CpuMax, and back to Sound
                            // channel -1.
                            switch (eControl)
                            {
                                case EnumBar.Master:
                                    eOld = EnumBar.Sound;
                                    iChan = 0;
                                    break;
                                case EnumBar.Sound:
                                    // Example with iChansCount 3: channel 0 gives iChan 1 and
                                    // stays on Sound; channel 2 gives iChan 3, which is not below
                                    // 3, so the object becomes Bright and iChan is ignored because
                                    // the object is no longer Sound.
                                    iChan = oVolBar.Channel + 1;
                                    eOld = iChan >= iChansCount ? EnumBar.Bright : EnumBar.Sound;
                                    break;
                                case EnumBar.Bright:
                                    eOld = EnumBar.CpuMin;
                                    break;
                                case EnumBar.CpuMin:
                                    eOld = EnumBar.CpuMax;
                                    break;
                                case EnumBar.CpuMax:
                                    eOld = EnumBar.Sound;
                                    iChan = -1;
                                    break;
                                default:
                                    eOld = EnumBar.Sound;
                                    iChan = -1;
                                    break;
                            }
                        }
                        else
                        {
                            switch (eCmd)
                            {
                                case EnumCmd.ObjectBright:
                                    eOld = EnumBar.Bright;
                                    break;
                                case EnumCmd.ObjectCpu:
                                    // ObjectCpu swaps between the two CPU bars when one of them is
                                    // current; otherwise it takes the EnumBar stored in the Tag of
                                    // the per-channel form's pbeCpu control, which reads
                                    // oFmBarEach and the Tag's type at run time.
                                    eOld = eControl == EnumBar.CpuMax ? EnumBar.CpuMin :
                                        eControl == EnumBar.CpuMin ? EnumBar.CpuMax :
                                        (EnumBar)oFmBarEach.pbeCpu.Tag;
                                    break;
                                case EnumCmd.ObjectCpuMin:
                                    eOld = EnumBar.CpuMin;
                                    break;
                                case EnumCmd.ObjectCpuMax:
                                    eOld = EnumBar.CpuMax;
                                    break;
                                default:
                                    eOld = EnumBar.Sound;
                                    break;
                            }
                        }

                        // A command counts as doing nothing only when the object is unchanged and
                        // no sound channel was chosen. Example: SwitchObjectB on Sound channel 0
                        // keeps eOld equal to eControl, but iChan is 1, so it falls to the else
                        // branch and changes the channel.
                        if (eOld == eControl && !(eOld == EnumBar.Sound && iChan >= -1))
                        {
                            snMsg += csNoAction;
                        }
                        else
                        {
                            eControl = eOld;
                            // SetChannel runs only when the target is Sound with a real channel
                            // that differs from oVolBar.Channel, so repeating the current channel
                            // does not call it.
                            if (eOld == EnumBar.Sound && iChan >= -1 && oVolBar.Channel != iChan)
                            {
                                SetChannel(iChan);
                            }

                            // A visible bar is redrawn for the new object; a hidden bar stays
                            // hidden and shows the new object the next time it appears.
                            if (oFmBar.Visible)
                            {
                                ShowHideBar(true, false, true);
                            }
                            // The per-channel form may not exist yet, hence the null-conditional;
                            // when it does, it is told the new object too.
                            oFmBarEach?.SetBarObject();
                        }

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        // Called whether or not anything changed, after the log line.
                        BarObjectTimer();
                        break;
                    }
                case EnumCmd.Mute or EnumCmd.UnMute or EnumCmd.MuteUnMute:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // UnMute keeps the false default; MuteUnMute inverts the current state
                        // bMuteNow.
                        bool bMute = false;
                        if (eCmd == EnumCmd.Mute)
                        {
                            bMute = true;
                        }
                        else if (eCmd == EnumCmd.MuteUnMute)
                        {
                            bMute = !bMuteNow;
                        }
                        // The request carries EnumFlag.Manual and EnumState.Manual for every
                        // variant, an empty status and the original eRequest, so bSetMute handles
                        // hot-key and direct requests the same way apart from that field.
                        bSetMute(new SetVolumeMute()
                                 {
                                     Mute = bMute, Flag = EnumFlag.Manual, Status = "", Info = sInfo, Request = eRequest, State = EnumState.Manual
                                 });
                        // The acknowledgement is shown only when the caller asked for it, and
                        // whether or not bSetMute succeeded.
                        if (bAck)
                        {
                            ShowAck(EnumAck.Mute, "");
                        }

                        break;
                    }
                case EnumCmd.MuteTime:
                    {
                        // All of the mute-timer handling, including logging, is left to the bar
                        // instance's MuteTime.
                        oFmBar.MuteTime(sInfo);
                        break;
                    }
                case EnumCmd.ShowSound or EnumCmd.ShowBrightness or EnumCmd.ShowCpuMin or EnumCmd.ShowCpuMax:
                    {
                        // ShowSound and any other member of this group map to the sound bar.
                        EnumBar eBar;
                        if (eCmd == EnumCmd.ShowBrightness)
                        {
                            eBar = EnumBar.Bright;
                        }
                        else if (eCmd == EnumCmd.ShowCpuMin)
                        {
                            eBar = EnumBar.CpuMin;
                        }
                        else if (eCmd == EnumCmd.ShowCpuMax)
                        {
                            eBar = EnumBar.CpuMax;
                        }
                        else
                        {
                            eBar = EnumBar.Sound;
                        }
                        // The bar is shown when the target differs from the current object, when a
                        // short display is active, or when Util.bNeedShow reports the bar needs
                        // showing; only a fully shown bar already on the same object counts as
                        // nothing to do.
                        bool bShow1 = eBar != eControl || eShowShort != EnumShowShort.No || Util.bNeedShow(oFmBar, true);
                        if (!bShow1)
                        {
                            // With oVolView.CpuSwitch set, asking again for the CPU bar that is
                            // already shown switches to the other CPU bar rather than doing
                            // nothing. Example: CpuMin current and shown, ShowCpuMin with
                            // CpuSwitch on gives CpuMax and a redraw.
                            if (oVolView.CpuSwitch && eBar == EnumBar.CpuMin)
                            {
                                eBar = EnumBar.CpuMax;
                                bShow1 = true;
                            }
                            else if (oVolView.CpuSwitch && eBar == EnumBar.CpuMax)
                            {
                                eBar = EnumBar.CpuMin;
                                bShow1 = true;
                            }
                            else
                            {
                                snMsg += csNoAction;
                            }
                        }

                        // eControl is set even on the no-action path, where it already equals
                        // eBar.
                        eControl = eBar;
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            ShowHideBar(true);
                        }

                        // The mouse is moved in the normal modes even when the bar was already
                        // shown and nothing else changed.
                        if (oVolBar.BarMouseMove is EnumMouseMove.OnlyNormal or EnumMouseMove.NormalAndShort)
                        {
                            MoveMouseBar();
                        }
                        break;
                    }
                case EnumCmd.ShowHideSound or EnumCmd.ShowHideBrightness or EnumCmd.ShowHideCpuMin or EnumCmd.ShowHideCpuMax:
                    {
                        EnumBar eBar;
                        if (eCmd == EnumCmd.ShowHideBrightness)
                        {
                            eBar = EnumBar.Bright;
                        }
                        else if (eCmd == EnumCmd.ShowHideCpuMin)
                        {
                            eBar = EnumBar.CpuMin;
                        }
                        else if (eCmd == EnumCmd.ShowHideCpuMax)
                        {
                            eBar = EnumBar.CpuMax;
                        }
                        else
                        {
                            eBar = EnumBar.Sound;
                        }
                        // Toggle rule: a different object or a bar that needs showing means show;
                        // the same object already shown means hide. Unlike the ShowSound group,
                        // the short display mode is not considered.
                        bool bShow1 = eBar != eControl || Util.bNeedShow(oFmBar, true);
                        string s1 = "閉じる";
                        if (bShow1)
                        {
                            s1 = "表示";
                            // eControl changes only when showing, so hiding leaves the object as
                            // it was for the next show.
                            eControl = eBar;
                        }
                        ShowHideBar(bShow1);
                        if (bShow1)
                        {
                            if (oVolBar.BarMouseMove is EnumMouseMove.OnlyNormal or EnumMouseMove.NormalAndShort)
                            {
                                MoveMouseBar();
                            }
                        }

                        Log(dDateTime0, EnumFlag.Other, $"{snMsg} {s1}", sInfo);
                        break;
                    }
                case EnumCmd.KShortA or EnumCmd.KShortB:
                case EnumCmd.ShowShortA or EnumCmd.ShowShortB:
                case EnumCmd.ShowBrightnessA or EnumCmd.ShowBrightnessB:
                case EnumCmd.ShowCpuMinA or EnumCmd.ShowCpuMinB:
                case EnumCmd.ShowCpuMaxA or EnumCmd.ShowCpuMaxB:
                    {
                        // Only the Show...A/B members choose an object; KShortA and KShortB have
                        // no arm here and keep the current eControl.
                        switch (eCmd)
                        {
                            case EnumCmd.ShowShortA or EnumCmd.ShowShortB:
                                eControl = EnumBar.Sound;
                                break;
                            case EnumCmd.ShowBrightnessA or EnumCmd.ShowBrightnessB:
                                eControl = EnumBar.Bright;
                                break;
                            case EnumCmd.ShowCpuMinA or EnumCmd.ShowCpuMinB:
                                eControl = EnumBar.CpuMin;
                                break;
                            case EnumCmd.ShowCpuMaxA or EnumCmd.ShowCpuMaxB:
                                eControl = EnumBar.CpuMax;
                                break;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);

                        // Every member of this group ends in A or B, so each path sets eShowShort
                        // to one of the two short display modes.
                        switch (eCmd)
                        {
                            case EnumCmd.KShortA or EnumCmd.ShowShortA or EnumCmd.ShowBrightnessA or EnumCmd.ShowCpuMinA or EnumCmd.ShowCpuMaxA:
                                eShowShort = EnumShowShort.A;
                                break;
                            case EnumCmd.KShortB or EnumCmd.ShowShortB or EnumCmd.ShowBrightnessB or EnumCmd.ShowCpuMinB or EnumCmd.ShowCpuMaxB:
                                eShowShort = EnumShowShort.B;
                                break;
                        }
                        // The meter is told about the new bar display before the mouse is
                        // considered.
                        fmMeter.UpdateMeterAck(false, EnumAck.VolBar, "");
                        // The pointer is moved only when oVolView's BarMouse is off and the mode
                        // includes the short display, the opposite set from the normal show
                        // commands, which use OnlyNormal or NormalAndShort.
                        if (!oVolBar.BarMouse && (oVolBar.BarMouseMove is EnumMouseMove.OnlyShort or EnumMouseMove.NormalAndShort))
                        {
                            MoveMouseBar();
                        }
                        break;
                    }
                case EnumCmd.SaveBar:
                    {
                        // Saves the bar's position and size, then adds the stored location and
                        // size from oVolView to the log detail so the saved values appear in the
                        // log.
                        fmPreference.BarSaveLocAndSize();
                        sInfo = $"{sInfo} {oVolView.oClose} {oVolView.oCloseSize}";
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.RevertBarLT:
                case EnumCmd.RevertBarRT:
                case EnumCmd.RevertBarLB:
                case EnumCmd.RevertBarRB:
                case EnumCmd.RevertBarSize:
                case EnumCmd.RevertBarLocSize:
                    {
                        // Each of the six commands names one corner or size choice;
                        // RevertBarLocSize is the only member that reaches the default arm.
                        EnumClose eClose = eCmd switch
                        {
                            EnumCmd.RevertBarLT => EnumClose.LeftTop,
                            EnumCmd.RevertBarRT => EnumClose.RightTop,
                            EnumCmd.RevertBarLB => EnumClose.LeftBottom,
                            EnumCmd.RevertBarRB => EnumClose.RightBottom,
                            EnumCmd.RevertBarSize => EnumClose.Size,
                            _ => EnumClose.LocAndSize
                        };
                        // RevertLocSize receives the form, its stored close location, and the
                        // form's own revert method as a delegate; the per-channel and meter groups
                        // below repeat this shape with their own objects.
                        RevertLocSize(oFmBar, oVolView.oClose, RevertLocAndSize, eClose, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.SaveBarEach:
                    {
                        // The per-channel form is created only when first shown, so before that
                        // there is nothing to save; the error text is still logged and written to
                        // the status line, and the command returns true.
                        if (oFmBarEach == null)
                        {
                            snMsg += " エラー：未表示で実体なし";
                        }
                        else
                        {
                            fmPreference.BarEachSaveLocAndSize();
                            sInfo = $"{sInfo} {oVolView.oEachClose} {oVolView.oEachCloseSize}";
                        }

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.RevertEachLT:
                case EnumCmd.RevertEachRT:
                case EnumCmd.RevertEachLB:
                case EnumCmd.RevertEachRB:
                case EnumCmd.RevertEachSize:
                case EnumCmd.RevertEachLocSize:
                    {
                        EnumClose eClose = eCmd switch
                        {
                            EnumCmd.RevertEachLT => EnumClose.LeftTop,
                            EnumCmd.RevertEachRT => EnumClose.RightTop,
                            EnumCmd.RevertEachLB => EnumClose.LeftBottom,
                            EnumCmd.RevertEachRB => EnumClose.RightBottom,
                            EnumCmd.RevertEachSize => EnumClose.Size,
                            _ => EnumClose.LocAndSize
                        };
                        RevertLocSize(oFmBarEach, oVolView.oEachClose, fmBarEach.RevertLocAndSize, eClose, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.BarEachEachChOnOff:
                    {
                        SwitchBarEachEachChan();
                        break;
                    }
                case EnumCmd.SaveMeter:
                    {
                        // Unlike the per-channel save, the meter save runs even with no meter
                        // form; only the extra detail is skipped when oFmMeter is null.
                        fmPreference.MeterSaveLocAndSize();
                        if (oFmMeter != null)
                        {
                            sInfo = $"{sInfo} {oVolMeter.oClose} {oVolMeter.oCloseSize}";
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.RevertMeterLT:
                case EnumCmd.RevertMeterRT:
                case EnumCmd.RevertMeterLB:
                case EnumCmd.RevertMeterRB:
                case EnumCmd.RevertMeterSize:
                case EnumCmd.RevertMeterLocSize:
                    {
                        EnumClose eClose = eCmd switch
                        {
                            EnumCmd.RevertMeterLT => EnumClose.LeftTop,
                            EnumCmd.RevertMeterRT => EnumClose.RightTop,
                            EnumCmd.RevertMeterLB => EnumClose.LeftBottom,
                            EnumCmd.RevertMeterRB => EnumClose.RightBottom,
                            EnumCmd.RevertMeterSize => EnumClose.Size,
                            _ => EnumClose.LocAndSize
                        };
                        // The meter's stored location comes from oVolMeter rather than oVolView.
                        RevertLocSize(oFmMeter, oVolMeter.oClose, fmMeter.RevertLocAndSize, eClose, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.Master:
                case EnumCmd.Channel0 or EnumCmd.Channel1 or EnumCmd.Channel2 or EnumCmd.Channel3 or EnumCmd.Channel4 or
                    EnumCmd.Channel5 or EnumCmd.Channel6 or EnumCmd.Channel7 or EnumCmd.Channel8 or EnumCmd.Channel9:
                    {
                        // Subtracting 48 turns the command's EnumCmd value into the channel number
                        // passed to SetChannel, so these members must keep their places in
                        // EnumCmd. Only the upper bound against iChansCount is checked here.
                        iChan = Ix - 48;
                        if (iChan < iChansCount)
                        {
                            SetChannel(iChan);
                        }
                        else
                        {
                            // A channel past the device's channel count is reported in the status
                            // line, and the log detail records the count for comparison.
                            snMsg += " エラー そのチャンネルはありません。";
                            WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                            string s1 = $"チャンネル数 {iChansCount} {sInfo}";
                            Log(dDateTime0, EnumFlag.Other, snMsg, s1);
                        }

                        break;
                    }
                case EnumCmd.KUp or EnumCmd.KUpShift or EnumCmd.KUpCtrl or EnumCmd.KUpAlt or
                    EnumCmd.KDown or EnumCmd.KDownShift or EnumCmd.KDownCtrl or EnumCmd.KDownAlt or
                    EnumCmd.KMin or EnumCmd.KMax or
                    EnumCmd.UpSound or EnumCmd.UpShiftSound or EnumCmd.UpCtrlSound or EnumCmd.UpAltSound or
                    EnumCmd.DownSound or EnumCmd.DownShiftSound or EnumCmd.DownCtrlSound or EnumCmd.DownAltSound or
                    EnumCmd.UpMaster or EnumCmd.UpShiftMaster or EnumCmd.UpCtrlMaster or EnumCmd.UpAltMaster or
                    EnumCmd.DownMaster or EnumCmd.DownShiftMaster or EnumCmd.DownCtrlMaster or EnumCmd.DownAltMaster or
                    EnumCmd.MinMaster or EnumCmd.MaxMaster or
                    EnumCmd.UpBright or EnumCmd.UpShiftBright or EnumCmd.UpCtrlBright or EnumCmd.UpAltBright or
                    EnumCmd.DownBright or EnumCmd.DownShiftBright or EnumCmd.DownCtrlBright or EnumCmd.DownAltBright or
                    EnumCmd.UpCpuMin or EnumCmd.UpShiftCpuCpuMin or EnumCmd.UpCtrlCpuMin or EnumCmd.UpAltCpuCpuMin or
                    EnumCmd.DownCpuMin or EnumCmd.DownShiftCpuMin or EnumCmd.DownCtrlCpuMin or EnumCmd.DownAltCpuMin or
                    EnumCmd.UpCpuMax or EnumCmd.UpShiftCpuCpuMax or EnumCmd.UpCtrlCpuMax or EnumCmd.UpAltCpuCpuMax or
                    EnumCmd.DownCpuMax or EnumCmd.DownShiftCpuMax or EnumCmd.DownCtrlCpuMax or EnumCmd.DownAltCpuMax:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        double dLevelScalar;
                        Keys eKey;
                        // ePerseUpDown splits the command into the bar it targets, a channel, a
                        // level step and the modifier key it stands for; commands that name no
                        // bar, such as KUp, report None.
                        ePerseUpDown(eCmd, out var eChanged, out iChan, out dLevelScalar, out eKey);

                        if (eChanged == EnumBar.None)
                        {
                            // None means the command follows whatever object the bar currently
                            // controls.
                            eChanged = eControl;
                        }

                        UpDownLevel(eCmd, eChanged, iChan, dLevelScalar, eKey, sInfo);
                        break;
                    }
                case EnumCmd.ResetBalanceMax or EnumCmd.ResetBalanceMin:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Logged before the reset, so the log line comes first even if
                        // ResetBalance writes its own lines.
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        ResetBalance(eCmd == EnumCmd.ResetBalanceMax, sInfo);
                        break;
                    }
                case EnumCmd.ShowBalance:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Util.bNeedShow with true decides whether the balance window must be
                        // shown; when it says no, the command only logs csNoAction.
                        bool bShow1 = Util.bNeedShow(fmBalance.oFmBalance, true);
                        if (!bShow1)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            Form f1 = ActiveForm;
                            bool bTemp = oVolView.CloseInactive;
                            oVolView.CloseInactive = false;
                            fmBalance.AdjustBalance();
                            oVolView.CloseInactive = bTemp;
                            if (bTemp && f1 == oFmBar)
                            {
                                ShowHideBar(false);
                            }
                        }
                        break;
                    }
                case EnumCmd.HideBalance:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // The property pattern is false both when the balance form has never been
                        // created and when it exists but is hidden.
                        bool bHide = fmBalance.oFmBalance is { Visible: true };
                        if (!bHide)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bHide)
                        {
                            fmBalance.oFmBalance.Hide();
                        }
                        break;
                    }
                case EnumCmd.ShowHideBalance:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Here bNeedShow is called with false, unlike the show-only command; when
                        // it returns false the form is hidden directly, which assumes oFmBalance
                        // exists on that path.
                        bool bShow1 = Util.bNeedShow(fmBalance.oFmBalance, false);
                        snMsg += $" {(bShow1 ? "表示" : "非表示")}";
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            Form f1 = ActiveForm;
                            bool bTemp = oVolView.CloseInactive;
                            oVolView.CloseInactive = false;
                            fmBalance.AdjustBalance();
                            oVolView.CloseInactive = bTemp;
                            if (bTemp && f1 == oFmBar)
                            {
                                ShowHideBar(false);
                            }
                        }
                        else
                        {
                            fmBalance.oFmBalance.Hide();
                        }
                        break;
                    }
                case EnumCmd.ShowBarEach or EnumCmd.ShowBarEachChOn or EnumCmd.ShowBarEachChOff:
                    {
                        // ShowBarEach keeps the current per-channel mode; ChOn and ChOff request
                        // one explicitly.
                        bool bEachEachChan = eCmd == EnumCmd.ShowBarEach ? oVolView.EachEachChan : eCmd == EnumCmd.ShowBarEachChOn;
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        bool bShow1 = Util.bNeedShow(oFmBarEach, true);
                        // Nothing to do only when the form needs no showing and the per-channel
                        // mode already matches.
                        if (!bShow1 && bEachEachChan == oVolView.EachEachChan)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        // The mode is switched before the form is shown, so the form appears in
                        // the requested mode.
                        if (bEachEachChan != oVolView.EachEachChan)
                        {
                            SwitchBarEachEachChan();
                        }
                        if (bShow1)
                        {
                            Form f1 = ActiveForm;
                            bool bTemp = oVolView.CloseInactive;
                            oVolView.CloseInactive = false;
                            fmBarEach.ShowHideBarEach(true);
                            oVolView.CloseInactive = bTemp;
                            if (bTemp && f1 == oFmBar)
                            {
                                ShowHideBar(false);
                            }
                        }
                        break;
                    }
                case EnumCmd.HideBarEach:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // True only for an existing, visible per-channel form.
                        bool bHide = oFmBarEach is { Visible: true };
                        if (!bHide)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bHide)
                        {
                            fmBarEach.ShowHideBarEach(false);
                        }
                        break;
                    }
                case EnumCmd.ShowHideBarEach:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // The toggle decision comes only from bNeedShow; ShowHideBarEach receives
                        // it directly for both directions.
                        bool bShow1 = Util.bNeedShow(oFmBarEach, true);
                        snMsg += $" {(bShow1 ? "表示" : "非表示")}";
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        fmBarEach.ShowHideBarEach(bShow1);
                        break;
                    }
                case >= EnumCmd.SaveBalance0 and <= EnumCmd.RestoreBalance7 or EnumCmd.RestoreBaranceDelta:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Save or restore comes from position: every command before
                        // RestoreBalance0 saves, so the save members must stay ahead of the
                        // restore members in EnumCmd.
                        bool bSave = eCmd < EnumCmd.RestoreBalance0;
                        // The slot is the offset within the save or restore group.
                        // RestoreBaranceDelta instead uses the current delta slot, for example
                        // slot 2 when oVolBar.DeltaIndex is 2.
                        int iTarget = bSave ? Ix - (int)EnumCmd.SaveBalance0 :
                                      eCmd == EnumCmd.RestoreBaranceDelta ? oVolBar.DeltaIndex :
                                      Ix - (int)EnumCmd.RestoreBalance0;
                        // A negative slot happens when no delta slot is active; the command then
                        // ends without any log or status line and returns true.
                        if (iTarget < 0)
                        {
                            break; // < 0 なら switch抜ける
                        }

                        // The null argument and cfLevelZero are fixed for every slot; a false
                        // result only adds a not-possible note to the message.
                        if (!bSaveRestoreBalance(bSave, iTarget, null, cfLevelZero))
                        {
                            snMsg += " 実行不可";
                        }
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case >= EnumCmd.Delta0 and <= EnumCmd.Delta7:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Delta0 to Delta7 select slot 0 to 7 of oVolBar.Balance.
                        int iIndex = Ix - (int)EnumCmd.Delta0;
                        if (iIndex == oVolBar.DeltaIndex)
                        {
                            snMsg += csNoAction;
                        }
                        else if (oVolBar.Balance[iIndex].Count == 0 || !bSetDeltaIndex(iIndex, true))
                        {
                            snMsg += " 設定失敗";
                        }
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.DeltaOff:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Any negative DeltaIndex means no delta is active.
                        if (oVolBar.DeltaIndex < 0)
                        {
                            snMsg += csNoAction;
                        }
                        else
                        {
                            // -1 turns delta off, and UpdateDelta then applies the change.
                            oVolBar.DeltaIndex = -1;
                            UpdateDelta();
                        }
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.SaveZeroOn or EnumCmd.SaveZeroOff:
                    {
                        // These three commands only set oVolBar.BalanceZero and write no log or
                        // status line.
                        oVolBar.BalanceZero = eCmd == EnumCmd.SaveZeroOn;
                        break;
                    }
                case EnumCmd.SaveZeroOnOff:
                    {
                        oVolBar.BalanceZero = !oVolBar.BalanceZero;
                        break;
                    }
                case EnumCmd.BackVolume:
                    {
                        // BackVolume does nothing except bring the bar up for a hot-key request
                        // with the show option set.
                        if (!bHotKeyShow)
                        {
                            break;
                        }

                        ShowHideBar(true);
                        break;
                    }
                case EnumCmd.BarDecibel or EnumCmd.BarLinear or EnumCmd.BarDecibelLinear:
                    {
                        bool bDecibel;
                        if (eCmd == EnumCmd.BarDecibelLinear)
                        {
                            // The toggle reads the preference checkbox rather than a stored
                            // setting, so the box is the single source for the decibel mode here.
                            bDecibel = !oFmPref.cxDecibel.Checked;
                        }
                        else
                        {
                            bDecibel = eCmd == EnumCmd.BarDecibel;
                        }
                        // bIgnore is forced false only around the checkbox change and then
                        // restored to its prior value; the same save, clear and restore appears
                        // around each preference control change below.
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cxDecibel.Checked = bDecibel;
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.ClearVolHistory:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // The count is read before Clear, so the message reports how many history
                        // entries were removed.
                        snMsg = $"{sCmd} {Params.VolSetgs.oVolHist.loVolHist.Count} 履歴";
                        Params.VolSetgs.oVolHist.loVolHist.Clear();
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.ShowMeter:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        bool bShow1 = Util.bNeedShow(oFmMeter, true);
                        if (!bShow1)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            Form f1 = ActiveForm;
                            bool bTemp = oVolView.CloseInactive;
                            oVolView.CloseInactive = false;
                            // The meter is shown and activated while CloseInactive is held false;
                            // the bar is then hidden if it had been active and CloseInactive was
                            // set.
                            fmMeter.ShowHideMeter(true);
                            oFmMeter.Activate();
                            oVolView.CloseInactive = bTemp;
                            if (bTemp && f1 == oFmBar)
                            {
                                ShowHideBar(false);
                            }
                        }
                        break;
                    }
                case EnumCmd.HideMeter:
                    {
                        // HideMeter logs before acting and has no nothing-to-do check;
                        // ShowHideMeter(false) is called even when the meter is already hidden.
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        fmMeter.ShowHideMeter(false);
                        break;
                    }
                case EnumCmd.ShowHideMeter:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        string s1 = "閉じる";
                        // bShowHideMeter toggles the meter and returns true when it is now shown;
                        // only then is it activated.
                        if (fmMeter.bShowHideMeter())
                        {
                            oFmMeter.Activate();
                            s1 = "表示";
                        }

                        Log(dDateTime0, EnumFlag.Other, $"{snMsg} {s1}", sInfo);
                        break;
                    }
                case EnumCmd.Stereo or EnumCmd.Monaural or EnumCmd.StereoMonaural:
                    {
                        bool bStereo;
                        if (eCmd == EnumCmd.Stereo)
                        {
                            bStereo = true;
                        }
                        else if (eCmd == EnumCmd.Monaural)
                        {
                            bStereo = false;
                        }
                        else
                        {
                            // The toggle treats the meter as not stereo when it shows a single
                            // bar, or when automatic mono is on and the current data is mono; in
                            // those cases it switches to stereo.
                            bStereo = fmMeter.bSingleBar || (oVolMeter.MonoStereo && !fmMeter.MonoStData.bStereo);
                        }
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        if (bStereo)
                        {
                            // Stereo clears both the single-bar and automatic mono boxes; mono
                            // sets only the single-bar box and leaves automatic mono as it was.
                            oFmPref.cxMeterSingleBar.Checked = false;
                            oFmPref.cxMeterMonoSt.Checked = false;
                        }
                        else
                        {
                            oFmPref.cxMeterSingleBar.Checked = true;
                        }
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.MonauralAutoOn or EnumCmd.MonauralAutoOff or EnumCmd.MonauralAutoOnOff:
                    {
                        bool bMono;
                        if (eCmd == EnumCmd.MonauralAutoOn)
                        {
                            bMono = true;
                        }
                        else if (eCmd == EnumCmd.MonauralAutoOff)
                        {
                            bMono = false;
                        }
                        else
                        {
                            // The toggle inverts the stored setting oVolMeter.MonoStereo rather
                            // than the checkbox.
                            bMono = !oVolMeter.MonoStereo;
                        }
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        // Turning automatic mono on also clears the single-bar box, so the two
                        // options are not left on together; turning it off touches only the
                        // automatic mono box.
                        if (bMono)
                        {
                            oFmPref.cxMeterSingleBar.Checked = false;
                            oFmPref.cxMeterMonoSt.Checked = true;
                        }
                        else
                        {
                            oFmPref.cxMeterMonoSt.Checked = false;
                        }
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.ShowAckMeter:
                    {
                        // The bar is not brought up when bAckVolBar is set, even for a hot-key
                        // request with the show option.
                        if (bHotKeyShow && !bAckVolBar)
                        {
                            ShowHideBar(true);
                        }

                        fmMeter.ShowHideMeter(true);
                        oFmMeter.Activate();
                        // Clearing eShowShort ends any short bar display before the meter
                        // acknowledgement is updated.
                        eShowShort = EnumShowShort.No;
                        fmMeter.UpdateMeterAck(false, EnumAck.Fixed, "");
                        break;
                    }
                case EnumCmd.ResetPeak or EnumCmd.ResetPeak0 or EnumCmd.ResetPeak1:
                    {
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (eCmd == EnumCmd.ResetPeak)
                        {
                            // ResetPeak resets every channel; ResetPeak0 and ResetPeak1 pass
                            // channel 0 or 1.
                            fmMeter.ResetMeterValue();
                        }
                        else
                        {
                            fmMeter.ResetMeterValue(eCmd == EnumCmd.ResetPeak0 ? 0 : 1);
                        }
                        break;
                    }
                case EnumCmd.PeakHoldOn or EnumCmd.PeakHoldOff or EnumCmd.PeakHoldOnOff:
                    {
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);

                        bool bOn = eCmd switch
                        {
                            EnumCmd.PeakHoldOn => true,
                            EnumCmd.PeakHoldOff => false,
                            _ => !oVolMeter.PeakHold
                        };
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cxMeterPeakHold.Checked = bOn;
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.ShowPeakMax:
                    {
                        Form? f1 = ActiveForm;
                        // oTooltipA is shared by several displays, and its Tag tells which one is
                        // up. A string Tag equal to csTitlePeakMax means the peak display is
                        // showing, so the command hides it; any other Tag, including another
                        // display, leads to showing the peak display.
                        bool bShow1 = oTooltipA.Tag is string tag && tag == csTitlePeakMax;
                        if (bShow1)
                        {
                            snMsg += "（閉じる）";
                        }
                        else
                        {
                            // The source window name is recorded only when showing; Desktop stands
                            // for no active form.
                            sInfo = $"{sInfo}, {(f1 == null ? "Desktop" : f1.Name)}";
                        }

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            oTooltipA.Hide();
                        }
                        else
                        {
                            fmMeter.ShowPeakMax(f1);
                        }

                        break;
                    }
                case EnumCmd.MeterDecibel or EnumCmd.MeterLinear or EnumCmd.MeterDecibelLiner:
                    {
                        bool bDecibel;
                        if (eCmd == EnumCmd.MeterDecibelLiner)
                        {
                            // As with the bar, the meter's decibel toggle reads the checkbox
                            // state.
                            bDecibel = !oFmPref.cxMeterDecibel.Checked;
                        }
                        else
                        {
                            bDecibel = eCmd == EnumCmd.MeterDecibel;
                        }
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cxMeterDecibel.Checked = bDecibel;
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.HideLevelOn or EnumCmd.HideLevelOff:
                    {
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cxMeterHideLevel.Checked = eCmd == EnumCmd.HideLevelOn;
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.RevertSilent:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // iRevertSilent is passed as stored; RevertSilent receives bAck and
                        // eRequest unchanged.
                        RevertSilent(iRevertSilent, sInfo, bAck, eRequest);
                        break;
                    }
                case EnumCmd.CancelSilent:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // CancelSilent works on a copy of eState; when it leaves the copy
                        // unchanged the command ends with no log and no view update.
                        var eLast = eState;
                        CancelSilent(ref eLast);
                        if (eLast == eState)
                        {
                            break;
                        }

                        eState = eLast;
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        oFmBar.UpdateViewStateChanged(false, true);
                        break;
                    }
                case EnumCmd.SetSilent:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        var eLast = eState;
                        // Manual becomes Silent and Auto becomes SilentA; any other state,
                        // including one already silent, is left alone and ends the command without
                        // logging.
                        if (eState == EnumState.Manual)
                        {
                            eLast = EnumState.Silent;
                        }
                        else if (eState == EnumState.Auto)
                        {
                            eLast = EnumState.SilentA;
                        }
                        if (eLast == eState)
                        {
                            break;
                        }

                        eState = eLast;
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        oFmBar.UpdateViewStateChanged(false, true);
                        break;
                    }
                case EnumCmd.SwitchSilent:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        var eLast = eState;
                        // The four states swap in pairs: Manual and Silent, Auto and SilentA. Any
                        // other state is assigned back unchanged but is still logged and the view
                        // still updated, since there is no unchanged check here.
                        if (eState == EnumState.Manual)
                        {
                            eLast = EnumState.Silent;
                        }
                        else if (eState == EnumState.Auto)
                        {
                            eLast = EnumState.SilentA;
                        }
                        else if (eState == EnumState.Silent)
                        {
                            eLast = EnumState.Manual;
                        }
                        else if (eState == EnumState.SilentA)
                        {
                            eLast = EnumState.Auto;
                        }

                        eState = eLast;
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        oFmBar.UpdateViewStateChanged(false, true);
                        break;
                    }
                case EnumCmd.ClearSilentLog:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // As with the volume history, the count is taken before Clear so the
                        // message shows how many silent records were removed.
                        snMsg = $"{sCmd} {oVolSilent.loData.Count} 履歴";
                        oVolSilent.loData.Clear();
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case >= EnumCmd.SilentPowerOn and <= EnumCmd.SilentResumeOn or
                    >= EnumCmd.SilentPowerOff and <= EnumCmd.SilentResumeOff:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Two parallel ranges: every On command comes before SilentPowerOff. The
                        // slot is the offset within its own range, so for example the third Off
                        // command gives bOn false and iSilent 2.
                        bool bOn = eCmd < EnumCmd.SilentPowerOff;
                        int iSilent = Ix - (int)(bOn ? EnumCmd.SilentPowerOn : EnumCmd.SilentPowerOff);
                        // The row is selected first because cxSilentEnable acts on the selected
                        // row of dgvSilent; the two ranges must therefore list the silent slots in
                        // the grid's row order.
                        oFmPref.dgvSilent.Rows[iSilent].Selected = true;
                        // When the box already matches, it is not assigned, so no change is
                        // triggered.
                        bool bSkip = oFmPref.cxSilentEnable.Checked == bOn;
                        if (!bSkip)
                        {
                            oFmPref.cxSilentEnable.Checked = bOn;
                        }

                        if (bSkip)
                        {
                            snMsg += csNoAction;
                        }
                        else if (oFmPref.cxSilentEnable.Checked != bOn)
                        {
                            snMsg += " キャンセル";
                        }

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.SilentAllOff:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        List<string> slSilent = [];

                        // Each enabled silent slot is turned off through the same
                        // select-row-then-uncheck route, and its name from Params.saSilent is
                        // collected for the message.
                        for (int i = 0; i < oVolSilent.oSilent.Length; i++)
                        {
                            if (!oVolSilent.oSilent[i].Enabled)
                            {
                                continue;
                            }

                            oFmPref.dgvSilent.Rows[i].Selected = true;
                            oFmPref.cxSilentEnable.Checked = false;
                            slSilent.Add(Params.saSilent[i]);
                        }

                        // The names are joined inside brackets; with none enabled, the trimmed
                        // csNoAction text is used instead. The line is logged under
                        // EnumFlag.Silent rather than Other.
                        snMsg = $"{snMsg}（{(slSilent.Count == 0 ? csNoAction.Trim() : string.Join("、", slSilent.ToArray()))}）";
                        Log(dDateTime0, EnumFlag.Silent, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Silent, snMsg);
                        break;
                    }
                case EnumCmd.ShowSilentNoSound:
                    {
                        Form? f1 = ActiveForm;
                        // Same toggle as the peak display, keyed on csTitleSilentNoSound.
                        bool bShow1 = oTooltipA.Tag is string tag && tag == csTitleSilentNoSound;
                        if (bShow1)
                        {
                            snMsg += "（閉じる）";
                        }
                        else
                        {
                            sInfo = $"{sInfo}, {(f1 == null ? "Desktop" : f1.Name)}";
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            oTooltipA.Hide();
                        }
                        else
                        {
                            ShowSilentNoSound(f1);
                        }

                        break;
                    }
                case >= EnumCmd.Preset0 and <= EnumCmd.Preset9 or
                    >= EnumCmd.PresetMaster0 and <= EnumCmd.PresetMaster9:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // One offset covers both ranges: an offset of Preset.Length or more is a
                        // master preset and is brought back into range. Example with ten presets:
                        // PresetMaster3 gives offset 13, so bMaster is true and iPreset is 3. This
                        // needs PresetMaster0 to sit exactly Preset.Length places after Preset0.
                        int iPreset = Ix - (int)EnumCmd.Preset0;
                        bool bMaster = iPreset >= Params.VolSetgs.Preset.Length;
                        if (bMaster)
                        {
                            iPreset -= Params.VolSetgs.Preset.Length;
                        }

                        PresetVolume(iPreset, sInfo, false, bMaster);
                        break;
                    }
                case >= EnumCmd.PresetSetCur0 and <= EnumCmd.PresetSetCur9 or
                    >= EnumCmd.PresetSetCurPart0 and <= EnumCmd.PresetSetCurPart9:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Here the first range, PresetSetCur, passes true as the master flag and
                        // the Part range passes false; the slot is the offset within whichever
                        // range matched.
                        bool bMaster = eCmd < EnumCmd.PresetSetCurPart0;
                        int iPreset = Ix - (int)(bMaster ? EnumCmd.PresetSetCur0 : EnumCmd.PresetSetCurPart0);
                        fmPreference.SetPresetCurrent(iPreset, bMaster, true, sInfo);
                        break;
                    }
                case EnumCmd.AutoOn:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // SwitchAuto is called for turning auto on as well as off, so these
                        // bVolAuto guards are what keep AutoOn, AutoCurrent and AutoNext from
                        // turning it off and AutoOff from turning it on.
                        if (bVolAuto)
                        {
                            break;
                        }

                        // AutoOn starts from the configured oVolTime.StartCurrent choice, while
                        // AutoCurrent and AutoNext force true or false.
                        SwitchAuto(sInfo, oVolTime.StartCurrent, bAck);
                        break;
                    }
                case EnumCmd.AutoCurrent:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        if (bVolAuto)
                        {
                            break;
                        }

                        SwitchAuto(sInfo, true, bAck);
                        break;
                    }
                case EnumCmd.AutoNext:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        if (bVolAuto)
                        {
                            break;
                        }

                        SwitchAuto(sInfo, false, bAck);
                        break;
                    }
                case EnumCmd.AutoOff:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        if (!bVolAuto)
                        {
                            break;
                        }

                        SwitchAuto(sInfo, oVolTime.StartCurrent, bAck);
                        break;
                    }
                case EnumCmd.AutoOnOff:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // No guard: AutoOnOff flips the auto mode either way.
                        SwitchAuto(sInfo, oVolTime.StartCurrent, bAck);
                        break;
                    }
                case EnumCmd.DoCurrent:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        SetCurrentAuto(sInfo, false);
                        break;
                    }
                case EnumCmd.InformNext:
                    {
                        // InformAtNext is run without the hot-key show step that most neighbouring
                        // commands have.
                        InformAtNext(sInfo);
                        break;
                    }
                case >= EnumCmd.Scene0 and <= EnumCmd.Scene9:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        int iScene = Ix - (int)EnumCmd.Scene0;
                        // An index past the scene list or equal to the current scene ends the
                        // command with no log.
                        if (iScene >= oVolTime.ListScene.Count || iScene == oVolTime.SceneIndex)
                        {
                            break;
                        }

                        Log(dDateTime0, EnumFlag.Auto, snMsg, sInfo);
                        // The scene is changed by setting the combo box's selected index, after
                        // the log line is written.
                        oFmPref.cmbScene.SelectedIndex = iScene;
                        break;
                    }
                case >= EnumCmd.Limit0 and <= EnumCmd.Limit9:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        int iLimit = Ix - (int)EnumCmd.Limit0;
                        // The list of limit values follows the bar's unit: daLimitLevel_dB when
                        // bBar_dB is set, daLimitLevel otherwise, and Limit0 to Limit9 index into
                        // it.
                        var dLimit = Params.daLimitLevel;
                        if (bBar_dB)
                        {
                            dLimit = Params.daLimitLevel_dB;
                        }
                        snMsg += ", " + dLimit[iLimit];
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        // The value is written to the NumericUpDown, which throws
                        // ArgumentOutOfRangeException if it lies outside the control's Minimum and
                        // Maximum.
                        oFmPref.nudVolLimit.Value = (decimal)dLimit[iLimit];
                        break;
                    }
                case EnumCmd.SwitchLimit:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        SwitchLimit();

                        // A limit scalar of exactly 1 means no limit; otherwise the message shows
                        // oOther.VolLimit and, for decibel bars, the unit text.
                        bool bLimit = !(oOther.VolLimitScalar == 1f);
                        string s2 = $"{(!bLimit ? "制限しない" : oOther.VolLimit.ToString())}{(bLimit && bBar_dB ? sDecibel : "")}";
                        snMsg = $"{sCmd}（{s2}）";
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg, false, false);
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.FadeManOn or EnumCmd.FadeManOff or EnumCmd.FadeManOnOff:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        bool bFade3;
                        if (eCmd == EnumCmd.FadeManOn)
                        {
                            bFade3 = true;
                        }
                        else if (eCmd == EnumCmd.FadeManOff)
                        {
                            bFade3 = false;
                        }
                        else
                        {
                            // The toggle reads the stored setting Fade.AtManual; only the toggle
                            // rewrites the message to show the resulting state.
                            bFade3 = !Params.VolSetgs.Fade.AtManual;
                            snMsg = $"{sCmd} {(bFade3 ? "ON" : "OFF")}";
                        }

                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cxFadeManual.Checked = bFade3;
                        fmPreference.bIgnore = bSave;

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.FadeMuteOn or EnumCmd.FadeMuteOff or EnumCmd.FadeMuteOnOff:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        var eMute = Params.VolSetgs.Fade.MuteManual;
                        // The toggle treats any value other than NoFade as fading, so the toggle
                        // always ends at Fade or NoFade.
                        EMuteFade eFade = eCmd switch
                        {
                            EnumCmd.FadeMuteOn => EMuteFade.Fade,
                            EnumCmd.FadeMuteOff => EMuteFade.NoFade,
                            _ => eMute == EMuteFade.NoFade ? EMuteFade.Fade : EMuteFade.NoFade
                        };

                        if (eFade == eMute)
                        {
                            snMsg += " （変更なし）";
                        }
                        else
                        {
                            bool bSave = fmPreference.bIgnore;
                            fmPreference.bIgnore = false;
                            // The EMuteFade value is used directly as the combo index, so the
                            // combo's item order must match the enum's values.
                            oFmPref.cmbFadeMuteM.SelectedIndex = (int)eFade;
                            fmPreference.bIgnore = bSave;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.FadeAutoOn or EnumCmd.FadeAutoOff or EnumCmd.FadeAutoOnOff:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        bool bFade3;
                        if (eCmd == EnumCmd.FadeAutoOn)
                        {
                            bFade3 = true;
                        }
                        else if (eCmd == EnumCmd.FadeAutoOff)
                        {
                            bFade3 = false;
                        }
                        else
                        {
                            // Same pattern as the manual fade option, reading Fade.AtAuto.
                            bFade3 = !Params.VolSetgs.Fade.AtAuto;
                            snMsg = $"{sCmd} {(bFade3 ? "ON" : "OFF")}";
                        }

                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cxFadeAuto.Checked = bFade3;
                        fmPreference.bIgnore = bSave;

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.AudioDevD or EnumCmd.AudioDevDR or EnumCmd.AudioDevDC:
                    {
                        // AudioDevDR chooses the default render device, AudioDevD follows the
                        // configured oOther.eDeviceFlow, and AudioDevDC reaches the default arm
                        // for capture.
                        var eDataFlow = eCmd switch
                        {
                            EnumCmd.AudioDevDR => EDataFlow.eRender,
                            EnumCmd.AudioDevD => oOther.eDeviceFlow,
                            _ => EDataFlow.eCapture
                        };
                        // The default endpoint for the Multimedia role is fetched and marked as
                        // the default choice through oOther.bDeviceDef before SetAudioDevice
                        // switches to it.
                        var oDevice = oDeviceEnum.GetDefaultAudioEndpoint(eDataFlow, ERole.Multimedia);
                        oOther.bDeviceDef = true;
                        SetAudioDevice(oDevice, false);
                        break;
                    }
                case >= EnumCmd.AudioDevR0 and <= EnumCmd.AudioDevR7 or
                    >= EnumCmd.AudioDevC0 and <= EnumCmd.AudioDevC7:
                    {
                        // Render and capture commands form two parallel ranges; the offset within
                        // the range is the position in the device list, for example AudioDevC2
                        // picks the third capture endpoint.
                        iChan = Ix - (int)(eCmd < EnumCmd.AudioDevC0 ? EnumCmd.AudioDevR0 : EnumCmd.AudioDevC0);
                        var eDataFlow = eCmd < EnumCmd.AudioDevC0 ? EDataFlow.eRender : EDataFlow.eCapture;
                        // Unplugged endpoints are included, so positions stay the same while a
                        // device is disconnected; a position past the list ends the command
                        // silently.
                        var oDevices = oDeviceEnum.EnumerateAudioEndPoints(eDataFlow, EDeviceState.DEVICE_STATE_ACTIVE | EDeviceState.DEVICE_STATE_UNPLUGGED);
                        if (oDevices.Count <= iChan)
                        {
                            break;
                        }

                        var oDevice = oDevices[iChan];
                        var eDeviceState = oDevice.State;
                        // An endpoint found but not active is reported in the status line, with
                        // its name and state in the log, instead of being used.
                        if ((eDeviceState & EDeviceState.DEVICE_STATE_ACTIVE) == 0)
                        {
                            snMsg = "指定の音量デバイスはアクティブではありません。";
                            WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                            Log(dDateTime0, EnumFlag.Other, snMsg, $"{sCmd}, {sAudioDeviceName(oDevice)}, {eDeviceState}");
                        }
                        else
                        {
                            // A device chosen by position is marked as not the default choice.
                            oOther.bDeviceDef = false;
                            SetAudioDevice(oDevice, false);
                        }
                        break;
                    }
                case EnumCmd.CoolingPassive or EnumCmd.CoolingActive or EnumCmd.CoolingSwitch:
                    {
                        int iOld;
                        string s2;
                        switch (eCmd)
                        {
                            case EnumCmd.CoolingPassive:
                                iOld = 0;
                                // The label comes from the command name with its first two
                                // characters removed; the switch command uses fixed words instead.
                                s2 = sCmd.Substring(2);
                                break;
                            case EnumCmd.CoolingActive:
                                iOld = 1;
                                s2 = sCmd.Substring(2);
                                break;
                            default:
                                // iOld is the target policy value. Passive and Active use 0 and 1,
                                // and the switch command takes whichever of the two is not
                                // current.
                                iOld = oPowerSetting.iCooling == 0 ? 1 : 0;
                                s2 = iOld == 0 ? "パッシブ" : "アクティブ";
                                break;
                        }

                        // A policy already in effect is not set again.
                        if (iOld == oPowerSetting.iCooling)
                        {
                            snMsg = $"冷却ポリシー {s2} 設定 {csNoAction}";
                        }
                        else
                        {
                            // An empty suffix means success; the switch command's message keeps
                            // the command name, and the other two use a fixed prefix.
                            string s3 = Util.bSetSystemCoolingPolicy(iOld) ? "" : "失敗";
                            snMsg = eCmd == EnumCmd.CoolingSwitch
                                ? $"{sCmd} {s2} 設定{s3}"
                                : $"冷却ポリシー {s2} 設定{s3}";
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.PowerBalance or EnumCmd.PowerLowPower or EnumCmd.PowerHightPerf or
                    >= EnumCmd.PowerCustom0 and <= EnumCmd.PowerCustom7:
                    {
                        var oScheme = Guid.Empty;
                        // The plan is looked up by name: the command name minus its first two
                        // characters must match an entry of lsScheme, and the GUID is taken from
                        // loScheme at the same index, so the two lists must stay parallel.
                        string s2 = sCmd.Substring(2);
                        bool bApply = false;
                        Ix2 = oPowerSetting.lsScheme.IndexOf(s2);
                        if (Ix2 >= 0)
                        {
                            oScheme = oPowerSetting.loScheme[Ix2];
                        }

                        // Guid.Empty means the name was not found; that case is logged as failure
                        // with a note prefixed to the detail.
                        if (oScheme != Guid.Empty)
                        {
                            // Asking for the plan already recorded in oPowerSetting.oScheme does
                            // nothing.
                            if (oScheme == oPowerSetting.oScheme)
                            {
                                snMsg = $"電源プラン {s2} 適用 {csNoAction}";
                            }
                            else
                            {
                                // With the SetAllScheme keep-brightness option, the current
                                // brightness is also applied to the new plan.
                                // oSchemeSetd is assigned before the call, so this change is not
                                // taken for an outside one; on failure it is put back.
                                Guid oSchemeSetdPre = oSchemeSetd;
                                bApply = bSetPowerActiveScheme(oSchemeSetd = oScheme, oOther.KeepBright == EKeepBright.SetAllScheme);
                                if (!bApply) oSchemeSetd = oSchemeSetdPre;
                                snMsg = $"電源プラン {s2} 適用{(bApply ? "" : "失敗")}";
                            }
                        }
                        else
                        {
                            snMsg = $"電源プラン {s2} 適用失敗";
                            sInfo = "Plan not found. " + sInfo;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case >= EnumCmd.NoSoundSet0 and <= EnumCmd.NoSoundSet7 or EnumCmd.NoSoundUnset:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Index 0 of cmbNoSound is the unset entry, so NoSoundSet0 maps to 1.
                        // Example: NoSoundSet2 selects index 3, and NoSoundUnset selects 0.
                        int iNoSound = eCmd == EnumCmd.NoSoundUnset ? 0 : Ix - (int)EnumCmd.NoSoundSet0 + 1;

                        if (oFmPref.cmbNoSound.SelectedIndex == iNoSound)
                        {
                            snMsg += csNoAction;
                        }

                        if (oFmPref.cmbNoSound.SelectedIndex != iNoSound)
                        {
                            oFmPref.cmbNoSound.SelectedIndex = iNoSound;
                            // Reading the index back after setting it shows whether the change was
                            // undone while it was applied, which is reported as cancelled.
                            if (oFmPref.cmbNoSound.SelectedIndex != iNoSound)
                            {
                                snMsg += " キャンセル";
                            }
                        }

                        // The silent and no-sound tooltip is refreshed even when nothing changed.
                        UpdateSilentNoSoundTt();
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg, false, false);
                        break;
                    }
                case EnumCmd.MenuFontSwitch:      // ON、Auto、OFF
                    {
                        CheckBox oBox = oFmPref.cxFixMenuFont;
                        // Cycles the three states of cxFixMenuFont: Unchecked, then Checked, then
                        // Indeterminate, then back to Unchecked. The message names the new state.
                        var eState = oBox.CheckState switch
                        {
                            CheckState.Unchecked => CheckState.Checked,
                            CheckState.Checked => CheckState.Indeterminate,
                            CheckState.Indeterminate => CheckState.Unchecked,
                            _ => oBox.CheckState
                        };
                        string s2 = eState == CheckState.Checked ?
                            "常に既定" :
                            eState == CheckState.Indeterminate ?
                            "小さい時は既定" : "可変";
                        oBox.CheckState = eState;
                        snMsg = $"{sCmd} {s2}";
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.FixColorOnOff or EnumCmd.GlossBarOnOff or EnumCmd.GlossMeterOnOff or
                    EnumCmd.FixFontSizeOnOff or EnumCmd.KeepInAreaOnOff or EnumCmd.ExtendMenuOnOff or
                    EnumCmd.MenuScOnOff or EnumCmd.HideUnitOnOff or EnumCmd.StepUpDownOnOff:
                    {
                        // One checkbox per command; StepUpDownOnOff is the only member that
                        // reaches the default arm, cxNotDirect.
                        CheckBox oBox = eCmd switch
                        {
                            EnumCmd.FixColorOnOff => oFmPref.cxFixColor,
                            EnumCmd.GlossBarOnOff => oFmPref.cxGlossBarFg,
                            EnumCmd.GlossMeterOnOff => oFmPref.cxGlossMeterFg,
                            EnumCmd.FixFontSizeOnOff => oFmPref.cxFixFontSize,
                            EnumCmd.KeepInAreaOnOff => oFmPref.cxKeepInArea,
                            EnumCmd.ExtendMenuOnOff => oFmPref.cxMenuExtend,
                            EnumCmd.MenuScOnOff => oFmPref.cxShortCut,
                            EnumCmd.HideUnitOnOff => oFmPref.cxHideUnits,
                            _ => oFmPref.cxNotDirect
                        };
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        // The main box is inverted, and the gloss commands copy the new value to
                        // their companion boxes so foreground, background and peak gloss settings
                        // stay together.
                        oBox.Checked = !oBox.Checked;
                        if (eCmd == EnumCmd.GlossBarOnOff)
                        {
                            oFmPref.cxGlossBarBg.Checked = oBox.Checked;
                        }
                        else if (eCmd == EnumCmd.GlossMeterOnOff)
                        {
                            oFmPref.cxGlossMeterPk.Checked = oBox.Checked;
                            oFmPref.cxGlossMeterBg.Checked = oBox.Checked;
                        }
                        fmPreference.bIgnore = bSave;

                        snMsg = $"{sCmd} {(oBox.Checked ? "ON" : "OFF")}";
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case EnumCmd.KeepBrightSw:
                    {
                        CheckBox oBox = oFmPref.cxKeepBright;
                        // Cycles the keep-brightness box in a different order from the menu font
                        // box: Indeterminate to Unchecked, then Checked, then back to
                        // Indeterminate.
                        CheckState eState = oBox.CheckState switch
                        {
                            CheckState.Indeterminate => CheckState.Unchecked,
                            CheckState.Unchecked => CheckState.Checked,
                            _ => CheckState.Indeterminate
                        };
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oBox.CheckState = eState;
                        fmPreference.bIgnore = bSave;

                        string s3 = sCmd;
                        string s2 = " ";
                        string s1 = eState switch
                        {
                            CheckState.Checked => "維持する（全電源スキーム設定）",
                            CheckState.Unchecked => "維持しない",
                            _ => "維持する（変更時に戻す）"
                        };
                        snMsg = s3 + s2 + s1;
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        break;
                    }
                case >= EnumCmd.IconSoundHide and <= EnumCmd.IconSoundFixed:
                    {
                        // The offset from IconSoundHide is the combo index, so this range of
                        // commands must follow the item order of cmbVolIcon; the tooltip and title
                        // bar icon groups below rely on the same rule for their combos.
                        Ix2 = Ix - (int)EnumCmd.IconSoundHide;
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cmbVolIcon.SelectedIndex = Ix2;
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.IconCpuMaxShow or EnumCmd.IconCpuMaxHide or EnumCmd.IconCpuMaxShowHide:
                    {
                        bool bCpuMax;
                        if (eCmd == EnumCmd.IconCpuMaxShowHide)
                        {
                            // The toggle reads the stored oOther.CpuMaxIcon and applies the result
                            // through the checkbox.
                            bCpuMax = !oOther.CpuMaxIcon;
                        }
                        else
                        {
                            bCpuMax = eCmd == EnumCmd.IconCpuMaxShow;
                        }
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cxIconCpuMax.Checked = bCpuMax;
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.IconTooltipHide or EnumCmd.IconTooltipEach or EnumCmd.IconTooltipEachBoth or EnumCmd.IconTooltipBoth:
                    {
                        Ix2 = Ix - (int)EnumCmd.IconTooltipHide;
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cmbIconTooltip.SelectedIndex = Ix2;
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.TitlebarIconSound or EnumCmd.TitlebarIconCpuMax or EnumCmd.TitlebarIconFixed:
                    {
                        Ix2 = Ix - (int)EnumCmd.TitlebarIconSound;
                        bool bSave = fmPreference.bIgnore;
                        fmPreference.bIgnore = false;
                        oFmPref.cmbIconTitlebar.SelectedIndex = Ix2;
                        fmPreference.bIgnore = bSave;
                        break;
                    }
                case EnumCmd.Preference:
                    {
                        // The preference window opens on its current page; the active form read
                        // below is not used afterwards, and this command, unlike the balance and
                        // meter commands, does not hide the bar.
                        bool bShow1 = Util.bNeedShow(fmPreference.oFmPref, true);
                        if (!bShow1)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            Form f1 = ActiveForm;
                            bool bTemp = oVolView.CloseInactive;
                            oVolView.CloseInactive = false;
                            oFmPref.ShowPreference(EPref.Current);
                            oVolView.CloseInactive = bTemp;
                        }
                        break;
                    }
                case EnumCmd.HidePref:
                    {
                        // True only for an existing, visible preference form; EndPreference is
                        // what closes it.
                        bool bHide = fmPreference.oFmPref is { Visible: true };
                        if (!bHide)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bHide)
                        {
                            fmPreference.EndPreference();
                        }
                        break;
                    }
                case EnumCmd.ShowHidePref:
                    {
                        bool bShow1 = Util.bNeedShow(fmPreference.oFmPref, true);
                        snMsg = $"{snMsg} {(bShow1 ? "表示" : "非表示")}";
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        // Showing follows the balance pattern, including hiding the bar when it
                        // had been active; hiding goes through EndPreference.
                        if (bShow1)
                        {
                            Form f1 = ActiveForm;
                            bool bTemp = oVolView.CloseInactive;
                            oVolView.CloseInactive = false;
                            oFmPref.ShowPreference(EPref.Current);
                            oVolView.CloseInactive = bTemp;
                            if (bTemp && f1 == oFmBar)
                            {
                                ShowHideBar(false);
                            }
                        }
                        else
                        {
                            fmPreference.EndPreference();
                        }
                        break;
                    }
                case EnumCmd.Customize:
                    {
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        // Customize is started with no argument after the log line is written.
                        Customize(null);
                        break;
                    }
                case EnumCmd.ShowStatusLog:
                    {
                        Form? f1 = ActiveForm;
                        // The tooltip's Tag being the bar's status label means the status history
                        // is up, so the command closes it; otherwise it shows the history anchored
                        // to that label.
                        bool bShow1 = oTooltipA.Tag == oFmBar.lbStatus;
                        if (bShow1)
                        {
                            snMsg += "（閉じる）";
                        }
                        else
                        {
                            sInfo = $"{sInfo}, {(f1 == null ? "Desktop" : f1.Name)}";
                        }

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            oTooltipA.Hide();
                        }
                        else
                        {
                            ShowTooltip(f1, oFmBar.lbStatus, csTitleStatusLog, sStatusToolTip(), ToolTipIcon.Info);
                        }
                        break;
                    }
                case EnumCmd.CopyStatus:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        int iCount = loStatus.Count;
                        // Two extra slots: index 0 holds the copy time and the last element stays
                        // null. String.Join treats null as empty, so the text ends with a trailing
                        // line break. Example: two entries produce a header line, two dated lines,
                        // then a final CRLF.
                        string[] saCopy = new string[iCount + 2];
                        saCopy[0] = $"コピー日時：{dDateTime0:yyyy/MM/dd HH:mm:ss.fff}";
                        for (int i = 0; i < iCount; i++)
                        {
                            saCopy[i + 1] = $"{loStatus[i].Date:yyyy/MM/dd HH:mm:ss.fff} {loStatus[i].Text}";
                        }
                        // Each line carries millisecond timestamps in a fixed format; the
                        // clipboard write's result is not checked or logged.
                        Util.bWriteToClipboard(string.Join("\r\n", saCopy));
                        break;
                    }
                case EnumCmd.ClearStatus:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        ClearStatus();
                        break;
                    }
                case EnumCmd.ClearStatusLog:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // The count is logged and written before Clear, and the open status
                        // tooltip, if any, is refreshed afterwards to show the emptied list.
                        snMsg = $"{sCmd} {loStatus.Count} 履歴";
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        WriteStatus(dDateTime0, EnumFlag.Other, snMsg);
                        loStatus.Clear();
                        if (oTooltipA.Tag == oFmBar.lbStatus)
                        {
                            UpdateStatusTooltip();
                        }
                        break;
                    }
                case EnumCmd.ShowLog:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // Same show pattern as the meter, through ShowHideLog.
                        bool bShow1 = Util.bNeedShow(fmLog.oFmLog, true);
                        if (!bShow1)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            Form f1 = ActiveForm;
                            bool bTemp = oVolView.CloseInactive;
                            oVolView.CloseInactive = false;
                            ShowHideLog(true);
                            oVolView.CloseInactive = bTemp;
                            if (bTemp && f1 == oFmBar)
                            {
                                ShowHideBar(false);
                            }
                        }
                        break;
                    }
                case EnumCmd.HideLog:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // True only for an existing, visible log form.
                        bool bHide = fmLog.oFmLog is { Visible: true };
                        if (!bHide)
                        {
                            snMsg += csNoAction;
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bHide)
                        {
                            ShowHideLog(false);
                        }
                        break;
                    }
                case EnumCmd.ShowHideLog:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        Form f1 = ActiveForm;
                        bool bTemp = oVolView.CloseInactive;
                        oVolView.CloseInactive = false;
                        string s1 = "閉じる";
                        // bShowHideLog toggles the log and reports whether it is now shown.
                        // CloseInactive is held false around the toggle in both directions, and
                        // the bar is hidden only after showing.
                        bool bShown = bShowHideLog();
                        oVolView.CloseInactive = bTemp;
                        if (bShown)
                        {
                            s1 = "表示";
                            if (bTemp && f1 == oFmBar)
                            {
                                ShowHideBar(false);
                            }
                        }

                        Log(dDateTime0, EnumFlag.Other, $"{snMsg} {s1}", sInfo);
                        break;
                    }
                case EnumCmd.ListCmdKey or EnumCmd.ListHotKey or EnumCmd.ListKey:
                    {
                        Form? f1 = ActiveForm;
                        // The key list shares the same tooltip slot, and a Tag equal to the bar's
                        // level label means a list is showing, so the command closes it whatever
                        // list it was.
                        bool bShow1 = oTooltipA.Tag == oFmBar.lbLevel;
                        if (bShow1)
                        {
                            snMsg += "（閉じる）";
                        }
                        else
                        {
                            sInfo = $"{sInfo}, {(f1 == null ? "Desktop" : f1.Name)}";
                        }

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bShow1)
                        {
                            oTooltipA.Hide();
                            break;
                        }

                        string s2 = eCmd == EnumCmd.ListHotKey ? csTitleListHotKey :
                            eCmd == EnumCmd.ListCmdKey ? csTitleListCmdKey :
                            csTitleListKey;
                        // ListKey shows both lists together, each preceded by a NUL character,
                        // command keys first.
                        string s1 = eCmd == EnumCmd.ListHotKey ? fmCmdHotKey.sHotKeyList :
                            eCmd == EnumCmd.ListCmdKey ? fmCmdHotKey.sCmdKeyList :
                            $"\0{fmCmdHotKey.sCmdKeyList}\0{fmCmdHotKey.sHotKeyList}";
                        // The title text is passed both as the anchor argument and as the title.
                        ShowTooltip(f1, s2, s2, s1, ToolTipIcon.Info);
                        break;
                    }
                case EnumCmd.Help:
                case EnumCmd.HelpBarSound or EnumCmd.HelpBarBright or EnumCmd.HelpBarCpu or EnumCmd.HelpBarEach or
                    EnumCmd.HelpMeter or EnumCmd.HelpPrefBar or EnumCmd.HelpPrefMeter or EnumCmd.HelpSilent or
                    EnumCmd.HelpNoSound or EnumCmd.HelpPreset or EnumCmd.HelpAuto or EnumCmd.HelpOther or
                    EnumCmd.HelpCmdKey or EnumCmd.HelpHotKey:
                    {
                        // Maps each help command to its topic; Help itself, and any member without
                        // an arm, opens the index.
                        EHelp eHelp = eCmd switch
                        {
                            EnumCmd.HelpAuto => EHelp.Auto,
                            EnumCmd.HelpPreset => EHelp.Preset,
                            EnumCmd.HelpSilent => EHelp.Silent,
                            EnumCmd.HelpPrefMeter => EHelp.PrefMeter,
                            EnumCmd.HelpPrefBar => EHelp.PrefBar,
                            EnumCmd.HelpMeter => EHelp.Meter,
                            EnumCmd.HelpBarEach => EHelp.EachBar,
                            EnumCmd.HelpBarCpu => EHelp.BarCpu,
                            EnumCmd.HelpBarBright => EHelp.BarBright,
                            EnumCmd.HelpBarSound => EHelp.BarSound,
                            EnumCmd.HelpHotKey => EHelp.HotKey,
                            EnumCmd.HelpCmdKey => EHelp.CommandKey,
                            EnumCmd.HelpOther => EHelp.Other,
                            EnumCmd.HelpNoSound => EHelp.NoSound,
                            _ => EHelp.Index
                        };

                        sInfo += $" {eHelp}";
                        // Only a successful display is logged, and a failure still returns true.
                        if (bShowHelp(eHelp, false))
                        {
                            Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        }
                        break;
                    }
                case EnumCmd.About:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        // The about box is opened with no owner after the log line.
                        EeSilent.ShowAbout(null);
                        break;
                    }
                case EnumCmd.Reset:
                    {
                        // The true argument is the only difference from Restart; on success the
                        // close request is CloseOnly instead of IniUpdate before the bar form is
                        // closed.
                        bool bRestart = oFmBar.bRestartApplication(true);
                        if (!bRestart)
                        {
                            snMsg += " 失敗";
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bRestart)
                        {
                            // eCloseRequest is set before Close so the close handling sees which
                            // kind of exit was asked for.
                            eCloseRequest = EnumCloseRequest.CloseOnly;
                            oFmBar.Close();
                        }
                        break;
                    }
                case EnumCmd.Restart:
                    {
                        bool bRestart = oFmBar.bRestartApplication();
                        if (!bRestart)
                        {
                            snMsg += " 失敗";
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        if (bRestart)
                        {
                            eCloseRequest = EnumCloseRequest.IniUpdate;
                            oFmBar.Close();
                        }
                        break;
                    }
                case EnumCmd.Standby or EnumCmd.Hibernate:
                    {
                        // bAoAc is a cached nullable: GetPwrCapabilities is queried only the first
                        // time, and a failed query is stored as false, showing a message box only
                        // in the development environment.
                        if (bAoAc == null)
                        {
                            if (!NativeMethods.GetPwrCapabilities(out var spc))
                            {
                                if (EeSilent.bDevelopEnv)
                                {
                                    MsgBoxA.MBox("GetPwrCapabilities() failed.");
                                }
                                bAoAc = false;
                            }
                            else
                            {
                                // AoAc in the Windows power capabilities reports support for
                                // modern (always on, always connected) standby.
                                bAoAc = spc.AoAc;
                            }
                        }

                        // On such systems Standby only turns the display off after a one-second
                        // wait instead of suspending; Hibernate, and Standby elsewhere, go to
                        // SetSuspendState. Wait blocks the calling thread for that second.
                        if (eCmd == EnumCmd.Standby && bAoAc.Value)
                        {
                            Util.Delay(1000).Wait();
                            // WM_SYSCOMMAND, SC_MONITORPOWER, モニタ OFF
                            NativeMethods.PostMessage(NativeMethods.HWND_BROADCAST, 0x0112, 0xF170, (IntPtr)2);
                        }
                        else
                        {
                            Util.SetSuspendState(eCmd == EnumCmd.Standby ? PowerState.Suspend : PowerState.Hibernate, false, false);
                        }

                        break;
                    }
                case EnumCmd.Logoff or EnumCmd.Shutdown or EnumCmd.Reboot:
                    {
                        // The value handed to DoExitWindowsEx is chosen per command, and Logoff
                        // reaches the default arm with 0.
                        int iEw = eCmd switch
                        {
                            EnumCmd.Reboot => 0x00000002,
                            EnumCmd.Shutdown => 0x00000001,
                            _ => 0x00000000
                        };
                        ExitWin.DoExitWindowsEx(iEw);
                        break;
                    }
                case EnumCmd.Exit:
                    {
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        // Exit closes the bar form with an IniUpdate close request and no restart.
                        eCloseRequest = EnumCloseRequest.IniUpdate;
                        oFmBar.Close();
                        break;
                    }
                case EnumCmd.CommandKey:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        // The preference form's button handler is called directly with null sender
                        // and arguments to open the command key settings.
                        oFmPref.btCmdKey_Click(null, null);
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.HotKey:
                    {
                        if (bHotKeyShow)
                        {
                            ShowHideBar(true);
                        }

                        oFmPref.ShowPrefHotKey();
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.Run0 or EnumCmd.Run1 or EnumCmd.Run2 or EnumCmd.Run3 or
                    EnumCmd.Run4 or EnumCmd.Run5 or EnumCmd.Run6 or EnumCmd.Run7:
                    {
                        // Run0 to Run7 select slot 0 to 7 of oOther.CmdRun; the program and its
                        // parameters come from that slot.
                        Params.VolSetgs.CommandRun oRun = oOther.CmdRun[Ix - (int)EnumCmd.Run0];
                        // EnumSilent.None and literal question marks fill the remaining arguments;
                        // a false result only adds a failure word to the log line.
                        if (!bRunProgram(oRun.RunFile, oRun.RunPara, EnumSilent.None, "?", "?", "?", "?"))
                        {
                            snMsg += " 失敗";
                        }
                        Log(dDateTime0, EnumFlag.Other, snMsg, sInfo);
                        break;
                    }
                case EnumCmd.Nop:
                    {
                        // Nop does nothing and returns true.
                        break;
                    }
                default:
                    {
                        // A command with no arm is logged as an error with its enum name and makes
                        // the call return false.
                        LogError("bExecuteCommand(): Undefined command.", $"{eCmd}");
                        bFalse = true;
                        break;
                    }
            }
            // The return value reflects only bFalse, set on the paths noted above, not whether
            // every action fully succeeded.
            return !bFalse;
        }
    }
}
