/*
 * Runs a secondary window that shows screen brightness, one CPU throttle limit, master volume and,
 * optionally, one bar per audio channel. Each item is a row of title label, value label and
 * progress bar, with an info label docked inside the bar. The instance and its row list loChannel
 * are static, so fmBar and the preference code call static methods such as ShowHideBarEach,
 * UpdateValue and RevertLocAndSize directly. Rows are kept in a fixed order (brightness, CPU,
 * master, then channels), and several methods turn a channel number into a list index from that
 * order. Size works both ways: the client size sets the bar height and, unless the font is fixed,
 * the font size, while the static bIgnore flag mutes resize, move and click handlers during size
 * changes the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProgressODoom;
using Library;

namespace EeSilent {
    internal partial class fmBarEach : Form {

        /// <summary>
        /// Channel number that stands for the master volume; channel rows use 0 and up.
        /// </summary>
        private const int ciMaster = -1;
        /// <summary>
        /// Default client width; SetDefaultSize scales it by DpiScaleV when DPI scaling is on.
        /// </summary>
        private const int ciWidthDefault = 450;
        /// <summary>
        /// Default bar height in pixels, used when no bounds are saved and by SetDefaultSize.
        /// </summary>
        private const int ciBarHDefault = 23;
        /// <summary>
        /// Gap between stacked bars and between the rows and the left edge; width calculations also
        /// add it at the sides of the bar.
        /// </summary>
        internal const int ciMargin = 8;
        private const int ciBarMin = 7;
        /// <summary>
        /// Index of this window in the per-window size arrays oOther.SizeDefault, SizeSave,
        /// SizeSaveS and SizeRatio.
        /// </summary>
        private const int ciSizeBarEach = 10;

        /// <summary>
        /// The single live instance, set by the constructor; ShowHideBarEach creates it on first
        /// use.
        /// </summary>
        internal static fmBarEach oFmBarEach = null;
        /// <summary>
        /// Starts true, so every handler that checks it stays inert until the constructor finishes.
        /// Code that sets ClientSize or runs layout saves it, sets it true and restores it, so
        /// ClientSizeChanged does not derive a bar height from a size that is still changing.
        /// </summary>
        internal static bool bIgnore = true;
        private static fmBar oFmBar;
        /// <summary>
        /// Audio channel count, copied from fmBar.iChansCount at construction.
        /// </summary>
        internal static int iChannels;
        /// <summary>
        /// Client height of the compact layout (without channel rows) at the default bar height,
        /// computed after the font is set.
        /// </summary>
        internal static int iHeightDefault;
        /// <summary>
        /// Rows in display order: brightness, CPU, master, then one row per channel when there is
        /// more than one channel. It is emptied only by DisposeChannel.
        /// </summary>
        internal static List<Channel> loChannel = new List<Channel>();

        /// <summary>
        /// One displayed row; its controls carry the same EnumBar Tag, which the handlers use to
        /// find the row.
        /// </summary>
        internal class Channel {
            internal Label oLbChannel;
            internal Label oLbLevel;
            internal Label oLbInfo;
            internal ProgressBarEx oBar;
            internal int iLevelSave;
        }

        /// <summary>
        /// Which of the two tick-box labels keyboard focus is drawn on; Tab and Shift+Tab only flip
        /// between these two values.
        /// </summary>
        private enum EnumTabIndex {
            lbOtherUnit = 0,
            lbRelative = 1,
        }

        /// <summary>
        /// Text colour for labels that have no colour of their own, chosen by SetFontColor from the
        /// brightness of the window background.
        /// </summary>
        private static Color oDefaultColor;

        /// <summary>
        /// The CPU 0/100 labels and the sound min/max labels, shown or hidden together by
        /// ShowMinMax.
        /// </summary>
        internal Label[] oaLbMinMax;
        /// <summary>
        /// Caption label and the two tick-box labels that share the bottom line with the status
        /// label.
        /// </summary>
        private Label[] oaLbAdditional;
        /// <summary>
        /// Level-dependent part of the master info text (other unit, delta) built by UpdateValue,
        /// and reused by UpdateBarTextSound.
        /// </summary>
        private static string sMasterInfoLevel = "";
        /// <summary>
        /// Device and state part of the master info text built by UpdateBarTextSound, and reused by
        /// UpdateValue. Together the two fields let either method rebuild the whole master bar text
        /// without recomputing the other part.
        /// </summary>
        private static string sMasterInfo = "";

        /// <summary>
        /// Settings groups cached from Params.oSetgs by the constructor; the static methods read
        /// them through these fields.
        /// </summary>
        private static Params.VolSetgs.VolBar oVolBar;
        private static Params.VolSetgs.VolNum oVolNum;
        private static Params.VolSetgs.VolView oVolView;
        private static Params.VolSetgs.VolMeter oVolMeter;
        private static Params.VolSetgs.VolTime oVolTime;
        private static Params.VolSetgs.VolSilent oVolSilent;
        private static Params.VolSetgs.Other oOther;

        /// <summary>
        /// Caption text; it is also written with SetWindowText when the form shows no caption.
        /// </summary>
        private string sFmBarEachTitle;
        /// <summary>
        /// Width left for the status label, computed by SetAddtiVisibleAndStatusWidth.
        /// </summary>
        internal int lbStatusWidth;
        // 調節パーツのラベル
        private Label oLbControl;

        /// <summary>
        /// Area the window may occupy while it is dragged; captured on WM_ENTERSIZEMOVE and used by
        /// every WM_MOVING of that drag.
        /// </summary>
        private NativeMethods.RECT oDisplayArea;

        private static int brightSave;
        private static int cpuMinSave;
        private static int cpuMaxSave;
        private static int masterSave;

        /// <summary>
        /// Builds all rows, sizes the window and wires the handlers. Order matters: SetBar docks
        /// lbInfo before the loop copies its Dock to the channel info labels, and the font is set
        /// before any height is computed because heights come from label sizes. bIgnore is cleared
        /// only at the end.
        /// </summary>
        internal fmBarEach() {
            InitializeComponent();
            Icon = EeSilent.oIconExeFile;
            // Registered first, because the static helpers called below, such as SetBar, SetLabel
            // and iClientHeight, reach the form through oFmBarEach.
            oFmBarEach = this;
            fmBar.oFmBarEach = this;
            fmPreference.oFmBarEach = this;

            Params.VolSetgs v = Params.oSetgs;
            oVolBar = v.oVolBar;
            oVolNum = v.oVolNum;
            oVolView = v.oVolView;
            oVolMeter = v.oVolMeter;
            oVolTime = v.oVolTime;
            oVolSilent = v.oVolSilent;
            oOther = v.oOther;

            sFmBarEachTitle = EeSilent.sMyName + " 総合調節";
            oFmBar = fmBar.oFmBar;
            oaLbMinMax = new Label[] { lbMin, lbMax, lbBarMin, lbBarMax };
            oaLbAdditional = new Label[]{ lbAdditional, lbRelative, lbOtherUnit };

            iChannels = fmBar.iChansCount;

            // Designer placeholder text is cleared so it never shows inside the bars or in the
            // status.
            foreach (Control oCon in new Control[] { pbeBright, pbeCpu, pbeMaster, lbStatus }) {
                oCon.Text = "";
            }

            Icon = oFmBar.Icon;
            MouseWheel += fmBarEach_MouseWheel;

            foreach (Label lb in oaLbMinMax) {
                lb.Visible = oVolNum.ShowMinMax;
            }

            // The status label copies the main window's status only when the per-window status
            // setting is on and the main status is visible.
            if (oVolView.bStatusBarEach && oFmBar.lbStatus.Visible) {
                fmBar.oTooltipA.SetTooltip(lbStatus, oFmBar.onShowStatus);
                ShowHideStatus(true);
                lbStatus.Text = oFmBar.lbStatus.Text;
            }

            SetLabel(EnumBar.Bright, lbTitleBright, lbBright, lbInfoBright);
            SetLabel(EnumBar.CpuMax, lbTitleCpu, lbCpu, lbInfoCpu);
            SetLabel(EnumBar.Master, lbMaster, lbLevel, lbInfo);
            SetBar(EnumBar.Bright, pbeBright, lbInfoBright);
            SetBar(EnumBar.CpuMax, pbeCpu, lbInfoCpu);
            SetBar(EnumBar.Master, pbeMaster, lbInfo);

            // SetChecked swaps only the leading box glyph, so the designer text of these labels
            // must start with one.
            SetChecked(lbOtherUnit, oVolBar.BarEachOtherUnit);
            SetChecked(lbRelative, oVolBar.BarEachRelative);

            // The first three rows are the designer controls. Channel rows are appended after them
            // in channel order, and the index arithmetic elsewhere relies on that order.
            loChannel.Add(new Channel {
                oLbChannel = lbTitleBright,
                oLbLevel = lbBright,
                oBar = pbeBright,
                oLbInfo = lbInfoBright
            });
            loChannel.Add(new Channel {
                oLbChannel = lbTitleCpu,
                oLbLevel = lbCpu,
                oBar = pbeCpu,
                oLbInfo = lbInfoCpu
            });
            loChannel.Add(new Channel {
                oLbChannel = lbMaster,
                oLbLevel = lbLevel,
                oBar = pbeMaster,
                oLbInfo = lbInfo
            });
            pppSound.GlossPainter = oFmBar.gradientGlossPainter;

            // Channel rows are built only when there is more than one channel. Each row is tagged
            // with its channel number cast to EnumBar, and the label shows that number.
            for (int i = 0; iChannels != 1 && i < iChannels; i++) {
                EnumBar oTag = (EnumBar)i;     
                Label lbChannel = new Label {
                    Tag = oTag,
                    Text = i.ToString(),
                    TextAlign = lbMaster.TextAlign
                };
                Label lbLevel = new Label {
                    Tag = oTag,
                    TextAlign = this.lbLevel.TextAlign
                };
                Label lbInBar = new Label {
                    Tag = oTag,
                    BackColor = this.lbInfo.BackColor,
                    TextAlign = this.lbInfo.TextAlign
                };
                // Channel bars share pppSound and pbpSound, so colour and gloss set on those two
                // painters apply to every channel bar at once.
                ProgressBarEx pbe = new ProgressBarEx {
                    Tag = oTag,
                    ProgressPainter = pppSound,
                    BackgroundPainter = pbpSound,
                    BorderPainter = oFmBar.plainBorderPainter,
                    ContextMenuStrip = oFmBar.ctMenuStripFm,
                    Minimum = oFmBar.pbeBar.Minimum,
                    Maximum = oFmBar.pbeBar.Maximum
                };
                pbe.Controls.Add(lbInBar);
                // SetBar has already set lbInfo.Dock to Fill, so each channel info label fills its
                // bar too.
                lbInBar.Dock = this.lbInfo.Dock;
                pbe.MouseMove += Bar_MouseMove;
                pbe.MouseLeave += Bar_MouseLeave;
                pbe.MouseUp += BarLbInfo_MouseUp;
                pbe.PreviewKeyDown += Control_PreviewKeyDown;
                lbInBar.MouseMove += Bar_MouseMove;
                lbInBar.MouseLeave += Bar_MouseLeave;
                lbInBar.MouseUp += BarLbInfo_MouseUp;

                lbChannel.Click += oLbObject_Click;
                lbChannel.Cursor = Cursors.Hand;

                lbLevel.MouseDown += Control_MouseDown;
                lbLevel.MouseMove += Control_MouseMove;

                // A click on a value label selects its row, the same as a click on its title.
                lbLevel.Click += this.lbLevel_Click;
                Controls.Add(lbChannel);
                Controls.Add(lbLevel);
                Controls.Add(pbe);
                loChannel.Add(new Channel {
                    oLbChannel = lbChannel,
                    oLbLevel = lbLevel,
                    oBar = pbe,
                    oLbInfo = lbInBar
                });
            }

            // GlossBar replaces the gloss set on pppSound above with the one the settings choose.
            GlossBar();
            // The cursor label must lie above the bars to be seen when Bar_MouseMove shows it.
            lbCursor.BringToFront();

            Font = oVolBar.BarEachFont;
            iHeightDefault = iClientHeight(ciBarHDefault, false);

            int iWidth, iHeight;
            // A saved width of zero means no bounds were saved, so the default width and bar
            // height are used and the bar height setting is reset.
            if (oVolBar.BarEachBounds.Width == 0) {
                oVolBar.BarEachBarHeight = ciBarHDefault;
                iWidth = ciWidthDefault;
                iHeight = iClientHeight(ciBarHDefault, oVolView.EachEachChan);
            }
            else {
                iWidth = oVolBar.BarEachBounds.Width;
                iHeight = iClientHeight(oVolBar.BarEachBarHeight, oVolView.EachEachChan);
            }
            // This raises ClientSizeChanged, which bIgnore still mutes at this point.
            ClientSize = new Size(iWidth, iHeight);
            // The window cannot grow larger than the working area of its screen.
            MaximumSize = Screen.FromControl(this).WorkingArea.Size;
            // With a variable font the minimum is the small fixed size, so shrinking the window
            // can scale the font. With a fixed font the minimum is the size the layout needs.
            SetMinimumSize(!oOther.FixFontSize);
            UpdateLayout();
            UpdateColorBarWindow();
            SetFontColor();

            if (oOther.KeepInArea) {
                Util.bAdjustLocation(oFmBarEach);
            }
            if (TopMost != oVolView.TopMost) {
                TopMost = oVolView.TopMost;
            }

            SetStatusLog();
            UpdateBarTextSound();

            if (oVolView.ShowKeyList != EnumKeyList.None) {
                fmBar.oTooltipA.SetTooltip(oFmBarEach.lbHeader, oFmBar.onShowKeyHelp);
            }

            // From here on, the handlers that check bIgnore respond.
            bIgnore = false;
        }

        /// <summary>
        /// Picks the default text colour and applies colours to every label. When the configured
        /// window background is darker than the Dark threshold, the light control colour is used
        /// instead of the normal text colour.
        /// </summary>
        internal void SetFontColor() {
            oDefaultColor = EeSilent.oClrControlText;
            if (oVolView.BgColor[(int)EnumBarEach.FmBarEach].GetBrightness() < oVolView.GeneColorParam[(int)EnumGeneColorParam.Dark]) {
                oDefaultColor = EeSilent.oClrControl;
            };

            SetColor(lbCursor, oVolNum.CursorFgColor, oVolNum.CursorBgColor);
            // With custom colours and an empty status, the status label takes the form background,
            // so an empty status shows no coloured strip.
            SetColor(lbStatus, oVolView.StsFgColor, !oVolView.DefaultColor && lbStatus.Text == "" ? BackColor : oVolView.StsBgColor);
            foreach (Label lb in oaLbMinMax) {
                SetColor(lb, oVolNum.VolLimitFgColor, oVolNum.VolLimitBgColor);
            }
            foreach (Label lb in oaLbAdditional) {
                SetColor(lb);
            }
            foreach (Channel ch in loChannel) {
                SetColor(ch.oLbChannel);
                SetColor(ch.oLbLevel);
            }
            SetColor(lbHeader);
            SetColor(lbTitleSound);
        }

        private static void SetColor(Control oControl) {
            oControl.ForeColor = oDefaultColor;
        }

        /// <summary>
        /// With DefaultColor on, the given colours are ignored: the text gets oDefaultColor and the
        /// background gets the window's configured colour.
        /// </summary>
        private static void SetColor(Control oControl, Color oFore, Color oBack) {
            oControl.ForeColor = oVolView.DefaultColor ? oDefaultColor : oFore;
            oControl.BackColor = oVolView.DefaultColor ? oVolView.BgColor[(int)EnumBarEach.FmBarEach] : oBack;
        }

        /// <summary>
        /// Gives a designer bar the same range, context menu and border as the main window's bar,
        /// forwards its keys to fmBar, and docks the info label inside it so the label fills the
        /// bar.
        /// </summary>
        private static void SetBar(EnumBar eTag, ProgressBarEx oBar, Label oInfo) {
            oBar.Tag = eTag;
            oBar.Minimum = oFmBar.pbeBar.Minimum;
            oBar.Maximum = oFmBar.pbeBar.Maximum;
            oBar.ContextMenuStrip = oFmBar.ctMenuStripFm;
            oBar.BorderPainter = oFmBar.plainBorderPainter;
            oBar.PreviewKeyDown += oFmBarEach.Control_PreviewKeyDown;
            oBar.Controls.Add(oInfo);
            oInfo.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Tags the three labels of a designer row, lets a click on the value label select the row,
        /// and clears the info placeholder.
        /// </summary>
        private static void SetLabel(EnumBar eTag, Label lbChannel, Label lbLevel, Label lbInfo) {
            lbChannel.Tag = eTag;
            lbLevel.Tag = eTag;
            lbLevel.Click += oFmBarEach.lbLevel_Click;
            lbInfo.Tag = eTag;
            lbInfo.Text = "";
        }

        /// <summary>
        /// Shows or hides the window, creating it first if needed. Showing with no audio channels
        /// only reports the problem, and the form stays created.
        /// </summary>
        internal static void ShowHideBarEach(bool bShow) {
            if (oFmBarEach == null) {
                new fmBarEach();
            }
            if (bShow && iChannels < 1) {
                MsgBoxA.MBox(string.Format("調整すべきオーディオ・チャンネルがありません。"
                    + "\nAudioEndpointVolume.Channels.Count: {0}", iChannels));
                return;
            }

            fmPreference.bBarEachHideAtClose = false;

            if (!bShow) {
                if (oFmBarEach.Visible) {
                    if (!oVolView.EachTitle) {
                        oFmBarEach.Text = null;
                    }
                    // The window is transparent while Hide runs, and opacity is set back to 1
                    // right after, so the next Show needs no opacity change.
                    oFmBarEach.Opacity = 0;
                    oFmBarEach.Hide();
                    oFmBarEach.Opacity = 1;
                }
                // Hiding also applies the configured on-close position or size. bNoCancel keeps it
                // from counting as a second revert that would undo an earlier one.
                RevertLocAndSize(oVolView.eEachClose, true);
            } else {
                // All values are refreshed before the window is shown or restored.
                UpdateValueAll();
                // A minimized window is only restored; it is not shown or activated again in this
                // call.
                if (oFmBarEach.WindowState == FormWindowState.Minimized) {
                    oFmBarEach.WindowState = FormWindowState.Normal;
                    return;
                }
                if (!oFmBarEach.Visible) {
                    oFmBarEach.Show();
                    if (!oVolView.EachTitle) {
                        // Without a caption, Text stays null and the native title is set directly,
                        // so the window still carries a title.
                        NativeMethods.SetWindowText(oFmBarEach.Handle, oFmBarEach.sFmBarEachTitle);
                    }
                }
                oFmBarEach.Activate();
            }
        }

        /// <summary>
        /// Disposes the controls of every row, designer rows included, and empties loChannel. The
        /// closing handler calls it when the form really closes.
        /// </summary>
        internal static void DisposeChannel() {
            foreach (Channel ch in loChannel) {
                ch.oLbChannel.Dispose();
                ch.oLbLevel.Dispose();
                ch.oLbInfo.Dispose();
                ch.oBar.Dispose();
            };
            loChannel.Clear();
        }

        /// <summary>
        /// Refreshes one row: bar value, value text and info text. Brightness and CPU read the
        /// power settings, while the master and channel rows read fmBar.fCurrentLevel in the
        /// current unit. Both sound cases switch eBar to Sound so the later code treats them alike,
        /// while iChan keeps the original channel number.
        /// </summary>
        internal static void UpdateValue(EnumBar eBar) {
            int iChan = (int)eBar;
            Label lbLevel, lbInfo;
            string sText;
            ProgressBarEx pbe;
            bool bDb = oVolView.Decibel;
            bool bOtherUnit = oVolBar.BarEachOtherUnit;
            bool bRelative = false;
            float fLevel, fOther = 0, fRelative = 0;
            List<string> loText = new List<string>();

            switch (eBar) {
                case EnumBar.Bright:
                    fLevel = fmBar.oPowerSetting.iBright;
                    lbLevel = oFmBarEach.lbBright;
                    pbe = oFmBarEach.pbeBright;
                    lbInfo = oFmBarEach.lbInfoBright;
                    break;

                case EnumBar.CpuMax:
                case EnumBar.CpuMin:
                    // The single CPU bar shows only the limit its Tag names; a refresh for the
                    // other limit is dropped.
                    if ((EnumBar)oFmBarEach.pbeCpu.Tag != eBar) {
                        return;
                    }
                    fLevel = eBar == EnumBar.CpuMin
                        ? fmBar.oPowerSetting.iCpuMin
                        : fmBar.oPowerSetting.iCpuMax;
                    lbLevel = oFmBarEach.lbCpu;
                    pbe = oFmBarEach.pbeCpu;
                    lbInfo = oFmBarEach.lbInfoCpu;
                    break;

                case EnumBar.Master:
                    eBar = EnumBar.Sound;
                    fLevel = fmBar.fCurrentLevel(ciMaster, bDb, false, true);
                    lbLevel = oFmBarEach.lbLevel;
                    pbe = oFmBarEach.pbeMaster;
                    lbInfo = oFmBarEach.lbInfo;
                    // The other unit is percent when the display is dB, and dB when it is percent;
                    // it goes into the info text in brackets.
                    if (bOtherUnit) {
                        fOther = fmBar.fCurrentLevel(ciMaster, !bDb, false, true);
                    }
                    if (fmBar.bDelta && oVolBar.DeltaText != "") {
                        loText.Add(oVolBar.DeltaText);
                    }
                    break;

                default:
                    eBar = EnumBar.Sound;
                    fLevel = fmBar.fCurrentLevel(iChan, bDb, false, true);
                    bRelative = oVolBar.BarEachRelative;
                    // Turns a channel number into a list index, since channels fill the last
                    // iChannels entries. With two channels and five rows, channel 0 maps to index
                    // 3 and channel 1 to index 4.
                    int iIdx = iChan + loChannel.Count - iChannels; 
                    lbLevel = loChannel[iIdx].oLbLevel;
                    pbe = loChannel[iIdx].oBar;
                    lbInfo = loChannel[iIdx].oLbInfo;
                    if (bOtherUnit) {
                        fOther = fmBar.fCurrentLevel(iChan, !bDb, false, true);
                    }
                    // The relative level is this channel minus the master. In percent display with
                    // DbRelative set, both are read in dB with the last fCurrentLevel flag false,
                    // so the difference is in dB; otherwise it is in the display unit.
                    if (bRelative) {
                        if (!bDb && oVolBar.DbRelative) {
                            fRelative = fmBar.fCurrentLevel(iChan, true, false, false) -
                                fmBar.fCurrentLevel(ciMaster, true, false, false);
                        } else {
                            fRelative = fLevel - fmBar.fCurrentLevel(ciMaster, bDb, false, true);
                        }
                    }
                    break;
            }

            // Brightness and CPU map 0 to 100 onto the bar. Sound maps DecibelMin up to VolLimit
            // in dB, or 0 up to VolLimit × 0.01 in percent mode; for example, VolLimit 100 gives
            // dMax 1.0. Util.dCalcLinearValue places the level on the bar's Minimum..Maximum
            // range.
            double dMin = 0;
            double dMax = 100;
            if (eBar == EnumBar.Sound) {
                double iLimit = (double)oOther.VolLimit;
                if (bDb) {
                    dMin = (double)oVolView.DecibelMin;
                    dMax = iLimit;
                } else {
                    dMax = iLimit * 0.01;
                }
            }

            int iValue = (int)Math.Round(Util.dCalcLinearValue(dMin, dMax,
                pbe.Minimum, pbe.Maximum, fLevel));

            // Clamped so the bar value always stays inside the bar's range, even for a level
            // beyond dMin..dMax, such as one above the volume limit.
            if (iValue < pbe.Minimum) { iValue = pbe.Minimum; }
            if (iValue > pbe.Maximum) { iValue = pbe.Maximum; }

            pbe.Value = iValue;

            // Sound rows use fmBar's volume formatting; brightness and CPU show a whole number,
            // followed by " %" unless HideUnits is set.
            lbLevel.Text = eBar == EnumBar.Sound
                ? fmBar.sVolumeLevel(fLevel, bDb)
                : fLevel.ToString("0") + (oOther.HideUnits ? "" : " %");
            switch (eBar) {
                case EnumBar.Bright:
                    // Brightness info collects the saver/off text and, when the power source
                    // display is on, the AC or DC label with an optional battery percentage. An
                    // empty label is skipped.
                    sText = fmBar.sSaverAndOffText;
                    if (sText != null) {
                        loText.Add(sText);
                    }
                    if (fmBar.bPowerAcDc) {
                        sText = fmBar.oPowerSetting.bAc ? oVolView.PowerAc : oVolView.PowerDc;
                        if (fmBar.bBattRemain) {
                            sText += string.Format(oOther.HideUnits
                                ? " {0}"
                                : " {0} %", fmBar.oPowerSetting.fBattRemain.ToString("0"));
                        }
                        if (sText != "") {
                            loText.Add(sText);
                        }
                    }
                    break;
                case EnumBar.CpuMax:
                case EnumBar.CpuMin:
                    // CPU info can show the cooling policy and the power scheme name, each
                    // controlled by its own view setting.
                    if (oVolView.Policy) {
                        loText.Add(fmBar.oPowerSetting.sCooling);
                    }
                    if (oVolView.PowerScheme) {
                        loText.Add(fmBar.oPowerSetting.sScheme);
                    }
                    break;
                case EnumBar.Sound:
                    // The relative text is in dB whenever the display is dB or DbRelative is set,
                    // which matches how fRelative was computed.
                    if (bRelative) {
                        loText.Add(fmBar.sVolumeLevel(fRelative,
                            bDb || oVolBar.DbRelative));
                    }
                    if (bOtherUnit) {
                        loText.Add(string.Format("({0})", fmBar.sVolumeLevel(fOther, !bDb)));
                    }
                    // For the master row, the level part is saved before sMasterInfo and the mute
                    // text are put in front, so UpdateBarTextSound can reuse exactly that part.
                    if (iChan == ciMaster) {
                        sMasterInfoLevel = string.Join(" ", loText.ToArray());
                        if (sMasterInfo != "") { loText.Insert(0, sMasterInfo); }

                        if (fmBar.bMuteNow) {
                            loText.Insert(0, fmBar.sBarMute);
                        }
                    }
                    break;
            }
            // Parts are joined with the user's separator, while the saved sMasterInfoLevel uses a
            // single space.
            string sInfo = string.Join(oVolBar.BarTextSep, loText.ToArray());
            if (lbInfo.Text != sInfo) { lbInfo.Text = sInfo; } // Paint 発生
        }

        /// <summary>
        /// Refreshes every row. The CPU bar is refreshed for whichever limit it currently shows,
        /// because UpdateValue ignores the other one.
        /// </summary>
        internal static void UpdateValueAll() {
            UpdateValue(EnumBar.Bright);
            UpdateValue((EnumBar)oFmBarEach.pbeCpu.Tag);
            UpdateValueSound(true);
        }

        /// <summary>
        /// Refreshes the sound rows. Channel rows are refreshed only when per-channel display is on
        /// and there is more than one channel. bMaster false skips the master when only the channel
        /// values changed.
        /// </summary>
        internal static void UpdateValueSound(bool bMaster) {
            if (bMaster) {
                UpdateValue(EnumBar.Master);
            }
            if (oVolView.EachEachChan && fmBar.iChansCount > 1) {
                for (int chan = 0; chan < iChannels; chan++) {
                    UpdateValue((EnumBar)chan);
                }
            }
        }

        /// <summary>
        /// Number of rows displayed under the current per-channel setting.
        /// </summary>
        internal static int iBarCount() {
            return iBarCount(oVolView.EachEachChan);
        }

        /// <summary>
        /// Counts displayed rows: all of loChannel, less the channel rows when they are hidden.
        /// With one channel nothing is subtracted, since no channel rows exist. Two hidden channels
        /// give 5 − 2 = 3.
        /// </summary>
        internal static int iBarCount(bool bEachChan) {
            int iCount = loChannel.Count;
            if (!bEachChan && iChannels != 1) {
                iCount -= iChannels;
            }
            return iCount;
        }

        /// <summary>
        /// Bar width that fits a client width: the width less the title column, the value column
        /// and a margin on each side. Zero or less means the current client width.
        /// </summary>
        private static int iBarWidth(int iWidth) {
            if (iWidth <= 0) {
                iWidth = oFmBarEach.ClientSize.Width;
            }
            return iWidth - oFmBarEach.lbTitleCpu.Width - oFmBarEach.lbForSize.Width - 2 * ciMargin;
        }

        /// <summary>
        /// Bar height that fits a client height. It takes the space left after the header, the CPU
        /// min/max labels, the sound min/max labels, the bottom line, the padding and the gaps
        /// between bars, and splits it evenly over the displayed rows. It is never less than one
        /// label height, so a tiny height such as 1 returns the label height.
        /// </summary>
        private static float fBarHeight(int iHeight) {
            if (iHeight <= 0) {
                iHeight = oFmBarEach.ClientSize.Height;
            }
            int iCount = iBarCount();
            return Math.Max((iHeight - oFmBarEach.lbHeader.Bottom - oFmBarEach.lbMin.Height -
                oFmBarEach.lbBarMin.Height - oFmBarEach.lbOtherUnit.Height -
                oFmBarEach.Padding.Bottom - ciMargin * (iCount - 1)) / (float)iCount, oFmBarEach.lbForSize.Height);
        }

        /// <summary>
        /// Client width the layout needs: the larger of the bar line (right edge of the value
        /// column plus bar plus margin) and the bottom line from lbAdditional to lbOtherUnit plus
        /// padding and two margins. A bar width of 0 gives the narrowest bar line.
        /// </summary>
        private static int iClientWidth(int iBarW) { // lbAdditional/lbOtherUnit のいずれか長い方
            return Math.Max(
                oFmBarEach.lbLevel.Right + iBarW + ciMargin,
                oFmBarEach.lbOtherUnit.Right - oFmBarEach.lbAdditional.Left + oFmBarEach.Padding.Left + 2 * ciMargin);
        }

        /// <summary>
        /// The inverse of fBarHeight: the client height for a given bar height and row count, with
        /// the bar height raised to at least one label height. The four lbForSize heights stand in
        /// for the header, lbMin, lbBarMin and lbOtherUnit heights that fBarHeight subtracts.
        /// Example with header top 6, label height 18, bottom padding 3, bar 23 and 3 rows: 6 + 18
        /// + (int)(31 × 3 + 0.5) − 8 + 54 + 3 = 166.
        /// </summary>
        internal static int iClientHeight(float fBarH, bool bEachChan) {
            float fBar = Math.Max(fBarH, fBarHeight(1));
            int iCount = iBarCount(bEachChan);
            return oFmBarEach.lbHeader.Top + oFmBarEach.lbForSize.Height +
                (int)((fBar + ciMargin) * iCount + 0.5) - ciMargin +
                oFmBarEach.lbForSize.Height + oFmBarEach.lbForSize.Height +
                oFmBarEach.lbForSize.Height + oFmBarEach.Padding.Bottom;
        }

        /// <summary>
        /// Places every control from the current font, bar height and client width. Rows are
        /// stacked below the header at bar height plus ciMargin. The min/max labels go under the
        /// CPU bar and under the lowest displayed sound bar, and the status and tick-box labels sit
        /// on the bottom line. It ends by recomputing which bottom labels show and the status
        /// width.
        /// </summary>
        internal void UpdateLayout() {
            bool bDb = oVolView.Decibel;
            Font = oVolBar.BarEachFont;
            lbMin.Text = oOther.HideUnits ? "0" : "0 %";
            lbMax.Text = oOther.HideUnits ? "100" : "100 %";
            lbBarMin.Text = fmBar.sBarMinMax(false);
            lbBarMax.Text = fmBar.sBarMinMax(true);

            // The value column takes the width of the wider of two texts: a sample level ("-88.8"
            // with the dB suffix, or "100") and the CPU maximum label. The hidden lbForSize is
            // used as the measuring label.
            string sForSize = bDb
                ? (-88.8).ToString(fmBar.sVolFmt) + fmBar.sDecibel
                : (100).ToString(fmBar.sVolFmt);
            lbForSize.Text = sForSize;
            int iWidth = lbForSize.Width;
            lbForSize.Text = lbMax.Text;
            if (iWidth > lbForSize.Width) {
                lbForSize.Text = sForSize;
            }

            Size oTheSize = lbForSize.Size;

            // The title column is measured with a 3D border, so the row that SetBarObject marks
            // with that border still fits.
            lbTitleCpu.AutoSize = true;
            BorderStyle oBk = lbTitleCpu.BorderStyle;
            lbTitleCpu.BorderStyle = BorderStyle.Fixed3D;
            Size oTitleSize = lbTitleCpu.Size;
            lbTitleCpu.BorderStyle = oBk;

            float fBarHeight = oVolBar.BarEachBarHeight;
            int iBarHeight = (int)(fBarHeight + 0.5f);
            int iBarW = iBarWidth(0);
            // Offset that centres the labels on the bar: a 23-pixel bar and an 18-pixel label give
            // 2.
            int iDeltaHeight = (iBarHeight - lbForSize.Height) / 2;
            for (int idx = 0; idx < loChannel.Count; idx++) {
                // Turns the list index back into a channel number. With two channels and five
                // rows, indexes 0 to 4 give −3, −2, −1, 0, 1; with one or no channel, the three
                // rows give −3 to −1. Rows at or below ciMaster are always shown.
                int iChan = idx - loChannel.Count + (iChannels > 1 ? iChannels : 0);
                Channel oCh = loChannel[idx];
                bool bVisible = oVolView.EachEachChan || iChan <= ciMaster;
                foreach (Control oCon in new Control[] { oCh.oLbChannel, oCh.oLbLevel, oCh.oBar }) {
                    oCon.Visible = bVisible;
                }

                if (bVisible) {
                    // Rows from the master down are pushed lower by one label height, to leave
                    // room for the CPU min/max labels under the CPU bar. Hidden channel rows come
                    // last, so hiding them leaves no gap.
                    int iBarTop = lbHeader.Bottom + (int)(idx * (ciMargin + fBarHeight) + 0.5f);
                    if (iChan >= ciMaster) {
                        iBarTop += lbMin.Height;
                    }
                    oCh.oLbChannel.Size = oTitleSize;
                    oCh.oLbLevel.Size = oTheSize;
                    oCh.oLbChannel.Left = ciMargin;
                    oCh.oLbChannel.Top = iBarTop + iDeltaHeight;
                    oCh.oLbLevel.Left = ciMargin + lbTitleBright.Width;
                    oCh.oLbLevel.Top = oCh.oLbChannel.Top;
                    oCh.oBar.Left = ciMargin + oTitleSize.Width + lbBright.Width;

                    oCh.oBar.Top = iBarTop;
                    oCh.oBar.Width = iBarW;
                    oCh.oBar.Height = iBarHeight;
                }
            }

            // The header ends where the bars begin.
            lbHeader.Left = pbeBright.Left - lbHeader.Width; // Header のみ

            lbTitleSound.Size = oTitleSize;
            lbTitleSound.Left = ciMargin;
            lbTitleSound.Top = pbeMaster.Top - lbTitleSound.Height;

            lbMin.Left = pbeCpu.Left;
            lbMin.Top = pbeCpu.Bottom;
            lbMax.Left = pbeCpu.Right - lbMax.Width;
            lbMax.Top = lbMin.Top;

            // Index of the lowest displayed bar: the last row, or the master row when the channel
            // rows are hidden.
            int idxBottomBar = loChannel.Count - 1;
            if (!oVolView.EachEachChan && iChannels != 1) {
                idxBottomBar -= iChannels;
            }
            ProgressBarEx lbUnderBar = loChannel[idxBottomBar].oBar;
            lbBarMin.Left = lbUnderBar.Left;
            lbBarMin.Top = lbUnderBar.Bottom;
            lbBarMax.Left = lbUnderBar.Right - lbBarMax.Width;
            lbBarMax.Top = lbUnderBar.Bottom;

            lbStatus.Height = lbHeader.Height;
            // The status and tick-box labels share one line at the bottom of the client area,
            // above the padding.
            int iTop = ClientSize.Height - this.Padding.Bottom - lbStatus.Height;
            lbStatus.Top = iTop;
            lbRelative.Top = iTop;
            lbOtherUnit.Top = iTop;
            lbAdditional.Top = iTop;
            lbOtherUnit.Left = lbUnderBar.Right - lbOtherUnit.Width;
            // lbRelative gets a place only when channel rows are shown, 3 pixels left of
            // lbOtherUnit, and the caption label goes left of it.
            if (oVolView.EachEachChan) {
                lbRelative.Left = lbOtherUnit.Left - lbRelative.Width - 3;
                lbAdditional.Left = lbRelative.Left - lbAdditional.Width;
            } else {
                lbAdditional.Left = lbOtherUnit.Left - lbAdditional.Width;
            }

            SetAddtiVisibleAndStatusWidth();
        }

        /// <summary>
        /// Hiding empties the status and lets it shrink. With custom colours, the background
        /// switches between the status colour and the form colour. The bottom tick-boxes appear
        /// when the status is hidden.
        /// </summary>
        internal void ShowHideStatus(bool bShow) {
            bool bHide = !bShow;
            if (bHide) {
                lbStatus.Text = "";
                lbStatus.AutoSize = true;
            }
            if (!oVolView.DefaultColor) {
                Color oBg = bShow ? oVolView.StsBgColor : BackColor;
                if (lbStatus.BackColor != oBg) {
                    lbStatus.BackColor = oBg;
                }
            }
            SetAddtiVisibleAndStatusWidth(bHide);
        }

        /// <summary>
        /// Decides which bottom-line labels show. Without an argument, they show when the status is
        /// off for this window or empty. eBarEachAddi Checked shows the caption and the tick-boxes,
        /// Indeterminate only the tick-boxes, and Unchecked none. The status then reaches to the
        /// leftmost visible one: lbOtherUnit alone at 356 with the status at 3 gives 353.
        /// </summary>
        internal void SetAddtiVisibleAndStatusWidth(bool? bVisible = null) {
            bool bShow = bVisible.HasValue
                ? bVisible.Value
                : !oVolView.bStatusBarEach || lbStatus.Text == "";
            lbAdditional.Visible = bShow && oVolBar.eBarEachAddi == CheckState.Checked;
            bool bCheck = bShow && oVolBar.eBarEachAddi != CheckState.Unchecked;
            lbRelative.Visible = bCheck && oVolView.EachEachChan;
            lbOtherUnit.Visible = bCheck;
            int iRight = lbAdditional.Visible ? lbAdditional.Left
                : lbRelative.Visible ? lbRelative.Left
                : lbOtherUnit.Visible ? lbOtherUnit.Left
                : ClientSize.Width;
            lbStatusWidth = Math.Max(iRight - lbStatus.Left, 0);
        }

        /// <summary>
        /// Resets font size, bar height and width to their defaults. The width is scaled by
        /// DpiScaleV when DPI scaling is on, for example 450 × 1.5 = 675.
        /// </summary>
        internal static void SetDefaultSize() {
            if (oFmBarEach.WindowState == FormWindowState.Minimized ||
                oFmBarEach.WindowState == FormWindowState.Maximized) {
                oFmBarEach.WindowState = FormWindowState.Normal;
            }

            float fSize = oOther.SizeDefault[ciSizeBarEach];
            // The font is replaced only when its size differs beyond a small tolerance, and the
            // replaced font handed back in loFontTwo is disposed.
            if (Math.Abs(oVolBar.BarEachFont.Size - fSize) > 0.0001f) {
                List<Font> loFontTwo = new List<Font>();
                fmBar.UpdateFontSize(ref oVolBar.BarEachFont, oOther.SizeDefault[ciSizeBarEach], loFontTwo);
                if (loFontTwo.Count > 0) {
                    fmBar.DisposeFont(loFontTwo[0]);
                }
            }
            oFmBarEach.Font = oVolBar.BarEachFont;
            oVolBar.BarEachBarHeight = ciBarHDefault;
            // bIgnore is held true while ClientSize changes, so ClientSizeChanged does not derive
            // a new bar height. As elsewhere, the caption is cleared before the change and rebuilt
            // after it.
            bool bIgnoreSav = bIgnore;
            bIgnore = true;

            if (!oVolView.EachTitle) {
                oFmBarEach.Text = null;
            }
            oFmBarEach.ClientSize = new Size(fmBar.DpiScaling
                ? (int)(ciWidthDefault * fmBar.DpiScaleV)
                : ciWidthDefault, iClientHeight(oVolBar.BarEachBarHeight, oVolView.EachEachChan));
            if (!oVolView.EachTitle) {
                oFmBarEach.SetTitleBar();
            }
            
            bIgnore = bIgnoreSav;
            oFmBarEach.UpdateLayout();
            // With a variable font, the font-to-bar ratio is saved again for later live resizing.
            if (!oOther.FixFontSize) {
                fmBar.SaveSizeRatio(EnumTarget.BarEach);
            }
        }

        /// <summary>
        /// true sets a small fixed minimum of 152×72 client pixels. false sets the client size the
        /// layout needs with label-height bars and the narrowest bar line. The value is turned into
        /// an outer size including the frame, and if the change took activation from another form,
        /// that form is activated again.
        /// </summary>
        internal static void SetMinimumSize(bool bMinMinimum) {
            int iWidth, iHeight;
            if (bMinMinimum) {
                iWidth = 152;
                iHeight = 72;
            }
            else {
                iWidth = iClientWidth(0);
                iHeight = iClientHeight(0, oVolView.EachEachChan);
            }
            if (oFmBarEach.Width != iWidth || oFmBarEach.Height != iHeight) {
                Form oActForm = ActiveForm;
                oFmBarEach.MinimumSize = oFmBarEach.SizeFromClientSize(new Size(iWidth, iHeight));
                if (oActForm != null && oActForm != ActiveForm) {
                    oActForm.Activate();
                }
            }
        }

        /// <summary>
        /// Applies the saved close position or size oEachClose as chosen by eClose, and lets a
        /// second identical revert undo the first. The first revert records the current client
        /// position or size in oEachCloseS and stores eClose in eEachCancel. When CancelRevert is
        /// on and the same revert comes again, the recorded values come back and eEachCancel is
        /// cleared. A saved width of zero means nothing is saved.
        /// </summary>
        internal static void RevertLocAndSize(EnumClose eClose, bool bNoCancel = false) {
            if (eClose == EnumClose.None || oVolView.oEachClose.Width == 0) {
                return;
            }

            // Current client rectangle in screen coordinates; its size anchors the right and
            // bottom variants.
            Rectangle oRect = oFmBarEach.RectangleToScreen(oFmBarEach.ClientRectangle);
            bool bCancel = oOther.CancelRevert && !bNoCancel;
            EnumClose eCancel = oVolView.eEachCancel;
            var pLocation = new Point?(); 
            var pSize = new Size?();

            switch(eClose) {
                case EnumClose.LeftTop:
                    pLocation = oVolView.oEachClose.Location;
                    break;
                case EnumClose.RightTop:
                    // Aligns the right edges: a saved rectangle at X 100 with width 450 and a
                    // current client width of 400 give X 550 − 400 = 150.
                    pLocation = new Point(oVolView.oEachClose.Right - oRect.Width, oVolView.oEachClose.Y);
                    break;
                case EnumClose.LeftBottom:
                    pLocation = new Point(oVolView.oEachClose.X, oVolView.oEachClose.Bottom - oRect.Height);
                    break;
                case EnumClose.RightBottom:
                    pLocation = new Point(oVolView.oEachClose.Right - oRect.Width, oVolView.oEachClose.Bottom - oRect.Height);
                    break;
                case EnumClose.Size:
                    pSize = oVolView.oEachClose.Size;
                    break;
                case EnumClose.LocAndSize:
                    pLocation = oVolView.oEachClose.Location;
                    pSize = oVolView.oEachClose.Size;
                    break;
            }

            // A maximized or minimized window is set back to normal first, so the new location and
            // size take effect.
            if (pLocation.HasValue || pSize.HasValue) {
                if (oFmBarEach.WindowState == FormWindowState.Minimized ||
                    oFmBarEach.WindowState == FormWindowState.Maximized) {
                    oFmBarEach.WindowState = FormWindowState.Normal;
            }}

            if (pLocation.HasValue) {
                Point oLocation = pLocation.Value;
                // With no pending revert, this one becomes pending and the current client position
                // is recorded for a later undo.
                if (eCancel == EnumClose.None) {
                    eCancel = eClose;
                    oVolView.oEachCloseS.Location = oRect.Location;
                } else if (bCancel && eCancel == eClose && oVolView.oEachCloseS.X != -30000) {
                    oLocation = oVolView.oEachCloseS.Location;
                    eCancel = EnumClose.None;
                }
                // The location is a client position; oLocFormFromClient turns it into the form
                // position.
                oFmBarEach.Location = Util.oLocFormFromClient(oFmBarEach, oLocation);
            }

            if (pSize.HasValue) {
                Size oSize = pSize.Value;
                float fSize = oOther.SizeSave[ciSizeBarEach];
                // The current height is measured as if channel rows were hidden, then compared
                // together with the width and font size against the saved values.
                int iHeight = iClientHeight(oVolBar.BarEachBarHeight, false);
                bool bChanged = oFmBarEach.ClientSize.Width != oSize.Width || iHeight != oSize.Height ||
                    (!oOther.FixFontSize &&
                    Math.Abs(fSize - oVolBar.BarEachFont.Size) > 0.0001f);
                // Before anything changes, the current master bar size, client size and font size
                // are recorded so a later undo can restore them.
                if (bChanged) {
                    oVolView.oEachCloseSizeS = oFmBarEach.pbeMaster.Size;
                    oVolView.oEachCloseS.Size = new Size(oFmBarEach.ClientSize.Width, iHeight);
                    oOther.SizeSaveS[ciSizeBarEach] = oVolBar.BarEachFont.Size;
                }

                if (bChanged || (bCancel && oVolView.oEachCloseS.Width != 0)) {
                    // The minimum is loosened first so the old minimum cannot block the new size;
                    // the proper minimum is set again after layout.
                    if (oFmBarEach.MinimumSize.Width != 0 || oFmBarEach.MinimumSize.Height != 0) {
                        SetMinimumSize(true);
                    }
                    Size oMaster = oVolView.oEachCloseSize;
                    // Reached only when nothing differs but an undo is due and a size was
                    // recorded.
                    if (!bChanged) { // キャンセル時
                        fSize = oOther.SizeSaveS[ciSizeBarEach];
                        oSize = oVolView.oEachCloseS.Size;
                        oMaster = oVolView.oEachCloseSizeS;
                    }
                    List<Font> loFontTwo = new List<Font>();
                    fmBar.UpdateFontSize(ref oVolBar.BarEachFont, fSize, loFontTwo);
                    oFmBarEach.Font = oVolBar.BarEachFont;
                    // The bar height comes from the stored master bar height, and the client
                    // height is recomputed from it for the current per-channel setting. Only the
                    // width is taken from the stored size as it is.
                    oVolBar.BarEachBarHeight = oMaster.Height;
                    oSize.Height = iClientHeight(oVolBar.BarEachBarHeight, oVolView.EachEachChan);
                    bool bIgnoreSav = bIgnore;
                    bIgnore = true;
                    if (!oVolView.EachTitle) {
                        oFmBarEach.Text = null;
                    }
                    oFmBarEach.ClientSize = oSize;
                    if (!oVolView.EachTitle) {
                        oFmBarEach.SetTitleBar();
                    }
                    oFmBarEach.pbeMaster.Size = oMaster;
                    bIgnore = bIgnoreSav;
                    oFmBarEach.UpdateLayout();
                    // Replaced fonts are disposed only after the form and its layout use the new
                    // font.
                    for (int iFont = 0; iFont < loFontTwo.Count; iFont++) {
                        fmBar.DisposeFont(loFontTwo[iFont]);
                    }
                    SetMinimumSize(!oOther.FixFontSize);
                    if (!oOther.FixFontSize) {
                        fmBar.SaveSizeRatio(EnumTarget.BarEach);
                    }
                }
            }

            if (oOther.KeepInArea) {
                Util.bAdjustLocation(oFmBarEach);
            }
            // Written last: setting Location above raises LocationChanged, which clears
            // eEachCancel, so this assignment is what keeps the pending-undo state.
            oVolView.eEachCancel = eCancel;
        }

        /// <summary>
        /// Shows or hides the caption and window buttons according to EachTitle while keeping the
        /// client size. A visible form is transparent during the change, and a minimized form is
        /// restored first and minimized again afterwards. The frame changes alter the outer size,
        /// so ClientSize is set again afterwards under the caller's bIgnore state.
        /// </summary>
        internal void SetTitleBar() {
            Size oSize = ClientSize;
            FormWindowState eState = WindowState;
            bool bVisible = Visible;
            if (bVisible) { Opacity = 0; }
            if (eState == FormWindowState.Minimized) {
                WindowState = FormWindowState.Normal;
            }
            bool bNoFrame = oVolView.EachTitle;
            bool bIgnoreSav = bIgnore; // ClientSizeChanged を抑止する
            bIgnore = true;
            Text = bNoFrame ? sFmBarEachTitle : null;
            ControlBox = bNoFrame;
            MinimizeBox = bNoFrame;
            MaximizeBox = bNoFrame;
            ShowInTaskbar = bNoFrame;
            // When a caption appears, the larger window is kept inside the display area if
            // KeepInArea is set.
            if (bNoFrame && oOther.KeepInArea) {
                Util.bAdjustLocation(this);
            }
            bIgnore = bIgnoreSav;
            ClientSize = oSize;
            if (!bNoFrame) {
                // Captionless: Text stays null and the native title is set directly.
                NativeMethods.SetWindowText(Handle, sFmBarEachTitle);
            }
            if (bVisible) { Opacity = 1; }
            if (eState != WindowState) {
                WindowState = eState;
            }
        }

        /// <summary>
        /// Sets the window background and the bar painter colours. With FixColor, each kind of bar
        /// takes its own colour slot and the master bar uses the local sound painters. Without it,
        /// all three painter pairs take the FmBarEach slot and the master bar uses the main
        /// window's painters instead, while channel bars keep pppSound and pbpSound.
        /// </summary>
        internal void UpdateColorBarWindow() {
            int i = (int)EnumBarEach.FmBarEach;
            BackColor = oVolView.BgColor[i];
            int iR = i, iC = i, iM = i;
            if (oVolView.FixColor) {
                iR = (int)EnumBarEach.Bright;
                iC = (int)EnumBarEach.CpuMax;
                iM = (int)EnumBarEach.Volume;
            }
            pppBright.Color = oVolBar.FgColor[iR];
            pbpBright.Color = oVolBar.BgColor[iR];
            pppCpuMax.Color = oVolBar.FgColor[iC];
            pbpCpuMax.Color = oVolBar.BgColor[iC];
            pppSound.Color = oVolBar.FgColor[iM];
            pbpSound.Color = oVolBar.BgColor[iM];
            pbeMaster.ProgressPainter = oVolView.FixColor
                ? pppSound : oFmBar.plainProgressPainter;
            pbeMaster.BackgroundPainter = oVolView.FixColor
                ? pbpSound : oFmBar.plainBackgroundPainter;
        }

        /// <summary>
        /// Sets or clears the gloss on the foreground and background painters of the three designer
        /// bars and of every row bar, according to GlossFg and GlossBg. Shared painters are simply
        /// set more than once.
        /// </summary>
        internal void GlossBar() {
            GradientGlossPainter ggp = oVolBar.GlossFg ? oFmBar.gradientGlossPainter : null;
            GradientGlossPainter ggpBg = oVolBar.GlossBg ? oFmBar.gradientGlossPainter : null;
            foreach (ProgressBarEx pbe in new ProgressBarEx[] { pbeMaster, pbeBright, pbeCpu }) {
                pbe.ProgressPainter.GlossPainter = ggp;
                pbe.BackgroundPainter.GlossPainter = ggpBg;
            }
            foreach (Channel ch in loChannel) {
                ch.oBar.ProgressPainter.GlossPainter = ggp;
                ch.oBar.BackgroundPainter.GlossPainter = ggpBg;
            }
        }

        /// <summary>
        /// Rebuilds the master bar text from the device name and, with FixColor, the silent and
        /// auto markers, saving that part in sMasterInfo. The last level part from UpdateValue is
        /// appended and the mute text goes first.
        /// </summary>
        internal static void UpdateBarTextSound() {
            List<string> loText = new List<string>();
            if (oVolBar.ShowAudioName) {
                loText.Add(fmBar.sAudioDeviceName(fmBar.oDevice));
            }
            if (oVolView.FixColor) {
                if (fmBar.eState == EnumState.Silent || fmBar.eState == EnumState.SilentA) {
                    loText.Add("消音");
                }
                if (fmBar.bVolAuto) {
                    loText.Add("自動");
                }
            }
            sMasterInfo = string.Join(" ", loText.ToArray());
            if (sMasterInfoLevel != "") { loText.Add(sMasterInfoLevel); }
            if (fmBar.bMuteNow) {
                loText.Insert(0, fmBar.sBarMute);
            }

            string sNow = string.Join(" ", loText.ToArray());
            if (oFmBarEach.lbInfo.Text != sNow) { oFmBarEach.lbInfo.Text = sNow; } // Paint 発生
        }

        /// <summary>
        /// Marks the row of fmBar's current control target with a 3D border and a light background,
        /// and unmarks the previous row. Picking a CPU limit the bar does not show switches the
        /// bar: its title text and all its tags change, then its value is refreshed.
        /// </summary>
        internal void SetBarObject() {
            Label lbSet;
            EnumBar eControl = fmBar.eControl;
            switch (eControl) {
                case EnumBar.Bright:
                    lbSet = lbTitleBright;
                    break;

                case EnumBar.CpuMin:
                case EnumBar.CpuMax:
                    lbSet = lbTitleCpu;
                    if (eControl != (EnumBar)pbeCpu.Tag) {
                        lbTitleCpu.Text = eControl == EnumBar.CpuMin ? "速さ最小" : "速さ最大";
                        pbeCpu.Tag = eControl;
                        lbTitleCpu.Tag = eControl;
                        lbInfoCpu.Tag = eControl;
                        lbCpu.Tag = eControl;
                        UpdateValue(eControl);
                    }
                    break;

                default:
                    // Turns oVolBar.Channel into a row index as UpdateValue does; with two
                    // channels and five rows, channel −1 gives row 2, the master row.
                    lbSet = loChannel[oVolBar.Channel + loChannel.Count - iChannels].oLbChannel;
                    break;
            }

            if (lbSet != oLbControl) {
                if (oLbControl != null) {
                    oLbControl.BorderStyle = BorderStyle.None;
                    // The previously marked label gets lbTitleSound's background back.
                    oLbControl.BackColor = lbTitleSound.BackColor;
                }
                lbSet.BorderStyle = BorderStyle.Fixed3D;
                lbSet.BackColor = SystemColors.ControlLight;
                oLbControl = lbSet;
            }
        }

        /// <summary>
        /// The status tooltip exists only while the per-window status setting is on.
        /// </summary>
        internal void SetStatusLog() {
            var oTtA = fmBar.oTooltipA;
            if (oVolView.bStatusBarEach) {
                oTtA.SetTooltip(lbStatus, oFmBar.onShowStatus);
            } else {
                oTtA.bUnsetTooltip(lbStatus);
            }
        }

        /// <summary>
        /// Called when per-channel display is switched. It keeps the width, recomputes the height
        /// for the new row count at the current bar height, runs layout and refreshes the channel
        /// values but not the master. The height is set with bIgnore on, so the bar height is not
        /// derived from it again.
        /// </summary>
        internal void EachChanChanged() {
            int iWidth = ClientSize.Width;
            int iHeight = iClientHeight(oVolBar.BarEachBarHeight, oVolView.EachEachChan);
            bool bIgnoreSav = bIgnore;
            bIgnore = true;
            if (!oVolView.EachTitle) {
                Text = null;
            }
            ClientSize = new Size(iWidth, iHeight);
            if (!oVolView.EachTitle) {
                SetTitleBar();
            }
            if (oVolView.EachEachChan && oOther.AdjustPos) {
                Util.bAdjustLocation(this);
            }
            bIgnore = bIgnoreSav;
            UpdateLayout();
            UpdateValueSound(false);
        }

        /// <summary>
        /// Handles three window messages before the default processing.
        /// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message oMessage) {
            uint uiMessage = (uint)oMessage.Msg;
            switch (uiMessage) {
                // While the window is dragged with KeepInArea on, the proposed rectangle in LParam
                // is pulled back into oDisplayArea and written back, so the window moves to the
                // adjusted place.
                case 0x0216: // WM_MOVING
                    if (oOther.KeepInArea) {
                        NativeMethods.RECT oPosNow = (NativeMethods.RECT)Marshal.PtrToStructure(
                            oMessage.LParam, typeof(NativeMethods.RECT));
                        if (Util.bAdjustLocation(ref oPosNow, Size, oDisplayArea)) {
                            Marshal.StructureToPtr(oPosNow, oMessage.LParam, true);
                        }
                    }
                    break;
                case 0x0112: // WM_SYSCOMMAND
                    // SC_KEYMENU is swallowed, so the keyboard does not open the window menu.
                    if (oMessage.WParam.ToInt32() == 0xF100) { // SC_KEYMENU
                        return;
                    }
                    break;
                // At the start of a move or resize, the allowed area is captured once: the whole
                // screen when TopMost, otherwise its working area, extended by
                // Util.BoundsToExtend.
                case 0x0231: // WM_ENTERSIZEMOVE
                    Screen oScreen = Screen.FromControl(this);
                    Rectangle oRect = Util.BoundsToExtend(this, TopMost ? oScreen.Bounds : oScreen.WorkingArea);
                    oDisplayArea.Left = oRect.Left;
                    oDisplayArea.Right = oRect.Right;
                    oDisplayArea.Top = oRect.Top;
                    oDisplayArea.Bottom = oRect.Bottom;
                    break;
            }
            base.WndProc(ref oMessage);
        }

        /// <summary>
        /// Runs before the first show. It positions the window, attaches the main context menu,
        /// stores an initial close position and size ratio if none exist, marks the current target
        /// row and sets the CPU tooltip. The form stays transparent until Shown has placed it.
        /// </summary>
        private void fmBarEach_Load(object sender, EventArgs e) {
            if (oOther.AdjustPos) {
                Util.bAdjustLocation(this);
            }
            ContextMenuStrip = oFmBar.ctMenuStripFm;
            if (oVolView.oEachClose.Width == 0) {
                fmPreference.BarEachSaveLocAndSize();
            }

            if (oOther.SizeRatio[ciSizeBarEach] <= 0) {
                fmBar.SaveSizeRatio(EnumTarget.BarEach);
            }

            SetBarObject();
            fmBar.oTooltipA.SetTooltip(lbCpu, onShowCpu);
            Opacity = 0;

            return;
        }

        /// <summary>
        /// Applies the caption setting, then places the window. With saved bounds, it goes to the
        /// saved client position minus the frame widths; with no saved bounds and no ini file, it
        /// goes under a visible meter window. Only then is it made opaque.
        /// </summary>
        private void fmBarEach_Shown(object sender, EventArgs e) {
            SetTitleBar();
            if (oVolBar.BarEachBounds.Width == 0) {
                fmMeter oFmMeter = fmBar.oFmMeter;
                if (Params.lsIniFile.Count == 0 && oFmMeter != null && oFmMeter.Visible) {
                    StartPosition = FormStartPosition.Manual;
                    Location = new Point(oFmMeter.Left, oFmMeter.Bottom);
                }
            } else {
                StartPosition = FormStartPosition.Manual;
                Util.GetBorderWidth(this, out int iFrameW, out int iFrameH);
                Left = oVolBar.BarEachBounds.Left - iFrameW;
                Top = oVolBar.BarEachBounds.Top - iFrameH;
            }
            Opacity = 1;
            EeSilent.SetUSERDATA(Handle, EUserData.fmBarEach);
        }

        /// <summary>
        /// Keys are handled by the main window, so both windows react to them the same way.
        /// </summary>
        private void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            fmBar.oFmBar.Control_PreviewKeyDown(sender, e);
        }

        private void fmBarEach_KeyDown(object sender, KeyEventArgs e) {
            oFmBar.fmBar_KeyDown(sender, e);
        }

        /// <summary>
        /// Handles keyboard use of the two tick-box labels, then always forwards the key to the
        /// main window. Space toggles the focused one once Tab has been used, unless ButtonNotKey
        /// is set. Tab and Shift+Tab both just flip between the two, since the enum has only two
        /// values.
        /// </summary>
        private void fmBarEach_KeyUp(object sender, KeyEventArgs e) {
            Keys eKey = e.KeyData;
            bool bIndexChange = false;
            switch (eKey) {
                case Keys.Space:
                    if (bTabIndexUsed && !oVolView.ButtonNotKey) {
                        if (eTabIndex == EnumTabIndex.lbRelative) {
                            lbRelative_Click(null, null);
                        } else if (eTabIndex == EnumTabIndex.lbOtherUnit) {
                            lbOtherUnit_Click(null, null);
                        }
                    }
                    break;
                case Keys.Tab:
                    bIndexChange = true;
                    if (eTabIndex == EnumTabIndex.lbRelative) {
                        eTabIndex = EnumTabIndex.lbOtherUnit;
                    } else {
                        eTabIndex++;
                    }
                    break;
                case Keys.Tab | Keys.Shift:
                    bIndexChange = true;
                    if (eTabIndex == EnumTabIndex.lbOtherUnit) {
                        eTabIndex = EnumTabIndex.lbRelative;
                    } else {
                        eTabIndex--;
                    }
                    break;
            }
            if (bIndexChange) {
                bTabIndexUsed = true;
                UpdateCheckBoxBorder(eTabIndex);
            }
            fmBar.oFmBar.fmBar_KeyUp(sender, e);
        }

        /// <summary>
        /// A user close only hides the window unless bCloseForm is set; any other close disposes
        /// the rows.
        /// </summary>
        private void fmBarEach_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing && !bCloseForm) {
                ShowHideBarEach(false);
                e.Cancel = true;
            } else {
                DisposeChannel();
            }
        }

        /// <summary>
        /// Derives the bar height and, unless the font is fixed, the font size from the new client
        /// size. The font height is the client height less header top, padding and gaps, split over
        /// the rows, then divided by the saved size ratio. For example, 166 high with header top 6,
        /// padding 3 and 3 rows gives (166 − 6 − 3 − 16) / 3 = 47. Layout runs with bIgnore set, so
        /// size changes it causes do not re-enter.
        /// </summary>
        private void fmBarEach_ClientSizeChanged(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            // Nothing is derived while the window is minimized.
            if (WindowState == FormWindowState.Minimized) {
                return;
            }
            if (!oOther.FixFontSize) { // リアルタイム調節
                int iCount = iBarCount();
                float fHeight = Math.Max((ClientSize.Height - lbHeader.Top -
                    this.Padding.Bottom - ciMargin * (iCount - 1)) / (float)iCount, 1);
                List<Font> loFontTwo = new List<Font>();
                fmBar.UpdateFontSize(ref oVolBar.BarEachFont, fHeight / oOther.SizeRatio[ciSizeBarEach], loFontTwo);
                for (int iFont = 0; iFont < loFontTwo.Count; iFont++) {
                    fmBar.DisposeFont(loFontTwo[iFont]);
                }
                Font = oVolBar.BarEachFont;
            }
            oVolBar.BarEachBarHeight = fBarHeight(ClientSize.Height);
            bIgnore = true;
            UpdateLayout();
            bIgnore = false;
        }

        /// <summary>
        /// After a user resize with a variable font, the minimum is briefly set to what the layout
        /// needs, which enlarges a window that is smaller than that. The window is then kept on
        /// screen, and the small minimum is restored for the next live resize.
        /// </summary>
        private void fmBarEach_ResizeEnd(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            if (!oOther.FixFontSize) {
                SetMinimumSize(false);
                if (oOther.KeepInArea) {
                    Util.bAdjustLocation(oFmBarEach);
                }
                SetMinimumSize(true);
            }
        }

        /// <summary>
        /// Changes a level by mouse wheel. With BarEachMouse Unchecked, it always acts on fmBar's
        /// current target. Otherwise it acts on the visible tagged control under the pointer; with
        /// nothing there, Checked ignores the wheel and Indeterminate falls back to the current
        /// target.
        /// </summary>
        private void fmBarEach_MouseWheel(object sender, MouseEventArgs e) {
            EnumBar eControl = fmBar.eControl;
            int iChannel = oVolBar.Channel;
            if (oOther.BarEachMouse != CheckState.Unchecked) {
                var oControl = ((Control)sender).GetChildAtPoint(e.Location);
                if (oControl == null || !oControl.Visible ||
                    !(oControl.Tag is EnumBar)) {
                    if (oOther.BarEachMouse == CheckState.Checked) {
                        return;
                    }
                } else {
                    eControl = (EnumBar)oControl.Tag;
                    iChannel = (int)eControl;
                    // Tags whose number is ciMaster or above become EnumBar.Sound, with that
                    // number as the channel.
                    if ((int)eControl >= ciMaster) {
                        eControl = EnumBar.Sound;
                    }
                }
            }
            double dDelta = oFmBar.dMouseWheel(e);
            fmBar.CancelCmdLineCmds();
            DateTime dtStart = DateTime.Now;
            // An open context menu is closed so the wheel does not act behind it.
            if (oFmBar.ctMenuStripFm.Visible) {
                oFmBar.ctMenuStripFm.Close();
            }
            decimal dStep = 0;
            switch (eControl) {
                case EnumBar.Sound:
                    dStep = oOther.StepWheelSound;
                    break;

                case EnumBar.Bright:
                    dStep = oOther.StepWheelBright;
                    break;

                case EnumBar.CpuMin:
                case EnumBar.CpuMax:
                    dStep = oOther.StepWheelCpu;
                    break;
            }
            // The main window computes the new level from the step, the wheel amount and the
            // modifier keys.
            double dLast = fmBar.dIncreaseDecrease(eControl, iChannel,
                (double)dStep, dDelta, ModifierKeys, out bool bStepLeft, out double dLevel, EnumCmd.Nop);
            int iWheelMode = oOther.MouseWheel;
            if (eControl == EnumBar.Bright || eControl == EnumBar.CpuMin || eControl == EnumBar.CpuMax) {
                int iRound = (int)Math.Round(dLast);
                // If the step is not zero but the new level rounds back to the current setting, it
                // moves one unit in the wheel direction so a small step still changes something.
                // For example, a current 50 and a computed 50.3 with positive dDelta become 51.
                if (dStep != 0) {
                    int iMovement = int.MinValue;
                    if (eControl == EnumBar.Bright) {
                        iMovement = fmBar.oPowerSetting.iBright;
                    } else if (eControl == EnumBar.CpuMin) {
                        iMovement = fmBar.oPowerSetting.iCpuMin;
                    } else if (eControl == EnumBar.CpuMax) {
                        iMovement = fmBar.oPowerSetting.iCpuMax;
                    }
                    if (iRound == iMovement) {
                        iRound += dDelta > 0 ? 1 : -1;
                    }
                }
                string sStatus = eControl == EnumBar.Bright ? "明るさ" : eControl == EnumBar.CpuMin ? "速さ最小" : "速さ最大";
                sStatus = string.Format("{0} {1}", sStatus, iRound);
                if (!oOther.HideUnits) { sStatus += " %"; }
                bool bChanged = false;
                if (eControl == EnumBar.Bright) {
                    bChanged = Util.bSetScreenBrightness(iRound);
                } else if (eControl == EnumBar.CpuMin) {
                    bChanged = Util.bSetCpuThrottleMin(iRound);
                } else if (eControl == EnumBar.CpuMax) {
                    bChanged = Util.bSetCpuThrottleMax(iRound);
                }
                // A failed set is marked in the status text and passed on as an error to
                // WriteStatus.
                if (!bChanged) { sStatus += " 設定失敗"; }
                string sInfo = string.Format("MouseWheel {0}, {1}, eBar {2}", e.Delta, iWheelMode, eControl);
                fmBar.Log(dtStart, EnumFlag.Manual, sStatus, sInfo);
                fmBar.WriteStatus(dtStart, EnumFlag.Manual, sStatus, !bChanged, false);
            } else {
                bool bDecibel = oVolView.Decibel;
                // In percent mode the level is passed on as 0.01 of its value.
                if (!bDecibel) {
                    dLast *= 0.01;
                }
                string sInfo = string.Format("MouseWheel {0}, {1}, Chan {2}", e.Delta, iWheelMode, iChannel);
                fmBar.bSetVolume(new fmBar.SetVolumeMute { Level = (float)dLast, Decibel = bDecibel, Channel = iChannel,
                    Flag = EnumFlag.Manual, Status = "", Info = sInfo, State = EnumState.Manual, Request = EnumRequest.Wheel });
                fmMeter.UpdateMeterAck(false, EnumAck.Level, "");
            }
            // Every wheel change, of any kind, restarts the main window timer.
            fmBar.RestartTimer();
        }

        /// <summary>
        /// Shows the level under the pointer in lbCursor while the pointer is over a bar or its
        /// info label. The bar is found from the sender's Tag, and sound rows go through the
        /// channel-to-index mapping. Nothing is shown when DirectLevel is off and the click step is
        /// zero.
        /// </summary>
        private void Bar_MouseMove(object sender, MouseEventArgs e) {
            ProgressBarEx pbe;
            EnumBar eTag = (EnumBar)((Control)sender).Tag;
            switch (eTag) {
                case EnumBar.Bright:
                    pbe = pbeBright;
                    break;

                case EnumBar.CpuMax:
                case EnumBar.CpuMin:
                    pbe = pbeCpu;
                    break;

                default:
                    pbe = loChannel[(int)eTag + loChannel.Count - iChannels].oBar;
                    eTag = EnumBar.Sound;
                    break;
            }
            if (!oOther.DirectLevel && fmBar.deClickStep(eTag) == decimal.Zero) {
                return;
            }
            fmBar.UpdateBarCursor(pbe, e.Location, lbCursor);
            if (!lbCursor.Visible) {
                lbCursor.Show();
            }
        }

        private void Bar_MouseLeave(object sender, EventArgs e) {
            if (lbCursor.Visible) {
                lbCursor.Hide();
            }
        }

        /// <summary>
        /// A click on a bar or its info label is handled by the main window's bar handler.
        /// </summary>
        private void BarLbInfo_MouseUp(object sender, MouseEventArgs e) {
            oFmBar.BarLbLevelBar_MouseUp(sender, e);
        }

        private void lbBarMax_DoubleClick(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            oFmBar.lbVolLimit_DoubleClick(sender, e);
        }

        /// <summary>
        /// Also wired to lbMin, lbMax and lbBarMin; all three go to the main window's
        /// minimum-volume handler.
        /// </summary>
        private void lbMin_DoubleClick(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            oFmBar.lbVolMin_DoubleClick(sender, e);
        }

        /// <summary>
        /// Toggles relative display, redraws the glyph and refreshes the channel rows. With a fixed
        /// font it also recomputes the minimum size, and focus is moved to this tick-box.
        /// </summary>
        private void lbRelative_Click(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            oVolBar.BarEachRelative = !oVolBar.BarEachRelative;
            SetChecked(lbRelative, oVolBar.BarEachRelative);
            UpdateValueSound(false);
            if (oOther.FixFontSize) {
                SetMinimumSize(false);
            }
            UpdateCheckBoxBorder(EnumTabIndex.lbRelative);
        }

        /// <summary>
        /// Records the focused tick-box and, once Tab has been used, gives it a 3D border and
        /// clears the other one's border.
        /// </summary>
        private void UpdateCheckBoxBorder(EnumTabIndex eIndex) {
            eTabIndex = eIndex;
            if (bTabIndexUsed) {
                BorderStyle eStyle = eTabIndex == EnumTabIndex.lbOtherUnit
                    ? ceSelect : ceNotSelect;
                if (lbOtherUnit.BorderStyle != eStyle) {
                    lbOtherUnit.BorderStyle = eStyle;
                }
                eStyle = eTabIndex == EnumTabIndex.lbRelative
                    ? ceSelect : ceNotSelect;
                if (lbRelative.BorderStyle != eStyle) {
                    lbRelative.BorderStyle = eStyle;
                }
            }
        }

        /// <summary>
        /// Toggles other-unit display; the master is refreshed too because its info text also shows
        /// the other unit.
        /// </summary>
        private void lbOtherUnit_Click(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            oVolBar.BarEachOtherUnit = !oVolBar.BarEachOtherUnit;
            SetChecked(lbOtherUnit, oVolBar.BarEachOtherUnit);
            UpdateValueSound(true);
            if (oOther.FixFontSize) {
                SetMinimumSize(false);
            }
            UpdateCheckBoxBorder(EnumTabIndex.lbOtherUnit);
        }

        /// <summary>
        /// Starts a possible drag of a captionless window when MoveDrag is on, recording the press
        /// point in the control's coordinates.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e) {
            if (!oOther.MoveDrag || oVolView.EachTitle) {
                return;
            }
            if (e.Button.HasFlag(MouseButtons.Left) == false) {
                return;
            }
            oMousePoint = e.Location;
            bDragMove = false;
        }

        private static bool bDragMove = false;
        private static Point oMousePoint = new Point(0, 0);

        /// <summary>
        /// Moves the window by the pointer offset from the press point. The control moves with the
        /// window, so after each move the pointer sits at the press point again and the next offset
        /// is only the new motion. A drag starts after 10 pixels, for example 6 across and 8 down.
        /// Moving clears any pending revert undo.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button.HasFlag(MouseButtons.Left) == false) {
                return;
            }
            if (!oOther.MoveDrag || oVolView.EachTitle) {
                return;
            }
            int iX = e.X - oMousePoint.X;
            int iY = e.Y - oMousePoint.Y;
            if (!bDragMove) {
                bDragMove = Math.Sqrt((double)iX * iX + (double)iY * iY) >= 10;
                if (!bDragMove) {
                    return;
                }
            }
            oVolView.eEachCancel = EnumClose.None;

            Point oPoint = new Point(Left + iX, Top + iY);
            if (oOther.KeepInArea) {
                Screen oScreen = Screen.FromControl(this);
                Rectangle oRect = Util.BoundsToExtend(this,
                    TopMost ? oScreen.Bounds : oScreen.WorkingArea);
                Util.bAdjustLocation(oPoint, Size, oRect, out oPoint);
            }
            Location = oPoint;
        }

        /// <summary>
        /// With CloseInactive on, the window hides as soon as it loses activation.
        /// </summary>
        private void fmBarEach_Deactivate(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            if (oVolView.CloseInactive) {
                ShowHideBarEach(false);
            }
        }

        // 数値ラベルのクリックは同じ行の見出しのクリックと同じ（対象の切替）
        private void lbLevel_Click(object sender, EventArgs e) {
            // Channel value labels are passed on as they are; oLbObject_Click reads their Tag as
            // the channel.
            if (bIgnore) {
                return;
            }
            object oTitle = sender == lbBright ? lbTitleBright
                : sender == lbCpu ? lbTitleCpu
                : sender == lbLevel ? lbMaster : sender;
            oLbObject_Click(oTitle, e);
        }

        /// <summary>
        /// Selects a row as the control target through a main-window command named after this form
        /// and the sender. Clicking the CPU title while a CPU limit is the target switches to the
        /// other limit. Clicking the master title while the master is already the target toggles
        /// per-channel display. For master and channel titles, the channel is set after the command
        /// runs.
        /// </summary>
        private void oLbObject_Click(object sender, EventArgs e) {
            int? iChannel = null;
            EnumCmd iCmd;
            if (sender == lbTitleBright) {
                iCmd = EnumCmd.ObjectBright;
            } else if (sender == lbTitleCpu) {
                if (fmBar.eControl == EnumBar.CpuMin) {
                    iCmd = EnumCmd.ObjectCpuMax;
                } else if(fmBar.eControl == EnumBar.CpuMax) {
                    iCmd = EnumCmd.ObjectCpuMin;
                } else {
                    iCmd = (EnumBar)lbTitleCpu.Tag == EnumBar.CpuMin
                        ? EnumCmd.ObjectCpuMin : EnumCmd.ObjectCpuMax;
                }
            } else if (sender == lbTitleSound) {
                iCmd = EnumCmd.ObjectSound;
            } else if (sender == lbMaster) {
                if (fmBar.eControl == EnumBar.Sound && oVolBar.Channel == -1) {
                    iCmd = EnumCmd.BarEachEachChOnOff;
                } else {
                    iCmd = EnumCmd.ObjectSound;
                    iChannel = ciMaster;
                }
            } else {
                iCmd = EnumCmd.ObjectSound;
                iChannel = (int)((Control)sender).Tag;
            }
            fmBar.bExecuteCommand(iCmd, string.Format("{0} {1}", Name,
                ((Control)sender).Name), false, EnumRequest.Direct);
            if (iChannel.HasValue) {
                fmBar.SetChannel(iChannel.Value);
            }
        }

        /// <summary>
        /// Opens the matching preference control unless only the main window's settings are shown.
        /// </summary>
        private void lbStatus_DoubleClick(object sender, EventArgs e) {
            if (!oVolView.OnlyMain) {
                fmBar.PrefControl(fmPreference.oFmPref.cxStatusBarEach, 0.6, true);
            }
        }

        /// <summary>
        /// Tooltip callback for the CPU value: it shows both limits, with title and icon unless
        /// TtTitle is Hide, and records lbCpu in the tooltip's Tag.
        /// </summary>
        internal void onShowCpu(object sender, out string sTitle, out string sText, out ToolTipIcon eIcon) {
            fmBar.SetTooltipFont(sender);
            sTitle = oOther.TtTitle != EnumTtTitle.Hide ? "CPU 速さスロットル" : null;
            eIcon = oOther.TtTitle != EnumTtTitle.Hide ? ToolTipIcon.Info : ToolTipIcon.None;
            sText = string.Format(oOther.HideUnits ? "最大 {0}\r\n最小 {1}" : "最大 {0} %\r\n最小 {1} %",
                fmBar.oPowerSetting.iCpuMax, fmBar.oPowerSetting.iCpuMin);
            fmBar.oTooltipA.Tag = lbCpu;
        }

        /// <summary>
        /// Any move not made under bIgnore clears the pending revert undo.
        /// </summary>
        private void fmBarEach_LocationChanged(object sender, EventArgs e) {
            if (bIgnore) {
                return;
            }
            oVolView.eEachCancel = EnumClose.None;
        }

        /// <summary>
        /// Border styles for the focused and the other tick-box label.
        /// </summary>
        private const BorderStyle ceSelect = BorderStyle.Fixed3D;
        private const BorderStyle ceNotSelect = BorderStyle.None;
         
        /// <summary>
        /// Focus borders appear only after the first Tab, so a mouse-only user never sees them.
        /// </summary>
        private static bool bTabIndexUsed = false;
        private static EnumTabIndex eTabIndex = EnumTabIndex.lbRelative;

        /// <summary>
        /// When true, a user close really closes the form instead of hiding it.
        /// </summary>
        internal static bool bCloseForm = false;

        /// <summary>
        /// Opens the matching preference control unless only the main window's settings are shown.
        /// </summary>
        private void lbAdditional_DoubleClick(object sender, EventArgs e) {
            if (!oVolView.OnlyMain) {
                fmBar.PrefControl(fmPreference.oFmPref.cxBarEachAddi, 0.6, true);
            }
        }

        /// <summary>
        /// Replaces only the first character with a ticked or empty box and keeps the rest; the
        /// text must not be empty.
        /// </summary>
        private void SetChecked(Control oCon, bool bChk) {
            oCon.Text = (bChk ? '☒' : '☐') + oCon.Text.Substring(1);
        }
    }
}
