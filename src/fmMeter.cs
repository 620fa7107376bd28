using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CoreAudioApi;
using ProgressODoom;

namespace EeSilent {
    /// <summary>
    /// Nearly all state is static, so a second fmMeter would overwrite oFmMeter, oMeterBar, oLbPeak
    /// and oTicks and share every peak array with the first.
    /// </summary>
    internal class fmMeter : Form {

        //----- フォーム関連
        internal const int ciMinimumWidth = 128;
        /// <summary>
        /// MeterSize uses ciMinimumWidth as the floor for width and ciMinimumHeight + 1 as the
        /// floor for height. SetMinimumSize(true) applies these two constants directly as the
        /// client minimum.
        /// </summary>
        internal const int ciMinimumHeight = 23;
        /// <summary>
        /// While false, a close by the user in FormClosing only hides the meter and cancels the
        /// close. It must be true for the form to really close.
        /// </summary>
        internal static bool bCloseForm = false;
        private static Params.VolSetgs oSetgs;
        private static string sMyName;
        /// <summary>
        /// Starts true and is set false only as the last step of fmMeter_Load, so moves and resizes
        /// made during construction and load are not stored.
        /// </summary>
        internal static bool bIgnore = true;       // LocationChanged() 等で再表示時用記憶値を更新させないスイッチ
        /// <summary>
        /// Set in the constructor. Every static method reaches the form through this field.
        /// </summary>
        internal static fmMeter oFmMeter = null;
        private static ProgressODoom.DualProgressBar[] oMeterBar;
        internal static Label[] oLbPeak = null;
        internal static Point oFmMeterLoc;
        /// <summary>
        /// Slope for turning a decibel value into bar units. SetDecibelScaleMin computes it
        /// together with dConstantB from the scale range (dScaleMin up to 0 dB or the raised top)
        /// and the bar's 0..Maximum range.
        /// </summary>
        private static double dConstantA;
        /// <summary>
        /// Offset paired with dConstantA. tmMeter_Tick computes value * dConstantA + dConstantB and
        /// then clamps the result to 0..Maximum.
        /// </summary>
        private static double dConstantB;
        /// <summary>
        /// Held peak for each bar in simple peak mode, in display units. It is reset to 0, or to
        /// -100 in decibel mode, when a new maximum or a reset is recorded.
        /// </summary>
        private static double[] dPeakSave = new double[2] { -100, -100 };
        /// <summary>
        /// Time each simple-mode held peak was last raised. The hold time and the decay are
        /// measured from it.
        /// </summary>
        private static DateTime[] dtPeakSave = new DateTime[2];
        /// <summary>
        /// One history sample in standard peak mode: the display-unit peak of one tick and the time
        /// it was taken.
        /// </summary>
        internal class PeakSave {
            internal double Peak;
            internal DateTime Date;
        }
        /// <summary>
        /// Time of the highest peak since the last reset. sPeakMaxDate formats it and measures
        /// spans from dtPeakReset.
        /// </summary>
        private static DateTime[] dtPeakMax = new DateTime[2];
        /// <summary>
        /// Highest display-unit peak per bar since the last reset. A tick that exceeds it, or a
        /// pending reset, replaces it.
        /// </summary>
        private static double[] dPeakMax = new double[2] { -100, -100 };
        /// <summary>
        /// Peak history per bar for standard mode. Entries are pruned once their decayed value
        /// falls below the running peak, the list is cleared on a new top or a new maximum, and it
        /// holds at most 3000 entries.
        /// </summary>
        internal static System.Collections.Generic.List<PeakSave>[] loPeakSave = new System.Collections.Generic.List<PeakSave>[2] { new System.Collections.Generic.List<PeakSave>(), new System.Collections.Generic.List<PeakSave>() };
        /// <summary>
        /// Lowest decibel value on the scale, computed as -10 - ScaleMin * 10. For example,
        /// ScaleMin 5 gives -60. The axis pitch, tick visibility and the bar mapping all use it.
        /// </summary>
        internal static double dScaleMin;
        private static Label[] oTicks;
        private System.Windows.Forms.ToolStripMenuItem ctmDialogTopMost;
        private System.Windows.Forms.ToolStripMenuItem ctmDialogCopy;
        private System.Windows.Forms.ToolStripMenuItem ctmDialogPreference;
        private System.Windows.Forms.ToolStripMenuItem ctmDialogHelp;
        private System.Windows.Forms.ContextMenuStrip ctmDialog;
        private System.ComponentModel.IContainer components;

        //----- 各種設定
        internal static bool bSingleBar;
        internal static readonly bool bDebugger = EeSilent.bDebbuger;
        private static fmBar oFmBar = null;
        internal static fmPreference oFmPref = null;
        private static Params.VolSetgs.VolBar oVolBar;
        private static Params.VolSetgs.VolNum oVolNum;
        private static Params.VolSetgs.VolView oVolView;
        private static Params.VolSetgs.VolMeter oVolMeter;
        private static Params.VolSetgs.VolTime oVolTime;
        private static Params.VolSetgs.VolSilent oVolSilent;
        private static Params.VolSetgs.NoSound oNoSound;
        private static Params.VolSetgs.Other oOther;
        //------

        // ProgressODoom.DualProgressBar
        private GradientGlossPainter gradientGlossPainter;
        private PlainProgressPainter plainProgressPainter0;
        private PlainProgressPainter plainProgressPainter1;
        internal PlainBackgroundPainter plainBackgroundPainter;
        internal PlainBorderPainter plainBorderPainter;
        internal DualProgressBar dpsBar0;
        internal DualProgressBar dpsBar1;
        private PlainProgressPainter plainProgressPainter2;

        // ラベル
        internal Label lbTick0;
        private Label lbTick1;
        private Label lbTick2;
        private Label lbTick3;
        private Label lbTick4;
        private Label lbTick5;
        private Label lbTick6;
        internal Label lbPeak0;
        internal Label lbPeak1;
        private Label lbTick7;
        private Label lbTick8;
        private Label lbTick9;
        internal Label lbForMinimumSize;
        private Label lbForAxis;

        // タイマー
        private static int iTimerCount;
        /// <summary>
        /// End of the current 600-second window over which ticks are counted to log the real timer
        /// interval.
        /// </summary>
        private static DateTime dtTimerCount;
        private Timer tmAck;
        internal Label lbAck;
        /// <summary>
        /// Meter timer. SetMeterTimer sets its interval from the display rate and from the needs of
        /// the no-sound and auto-hide checks, and stops it when none of these applies.
        /// </summary>
        internal Timer tmMeter;

