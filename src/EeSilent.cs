/*
 * Starts the program and builds its default configuration. Main runs as one pass: it checks the
 * command table, pre-reads arguments, then takes a named mutex, while a second instance instead
 * forwards its -cmd list by WM_COPYDATA to the running instance's receiver window and ends. The
 * owner calls InitParameters, which creates the settings tree and sets the static section aliases
 * every later method uses. It then reads the ini file, applies defaults when that file held
 * nothing, and runs the bar form. The remaining methods fill default presets, keys, hot keys and
 * colors, validate command expressions and open the help PDF.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Library;

namespace EeSilent
{                                                      //Main. dll:Library.
    static partial class EeSilent
    {
        internal const string csOnMark = "●";
        internal const string csExtLink = ".lnk";
        internal const string csDateFmt = "yyyy/MM/dd HH:mm:ss";
        internal const string csDateFmtF = "yyyy/MM/dd HH:mm:ss.fff";
        internal const string csTimeFmt = "HH:mm:ss";
        /// <summary>
        /// Window text a second instance searches for when forwarding commands, so the running
        /// instance's receiver window must carry exactly this text.
        /// </summary>
        internal const string csCommandReciever = "EeSilentCommandReciever";
        internal const string csChanVol = "チャンネル音量";
        internal const float cfStdDpi = 96f;

        internal static Icon oIconExeFile = Properties.Resources.PriroVan;
        internal static string sMyName =
            Path.GetFileNameWithoutExtension(Application.ExecutablePath);
        internal static string sAppName = Application.ProductName;
        internal static string sAppDescription = ((System.Reflection.AssemblyTitleAttribute)Attribute.GetCustomAttribute(
        System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyTitleAttribute))).Title;
        internal static string sAppData = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName);
        internal static System.Threading.Mutex oMutex = null;
        /// <summary>
        /// The Global\ prefix places the mutex in the global kernel namespace, so instances running
        /// in different sessions contend for the same object.
        /// </summary>
        internal static readonly string sMutexName = "Global\\EeSilent-cb15f998-7bd7-41e2-ac4b-6e09b670b810";
        static string sAsmTitle = ((System.Reflection.AssemblyTitleAttribute)Attribute.GetCustomAttribute(
                System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyTitleAttribute))).Title;
        internal static string sMyVersion = $"{Application.ProductName} {Application.ProductVersion}";
        internal static DateTime dtMyBuildDate;
        /// <summary>
        /// True when a folder named after the executable exists under "VS Projects" in the user's
        /// Documents folder; the -nodevenv argument clears it.
        /// </summary>
        internal static bool bDevelopEnv =
            Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                          @"VS Projects\" + sMyName));
        internal static int iMyPid = (int)NativeMethods.GetCurrentProcessId();
        internal static string sCommands = "";
        internal static readonly bool bDebbuger = System.Diagnostics.Debugger.IsAttached;
        internal static Color oClrControl = Color.FromKnownColor(KnownColor.Control);
        internal static Color oClrControlText = Color.FromKnownColor(KnownColor.ControlText);
        internal static Color oClrWindow = Color.FromKnownColor(KnownColor.Window);
        internal static Color oClrWindowText = Color.FromKnownColor(KnownColor.WindowText);
        internal static Color oClrBase = Color.FromArgb(unchecked((int)0xff2f599f));
        /// <summary>
        /// Main returns these values as the process exit code, with Success as 0.
        /// </summary>
        internal enum EnumRetCode { Success = 0, Cancel, ArgError, IconError, IniFileError, InitError, Running, OtherError };

        #region var
        /// <summary>
        /// Aliases for the sections of Params.oSetgs. Each stays null until InitParameters assigns
        /// them, and they must be reassigned whenever Params.oSetgs is replaced.
        /// </summary>
        static Params.VolSetgs oSetgs;
        static Params.VolSetgs.VolBar oVolBar;
        static Params.VolSetgs.VolNum oVolNum;
        static Params.VolSetgs.VolView oVolView;
        static Params.VolSetgs.VolMeter oVolMeter;
        static Params.VolSetgs.VolTime oVolTime;
        static Params.VolSetgs.VolSilent oVolSilent;
        static Params.VolSetgs.Other oOther;
        /// <summary>
        /// Written on WM_ENTERSIZEMOVE and read on each WM_MOVING by the about dialog's message
        /// filter.
        /// </summary>
        static NativeMethods.RECT oDisplayArea = new NativeMethods.RECT();
        #endregion

        [STAThread]
        static int Main(string[] saArg)
        {
            // Message box defaults are set first, so every error shown further down carries the
            // program's icon and name.
            MsgBoxA.MBIconTitle = oIconExeFile;
            MsgBoxA.MBTitleDefault = sMyName;
            MsgBoxA.MBIconDefault = MsgBoxA.MBIcon.Information;
            string sError = "";

            EnumRetCode eRetCode = EnumRetCode.Success;

            // Runs once only. Each failure sets sError and eRetCode and then breaks out to the
            // shared reporting and mutex release after the loop.
            do {
                // Params.saCommand needs one entry per EnumCmd member, because command names,
                // CmdKey lists and HotKey slots are all indexed by the enum value.
                int iLength = Enum.GetNames(typeof(EnumCmd)).Length;
                if (Params.saCommand.Length != iLength) {
                    sError = $"saCommand.Length != EnumCmd Length\r\nsaCommand: { Params.saCommand.Length}, EnumCmd: { iLength}";
                    eRetCode = EnumRetCode.OtherError;
                    break;
                }
                // Must run before PreReadArguments, because the -cmd matcher compares items
                // against the space-free names that InitVariables writes into Params.saCmd.
                InitVariables();
                PreReadArguments(saArg, out Params.bIniReset, out bool bHelp, out bool bWait, out sError);
                if (sError != "") { eRetCode = EnumRetCode.ArgError; break; }

                // Help opens the document and ends the run without taking the mutex or reading the
                // ini file.
                if (bHelp) {
                    eRetCode = EnumRetCode.Success;
                    if (!bShowHelp(EHelp.Top, out sError))
                        eRetCode = EnumRetCode.OtherError;
                    break;
                }

                try {
                    // Created without initial ownership; the WaitOne calls below are what acquire
                    // it.
                    oMutex = new System.Threading.Mutex(false, sMutexName);
                }
                catch (Exception ex) {
                    sError = $"Mutex({sMutexName}) を取得できません。\r\nError: { ex.Message}";
                    eRetCode = EnumRetCode.OtherError;
                    break;
                }
                // With -wait, the process blocks up to 30,000 ms for the current holder to release
                // the mutex. On timeout it ends with Running and has nothing to release.
                if (bWait) {
                    int iWait = 30000;
                    if (!oMutex.WaitOne(iWait, false)) {
                        oMutex.Close();
                        oMutex = null;
                        sError = $"親プロセスの終了を { iWait.ToString("#,0") } ミリ秒待ちましたが、まだ終了しません。";
                        eRetCode = EnumRetCode.Running;
                        break;
                    }                       //これより上は、解除せずにプロセスを終了
                }//これより上は、プロセスの存否に関わり無い一般引数処理
                else if (!oMutex.WaitOne(0, false)) {
                    oMutex.Close();
                    oMutex = null;
                    // The receiver window is matched by text, size, location and style. Outside
                    // the development environment, its executable path must also equal this one.
                    Util.FindSpecificWin.FindSpec oSpec = new Util.FindSpecificWin.FindSpec {
                        WinText = csCommandReciever,
                        WinSize = new Size(2, 2),
                        WinLoc = new Point(-30000, -30000),
                        WinStyle = 0x0601_0000,
                    };
                    if (!bDevelopEnv) oSpec.ExePath = Application.ExecutablePath;
                    oSpec.WinText = csCommandReciever;
                    IntPtr hWnd = Util.FindSpecificWin.hFind(oSpec);

                    if (hWnd != IntPtr.Zero) {
                        // cbData counts UTF-16 bytes including the terminating null that
                        // StringToHGlobalUni writes; for example, a 5-character command string
                        // gives (5 + 1) * 2 = 12 bytes.
                        NativeMethods.COPYDATASTRUCT COPYDATA = new NativeMethods.COPYDATASTRUCT {
                            dwData = IntPtr.Zero,
                            cbData = (sCommands.Length + 1) * 2,
                            lpData = Marshal.StringToHGlobalUni(sCommands)
                        };
                        NativeMethods.SetForegroundWindow(hWnd);
                        // SendMessage returns only after the receiver has handled the message, so
                        // the unmanaged buffer stays valid for the call and can be freed right
                        // after; wParam carries this process's id.
                        NativeMethods.SendMessage(hWnd, NativeMethods.WM.COPYDATA, iMyPid, ref COPYDATA);
                        Marshal.FreeHGlobal(COPYDATA.lpData);
                        eRetCode = EnumRetCode.Success;
                        break;
                    }
                    sError = $"Windows OS は { sMyName } が既に実行中であることを示しましたが、該当する Window を見つけられません。" +
                             "\r\n既に実行しているものへのアクセス権限がないか、異なる Path のものが実行されている可能性があります。";
                    eRetCode = EnumRetCode.Running;
                    // If no receiver window is found, the user may force a start. sError is
                    // cleared so that a refusal ends without a second message box, and Yes resets
                    // the code to Success.
                    string sMes = $"{ sError}\r\n\r\n強制的に継続しますか。";
                    sError = "";

                    if (MsgBoxA.MBox(sMes, MsgBoxA.MBBtns.YesNo) != DialogResult.Yes) {
                        break;
                    }
                    eRetCode = EnumRetCode.Success;
                }

                // Creates a fresh settings tree with generated default colors before the ini file
                // is read into it.
                InitParameters();
                Params.sPathIni = Path.Combine(sAppData, Params.sIniFile);
                // With -reset, the ini file is not read and every setting keeps its default. A
                // failed read that leaves sError empty ends with IniFileError and shows no
                // message.
                if (!Params.bIniReset && !Params.bReadIniFile(out sError)) {
                    if (sError != "") {
                        sError += "\r\n\r\n終了します。ファイルを修正してください。" +
                                  "\r\nファイルを削除すると全項目を既定値に初期化します。\r\n" +
                                  Params.sPathIni;
                    }
                    eRetCode = EnumRetCode.IniFileError;
                    break;
                }
                // When Params.lsIniFile holds no entries, the default scene, presets, command
                // keys, hot keys and no-sound items are filled in.
                if (Params.lsIniFile.Count == 0) {
                    SetDefault();
                }
                //一部旧仕様。移行用
                Params.VolSetgs.StartState.Bar = oVolView.StartState == EnumBarState.Revert ?
                    oVolView.ExitShow : oVolView.StartState;
                if (Params.VolSetgs.StartState.Bar >= EnumBarState.ShowMini) {
                    Params.VolSetgs.StartState.Bar -= 5; //ShowMini以上
                    Params.VolSetgs.StartState.BarEach = true;
                }
                // The meter starts visible when set to Show, or when set to Revert and it was
                // showing at exit.
                Params.VolSetgs.StartState.Meter = oVolMeter.ShowStart == EnumShowStart.Show ||
                    (oVolMeter.ShowStart == EnumShowStart.Revert && oVolMeter.ExitShow);
                //
                if (!Params.bReadArgument(out sError)) {
                    eRetCode = EnumRetCode.ArgError;
                    break;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                if (oSetgs.oVolLog.Start) {
                    // The instance is discarded because logging goes through the static fmLog.Log.
                    _ = new fmLog();
                    string sInfo = $"pid {iMyPid}, Version {Application.ProductVersion} Build {dtMyBuildDate}";
                    fmLog.Log(DateTime.Now, EnumFlag.Other, $"{sMyName} 起動", sInfo, EnumState.Manual);
                }

                try {
                    // The constructor reports failure through its out parameters. A non-Success
                    // code breaks out, and the finally block still disposes whatever was created.
                    _ = new fmBar(out eRetCode, out sError);
                    if (eRetCode != EnumRetCode.Success) {
                        break;
                    }
                    AboutC.DevEnv = bDevelopEnv;
                    AboutC.SetToolTip = fmBar.oTooltipA.SetTooltip;
                    AboutC.LatestInfoUrl = CMy.LatestInfoUrl;
                    Util.OsBuildUbr(out CMy.OsBuild, out CMy.OsUbr);
                    // The OS text is "build.ubr", or just the build when the UBR is negative; for
                    // example, 19045 and 1234 give "19045.1234".
                    AboutC.Prepare(null, 60, $"{CMy.OsBuild}{((CMy.OsUbr >= 0) ? $".{CMy.OsUbr}" : null)}");
                    // Runs the message loop on the static fmBar.oFmBar, not on the discarded
                    // constructor result.
                    Application.Run(fmBar.oFmBar);
                }
                catch (Exception ex) {
                    sError = "m(_ _)m 予期しないエラーが発生しました。" +
                             $"\r\n\r\n{ex.Message}\r\n{ex.StackTrace}";
                    eRetCode = EnumRetCode.OtherError;
                    break;
                }
                finally {
                    // Runs on every exit from the try block, including the break above, so the
                    // about resources and the bar form are released on both normal and failing
                    // paths.
                    AboutC.ReleaseResource();
                    fmBar.oFmBar?.Dispose();
                }
                // A normal close clears sError, so no message box appears.
                sError = "";
            } while (false);

            if (sError != null && sError != "") {
                MsgBoxA.MBox(sError);
            }
            // oMutex is left non-null only on paths where a WaitOne call succeeded, so
            // ReleaseMutex is called only while this process owns the mutex.
            if (oMutex != null) {
                oMutex.ReleaseMutex();
                oMutex.Close();
            }
            MsgBoxA.ClearResource();
            return (int)eRetCode;
        }

        static void SetDefault()
        {
            const int iPresetLimit = 20; //dB, 下限

            // Guarantees at least one scene and selects it, so the scene index never points past
            // an empty list.
            if (oVolTime.ListScene.Count == 0) {
                oVolTime.ListScene.Add(new Params.VolSetgs.VolTime.Scene("暫定シーン"));
                oVolTime.SceneIndex = 0;
            }

            // Argument convention: -1 leaves balance, brightness and CPU limits unchanged, and
            // null leaves level, limit and cooling untouched. Preset 3 therefore sets Below 17
            // with a limit and passive cooling, while preset 5 sets only the power scheme, CPU max
            // 100 and active cooling.
            SetPreset(0, EnumActLevel.Set, 0, -1, null, null, -1, -1, -1, null,
                      "設定例です。");
            SetPreset(1, EnumActLevel.Set, 5, -1, null, null, -1, -1, -1, null,
                      "ヘッドフォン");
            SetPreset(3, EnumActLevel.Below, 17, -1, iPresetLimit, null, -1, -1, -1, false,
                      "深夜");
            SetPreset(5, null, 0, -1, null, "高パフォーマンス", -1, -1, 100, true,
                      "高パフォーマンス");

            // Clears all command keys before assigning the defaults, and discards the duplicate
            // hot key report.
            SetDefaultCmdKey(true, out _);
            SetDefaultHotKey(true);

            // Each no-sound item gets a placeholder name, Dialog 30 and the EnumNoSound value cast
            // from its index. Items at or past the enum's member count get 0; for example, with 3
            // members and 5 items, items 3 and 4 get 0.
            var nos = Params.oSetgs.oNoSound.oItems;
            int i, iMax = Enum.GetValues(typeof(EnumNoSound)).Length;
            for (i = 0; i < nos.Length; i++) {
                nos[i].Name = $"無音暫定 {i}";
                nos[i].Act = i < iMax ? (EnumNoSound)i : 0;
                nos[i].Dialog = 30;
            }
        }

        /// <summary>
        /// Resets the button and status colors to system colors, derives every bar foreground from
        /// one base color along with two background shades per index, and copies the matching
        /// numeric-display colors.
        /// </summary>
        internal static void SetColorsBar(bool bDefault)
        {
            oVolView.BtUnMuteFgColor = oClrControlText;
            oVolView.BtUnMuteBgColor = oClrControl;
            oVolView.BtMuteFgColor = oClrControlText;
            oVolView.BtMuteBgColor = oClrControl;
            oVolView.BtAutoOffFgColor = oClrControlText;
            oVolView.BtAutoOffBgColor = oClrControl;
            oVolView.BtAutoFgColor = oClrControlText;
            oVolView.BtAutoBgColor = oClrControl;
            oVolView.StsFgColor = Color.Blue;
            oVolView.StsBgColor = oClrControl;

            int i, iLength;
            // Chooses the base color: the default palette color, or else entry 3 when FixColor is
            // set and entry 0 otherwise, read before the loop overwrites them.
            Color cBase = bDefault ? oClrBase : oVolBar.FgColor[oVolView.FixColor ? 3 : 0];
            Color c = cBase;
            // Indices 0, 3 and 6 restart at the base color, and every other index rotates the
            // previous index's hue back by GeneColorParam[5] degrees. With base hue 200 and a step
            // of 30, indices 0 to 6 get hues 200, 170, 140, 200, 170, 140, 200.
            for (i = 0; i < oVolBar.FgColor.Length; i++) {
                switch (i) {
                    case 0: //自動
                    case 3: //消音
                    case 6: //チャンネル解除
                        c = cBase;
                        break;
                    default: //調整
                        Util.HsvFromColor(c, out double h, out double s, out double v);
                        h -= oVolView.GeneColorParam[5];
                        if (h < 0) h += 360;
                        else if (h > 360) h -= 360; //Modulo
                        c = Util.oColorFromHsv(h, s, v);
                        break;
                }
                oVolBar.FgColor[i] = c; //出発色決定

                // A color whose brightness is below GeneColorParam[0] counts as dark and uses
                // factors 1 and 3; otherwise factors 2 and 4 are used. The first factor gives the
                // bar background and the second gives the data and thumb background.
                bool bDark = c.GetBrightness() < oVolView.GeneColorParam[0];
                double fStd = bDark ? oVolView.GeneColorParam[1] : oVolView.GeneColorParam[2];
                Color cLightDark = fmPreference.oColorLightDark(c, bDark, fStd);
                oVolBar.BgColor[i] = cLightDark; //Background - Graph
                fStd = bDark ? oVolView.GeneColorParam[3] : oVolView.GeneColorParam[4];
                cLightDark = fmPreference.oColorLightDark(c, bDark, fStd);
                oVolView.BgColor[i] = cLightDark; //Background - Data&Thumb
            }

            // The numeric-display arrays are one entry shorter than the bar arrays, so only
            // indices 0 to 5 are copied.
            iLength = oVolNum.BgColor.Length;
            for (i = 0; i < iLength; i++)
                oVolNum.FgColor[i] = oVolBar.FgColor[i];
            for (i = 0; i < iLength; i++)
                oVolNum.BgColor[i] = oClrControl;
            for (i = 0; i < iLength; i++)
                oVolNum.BarFontColor[i] = oClrControlText;
            oVolNum.CursorFgColor = Color.Blue;
            oVolNum.CursorBgColor = oClrControl;
            oVolNum.VolLimitFgColor = Color.Blue;
            oVolNum.VolLimitBgColor = oClrControl;
            oVolView.DefaultColor = true;
            oVolView.FixColor = true;
            oVolNum.AutoColor = true;
            oVolNum.BgSameFmColor = true;
        }

        internal static void SetColorsMeter(bool bDefault)
        {   //色
            // Uses half the bar factors. The peak color is one half-step from the bar color, and
            // the bar background is a further half-step from the peak color, so the background
            // sits two steps away.
            Color c = bDefault ? oClrBase : oVolMeter.BarFgColor;
            oVolMeter.BarFgColor = c;

            bool bDark = c.GetBrightness() < oVolView.GeneColorParam[0];
            double f = bDark ? oVolView.GeneColorParam[1] / 2 : oVolView.GeneColorParam[2] / 2;
            Color cPk = fmPreference.oColorLightDark(c, bDark, f);
            oVolMeter.BarPkColor = cPk;
            oVolMeter.BarBgColor = fmPreference.oColorLightDark(cPk, bDark, f);
            f = bDark ? oVolView.GeneColorParam[3] : oVolView.GeneColorParam[4];
            oVolMeter.BackColor = fmPreference.oColorLightDark(c, bDark, f);

            // The peak-threshold color rotates the peak hue back by GeneColorParam[5] degrees, the
            // same step the bar colors use.
            Util.HsvFromColor(oVolMeter.BarPkColor, out double h, out double s, out double v);
            h -= oVolView.GeneColorParam[5];
            if (h < 0) h += 360;
            else if (h > 360) h -= 360;// Modulo
            oVolMeter.BarPkThColor = Util.oColorFromHsv(h, s, v);
            oVolMeter.FontColor = oClrControlText;
            // The axis color follows the generated background's brightness: the control color on a
            // dark background, the control text color on a light one.
            bDark = oVolMeter.BackColor.GetBrightness() < oVolView.GeneColorParam[0];
            oVolMeter.AxisColor = bDark ? oClrControl : oClrControlText;
        }

        /// <summary>
        /// Fills preset slot iIndex in place. Null or negative arguments leave the matching fields
        /// as they were, while Balance, PowerScheme and Memo are always overwritten. deLevel is
        /// applied only together with a non-null ActLevel.
        /// </summary>
        static void SetPreset(int iIndex, EnumActLevel? ActLevel, decimal deLevel,
                              int iBalance, decimal? deLimit, string sScheme,
                              int iBright, int iCpuMin, int iCpuMax, bool? CoolingActive,
                              string sMemo)
        {
            Params.TimeAct ta = Params.VolSetgs.Preset[iIndex];
            if (ActLevel != null) {
                ta.ActLevel = (EnumActLevel)ActLevel;
                ta.Level = deLevel;
            }
            ta.Balance = iBalance;
            if (deLimit != null) {
                ta.ActLimit = true;
                ta.LimitLevel = (decimal)deLimit;
            }
            ta.PowerScheme = sScheme;
            if (iBright >= 0) {
                ta.ActBright = EnumActLevel.Set;
                ta.Bright = iBright;
            }
            if (iCpuMin >= 0) {
                ta.ActCpuMin = EnumActLevel.Set;
                ta.CpuMin = iCpuMin;
            }
            if (iCpuMax >= 0) {
                ta.ActCpuMax = EnumActLevel.Set;
                ta.CpuMax = iCpuMax;
            }
            // A null value keeps the slot's existing cooling policy.
            if (CoolingActive != null) { //細則未設定時既定値があり
                ta.ActCoolingPolicy = ((bool)CoolingActive) ?
                                      EnumActCoolingPolicy.Active :
                                      EnumActCoolingPolicy.Passive;
            }
            ta.Memo = sMemo;
        }

        /// <summary>
        /// Assigns the built-in single-key commands, optionally clearing every binding first.
        /// Because SetCmdKey moves a key that is already bound, a later assignment wins if the same
        /// key appears twice. sDupHotKey lists each bound key that also equals some hot key's
        /// KeyData, joined with commas.
        /// </summary>
        internal static void SetDefaultCmdKey(bool bClear, out string sDupHotKey)
        {
            List<Keys>[] CmdKey = oOther.CmdKey;
            Dictionary<Keys, EnumCmd> dc = oOther.dcCmdKey;
            if (bClear) {
                foreach (List<Keys> lk in CmdKey)
                    lk.Clear();
                dc.Clear();
            }
            SetCmdKey(EnumCmd.KUp,
                Keys.U, Keys.Up, Keys.Right);
            SetCmdKey(EnumCmd.KDown,
                Keys.D, Keys.Down, Keys.Left);
            SetCmdKey(EnumCmd.MuteUnMute,
                Keys.M);
            SetCmdKey(EnumCmd.MuteTime,
                Keys.N);
            SetCmdKey(EnumCmd.Preset0,
                Keys.D0);
            SetCmdKey(EnumCmd.Preset1,
                Keys.D1);
            SetCmdKey(EnumCmd.Preset2,
                Keys.D2);
            SetCmdKey(EnumCmd.Preset3,
                Keys.D3);
            SetCmdKey(EnumCmd.Preset4,
                Keys.D4);
            SetCmdKey(EnumCmd.Preset5,
                Keys.D5);
            SetCmdKey(EnumCmd.Preset6,
                Keys.D6);
            SetCmdKey(EnumCmd.Preset7,
                Keys.D7);
            SetCmdKey(EnumCmd.Preset8,
                Keys.D8);
            SetCmdKey(EnumCmd.Preset9,
                Keys.D9);
            SetCmdKey(EnumCmd.ShowHideSound,
                Keys.S);
            SetCmdKey(EnumCmd.ShowHideBrightness,
                Keys.I);
            SetCmdKey(EnumCmd.ShowHideCpuMax,
                Keys.F);
            SetCmdKey(EnumCmd.ShowHideBarEach,
                Keys.K);
            SetCmdKey(EnumCmd.ShowHideMeter,
                Keys.V);
            SetCmdKey(EnumCmd.KHide,
                Keys.C, Keys.Escape);
            SetCmdKey(EnumCmd.KRevertLT,
                Keys.G);
            SetCmdKey(EnumCmd.KRevertSize,
                Keys.Z);
            SetCmdKey(EnumCmd.KSaveLocSize,
                Keys.Q);
            SetCmdKey(EnumCmd.RevertSilent,
                Keys.B);
            SetCmdKey(EnumCmd.AutoOnOff,
                Keys.A);
            SetCmdKey(EnumCmd.InformNext,
                Keys.Y);
            SetCmdKey(EnumCmd.KPreference,
                Keys.R);
            SetCmdKey(EnumCmd.ShowStatusLog,
                Keys.T);
            // The log toggle key is bound only in the development environment.
            if (bDevelopEnv) {
                SetCmdKey(EnumCmd.ShowHideLog,
                    Keys.L);
            }
            SetCmdKey(EnumCmd.ListKey,
                Keys.H);
            SetCmdKey(EnumCmd.KHelp,
                Keys.F1);
            SetCmdKey(EnumCmd.ShowPeakMax,
                Keys.P);

            //dcCmdKey内のどこかに在る、複数の実行機能に割り当てられたキー
            List<string> l = new List<string>();
            foreach (Keys k in dc.Keys) {
                //内、ホットキーに登録されているもの
                foreach (Params.VolSetgs.ClHotKey o in oOther.HotKey) {
                    if (o.KeyData == k) {
                        l.Add(Util.sKeyString(k)); break;
                    }
                }
            }
            sDupHotKey = string.Join(", ", l.ToArray());
        }

        /// <summary>
        /// Keeps CmdKey (the key list per command) and dcCmdKey (the key-to-command map) in step,
        /// so each key maps to one command. For example, binding M to KUp while M belongs to
        /// MuteUnMute first removes M from MuteUnMute's list. Rebinding a key to its own command
        /// does not duplicate it.
        /// </summary>
        static void SetCmdKey(EnumCmd eCommand, params Keys[] kaKey)
        {
            List<Keys>[] CmdKey = oOther.CmdKey;
            Dictionary<Keys, EnumCmd> dc = oOther.dcCmdKey;

            foreach (Keys k in kaKey) {
                if (dc.TryGetValue(k, out EnumCmd c)) {
                    CmdKey[(int)c].Remove(k);
                    dc.Remove(k);
                }
                CmdKey[(int)eCommand].Add(k); dc.Add(k, eCommand);
            }
        }

        internal static void SetDefaultHotKey(bool bClear)
        {
            if (bClear) {
                foreach (Params.VolSetgs.ClHotKey hk in oOther.HotKey)
                    hk.Clear();
            }
            // Composite key values are built by OR-ing Keys flags, and SetHotKey compares them as
            // whole KeyData values.
            const Keys
                xLRM = Keys.LButton | Keys.MButton | Keys.Back,
                xLRMShift = xLRM | Keys.ShiftKey,
                xLRMShiftAlt = xLRMShift | Keys.Alt;
            SetHotKey(EnumCmd.ShowShortA,
                xLRMShiftAlt);
            const Keys
                xCtUshf = Keys.Control | Keys.Shift;
            SetHotKey(EnumCmd.KUp,
                Keys.U | xCtUshf);
            SetHotKey(EnumCmd.KDown,
                Keys.D | xCtUshf);
            SetHotKey(EnumCmd.MuteUnMute,
                Keys.M | xCtUshf);
            SetHotKey(EnumCmd.MuteTime,
                Keys.N | xCtUshf);
            SetHotKey(EnumCmd.Preset0,
                Keys.ShiftKey | Keys.Space | xCtUshf);
            SetHotKey(EnumCmd.ShowHideBarEach,
                xLRMShift | Keys.Control);
            SetHotKey(EnumCmd.HotKeyRecover,
                Keys.F15 | xCtUshf | Keys.Alt);
        }
        /// <summary>
        /// Each hot key value is held by one command. The first slot already holding oKey is
        /// cleared before the value goes into the slot indexed by eCommand.
        /// </summary>
        static void SetHotKey(EnumCmd eCommand, Keys oKey)
        {
            Params.VolSetgs.ClHotKey[] HotKey = oOther.HotKey;
            for (int i = 0; i < HotKey.Length; i++) {
                if (HotKey[i].KeyData == oKey) {
                    HotKey[i].Clear();
                    break;
                }
            }
            HotKey[(int)eCommand].KeyData = oKey;
        }

        /// <summary>
        /// Scans the arguments in order. Each is split at its first ASCII or full-width colon into
        /// a lower-cased name and a parameter that keeps its case. sError is preset for every
        /// argument and cleared by each accepted case, so a case that breaks without clearing it
        /// reports that argument. Unknown names are ignored, and the scan stops at the first error
        /// or at an argument starting with //.
        /// </summary>
        static void PreReadArguments(string[] saArg, out bool bReset, out bool bHelp,
                                     out bool bWait, out string sError)
        {
            bHelp = false; bWait = false; bReset = false; sError = "";
            bool bRevert = false;
            bool bComment = false;
            int iCnt;

            foreach (string sOne in saArg) {
                string[] sSplit = sOne.Split(new char[] { ':', '：' }, 2);
                string sArg = sSplit[0].ToLower();
                string sPara = "";
                sError = $"起動時のオプション指定に誤りがあります。\r\nオプション: {sOne}";
                if (sSplit.Length > 1) sPara = sSplit[1];

                switch (sArg) {
                    case "-wait":
                        bWait = true;
                        sError = ""; break;
                    case "-ini":
                        // An empty parameter is accepted and changes nothing, and a name
                        // containing a directory separator is refused. ".ini" is appended when
                        // missing, so -ini:work becomes work.ini.
                        if (sPara.Length == 0) { sError = ""; break; }
                        if (sPara.IndexOf(Path.DirectorySeparatorChar) >= 0) {
                            sError = $"起動時のオプション \"-ini\" ではフォルダは指定はできません。";
                            break;
                        }
                        if (!sPara.ToLower().EndsWith(".ini")) sPara += ".ini";
                        Params.sIniFile = sPara;
                        sError = ""; break;
                    case "-reset":
                        bReset = true; sError = ""; break;
                    case "-help": case "/help": case "-h": case "/h": case "/?":
                        bHelp = true; sError = ""; break;
                    case "-cmd": //コマンド
                        // ASCII and full-width spaces are removed, and the list is split on ASCII,
                        // ideographic or full-width commas. Each item must be a name from
                        // Params.saCmd, matched ignoring case, or an expression that eParseCmdEx
                        // accepts.
                        sPara = sPara.Replace(" ", "").Replace("　", "");
                        string[] saCmd = sPara.Split(new char[] { ',', '、', '，' });
                        iCnt = Params.saCommand.Length;

                        bRevert = false;
                        int j;
                        for (j = 0; j < saCmd.Length; j++) {
                            string sCmd1 = saCmd[j];
                            int k;
                            for (k = 0; k < iCnt; k++) {
                                if (sCmd1.Equals(Params.saCmd[k],
                                                 StringComparison.CurrentCultureIgnoreCase))
                                    break;
                            }
                            if (k < iCnt) { // List
                                bRevert = k == (int)EnumCmd.RevertSilent;
                                if (!bRevert) continue;
                                // Once RevertSilent is reached, the items after it are not checked
                                // and the whole list is accepted.
                                break; //位置依存
                            }
                            //Parse
                            if (eParseCmdEx(sCmd1, out _, out _, out _, out _) == EnumCmdLineCmd.Error) {
                                sError += $"\r\n誤りコマンド: {sCmd1}";
                                break;
                            }
                        }
                        // The list is kept in sCommands only when every item passed or
                        // RevertSilent was reached. For example, "音量50,xyz" fails at xyz, appends
                        // that item to sError and ends the scan.
                        if (bRevert || j == saCmd.Length) {
                            sError = "";
                            sCommands = sPara;
                        }
                        break;
                    case "-nodevenv":
                        bDevelopEnv = false; sError = ""; break;
                    default:
                        sError = "";
                        bComment = sArg.StartsWith("//");
                        break;
                }
                if (sError != "" || bComment) break;
            }
        }

        static void InitVariables()
        {
            // Each saCmd entry becomes the saCommand name at the same index with spaces removed,
            // so -cmd items can be written without spaces.
            dtMyBuildDate = Util.dtBuildDateTime(null);
            for (int i = 0; i < Params.saCmd.Length; i++)
                Params.saCmd[i] = Params.saCommand[i].Replace(" ", "");
        }

        /// <summary>
        /// Must run before the ini file is read and before SetDefault or the color methods, since
        /// it creates the settings tree they fill and assigns the static aliases.
        /// </summary>
        static void InitParameters()
        {
            Params.oSetgs = new Params.VolSetgs();
            oSetgs = Params.oSetgs;
            oVolBar = oSetgs.oVolBar;
            oVolNum = oSetgs.oVolNum;
            oVolView = oSetgs.oVolView;
            oVolMeter = oSetgs.oVolMeter;
            oVolTime = oSetgs.oVolTime;
            oVolSilent = oSetgs.oVolSilent;
            oOther = oSetgs.oOther;

            int i, iLength = Params.saSilent.Length;
            oVolSilent.oSilent = new Params.VolSetgs.VolSilent.Silent[iLength];
            for (i = 0; i < iLength; i++)
                oVolSilent.oSilent[i] = new Params.VolSetgs.VolSilent.Silent();

            // Seven bar colors per set; iColors is then decremented, so the numeric display gets
            // six.
            int iColors = 7;
            oVolBar.FgColor = new Color[iColors];
            oVolBar.BgColor = new Color[iColors];
            oVolView.BgColor = new Color[iColors];
            iColors--;
            oVolNum.FgColor = new Color[iColors];
            oVolNum.BgColor = new Color[iColors];
            oVolNum.BarFontColor = new Color[iColors];
            SetColorsBar(true);
            SetColorsMeter(true);

            // Ten presets, one for each of the Preset0 to Preset9 commands.
            Params.VolSetgs.Preset = new Params.TimeAct[10];
            for (i = 0; i < Params.VolSetgs.Preset.Length; i++)
                Params.VolSetgs.Preset[i] = new Params.TimeAct();

            fmCmdHotKey.oSetgs = oSetgs;
            fmCmdHotKey.oOther = oOther;
            Params.VolSetgs.ClHotKey[] HotKey = oOther.HotKey;
            // One hot key slot per command, so that slots can be indexed by the EnumCmd value.
            for (i = 0; i < Params.saCommand.Length; i++)
                HotKey[i] = new Params.VolSetgs.ClHotKey();
            for (i = 0; i < 8; i++)
                oVolBar.Balance[i] = new List<float>();

            // Records the font sizes as constructed, before any ini values are applied, at fixed
            // indices 0 to 10.
            float[] faSize = oOther.SizeDefault;
            faSize[0] = oVolNum.Font.Size;
            faSize[1] = oVolNum.FontBar.Size;
            faSize[2] = oVolNum.CursorFont.Size;
            faSize[3] = oVolNum.VolLimitFont.Size;
            faSize[4] = oVolView.StsFont.Size;
            faSize[5] = oVolView.ButtonFont.Size;
            faSize[6] = oVolMeter.PeakFont.Size;
            faSize[7] = oVolMeter.ShowAck.Font.Size;
            faSize[8] = oVolMeter.AxisFont.Size;
            faSize[9] = oVolMeter.MeterFont.Size;
            faSize[10] = oVolBar.BarEachFont.Size;
        }

        /// <summary>
        /// Parses one command expression. A trailing Below or Above suffix is stripped first, then
        /// a trailing dB unit, then a leading target word picks the bar and bParseCmdEx reads the
        /// number. Brightness and the two CPU speeds reject dB, and unrecognised text returns Error
        /// with eObj None. For example, "音量-10dB" strips the unit, then reads -10 as an absolute dB
        /// value, which passes because it is not above 0.
        /// </summary>
        internal static EnumCmdLineCmd eParseCmdEx(string sCommand,
            out EnumBar eObj, out double dValue, out bool bdB, out int iChan)
        {
            dValue = 0; iChan = -3;
            string s = sCommand;
            EnumCmdLineCmd eCmd = EnumCmdLineCmd.Error;
            if (s.EndsWith("以下")) eCmd = EnumCmdLineCmd.Below;
            else if (s.EndsWith("以上")) eCmd = EnumCmdLineCmd.Avobe;
            if (eCmd != EnumCmdLineCmd.Error)
                s = s.Substring(0, s.Length - 2);
            bdB = false;
            // The dB unit is checked only when more than two characters remain, so a text
            // consisting of the unit alone is not stripped to nothing.
            if (s.Length > 2) {
                string sDb = s.Substring(s.Length - 2);
                if ((sDb.Equals("dB", StringComparison.CurrentCultureIgnoreCase)) ||
                    (sDb.Equals("ｄＢ", StringComparison.CurrentCultureIgnoreCase))) {
                    bdB = true; s = s.Substring(0, s.Length - 2);
                }
            }
            if (s.StartsWith("音量")) {
                eObj = EnumBar.Sound;
                if (!bParseCmdEx(ref dValue, bdB, s.Substring(2), ref eCmd))
                    return EnumCmdLineCmd.Error;
            }
            else if (s.StartsWith("明るさ")) {
                eObj = EnumBar.Bright;
                if (!bParseCmdEx(ref dValue, bdB, s.Substring(3), ref eCmd) || bdB)
                    return EnumCmdLineCmd.Error;
            }
            else if (s.StartsWith("速さ最小")) {
                eObj = EnumBar.CpuMin;
                if (!bParseCmdEx(ref dValue, bdB, s.Substring(4), ref eCmd) || bdB)
                    return EnumCmdLineCmd.Error;
            }
            else if (s.StartsWith("速さ最大")) {
                eObj = EnumBar.CpuMax;
                if (!bParseCmdEx(ref dValue, bdB, s.Substring(4), ref eCmd) || bdB)
                    return EnumCmdLineCmd.Error;
            }
            else if (s.StartsWith(csChanVol)) { //"チャンネル音量"
                eObj = EnumBar.Sound;
                // The channel form accepts no Below or Above suffix and needs exactly
                // channel=value with an ASCII or full-width equals sign; for example,
                // "チャンネル音量1=50" gives channel 1 and value 50.
                if (eCmd != EnumCmdLineCmd.Error) return EnumCmdLineCmd.Error;
                string[] sRem = s.Substring(csChanVol.Length).Split(new char[] { '=', '＝' });
                if (sRem.Length != 2) return EnumCmdLineCmd.Error;
                if (!int.TryParse(sRem[0], out iChan)) return EnumCmdLineCmd.Error;
                if (!double.TryParse(sRem[1], out dValue)) return EnumCmdLineCmd.Error;
                eCmd = EnumCmdLineCmd.ChanVol;
            }
            else {
                eObj = EnumBar.None;
                eCmd = EnumCmdLineCmd.Error;
            }
            return eCmd;
        }
        /// <summary>
        /// When no Below or Above suffix was found, a leading increase word makes the value
        /// relative, a leading decrease word makes it relative and negates it, and anything else is
        /// absolute. For example, "減少10" gives Relative with -10.
        /// </summary>
        static bool bParseCmdEx(ref double dValue, bool bDecibel, string sCmd, ref EnumCmdLineCmd eCmd)
        {
            bool bMinus = false;
            if (eCmd == EnumCmdLineCmd.Error) {
                if (sCmd.StartsWith("増減") || sCmd.StartsWith("増加")) {
                    eCmd = EnumCmdLineCmd.Relative;
                    sCmd = sCmd.Substring(2);
                }
                else if (sCmd.StartsWith("減少")) {
                    eCmd = EnumCmdLineCmd.Relative; bMinus = true;
                    sCmd = sCmd.Substring(2);
                }
                else
                    eCmd = EnumCmdLineCmd.Absolute;
            }
            if (eCmd == EnumCmdLineCmd.Error) return false;
            //数値だけに
            sCmd = Util.sHankakuNumber(sCmd);
            //数値判定
            if (!double.TryParse(sCmd, out dValue)) return false;
            if (bMinus) dValue = -dValue;
            //範囲判定
            if (eCmd == EnumCmdLineCmd.Relative) {  //相対値
                if (!bDecibel) {
                    if (System.Math.Abs(dValue) > 100) return false;
                }
            } else {
                if (bDecibel) {
                    if (dValue > 0) return false;
                } else {
                    if (dValue < 0 || dValue > 100) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Top opens the document without a target, and any other EHelp value is passed by name as
        /// a named destination. A status line is written only while the bar form exists, so help
        /// requested at startup only returns the result.
        /// </summary>
        internal static bool bShowHelp(EHelp eHelp, out string sError)
        {
            string sParam = eHelp == EHelp.Top ? null : eHelp.ToString();
            bool bRet = bShowHelpBody(sParam, out sError);
            fmBar fm = fmBar.oFmBar;
            if (fm == null || fm.IsDisposed) return bRet;
            string sMes = $"説明表示{ ((sParam != null && bDevelopEnv) ? $" {sParam}" : null) }{ (bRet ? null : " 失敗") }";
            fmBar.WriteStatus(DateTime.Now, EnumFlag.Other, sMes);
            return bRet;
        }
        /// <summary>
        /// Opens the PDF named after the executable with the program associated with .pdf. An int
        /// is passed as a page number and a string as a named destination, both through /A. Without
        /// the PDF, a .pdf.lnk shortcut beside it is opened instead; any target is then ignored
        /// with a warning left in sError, and the method still returns true.
        /// </summary>
        internal static bool bShowHelpBody(object oPageOrBm, out string sError)
        {
            string sPdf = Path.ChangeExtension(Application.ExecutablePath, ".pdf");
            sError = null;
            // The association is checked first, so even the shortcut route fails when no program
            // is associated with .pdf.
            string sPath = Util.AssociatedExecutable(".pdf");
            if (sPath == null) {
                sError = $"説明ファイルに関連付けられたプログラムがありません。\r\n{ sPdf }";
                return false;
            }
            string sProg = Path.GetFileName(sPath);
            string sArgu = null; string sWarnMes = null;
            if (File.Exists(sPdf)) { //PDFが在る
                if (oPageOrBm != null) {
                    if (oPageOrBm is int ii) {
                        //Parameter = "/A \"page=9=OpenActions\" %s"
                        string sPage = ii.ToString();
                        sArgu = $"/A \"page={sPage}=OpenActions\"";
                        sProg += $" Page {sPage}";
                    } else if (oPageOrBm is string ss) {
                        //Parameter = "/A \"nameddest=応答速度の変更\" %s"
                        string sBm = ss;
                        sArgu = $"/A \"nameddest={sBm}\"";
                        sProg += $" {sBm}";
                    } else throw new Exception("oPageOrBm はページ番号(int)またはBookmark(string)でなくてはいけない。");
                    sArgu += $" \"{sPdf}\"";
                } else sArgu = $"\"{sPdf}\""; //Monoは関連付けで開かない: 関連付けられたビューアで開く
            } else { //PDFが無い
                string sLnk = sPdf + csExtLink; //Ext連結
                if (!File.Exists(sLnk)) {
                    sError = $"説明ファイルが見つかりません。\r\n{ sPdf }";
                    return false;
                }
                if (oPageOrBm != null)
                    sWarnMes = "リンクでは、ページ、ブックマークの指定は無効です。";
                sPath = sLnk; //Shortcut(Link)
            }
            try {
                // For the shortcut, the arguments are null and the link itself is started. Start
                // can return null when no new process is created, and a returned process object is
                // disposed at once because nothing waits on the viewer.
                Process.Start(sPath, sArgu)?.Dispose();
            }
            catch (Exception ex) {
                sError = $"説明ファイルのビューアを起動できません。\r\n{ ex.Message }\r\n{ sPath }";
                return false;
            }
            // The warning is appended to any existing sError text rather than replacing it.
            if (sWarnMes != null)
                sError = (sError == null) ? sWarnMes : sError + "\r\n" + sWarnMes;
            return true;
        }
    }
}
