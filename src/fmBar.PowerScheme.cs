/*
 * Keeps a snapshot of the Windows power state for the bar form and reacts to power mode events.
 * Constructing PowerSetting registers it as oPowerSetting and lists the power plans. It then reads
 * the active plan, AC or battery state, and that plan's brightness, CPU throttle limits and
 * cooling policy for the current power source. bPowerSchemeList rebuilds the plan list in a fixed
 * order, keeping names index-aligned with GUIDs, and GetDescriptions fills descriptions in that
 * same order. The power mode handler updates the AC flag shared through oPowerSetting, damps rapid
 * line changes and passes an offline event on to SilentIf.
 */
using Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Media;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace EeSilent
{
    partial class fmBar : Form
    {
        internal class PowerSetting
        {
            /// <summary>
            /// Plan GUIDs in display order; lsScheme, saScheme and saDescri use the same indices.
            /// </summary>
            internal List<Guid> loScheme;
            /// <summary>
            /// Count of the three standard plans found in loScheme; they occupy the first or last
            /// iStdScheme slots depending on PowerStdFirst.
            /// </summary>
            internal int iStdScheme;
            internal List<string> lsScheme;
            internal string[] saScheme;
            /// <summary>
            /// Plan names joined with newlines, compared with the previous value to detect a
            /// changed plan list.
            /// </summary>
            internal string sSchemeJoin;
            internal string[] saDescri;
            internal DateTime dtScheme;
            internal Guid oScheme;
            internal string sScheme;
            internal DateTime dtSaScheme;
            internal string sBtWitdhMax;
            internal bool bAc;
            internal DateTime dtAcDc;
            internal float fBattRemain;
            internal int iVideoOff;
            internal int iBright;
            internal int iBrightPrev;
            internal int iCpuMin;
            internal int iCpuMax;
            internal int iCooling;
            internal string sCooling;
            /// <summary>
            /// After logging, each step returns early on a failed Win32 call, so later fields keep
            /// their defaults and a partly filled object is possible.
            /// </summary>
            internal PowerSetting()
            {
                // Assigned before any other work, so code going through oPowerSetting reaches this
                // instance even if a later step fails.
                oPowerSetting = this;
                dtScheme = DateTime.MinValue;
                loScheme = new List<Guid>();
                lsScheme = new List<string>();
                // 電源設定関係 第1段階 それなりの頻度
                bPowerSchemeList();
                IntPtr pScheme;
                // A nonzero return is a Win32 error code; on success pScheme points to a
                // system-allocated GUID that must be released with LocalFree.
                if (NativeMethods.PowerGetActiveScheme(IntPtr.Zero, out pScheme) != 0) {
                    LogError("PowerSetting(): PowerGetActiveScheme()", Util.sWin32Error());
                    return;
                }
                // The GUID is copied out before LocalFree releases the buffer, since reading
                // afterwards would touch freed memory.
                oScheme = (Guid)Marshal.PtrToStructure(pScheme, typeof(Guid));
                NativeMethods.LocalFree(pScheme);
                sScheme = Util.sPowerSchemeFrendyName(ref oScheme);
                if (sScheme == null) {
                    LogError("PowerSetting(): sPowerSchemeFrendyName()", Util.sWin32Error());
                    return;
                }
                dtAcDc = DateTime.MinValue;
                // Offline is 0, so both Online and Unknown count as AC power.
                bAc = ((int)Util.PowerStatus.PowerLineStatus != 0);
                // BatteryLifePercent is a fraction, so 0.75 becomes 75.
                if (bBattery) { fBattRemain = Util.PowerStatus.BatteryLifePercent * 100F; }
                // 以下電源設定関係 第2段階 それなりの頻度
                iBright = Util.iScreenBrightness(ref oScheme, bAc);
                if (iBright < 0) {
                    LogError("PowerSetting(): iScreenBrightness()", Util.sWin32Error());
                    return;
                }
                if (oOther.KeepBright == EKeepBright.SetAllScheme) {
                    bSetBrightnessAllScheme(iBright);
                }
                iBrightPrev = iBright;
                iCpuMin = Util.iCpuThrottleMin(ref oScheme, bAc);
                if (iCpuMin < 0) {
                    LogError("PowerSetting(): iCpuThrottleMin()", Util.sWin32Error());
                    return;
                }
                iCpuMax = Util.iCpuThrottleMax(ref oScheme, bAc);
                if (iCpuMax < 0) {
                    LogError("PowerSetting(): iCpuThrottleMax()", Util.sWin32Error());
                    return;
                }
                iCooling = Util.iSystemCoolingPolicy(ref oScheme, bAc);
                if (iCooling < 0) {
                    LogError("PowerSetting(): iSystemCoolingPolicy()", Util.sWin32Error());
                    return;
                }
                // Policy 0 is shown as passive and any other value as active.
                sCooling = iCooling == 0 ? sBtPassiveWoMark : sBtActiveWoMark;
            }

            // 電源プランに増減があればtrue
            // 所要時間0.05秒程度
            internal bool bPowerSchemeList()
            {
                int i, j;
                string sName;
                Guid oGuid;
                string sPrev = sSchemeJoin;
                loScheme.Clear();
                // On failure loScheme stays cleared, while lsScheme, saScheme and sSchemeJoin keep
                // their old values.
                if (!Util.bPowerEnumerate(loScheme, null, null)) {
                    LogError("bPowerSchemeList(): bPowerEnumerate()", Util.sWin32Error());
                    return false;
                }
                int iEnt = loScheme.Count;
                // A single plan goes through the ordering unchanged, so its name is listed; with
                // no plan the name list is only cleared.
                if (iEnt > 0) {
                    int iFound = 0; // 順序基準が見つかった数
                    if (oOther.PowerStdFirst) {
                        // Each MoveToFirst puts its plan at index 0, so the last call ends up in
                        // front: with all three present the order becomes typical, max savings,
                        // min savings, then the rest.
                        MoveToFirst(ref NativeMethods.GUID_MIN_POWER_SAVINGS, ref iFound);
                        MoveToFirst(ref NativeMethods.GUID_MAX_POWER_SAVINGS, ref iFound);
                        MoveToFirst(ref NativeMethods.GUID_TYPICAL_POWER_SAVINGS, ref iFound);
                    } else {
                        // Each MoveToLast appends, so the tail ends as typical, max savings, min
                        // savings.
                        MoveToLast(ref NativeMethods.GUID_TYPICAL_POWER_SAVINGS, ref iFound);
                        MoveToLast(ref NativeMethods.GUID_MAX_POWER_SAVINGS, ref iFound);
                        MoveToLast(ref NativeMethods.GUID_MIN_POWER_SAVINGS, ref iFound);
                    }
                    iStdScheme = iFound;

                    // コンボボックスに登録する電力プランの名前
                    lsScheme.Clear();
                    // Names are fetched after reordering so that lsScheme[i] matches loScheme[i].
                    // If one name can't be read, the method stops with lsScheme partly rebuilt and
                    // saScheme unchanged.
                    for (i = 0; i < iEnt; i++) {
                        oGuid = loScheme[i];
                        sName = Util.sPowerSchemeFrendyName(ref oGuid);
                        if (sName == null) {
                            LogError("bPowerSchemeList(): sPowerSchemeFrendyName()", Util.sWin32Error());
                            return false;
                        }
                        lsScheme.Add(sName);
                    }
                    int iEnt2;
                    if (oOther.PowerStdFirst) {
                        // Exchange sort over the non-standard plans only, from index iFound
                        // onward. GUID and name are swapped together so they stay paired, and
                        // names compare with the culture-sensitive string.CompareTo. Example:
                        // after two standard plans, names C, A, B become A, B, C.
                        for (i = iFound; i < iEnt - 1; i++) {
                            iEnt2 = i + 1;
                            for (j = iEnt2; j < iEnt; j++) {
                                if (lsScheme[i].CompareTo(lsScheme[j]) > 0) {
                                    oGuid = loScheme[i];
                                    sName = lsScheme[i];
                                    loScheme[i] = loScheme[j];
                                    lsScheme[i] = lsScheme[j];
                                    loScheme[j] = oGuid;
                                    lsScheme[j] = sName;
                                }
                            }
                        }
                    } else {
                        // Here the standard plans sit at the end, so only the first iEnt - iFound
                        // entries are sorted.
                        iEnt2 = iEnt - iFound;
                        for (i = 0; i < iEnt2 - 1; i++) {
                            int iEnt3 = i + 1;
                            for (j = iEnt3; j < iEnt2; j++) {
                                if (lsScheme[i].CompareTo(lsScheme[j]) > 0) {
                                    oGuid = loScheme[i];
                                    sName = lsScheme[i];
                                    loScheme[i] = loScheme[j];
                                    lsScheme[i] = lsScheme[j];
                                    loScheme[j] = oGuid;
                                    lsScheme[j] = sName;
                                }
                            }
                        }
                    }
                } else {
                    lsScheme.Clear();
                }
                saScheme = lsScheme.ToArray();
                sSchemeJoin = string.Join("\n", saScheme);
                dtSaScheme = DateTime.Now.AddSeconds(Math.Min(oOther.PowerSchemeListInterval, 1d));
                // True when the joined names change in any way. It is also true on the first
                // successful call, because sPrev starts null.
                bool bNew = sPrev != sSchemeJoin;
                if (bNew) {
                    sBtWitdhMax = null;
                }
                return bNew;
            }

            /// <summary>
            /// A plan not in the list leaves iFound unchanged, while a plan already first still
            /// counts. Inserting at 0 shifts the old copy to i + 1, which is then removed; for
            /// example [A,B,X] becomes [X,A,B,X], then [X,A,B].
            /// </summary>
            private void MoveToFirst(ref Guid oScheme, ref int iFound)
            {
                int i = loScheme.IndexOf(oScheme);
                if (i < 0) { return; }
                ++iFound;
                if (i == 0) { return; }
                loScheme.Insert(0, oScheme);
                loScheme.RemoveAt(i + 1);
            }

            /// <summary>
            /// Appends a second copy, then removes the original at i, which Add did not shift. For
            /// example [X,A,B] becomes [X,A,B,X], then [A,B,X]; a plan already last ends last
            /// again.
            /// </summary>
            private void MoveToLast(ref Guid oScheme, ref int iFound)
            {
                int i = loScheme.IndexOf(oScheme);
                if (i < 0) { return; }
                ++iFound;
                if (i == loScheme.Count) { return; }
                loScheme.Add(oScheme);
                loScheme.RemoveAt(i);
            }

            /// <summary>
            /// Follows loScheme's current order, so call it after bPowerSchemeList has settled that
            /// order; with no plans saDescri becomes null rather than an empty array.
            /// </summary>
            internal void GetDescriptions()
            {
                int iEnt = oPowerSetting.loScheme.Count;
                if (iEnt <= 0) {
                    saDescri = null;
                    return;
                }
                oPowerSetting.saDescri = new string[iEnt];
                for (int i = 0; i < iEnt; i++) {
                    Guid oScheme = oPowerSetting.loScheme[i];
                    saDescri[i] = Util.sPowerSchemeDescription(ref oScheme);
                }
            }
        }


        // 自作モード以外の変更時
        internal enum EnumCmdType
        {
            Undefined, NoObject, UpDown, Other
        }


        /// <summary>
        /// Updates the AC flag, reporting any change through PowerStgsChanged, then logs and calls
        /// SilentIf. Offline counts only if more than PowerStatusIgnore seconds have passed since
        /// the previous event. Otherwise the log notes chattering and SilentIf gets None.
        /// </summary>
        void PowerForm_SystemPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            string sMode = e.Mode.ToString();
            string sLog = "PowerModeChanged " + sMode;
            EnumSilent eSilent = EnumSilent.None;
            DateTime dtNow = DateTime.Now;
            PowerLineStatus oAcDc = oSysPowerSts.PowerLineStatus;
            bool bAc = oPowerSetting.bAc;
            oPowerSetting.bAc = ((int)oAcDc != 0);
            if (oPowerSetting.bAc != bAc) { PowerStgsChanged(EnumPowerChanged.AcDc); }
            string sDetail = oAcDc.ToString();
            if (dtNow > dtPowerStsChange.AddSeconds(oVolSilent.PowerStatusIgnore)) {
                if (oAcDc == PowerLineStatus.Offline) {
                    eSilent = EnumSilent.PowerOffLine;
                }
            } else {
                sDetail += " (Chattering)";
            }
            // Updated on every event, so a run of quick events keeps extending the ignore window.
            // With PowerStatusIgnore at 5, events at 0, 3 and 7 seconds make the last two
            // chattering.
            dtPowerStsChange = dtNow;
            Log(dtNow, EnumFlag.Program, sLog, sDetail);
            SilentIf(eSilent, sMode);
        }


        delegate void dlgRevert(EnumClose eClose, bool bNoCancel);
        delegate void dlgVoid();
    }
}