        /// <summary>
        /// Runs once per meter tick. The checks that must work while the meter is hidden (interval
        /// logging, level reopen, no-sound detection) come before the visibility test. Bar drawing,
        /// peak hold, the covered check and the low-level close come after it.
        /// </summary>
        private void tmMeter_Tick(object sender, EventArgs e) {
            AudioMeterInformation oMeter = fmBar.oDevice.AudioMeterInformation;
            Params.VolSetgs.HideMeter oHideMeter = oVolMeter.HideMeter;
            DateTime dtNow = DateTime.Now;

            // Timer インターバルの記録消去
            if (fmLog.oFmLog != null) {
                // Interval logging runs only while the log window exists. The first counted tick
                // starts a window: 60000 / 100 is integer 600, so the deadline is 600 seconds
                // ahead.
                if (iTimerCount == 0) {
                    dtTimerCount = dtNow.AddSeconds(60000 / 100);   // 60000：何回で記録解除か、100：50 msec 間隔に設定された定数
                } else {
                    if (dtNow > dtTimerCount) {
                        // Elapsed seconds are 600 plus the overshoot past the deadline. Times 1000
                        // divided by the tick count gives the mean milliseconds per tick. For
                        // example, 12000 ticks over 600 s logs 50.0 msec.
                        double dMsec = 60000 / 100 + (dtNow - dtTimerCount).TotalSeconds;
                        string sMsg = string.Format("Meter timer interval {0:0.0} msec.", dMsec * 1000 / iTimerCount);
                        string sInfo = string.Format("{0} msec, {1:0.0} sec", tmMeter.Interval, dMsec);
                        fmBar.Log(dtNow, EnumFlag.Program, sMsg, sInfo);
                        // Set to -1 so that the increment below brings it to 0, which starts a new
                        // window on the next tick.
                        iTimerCount = -1;
                    }
                }
                iTimerCount++;
            }

            // 閉じる条件
            float fMasterPeak = oHideMeter.Level || oNoSound.iNoSound >= 0 ? oMeter.MasterPeakValue : 0;
            // fMasterPeak is read only when low-level hiding or a no-sound item is active, and
            // stays 0 otherwise. LevelLow is linear, converted by the constructor from LevelLowDB
            // as 10^(dB/20). The meter reopens only after the low-level rule closed it
            // (LevelLowClose) and only after dtIgnoreSound has passed.
            if (oHideMeter.LevelLowClose && fMasterPeak > oHideMeter.LevelLow && dtNow > dtIgnoreSound) {
                string sMeg = string.Format("メータを表示（マスタが {0} dB 以上）", oHideMeter.LevelLowDB);
                fmBar.WriteStatus(dtNow, EnumFlag.Other, sMeg, true, false);
                string sInfo = string.Format("{0:0.0} dB", 20 * Math.Log10(oMeter.MasterPeakValue));
                fmBar.Log(dtNow, EnumFlag.Other, sMeg, sInfo);
                // TopMost is forced on while ShowHideMeter shows the form and is turned back off
                // afterwards if the setting does not keep the meter topmost.
                oFmMeter.TopMost = true;
                ShowHideMeter(true);
                if (!oVolMeter.TopMost) {
                    oFmMeter.TopMost = false;
                }
            }

            // 無音検出
            if (oNoSound.eNoSoundState == EnumNoSoundState.Detect) {
                // No-sound state machine. The first quiet tick arms dtExecute at now + Time
                // seconds, a louder tick disarms it, and a quiet tick past dtExecute fires
                // NoSoundDetected. fLevel is linear, set by NoSound().
                if (fMasterPeak > oNoSound.fLevel) {
                    if (oNoSound.bNoSoundState) {
                        fmBar.Log(dtNow, EnumFlag.Program, "NoSound false", "");
                    }
                    oNoSound.bNoSoundState = false;
                } else {
                    Params.VolSetgs.NoSoundItem oItem;
                    // iNoSound is at least 0 here, because NoSound() sets the Detect state only
                    // when a no-sound item is selected.
                    oItem = oNoSound.oItems[oNoSound.iNoSound];
                    if (oNoSound.bNoSoundState) {
                        if (dtNow > oNoSound.dtExecute) {
                            // NoSoundDetected moves eNoSoundState to Dialog or Execute, so the
                            // outer Detect test fails from then on and the action fires once per
                            // arming.
                            NoSoundDetected(oItem);
                        }
                    } else {
                        oNoSound.bNoSoundState = true;
                        // Example: with Time 300 and a first quiet tick at 12:00:00, the action is
                        // due after 12:05:00, provided every tick until then stays at or below
                        // fLevel.
                        oNoSound.dtExecute = dtNow.AddSeconds(oItem.Time);
                        string sMsg = string.Format("無音実行 {0:HH:mm:ss}", oNoSound.dtExecute);
                        fmBar.Log(dtNow, EnumFlag.Program, "NoSound", sMsg);
                    }
                }
            }

            // メーター
            if (!oFmMeter.Visible) {
                // The rest is skipped while hidden, including the covered and low-level close
                // checks, which only make sense for a visible meter.
                return;     // メーター非表示なら以下の処理をスキップ
            }

            AudioEndpointVolume oPipe = fmBar.oDevice.AudioEndpointVolume;
            // Linear 0..1 peak per bar. When PostValue is on and the endpoint is muted, the block
            // below is skipped and both stay 0, so the bars empty.
            double[] dLevelFull = new double[2];    // メータの所定レベル

            bool bDecibel = oVolMeter.Decibel;
            // Local copy. Automatic mono switching may set it to single for this tick only,
            // without changing bSingleBar.
            bool bSingle = bSingleBar;

            if (!oVolMeter.PostValue || !oPipe.Mute) {
                // マスタまたはモノラル処理
                if (bSingle) {
                    // Single-bar layout shows only the master peak in bar 0.
                    fMasterPeak = oMeter.MasterPeakValue;
                    dLevelFull[0] = fMasterPeak;
                } else {
                    // 必要な分だけピークデータを抽出。存在しないデータを取得すると異常終了するが回避する仕組みはなさそう、相談せねば。
                    float fPeak1, fPeak2;   // ピークメータの値
                    try {
                        // A negative channel setting means that bar shows the master peak, so each
                        // of the four branches reads only the channel indexes it needs.
                        int iPeakChannel1 = oVolMeter.Channel0;
                        int iPeakChannel2 = oVolMeter.Channel1;
                        if (iPeakChannel1 >= 0 && iPeakChannel2 >= 0) {
                            fMasterPeak = oMeter.MasterPeakValue;
                            fPeak1 = oMeter.PeakValues[iPeakChannel1];   // iPeakChannel はマイナスにはならない
                            fPeak2 = oMeter.PeakValues[iPeakChannel2];
                        } else if (iPeakChannel1 >= 0 && iPeakChannel2 < 0) {
                            fMasterPeak = oMeter.MasterPeakValue;
                            fPeak1 = oMeter.PeakValues[iPeakChannel1];
                            fPeak2 = fMasterPeak;
                        } else if (iPeakChannel1 < 0 && iPeakChannel2 >= 0) {
                            fMasterPeak = oMeter.MasterPeakValue;
                            fPeak2 = oMeter.PeakValues[iPeakChannel2];
                            fPeak1 = fMasterPeak;
                        } else {
                            fMasterPeak = oMeter.MasterPeakValue;
                            fPeak1 = fMasterPeak;
                            fPeak2 = fMasterPeak;
                        }
                    } catch (Exception e1) {
                        // A failed read is logged together with the number of channels the device
                        // reports, and the tick ends without drawing, leaving the bars at their
                        // previous values.
                        string sMsg = "Error in Get oMeter.PeakValues. " + e1.Message;
                        string sInfo = "Count " + oMeter.PeakValues.Count.ToString();
                        fmBar.Log(dtNow, EnumFlag.Program, sMsg, sInfo);
                        return;
                    }
                    dLevelFull[0] = fPeak1;
                    dLevelFull[1] = fPeak2;
                    // モノラルステレオ切替
                    if (!bSingle && oVolMeter.MonoStereo) {
                        // MonoStereo compares the two channel levels over time and flips
                        // MonoStData.bStereo. When it is mono, this tick draws a single bar.
                        MonoStereo(dLevelFull);
                        bSingle = !MonoStData.bStereo;
                    }
                    // モノラル合流処理
                    if (bSingle) {
                        // In the merged mono display, bar 0 shows the master peak instead of
                        // channel 0.
                        dLevelFull[0] = fMasterPeak;
                    }
                }
            }

            // メータバーの設定・描画
            int iMaximum;
            // All bar values below are scaled against bar 0's Maximum, which the designer sets to
            // 10000 for both bars.
            iMaximum = dpsBar0.Maximum;
            bool bPrev = false;           // ピーク値が更新されたか
            // プログレスバー
            for (int iIndex = 0; iIndex < 2; iIndex++) {
                // Loop over bar 0 and bar 1, left early after bar 0 in single layout. dLevelMax is
                // a multiplier in linear mode and a decibel offset in decibel mode. Without
                // PostValue it is the neutral 1 or 0.
                double dLevelMax;
                dLevelMax = 1;
                if (bDecibel) {
                    dLevelMax = 0;
                }
                // With PostValue, the bar shows the level after the endpoint volume. The current
                // volume of the bar's channel, or of the master for -1, becomes the multiplier or
                // offset.
                if (oVolMeter.PostValue) {
                    double dDecibel;
                    int iBalance;
                    if (!bSingle) {
                        if (iIndex == 0) {
                            if (oVolMeter.Channel0 >= 0) {
                                iBalance = oVolMeter.Channel0;
                            } else {
                                iBalance = -1;
                            }
                        } else {
                            if (oVolMeter.Channel1 >= 0) {
                                iBalance = oVolMeter.Channel1;
                            } else {
                                iBalance = -1;
                            }
                        }
                    } else {
                        // Single layout always uses the master volume (-1), whatever the channel
                        // settings.
                        iBalance = -1;
                    }
                    dDecibel = fmBar.fCurrentLevel(iBalance, true, false, false);
                    // A volume at the device's minimum gives an offset of -1000 dB or a multiplier
                    // of 0, which drives the bar to empty.
                    if (dDecibel == fmBar.oVolumeRange.MindB) {
                        dLevelMax = bDecibel ? -1000 : 0;
                    } else {
                        // Example in linear mode: a channel volume of -6 dB gives dToLinear(-6),
                        // about 0.501, so a full-scale peak draws at about half.
                        dLevelMax = bDecibel ? dDecibel : dToLinear(dDecibel);
                    }
                }

                // ピーク値、最大値
                double dPeakLinear;
                // Despite the name, dPeakLinear is in display units. In dB mode it is
                // 20·log10(peak) + Sens_dB + offset, for example peak 0.5 with Sens_dB 0 and
                // offset 0 gives -6.02 dB. A zero peak gives negative infinity here.
                if (bDecibel) {
                    dPeakLinear = ((Math.Log10(dLevelFull[iIndex])) * 20) + oVolMeter.Sens_dB + dLevelMax;
                } else {
                    // In linear mode it is a percentage: peak × 100 × Sensitivity × multiplier,
                    // for example 0.5 × 100 × 1 × 1 = 50.
                    dPeakLinear = (dLevelFull[iIndex] * 100 * oVolMeter.Sensitivity) * dLevelMax;
                }

                // ピーク最大値
                if (bResetRequest[iIndex] || (dPeakLinear > dPeakMax[iIndex])) {
                    // A new maximum or a pending reset clears both peak-hold stores, so the held
                    // value restarts from the current tick, and records the time of the maximum.
                    double dMin = 0;
                    if (oVolMeter.Decibel) {
                        dMin = -100;
                    }
                    dPeakSave[iIndex] = dMin;
                    dPeakMax[iIndex] = double.NaN;
                    // リストの世代交代
                    loPeakSave[iIndex].Clear();
                    // 最大値の世代交代
                    dPeakMax[iIndex] = dPeakLinear;
                    dtPeakMax[iIndex] = dtNow;
                    // リセット
                    if (bResetRequest[iIndex]) {
                        // The reset time is the start point for the spans that sPeakMaxDate shows.
                        // Clearing the flag makes the reset happen once.
                        dtPeakReset[iIndex] = dtNow;
                        bResetRequest[iIndex] = false;
                    }
                    bPrev = true;
                }
                // bPrev is not cleared per bar, so once set, the tooltip is refreshed at the last
                // bar processed: bar 0 in single layout, bar 1 otherwise.
                if (bPrev) {
                    if ((bSingle && iIndex == 0) || iIndex == 1) {
                        UpdateTooltipPeakMax();
                    }
                }

                double dPeakValue;  // 閾値判定の元とするピーク値
                // Three ways to get the value the colour threshold and the peak text use: hold the
                // all-time maximum, one decaying simple peak, or the standard decaying history
                // list.
                if (oVolMeter.PeakHold) {       // ホールドする
                    dPeakValue = dPeakMax[iIndex];
                } else if (oVolMeter.Simple) {  // ピーク簡易計測
                    dPeakValue = dPeakSave[iIndex];
                    // ホールド時間経過後のピーク減衰計算
                    double dPassed = (dtNow - dtPeakSave[iIndex]).TotalSeconds - oVolMeter.PeakHoldTime;
                    if (dPassed > 0) {
                        if (oVolMeter.Smooth) {
                            double dPeakDownRate = oVolMeter.PeakDownRate;
                            if (bDecibel) {
                                dPeakDownRate = oVolMeter.PeakDownRateLog;
                            }
                            if (oVolMeter.TimeSquare) {
                                dPeakValue -= (dPassed * dPassed) * dPeakDownRate;
                            } else {
                                dPeakValue -= dPassed * dPeakDownRate;
                            }
                        } else {
                            dPeakValue = -100;
                        }
                    }
                    // ピークレベルが大きな値に達しているかを判定
                    if (dPeakLinear > dPeakValue) {
                        // A louder tick replaces the held simple peak and restarts its hold time.
                        dPeakSave[iIndex] = dPeakLinear;
                        dPeakValue = dPeakLinear;
                        dtPeakSave[iIndex] = dtNow;
                    }
                } else {    // 標準ピーク計測
                    // The start value is 0, or dToDecibel(0) = -100 in decibel mode, so an empty
                    // history shows the floor.
                    dPeakValue = 0;
                    if (bDecibel) {
                        dPeakValue = dToDecibel(dPeakValue);
                    }
                    // ピーク保持リストで有効なレベルを取得し、絞り込みながらピーク保持リストを更新する
                    for (int j = loPeakSave[iIndex].Count - 1; j >= 0; j--) {
                        // Walks the list from newest to oldest so that RemoveAt does not shift
                        // entries that are still to be visited. Each entry decays from its own
                        // timestamp, and the largest decayed value becomes the peak.
                        PeakSave dPeakSave1 = loPeakSave[iIndex][j];
                        double dPassed = (dtNow - dPeakSave1.Date).TotalSeconds - oVolMeter.PeakHoldTime;
                        double dValue = dPeakSave1.Peak;
                        // ホールド時間経過後のピーク減衰計算
                        if (dPassed > 0) {
                            if (oVolMeter.Smooth) {
                                double dPeakDownRate = oVolMeter.PeakDownRate;
                                if (bDecibel) {
                                    dPeakDownRate = oVolMeter.PeakDownRateLog;
                                }
                                if (oVolMeter.TimeSquare) {
                                    dValue -= (dPassed * dPassed) * dPeakDownRate;
                                } else {
                                    dValue -= dPassed * dPeakDownRate;
                                }
                            } else {
                                dValue = -100;
                            }
                        }
                        // 現在のピーク値でリストを絞り込む。リストが空になったら最大値をセットする。
                        if (dValue > dPeakValue) {
                            dPeakValue = dValue;
                        } else {
                            if (dPassed > 0) {
                                // An entry is dropped only when it is past its hold time and does
                                // not beat the running peak. A newer, larger entry has decayed no
                                // further, so the dropped entry cannot win again.
                                loPeakSave[iIndex].RemoveAt(j);
                            }
                        }
                    }
                    // ピークレベルが大きな値に達しているかを判定
                    if (dPeakLinear > dPeakValue) {
                        dPeakValue = dPeakLinear;
                        // A new top makes every older entry smaller for good, since each entry
                        // decays from its own earlier time, so the history restarts with this tick
                        // alone.
                        loPeakSave[iIndex].Clear();
                    }
                    // レベル保持リストに追加
                    loPeakSave[iIndex].Add(new PeakSave {Peak = dPeakLinear, Date = dtNow});
                    if (loPeakSave[iIndex].Count > 3000) {   // 50 msec 毎に更新して 150 秒間の保存。150秒は oPeakMax の桁数が示す 999.9 秒以下とすること
                        // Dropping index 0 removes the oldest sample.
                        loPeakSave[iIndex].RemoveAt(0);
                    }
                }

                // バーの色
                double dLevel;
                // The threshold and the peak it is compared with are both in the current display
                // units, so decibel mode uses the separate Log threshold.
                dLevel = oVolMeter.BarThreshold;
                if (bDecibel) {
                    dLevel = oVolMeter.BarThresholdLog;
                }
                Color oColor;
                oColor = oVolMeter.BarPkColor;
                if (dPeakValue > dLevel) {
                    oColor = oVolMeter.BarPkThColor;
                }
                // plainProgressPainter1 paints bar 0's peak layer and plainProgressPainter2 paints
                // bar 1's, so the colour can differ per bar.
                PlainProgressPainter oPainter = plainProgressPainter1;
                if (iIndex == 1) {
                    oPainter = plainProgressPainter2;
                }
                oPainter.Color = oColor;

                // バーの値
                int iBarValue1 = 0;
                int iBarValue2 = 0;
                // MasterValue carries the current tick's level and Value the held peak. In linear
                // mode a percentage maps as percent × Maximum / 100, for example 50 with Maximum
                // 10000 gives 5000.
                if (bDecibel) {
                    iBarValue1 = (int)(dPeakLinear * dConstantA + dConstantB);
                    iBarValue2 = (int)(dPeakValue * dConstantA + dConstantB);
                } else {
                    iBarValue1 = (int)(dPeakLinear * iMaximum * 0.01);
                    iBarValue2 = (int)(dPeakValue * iMaximum * 0.01);
                }
                // Both values are clamped to 0..Maximum, so a level above full scale or below the
                // scale minimum pins the bar at its end.
                if (iBarValue1 > iMaximum) {
                    iBarValue1 = iMaximum;
                } else {
                    if (iBarValue1 < 0) {
                        iBarValue1 = 0;
                    }
                }
                if (iBarValue2 > iMaximum) {
                    iBarValue2 = iMaximum;
                } else {
                    if (iBarValue2 < 0) {
                        iBarValue2 = 0;
                    }
                }

                // メータバー
                ProgressODoom.DualProgressBar oBar;
                oBar = oMeterBar[iIndex];
                oBar.MasterValue = iBarValue1;
                oBar.Value = iBarValue2;

                // ピーク値表示
                string sPeakText;
                sPeakText = "";
                Label oLbPeak = fmMeter.oLbPeak[iIndex];
                bool bPeakChanged = false;
                if (oVolMeter.PeakNumber != EnumMeterNum.None) {
                    // The text is rebuilt only when the peak differs from the last one written.
                    // dPeakPrev is NaN after ReqestWritePeak, and NaN never compares equal, so
                    // that forces a rewrite.
                    bPeakChanged = (dPeakValue != dPeakPrev[iIndex]);
                    if (bPeakChanged) {
                        dPeakPrev[iIndex] = dPeakValue;
                        if (oVolMeter.Decibel) {
                            // Values below -80 dB are shown as the ※ mark instead of a number.
                            sPeakText = dPeakValue < -80 ? "※" : dPeakValue.ToString(fmBar.sVolFmt) + fmBar.sDecibel;
                        } else {
                            // Linear readings are shown no lower than 0.
                            if (dPeakValue < 0) {
                                dPeakValue = 0;
                            }
                            sPeakText = dPeakValue.ToString(fmBar.sVolFmt);
                        }
                        if (oVolMeter.PeakHold && (oVolMeter.PeakDate != EnumPeakDate.None)) {
                            sPeakText += sPeakMaxDate(oVolMeter.PeakDate, iIndex);
                        }
                    }
                }
                // バー内表示の位置
                if (oVolMeter.PeakNumber == EnumMeterNum.Level) {
                    // In Level mode the label follows the peak edge. For example, Value 9000 of
                    // 10000 on a 400 px bar gives left 360, and a 60 px label is pulled back to
                    // 340 so it stays inside the bar.
                    int iLeft = (int)((double)iBarValue2 * oBar.Width / iMaximum);
                    int iTop = (int)((oBar.Height - oLbPeak.Height) / 2);
                    if (iLeft + oLbPeak.Width > oBar.Width) {
                        iLeft = oBar.Width - oLbPeak.Width;
                    }
                    oLbPeak.Left = iLeft;
                    oLbPeak.Top = iTop;
                }
                if (bPeakChanged) {
                    oLbPeak.Text = sPeakText;
                }

                if (bSingle) {
                    // Single layout never touches bar 1.
                    break;
                }
            }   // 2回ループ

            // 画面けん制
            if (oHideMeter.Over && (dtNow > oHideMeter.OverNext)) {
                // The covered check runs at most once per OverInterval seconds and needs the meter
                // to stay covered for OverTime seconds before it hides.
                oHideMeter.OverNext = dtNow.AddSeconds(oHideMeter.OverInterval);
                Rectangle oRect2 = oFmMeter.dpsBar0.Bounds;
                // In stereo the tested rectangle runs from the top of bar 0 to the bottom of bar
                // 1.
                if (!bSingle) {  // ステレオ
                    oRect2 = new Rectangle(oFmMeter.dpsBar0.Left, oFmMeter.dpsBar0.Top,
                            oFmMeter.dpsBar0.Width, oFmMeter.dpsBar1.Bottom - dpsBar0.Top);
                }
                if (Library.Util.bOverWinFull(oFmMeter, oRect2, true)) {
                    if (oHideMeter.OverState) {
                        if (dtNow > oHideMeter.OverClose) {
                            ShowHideMeter(false);
                            string sMsg = string.Format("メータを閉じる。{0} 秒覆われた。", oHideMeter.OverTime);
                            fmBar.Log(DateTime.Now, EnumFlag.Other, sMsg, "");
                            fmBar.WriteStatus(dtNow, EnumFlag.Other, sMsg, true, false);
                        }
                    } else {
                        oHideMeter.OverState = true;
                        oHideMeter.OverClose = dtNow.AddSeconds(oHideMeter.OverTime);
                        string sInfo = string.Format("Close {0:HH:mm:ss}", oHideMeter.OverClose);
                        fmBar.Log(DateTime.Now, EnumFlag.Program, "Over", sInfo);
                    }
                } else {
                    if (oHideMeter.OverState) {
                        fmBar.Log(DateTime.Now, EnumFlag.Program, "Over false", "");
                    }
                    oHideMeter.OverState = false;
                }
            }

            // 自動閉じる
            if (oHideMeter.Level) {
                // Low-level auto-close: the master must stay at or below LevelLow for LevelTime
                // seconds. It then hides the meter and sets LevelLowClose, which arms the reopen
                // test at the top of the tick.
                if (fMasterPeak > oHideMeter.LevelLow) {
                    if (oHideMeter.LevelLowState) {
                        fmBar.Log(dtNow, EnumFlag.Program, "LevelLow false", "");
                    }
                    oHideMeter.LevelLowState = false;
                } else {
                    if (oHideMeter.LevelLowState) {
                        if (dtNow > oHideMeter.LevelClose) {
                            oHideMeter.LevelLowClose = true;
                            ShowHideMeter(false);
                            string sMsg = string.Format("メータを閉じる（マスタが {0} 秒間 {1} dB 以下）", oHideMeter.LevelTime, oHideMeter.LevelLowDB);
                            fmBar.Log(dtNow, EnumFlag.Other, sMsg, "");
                            fmBar.WriteStatus(dtNow, EnumFlag.Other, sMsg, true, false);
                        }
                    } else {
                        oHideMeter.LevelLowState = true;
                        oHideMeter.LevelClose = dtNow.AddSeconds(oHideMeter.LevelTime);
                        string sInfo = string.Format("Meter close {0:HH:mm:ss}", oHideMeter.LevelClose);
                        fmBar.Log(dtNow, EnumFlag.Program, "LevelLow", sInfo);
                    }
                }
            }
        }

        // 配置変数
        private static Padding oTickPadding = new Padding(0);

        // 配置メソッド
        internal fmMeter() {
            // Must run before any static member is used. It caches the settings sections,
            // registers this form in oFmMeter and in the fmBar and fmPreference references, and
            // builds the bar, peak label and tick arrays that the tick and layout code index by
            // position.
            InitializeComponent();

            oSetgs = Params.oSetgs;           // VolumeSetting に記録されている各種設定項目をクラス変数にセットする、頻度の高い read, write する設定項目はデフォルト値を自前で保持する
            oVolBar = oSetgs.oVolBar;
            oVolNum = oSetgs.oVolNum;
            oVolView = oSetgs.oVolView;
            oVolMeter = oSetgs.oVolMeter;
            oVolTime = oSetgs.oVolTime;
            oVolSilent = oSetgs.oVolSilent;
            oNoSound = oSetgs.oNoSound;
            oOther = oSetgs.oOther;

            sMyName = EeSilent.sMyName;
            oFmMeter = this;
            fmBar.oFmMeter = this;
            fmPreference.oFmMeter = this;

            // 前面フォント表示リストに登録する
            if (!fmBar.loTopFont.Contains(this.Font)) {
                // The form's font is added to fmBar.loTopFont only once, even if the constructor
                // runs again.
                fmBar.loTopFont.Add(this.Font);
            }

            oFmBar = fmBar.oFmBar;
            this.Icon = fmBar.oFmBar.Icon;

            //--- 配列への格納
            oMeterBar = new ProgressODoom.DualProgressBar[2] { this.dpsBar0, this.dpsBar1 };
            // Index 0 and 1 match bar 0 and bar 1, and tmMeter_Tick and ApplySettings rely on that
            // pairing.
            oLbPeak = new Label[2] { this.lbPeak0, this.lbPeak1 };
            oTicks = new Label[10] { this.lbTick0, this.lbTick1, this.lbTick2, this.lbTick3, this.lbTick4, this.lbTick5, this.lbTick6, this.lbTick7, this.lbTick8, this.lbTick9 };

            //--- 表示等の初期設定（後に ApplySettings メソッドを用いた形状変更が可能）

            foreach (Label oTick in oTicks) {
                // The designer's single border on the ticks is removed. Tick_Paint draws the
                // border in the axis colour instead.
                oTick.BorderStyle = BorderStyle.None;
            }

            // 透明部分
            this.TransparencyKey = oVolView.TransparencyKey;

            // The ack label starts empty and in the configured colours. UpdateMeterAck switches it
            // to the limit colours later.
            lbAck.Text = "";
            lbAck.ForeColor = oVolMeter.ShowAck.ForeColor;
            lbAck.BackColor = oVolMeter.ShowAck.BackColor;
            lbAck.BorderStyle = oVolMeter.ShowAck.BorderStyle;

            lbPeak0.Text = "";
            lbPeak1.Text = "";

            // Level
            oVolMeter.HideMeter.LevelLow = (float)Math.Pow(10, (oVolMeter.HideMeter.LevelLowDB / 20));

            //--- 各項目の準備

            for (int iBar = 0; iBar < oMeterBar.Length; iBar++) {   // lbPeak は親要素のメータの子要素としておかないと動かない
                // Putting each peak label inside its bar makes its coordinates bar-relative, which
                // the Level-mode positioning in tmMeter_Tick assumes.
                oMeterBar[iBar].Controls.Add(oLbPeak[iBar]);
                oLbPeak[iBar].BackColor = Color.Transparent;
            }

            // 表示域の下限値
            SetDecibelScaleMin();

            // バランスの操作上限
            int iPeakNum = fmBar.oDevice.AudioMeterInformation.PeakValues.Count;
            // Channel settings past the device's channel count are reset to 0, so PeakValues is
            // not indexed beyond the channels the device has. Negative (master) settings are kept.
            if (oVolMeter.Channel0 >= iPeakNum) {
                oVolMeter.Channel0 = 0;
            }
            if (oVolMeter.Channel1 >= iPeakNum) {
                oVolMeter.Channel1 = 0;
            }

            // コンテキストメニュー
            Control[] oControls = new Control[] { this, dpsBar0, dpsBar1 };
            foreach (Control oControl in oControls) {
                oControl.ContextMenuStrip = fmBar.oFmBar.ctMenuStripFm;
            }

            // 起動時の位置、大きさ。下方や右方の分しか影響しないが、Size で位置が動くのでそりゃそうだ。
            if (oVolMeter.Bounds.Width != 0) {
                // A width of 0 means no bounds were saved, and the designer's default start
                // position is kept.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = Library.Util.oLocFormFromClient(this, oVolMeter.Bounds.Location);
                this.ClientSize = oVolMeter.Bounds.Size;
                if (oOther.AdjustPos) {
                    Library.Util.bAdjustLocation(this);
                }
            }

            // dpsBar で MouseWheel が拾えないので代わりに fmMeter の MouseWheel を拾って fmBar に回す
            MouseWheel += new MouseEventHandler(fmMeter_MouseWheel);

            // メータの更新トリガー系
            SetMeterTimer();
            // One bar is used when the device reports fewer than two channels or when the setting
            // asks for it.
            bSingleBar = (fmBar.oDevice.AudioMeterInformation.PeakValues.Count < 2 || oVolMeter.SingleBar);
        }
        /// <summary>
        /// True while the ack label or the volume bar shown by the ack is up. tmAck_Tick clears it
        /// when the display ends.
        /// </summary>
        internal static bool bAckShow = false;                  // true: ACK 表示中
        /// <summary>
        /// Set by ResetMeterValue and handled on the next meter tick, which restarts the maximum
        /// and the peak history for that bar.
        /// </summary>
        private static bool[] bResetRequest = new bool[2] { false, false };   // true：リセット要求があった

