/*
 * Supports the volume bar window with static and instance helpers. It loads numbered volume icons,
 * sizes the two side buttons to their widest label, and records or restores font sizes relative to
 * window height. It also reads and switches the active Windows power scheme and brightness through
 * native power calls, builds the tray-icon tooltip text, and tears down context menu items.
 * Everything works on shared static state such as oVolView, oOther, oPowerSetting, oFmBar and the
 * current audio device. InitializeButton must fill the label strings and widest-label caches
 * before UpdateButton can size the button panel from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Library;

namespace EeSilent
{
    partial class fmBar
    {
        // プログラムの状態の読み取り
        private static bool bReadNumIcon(out string sError)
        {   // 音量数値アイコン 0～100 を読み込み
            // 戻り値  true: 成功
            // 　　　　false: 失敗
            // 引数    sError 失敗時にはエラーの説明、成功時には""
            sError = "";
            // Each slot is tried in order. Missing files are skipped, and the loop stops at the
            // first file that fails to load, so later icons stay unloaded and the error names only
            // that file.
            for (int i = 0; i < oNumIcons.Length; i++)
            {
                string sNiFile = "Number_" + i.ToString() + ".ico";
                string sNiPath = Path.Combine(EeSilent.sAppData, sNiFile);
                // A missing icon is not an error and is not logged; its slot keeps whatever it
                // held. If only Number_0.ico exists, the method still returns true.
                if (!File.Exists(sNiPath)) continue;
                try
                {
                    // Requests the 16x16 image from the icon file. On success the path is
                    // remembered next to the Icon in sNumIcons.
                    oNumIcons[i] = new Icon(sNiPath, new Size(16, 16));
                    sNumIcons[i] = sNiPath;
                    sError = "";
                }
                catch (Exception oE)
                {
                    sError = sNiPath + "\r\n" + oE.Message;
                }
                string sS = "アイコン読取 " + sNiFile;
                if (sError != "")
                    sS += " 失敗";
                // Logging is skipped while the log form does not exist yet, but the result and
                // sError are unaffected.
                if (fmLog.oFmLog != null)
                    fmLog.Log(DateTime.Now, EnumFlag.Other, sS, sError, EnumState.Manual);
                if (sError != "") break;
            }
            if (sError != "")
                sError = "音量数値表示アイコンの読み取りに失敗しました。\r\n" + sError;
            return sError == "";
        }
        /// <summary>
        /// Builds the decibel "negative" fonts by toggling underline on the base icon fonts, so
        /// negative values always look different from the normal font.
        /// </summary>
        internal static void PrepIconFontDecibel()
        {
            Font oFt = oOther.IconFont;
            FontStyle eStyle = oFt.Style | FontStyle.Underline;
            // If OR-ing Underline left the style unchanged, the base font was already underlined,
            // so the variant removes it instead. Bold gives Bold|Underline, and Bold|Underline
            // gives Bold.
            if (eStyle == oFt.Style)
                eStyle = oFt.Style & ~FontStyle.Underline;
            oIconFontNegative = new Font(oFt, eStyle);
            oFt = oOther.IconFontMute;
            eStyle = oFt.Style | FontStyle.Underline;
            if (eStyle == oFt.Style)
                eStyle = oFt.Style & ~FontStyle.Underline;
            oIconFontNegativeMute = new Font(oFt, eStyle);
        }

        // 配置・終了関連
        internal void InitializeButton()
        {   // ボタンの各状態のうち最も横幅が長くなるものを選ぶ
            // Running maximum width in pixels. It is shared by both measuring loops below.
            int iW1 = 0;
            // BtSound selects a pair in saBtSound (unmute text, auto-off text) when it is below
            // the pair count. For example BtSound=1 uses entries 2 and 3, and the active states
            // reuse them with a "●" prefix. Otherwise the user texts are used, with the literal
            // two-character "\n" turned into a line break (a space for the bar text).
            if (oVolView.BtSound < oVolView.saBtSound.Length / 2)
            {   // saBtSound[][] の値をもとにショートカットモードの状態に置き換え
                int i = oVolView.BtSound * 2;
                sBtUnMute = oVolView.saBtSound[i + 0];
                sBtAutoOff = oVolView.saBtSound[i + 1];
                sBtMute = "●" + oVolView.saBtSound[i + 0];
                sBtAuto = "●" + oVolView.saBtSound[i + 1];
                sBarMute = oVolView.saBtSound[i + 0];
            }
            else
            {
                sBtUnMute = oVolView.BtUnMute.Replace("\\n", "\r\n");
                sBtMute = oVolView.BtMute.Replace("\\n", "\r\n");
                sBtAutoOff = oVolView.BtAutoOff.Replace("\\n", "\r\n");
                sBtAuto = oVolView.BtAuto.Replace("\\n", "\r\n");
                sBarMute = oVolView.BtMute.Replace("\\n", " ");
            }
            if (oVolView.BtCooling < oVolView.saBtCooling.Length / 2)
            {   // saBtCooling[][] の値をもとにショートカットモードの状態に置き換え
                sBtPassive = "●" + oVolView.saBtCooling[oVolView.BtCooling * 2 + 0];
                sBtActive = "●" + oVolView.saBtCooling[oVolView.BtCooling * 2 + 1];
                sBtPassiveWoMark = oVolView.saBtCooling[oVolView.BtCooling * 2 + 0];
                sBtActiveWoMark = oVolView.saBtCooling[oVolView.BtCooling * 2 + 1];
                // Aligns the chosen cooling pair with the tail of saSaver. With saSaver length 6,
                // saBtCooling length 4 and BtCooling 1, the index is 6-4+2=4, giving entries 4 and
                // 5. It is clamped to 0 when saSaver is the shorter array.
                int iIdx = oVolView.saSaver.Length - oVolView.saBtCooling.Length + 2 * oVolView.BtCooling;
                if (iIdx < 0) iIdx = 0;
                sSaverOn = oVolView.saSaver[iIdx];
                sSaverOff = oVolView.saSaver[iIdx + 1];
                sSaverLockOn = ":L";
                sSaverLockOff = "";
            }
            else
            {
                sBtPassive = oVolView.BtPassive.Replace("\\n", "\r\n");
                sBtActive = oVolView.BtActive.Replace("\\n", "\r\n");
                sBtPassiveWoMark = sBtPassive;
                sBtActiveWoMark = sBtActive;
                sSaverOn = oVolView.SaverOn;
                sSaverOff = oVolView.SaverOff;
                sSaverLockOn = oVolView.SaverLockOn;
                sSaverLockOff = oVolView.SaverLockOff;
            }
            // With AutoSize on, Width is recomputed for each assigned text, so reading it back
            // measures that label.
            btUpper.AutoSize = true;
            // Each sound label is assigned in turn and the widest is kept in sBtSoundMax. On equal
            // widths the earlier label wins.
            foreach (string sBt in new string[]{ sBtUnMute, sBtMute, sBtAutoOff, sBtAuto })
            {
                btUpper.Text = sBt;
                if (btUpper.Width > iW1)
                {
                    iW1 = btUpper.Width;
                    sBtSoundMax = sBt;
                }
            }
            // iW1 is not reset, so sBtCpuMax keeps the widest sound label unless a CPU label is
            // wider; the fixed text is the longest power label shown.
            sBtCpuMax = sBtSoundMax;
            // The fixed power-mode text is measured too, so the CPU button always reserves room
            // for it.
            foreach (string sBt in new string[] { sBtPassive, sBtActive, "高パフォーマンス  " })
            {
                btUpper.Text = sBt;
                if (btUpper.Width > iW1)
                {
                    iW1 = btUpper.Width;
                    sBtCpuMax = sBt;
                }
            }
            // Applies the widest labels just chosen, so it must run after both loops.
            UpdateButton();
        }
        internal void UpdateButton()
        {
            // Fonts are assigned only when the reference differs. This part runs even when the
            // buttons are hidden or the bar shows brightness.
            if (btUpper.Font != oVolView.ButtonFont)
                btUpper.Font = oVolView.ButtonFont;
            if (btLower.Font != oVolView.ButtonFont)
                btLower.Font = oVolView.ButtonFont;
            Font? oFontForMenu = null;
            // Only the chosen font is used here; whether it is the system menu font is ignored.
            bMenuFontSys(oFmBar, out oFontForMenu);
            if (ctPowerScheme.Font != oFontForMenu)
                ctPowerScheme.Font = oFontForMenu;
            // Button sizing is skipped when buttons are hidden or when the bar controls
            // brightness.
            if (!oVolView.ShowButton) return;
            if (eControl == EnumBar.Bright) return;
            bool bSound = eControl == EnumBar.Sound;
            // AutoSize = true のままテキストを差し替えると、正常に幅を再計算するためにダブルタップが必要になる
            btUpper.AutoSize = true;
            if (bSound)
            {
                btUpper.Text = sBtSoundMax;
            }
            else
            {
                // In power-limit mode, or when no schemes are known, the CPU labels decide the
                // width. Otherwise the widest of the passive and active labels and every scheme
                // name is used, computed once and cached in sBtWitdhMax until it is reset to null.
                if (oVolView.BtPowerLimit || oPowerSetting.lsScheme.Count == 0)
                {
                    btUpper.Text = sBtCpuMax;
                }
                else
                {
                    if (oPowerSetting.sBtWitdhMax == null)
                    {   // 電源スキーム名がボタンより幅広かどうかチェック
                        btUpper.Text = sBtPassive;  // 初期値
                        int iW = btUpper.Width;
                        oPowerSetting.sBtWitdhMax = sBtPassive;
                        // MaxWidthString updates sBtWitdhMax only when a string is wider than iW;
                        // if sBtPassive stays widest the cache keeps sBtPassive.
                        MaxWidthString(ref iW, sBtActive);
                        foreach (string sName in oPowerSetting.saScheme)
                            MaxWidthString(ref iW, sName);
                    }
                    btUpper.Text = oPowerSetting.sBtWitdhMax;
                }
            }
            // The autosized size of the widest label is captured, then AutoSize is turned off, so
            // later label changes keep this size and both buttons match.
            Size oSz = btUpper.Size;

            btUpper.AutoSize = false;
            btUpper.Size = oSz;
            btLower.Size = oSz;

            // The panel adds 4 px on each side and 4 px above, between and below the buttons. A
            // 80x30 button gives an 88x72 panel, right-aligned and vertically centred in the
            // client area.
            pnButton.Width = oSz.Width + 8;
            pnButton.Height = oSz.Height * 2 + 12;
            pnButton.Left = ClientSize.Width - pnButton.Width;
            pnButton.Top = (ClientSize.Height - pnButton.Height) / 2;

            btUpper.Left = 4;
            btUpper.Top = 4;
            btLower.Left = 4;
            btLower.Top = btUpper.Top + btUpper.Height + 4;
            if (bSound)
            {
                // With no audio device the mute button is drawn as unmuted.
                bool bMute = oDevice != null
                           ? bMuteNow : false;
                UpdateMuteButton(bMute);
                UpdateAutoButton(bVolAuto);
            }
            else
            {
                UpdateCpuPannel();
            }

        }
        /// <summary>
        /// Measures sStr by assigning it to btUpper. iW carries the running maximum between calls,
        /// and the cache only changes when this string is strictly wider.
        /// </summary>
        private void MaxWidthString(ref int iW, string sStr)
        {
            btUpper.Text = sStr;
            if (btUpper.Width > iW)
            {
                iW = btUpper.Width;
                oPowerSetting.sBtWitdhMax = sStr;
            }
        }
        /// <summary>
        /// Builds the tooltip for a stored position. A zero width means nothing has been saved yet.
        /// </summary>
        internal static string sTipLocAndSize(Rectangle oClose, Size oSize, DateTime dtDate)
        {
            string sOut = "まだ記憶されていません。";
            if (oClose.Width != 0)
            {
                // The format's date part opens here and its closing brace is appended below,
                // giving "{0:M/dd HH:mm}". The year is shown only when the saved date is not in
                // the current year.
                string sFmt = "{0:M/dd HH:mm";
                DateTime dtNow = DateTime.Now;
                if (dtDate.Year != dtNow.Year)
                    sFmt = "{0:yyyy/MM/dd HH:mm";
                sFmt += "} に記憶した値\r\n"
                      + "位置: 左上({1}, {2})、右下({3}, {4})\r\n"
                      + "サイズ: {5} x {6}、バーサイズ: {7} x {8}";
                // For example, Left 10, Top 20, Width 300, Height 40 gives "位置: 左上(10, 20)、右下(310,
                // 60)" and "サイズ: 300 x 40".
                sOut = string.Format(
                        sFmt,
                        dtDate, oClose.Left, oClose.Top, oClose.Right, oClose.Bottom,
                        oClose.Width, oClose.Height, oSize.Width, oSize.Height);
            }
            return sOut;
        }
        /// <summary>
        /// Successful displays are logged only when bLog is true; failures are always logged
        /// together with the error text.
        /// </summary>
        internal static bool bShowHelp(EHelp eHelp, bool bLog = true)
        {
            string sG = "説明表示";
            if (eHelp != EHelp.none) sG += " " + eHelp.ToString();
            bool bOk = EeSilent.bShowHelp(eHelp, out string sError);
            if (!bOk) sG += " 失敗";
            if (bLog || !bOk)
                Log(DateTime.Now, EnumFlag.Other, sG, sError, eState);
            return bOk;
        }

        /// <summary>
        /// Attaches each button handler to either MouseClick or Click, first removing it from the
        /// other event so it is not on both. In WinForms, Click also fires on keyboard activation,
        /// whereas MouseClick fires only for the mouse.
        /// </summary>
        internal static void SetButtonEventHandler()
        {   // {Upper,Lower}ボタンイベントハンドラを選択
            if (oVolView.ButtonNotKey)
            {   // オリジナル動作はリリース
                oFmBar.btUpper.Click -= oFmBar.btUpper_Click;
                oFmBar.btUpper.MouseClick += oFmBar.btUpper_Click;
                oFmBar.btLower.Click -= oFmBar.btLower_Click;
                oFmBar.btLower.MouseClick += oFmBar.btLower_Click;
            }
            else
            {   // クリックを使用、従来動作
                oFmBar.btUpper.MouseClick -= oFmBar.btUpper_Click;
                oFmBar.btUpper.Click += oFmBar.btUpper_Click;
                oFmBar.btLower.MouseClick -= oFmBar.btLower_Click;
                oFmBar.btLower.Click += oFmBar.btLower_Click;
            }
        }

        /// <summary>
        /// Replaces oFont only when its Size differs from fSize by more than cfFontSizeSame. The
        /// old instance is not disposed here; it is added once to loFontOld so the caller can
        /// dispose it later.
        /// </summary>
        internal static void UpdateFontSize(
                ref Font oFont, float fSize, 
                List<Font> loFontOld)
        {   // SizeInPoints ではなく Size にすること。使い分けが必要
            if (Math.Abs(oFont.Size - fSize) > cfFontSizeSame)
            {
                Font oFontOld = oFont;
                if (!loFontOld.Contains(oFontOld))
                    loFontOld.Add(oFontOld);
                oFont = new Font(oFont.FontFamily, fSize, oFont.Style);
            }
        }
        /// <summary>
        /// Stores, per target, the ratio of the window's usable height to each font's Size. With a
        /// client height of 40 and a 10 pt font the ratio is 4. Slots 0-5 belong to the bar, 6-9 to
        /// the meter and 10 to the per-channel bars.
        /// </summary>
        internal static void SaveSizeRatio(EnumTarget eTarget)
        {   // 対象別にサイズ変更時の文字サイズ比を設定
            float[] fRarios = oOther.SizeRatio;
            float fHeight;
            if ((eTarget & EnumTarget.Bar) != 0)
            {
                fHeight = oFmBar.ClientSize.Height;
                fRarios[0] = fHeight / oVolNum.Font.Size;
                fRarios[1] = fHeight / oVolNum.FontBar.Size;
                fRarios[2] = fHeight / oVolNum.CursorFont.Size;
                fRarios[3] = fHeight / oVolNum.VolLimitFont.Size;
                fRarios[4] = fHeight / oVolView.StsFont.Size;
                fRarios[5] = fHeight / oVolView.ButtonFont.Size;
            }
            if (oFmMeter != null && (eTarget & EnumTarget.Meter) != 0)
            {
                fHeight = fmMeter.iHeightResizable(true);
                fRarios[6] = fHeight / oVolMeter.PeakFont.Size;
                fRarios[7] = fHeight / oVolMeter.ShowAck.Font.Size;
                fRarios[8] = fHeight / oVolMeter.AxisFont.Size;
                fRarios[9] = fHeight / oVolMeter.MeterFont.Size;
            }
            if (oFmBarEach != null && (eTarget & EnumTarget.BarEach) != 0)
            {
                int iCount = fmBarEach.iBarCount();
                // Height per bar is the area below the header minus the bottom padding and 8 px
                // between bars, divided by the bar count. For example (200-20-4-8*2)/3 ≈ 53.3.
                fHeight = (oFmBarEach.ClientSize.Height - oFmBarEach.lbHeader.Top - oFmBarEach.Padding.Bottom
                         - 8 * (iCount - 1)) / (float)iCount;
                fRarios[10] = fHeight / oVolBar.BarEachFont.Size;
            }
        }
        /// <summary>
        /// Resets the six bar fonts to the sizes in SizeDefault and the bar to its default size.
        /// The old fonts are disposed only after UpdateButton and ApplySettings have run, and the
        /// ratios are then re-saved against the new height unless font size is fixed.
        /// </summary>
        internal static void SetDefaultSize()
        {
            List<Font> loFontOld = new List<Font>();    // 既定値に戻すと不要な Font があるので記憶
            float[] fRarios = oOther.SizeDefault;
            UpdateFontSize(ref oVolNum.Font, fRarios[0], loFontOld);
            UpdateFontSize(ref oVolNum.FontBar, fRarios[1], loFontOld);
            UpdateFontSize(ref oVolNum.CursorFont, fRarios[2], loFontOld);
            UpdateFontSize(ref oVolNum.VolLimitFont, fRarios[3], loFontOld);
            UpdateFontSize(ref oVolView.StsFont, fRarios[4], loFontOld);
            UpdateFontSize(ref oVolView.ButtonFont, fRarios[5], loFontOld);
            oFmBar.UpdateButton();

            oVolView.Bounds.Size = oSizeDefault;    // 既定値にサイズを戻す
            ApplySettings(iBarHeightDefault);       // 自動修正でサイズを変更しないように
            for (int i = 0; i < loFontOld.Count; i++)
                DisposeFont(loFontOld[i]);
            if (!oOther.FixFontSize)
                SaveSizeRatio(EnumTarget.Bar);
            if (oOther.KeepInArea && !oOther.KeepInAreaWob)
            {   // オートスライド停止で領域に戻るだけだと他が動かずモヤモヤ
                // bIgnore is forced on around the location adjustment and then restored to its
                // previous value, rather than cleared.
                bool bIgn = bIgnore;   // MoveEnd で Resize領域あたりを再度呼ばないように
                bIgnore = true;
                _ = Library.Util.bAdjustLocation(oFmBar);
                bIgnore = bIgn;
            }
            SaveLocation(oFmBar, ref pFmBarLocation, "SetDefaultSize()");
        }
        /// <summary>
        /// Fonts listed in loTopFont are left undisposed.
        /// </summary>
        internal static void DisposeFont(Font oFont)
        {
            if (!loTopFont.Contains(oFont))
                oFont.Dispose();
        }

        /// <summary>
        /// The timer runs exactly when at least one of the bar, meter or per-channel window is
        /// TopMost. Enabled is written only when it changes.
        /// </summary>
        internal static void SetTopMostTimer()
        {   // TopMost タイマーを設定
            bool bTopMostTm = false;
            bTopMostTm = oFmBar.TopMost
                      || oFmMeter != null && oFmMeter.TopMost
                      || oFmBarEach != null && oFmBarEach.TopMost;
            if (oFmBar.tmTopMost.Enabled != bTopMostTm)
                oFmBar.tmTopMost.Enabled = bTopMostTm;
        }

        // 電源スキーム関連
        private static bool bSetPowerActiveScheme(Guid oScheme, bool bKeepBright = false)
        {
            // With bKeepBright, the current brightness is first written into the target scheme for
            // the current AC/DC state. A failure there is logged, but activation still goes ahead.
            if (bKeepBright)
            {
                int iBright = oPowerSetting.iBright;
                if (!Util.bSetScreenBrightness(ref oScheme, oPowerSetting.bAc, iBright, false))
                    LogError("bSetPowerActiveScheme(): bSetScreenBrightness()" , Util.sWin32Error());
            }
            // oScheme is a by-value Guid parameter, so ref passes this local copy. Any non-zero
            // status is logged and reported as false.
            uint uiSt = NativeMethods.PowerSetActiveScheme(IntPtr.Zero, ref oScheme);
            if (uiSt != 0)
            {
                LogError("bSetPowerActiveScheme(): PowerSetActiveScheme()"
                        , Util.sWin32Error());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the active scheme GUID through a native pointer, copies it into
        /// oPowerSetting.oScheme and frees the buffer with LocalFree. When the GUID changed, the
        /// friendly name is refreshed.
        /// </summary>
        internal static bool bPowerGetActiveScheme()
        {   // アクティブ電源設定 == oScheme を得る
            uint uiSt = NativeMethods.PowerGetActiveScheme(IntPtr.Zero, out IntPtr p);
            if (uiSt != 0)
            {
                LogError("PowerGetActiveScheme(): PowerGetActiveScheme()"
                        , Util.sWin32Error());
                return false;
            }
            Guid guid = oPowerSetting.oScheme;
            oPowerSetting.oScheme = (Guid)Marshal.PtrToStructure(p, typeof(Guid));
            NativeMethods.LocalFree(p);
            if (oPowerSetting.oScheme != guid)
            {   // 通常はスキーム名称チェックのみで十分か
                LogError("Warning: bPowerGetActiveScheme() ActiveScheme updated. Prev. "
                            + oPowerSetting.sScheme, "");
                oPowerSetting.sScheme = Util.sPowerSchemeFrendyName(ref oPowerSetting.oScheme);
                if (oPowerSetting.sScheme == null)
                {
                    LogError("bPowerGetActiveScheme(): sPowerSchemeFrendyName()", Util.sWin32Error());
                    return false;
                }
                // An unknown scheme name triggers a refresh of the scheme list.
                if (!oPowerSetting.lsScheme.Contains(oPowerSetting.sScheme))
                    UpdateIfPowerSchemeListChanged();
            }
            return true;
        }
        /// <summary>
        /// Writes the brightness to every scheme for AC and then DC, and re-activates the current
        /// scheme. Each step runs even if an earlier one failed, and the result is false if any
        /// step failed.
        /// </summary>
        internal static bool bSetBrightnessAllScheme(int iBright)
        {
            // 全電源設定の現在値　( ALL_POWERSCHEMES_GUID )   ↓
            bool bNg = false;
            if (!Util.bSetScreenBrightness(ref NativeMethods.ALL_POWERSCHEMES_GUID, true, iBright, false))
            {
                bNg = true;
                LogError("SetBrightnessAllScheme(): bSetScreenBrightness(ALL_POWERSCHEMES_GUID, AC)"
                        , Util.sWin32Error());
            }
            if (!Util.bSetScreenBrightness(ref NativeMethods.ALL_POWERSCHEMES_GUID, false, iBright, false))
            {
                bNg = true;
                LogError("SetBrightnessAllScheme(): bSetScreenBrightness(ALL_POWERSCHEMES_GUID, DC)"
                        , Util.sWin32Error());
            }
            // アクティブ電源設定に再設定                                  ↓
            uint uiSt = NativeMethods.PowerSetActiveScheme(IntPtr.Zero, ref oPowerSetting.oScheme);
            if (uiSt != 0)
            {
                bNg = true;
                LogError("SetBrightnessAllScheme(): PowerSetActiveScheme()" , Util.sWin32Error());
            }
            return !bNg;
        }

        /// <summary>
        /// The sound icon takes precedence; the CPU icon is returned only when no sound icon is
        /// shown, and null when neither is.
        /// </summary>
        internal static NotifyIcon? oNotifyIconInform()
        {
            if (oOther.SoundIcon != EnumNIcon.No)
            {
                return oFmBar.niSound;
            }
            if (oOther.CpuMaxIcon)
            {
                return oFmBar.niCpuMax;
            }
            return null;
        }

        /// <summary>
        /// Checked always uses the system menu font. Unchecked always uses the form's own font.
        /// Indeterminate uses the form's font only when it is larger in points than the system menu
        /// font. Returns true when the system font was chosen, including for other form types.
        /// </summary>
        private static bool bMenuFontSys(Form oForm, out Font? oFont)
        {
            oFont = SystemFonts.MenuFont;
            bool bSystem = true;
            if (oOther.FixMenuFont == CheckState.Checked)           // 固定(システム)は使用的に等しい
                return bSystem;
            float fFontSysPt = oFont.SizeInPoints;
            bool bLarger = oOther.FixMenuFont != CheckState.Indeterminate;
            if (oForm is fmBar)
            {
                if (bLarger || oVolView.StsFont.SizeInPoints > fFontSysPt)
                {
                    bSystem = false;
                    oFont = oVolView.StsFont;
                }
            }
            else if (oForm is fmMeter)
            {
                if (bLarger || oVolMeter.MeterFont.SizeInPoints > fFontSysPt)
                {
                    bSystem = false;
                    oFont = oVolMeter.MeterFont;
                }
            }
            else if (oForm is fmBarEach)
            {
                if (bLarger || oFmBarEach.Font.SizeInPoints > fFontSysPt)
                {
                    bSystem = false;
                    oFont = oFmBarEach.Font;
                }
            }
            return bSystem;
        }

        /// <summary>
        /// Restores the balance of a volume history entry, returning false for an index outside the
        /// list. When the current master level differs from the stored one, the reference zero is
        /// derived from the stored master: in decibel entries by subtracting DecibelNormal,
        /// otherwise by converting the level to decibels.
        /// </summary>
        private static bool bBackLevelBalance(int iIndex)
        {   // 履歴のバランスを設定
            if (iIndex < 0 || iIndex >= Params.VolSetgs.oVolHist.loVolHist.Count) return false;
            Params.VolSetgs.VolHist oV = Params.VolSetgs.oVolHist.loVolHist[iIndex];
            float fNowL = fCurrentLevel(-1, oV.Decibel);
            float fZero = cfLevelZero;
            if (fNowL != oV.Master)
            {   // マイクのバランス等を調整
                if (oV.Decibel)
                    fZero = oV.Master - (float)oVolNum.DecibelNormal;
                else
                    fZero = fToDecibel(oV.Master);
            }
            return bSaveRestoreBalance(false, -999, oV.Balance, fZero);
        }

        internal static void SetEnumIconTooltip()
        {   // eIconTooltip を設定
            // With no tray icon shown the tooltip mode is None whatever the setting.
            eIconTooltip = oOther.SoundIcon == EnumNIcon.No && !oOther.CpuMaxIcon 
                                        ? EnumIconTt.None : oOther.IconTooltip;
            if (eIconTooltip == EnumIconTt.EachBoth)
            {
                // Equality binds tighter than ^, so this is true when exactly one icon is shown.
                // That single icon then gets Both contents; with both icons each gets its own.
                eIconTooltip = (oOther.SoundIcon != EnumNIcon.No ^ oOther.CpuMaxIcon)
                              ? EnumIconTt.Both : EnumIconTt.Each;
            }
            // The brightness option is enabled only when the CPU tooltip content can appear.
            oFmPref.cxIconCpuMaxBright.Enabled = (eIconTooltip == EnumIconTt.Both)
                                              || (eIconTooltip == EnumIconTt.Each && oOther.CpuMaxIcon);
            // A tooltip currently shown for a tray icon (its Tag is a NotifyIcon) is hidden once
            // tray tooltips are off.
            if (eIconTooltip == EnumIconTt.None && oTooltipA != null
                    && oTooltipA.Visible && oTooltipA.Tag is NotifyIcon)
            {
			    oTooltipA.Hide();
            }
        }
        internal static void UpdateIconTooltip()
        {   // Ni 表示中なら更新
            // Refreshes only a visible tooltip that belongs to a tray icon; other tooltips are
            // left untouched.
            object? oNi = oTooltipA?.Tag;
            if (eIconTooltip == EnumIconTt.None || oNi == null 
                    || !oTooltipA.Visible || !(oNi is NotifyIcon ni)) return;
            oFmBar.IconTooltipValue(ni, out string sTitle, out string sText, out ToolTipIcon eIcon);
            oTooltipA.UpdateView(sTitle, sText, eIcon);
        }

        private static void CloseContextMenu()
        {
            // Closes the first visible menu found and stops, so at most one menu is closed per
            // call.
            foreach (ContextMenuStrip c in loContextMenu)
                if (c.Visible)
                {
                    c.Close();
                    return;
                }
        }

        internal void GlossBar()
        {   // 光沢のオンオフを切り替え
            // The same gradientGlossPainter instance serves both foreground and background; null
            // turns gloss off.
            pbeBar.ProgressPainter.GlossPainter = oVolBar.GlossFg ? gradientGlossPainter : null;
            pbeBar.BackgroundPainter.GlossPainter = oVolBar.GlossBg ? gradientGlossPainter : null;
        }
        /// <summary>
        /// Logs under the Program flag; in the development environment the same text is also shown
        /// in a message box.
        /// </summary>
        internal static void LogError(string sStatus, string sInfo = "")
        {
            Log(DateTime.Now, EnumFlag.Program, sStatus, sInfo);
            if (EeSilent.bDevelopEnv)
                _ = MsgBoxA.MBox(sStatus + "\r\n" + sInfo);
        }

        /// <summary>
        /// Builds the decibel table by muting the device and stepping the scalar volume by 0.01,
        /// recording the dB level at each step. Step 50 sets scalar 0.5. The master level, then
        /// each channel level, then mute are restored afterwards.
        /// </summary>
        private static void GetVolumeTable()
        {
            if (Params.fDecibelData == null)
                Params.fDecibelData = new float[ciVolumeTableSize];
            CoreAudioApi.AudioEndpointVolume e00 = oDevice.AudioEndpointVolume;
            float fOldMasterLevel = e00.MasterVolumeLevel;
            bool bOldMute = e00.Mute;
            float[] fLevel = new float[iChansCount];
            for (int i = 0; i < iChansCount; i++)
                fLevel[i] = fCurrentLevel(i, true);
            // Muting first keeps the sweep from being heard.
            e00.Mute = true;
            float fScInc = 0.01f;
            for (int i = 0; i < ciVolumeTableSize; i++)
            {
                e00.MasterVolumeLevelScalar = fScInc * i;
                Params.fDecibelData[i] = e00.MasterVolumeLevel;
            }
            e00.MasterVolumeLevel = fOldMasterLevel;
            // Channel levels are written after the master level, so the saved per-channel dB
            // values are the ones left in place.
            for (int i = 0; i < iChansCount; i++)
                e00.Channels[i].VolumeLevel = fLevel[i];
            e00.Mute = bOldMute;

            DateTime dtDate = DateTime.Now;
            string sInfo = string.Format("Min={0}, Max={1}, Increment_dB={2}",
                                    oVolumeRange.MindB, oVolumeRange.MaxdB, oVolumeRange.IncrementdB);
            fmBar.Log(dtDate, EnumFlag.Program, "Sound device ID: " + oDevice.ID, sInfo);

            Thread.Sleep(ciStsSize);
        }
        /// <summary>
        /// Without an explicit text the status names the current device; the log entry also carries
        /// the device ID.
        /// </summary>
        private static void LogAndWriteStatusDevice(string ? sStatus = null)
        {
            DateTime dtDate = DateTime.Now;
            if (sStatus == null)
                sStatus = "対象音量デバイス " + sAudioDeviceName(oDevice);
            WriteStatus(dtDate, EnumFlag.Other, sStatus, false);
            Log(dtDate, EnumFlag.Other, sStatus, oDevice.ID);
        }
        private static void AudioDefaultDevice(CoreAudioApi.EDataFlow eFlow)
        {   // EDataFlow.eRender と EDataFlow.eCapture の別
            // Takes the default endpoint for the Multimedia role in the given direction, render or
            // capture.
            oDevice = oDeviceEnum.GetDefaultAudioEndpoint(eFlow,
                                            CoreAudioApi.ERole.Multimedia);
            LogAndWriteStatusDevice();
        }

        internal static void RestartTimer()
        {
            ChannelMasterTimer();
            BarObjectTimer();
        }

        /// <summary>
        /// The "no limit" value is 0 in decibel mode and 100 otherwise. If the current limit equals
        /// it, the limit-mode value is chosen; otherwise the no-limit value is. The result is
        /// written to the preferences control.
        /// </summary>
        private static void SwitchLimit()
        {   // 現在の制限と制限モード制限値を入れ替え
            decimal oX = decimal.Zero;
            if (!bBar_dB)
                oX = new decimal(100);
            decimal oY = oX;
            if (oOther.VolLimit == oX)
                oY = bBar_dB ? oOther.VolLimitSdB : oOther.VolLimitS;
            oFmPref.nudVolLimit.Value = oY;
        }

        internal void SetKeyListTooltip()
        {   // ショートカットキー一覧ツールチップを登録
            // Registers or removes the shortcut key list tooltip on the level label and, when it
            // exists, the per-channel window header.
            if (oVolView.ShowKeyList != EnumKeyList.No)
            {
                oTooltipA.SetTooltip(lbLevel, onShowKeyHelp);
                if (oFmBarEach != null)
                    oTooltipA.SetTooltip(oFmBarEach.lbHeader, onShowKeyHelp);
            }
            else
            {
                _ = oTooltipA.bUnsetTooltip(lbLevel);
                if (oFmBarEach != null)
                    _ = oTooltipA.bUnsetTooltip(oFmBarEach.lbHeader);
            }
        }
        internal void SetStatusLog()
        {   // ログツールチップを登録
            // The log tooltip is attached to the status and minimum labels only while the Log
            // status flag is set.
            if ((oVolView.eStatus & EnumStatus.Log) != 0)
            {
                oTooltipA.SetTooltip(lbStatus, onShowStatus);
                oTooltipA.SetTooltip(lbVolMin, onShowStatus);
            }
            else
            {
                _ = oTooltipA.bUnsetTooltip(lbStatus);
                _ = oTooltipA.bUnsetTooltip(lbVolMin);
            }
        }
        /// <summary>
        /// Builds the tray tooltip in lines: the mode, then the sound line for the sound icon or
        /// Both, then the power lines for the CPU icon or Both, joined with CRLF. The title and
        /// info icon appear only when TtTitle is Checked.
        /// </summary>
        private void IconTooltipValue(NotifyIcon oNi, out string sTitle
                                    , out string sText, out ToolTipIcon eIcon)
        {   // サウンドアイコンの内容作成
            if (eIconTooltip == EnumIconTt.None)
            {
                sTitle = null;
                sText = null;
                eIcon = ToolTipIcon.None;
                return;
            }
            StringBuilder oSb = new StringBuilder();
            string ? sMode = eState switch
            {
                EnumState.Auto   => csAuto,
                EnumState.Silent => "消音",
                EnumState.SilentA => "消音  自動",
                _ => null
            };
            if (sMode != null)
                _ = oSb.Append(sMode);
            if (eIconTooltip == EnumIconTt.Both || oNi == niSound)
            {
                if (oSb.Length != 0) oSb.Append("\r\n");
                if (bMuteNow)
                    _ = oSb.Append(csMute).Append("  ");
                string sL = sCurrentLevel(-3, bBar_dB, false);
                _ = oSb.Append("音量 ").Append(sL);
                // The limit text is added only when a decibel limit is set (non-zero).
                if (oOther.VolLimit_dB != 0)
                    _ = oSb.Append("  制限 ").Append(sBarMinMax(true));
            }
            if (eIconTooltip == EnumIconTt.Both || oNi == niCpuMax)
            {
                if (oSb.Length != 0) oSb.Append("\r\n");
                string sFmt;
                // Placeholders: {0} scheme name, {1} AC/DC label, {2} battery remaining, {3}
                // brightness, {4} CPU max, {5} cooling, {6} unit suffix, {7} CPU min. The battery
                // part appears only when bBattery is true.
                if (oOther.IconCpuMaxBright)
                    sFmt = bBattery ? "明るさ {3}{6}  速さ {4},{7}{6}\r\n{0}  {5}  {1} {2}{6}"
                                    : "明るさ {3}{6}  速さ {4},{7}{6}\r\n{0}  {5}";
                else
                    sFmt = bBattery ? "速さ {4},{7}{6}\r\n{0}  {5}  {1} {2}{6}"
                                    : "速さ {4},{7}{6}\r\n{0}  {5}";
                oSb.AppendFormat(sFmt
                          , oPowerSetting.sScheme, oPowerSetting.bAc ? oVolView.PowerAc : oVolView.PowerDc
                          , oPowerSetting.fBattRemain, oPowerSetting.iBright, oPowerSetting.iCpuMax
                          , oPowerSetting.sCooling, oOther.HideUnits ? "" : " %", oPowerSetting.iCpuMin);
            }
            sText = oSb.ToString();
            sTitle = oOther.TtTitle == CheckState.Checked ? sMyName : null;
            eIcon = oOther.TtTitle == CheckState.Checked ? ToolTipIcon.Info : ToolTipIcon.None;
        }

        /// <summary>
        /// Resets the selected tooltip parameter sets and stores them in the settings. Each reset
        /// set then has three flags forced on, and the mouse-location settings are copied back from
        /// the tooltip.
        /// </summary>
        private static void InitTtParameter(bool bNormal, bool bNi)
        {
            oTooltipA.InitParameter(bNormal, bNi);
            if (bNormal)
                oOther.oTtParam = oTooltipA.oTtParam;
            if (bNi)
                oOther.oTtParamNi = oTooltipA.oTtParamNi;
            bool[] b = new bool[] { bNormal, bNi };
            // The array is built after the assignments above, so it holds the freshly reset
            // objects; sets that were not reset are skipped by the loop.
            TooltipA.CParameter[] c = new TooltipA.CParameter[] { oOther.oTtParam, oOther.oTtParamNi };
            for (int i = 0; i < b.Length; i++)
            {
                if (!b[i]) continue;
                c[i].bNotHideMouseIn = true;
                c[i].bNotHideDuration = true;
                c[i].bWorkingArea = true;
            }
            oOther.eMouseLoc = oTooltipA.MouseLoc;
            oOther.bInMouse = oTooltipA.InMouse;
            oOther.iInMouse = oTooltipA.InMousePixcels;
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift items not yet visited. Control hosts are only
        /// removed from the collection, while every other item is disposed through the overload
        /// below.
        /// </summary>
        internal static void DisposeMenuItemsIf(ContextMenuStrip oCMenu)
        {   // コンテキストメニューのアイテムを後進的に削除
            for (int i = oCMenu.Items.Count - 1; i >= 0; i--)
            {
                ToolStripItem oItem = oCMenu.Items[i];
                if (oItem is ToolStripControlHost)
                    oCMenu.Items.RemoveAt(i);
                else
                    DisposeMenuItemsIf(oItem);
            }
        }
        /// <summary>
        /// Drop-down children are handled the same way, from the end, before the item itself is
        /// disposed.
        /// </summary>
        internal static void DisposeMenuItemsIf(ToolStripItem oItem)
        {
            if (oItem is ToolStripMenuItem oMi)
            {   // ドロップダウンメニューはアイテムが多数あったりして重いので削除
                for (int i = oMi.DropDownItems.Count - 1; i >= 0; i--)
                {
                    ToolStripItem oIt = oMi.DropDownItems[i];
                    if (oIt is ToolStripControlHost)
                        oMi.DropDownItems.RemoveAt(i);
                    else
                        DisposeMenuItemsIf(oIt);
                }
            }
            oItem.Dispose();
        }
        internal static void GetScreenSaverValues()
        {
            // A failure is only logged; previously read saver values stay in use.
            if (!ScreenSaver.bGetValues())
                LogError("ScreenSaver.bGetValue() failed.", ScreenSaver.sError);
        }
        internal static void UpdateViewSaver()
        {   // スクリーンセーバ関連表示更新
            // The bar view is refreshed only while it is visible and in brightness mode; the
            // per-channel window is refreshed whenever it is visible.
            if (eControl == EnumBar.Bright && oFmBar.Visible)
                UpdateViewPowerStgs();
            if (oFmBarEach != null && oFmBarEach.Visible)
                fmBarEach.UpdateValue(EnumBar.Bright);
        }

        /// <summary>
        /// Refuses a balance whose channel count differs from the device's, showing a message and
        /// returning false. Otherwise it stores the index and optionally recomputes the delta
        /// state.
        /// </summary>
        private static bool bSetDeltaIndex(int iBalance, bool bUpdateDelta)
        {
            int in1 = oVolBar.Balance[iBalance].Count;
            if (in1 != iChansCount)
            {
                _ = MsgBoxA.MBox(string.Format(
                "バランス {0} のチャンネル数({1})と現在のチャンネル数({2})が異なっています。\r\n" +
                "バランス基準を設定できません。", iBalance, in1, iChansCount));
                return false;
            }
            oVolBar.DeltaIndex = iBalance;
            if (bUpdateDelta)
                UpdateDelta();
            return true;
        }
        /// <summary>
        /// bDelta becomes true when any channel's offset from the master differs from the reference
        /// balance by more than 0.01 dB. With master -10 dB and balance -3, a channel at -13
        /// matches but one at -12 sets it. An invalid index is reset to -1, and the view is redrawn
        /// only when bDelta changed.
        /// </summary>
        private static void UpdateDelta()
        {	// バランス基準の Delta を更新
            bool bDeltaOld = bDelta;
            if (oVolBar.DeltaIndex < 0)
            {
                bDelta = false;
            }
            else if (oVolBar.DeltaIndex >= oVolBar.Balance.Length
                  || oVolBar.Balance[oVolBar.DeltaIndex].Count != iChansCount)
            {
                oVolBar.DeltaIndex = -1;
                bDelta = false;
            }
            else
            {
                float fMLevel = fCurrentLevel(-1, true);
                bDelta = false;
                // The bar minimum is DecibelMin plus DecibelNormal when the bar minimum is
                // user-set, otherwise the device's minimum dB.
                float fMin = oOther.DecibelBarMin ? (float)(oVolView.DecibelMin + oVolNum.DecibelNormal)
                                              : oVolumeRange.MindB;
                for (int i = 0; i < iChansCount; i++)
                {
                    float fLevel = fCurrentLevel(i, true);
                    float fBal = oVolBar.Balance[oVolBar.DeltaIndex][i];
                    // バランス 0 で最小値付近のチャンネルは比較しない
                    if (fBal == cfLevelZero && fLevel < fMin + 0.01f)
                        continue;
                    bDelta = Math.Abs(fLevel - fMLevel - fBal) > 0.01f;
                    if (bDelta) break;
                }
            }
            if (bDelta != bDeltaOld)
                UpdateViewDelta();
        }

        /// <summary>
        /// Returns null when both the saver display and the video-off time are off. The saver part
        /// ends with a space so an appended video-off time stays separated.
        /// </summary>
        internal static string? sSaverAndOffText
        {   // スクリーンセーバとスクリーンオフ時間
            get
            {
                string? sTxt = null;
                if (oVolView.Saver != CheckState.Unchecked)
                {
                    if (ScreenSaver.bActive)
                    {
                        // Indeterminate shows the saver's own description, while Checked shows the
                        // configured "on" text.
                        sTxt = oVolView.Saver == CheckState.Indeterminate ?
                               ScreenSaver.sDescriptionA : sSaverOn;
                        if (oVolView.SaverTime)
                        {
                            sTxt += " " + Util.sTimeFromSeconds(ScreenSaver.iTimeOut);
                        }
                        if (oVolView.SaverLock)
                        {
                            sTxt += ScreenSaver.bIsSecure ? sSaverLockOn
                                                          : sSaverLockOff;
                        }
                    }
                    else
                        sTxt = sSaverOff;
                    sTxt += " ";
                }
                if (oVolView.VideoOff)
                {
                    sTxt += Util.sTimeFromSeconds(oPowerSetting.iVideoOff);
                }
                return sTxt;
            }
        }
        /// <summary>
        /// The bar text is redrawn only when the bar is visible in sound mode; the per-channel
        /// window is refreshed whenever it is visible.
        /// </summary>
        internal static void UpdateViewDelta()
        {
            if (oFmBar.Visible && eControl == EnumBar.Sound)
                UpdateBarTextSound();
            if (oFmBarEach != null && oFmBarEach.Visible)
                fmBarEach.UpdateValue(EnumBar.Master);
        }
    }
}