        //--- モノラル・ステレオ自動切替
        internal static class MonoStData {
            /// <summary>
            /// Last automatic mono/stereo switch. A new switch must wait oParam.Switch seconds
            /// after it.
            /// </summary>
            internal static DateTime dtSwitch = DateTime.Now;
            internal static bool bStereo = true;
            internal static int iMonoStereoCount = 0;
            /// <summary>
            /// Left-minus-right level difference kept as the reference. A tick counts as different
            /// when its difference moves more than oParam.Different away from this value.
            /// </summary>
            internal static double dLevelDiff = -100;
            internal static bool bStereoPrev = true;
        }
        /// <summary>
        /// Decides automatic mono/stereo. Both channel levels go to decibels, floored at
        /// oParam.Silent. While stereo, consecutive similar and not-both-silent ticks are counted,
        /// and while mono, consecutive different ticks. A count above the Monaural or Stereo limit
        /// flips the mode, provided Switch seconds have passed since the last flip.
        /// </summary>
        private static void MonoStereo(double[] dLevel) {
            Params.VolSetgs.MonoParam oParam = oVolMeter.MonoParameter;
            DateTime dtNow = DateTime.Now;
            bool bReset = true;
            double dLeft = 20 * Math.Log10(dLevel[0]) + 6.98970004336019;
            double dRight = 20 * Math.Log10(dLevel[1]) + 6.98970004336019;
            double dSilent = oParam.Silent;
            if (dLeft < dSilent) {
                dLeft = dSilent;
            }
            if (dRight < dSilent) {
                dRight = dSilent;
            }
            double dDiff = dLeft - dRight;
            // Both channels at the silent floor count as not similar, so silence never pushes the
            // meter into mono.
            bool bBothSilent = (dLeft == dSilent && dRight == dSilent);
            bool bDifferent = Math.Abs(MonoStData.dLevelDiff - dDiff) > oParam.Different;
            bool bCheck;
            int iLimit;
            if (MonoStData.bStereo) {
                bCheck = !bDifferent && !bBothSilent;
                iLimit = oParam.Monaural;
            } else {
                bCheck = bDifferent;
                iLimit = oParam.Stereo;
            }
            if (bCheck) {
                bReset = false;
                // bStereoPrev holds the previous tick's bDifferent. Requiring it to differ from
                // bStereo means the previous tick also matched the current mode's condition, so
                // only unbroken runs count. For example, with a Monaural limit of 20, twenty-one
                // similar ticks in a row switch to mono.
                if (MonoStData.bStereoPrev != MonoStData.bStereo) {
                    MonoStData.iMonoStereoCount++;
                    if (MonoStData.iMonoStereoCount > iLimit) {
                        if (!((dtNow - MonoStData.dtSwitch).TotalSeconds < oParam.Switch)) {
                            MonoStData.bStereo = !MonoStData.bStereo;
                            string sMsg = MonoStData.bStereo ? "ステレオへ切替" : "モノラルへ切替";
                            fmBar.Log(dtNow, EnumFlag.Other, sMsg, "");
                            // The layout is recomputed right away so the second bar appears or
                            // disappears with the new mode.
                            ChangeBarSizeScale(true);
                            MonoStData.dtSwitch = dtNow;
                            bReset = true;
                        }
                    }
                }
            }
            if (bReset) {
                // A broken run or a switch stores the current difference as the new reference and
                // restarts the count.
                MonoStData.dLevelDiff = dDiff;
                MonoStData.iMonoStereoCount = 0;
            }
            MonoStData.bStereoPrev = bDifferent;
        }
        /// <summary>
        /// Returns to stereo with a cleared count and a -100 reference difference.
        /// </summary>
        internal static void ResetMonoStereo() {
            MonoStData.bStereo = true;
            MonoStData.bStereoPrev = true;
            MonoStData.iMonoStereoCount = 0;
            MonoStData.dLevelDiff = -100;
        }
        /// <summary>
        /// Applies the background and border: a transparent meter paints its background in the
        /// TransparencyKey colour and has no border, and a visible title bar forces a sizable
        /// border. The client area's screen position is measured before and after the change and
        /// the form is shifted by the difference, so the bars do not jump.
        /// </summary>
        internal static void SetTransparent() {
            Color oBackColor = oVolMeter.BackColor;
            FormBorderStyle eBorder = FormBorderStyle.Sizable;
            Size oClientSize = oFmMeter.ClientSize;
            Point oPoint1 = oFmMeter.PointToScreen(fmBar.oPoint0);
            if (oVolMeter.Transparent) {
                oBackColor = oFmMeter.TransparencyKey;
                eBorder = FormBorderStyle.None;
            } else if (!oVolMeter.Border) {
                eBorder = FormBorderStyle.None;
            }
            if (oFmMeter.ControlBox) {
                eBorder = FormBorderStyle.Sizable;
            }
            oFmMeter.BackColor = oBackColor;
            bool bIgnore = fmMeter.bIgnore;     // fmMeter.bIgnore 対策
            fmMeter.bIgnore = true;             // fmMeter.bIgnore 対策
            oFmMeter.FormBorderStyle = eBorder;
            oFmMeter.ClientSize = oClientSize;
            Point oPoint2 = oFmMeter.PointToScreen(fmBar.oPoint0);
            oFmMeter.Left += oPoint1.X - oPoint2.X;
            oFmMeter.Top += oPoint1.Y - oPoint2.Y;
            fmMeter.bIgnore = bIgnore;          // fmMeter.bIgnore 対策
        }

        //--- メソッド
        private static bool bSinglePrev = false;
        /// <summary>
        /// Lays out the meter. Tick text widths are measured first on the hidden lbForAxis. Then
        /// either the form is resized to fit the current bar size (bFixBarHeight) or the bar size
        /// is taken from the form, after which the bars and the ten tick labels are placed.
        /// </summary>
        internal static void ChangeBarSizeScale(bool bFixBarHeight = false) {
            bool bDecibel = oVolMeter.Decibel;
            int[] iTextWidth = new int[oTicks.Length];
            int[] iTextWidth2 = new int[oTicks.Length];
            // The layout is single when the device or setting forces one bar or when automatic
            // mono has switched to mono.
            bool bSingle = bSingleBar || (oVolMeter.MonoStereo && !MonoStData.bStereo);
            Label oLbAxis = oFmMeter.lbForAxis;

            //--- 軸上回りの文字列幅・高さを確認

            if (oVolMeter.MeterAxis) {
                // Each tick's width is measured on the auto-sized hidden label, with and without
                // the unit, so the loop below can choose the longest text that fits its slot.
                for (int i = 0; i < oTicks.Length; i++) {
                    int j = (i * 10);
                    if (bDecibel) {
                        j = -80 + (i * 10);
                    }
                    oLbAxis.Text = j.ToString();
                    iTextWidth[i] = oLbAxis.Width;
                    if (bDecibel && !oOther.HideUnits) {
                        oLbAxis.Text = oLbAxis.Text + fmBar.sDecibel;
                        iTextWidth2[i] = oLbAxis.Width;
                    }
                }
            }

            //--- メータのサイズ計算

            int iBarW = oFmMeter.dpsBar0.Width;
            int iBarH = oFmMeter.dpsBar0.Height;
            // With bFixBarHeight the bar size stays and the form grows or shrinks around it,
            // inside bIgnore, so the size handlers do not start another rescale.
            if (bFixBarHeight) {    // フォントサイズ変更時のフォームサイズ調整要求あり
                int iWidth, iHeight;
                MeterSize(bSingle, iBarW, iBarH, out iWidth, out iHeight);
                if (oFmMeter.ClientSize.Height != iHeight) {
                    int iSizeW, iSizeH;
                    Library.Util.GetBorderWidth(oFmMeter, out iSizeW, out iSizeH);
                    bool bIgnore = fmMeter.bIgnore;     // fmMeter.bIgnore 対策
                    fmMeter.bIgnore = true;             // fmMeter.bIgnore 対策
                    if (oOther.FixFontSize) {
                        oFmMeter.MinimumSize = fmBar.oSize0;
                    }
                    oFmMeter.Height = iHeight + iSizeH + iSizeW;
                    oFmMeter.Width = iWidth + iSizeW + iSizeW;
                    if (oOther.KeepInArea) {
                        Library.Util.bAdjustLocation(oFmMeter);
                    }
                    if (oOther.FixFontSize) {
                        SetMinimumSize(false);
                    }
                    fmMeter.bIgnore = bIgnore;          // fmMeter.bIgnore 対策
                }
            } else {
                BarSize(out iBarW, out iBarH);
            }

            //--- 軸ラベルの移動範囲計算

            // 下端を抑える
            if (oVolMeter.MeterAxis) {
                int iBottom;
                // Bottom padding of the tick labels: 10% of the axis font height, or the part of
                // SpaceForm beyond that height when SpaceForm is larger.
                iBottom = (int)(oVolMeter.AxisFont.Height * 0.1);
                if (oVolMeter.SpaceForm > oVolMeter.AxisFont.Height) {
                    iBottom = oVolMeter.SpaceForm - oVolMeter.AxisFont.Height;
                }
                oTickPadding.Bottom = iBottom;
            }

            //--- Master or Mono Left bar （単一チャネルのみの場合はメータバーのみの移動になるのでそれで良し）

            // メータ高さリセット
            if (bSinglePrev != bSingle) {
                // A single/dual change resets the peaks so values held in the other layout do not
                // carry over.
                ResetMeterValue(0);
            }
            oFmMeter.dpsBar0.Top = oVolMeter.SpaceForm;
            oFmMeter.dpsBar0.Left = oVolMeter.SpaceForm;        // 左端を抑える
            oFmMeter.dpsBar0.Width = iBarW;
            oFmMeter.dpsBar0.Height = iBarH;

            //--- Stereo Right bar

            if (!bSingle) {
                // メータ高さリセット
                if (bSinglePrev != bSingle) {
                    ResetMeterValue(1);
                }
                // Bar 1 sits SpaceBar pixels below bar 0 and shares its left edge, width and
                // height.
                oFmMeter.dpsBar1.Top = oFmMeter.dpsBar0.Bottom + oVolMeter.SpaceBar;
                oFmMeter.dpsBar1.Left = oFmMeter.dpsBar0.Left;        // 左端を抑える
                oFmMeter.dpsBar1.Width = iBarW;
                oFmMeter.dpsBar1.Height = iBarH;
            }

            //--- Stereo Right bar表示・非表示

            oFmMeter.dpsBar1.Visible = !bSingle;

            //--- 軸ラベルの設置状況反映

            if (oVolMeter.MeterAxis) {
                iBarH = oFmMeter.ClientSize.Height;
                Point oLocation;
                oLocation = new Point(0, 0);
                // Pixels per ten units. In linear mode it is width / 10. In dB mode it is width /
                // (0 - dScaleMin) × 10, for example a 400 px bar with dScaleMin -60 gives about
                // 66.7 px. Without MeterMaxZero the top of the scale is 20·log10(1/√2) + 10 ≈ 6.99
                // dB, giving about 59.7 px.
                double dAxisPitch = ((double)oFmMeter.dpsBar0.Width) / 10;                 // 軸ラベルの間隔（キャストしないと int になる）
                if (bDecibel) {
                    dAxisPitch = ((double)oFmMeter.dpsBar0.Width / (0 - dScaleMin)) * 10;              // dB表示用
                    // 0dB以下でクリップが設定されている場合は位置が変わる可能性あり
                    if (!oVolMeter.MeterMaxZero) {
                        dAxisPitch = ((double)oFmMeter.dpsBar0.Width / (20 * Math.Log10(1.0 / Math.Sqrt(2)) + 10 - dScaleMin)) * 10;
                    }
                }
                int iLeft = oFmMeter.dpsBar0.Left;
                int iReal = 0;                      // 実際の目盛で規定した位置ここから左方の合計幅
                // Ticks read 0..90 in linear mode and -80..10 in dB mode. Ticks below dScaleMin or
                // above the scale top are hidden.
                for (int iIndex = 0; iIndex < oTicks.Length; iIndex++) {
                    Label oTick = oTicks[iIndex];
                    int iValue = (iIndex * 10);
                    if (bDecibel) {
                        iValue = -80 + (iIndex * 10);
                    }
                    bool bVisible = true;
                    if (bDecibel) {
                        if (iValue < dScaleMin || ((oVolMeter.MeterMaxZero && iValue > -10) || (!oVolMeter.MeterMaxZero && iValue > 0))) {
                            bVisible = false;
                        }
                    } else {
                        if (iValue >= 100) {
                            bVisible = false;
                        }
                    }

                    oTick.Visible = bVisible;
                    if (bVisible) {
                        // Each visible tick begins where the previous one ended minus one pixel,
                        // so neighbouring borders overlap.
                        oLocation.X = iLeft;
                        oTick.Location = oLocation;
                        iReal++;
                        // The width comes from the cumulative pitch × count rather than from
                        // adding rounded widths, so rounding never adds up along the axis.
                        int iTickWidth = (int)(dAxisPitch * iReal) - iLeft + oFmMeter.dpsBar0.Left;       // 内点="(int)(double * int)"
                        // The last tick, or the 0 dB tick, stretches to the bar's right edge and
                        // absorbs any remainder.
                        if (iIndex == (oTicks.Length - 1) || (bDecibel && iValue == 0)) {    // 端
                            iTickWidth = oFmMeter.dpsBar0.Right - oLocation.X;
                        }
                        string sText = "";
                        // The text with the unit is used when it fits, then the plain number, else
                        // nothing, so a narrow slot shows an empty tick.
                        if (bDecibel && !oOther.HideUnits && iTickWidth >= iTextWidth2[iIndex]) {
                            sText = iValue.ToString() + fmBar.sDecibel;
                        } else if (iTickWidth >= iTextWidth[iIndex]) {
                            sText = iValue.ToString();
                        }
                        oTick.Width = iTickWidth;
                        oTick.Height = iBarH;
                        oTick.Padding = oTickPadding;
                        // Text is set only when it changes, so an unchanged tick is not given new
                        // text.
                        if (oTick.Text != sText) {
                            oTick.Text = sText;
                        }
                        iLeft = oTick.Right - 1;
                    }

                }   // foreach
            } else {
                // 軸ラベルの非表示条件が成立した
                foreach (Label oTick in oTicks) {
                    if (oTick.Visible) {
                        oTick.Visible = false;
                    }
                }
            }

            //--- メータ位置・大きさの記録
            if (oFmPref != null) {
                // The size/location display in the preferences window is refreshed only while its
                // button is visible.
                if (oFmPref.btMeterSzLoc.Visible) {
                    fmPreference.WriteBtMeterSzLoc();
                }
            }

            //--- メータ領域の前面 Label

            if (!bSingle) {
                // When the layout becomes dual, the ack label is brought back in front of the
                // newly shown second bar.
                if (bSingle != bSinglePrev) {
                    oFmMeter.lbAck.BringToFront();
                }
            }

            bSinglePrev = bSingle;
        }
        /// <summary>
        /// With bMinMinimum the fixed constants are the minimum. Otherwise MeterSize with 1×1 bars
        /// gives the smallest form that still fits the spacing, the axis and the peak text.
        /// </summary>
        internal static void SetMinimumSize(bool bMinMinimum) {
            bool bSingle = bSingleBar || (oVolMeter.MonoStereo && !MonoStData.bStereo);
            int iMinWidth = fmMeter.ciMinimumWidth;
            int iMinHeight = fmMeter.ciMinimumHeight;
            if (!bMinMinimum) {
                MeterSize(bSingle, 1, 1, out iMinWidth, out iMinHeight);
            }
            if (oFmMeter.MinimumSize.Width != iMinWidth || oFmMeter.MinimumSize.Height != iMinHeight) {
                bool bIgnore = fmMeter.bIgnore;     // fmMeter.bIgnore 対策
                fmMeter.bIgnore = true;             // fmMeter.bIgnore 対策
                // If assigning MinimumSize changes the active form, the previously active form is
                // reactivated.
                Form oActForm = Form.ActiveForm;
                oFmMeter.MinimumSize = oFmMeter.SizeFromClientSize(new Size(iMinWidth, iMinHeight));
                if (oActForm != null) {
                    if (Form.ActiveForm != oActForm) {
                        oActForm.Activate();
                    }
                }
                if (oOther.KeepInArea) {
                    Library.Util.bAdjustLocation(oFmMeter);
                }
                // The location is saved only when the form is manually positioned.
                if(oFmMeter.StartPosition == FormStartPosition.Manual) {
                    fmBar.SaveLocation(oFmMeter, ref oFmMeterLoc, "SetMinimumSize()");
                }
                fmMeter.bIgnore = bIgnore;          // fmMeter.bIgnore 対策
            }
        }

        // 引数からメータの Width, Height 論理サイズを計算
        internal static void MeterSize(bool bSingle, int iBarW, int iBarH, out int iW, out int iH) {
            // Converts a bar size into a client size. Example: SpaceForm 3, SpaceBar 2, bars
            // 400×20, axis label 18 high, stereo gives width 406 and height 3+20+2+20+18 = 63. The
            // width floor is 128 and the height floor 24.
            int iForAxis = oVolMeter.SpaceForm;
            if(oVolMeter.MeterAxis && oFmMeter.lbForAxis.Height > iForAxis) {
                iForAxis = oFmMeter.lbForAxis.Height;
            }
            if(oVolMeter.PeakNumber != EnumMeterNum.None) {
                // With peak text shown, bars are never narrower or lower than the sample text
                // "-88.8 dB" measured in lbForMinimumSize.
                if(iBarW < oFmMeter.lbForMinimumSize.Width) {
                    iBarW = oFmMeter.lbForMinimumSize.Width;
                }
                if(iBarH < oFmMeter.lbForMinimumSize.Height) {
                    iBarH = oFmMeter.lbForMinimumSize.Height;
                }
            }
            iW = oVolMeter.SpaceForm + iBarW + oVolMeter.SpaceForm;
            if (bSingle) {
                iH = oVolMeter.SpaceForm + iBarH + iForAxis;
            } else {
                iH = oVolMeter.SpaceForm + iBarH + oVolMeter.SpaceBar + iBarH + iForAxis;
            }
            if (iW < ciMinimumWidth) {
                iW = ciMinimumWidth;
            }
            if (iH < ciMinimumHeight + 1) {
                iH = ciMinimumHeight + 1;
            }
        }
        /// <summary>
        /// The inverse of MeterSize: bar size from the client size. In stereo the remaining height
        /// is split with integer division, for example client height 80, SpaceForm 3, SpaceBar 2
        /// and axis 18 give (80-3-2-18)/2 = 28.
        /// </summary>
        private static void BarSize(out int iBarW, out int iBarH) {
            bool bSingle = bSingleBar || (oVolMeter.MonoStereo && !MonoStData.bStereo);
            int iForAxis = oVolMeter.SpaceForm;
            if (oVolMeter.MeterAxis && oFmMeter.lbForAxis.Height > iForAxis) {
                iForAxis = oFmMeter.lbForAxis.Height;
            }
            int iFmW = oFmMeter.ClientSize.Width;
            int iFmH = oFmMeter.ClientSize.Height;
            iBarW = iFmW - oVolMeter.SpaceForm - oVolMeter.SpaceForm;   // 左右の隙間の計算
            if (bSingle) {
                iBarH = iFmH - oVolMeter.SpaceForm - iForAxis;
            } else {
                iBarH = (iFmH - oVolMeter.SpaceForm - oVolMeter.SpaceBar - iForAxis) / 2;
            }
            if (oVolMeter.PeakNumber != EnumMeterNum.None) {
                if (iBarW < oFmMeter.lbForMinimumSize.Width) {
                    iBarW = oFmMeter.lbForMinimumSize.Width;
                }
                if (iBarH < oFmMeter.lbForMinimumSize.Height) {
                    iBarH = oFmMeter.lbForMinimumSize.Height;
                }
            }

        }
        /// <summary>
        /// Requests a reset of bar 0, and of bar 1 too in dual layout. The work happens on the next
        /// meter tick.
        /// </summary>
        internal static void ResetMeterValue() {
            bool bSingle = bSingleBar || (oVolMeter.MonoStereo && !MonoStData.bStereo);
            bResetRequest[0] = true;
            if (!bSingle) {  
                bResetRequest[1] = true;
            }
        }
        internal static void ResetMeterValue(int iBar) {
            bResetRequest[iBar] = true;
        }
        /// <summary>
        /// Copies colours, fonts and the border style from the settings into the form, painters and
        /// labels. Callers that change font sizes call it before relaying out.
        /// </summary>
        internal static void ApplySettings() {
            if(oFmMeter.TopMost != oVolMeter.TopMost) {
                oFmMeter.TopMost = oVolMeter.TopMost;
            }
            oFmMeter.BackColor = oVolMeter.BackColor;
            oFmMeter.plainProgressPainter0.Color = oVolMeter.BarFgColor;
            oFmMeter.plainProgressPainter1.Color = oVolMeter.BarPkColor;
            oFmMeter.plainProgressPainter2.Color = oVolMeter.BarPkColor;
            oFmMeter.plainBackgroundPainter.Color = oVolMeter.BarBgColor;
            oFmMeter.plainBorderPainter.Style = oVolMeter.BorderStyle;
            oFmMeter.dpsBar0.Font = oVolMeter.PeakFont;
            oFmMeter.dpsBar1.Font = oVolMeter.PeakFont;
            oFmMeter.lbAck.Font = oVolMeter.ShowAck.Font;
            oFmMeter.lbForAxis.Font = oVolMeter.AxisFont;
            foreach (Label oTick in oTicks) {
                oTick.Font = oVolMeter.AxisFont;
                oTick.ForeColor = oVolMeter.AxisColor;
            }

            //--- ピーク値表示（Label に Alignment を立てて使っている箇所はこちらで設定が変更されるので留意）

            EnumMeterNum iNum = oVolMeter.PeakNumber;
            // Level mode auto-sizes the label so tmMeter_Tick can move it along the bar. The other
            // modes stretch it over the whole bar and align the text left, centre or right.
            for (int i = 0; i < oLbPeak.Length; i++) {  // lbPeak は DualProgressBar の子要素であり、他の要素の属性指定の影響を受けないように属性をリセット
                Label oLb = oLbPeak[i];
                oLb.ForeColor = oVolMeter.FontColor;
                if (iNum == EnumMeterNum.Level) {
                    oLb.AutoSize = true;
                    oLb.Top = 0;
                    oLb.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                } else {
                    oLb.Location = fmBar.oPoint0;
                    oLb.AutoSize = false;
                    oLb.Size = oMeterBar[i].Size;
                    oLb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                }
                ContentAlignment eAlign;
                eAlign = ContentAlignment.MiddleLeft;
                if (iNum == EnumMeterNum.BarCenter) {
                    eAlign = ContentAlignment.MiddleCenter;
                } else if (iNum == EnumMeterNum.BarRight) {
                    eAlign = ContentAlignment.MiddleRight;
                }
                oLb.TextAlign = eAlign;
            }
            if (iNum != EnumMeterNum.None) {
                // The widest expected peak text, in the peak font, gives the minimum bar size, and
                // BarHeight is raised to at least its height.
                oFmMeter.lbForMinimumSize.Text = (-88.8f).ToString(fmBar.sVolFmt) + fmBar.sDecibel;
                oFmMeter.lbForMinimumSize.Font = oVolMeter.PeakFont;
                oVolMeter.BarHeight = Math.Max(oFmMeter.lbForMinimumSize.Height, oVolMeter.BarHeight);
            }
        }
        /// <summary>
        /// Picks one interval for all tick duties. The base is UpdateRate while visible and none
        /// while hidden. Each active check can only shorten it: no-sound, level reopen at 300 ms,
        /// and the covered check at OverInterval. It is then raised back to at least UpdateRate,
        /// and with nothing needed the timer stops.
        /// </summary>
        internal static void SetMeterTimer() {
            Timer oTimer = oFmMeter.tmMeter;
            Params.VolSetgs.HideMeter oHide = oVolMeter.HideMeter;
            bool bEnabled = oTimer.Enabled;
            DateTime dtNow = DateTime.Now;

            // 最小間隔
            int iInterval = oFmMeter.Visible ? oVolMeter.UpdateRate : int.MaxValue;

            // 無音検出時間
            if (oNoSound.iNoSound >= 0) {
                // A fifth of the no-sound time, capped at 500 ms. For example, Time 60 s gives
                // 12000, capped to 500, and Time 1 s gives 200.
                int iNoSound = (int)(oNoSound.oItems[oNoSound.iNoSound].Time * 1000 / 5);  // 時間の 5 分の 1 を最大設定値とする
                if (iNoSound > 500) {           // 微小時間を監視する必要は無い。応答も落ちるとなぜかメニューが崩れて表示されたりする。
                    iNoSound = 500;             // ミリ秒を指定するよりは測定時間間隔の変更と捉えるべき。
                }
                if (iInterval > iNoSound) {
                    iInterval = iNoSound;
                }
            }

            // 隠れた場合
            if (oHide.Level && oHide.LevelLowClose && iInterval > 300) {
                iInterval = 300;
            }
            // OverInterval is in seconds, converted here to milliseconds.
            int iOverInterval = (int)(oHide.OverInterval * 1000);
            if (oHide.Over && oFmMeter.Visible && iInterval > iOverInterval) {
                iInterval = iOverInterval;
            }

            // オーバーヘッド回避
            if (iInterval < oVolMeter.UpdateRate) {
                iInterval = oVolMeter.UpdateRate;
            }

            // 表示終了
            if (iInterval == int.MaxValue) {
                // Only the hidden case with no duty leaves int.MaxValue, so stopping here never
                // stops a needed check.
                if (bEnabled) {
                    oTimer.Stop();
                    fmBar.Log(dtNow, EnumFlag.Program, "tmMeter Stop.", oTimer.Interval.ToString());
                }
                return;
            }

            // 表示、表示継続
            bool bIntervalChanged;  // 間隔を変更した
            // A start or an interval change resets iTimerCount, so the next measured interval
            // covers only the new setting.
            bIntervalChanged = (oTimer.Interval != iInterval);
            if (bIntervalChanged) {
                oTimer.Interval = iInterval;
            }
            if (!bEnabled) {
                oTimer.Start();
            }
            if (!bEnabled || bIntervalChanged) {
                iTimerCount = 0;
                string sMsg = "tmTimer ";                                                   // "tmTimer Update interval, Start, " or "tmTimer Update interval, " or "tmTimer Start, "
                sMsg += bIntervalChanged ? "Update interval, " : "";
                sMsg += bEnabled ? "" : "Start, ";
                // The trailing ", " of the built message is cut off before logging.
                fmBar.Log(dtNow, EnumFlag.Program, sMsg.Substring(0, sMsg.Length - 2), oTimer.Interval.ToString());
            }
        }
        /// <summary>
        /// Toggle used by commands. A hidden meter is shown. A visible one that
        /// Library.Util.bOverlappedWin reports as overlapped and not active is activated instead of
        /// hidden, and true is returned. Otherwise it is hidden. The result tells whether the meter
        /// ends up shown.
        /// </summary>
        internal static bool bShowHideMeter() {
            bool bShow = true;
            if (oFmMeter.Visible) {
                bool bActivate;
                if (Library.Util.bOverlappedWin(oFmMeter, out bActivate)) {
                    if (!bActivate) {
                        oFmMeter.Activate();
                        return true;
                    }
                    bShow = false;
                } else {
                    bShow = false;
                }
            }
            ShowHideMeter(bShow);
            return bShow;
        }
        /// <summary>
        /// Showing clears the auto-hide states and hides any ack, and resets peaks only when the
        /// form was hidden before. Hiding may end the program when only the meter was requested,
        /// drops the title bar, and applies the configured close position. Both paths recompute the
        /// timer, which stops or slows on hide.
        /// </summary>
        internal static void ShowHideMeter(bool bShow) {
            if (bShow) {
                bool bVisible = oFmMeter.Visible;
                oVolMeter.HideMeter.LevelLowClose = false;
                oVolMeter.HideMeter.OverState = false;
                oVolMeter.HideMeter.LevelLowState = false;
                MonoStData.iMonoStereoCount = 0;
                oFmMeter.Show();
                if (oFmMeter.lbAck.Visible) {
                    oFmMeter.lbAck.Hide();
                }
                SetMeterTimer();
                fmPreference.bMeterHideAtClose = false; // 表示したら切り替えして前面へ移動した場合も表示継続とする
                if (!bVisible) {
                    ResetMeterValue();
                }
            } else {
                // When the meter was started by command without the volume bar, hiding it sends
                // the Exit command through fmBar.
                if (fmBar.bShowMeterCmd && !fmBar.bShowBarCmd) {
                    fmBar.bExecuteCommand(EnumCmd.Exit, "", false, EnumRequest.Direct);
                }
                fmBar.bShowMeterCmd = false;
                // Opacity goes to 0 before Hide and back to 1 after it, so the next Show starts
                // opaque.
                oFmMeter.Opacity = 0;
                oFmMeter.Hide();
                oFmMeter.Opacity = 1;
                if (oFmMeter.ControlBox) {
                    SwitchTitleBar();
                }
                SetMeterTimer();
                RevertLocAndSize(oVolMeter.eClose, true);
            }
            UpdateTooltipPeakMax();
        }
        /// <summary>
        /// On close, moves or resizes the meter to the recorded oClose rectangle. Corner modes keep
        /// that corner fixed: for example, RightBottom with oClose right 1000 and bottom 700 and a
        /// 400×80 client puts the client at (600, 620). Combined flag values do nothing.
        /// </summary>
        internal static void RevertLocAndSize(EnumClose eClose, bool bNoCancel = false) {
            Rectangle oClose = oVolMeter.oClose;
            if (eClose == EnumClose.None || oClose.Width == 0) { // 位置が記録されていなければスルー
                return;
            }
            // CancelRevert makes a repeated revert undo itself. The first revert stores the
            // current place in oCloseS and records the mode in eCancel, and a later revert with
            // the same mode goes back to oCloseS and clears eCancel. Callers passing bNoCancel
            // always revert.
            bool bCancelRevert = oOther.CancelRevert && !bNoCancel;
            Rectangle oRect = oFmMeter.RectangleToScreen(oFmMeter.ClientRectangle);
            EnumClose eCancel = oVolMeter.eCancel;
            Point? oPoint = null;
            Size? oSize = null;
            switch (eClose) {
                case (EnumClose.LeftTop):
                    oPoint = oClose.Location;
                    break;
                case (EnumClose.RightTop):
                    oPoint = new Point(oClose.Right - oRect.Width, oClose.Y);
                    break;
                case (EnumClose.LeftBottom):
                    oPoint = new Point(oClose.X, oClose.Bottom - oRect.Height);
                    break;
                case (EnumClose.RightBottom):
                    oPoint = new Point(oClose.Right - oRect.Width, oClose.Bottom - oRect.Height);
                    break;
                case (EnumClose.Size):
                    oSize = oClose.Size;
                    break;
                case (EnumClose.LocAndSize):
                    oPoint = oClose.Location;
                    oSize = oClose.Size;
                    break;
                case (EnumClose.LeftTop | EnumClose.RightBottom):
                case (EnumClose.RightTop | EnumClose.RightBottom):
                case (EnumClose.LeftBottom | EnumClose.RightBottom):
                    break;
            }

            bool bIgnore = fmMeter.bIgnore;     // fmMeter.bIgnore 対策
            fmMeter.bIgnore = true;             // fmMeter.bIgnore 対策
            if (oPoint != null) {
                Point oLocation = (Point)oPoint;
                if (eCancel == EnumClose.None) {
                    eCancel = eClose;
                    oVolMeter.oCloseS.Location = oFmMeter.PointToScreen(fmBar.oPoint0);
                } else if (bCancelRevert && eCancel == eClose && oVolMeter.oCloseS.X != -30000) {
                    oLocation = oVolMeter.oCloseS.Location;
                    eCancel = EnumClose.None;
                }
                oFmMeter.Location = Library.Util.oLocFormFromClient(oFmMeter, oLocation);
            }
            // For size reverts, a single-layout meter compares against the height a stereo layout
            // would need for the saved bar size, so switching mono/stereo alone does not look like
            // a change.
            if (oSize != null) {
                int iWidth;
                int iHeight = oFmMeter.ClientSize.Height;
                bool bSingle = bSingleBar || (oVolMeter.MonoStereo && !MonoStData.bStereo);
                if (bSingle) {
                    MeterSize(false, oVolMeter.oCloseSize.Width, oVolMeter.oCloseSize.Height, out iWidth, out iHeight);
                }
                bool bSizeDiffer = oFmMeter.ClientSize.Width != oVolMeter.oClose.Width || iHeight != oVolMeter.oClose.Height;
                // Any change of client size, bar size or font scale counts as a difference, and
                // the current sizes and fonts are saved to the S slots for a later undo. Slots 6
                // to 9 are the meter's four fonts.
                bool bDiffer = bSizeDiffer || oFmMeter.dpsBar0.Size != oVolMeter.oCloseSize || (!oOther.FixFontSize && (fmBar.bMeterFontsSameSize() == false));
                if (bDiffer) {  // 異なっている、またはフォントサイズが反映されていない場合
                    oVolMeter.oCloseSizeS = oFmMeter.dpsBar0.Size;
                    oVolMeter.oCloseS.Size = oFmMeter.ClientSize;
                    oOther.SizeSaveS[6] = oVolMeter.PeakFont.Size;
                    oOther.SizeSaveS[7] = oVolMeter.ShowAck.Font.Size;
                    oOther.SizeSaveS[8] = oVolMeter.AxisFont.Size;
                    oOther.SizeSaveS[9] = oVolMeter.MeterFont.Size;
                }
                if (bDiffer || (bCancelRevert && oVolMeter.oCloseS.Width != 0)) {
                    if (oOther.FixFontSize) {
                        SetMinimumSize(true);
                    }

                    float[] fSize = oOther.SizeSave;
                    oClose = oVolMeter.oClose;
                    Size oMeterSize = oVolMeter.oCloseSize;
                    // With no difference this is the undo step, so the sizes and fonts saved in
                    // the S slots are restored instead of oClose.
                    if (!bDiffer) {     // 取消し行動
                        fSize = oOther.SizeSaveS;
                        oClose = oVolMeter.oCloseS;
                        oMeterSize = oVolMeter.oCloseSizeS;
                    }
                    // Fonts replaced by UpdateFontSize are collected and disposed only after
                    // ApplySettings has moved every control to the new fonts.
                    var oFonts = new System.Collections.Generic.List<Font> { };
                    fmBar.UpdateFontSize(ref oVolMeter.PeakFont, fSize[6], oFonts);
                    fmBar.UpdateFontSize(ref oVolMeter.ShowAck.Font, fSize[7], oFonts);
                    fmBar.UpdateFontSize(ref oVolMeter.AxisFont, fSize[8], oFonts);
                    fmBar.UpdateFontSize(ref oVolMeter.MeterFont, fSize[9], oFonts);
                    oFmMeter.dpsBar0.Height = oMeterSize.Height;
                    oVolMeter.BarHeight = oFmMeter.dpsBar0.Height;
                    ApplySettings();
                    for (int i = 0; i < oFonts.Count; i++) {
                        fmBar.DisposeFont(oFonts[i]);
                    }
                    if (!bDiffer) {
                        bSizeDiffer = oFmMeter.ClientSize.Width != oClose.Width || oFmMeter.ClientSize.Height != oClose.Height;
                    }
                    if (bSizeDiffer) {
                        iHeight = oClose.Height;
                        if (bSingle) {
                            // In single layout the client height is recomputed for the saved bar
                            // height, using a 500 px bar only as a width placeholder.
                            MeterSize(bSingle, 500, oMeterSize.Height, out iWidth, out iHeight);
                        }
                        oFmMeter.ClientSize = new Size(oClose.Width, iHeight);
                        if (oFmMeter.lbAck.Visible && bAckShow && !fmBar.bAckVolBar) {  // ACK表示中なら再描画する
                            UpdateMeterAck(false, eMeterAck);
                        }
                    }
                    // Bars and ticks are laid out again for the restored size, and the size ratio
                    // is saved only when font sizes follow the form size.
                    ChangeBarSizeScale(true);   // 位置・大きさを調整する。
                    if (!oOther.FixFontSize) {
                        fmBar.SaveSizeRatio(EnumTarget.Meter);
                    }
                    fmPreference.WriteFont(EnumTarget.Meter);
                }
            }
            if (oOther.KeepInArea) {
                Library.Util.bAdjustLocation(oFmMeter);
            }
            // The final location is saved while bIgnore is still raised, so LocationChanged does
            // not treat the move as the user's.
            fmBar.SaveLocation(oFmMeter, ref oFmMeterLoc, "RevertLocAndSize()");
            fmMeter.bIgnore = bIgnore;          // fmMeter.bIgnore 対策
            fmPreference.WriteBtMeterSzLoc();
            oVolMeter.eCancel = eCancel;
        }
        internal static void SetDecibelScaleMin() {
            // ScaleMin is a positive step count: 0 gives -10 dB and 7 gives -80 dB.
            dScaleMin = -10 - (oVolMeter.ScaleMin * 10);           // MinDecibel を正で設定する
            double dMaxZero = 0;
            if (!oVolMeter.MeterMaxZero) {
                dMaxZero = 20 * Math.Log10(1.0 / Math.Sqrt(2)) + 10;
            }
            // Maps dScaleMin to bar value 0 and the scale top (0 dB, or about 6.99 dB without
            // MeterMaxZero) to Maximum, storing slope and offset in dConstantA and dConstantB.
            Library.Util.CalcLiearAB(dScaleMin, dMaxZero, 0, oFmMeter.dpsBar0.Maximum, out dConstantA, out dConstantB);
            ChangeBarSizeScale();
        }
        /// <summary>
        /// Switches the border on or off while the form is briefly hidden, then shifts the form so
        /// the client area keeps its screen position.
        /// </summary>
        internal static void SetBorder() {
            Point oFmPoint1 = oFmMeter.PointToScreen(oFmMeter.ClientRectangle.Location);
            bool bIgnore = fmMeter.bIgnore;     // fmMeter.bIgnore 対策
            fmMeter.bIgnore = true;             // fmMeter.bIgnore 対策
            FormBorderStyle eBorder = FormBorderStyle.Sizable;
            if (!oVolMeter.Border) {
                eBorder = FormBorderStyle.None;
            }
            bool bVisible = oFmMeter.Visible;
            if (bVisible) {
                oFmMeter.Visible = false;
            }
            oFmMeter.FormBorderStyle = eBorder;
            Point oFmPoint2 = oFmMeter.PointToScreen(oFmMeter.ClientRectangle.Location);
            oFmMeter.Left -= (oFmPoint2.X - oFmPoint1.X);
            oFmMeter.Top -= (oFmPoint2.Y - oFmPoint1.Y);
            if (bVisible) {
                oFmMeter.Visible = true;
            }
            fmMeter.bIgnore = bIgnore;          // fmMeter.bIgnore 対策
        }
        /// <summary>
        /// Shows an acknowledgement of a volume, mute or state change. bUpdate means refresh an ack
        /// already on screen. The ShowAck mode maps the change kind to what is shown. VolBar modes
        /// place the volume bar form around the meter, and the other modes write centred text on
        /// lbAck and start tmAck to hide it.
        /// </summary>
        internal static void UpdateMeterAck(bool bUpdate, EnumAck eAck, string sInfo = "") {
            bool bVolBar = (eAck == EnumAck.VolBar);
            if (fmBar.eShowShort == EnumShowShort.No) {
                // With no short display active, a refresh when nothing is shown, or the NotShow
                // mode, ends here.
                if (bUpdate && !bAckShow || oVolMeter.ShowAck.Ack == EnumShowAck.NotShow) {
                    return;
                }
            }
            bool bDecibel = oVolView.Decibel;
            EnumAck eNxAck = eAck;
            switch (oVolMeter.ShowAck.Ack) {
                case EnumShowAck.ShowEach:  // 変化したもの（プログラム変更を含む）
                    // && binds tighter than ||, so this holds for a MuteLevel change while the
                    // meter shows Level, or whenever the meter shows Mute.
                    if (eAck == EnumAck.MuteLevel && eMeterAck == EnumAck.Level || eMeterAck == EnumAck.Mute) {
                        eMeterAck = eAck;
                    }
                    break;
                case EnumShowAck.ShowEach2: // 変化したもの（プログラム変更を含む、ミュートとレベルは同一扱い）
                    if (eAck == EnumAck.Mute || eAck == EnumAck.Level) {
                        eNxAck = EnumAck.MuteLevel;
                    }
                    break;
                case EnumShowAck.ShowAuto:  // 固定、変更1分岐
                    if (eMeterAck == EnumAck.None && oFmMeter.lbAck.Visible) {
                        eNxAck = EnumAck.Fixed;                        // その場しのぎ、メータ上に表示があるなら，Ackを表示する
                    } else if (eAck == EnumAck.Mute || eAck == EnumAck.Level) {
                        eNxAck = EnumAck.MuteLevel;
                    }
                    break;
                case EnumShowAck.ShowAll:   // 固定
                    eNxAck = EnumAck.Fixed;
                    break;
                case EnumShowAck.VolBar:
                case EnumShowAck.VolBarUp:
                case EnumShowAck.VolBarDown:
                case EnumShowAck.VolBarLeft:
                case EnumShowAck.VolBarRight:
                case EnumShowAck.VolBarStack:
                    eNxAck = EnumAck.VolBar;
                    break;
            }
            // A refresh for a kind other than the one on screen has nothing to redraw, unless the
            // volume bar owns the ack.
            if (fmBar.eShowShort == EnumShowShort.No & bUpdate && eMeterAck != eNxAck && !fmBar.bAckVolBar) {
                return;     // 消灯指示タイミングで表示すべきものがない
            }
            // Volume bar requests do not overwrite eMeterAck, so a later text refresh still knows
            // what the label shows.
            if (bVolBar) {
                eNxAck = EnumAck.VolBar;
            } else {
                eMeterAck = eNxAck;
            }

            float? fLevel = null;
            StringBuilder oStr = new StringBuilder();
            switch (eNxAck) {
                case (EnumAck.Fixed):
                    string sMute = "";
                    if (fmBar.bMuteNow) { sMute = "ミュート  "; }
                    fLevel = fmBar.fCurrentLevel(-3, null, false, true);
                    string sVol = fmBar.sVolumeLevel((float)fLevel, bDecibel, -3, true);

                    double dVolLimit = (double)oOther.VolLimit;     //audio endpoint 上限
                    double m_dVolMaxDecibel = 100;          //audio endpoint 本来の上限
                    if (bDecibel) {
                        m_dVolMaxDecibel = 0;
                    }

                    string sLimit = "";
                    string sUnit = "";
                    if (bDecibel) {
                        sUnit = fmBar.sDecibel;
                    }
                    // The limit text is added only when the limit lies at least 0.01 below the top
                    // (100, or 0 dB).
                    if (m_dVolMaxDecibel - dVolLimit >= 0.01) {
                        sLimit = string.Format("  制限 {0}{1}", oOther.VolLimit, sUnit);	// ・・・制限の大限を記載
                    }

                    string sShort = "";
                    if (fmBar.eState == EnumState.Auto) { sShort = "  自動"; } else if (fmBar.eState == EnumState.Silent) { sShort = "  消音"; } else if (fmBar.eState == EnumState.SilentA) { sShort = "  消音  自動"; }
                    oStr.Append(sMute).Append(sVol).Append(sLimit).Append(sShort);
                    break;
                case (EnumAck.Mute):
                    oStr.Append("ミュート");
                    if (!fmBar.bMuteNow) {
                        oStr.Append("解除");
                    }
                    break;
                case (EnumAck.State):
                    oStr.Append("自動");
                    if (fmBar.bVolAuto) {
                        oStr.Append("開始");
                    } else {
                        oStr.Append("終了");
                    }
                    break;
                case (EnumAck.Level):
                    fLevel = fmBar.fCurrentLevel(-3, null, false, true);
                    oStr.Append(fmBar.sVolumeLevel((float)fLevel, bDecibel, -3, true));

                    break;
                case (EnumAck.Limit):
                    oStr.Append("音量制限 ").Append(oOther.VolLimit);
                    if (bDecibel) {
                        oStr.Append(fmBar.sDecibel);
                    }
                    break;
                case (EnumAck.MuteLevel):
                    if (fmBar.bMuteNow) {
                        oStr.Append("ミュート  ");
                    }
                    oStr.Append(fmBar.sCurrentLevel(-3, null, false));
                    break;
                case (EnumAck.VolBar):
                    break;
                default:
                    oStr.Append("Error: eAck ").Append(eAck);
                    break;
            }
            if (eNxAck == EnumAck.VolBar) {
                bool bShow = false;
                int iX = 0;                                     // バー表示位置 X
                int iY = 0;                                     // バー表示位置 Y
                bool bBarMode = false;
                // The screen is taken from the meter's centre. The volume bar is kept inside that
                // screen's bounds when it is topmost, or inside the working area otherwise.
                Screen oScrMeter = Screen.FromPoint(new Point(oFmMeter.Left + oFmMeter.Width / 2, oFmMeter.Top + oFmMeter.Height / 2));
                Rectangle oRect2 = Library.Util.BoundsToExtend(oFmBar, oFmBar.TopMost ? oScrMeter.Bounds : oScrMeter.WorkingArea);
                // New placement is worked out only for a fresh ack. A refresh leaves the bar where
                // it is.
                if (!bUpdate) {
                    if (bVolBar) {
                        bool bFromMouse = oVolBar.BarMouse;
                        // A volume bar request either centres the bar on the mouse or leaves
                        // placement to ShowHideBar in bar mode.
                        bBarMode = !bFromMouse;
                        if (bFromMouse) {
                            bShow = true;
                            Point oPoint = Cursor.Position;
                            iX = oPoint.X - oFmBar.Width / 2;
                            iY = oPoint.Y - oFmBar.Height / 2;
                        }
                    } else {
                        EnumShowAck eAckPos = oVolMeter.ShowAck.Ack;
                        if (eAckPos == EnumShowAck.VolBar) {
                            bBarMode = true;     // 消灯処理中に Mouse Pos を調べなおすと余計な邪魔をされてしまう
                        } else {
                            bShow = true;
                            fmBar.eControl = EnumBar.Sound;     // メータでは直前のスライド位置を記憶しないため、EnumBar.Sound を直接セットした
                            // Each side mode puts the bar 1 px outside the meter and flips to the
                            // opposite side when it would leave the area. For example, VolBarUp
                            // falls back to just below the meter.
                            if (eAckPos == EnumShowAck.VolBarUp) {
                                // メータの上に表示
                                iX = oFmMeter.Left + (oFmMeter.Width - oFmBar.Width) / 2;
                                iY = oFmMeter.Top - oFmBar.Height - 1;
                                if (iY < oRect2.Top) {
                                    iY = oFmMeter.Bottom + 1;
                                }
                            } else if (eAckPos == EnumShowAck.VolBarDown) {
                                // メータの下に表示
                                iX = oFmMeter.Left + (oFmMeter.Width - oFmBar.Width) / 2;
                                iY = oFmMeter.Bottom + 1;
                                if (iY + oFmBar.Height > oRect2.Bottom) {
                                    iY = oFmMeter.Top - oFmBar.Height - 1;
                                }
                            } else if (eAckPos == EnumShowAck.VolBarLeft) {
                                // メータの左に表示
                                iX = oFmMeter.Left - oFmBar.Width - 1;
                                if (iX < oRect2.Left) {
                                    iX = oFmMeter.Right + 1;
                                }
                                iY = oFmMeter.Top + (oFmMeter.Height - oFmBar.Height) / 2;
                            } else if (eAckPos == EnumShowAck.VolBarRight) {
                                // メータの右に表示
                                iX = oFmMeter.Right + 1;
                                if (iX + oFmBar.Width > oRect2.Right) {
                                    iX = oFmMeter.Left - oFmBar.Width - 1;
                                }
                                iY = oFmMeter.Top + (oFmMeter.Height - oFmBar.Height) / 2;
                            } else {
                                // メータ上に表示
                                iX = oFmMeter.Left + (oFmMeter.Width - oFmBar.Width) / 2;
                                iY = oFmMeter.Top + (oFmMeter.Height - oFmBar.Height) / 2;
                            }

                        }
                    }
                }
                if (bShow) {
                    if (oOther.KeepInArea) {
                        Point oLocation;
                        oLocation = new Point(iX, iY);
                        if (Library.Util.bAdjustLocation(oLocation, oFmBar.Size, oRect2, out oLocation)) {   // 見切れてしまうなら調整する
                            iX = oLocation.X;
                            iY = oLocation.Y;
                        }
                    }
                    // The bar is moved only when its position changes, with fmBar.bIgnore raised
                    // so its move handler skips the change.
                    if (iX != oFmBar.Left || iY != oFmBar.Top) {
                        bool bIgnore = fmBar.bIgnore;     // fmBar.bIgnore 対策
                        fmBar.bIgnore = true;             // fmBar.bIgnore 対策
                        if (iX != oFmBar.Left) {
                            oFmBar.Left = iX;       // Size よりこちらが最上行にないとその都度 Move イベントが動いてしまう！
                        }
                        if (iY != oFmBar.Top) {
                            oFmBar.Top = iY;
                        }
                        fmBar.bIgnore = bIgnore;          // fmBar.bIgnore 対策
                    }
                }
                // ShowHideBar may change eShowShort, so the value is saved and put back.
                EnumShowShort eShowShort = fmBar.eShowShort;
                fmBar.ShowHideBar(true, bBarMode);
                fmBar.eShowShort = eShowShort;
                bAckShow = true;
                StopStartTmAck();
                return;
            }
            ResetAutoHide();
            string sText = oStr.ToString();
            // 音量上限や下限極値ならフォント色をアルタネイトさせる
            bool bLimitColor = false;
            // Limit colouring compares the level in display units with the minimum and the limit,
            // within 0.01. For example, a linear level of 0 gives 0 × 100 = 0, equal to dMin, so
            // the limit colours are used.
            if (fLevel != null) {
                double dMin = 0;
                double dMaxLimit = oOther.VolLimitScalar * 100;
                if (bDecibel) {
                    dMin = fmBar.oVolumeRange.MindB;
                    // Vistaだと極端に低い値までしか入らないパターンによって fmBar.oVolumeRange.MindB では正しい判定が出来なくなりそう。（Windows 10 では問題なかった）
                    if (oOther.DecibelBarMin) {
                        dMin = (double)oVolView.DecibelMin;
                    }
                    dMaxLimit = oOther.VolLimit_dB;
                }
                double dLevel = (double)fLevel;
                if (!bDecibel) {
                    dLevel *= 100;
                }
                bLimitColor = (Math.Abs(dLevel - dMin) < 0.01 || Math.Abs(dLevel - dMaxLimit) < 0.01);
            }

            // Ack 表示
            bool bResized = false;
            // The label is rewritten and re-centred only when it is new, its colour state changed
            // or its text changed.
            if (!bUpdate || bLimitColor != bLevelColorLimit || sText != oFmMeter.lbAck.Text) {
                oFmMeter.lbAck.Text = sText;
                oFmMeter.lbAck.Left = (oFmMeter.ClientRectangle.Width - oFmMeter.lbAck.Width) / 2;
                oFmMeter.lbAck.Top = (oFmMeter.ClientRectangle.Height - oFmMeter.lbAck.Height) / 2;
                // A negative left or top means the text is larger than the client area, and the
                // label is then not shown.
                bResized = (oFmMeter.lbAck.Left < 0 || oFmMeter.lbAck.Top < 0);
                if (bLimitColor != bLevelColorLimit) {
                    Color oFg = oVolMeter.ShowAck.ForeColor;
                    Color oBg = oVolMeter.ShowAck.BackColor;
                    if (bLimitColor) {
                        oFg = oVolMeter.ShowAck.LimitFgColor;
                        oBg = oVolMeter.ShowAck.LimitBgColor;
                    }
                    oFmMeter.lbAck.ForeColor = oFg;
                    oFmMeter.lbAck.BackColor = oBg;
                    bLevelColorLimit = bLimitColor;
                }
            }
            if (!bResized) {
                oFmMeter.lbAck.Show();
                bAckShow = true;
                StopStartTmAck();
            }
        }
        /// <summary>
        /// Toggles the title bar. Showing it stores BarHeight and makes the border sizable, hiding
        /// it restores the border chosen by the view setting and rescales the bars. Either way the
        /// form is shifted so the client area keeps its screen position.
        /// </summary>
        internal static void SwitchTitleBar() {
            bool bVisible = !oFmMeter.ControlBox;
            Point oPoint1 = oFmMeter.PointToScreen(fmBar.oPoint0);
            bool bIgnore = fmMeter.bIgnore;     // fmMeter.bIgnore 対策
            fmMeter.bIgnore = true;             // fmMeter.bIgnore 対策
            if (bVisible) {
                oVolMeter.BarHeight = oFmMeter.dpsBar0.Height;
                oFmMeter.Text = sMyName + " メータ";
                oFmMeter.ControlBox = bVisible;
                oFmMeter.FormBorderStyle = FormBorderStyle.Sizable;
                // ShowIcon is switched off and on again after the border change.
                oFmMeter.ShowIcon = false;
                oFmMeter.ShowIcon = true;
                if (oOther.KeepInArea && !oOther.KeepInAreaWob) {
                    bool bResized;
                    bResized = Library.Util.bAdjustLocation(oFmMeter);
                    if (bResized) {
                        fmBar.SaveLocation(oFmMeter, ref oFmMeterLoc, "SwitchTitleBar()");
                    }
                }
            } else {
                FormBorderStyle eBorder = FormBorderStyle.Sizable;
                if (oVolView.Transparent) {
                    eBorder = FormBorderStyle.None;
                }
                oFmMeter.FormBorderStyle = eBorder;
                oFmMeter.Text = "";
                oFmMeter.ControlBox = bVisible;
                ChangeBarSizeScale(true);   // タイトルバーの有無で表示領域が変わるためメータの大きさを変える必要がある
            }
            Point oPoint2 = oFmMeter.PointToScreen(fmBar.oPoint0);
            oFmMeter.Location = new Point(oFmMeter.Left + (oPoint1.X - oPoint2.X), oFmMeter.Top + (oPoint1.Y - oPoint2.Y));
            fmMeter.bIgnore = bIgnore;          // fmMeter.bIgnore 対策
            if (oFmPref.btMeterSzLoc.Visible) {
                fmPreference.WriteBtMeterSzLoc();
            }
        }
        /// <summary>
        /// Always stops tmAck first. In volume bar ack mode it also restores the bar's opacity and
        /// hides lbAck. Unless bStopOnly, it restarts with HideDelay seconds (bDelay) or the ack
        /// Duration, for example 2.5 s becomes 2500 ms.
        /// </summary>
        internal static void StopStartTmAck(bool bStopOnly = false, bool bDelay = false) {
            if (oFmMeter.tmAck.Enabled) {
                oFmMeter.tmAck.Stop();
            }
            eTmAck = EnumTmAck.None;
            if (fmBar.eShowShort != EnumShowShort.No || fmBar.bAckVolBar) {
                if (fmBar.oFmBar.Opacity != 1) {
                    fmBar.oFmBar.Opacity = 1;
                }
                if (oFmMeter.lbAck.Visible) {
                    oFmMeter.lbAck.Hide();
                }
            }
            if (bStopOnly) {
                return;
            }
            double dSec;
            if (bDelay) {
                eTmAck = EnumTmAck.Delay;
                dSec = oVolBar.HideDelay;
            } else {
                eTmAck = EnumTmAck.Show;
                dSec = oVolMeter.ShowAck.Duration;
            }
            oFmMeter.tmAck.Interval = (int)(dSec * 1000);
            oFmMeter.tmAck.Start();
        }
        internal static void ResetAutoHide() {
            // Restarts the low-level auto-close wait, so user activity on the meter postpones an
            // automatic close.
            oVolMeter.HideMeter.LevelLowState = false;
        }
        /// <summary>
        /// Takes a percentage of full scale: 100 gives 0 dB and 50 about -6.02 dB. Zero or negative
        /// input and anything below -100 dB return -100.
        /// </summary>
        internal static double dToDecibel(double dLinear) {
            if (dLinear <= 0) {
                return -100;
            } else {
                double dDecibel;
                dDecibel = 20 * Math.Log10(dLinear * 0.01);
                if (dDecibel < -100) {
                    dDecibel = -100;
                }
                return dDecibel;
            }
        }
        /// <summary>
        /// Inverse of 20·log10 without the percentage factor: 0 dB gives 1 and -20 dB gives 0.1.
        /// </summary>
        internal static double dToLinear(double dDecibel) {
            return Math.Pow(10, (dDecibel / 20.0));
        }
        private static Point oMousePoint = new Point(0, 0);
        private static Point oMousePointS = new Point(0, 0);
        /// <summary>
        /// Only ever grows the client height, to what MeterSize needs for the current bars. Width
        /// is left as it is.
        /// </summary>
        internal static void AdjustMesetSize() {
            int iWidth, iHeight;
            MeterSize(bSingleBar || (oVolMeter.MonoStereo && !MonoStData.bStereo), oFmMeter.dpsBar0.Width, oFmMeter.dpsBar0.Height, out iWidth, out iHeight);
            if (oFmMeter.ClientSize.Height < iHeight) {
                bool bIgnore = fmMeter.bIgnore;     // fmMeter.bIgnore 対策
                fmMeter.bIgnore = true;             // fmMeter.bIgnore 対策
                oFmMeter.ClientSize = new Size(oFmMeter.ClientSize.Width, iHeight);
                fmMeter.bIgnore = bIgnore;          // fmMeter.bIgnore 対策
            }
        }
        /// <summary>
        /// One shared gloss painter is attached to, or removed from, the level, peak and background
        /// layers of both bars according to the three gloss settings.
        /// </summary>
        internal void GlossBar() {
            ProgressODoom.GradientGlossPainter pGgpFg;
            ProgressODoom.GradientGlossPainter pGgpPk;
            ProgressODoom.GradientGlossPainter pGgpBg;
            pGgpFg = null;
            if(oVolMeter.GlossBarFg) {
                pGgpFg = this.gradientGlossPainter;
            }
            pGgpPk = null;
            if(oVolMeter.GlossBarPk) {
                pGgpPk = this.gradientGlossPainter;
            }
            pGgpBg = null;
            if(oVolMeter.GlossBarBg) {
                pGgpBg = this.gradientGlossPainter;
            }
            foreach(ProgressODoom.DualProgressBar oBar in new ProgressODoom.DualProgressBar[2] { this.dpsBar0, this.dpsBar1 }) {
                oBar.MasterPainter.GlossPainter = pGgpFg;
                oBar.ProgressPainter.GlossPainter = pGgpPk;
                oBar.BackgroundPainter.GlossPainter = pGgpBg;
            }
        }
        /// <summary>
        /// Arms no-sound detection for the selected item: due time now + Time, and threshold
        /// 10^(Level/20), for example -60 dB gives 0.001. With no item selected detection is turned
        /// off. Either way the timer interval is recomputed.
        /// </summary>
        internal static void NoSound() {
            if (oNoSound.iNoSound >= 0) {
                Params.VolSetgs.NoSoundItem oItem;
                oItem = oNoSound.oItems[oNoSound.iNoSound];
                oNoSound.dtExecute = DateTime.Now.AddSeconds(oItem.Time);
                oNoSound.fLevel = (float)Math.Pow(10, oItem.Level / 20);
                oNoSound.bNoSoundState = false;
                oNoSound.eNoSoundState = EnumNoSoundState.Detect;
            } else {
                oNoSound.eNoSoundState = EnumNoSoundState.Off;
            }
            SetMeterTimer();
        }
        internal static fmDialog oFmDialog = null;
        /// <summary>
        /// The reopen test in tmMeter_Tick waits until this time has passed.
        /// </summary>
        internal static DateTime dtIgnoreSound = DateTime.Now;
        /// <summary>
        /// Logs the detection and then either opens the confirmation dialog with a countdown of
        /// oItem.Dialog, which reports to NoSoundExecute(DialogResult), or runs the action at once.
        /// The preferences combo stays disabled until an outcome is handled.
        /// </summary>
        private void NoSoundDetected(Params.VolSetgs.NoSoundItem oItem) {
            DateTime dtNow = DateTime.Now;
            oFmPref.cmbNoSound.Enabled = false;
            string sMsg = string.Format("無音 {0}（{1} 秒間 {2} dB 以下）",
                Params.saNoSound[(int)oItem.Act], oItem.Time, oItem.Level);
            fmBar.Log(dtNow, EnumFlag.Other, sMsg, "");
            fmBar.WriteStatus(dtNow, EnumFlag.Other, sMsg, true, false);
            if (oItem.Dialog > 0) {
                oNoSound.eNoSoundState = EnumNoSoundState.Dialog;
                if (oFmDialog == null) {
                    // The dialog and its context menu items are created once and reused, so the
                    // menu items are not added again.
                    oFmDialog = new fmDialog();
                    oFmDialog.Text = sMyName + " 無音確認表示";
                    oFmDialog.Location = oNoSound.oLocDialog;
                    oFmDialog.StartPosition = oNoSound.bLocDialog ? FormStartPosition.Manual : FormStartPosition.CenterScreen;
                    oFmDialog.btLeft.Text = "即開始(&I)";
                    oFmDialog.btCenter.Text = "再試行(&R)";
                    oFmDialog.btRight.Text = "キャンセル(&C)";
                    oFmDialog.btLeft.Tag = DialogResult.OK;
                    oFmDialog.btCenter.Tag = DialogResult.Retry;
                    oFmDialog.btRight.Tag = DialogResult.Cancel;
                    oFmDialog.ContextMenuStrip = ctmDialog;
                    ctmDialogTopMost = Library.Util.AddMenuItem(ctmDialog, "常に最前面に表示", "T", null, true, false, false, false);
                    ctmDialogCopy = Library.Util.AddMenuItem(ctmDialog, "画面文字列をコピー", "C", null, true, false, false, false);
                    ctmDialogPreference = Library.Util.AddMenuItem(ctmDialog, "無音設定", "R", null, true, false, false, false);
                    ctmDialogHelp = Library.Util.AddMenuItem(ctmDialog, "説明表示", "H", null, true, false, false, false);
                }
                oFmDialog.bKeepInArea = oOther.KeepInArea;
                oFmDialog.TopMost = true;
                string sKind = Params.saNoSound[(int)oItem.Act];
                // Program actions add a line with the program and its parameters, shortened to 48
                // characters.
                string sStartProgram = oItem.Act == EnumNoSound.Program ? Library.Util.sLimit("プログラム：" + oItem.Program + " " + oItem.Param, 48, "...") + "\r\n" : "";
                oFmDialog.lbMessage.Text = string.Format(
                    "無音を検出しました。（{0} 秒間 {1} dB 以下）\r\n{2}を開始します。\r\n{3}\r\n［{4}］直ぐに開始します。\r\n［{5}］開始せずに再度検出を試みます。\r\n［{6}］中止します。\r\n\n応答がないと時間経過で開始します。",
                    oItem.Time, oItem.Level, sKind, sStartProgram, oFmDialog.btLeft.Text, oFmDialog.btCenter.Text, oFmDialog.btRight.Text
                    ).Replace("(&", "(");
                // The callback receives the button pressed. NoSoundExecute treats Yes as the
                // countdown running out.
                oFmDialog.Show(null, System.Drawing.SystemIcons.Information, oItem.Dialog, new fmDialog.OnDialogClosed(NoSoundExecute), "開始予定時刻");
            } else {
                NoSoundExecute();
                oFmPref.cmbNoSound.Enabled = true;
            }
        }
        /// <summary>
        /// OK and Yes (timeout) run the action, Retry re-arms detection, and anything else
        /// deselects the no-sound item by choosing combo index 0.
        /// </summary>
        private void NoSoundExecute(DialogResult eResult) {
            DateTime dtNow = DateTime.Now;
            fmDialog oDialog = oFmDialog;
            string sButton;
            char cKey;
            switch (eResult) {
                case DialogResult.OK:
                    sButton = fmBar.sSplitClicked(oDialog.btLeft.Text, out cKey, false);
                    break;
                case DialogResult.Retry:
                    sButton = fmBar.sSplitClicked(oDialog.btCenter.Text, out cKey, false);
                    break;
                case DialogResult.Yes:
                    sButton = "時間経過";
                    break;
                default:
                    sButton = fmBar.sSplitClicked(oDialog.btRight.Text, out cKey, false);
                    break;
            }
            fmBar.Log(dtNow, EnumFlag.Other, "無音確認表示応答 " + sButton, "");
            switch (eResult) {
                case DialogResult.OK:
                    NoSoundExecute();
                    break;
                case DialogResult.Retry:
                    oFmPref.cmbNoSound.Enabled = true;
                    NoSound();
                    break;
                case DialogResult.Yes:
                    NoSoundExecute();
                    break;
                default:
                    oFmPref.cmbNoSound.SelectedIndex = 0;
                    break;
            }
            oFmPref.cmbNoSound.Enabled = true;
        }
        /// <summary>
        /// Runs the selected action. Logoff, shutdown and reboot first write the settings file and
        /// mark the program to close only. The exit flags are 0, 1 or 2 for the action ORed with 4
        /// or 16 for the force state, for example a forced reboot gives 2 | 4 = 6.
        /// </summary>
        private static void NoSoundExecute() {
            oNoSound.eNoSoundState = EnumNoSoundState.Execute;
            bool bSuccess = true;
            string sError = "";
            Params.VolSetgs.NoSoundItem oItem = oNoSound.oItems[oNoSound.iNoSound];
            switch (oItem.Act) {
                case EnumNoSound.Program:
                    if (oItem.Program != "") {
                        bSuccess = fmBar.bRunProgram(oItem.Program, oItem.Param, EnumSilent.None, "?", "?", "?", "?");
                    }
                    break;
                case EnumNoSound.Sleep:
                case EnumNoSound.Hibernate:
                    Library.Util.SetSuspendState(oItem.Act == EnumNoSound.Sleep ? PowerState.Suspend : PowerState.Hibernate, oItem.Force == CheckState.Checked, false);
                    break;
                case EnumNoSound.Logoff:
                case EnumNoSound.Shutdown:
                case EnumNoSound.Reboot:
                    if (Params.bWriteIniFile(out sError) == false) {
                        MessageBox.Show(sError, sMyName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    fmBar.eCloseRequest = EnumCloseRequest.CloseOnly;
                    int iFlag = 0;
                    switch (oItem.Act) {
                        case EnumNoSound.Shutdown: iFlag = 1; break;
                        case EnumNoSound.Reboot: iFlag = 2; break;
                    }
                    int iForce = 0;
                    switch (oItem.Force) {
                        case CheckState.Checked: iForce = 4; break;
                        case CheckState.Indeterminate: iForce = 16; break;
                    }
                    bSuccess = Library.ExitWin.DoExitWindowsEx(iFlag | iForce);
                    break;
            }
            oFmPref.cmbNoSound.Enabled = true;
            // A non-repeating item, or a failed action, is deselected. A repeating one stays
            // selected for the next detection.
            if (!oItem.Repeat || !bSuccess) {
                oFmPref.cmbNoSound.SelectedIndex = 0;
            }
            string sMsg = string.Format("無音 {0}{1}", Params.saNoSound[(int)oItem.Act], bSuccess ? "完了" : "失敗");
            DateTime dtNow = DateTime.Now;
            fmBar.Log(dtNow, EnumFlag.Other, sMsg, sError);
            fmBar.WriteStatus(dtNow, EnumFlag.Other, sMsg, false, true);
        }
        /// <summary>
        /// Forces the peak text to be rewritten on the next tick by making dPeakPrev NaN for one
        /// bar, or for both when iBar is neither 0 nor 1.
        /// </summary>
        internal static void ReqestWritePeak(int iBar = -1) {
            if (iBar == 0 || iBar == 1) {
                dPeakPrev[iBar] = double.NaN;
            } else {
                dPeakPrev[0] = double.NaN;
                dPeakPrev[1] = double.NaN;
            }
        }
        /// <summary>
        /// Last peak value written into each label. NaN at start ensures the first tick writes
        /// text.
        /// </summary>
        private static double[] dPeakPrev = new double[2] { double.NaN, double.NaN };
        private static DateTime[] dtPeakReset = new DateTime[2];
        /// <summary>
        /// Builds the text added after the peak maximum: span from reset to maximum, time of the
        /// maximum, reset time marked R, or combinations. Spans under a day show as H:mm:ss, longer
        /// ones are prefixed with whole days, for example 1 day 2 h 3 min 4 s gives "  1 2:03:04".
        /// </summary>
        internal static string sPeakMaxDate(EnumPeakDate ePeakDate, int iBar) {
            string sPeakMax = null;
            TimeSpan oTimeSpan;
            switch (ePeakDate) {
                case EnumPeakDate.Span:
                    oTimeSpan = dtPeakMax[iBar] - dtPeakReset[iBar];
                    if (oTimeSpan < new TimeSpan(1, 0, 0, 0)) {
                        sPeakMax = "  " + (DateTime.MinValue.Date + oTimeSpan).ToString("H:mm:ss");
                    } else {
                        sPeakMax = string.Format("  {0} {1:H:mm:ss}", (int)oTimeSpan.TotalDays, DateTime.MinValue.Date + oTimeSpan);
                    }
                    break;
                case EnumPeakDate.Secs:
                    double dPassed = (dtPeakMax[iBar] - dtPeakReset[iBar]).TotalSeconds;
                    // Second counts below 10 keep one decimal (7.2 gives "  7.2"). Larger ones are
                    // rounded and grouped, for example 1234.6 gives "  1,235".
                    sPeakMax = dPassed.ToString(dPassed < 10 ? @"'  '0.0" : @"'  '#,0");
                    break;
                case EnumPeakDate.Date:
                    sPeakMax = ("  " + dtPeakMax[iBar].ToString("H:mm:ss"));
                    break;
                case EnumPeakDate.SpanDate:
                    oTimeSpan = dtPeakMax[iBar] - dtPeakReset[iBar];
                    if (oTimeSpan < new TimeSpan(1, 0, 0, 0)) {
                        sPeakMax = "  " + (DateTime.MinValue.Date + oTimeSpan).ToString("H:mm:ss") + "  " + dtPeakMax[iBar].ToString("H:mm:ss");
                    } else {
                        sPeakMax = string.Format("  {0} {1:H:mm:ss}  {2:H:mm:ss}", (int)oTimeSpan.TotalDays, DateTime.MinValue.Date + oTimeSpan, dtPeakMax[iBar]);
                    }
                    break;
                case EnumPeakDate.SecsDate:
                    dPassed = (dtPeakMax[iBar] - dtPeakReset[iBar]).TotalSeconds;
                    sPeakMax = string.Format(dPassed < 10 ? "  {0:0.0}  {1:H:mm:ss}" : "  {0:#,0}  {1:H:mm:ss}", dPassed, dtPeakMax[iBar]);
                    break;
                case EnumPeakDate.SpanReset:
                    oTimeSpan = dtPeakMax[iBar] - dtPeakReset[iBar];
                    if (oTimeSpan < new TimeSpan(1, 0, 0, 0)) {
                        sPeakMax = string.Format("  {0:H:mm:ss}  R{1:H:mm:ss}", DateTime.MinValue.Date + oTimeSpan, dtPeakReset[iBar]);
                    } else {
                        sPeakMax = string.Format("  {0} {1:H:mm:ss}  R{2:H:mm:ss}", (int)oTimeSpan.TotalDays, DateTime.MinValue.Date + oTimeSpan, dtPeakReset[iBar]);
                    }
                    break;
                case EnumPeakDate.SecsReset:
                    dPassed = (dtPeakMax[iBar] - dtPeakReset[iBar]).TotalSeconds;
                    sPeakMax = string.Format(dPassed < 10 ? "  {0:0.0}  R{1:H:mm:ss}" : "  {0:#,0}  R{1:H:mm:ss}", dPassed, dtPeakReset[iBar]);
                    break;
                case EnumPeakDate.DateReset:
                    sPeakMax = string.Format("  {0:H:mm:ss}  R{1:H:mm:ss}", dtPeakMax[iBar], dtPeakReset[iBar]);
                    break;
                case EnumPeakDate.SpanDateReset:
                    oTimeSpan = dtPeakMax[iBar] - dtPeakReset[iBar];
                    if (oTimeSpan < new TimeSpan(1, 0, 0, 0)) {
                        sPeakMax = string.Format("  {0:H:mm:ss}  {1:H:mm:ss}  R{2:H:mm:ss}", DateTime.MinValue.Date + oTimeSpan, dtPeakMax[iBar], dtPeakReset[iBar]);
                    } else {
                        sPeakMax = string.Format("  {0} {1:H:mm:ss}  {2:H:mm:ss}  R{3:H:mm:ss}", 
                                (int)oTimeSpan.TotalDays, DateTime.MinValue.Date + oTimeSpan, dtPeakMax[iBar], dtPeakReset[iBar]);
                    }
                    break;
                case EnumPeakDate.SecsDateReset:
                    dPassed = (dtPeakMax[iBar] - dtPeakReset[iBar]).TotalSeconds;
                    sPeakMax = string.Format(dPassed < 10 ? "  {0:0.0}  {1:H:mm:ss}  R{2:H:mm:ss}" : "  {0:#,0}  {1:H:mm:ss}  R{2:H:mm:ss}", 
                            dPassed, dtPeakMax[iBar], dtPeakReset[iBar]);
                    break;
            }
            return sPeakMax;
        }
        internal static void ShowPeakMax(Form oForm) {
            fmBar.ShowTooltip(oForm, "ピークの最大", "ピークの最大", sPeakMax(), ToolTipIcon.Info);
        }
        /// <summary>
        /// Tooltip text for the peak maxima: one line per bar, or only bar 0 in single layout. A
        /// bar with a pending reset shows the reset word instead of a value.
        /// </summary>
        private static string sPeakMax() {
            string sPeakMax;
            if (oFmMeter == null || !oFmMeter.Visible || dPeakMax[0] == double.NaN) {
                sPeakMax = "メータ非表示中は値を取得していません。";
            } else {
                string[] sNumMax = new string[2];
                string[] sDateMax = new string[2];
                bool bSingle = bSingleBar || (oVolMeter.MonoStereo && !MonoStData.bStereo);
                // The tooltip uses only the Date or SecsDate formats, chosen by PeakDateSecs,
                // whatever the peak label format is.
                EnumPeakDate ePeakDate = oVolMeter.PeakDateSecs ? EnumPeakDate.SecsDate : EnumPeakDate.Date;
                for (int iBar = 0; iBar < 2; iBar++) {
                    if (bResetRequest[iBar] == true) {
                        sNumMax[iBar] = "リセット";
                    } else {
                        if (oVolMeter.Decibel) {
                            sNumMax[iBar] = dPeakMax[iBar] < -80 ? "※" : dPeakMax[iBar].ToString(fmBar.sVolFmt) + fmBar.sDecibel;
                        } else {
                            double dPeak = dPeakMax[iBar] < 0 ? 0 : dPeakMax[iBar];
                            sNumMax[iBar] = dPeak.ToString(fmBar.sVolFmt);
                        }
                        sDateMax[iBar] = sPeakMaxDate(ePeakDate, iBar);
                    }
                    if (bSingle) {
                        break;
                    }
                }
                if (bSingle) {
                    sPeakMax = sNumMax[0] + sDateMax[0];

                } else {
                    sPeakMax = sNumMax[0] + sDateMax[0] + "\r\n" + sNumMax[1] + sDateMax[1];
                }
            }
            return sPeakMax;
        }
        /// <summary>
        /// The tooltip is refreshed only while it is the one showing the peak maximum, which is
        /// recognised by its Tag string.
        /// </summary>
        internal static void UpdateTooltipPeakMax() {
            Library.TooltipA oTooltip = fmBar.oTooltipA;
            if (oTooltip != null) {
                if (oTooltip.Tag is string) {
                    if ((string)oTooltip.Tag == "ピークの最大") {
                        oTooltip.UpdateView(oOther.TtTitle != EnumTtTitle.None ? "ピークの最大" : null, sPeakMax(), oOther.TtTitle == EnumTtTitle.None ? ToolTipIcon.None : ToolTipIcon.Info);
                    }
                }
            }
        }
        /// <summary>
        /// Load applies appearance in order (gloss, settings, transparency, border), starts the
        /// timer, requests a peak reset, sizes and lays out the form, then stores the location and
        /// the first-run defaults. bIgnore is lowered only at the very end.
        /// </summary>
        private void fmMeter_Load(object sender, EventArgs e) {
            GlossBar();
            ApplySettings();
            SetTransparent();
            if (!oVolMeter.Transparent) {
                SetBorder();
            }
            SetMeterTimer();
            ResetMeterValue();

            // 最小限のメータ表示のためにとりあえず高さに最小値をセットする、Appearance で値をもう一度更新する
            dpsBar0.Height = oVolMeter.BarHeight;

            // The fixed minimum applies only when font sizes follow the form size; with fixed font
            // sizes the computed minimum is used.
            SetMinimumSize(!oOther.FixFontSize);
            ChangeBarSizeScale(true);
            // 位置を再度記憶する、やらないと一度はじくと Location を見られなくなるので画面位置が特定不能となる
            fmBar.SaveLocation(this, ref oFmMeterLoc, "fmMeter_Load()");

            // 最小化 Size はロードすぐ記録させる
            if (oVolMeter.SizeDefault.Width == 0) {
                oVolMeter.SizeDefault = this.ClientSize;
            }

            // 取消し行動は、登録なしなら現在の位置・大きさを記録しておく
            if (oVolMeter.oClose.Width == 0) {
                fmPreference.MeterSaveLocAndSize();
            }

            // フォントサイズ比率
            if (oOther.SizeRatio[6] <= 0) {
                fmBar.SaveSizeRatio(EnumTarget.Meter);
            }

            fmMeter.bIgnore = false;
        }
        /// <summary>
        /// A close by the user only hides the meter unless bCloseForm is set. A real close stops
        /// the meter timer and removes the wheel handler.
        /// </summary>
        private void fmMeter_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing && !bCloseForm) {          // この条件下で画面操作による終了を回避する
                ShowHideMeter(false);
                e.Cancel = true;
                return;
            }
            if (tmMeter.Enabled) {
                tmMeter.Stop();
            }

            // dpsBar で MouseWheel が拾えないので代わりに fmMeter の MouseWheel を拾って fmBar に回している。それを元に戻す。
            this.MouseWheel -= new MouseEventHandler(fmMeter_MouseWheel);
            Library.Util.DisposeMenuItems(ctmDialog);
        }
        private void fmMeter_DoubleClick(object sender, EventArgs e) {
            SwitchTitleBar();
        }
        private void fmMeter_KeyUp(object sender, KeyEventArgs e) {
            fmBar.oFmBar.fmBar_KeyUp(sender, e);
        }
        private void fmMeter_KeyDown(object sender, KeyEventArgs e) {
            fmBar.oFmBar.fmBar_KeyDown(sender, e);
        }
        internal void fmMeter_MouseWheel(object sender, MouseEventArgs e) {
            fmBar.oFmBar.fmBar_MouseWheel(sender, e);
            ResetAutoHide();
        }
        /// <summary>
        /// Ignored during programmatic moves. During a user resize the location is not reverted.
        /// Any real move clears eCancel, so the next RevertLocAndSize is not taken as an undo.
        /// </summary>
        private void fmMeter_LocationChanged(object sender, EventArgs e) {
            if (!bIgnore) {
                if (!bResizing) {
                    // Minimize や Restore では呼ばれない
                    fmBar.RevertLocationIfChanged(this, oFmMeterLoc, true);
                }
                if (oFmPref.btMeterSzLoc.Visible) {
                    fmPreference.WriteBtMeterSzLoc();
                }
                oVolMeter.eCancel = EnumClose.None;
            }
        }
        private void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            fmBar.oFmBar.Control_PreviewKeyDown(sender, e);
            ResetAutoHide();
        }
        /// <summary>
        /// Only the left button starts a possible drag or click. The client point gives the drag
        /// offset and the screen point lets MouseUp tell a click from a move.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e) {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) { // 左クリック以外
                return;
            }
            oMousePoint = e.Location;
            oMousePointS = ((Control)sender).PointToScreen(oMousePoint);
            bMouseDown = true;
            bDragMove = false;
        }
        private static bool bDragMove = false;
        /// <summary>
        /// Moves the form by the pointer's offset from the press point. Because the form moves with
        /// the pointer, that offset stays relative to the control.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e) {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) { // 左クリック以外
                return;
            }
            if (!oOther.MoveDrag || !bMouseDown) {
                return;
            }

            // 移動判定
            int iDiffX = e.X - oMousePoint.X;
            int iDiffY = e.Y - oMousePoint.Y;
            if (!bDragMove) {
                // Dragging starts only once the pointer has moved 10 px from the press point, for
                // example 6 right and 8 down gives exactly 10.
                bDragMove = (Math.Sqrt((iDiffX * iDiffX) + (iDiffY * iDiffY)) >= 10);
                if (!bDragMove) {
                    return;
                }
            }
            oVolMeter.eCancel = EnumClose.None;
            Point oLocation = new Point(this.Left + iDiffX, this.Top + iDiffY);
            if (oOther.KeepInArea) {
                // 画面ギリギリまで余白を利用する設定とする
                Screen oScreen = Screen.FromControl(this);
                // With KeepInArea the form is kept inside the whole screen bounds when topmost, or
                // the working area otherwise.
                Rectangle oArea = Library.Util.BoundsToExtend(this, (this.TopMost ? oScreen.Bounds : oScreen.WorkingArea));
                Library.Util.bAdjustLocation(oLocation, this.Size, oArea, out oLocation);
            }
            bool bIgnore = fmMeter.bIgnore;     // fmMeter.bIgnore 対策
            fmMeter.bIgnore = true;             // fmMeter.bIgnore 対策
            this.Location = oLocation;
            fmMeter.bIgnore = bIgnore;          // fmMeter.bIgnore 対策
            fmBar.SaveLocation(this, ref oFmMeterLoc, "Control_MouseMove");
            if (oFmPref.btMeterSzLoc.Visible) {
                fmPreference.WriteBtMeterSzLoc();
            }
        }
        private static bool bResizing = false;
        private static bool bMouseDown = false;
        private void dpsBar_DoubleClick(object sender, EventArgs e) {
            lbPeak_DoubleClick(sender, e);
        }
        private void fmMeter_ResizeBegin(object sender, EventArgs e) {
            bResizing = true;
        }
        /// <summary>
        /// After a user resize the form is kept in the area, its location and fonts are saved, and
        /// a visible text ack is re-centred. All of this is skipped while bIgnore is set.
        /// </summary>
        private void fmMeter_ResizeEnd(object sender, EventArgs e) {
            bResizing = false;
            if (bIgnore) {
                return;
            }
            if (oOther.KeepInArea) {
                bIgnore = true;
                Library.Util.bAdjustLocation(this);
                bIgnore = false;
            }
            fmBar.SaveLocation(this, ref oFmMeterLoc, "fmMeter_ResizeEnd()");
            if (oFmPref.btMeterSzLoc.Visible) {
                fmPreference.WriteBtMeterSzLoc();
            }
            if (lbAck.Visible && bAckShow && !fmBar.bAckVolBar) {
                UpdateMeterAck(false, eMeterAck);
            }
            if (!oOther.FixFontSize && oFmPref.btMeterFont.Visible) {
                fmPreference.WriteFont(EnumTarget.Meter);
            }
        }
        /// <summary>
        /// Client height that drives font scaling: the client height minus the gaps, plus one bar
        /// height when bStereo is asked for a single layout, so sizes match the stereo ratio. The
        /// result is at least 1.
        /// </summary>
        internal static int iHeightResizable(bool bStereo) {
            int iHeight = oFmMeter.ClientSize.Height - oVolMeter.SpaceForm;
            bool bSingle = bSingleBar || (oVolMeter.MonoStereo && !MonoStData.bStereo);
            if (!bSingle) {     // bSingleBar だったらバーの隙間はないので不要
                iHeight -= oVolMeter.SpaceBar;
            }
            if (!oVolMeter.MeterAxis) {
                iHeight -= oVolMeter.SpaceForm;
            }
            if (bSingle && bStereo) {
                iHeight += oFmMeter.dpsBar0.Height;
            }
            return Math.Max(iHeight, 1);    // 戻り値が int で計算結果が 0 だと UpdateFontSize 部分で問題がでる
        }
        /// <summary>
        /// When fonts follow the form size, each meter font is set to the resizable height divided
        /// by its stored ratio (SizeRatio slots 6 to 9), for example 60 / 5 = 12. Bars and ticks
        /// are then laid out again.
        /// </summary>
        private void fmMeter_ClientSizeChanged(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            if (!oOther.FixFontSize) {
                float fHeightResizable = iHeightResizable(true);
                float[] fSizeNow = oOther.SizeRatio;
                var oFonts = new System.Collections.Generic.List<Font> { };
                fmBar.UpdateFontSize(ref oVolMeter.PeakFont, fHeightResizable / fSizeNow[6], oFonts);
                fmBar.UpdateFontSize(ref oVolMeter.ShowAck.Font, fHeightResizable / fSizeNow[7], oFonts);
                fmBar.UpdateFontSize(ref oVolMeter.AxisFont, fHeightResizable / fSizeNow[8], oFonts);
                fmBar.UpdateFontSize(ref oVolMeter.MeterFont, fHeightResizable / fSizeNow[9], oFonts);
                ApplySettings();
                for (int i = 0; i < oFonts.Count; i++) {
                    fmBar.DisposeFont(oFonts[i]);
                }
            }
            ChangeBarSizeScale();
            if (lbAck.Visible && bAckShow && !fmBar.bAckVolBar) {
                UpdateMeterAck(false, eMeterAck);
            }
        }
        /// <summary>
        /// A release at the same screen point as the press counts as a click: it hides a
        /// short-shown volume bar and shows the fixed ack.
        /// </summary>
        private void Control_MouseUp(object sender, MouseEventArgs e) {
            bMouseDown = false;
            if (oMousePointS == ((Control)sender).PointToScreen(e.Location)) {
                if (fmBar.eShowShort != EnumShowShort.No) {
                    fmBar.ShowHideBar(false);
                }
                ResetAutoHide();
                UpdateMeterAck(false, EnumAck.Fixed);
            }
        }
        /// <summary>
        /// A plain double-click opens the peak number setting. Shift resets both bars, Ctrl resets
        /// only the clicked bar (bar 1 for dpsBar1 or lbPeak1), and Alt toggles the title bar.
        /// </summary>
        private void lbPeak_DoubleClick(object sender, EventArgs e) {
            switch(Control.ModifierKeys) {
                case Keys.None: 
                    fmBar.PrefControl(oFmPref.cmbMeterPeakNum, 0.25, true);
                    break;
                case Keys.Shift: 
                    ResetMeterValue();
                    return;
                case Keys.Control:
                    int iBalance = 0;
                    if(sender == dpsBar1 || sender == lbPeak1) {
                        iBalance = 1;
                    }
                    ResetMeterValue(iBalance);
                    return;
                case Keys.Alt:
                    SwitchTitleBar();
                    return;
            }
        }
        /// <summary>
        /// States of tmAck: showing for its duration, pointer over the ack, waiting after the
        /// pointer left, or fading the volume bar.
        /// </summary>
        internal enum EnumTmAck {
            None,
            Show,
            MousePos,
            Delay,
            Opacity,
        }
        /// <summary>
        /// Kind of text ack currently on the meter. UpdateMeterAck and the resize handlers use it
        /// to redraw the same kind.
        /// </summary>
        internal static EnumAck eMeterAck = EnumAck.None;
        private static bool bLevelColorLimit = false;
        internal static EnumTmAck eTmAck = EnumTmAck.None;
        /// <summary>
        /// While the pointer is over the meter, the bar or its context menu, the ack is kept on by
        /// polling every 50 ms. Once the pointer leaves, MousePos becomes Delay (HideDelay
        /// seconds). An ended show or delay either hides lbAck or starts the volume bar fade.
        /// </summary>
        private void tmAck_Tick(object sender, EventArgs e) {
            bool bVolBar = (fmBar.eShowShort != EnumShowShort.No || fmBar.bAckVolBar);    // 専用音量表示
            int iInterval = 0;
            bool bHide = false;

            bool bPointOn;

            //--- マウス位置に対する反応だけが対象のテスト

            bPointOn = fmBar.oFmBar.bFmBarContextMenu;
            if (!bPointOn) {
                // 音量バーにロジックが混在するので注意。必要なら引数を増やして判定を入れていく。
                if (bVolBar) {
                    bPointOn = (fmBar.eShowShort == EnumShowShort.A && Library.Util.bOnControl(Cursor.Position, fmBar.oFmBar, true));
                } else {
                    bPointOn = Library.Util.bOnControl(Cursor.Position, oFmMeter, true);
                }
            }
            if (bPointOn) {   // オーバーして常駐化
                if (bVolBar) {
                    if (fmBar.oFmBar.Opacity != 1) {
                        fmBar.oFmBar.Opacity = 1;
                    }
                } else {
                    ResetAutoHide();
                }
                eTmAck = EnumTmAck.MousePos;
                iInterval = 50;
            } else {                          // オーバーの必要なし＝消灯処理へ
                switch (eTmAck) {
                    case EnumTmAck.Show:
                    case EnumTmAck.Delay:
                        if (bVolBar) {
                            eTmAck = EnumTmAck.Opacity;
                            iInterval = oVolBar.OpacityInterval;
                            bHide = true;
                        } else {
                            eTmAck = EnumTmAck.None;
                            oFmMeter.lbAck.Hide();
                            bAckShow = false;
                        }
                        break;
                    case EnumTmAck.MousePos:
                        eTmAck = EnumTmAck.Delay;
                        iInterval = (int)(oVolBar.HideDelay * 1000);
                        break;
                    case EnumTmAck.Opacity:
                        bHide = true;
                        break;
                }
            }

            //--- 音量バーの扱い

            if (bHide) {
                // Each fade tick lowers opacity by HideSpeed × OpacityInterval / 1000, for example
                // 2 × 50 / 1000 = 0.1, so the bar fades out in about ten ticks and is hidden once
                // opacity would go below 0.
                double dOp = fmBar.oFmBar.Opacity - oVolBar.HideSpeed * oVolBar.OpacityInterval * 0.001;
                if (dOp < 0) {
                    eTmAck = EnumTmAck.None;
                    fmBar.ShowHideBar(false);
                    bAckShow = false;
                } else {
                    fmBar.oFmBar.Opacity = dOp;
                }
            }

            //--- 連携先

            if (eTmAck == EnumTmAck.None) {
                tmAck.Stop();
            } else {
                // The timer is restarted only when the new interval differs, and a zero interval
                // keeps the current one.
                if (iInterval > 0 && iInterval != tmAck.Interval) {
                    tmAck.Stop();
                    tmAck.Interval = iInterval;
                    tmAck.Start();
                }
            }
        }
        /// <summary>
        /// With MouseEnter enabled, entering pauses the running ack timer, or shows the fixed ack
        /// if nothing is shown.
        /// </summary>
        private void Control_MouseEnter(object sender, EventArgs e) {
            if (!oVolMeter.ShowAck.MouseEnter) {
                return;
            }
            ResetAutoHide();
            if (bAckShow) {
                StopStartTmAck(true);
            } else {
                UpdateMeterAck(false, EnumAck.Fixed);
            }
        }
        /// <summary>
        /// Leaving restarts the ack's show timer, so the ack disappears after its duration.
        /// </summary>
        private void Control_MouseLeave(object sender, EventArgs e) {
            if (!oVolMeter.ShowAck.MouseEnter) {
                return;
            }
            if (bAckShow) {
                StopStartTmAck();
            }
        }
        private void lbAck_DoubleClick(object sender, EventArgs e) {
            if (oVolView.OnlyMain) {
                return;
            }
            fmBar.PrefControl(oFmPref.cmbMeterAck, 0.3, true);
        }
        private void lbTick_DoubleClick(object sender, EventArgs e) {
            if (oVolView.OnlyMain) {
                return;
            }
            fmBar.PrefControl(oFmPref.cxMeterAxsis, 0.3, true);
        }
        /// <summary>
        /// Draws each tick's border in the axis colour, replacing the border style removed in the
        /// constructor.
        /// </summary>
        private void Tick_Paint(object sender, PaintEventArgs e) {
            Label oLabel = (Label)sender;
            ControlPaint.DrawBorder(e.Graphics, oLabel.DisplayRectangle, 
                oVolMeter.AxisColor, ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// Handles the confirmation dialog's menu: toggle topmost, copy the message with a
        /// timestamp and the button labels, open the no-sound settings, or show help.
        /// </summary>
        private void ctmDialog_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            ctmDialog.Hide();
            ToolStripItem oItem = e.ClickedItem;
            if (oItem == ctmDialogTopMost) {
                oFmDialog.TopMost = !oFmDialog.TopMost;
                ctmDialogTopMost.Checked = oFmDialog.TopMost;
            } else {
                if (oItem == ctmDialogCopy) {
                    Library.Util.bWriteToClipboard((string.Format(
                        "コピー日時：{0:yyyy/MM/dd HH:mm:ss}\r\n{1}\r\n{2}\r\n\r\n［{3}］［{4}］［{5}]\r\n",
                        DateTime.Now, oFmDialog.lbMessage.Text, oFmDialog.lbTime.Text,
                        oFmDialog.btLeft.Text, oFmDialog.btCenter.Text, oFmDialog.btRight.Text)).Replace("(&", "("));
                } else if (oItem == ctmDialogPreference) {
                    oFmPref.ShowPreference(EPref.NoSound);
                } else {
                    if (oItem == ctmDialogHelp) {
                        fmBar.bShowHelp(EHelp.PrefNoSound, true);
                    }
                }
            }
        }
        private void ctmDialog_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            e.Cancel = false;
            ctmDialogTopMost.Checked = oFmDialog.TopMost;
        }

        //------------------------ WndProc modifier 
        private void fmMeter_Shown(object sender, EventArgs e) {
            // Tags the window handle as the meter through EeSilent.SetUSERDATA once the form is
            // first shown.
            EeSilent.SetUSERDATA(Handle, EUserData.fmMeter);
        }

        // Windows フォーム デザイナで生成されたコード ***************************************************************************************************
        // メモ：以下のプロシージャはWindows フォーム デザイナで必要です。
        // 変更するには、Windows フォーム デザイナを使用してください。
        // コード エディタを使用して変更しないでください。
        protected override void Dispose(bool disposing) {
            // Disposes the designer container, which holds both timers and the dialog context
            // menu.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both bars use Maximum 10000, the meter timer starts at 50 ms and tmAck
        /// at 3000 ms, and the form, bars and labels share the same mouse, key and double-click
        /// handlers.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tmMeter = new System.Windows.Forms.Timer(this.components);
            this.lbTick0 = new System.Windows.Forms.Label();
            this.lbTick1 = new System.Windows.Forms.Label();
            this.lbTick2 = new System.Windows.Forms.Label();
            this.lbTick3 = new System.Windows.Forms.Label();
            this.lbTick4 = new System.Windows.Forms.Label();
            this.lbTick5 = new System.Windows.Forms.Label();
            this.lbTick6 = new System.Windows.Forms.Label();
            this.lbPeak0 = new System.Windows.Forms.Label();
            this.lbPeak1 = new System.Windows.Forms.Label();
            this.lbTick7 = new System.Windows.Forms.Label();
            this.lbTick8 = new System.Windows.Forms.Label();
            this.lbAck = new System.Windows.Forms.Label();
            this.tmAck = new System.Windows.Forms.Timer(this.components);
            this.lbTick9 = new System.Windows.Forms.Label();
            this.lbForMinimumSize = new System.Windows.Forms.Label();
            this.lbForAxis = new System.Windows.Forms.Label();
            this.dpsBar1 = new ProgressODoom.DualProgressBar();
            this.plainBackgroundPainter = new ProgressODoom.PlainBackgroundPainter();
            this.gradientGlossPainter = new ProgressODoom.GradientGlossPainter();
            this.plainBorderPainter = new ProgressODoom.PlainBorderPainter();
            this.plainProgressPainter0 = new ProgressODoom.PlainProgressPainter();
            this.plainProgressPainter2 = new ProgressODoom.PlainProgressPainter();
            this.dpsBar0 = new ProgressODoom.DualProgressBar();
            this.plainProgressPainter1 = new ProgressODoom.PlainProgressPainter();
            this.ctmDialog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // tmMeter
            // 
            this.tmMeter.Interval = 50;
            this.tmMeter.Tick += new System.EventHandler(this.tmMeter_Tick);
            // 
            // lbTick0
            // 
            this.lbTick0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick0.Location = new System.Drawing.Point(5, 0);
            this.lbTick0.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick0.Name = "lbTick0";
            this.lbTick0.Size = new System.Drawing.Size(30, 78);
            this.lbTick0.TabIndex = 3;
            this.lbTick0.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick0.Visible = false;
            this.lbTick0.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick0.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick0.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick0.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick0.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbTick1
            // 
            this.lbTick1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick1.Location = new System.Drawing.Point(38, 0);
            this.lbTick1.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick1.Name = "lbTick1";
            this.lbTick1.Size = new System.Drawing.Size(30, 78);
            this.lbTick1.TabIndex = 4;
            this.lbTick1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick1.Visible = false;
            this.lbTick1.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick1.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbTick2
            // 
            this.lbTick2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick2.Location = new System.Drawing.Point(73, 0);
            this.lbTick2.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick2.Name = "lbTick2";
            this.lbTick2.Size = new System.Drawing.Size(30, 78);
            this.lbTick2.TabIndex = 5;
            this.lbTick2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick2.Visible = false;
            this.lbTick2.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick2.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick2.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick2.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbTick3
            // 
            this.lbTick3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick3.Location = new System.Drawing.Point(107, 0);
            this.lbTick3.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick3.Name = "lbTick3";
            this.lbTick3.Size = new System.Drawing.Size(30, 78);
            this.lbTick3.TabIndex = 6;
            this.lbTick3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick3.Visible = false;
            this.lbTick3.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick3.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick3.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick3.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbTick4
            // 
            this.lbTick4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick4.Location = new System.Drawing.Point(141, 0);
            this.lbTick4.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick4.Name = "lbTick4";
            this.lbTick4.Size = new System.Drawing.Size(30, 78);
            this.lbTick4.TabIndex = 7;
            this.lbTick4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick4.Visible = false;
            this.lbTick4.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick4.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick4.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick4.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbTick5
            // 
            this.lbTick5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick5.Location = new System.Drawing.Point(177, 0);
            this.lbTick5.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick5.Name = "lbTick5";
            this.lbTick5.Size = new System.Drawing.Size(30, 78);
            this.lbTick5.TabIndex = 8;
            this.lbTick5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick5.Visible = false;
            this.lbTick5.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick5.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick5.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick5.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbTick6
            // 
            this.lbTick6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick6.Location = new System.Drawing.Point(213, 0);
            this.lbTick6.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick6.Name = "lbTick6";
            this.lbTick6.Size = new System.Drawing.Size(30, 78);
            this.lbTick6.TabIndex = 9;
            this.lbTick6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick6.Visible = false;
            this.lbTick6.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick6.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick6.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick6.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbPeak0
            // 
            this.lbPeak0.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPeak0.Location = new System.Drawing.Point(5, 3);
            this.lbPeak0.Name = "lbPeak0";
            this.lbPeak0.Size = new System.Drawing.Size(50, 17);
            this.lbPeak0.TabIndex = 10;
            this.lbPeak0.Text = "lbPeak0";
            this.lbPeak0.DoubleClick += new System.EventHandler(this.lbPeak_DoubleClick);
            this.lbPeak0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbPeak0.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbPeak0.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbPeak0.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbPeak0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbPeak1
            // 
            this.lbPeak1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPeak1.Location = new System.Drawing.Point(5, 39);
            this.lbPeak1.Name = "lbPeak1";
            this.lbPeak1.Size = new System.Drawing.Size(50, 17);
            this.lbPeak1.TabIndex = 11;
            this.lbPeak1.Text = "lbPeak1";
            this.lbPeak1.DoubleClick += new System.EventHandler(this.lbPeak_DoubleClick);
            this.lbPeak1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbPeak1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbPeak1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbPeak1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbPeak1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbTick7
            // 
            this.lbTick7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick7.Location = new System.Drawing.Point(248, 0);
            this.lbTick7.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick7.Name = "lbTick7";
            this.lbTick7.Size = new System.Drawing.Size(30, 78);
            this.lbTick7.TabIndex = 12;
            this.lbTick7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick7.Visible = false;
            this.lbTick7.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick7.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick7.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick7.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbTick8
            // 
            this.lbTick8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick8.Location = new System.Drawing.Point(285, 0);
            this.lbTick8.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick8.Name = "lbTick8";
            this.lbTick8.Size = new System.Drawing.Size(30, 78);
            this.lbTick8.TabIndex = 13;
            this.lbTick8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick8.Visible = false;
            this.lbTick8.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick8.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick8.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick8.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbAck
            // 
            this.lbAck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbAck.AutoSize = true;
            this.lbAck.BackColor = System.Drawing.Color.LightBlue;
            this.lbAck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbAck.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAck.Location = new System.Drawing.Point(189, 20);
            this.lbAck.Name = "lbAck";
            this.lbAck.Size = new System.Drawing.Size(54, 26);
            this.lbAck.TabIndex = 14;
            this.lbAck.Text = "lbAck";
            this.lbAck.Visible = false;
            this.lbAck.DoubleClick += new System.EventHandler(this.lbAck_DoubleClick);
            this.lbAck.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbAck.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbAck.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // tmAck
            // 
            this.tmAck.Interval = 3000;
            this.tmAck.Tick += new System.EventHandler(this.tmAck_Tick);
            // 
            // lbTick9
            // 
            this.lbTick9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTick9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTick9.Location = new System.Drawing.Point(321, 0);
            this.lbTick9.Margin = new System.Windows.Forms.Padding(0);
            this.lbTick9.Name = "lbTick9";
            this.lbTick9.Size = new System.Drawing.Size(30, 78);
            this.lbTick9.TabIndex = 15;
            this.lbTick9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbTick9.Visible = false;
            this.lbTick9.Paint += new System.Windows.Forms.PaintEventHandler(this.Tick_Paint);
            this.lbTick9.DoubleClick += new System.EventHandler(this.lbTick_DoubleClick);
            this.lbTick9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbTick9.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lbTick9.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lbTick9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.lbTick9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // lbForMinimumSize
            // 
            this.lbForMinimumSize.AutoSize = true;
            this.lbForMinimumSize.Location = new System.Drawing.Point(0, 0);
            this.lbForMinimumSize.Margin = new System.Windows.Forms.Padding(0);
            this.lbForMinimumSize.Name = "lbForMinimumSize";
            this.lbForMinimumSize.Size = new System.Drawing.Size(61, 18);
            this.lbForMinimumSize.TabIndex = 16;
            this.lbForMinimumSize.Text = "-88.8 dB ";
            this.lbForMinimumSize.Visible = false;
            // 
            // lbForAxis
            // 
            this.lbForAxis.AutoSize = true;
            this.lbForAxis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbForAxis.Location = new System.Drawing.Point(357, 0);
            this.lbForAxis.Name = "lbForAxis";
            this.lbForAxis.Size = new System.Drawing.Size(63, 20);
            this.lbForAxis.TabIndex = 17;
            this.lbForAxis.Text = "lbForAxis";
            this.lbForAxis.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbForAxis.Visible = false;
            // 
            // dpsBar1
            // 
            this.dpsBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dpsBar1.BackgroundPainter = this.plainBackgroundPainter;
            this.dpsBar1.BorderPainter = this.plainBorderPainter;
            this.dpsBar1.Location = new System.Drawing.Point(5, 39);
            this.dpsBar1.MarqueePercentage = 25;
            this.dpsBar1.MarqueeSpeed = 30;
            this.dpsBar1.MarqueeStep = 1;
            this.dpsBar1.MasterMaximum = 10000;
            this.dpsBar1.MasterPainter = this.plainProgressPainter0;
            this.dpsBar1.MasterProgressPadding = 0;
            this.dpsBar1.MasterValue = 3000;
            this.dpsBar1.Maximum = 10000;
            this.dpsBar1.Minimum = 0;
            this.dpsBar1.Name = "dpsBar1";
            this.dpsBar1.PaintMasterFirst = false;
            this.dpsBar1.ProgressPadding = 0;
            this.dpsBar1.ProgressPainter = this.plainProgressPainter2;
            this.dpsBar1.ProgressType = ProgressODoom.ProgressType.Smooth;
            this.dpsBar1.ShowPercentage = false;
            this.dpsBar1.Size = new System.Drawing.Size(437, 24);
            this.dpsBar1.TabIndex = 1;
            this.dpsBar1.Value = 6000;
            this.dpsBar1.DoubleClick += new System.EventHandler(this.dpsBar_DoubleClick);
            this.dpsBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.dpsBar1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.dpsBar1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.dpsBar1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.dpsBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.dpsBar1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            // 
            // plainBackgroundPainter
            // 
            this.plainBackgroundPainter.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.plainBackgroundPainter.GlossPainter = this.gradientGlossPainter;
            // 
            // gradientGlossPainter
            // 
            this.gradientGlossPainter.AlphaHigh = ((byte)(240));
            this.gradientGlossPainter.AlphaLow = ((byte)(0));
            this.gradientGlossPainter.Angle = 90F;
            this.gradientGlossPainter.Color = System.Drawing.Color.White;
            this.gradientGlossPainter.PercentageCovered = 50;
            this.gradientGlossPainter.Style = ProgressODoom.GlossStyle.Top;
            this.gradientGlossPainter.Successor = null;
            // 
            // plainBorderPainter
            // 
            this.plainBorderPainter.Color = System.Drawing.Color.Silver;
            this.plainBorderPainter.RoundedCorners = false;
            this.plainBorderPainter.Style = ProgressODoom.PlainBorderPainter.PlainBorderStyle.Raised;
            // 
            // plainProgressPainter0
            // 
            this.plainProgressPainter0.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.plainProgressPainter0.GlossPainter = this.gradientGlossPainter;
            this.plainProgressPainter0.LeadingEdge = System.Drawing.Color.Transparent;
            this.plainProgressPainter0.ProgressBorderPainter = null;
            // 
            // plainProgressPainter2
            // 
            this.plainProgressPainter2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(234)))));
            this.plainProgressPainter2.GlossPainter = this.gradientGlossPainter;
            this.plainProgressPainter2.LeadingEdge = System.Drawing.Color.Transparent;
            this.plainProgressPainter2.ProgressBorderPainter = null;
            // 
            // dpsBar0
            // 
            this.dpsBar0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dpsBar0.BackgroundPainter = this.plainBackgroundPainter;
            this.dpsBar0.BorderPainter = this.plainBorderPainter;
            this.dpsBar0.Location = new System.Drawing.Point(5, 3);
            this.dpsBar0.MarqueePercentage = 25;
            this.dpsBar0.MarqueeSpeed = 30;
            this.dpsBar0.MarqueeStep = 1;
            this.dpsBar0.MasterMaximum = 10000;
            this.dpsBar0.MasterPainter = this.plainProgressPainter0;
            this.dpsBar0.MasterProgressPadding = 0;
            this.dpsBar0.MasterValue = 3000;
            this.dpsBar0.Maximum = 10000;
            this.dpsBar0.Minimum = 0;
            this.dpsBar0.Name = "dpsBar0";
            this.dpsBar0.PaintMasterFirst = false;
            this.dpsBar0.ProgressPadding = 0;
            this.dpsBar0.ProgressPainter = this.plainProgressPainter1;
            this.dpsBar0.ProgressType = ProgressODoom.ProgressType.Smooth;
            this.dpsBar0.ShowPercentage = false;
            this.dpsBar0.Size = new System.Drawing.Size(437, 24);
            this.dpsBar0.TabIndex = 0;
            this.dpsBar0.Value = 6000;
            this.dpsBar0.DoubleClick += new System.EventHandler(this.dpsBar_DoubleClick);
            this.dpsBar0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.dpsBar0.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.dpsBar0.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.dpsBar0.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.dpsBar0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.dpsBar0.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            // 
            // plainProgressPainter1
            // 
            this.plainProgressPainter1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.plainProgressPainter1.GlossPainter = this.gradientGlossPainter;
            this.plainProgressPainter1.LeadingEdge = System.Drawing.Color.Transparent;
            this.plainProgressPainter1.ProgressBorderPainter = null;
            // 
            // ctmDialog
            // 
            this.ctmDialog.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctmDialog.Name = "ctmDialog";
            this.ctmDialog.Size = new System.Drawing.Size(61, 4);
            this.ctmDialog.Opening += new System.ComponentModel.CancelEventHandler(this.ctmDialog_Opening);
            this.ctmDialog.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ctmDialog_ItemClicked);
            // 
            // fmMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(450, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lbAck);
            this.Controls.Add(this.lbForMinimumSize);
            this.Controls.Add(this.lbPeak1);
            this.Controls.Add(this.lbPeak0);
            this.Controls.Add(this.dpsBar1);
            this.Controls.Add(this.dpsBar0);
            this.Controls.Add(this.lbTick0);
            this.Controls.Add(this.lbTick4);
            this.Controls.Add(this.lbTick3);
            this.Controls.Add(this.lbTick2);
            this.Controls.Add(this.lbTick1);
            this.Controls.Add(this.lbTick6);
            this.Controls.Add(this.lbTick5);
            this.Controls.Add(this.lbTick8);
            this.Controls.Add(this.lbTick7);
            this.Controls.Add(this.lbTick9);
            this.Controls.Add(this.lbForAxis);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmMeter";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmMeter_FormClosing);
            this.Load += new System.EventHandler(this.fmMeter_Load);
            this.Shown += new System.EventHandler(this.fmMeter_Shown);
            this.ResizeBegin += new System.EventHandler(this.fmMeter_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.fmMeter_ResizeEnd);
            this.ClientSizeChanged += new System.EventHandler(this.fmMeter_ClientSizeChanged);
            this.LocationChanged += new System.EventHandler(this.fmMeter_LocationChanged);
            this.DoubleClick += new System.EventHandler(this.fmMeter_DoubleClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmMeter_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.fmMeter_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
