/*
 * Lays out the bar window and keeps its tray icons, button states and bar text in step with sound,
 * brightness and CPU power values. ApplySettings reads view settings from shared static objects.
 * It sizes and places the progress bar, the level labels, the min/max labels, the status label and
 * the button panel, then resizes the form to fit them. SetIconSound and SetIconCpuMax draw text
 * onto an image through oTextIcon, swap the tray icon, pass it on to the title bars through
 * SetIconTitlebar and release the old native handle. UpdateViewSound and UpdateViewPowerStgs map
 * the current level onto the bar's range, rebuild the bar text and place the value label.
 * UpdateMuteButton, UpdateAutoButton and UpdateCpuPannel set button text, colors and enabled
 * state, mostly by comparing first and assigning only on change.
 */
using Library;
using ProgressODoom;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static EeSilent.EeSilent;
using static EeSilent.Params;
using static Library.You;

namespace EeSilent
{
    internal partial class fmBar : Form
    {
        #region internal static Method

        /// <summary>
        /// Rebuilds the whole bar layout from the current settings. iBarHeight chooses the bar
        /// height: 0 or more uses that value, -1 keeps the bar's present height, and -2 or less
        /// takes the client height minus the rows below the bar. bIgnore is held true for the whole
        /// run and restored to its earlier value at the end, so other code that checks it can tell
        /// these changes came from here.
        /// </summary>
        internal static void ApplySettings(int iBarHeight = -1)
        {
            // Remembered here so that, if resizing or re-bordering the form below shifts
            // activation, the same form can be activated again at the end.
            Form cActiveForm = Form.ActiveForm;
            Label lbLevel = oFmBar.lbLevel;
            Label lbLevelBar = oFmBar.lbLevelBar;
            Label lbStatus = oFmBar.lbStatus;
            Label lbForSize = oFmBar.lbForSize;
            Label lbCursor = oFmBar.lbCursor;
            Label lbVolMin = oFmBar.lbVolMin;
            Label lbVolLimit = oFmBar.lbVolLimit;
            ProgressBarEx pbeBar = oFmBar.pbeBar;
            Panel pnButton = oFmBar.pnButton;

            EnumNumber eNumber = oVolNum.Number;
            bool bIgnoreOld = bIgnore;
            bIgnore = true;

            string sTextTmp;

            // Resizing the form or changing its border can stretch the anchored bar, so this
            // height is put back after each such change.
            int iBarHeightOld = pbeBar.Height;

            // Buttons are never shown in brightness mode, whatever ShowButton says.
            bool bButtonVisible = oVolView.ShowButton && eControl != EnumBar.Bright;

            //FormBorderStyle
            FormBorderStyle eFormBorderStyle = FormBorderStyle.Sizable;
            // The window is borderless only when Transparent is set and bSettingFmBar is false;
            // otherwise it stays sizable.
            if (oVolView.Transparent && !bSettingFmBar) {
                eFormBorderStyle = FormBorderStyle.None;
            }

            if (oFmBar.ClientSize != oVolView.Bounds.Size)
            {
                // The old minimum is replaced with oSize0 before the stored client size is
                // applied, because a larger existing minimum would clamp the new size.
                oFmBar.MinimumSize = oSize0;
                oFmBar.ClientSize = oVolView.Bounds.Size;
                pbeBar.Height = iBarHeightOld;
            }

            // A border change moves the client area on screen. The client origin's screen point is
            // taken before and after, and the form is shifted by the difference so the content
            // stays put. For example, if the origin moves 8 px left and 31 px up when the border
            // is removed, Left grows by 8 and Top by 31.
            if (oFmBar.FormBorderStyle != eFormBorderStyle) {
                Point oPointOri = oFmBar.PointToScreen(oPoint0);
                oFmBar.FormBorderStyle = eFormBorderStyle;
                Point oPointEd = oFmBar.PointToScreen(oPoint0);
                if (oPointEd.X != oPointOri.X) {
                    oFmBar.Left += (oPointOri.X - oPointEd.X);
                }
                if (oPointEd.Y != oPointOri.Y) {
                    oFmBar.Top += (oPointOri.Y - oPointEd.Y);
                }

                pbeBar.Height = iBarHeightOld;
            }

            //Font
            if (lbLevel.Font != oVolNum.Font) {
                lbLevel.Font = oVolNum.Font;
            }
            if (lbLevelBar.Font != oVolNum.FontBar) {
                lbLevelBar.Font = oVolNum.FontBar;
            }
            if (lbCursor.Font  != oVolNum.CursorFont) {
                lbCursor.Font = oVolNum.CursorFont;
            }

            if (lbStatus.Font != oVolView.StsFont) {
                lbStatus.Font = oVolView.StsFont;
                // lbForSize gets the same font and padding as lbStatus, because its height stands
                // in for the status row in the layout math below.
                lbForSize.Font = oVolView. StsFont;
            }
            if (lbVolMin.Font != oVolNum.VolLimitFont) {
                lbVolMin.Font = oVolNum.VolLimitFont;
            }
            if (lbVolLimit.Font != oVolNum.VolLimitFont) {
                lbVolLimit.Font = oVolNum.VolLimitFont;
            }

            // Status fonts below size 10 get oPad3 padding; larger ones get oPad0.
            Padding  oPadding = oVolView.StsFont.Size < 10 ? oPad3 : oPad0;
            if (lbStatus.Padding != oPadding) {
                lbStatus.Padding = oPadding;
                lbForSize.Padding = oPadding;
            }

            // Only lbVolLimit's padding is compared, but both limit labels always get the same
            // value, so they stay in step.
            oPadding = oVolNum.VolLimitFont.Size < 10 ? oPad3 : oPad0;
            if (lbVolLimit.Padding != oPadding) {
                lbVolMin.Padding = oPadding;
                lbVolLimit.Padding = oPadding;
            }

            //左が無限大を含む場合は想定サイズの音量を計算
            if (eNumber == EnumNumber.OutBar) {
                // When the number sits outside the bar, the label is given a fixed size that fits
                // a sample of the widest expected text. AutoSize is switched on with that sample,
                // the resulting size is kept, AutoSize is switched off again and the real text is
                // restored. This keeps the bar from shifting as the value changes.
                sTextTmp = lbLevel.Text;
                lbLevel.AutoSize = true;
                if (eControl == EnumBar.Sound) {
                    // An empty custom format falls back to sVolFmt.
                    string sVolFmtTmp = oVolNum.Format != "" ? oVolNum.Format : sVolFmt;
                    if (bBar_dB) {
                        lbLevel.Text = cdDecibelMin.ToString(sVolFmtTmp) + sDecibel;
                    } else {
                        lbLevel.Text = oOther.VolLimit.ToString(sVolFmtTmp);
                    }
                } else {
                    lbLevel.Text = oOther.HideUnits ? "100" : "100 %";
                }
                Size oSizeTmp = lbLevel.Size;
                lbLevel.AutoSize = false;
                if (lbLevel.Size != oSizeTmp) {
                    lbLevel.Size = oSizeTmp;
                }
                lbLevel.Text = sTextTmp;
            }

            // Left、　Top＝Visible @　ProcessBarEx、ClientSize
            // pnButton.Visible By　後描で後上書

            // ステータスラベルの高さを基準にする
            bool bRealTime = (oVolView.eStatus & EnumStatus.RealTime) != 0;

            // Height of the rows around the bar: the cursor label plus the taller of the limit
            // labels (only when ShowMinMax is set) and the status row (only in real-time status
            // mode). For example, a cursor height of 12, a limit height of 15 and a status height
            // of 18 with both rows on give 12 + 18 = 30.
            int iButtonTmp = lbCursor.Height + Math.Max(oVolNum.ShowMinMax ? lbVolLimit.Height : 0,
                                                        bRealTime ? lbForSize.Height: 0);

            //ProcessBarExの最小値等
            int iWidth = 1;       //            1
            int iHeight = 1;      //            1
            int iHeightTmp = 1;

            int iBarWidthSep = oVolView.BarNumSpace;
            // The gap beside the outside level label is dropped when the background matches the
            // form color or colors are automatic.
            if (oVolNum.BgSameFmColor || oVolNum.AutoColor) {
                iBarWidthSep = 0;
            }

            // With a fixed font size, the minimum height is the bar font height plus the rows
            // below. The minimum width is 10 plus the level label and the button panel, each less
            // a 5 px overlap, and the height is raised to the taller of those two controls.
            if (oOther.FixFontSize) {
                iHeight = Math.Max(iHeight, oVolNum.FontBar.Height);
                iWidth   = 10;

                //ProcessBarの高さ        volFontheight
                //lbLevelの高さ     lbFontheight     ヘッダの高さを入れなくても大して影響ない。
                //lbStatusの高さ    stsFontheight    ボタンの高さがこれ以上は無視することにした
                //ボタン            + 4で十分

                iHeightTmp = iHeight + iButtonTmp;

                if (eNumber == EnumNumber.OutBar) {
                    iWidth += lbLevel.Width + iBarWidthSep * 2 - 5;
                    iHeightTmp = Math.Max(iHeightTmp, lbLevel.Height);
                }

                if (bButtonVisible) {
                    iWidth += pnButton.Width - 5;
                    iHeightTmp = Math.Max(iHeightTmp, pnButton.Height);
                }
            }

            // The bar itself may not shrink below the bar font height under FixFontSize, or below
            // 1 otherwise.
            pbeBar.MinimumSize = new Size(0, iHeight);

            //幅を微調整
            iWidth = Math.Max(iWidth, ciMinimumWidth);
            iHeight = Math.Max(iHeightTmp, ciMinimumHeight);

            //最小値をウィンドウの大きさから求める
            Size oSizeMin = oFmBar.SizeFromClientSize(new Size(iWidth, iHeight));
            // Kept for the one-pixel adjustment to the client height further down.
            int iHeightMin = iHeight;

            // Setting MinimumSize can also change the active form, so the form that was active
            // just before is activated again.
            if (oFmBar.MinimumSize != oSizeMin)
            {
                //本プログラムから変更する場合、フォームが透明だとアクティブにならないので変更の前後でアクティブを再取得
                Form cActiveFormTmp = Form.ActiveForm;
                oFmBar.MinimumSize = oSizeMin;
                if (cActiveFormTmp != null && Form.ActiveForm != cActiveFormTmp) {
                    cActiveFormTmp.Activate();
                }
            }

            //最大値の値を求める
            iWidth  = Screen.FromControl(oFmBar).WorkingArea.Width;
            iHeight = Screen.FromControl(oFmBar).WorkingArea.Height;
            if (oFmBar.MaximumSize != new Size(iWidth, iHeight)) {
                oFmBar.MaximumSize = new Size(iWidth, iHeight);
            }

            //oPictureBarの枠線の太さを反映する。
            //ここで反映することで作業エリアの大きさの変更中に枠線を変更することが無くなる。
            if (oFmBar.plainBorderPainter.Style != oVolBar.BorderStyle) {
                oFmBar.plainBorderPainter.Style = oVolBar.BorderStyle;
            }

            // For example, with iBarHeight at -2, a client height of 80 and 30 px of rows below,
            // the bar height becomes 50.
            if (iBarHeight >= 0) {
                iBarHeightOld = iBarHeight;
            } else if (iBarHeight <= -2) {
                iBarHeightOld = oFmBar.ClientSize.Height - iButtonTmp;
            }

            //ProcessBarを表示する
            //ProcessBarの高さを反映する
            iBarHeightOld = Math.Max(iBarHeightOld, oVolNum.FontBar.Height);

            // Bar width is the stored bounds width less 10, less the outside label block, less the
            // button panel. For example, with a width of 300, a label of 60, a gap of 4 and a
            // panel of 80: 300 - 10 - (60 + 8 - 5) - (80 - 5) = 152.
            iWidth = oVolView .Bounds.Width - 10;

            if (eNumber == EnumNumber.OutBar) {
                iWidth -= lbLevel.Width + iBarWidthSep * 2 - 5;
            }

            if (bButtonVisible) {
                iWidth -= pnButton.Width - 5;
            }

            if (pbeBar.Height != iBarHeightOld) {
                pbeBar.Height = iBarHeightOld;
            }

            if (pbeBar.Width != iWidth) {
                pbeBar.Width = iWidth;
            }

            // The applied height is written back to oVolBar so the setting matches what is shown.
            oVolBar.Height = iBarHeightOld;

            //必要な高さを求める
            int iBarLeft = eNumber != EnumNumber.OutBar ? 5 : lbLevel.Width + iBarWidthSep * 2;

            //ProcessBarとlbCursorの位置を算出する
            int iTop = iBarHeightOld + iButtonTmp;
            iButtonTmp = iTop;
            if (eNumber == EnumNumber.OutBar) {
                iButtonTmp = Math.Max(iButtonTmp, lbLevel.Height);
            }

            if (bButtonVisible) {
                iButtonTmp = Math.Max(iButtonTmp, pnButton.Height);
            }

            // The bar sits just under the cursor label. When the label or the panel is taller than
            // iTop, the bar is pushed down to center against it. For example, with a panel of 100,
            // an iTop of 70 and a cursor label of 12: (100 - 70) / 2 + 12 = 27.
            int iCursorTop = lbCursor.Height;

            if (eNumber == EnumNumber.OutBar) {
                if (lbLevel.Height > iTop) {
                    iCursorTop = Math.Max(iCursorTop, (lbLevel.Height - iTop) / 2 + lbCursor.Height);
                }
            }

            if (bButtonVisible) {
                if (pnButton.Height > iTop) {
                    iCursorTop = Math.Max(iCursorTop, (pnButton.Height - iTop) / 2 + lbCursor.Height);
                }
            }

            //位置を反映する
            pbeBar.Left = iBarLeft;
            pbeBar.Top = iCursorTop;
            // iCursorTop is reused here as the outside label's top, which centers the label in the
            // full content height.
            lbLevel.Visible = (eNumber == EnumNumber.OutBar);
            if (eNumber == EnumNumber.OutBar) {
                iCursorTop = (iButtonTmp - lbLevel.Height) / 2;
                if (lbLevel.Left != iBarWidthSep) {
                    lbLevel.Left = iBarWidthSep;
                }
                if (lbLevel.Top != iCursorTop) {
                    lbLevel.Top = iCursorTop;
                }
            }

            // In the LevelLeft and LevelRight modes the inside label sizes itself and floats;
            // UpdateViewSound moves it next to the fill. In the other modes it fills the bar and
            // only its text alignment changes: left for BarLeft, center for BarCenter and right
            // for any other value.
            if (eNumber == EnumNumber.LevelLeft || eNumber == EnumNumber.LevelRight) {
                if (!lbLevelBar.AutoSize) {
                    lbLevelBar.AutoSize = true;
                }
                if (lbLevelBar.Dock != DockStyle.None) {
                    lbLevelBar.Dock = DockStyle.None;
                }
            } else {
                ContentAlignment eContent = ContentAlignment.MiddleRight;
                if (eNumber == EnumNumber.BarLeft) {
                    eContent = ContentAlignment.MiddleLeft;
                } else
                if (eNumber == EnumNumber.BarCenter) {
                    eContent = ContentAlignment.MiddleCenter;
                }

                if (lbLevelBar.AutoSize) {
                    lbLevelBar.AutoSize = false;
                }
                if (lbLevelBar.TextAlign != eContent) {
                    lbLevelBar.TextAlign = eContent;
                }
                if (lbLevelBar.Dock != DockStyle.Fill) {
                    lbLevelBar.Dock = DockStyle.Fill;
                }
            }

            // The status row starts directly under the bar and lines up with its left edge.
            if (lbStatus.Left != pbeBar.Left) {
                lbStatus.Left = pbeBar.Left;
            }

            if (lbStatus.Top != pbeBar.Bottom) {
                lbStatus.Top = pbeBar.Bottom;
            }

            // Outside sound mode the limits are fixed 0 and 100 texts; in sound mode they come
            // from sBarMinMax. The maximum label is aligned to the bar's right edge and shown only
            // while the bar is wider than the label.
            bool bVisible = false;
            if (oVolNum.ShowMinMax) {
                string sVolMin = oOther.HideUnits ? "0"   : "0 %";
                string sVolMax = oOther.HideUnits ? "100" : "100 %";

                if (eControl == EnumBar.Sound) {
                    sVolMin = sBarMinMax(false);
                    sVolMax = sBarMinMax(true );
                }

                if (lbVolMin.Text != sVolMin) {
                    lbVolMin.Text = sVolMin;
                }
                if (lbVolLimit.Text != sVolMax) {
                    lbVolLimit.Text = sVolMax;
                }

                // Left and Top are set without the usual compare, so this label is always placed
                // again.
                lbVolLimit.Left = pbeBar.Right - lbVolLimit.Width;

                lbVolLimit.Top = pbeBar.Bottom;

                bVisible = pbeBar.Width > lbVolLimit.Width;
            }
            lbVolLimit.Visible = bVisible;

            //lbVolMin
            bVisible = false;
            if (oVolNum.ShowMinMax) {
                if (lbVolMin.Left != pbeBar.Left) {
                    lbVolMin.Left = pbeBar.Left;
                }

                if (lbVolMin.Top != pbeBar.Bottom) {
                    lbVolMin.Top = pbeBar.Bottom;
                }

                //ステータスラベルと重なっていないか
                bVisible = lbVolMin.Right < lbVolLimit.Left;
            }
            lbVolMin.Visible = bVisible;

            //ボタン For CPU
            pnButton.Visible = bButtonVisible;

            // While bFmBarResizing is set, only the inner layout is updated; the stored bounds,
            // the client size and the status width are left alone.
            if (!bFmBarResizing)
            {
                //end Font

                //クライアント領域の大きさ
                iWidth = pbeBar.Right + 5;

                if (bButtonVisible) {
                    iWidth += pnButton.Width - 5;
                }

                iHeight = iTop;

                if (eNumber == EnumNumber.OutBar) {
                    if (lbLevel.Height > iHeight) {
                        iHeight = lbLevel.Height;
                    }
                }
                if (bButtonVisible) {
                    if (pnButton.Height > iHeight) {
                        iHeight = pnButton.Height;
                    }
                }

                // For example, under FixFontSize with an explicit bar height, a computed height of
                // 40 that equals the minimum of 40 becomes 41.
                if (oOther.FixFontSize && iHeight == iHeightMin && iBarHeight >= 0) {
                    iHeight++;
                }

                //クライアント領域の大きさを変える
                oVolView.Bounds.Width = iWidth;
                oVolView.Bounds.Height = iHeight;

                // The labels are pinned to the top-left while the client size changes so that the
                // resize does not move them. The bar's width and height are then put back. After
                // that the usual anchors return: the level label on the left only, the status and
                // minimum labels at the bottom left, and the maximum label at the bottom right.
                if (oFmBar.ClientSize != oVolView.Bounds.Size)
                {
                    //アンカーを左上のみにして大きさを変更する
                    iWidth = pbeBar.Width;
                    iBarHeightOld = pbeBar.Height;
                    AnchorStyles eAnchorTmp = AnchorStyles.Top | AnchorStyles.Left;
                    lbLevel.Anchor = eAnchorTmp;
                    lbStatus.Anchor = eAnchorTmp;
                    lbVolMin.Anchor = eAnchorTmp;
                    lbVolLimit.Anchor = eAnchorTmp;

                    oFmBar.ClientSize = oVolView.Bounds.Size;
                    pbeBar.Width = iWidth;
                    pbeBar.Height = iBarHeightOld;

                    //元に戻す
                    lbLevel.Anchor = AnchorStyles.Left;
                    lbStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                    lbVolMin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                    lbVolLimit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                }

                // The status label stretches up to the button panel, or to the client's right edge
                // when the panel is hidden.
                int iBtWidth = bButtonVisible ? oFmBar.pnButton.Left : oFmBar.ClientSize.Width;

                int iStsWidth = iBtWidth - lbStatus.Left;
                SetLbStatusSize(lbStatus, iStsWidth, oFmBar.lbForSize.Height); //高さを考慮。大きいと（特に表示文字数が少ない場合に）Rtimeで余計な位置に移動する
            }

            //本プログラムから変更する場合、フォームが透明だとアクティブにならないので変更の前後でアクティブを再取得
            if (cActiveForm != null && Form.ActiveForm != cActiveForm) {
                cActiveForm.Activate();
            }
            bIgnore = bIgnoreOld;
        }


        /// <summary>
        /// Picks the tray sound icon by mode. The old icon is disposed and its native handle
        /// destroyed only when hIconOld was non-zero on entry and no branch cleared it. That is the
        /// case only when the previous icon was drawn by oTextIcon and this call replaced it. The
        /// Image and default branches zero hIcon, since their icons have no handle to free later.
        /// </summary>
        internal static void SetIconSound(bool bForce = false) {

            Icon oIcon;
            Icon oIconOld = oFmBar.niSound.Icon;
            IntPtr hIconOld = hIcon;
            switch (oOther.SoundIcon) {
                case EnumSoundIcon.Number:
                    oIcon = oNumIconSound(bForce);
                    // A null result means the text and font are unchanged. The current icon is
                    // kept, and hIconOld is cleared so that icon is not destroyed.
                    if (oIcon == null) {
                        hIconOld = IntPtr.Zero;
                        oIcon = oFmBar.niSound.Icon;
                    }
                    break;
                case EnumSoundIcon.Image:
                    if (bMuteNow) {
                        // While muted, the last entry of oVolIcons is used.
                        oIcon = oVolIcons[oVolIcons.Length - 1];
                    } else {
                        //0, 1, 2, 3, 4, 5, 6
                        float fLevel = fCurrentLevel(oVolBar.Channel, false, true, true); //全体の音量を得る
                        // The level is bucketed into equal steps of IconScale / (count - 1), and
                        // the chain reads indices 0 to 6. For example, with 7 icons and an
                        // IconScale of 100 each step is about 16.67, so a level of 40 (below 50)
                        // picks index 2, and 100 or more picks index 6.
                        float fInterval = (float)(oOther.IconScale / (decimal)(oVolIcons.Length - 1));

                        if (fLevel < fInterval) {
                            oIcon = oVolIcons[0];
                        } else if (fLevel < fInterval * 2) {
                            oIcon = oVolIcons[1];
                        } else if (fLevel < fInterval * 3) {
                            oIcon = oVolIcons[2];
                        } else if (fLevel < fInterval * 4) {
                            oIcon = oVolIcons[3];
                        } else if (fLevel < fInterval * 5) {
                            oIcon = oVolIcons[4];
                        } else if (fLevel < fInterval * 6) {
                            oIcon = oVolIcons[5];
                        } else {
                            oIcon = oVolIcons[6];
                        }
                    }
                    hIcon = IntPtr.Zero;
                    break;
                default:
                    oIcon = Properties.Resources.Icon02_1;
                    hIcon = IntPtr.Zero;
                    break;
            }
            // The new icon is assigned before the old one is disposed, so the tray never holds a
            // disposed icon.
            oFmBar.niSound.Icon = oIcon;

            if (oOther.IconTitlebar == EnumIconTitlebar.Sound) {
                SetIconTitlebar();
            }

            if (hIconOld != IntPtr.Zero) {
                oIconOld.Dispose();
                if (!NativeMethods.DestroyIcon(hIconOld)) {
                    LogError("SetIcon(); DestroyIcon()", Util.sWin32Error());
                }
            }
        }


        /// <summary>
        /// Uses the sound tray icon, the CPU tray icon or the executable's icon, according to
        /// IconTitlebar; any other value gives null. The same icon is handed to the message box
        /// helper and to every form shown here that exists, and the null checks skip forms that
        /// have not been created.
        /// </summary>
        internal static void SetIconTitlebar() {
            Icon oIcon = null;
            switch (oOther.IconTitlebar) {
                case EnumIconTitlebar.Sound:  oIcon = oFmBar.niSound. Icon; break;
                case EnumIconTitlebar.CpuMax: oIcon = oFmBar.niCpuMax.Icon; break;
                case EnumIconTitlebar.Fixed:  oIcon = oIconExeFile; break;
            }
            MsgBoxA.MBIconTitle = oIcon; //設定と共通にしておく
            oFmBar .Icon = oIcon; //設定からも参照される
            oFmPref.Icon = oIcon;
            AboutC .Icon = oIcon; //バージョン情報は設定から参照される
            if (oFmMeter           != null) { oFmMeter          .Icon = oIcon; }
            if (fmBalance.oFmBalance != null) { fmBalance.oFmBalance.Icon = oIcon; }
            if (oFmBarEach         != null) { oFmBarEach        .Icon = oIcon; }
            if (fmCmdHotKey     .oFmCmdHotKey != null) { fmCmdHotKey    .oFmCmdHotKey.Icon = oIcon; }
            if (fmLog           .oFmLog       != null) { fmLog          .oFmLog      .Icon = oIcon; }
            if (fmInputText    .oFmInputText != null) { fmInputText.oFmInputText.Icon = oIcon; }
        }


        internal static void SetIconCpuMax(bool bForce) {

            // Nothing is drawn when neither the tray CPU icon nor the title bar uses it.
            if (!oOther.CpuMaxIcon && oOther.IconTitlebar != EnumIconTitlebar.CpuMax) {
                return;
            }

            int    iCpuMax  = oPowerSetting.iCpuMax;
            int    iCooling = oPowerSetting.iCooling;
            // Unless forced, redrawing is skipped when the CPU maximum and the cooling value both
            // match the previous icon's values.
            if (!bForce && iCpuMax == iIconCpuMaxPrev && iCooling == iIconCoolingPrev) {
                return;
            }

            Font        oFont = oOther.IconPassiveFont;
            Color       oColor = oOther.IconPassiveColor;
            // A cooling value of 1 selects the active font and color; any other value keeps the
            // passive ones.
            if (iCooling == 1) {
                oFont = oOther.IconActiveFont;
                oColor = oOther.IconActiveColor;
            }

            string sText;
            // A value of 100 is shown as a short text. When NumIcon100 points at the combo's last
            // item or beyond, the custom NumIcon100s is used; otherwise it is that item's trimmed
            // text. For example, with 3 items an index of 2 picks the custom text.
            if (iCpuMax == 100) {
                sText = oOther.NumIcon100 >= oFmPref.cmbNumIcon100.Items.Count - 1 ? oOther.NumIcon100s :
                            oFmPref.cmbNumIcon100.Items[oOther.NumIcon100].ToString().Trim();
            } else {
                sText = iCpuMax.ToString();
            }

            IntPtr hIconOld = hIconCpuMax;
            // The out argument replaces hIconCpuMax at once, so the old handle is saved first and
            // destroyed only after the tray shows the new icon.
            Icon oIcon = oTextIcon(fmPreference.oRbCpuMaxIcons[oOther.IconCpuMax].Image, sText, oFont, oColor, out hIconCpuMax);
            Icon oIconOld = oFmBar.niCpuMax.Icon;
            oFmBar.niCpuMax.Icon = oIcon;

            if (oOther.IconTitlebar == EnumIconTitlebar.CpuMax) {
                SetIconTitlebar();
            }

            if (hIconOld != IntPtr.Zero) {
                oIconOld.Dispose();
                NativeMethods.DestroyIcon(hIconOld);
            }
        }


        /// <summary>
        /// Draws the tray sound icon as the level number, or returns null when neither the text nor
        /// the font has changed and bForce is false. The new handle goes into the shared hIcon
        /// through the out argument, so callers must have saved the old handle beforehand, as
        /// SetIconSound does.
        /// </summary>
        internal static Icon oNumIconSound(bool bForce) {
            bool bMuteNowTmp = bMuteNow;

            float fLevel = fCurrentLevel(oVolBar.Channel, bBar_dB, true, false); //全体の音量を得る

            Font oFont;
            string sText;
            Color oColor = bMuteNowTmp ? oOther.IconFontMuteColor : oOther.IconFontColor;
            if (bBar_dB) {
                sText = "※";
                // In decibels the icon shows the distance from DecibelNormal, without sign, when
                // it fits in two digits; at or below MindB, or with three or more digits, the
                // fixed marker string stays. For example, a level of -12.3 with a normal of 0
                // shows "12".
                if (fLevel > oVolumeRange.MindB) {
                    fLevel -= (float)oVolNum.DecibelNormal;
                    string sLevel = (fLevel > 0 ? fLevel : -fLevel).ToString("0");
                    if (sLevel.Length <= 2) {
                        sText = sLevel;
                    }
                }

                // The sign is carried by the font instead: below the normal level, the negative
                // fonts are used.
                if (fLevel < 0) {
                    oFont = bMuteNowTmp ? oIconFontNegativeMute : oIconFontNegative;
                } else {
                    oFont = bMuteNowTmp ? oOther.IconFontMute : oOther.IconFont;
                }
            } else {
                sText = fLevel.ToString("0");
                // Percent text longer than two characters, such as "100", is replaced by the same
                // 100 text that the CPU icon uses.
                if (sText.Length > 2) {
                    sText = oOther.NumIcon100 >= oFmPref.cmbNumIcon100.Items.Count - 1 ? oOther.NumIcon100s :
                                oFmPref.cmbNumIcon100.Items[oOther.NumIcon100].ToString().Trim();
                }
                oFont = bMuteNowTmp ? oOther.IconFontMute : oOther.IconFont;
            }

            if (!bForce && sText == sVolIconPrev && oFont == oIconFontPrev) {
                return null;
            }

            Icon oIcon = oTextIcon(fmPreference.oRbNumIcons[oOther.IconVol].Image, sText, oFont, oColor, out hIcon);

            // The text and font are stored as the comparison values for the next call.
            sVolIconPrev = sText;
            oIconFontPrev = oFont;
            return oIcon;
        }


        /// <summary>
        /// Wraps the color in a brush that is disposed once the icon has been drawn.
        /// </summary>
        internal static Icon oTextIcon(Image oImage, string sText, Font oFont, Color oColor, out IntPtr hIcon) {
            using (SolidBrush oBrush = new SolidBrush(oColor)) {
                return oTextIcon(oImage, sText, oFont, oBrush, out hIcon);
            }
        }

        /// <summary>
        /// Draws the text centered on a clone of the image and returns an Icon made from the
        /// bitmap's GetHicon handle. Icon.FromHandle does not own that handle, so the caller must
        /// keep hIcon and later call DestroyIcon on it. Under DPI scaling, a temporary font divided
        /// by DpiScaleV is used and then disposed. For example, a 32 px image with text measuring
        /// 20 × 14 is drawn at (6, 9).
        /// </summary>
        internal static Icon oTextIcon(Image oImage, string sText, Font oFont, Brush oBrush, out IntPtr hIcon) {
            Icon oIcon;
            bool bScaling = DpiScaling;
            Font oFontNew = bScaling ? new Font(oFont.FontFamily.Name, (float)(oFont.Size / DpiScaleV)) : oFont;
            using (Bitmap oBitmap = (Bitmap)oImage.Clone()) {
                using (Graphics oGrphics = Graphics.FromImage(oBitmap)) {
                    SizeF oSizeF = oGrphics.MeasureString(sText, oFontNew);
                    float fX = (oBitmap.Width - oSizeF.Width) * 0.5F;
                    float fY = (oBitmap.Height - oSizeF.Height) * 0.5F;
                    oGrphics.DrawString(sText, oFontNew, oBrush, fX, fY);
                }

                hIcon = oBitmap.GetHicon();
                oIcon = Icon.FromHandle(hIcon);
            }
            if (bScaling) {
                oFontNew.Dispose();
            }
            return oIcon;
        }

        /// <summary>
        /// こちらのフォントサイズは論理サイズ
        /// 切り捨てないとfalseが出現する。メソッド自体がスケールに影響の無い整数を使っているのでそちらにも影響なし
        /// </summary>
        private static PointF oPointCenter(Graphics oGrphics, int iSize, string sText, Font oFont) {
            // Centers the text in a square of iSize. A negative vertical offset becomes 0, and for
            // sizes of 20 or less the vertical offset is always 0. For example, with 40 px and
            // text 30 high, Y is 5; with 16 px, Y is 0.
            float fSize = (float)iSize;
            SizeF oSize = oGrphics.MeasureString(sText, oFont);
            float fX = (fSize - oSize.Width) * 0.5F;
            float fY = (fSize - oSize.Height) * 0.5F;
            if (fY < 0) {
                fY = 0;
            }
            return new PointF(fX, iSize > 20 ? fY : 0F);
        }


        /// <summary>
        /// Each of these three entry points refreshes the bar only when it is in its own mode.
        /// </summary>
        internal static void UpdateViewBrightness() {
            if (eControl != EnumBar.Bright) {
                return;
            }
            UpdateViewPowerStgs();
        }

        internal static void UpdateViewCpuMax() {
            if (eControl != EnumBar.CpuMax) {
                return;
            }
            UpdateViewPowerStgs();
        }


        internal static void UpdateViewCpuMin() {
            if (eControl != EnumBar.CpuMin) {
                return;
            }
            UpdateViewPowerStgs();
        }

        /// <summary>
        /// 輝度とスキャンと排熱用
        /// </summary>
        internal static void UpdateViewPowerStgs() {
            // The shared state view is refreshed first, and then the bar's value and text.
            oFmBar.UpdateViewStateChanged(false, true);
            EnumNumber   eNumber = oVolNum.Number;
            string sScheme = oPowerSetting.sScheme;

            // In brightness mode the value is brightness; in CPU minimum mode, the CPU minimum; in
            // any other mode, the CPU maximum.
            int    iCurrentVol = eControl == EnumBar.Bright ? oPowerSetting.iBright : eControl == EnumBar.CpuMin ? oPowerSetting.iCpuMin : oPowerSetting.iCpuMax;

            string   sText        = string.Format("{0}", iCurrentVol);
            if (!oOther.HideUnits) {
                sText += " %";
            }

            // The bar text is built in a fixed order: control name, value, cooling policy, saver
            // text, power scheme, then the power source with battery level, joined by BarTextSep.
            List<string> oItems = new List<string>();

            if (oVolView.ControlItem) {
                oItems.Add(eControl == EnumBar.Bright ? oVolView.PowerBright : eControl == EnumBar.CpuMin ? oVolView.PowerCpuMin : oVolView.PowerCpuMax);
            }

            // In outside mode the value goes to the outside label; None leaves it out of the text
            // entirely.
            if (eNumber == EnumNumber.OutBar) {
                if (oFmBar.lbLevel.Text != sText) {
                    oFmBar.lbLevel.Text = sText;
                }
            } else if (eNumber != EnumNumber.None) {
                oItems.Add(sText);
            }

            // Without buttons the cooling policy and the scheme are not shown on the CPU panel, so
            // they are added to the text instead. In brightness mode the scheme is always added.
            if (oVolView.Policy && !oVolView.ShowButton) {
                if (eControl == EnumBar.CpuMin || eControl == EnumBar.CpuMax) {
                    oItems.Add(oPowerSetting.sCooling);
                }
            }

            if (eControl == EnumBar.Bright) {
                string sSaverAndOffTextTmp = sSaverAndOffText;
                // The text is read into a local first, so the null check and the Add use the same
                // value.
                if (sSaverAndOffTextTmp != null) {
                    oItems.Add(sSaverAndOffTextTmp);
                }
            }

            if (oVolView.PowerScheme) {
                if (eControl == EnumBar.Bright || !oVolView.ShowButton) {
                    oItems.Add(sScheme);
                }
            }

            if (bPowerAcDc) {
                string sPwAcDc = oPowerSetting.bAc ? oVolView.PowerAc : oVolView.PowerDc;
                if (bBattRemain) {
                    sPwAcDc += string.Format(oOther.HideUnits ? " {0}" : " {0} %", oPowerSetting.fBattRemain.ToString("0"));
                }
                // An empty power-source text is not added, which avoids an empty slot between
                // separators.
                if (sPwAcDc != "") {
                    oItems.Add(sPwAcDc);
                }
            }

            string sText1 = string.Join(oVolBar.BarTextSep, oItems.ToArray());
            if (oFmBar.lbLevelBar.Text != sText1) {
                oFmBar.lbLevelBar.Text = sText1;
            }

            // The 0 to 100 value and the bar's Minimum and Maximum go to Util.dCalcLinearValue.
            // Its result is rounded and clamped, so anything out of range ends at Minimum or
            // Maximum.
            int iValueBar = (int)Math.Round(Util.dCalcLinearValue(0, 100, oFmBar.pbeBar.Minimum, oFmBar.pbeBar.Maximum, iCurrentVol));

            if (iValueBar < oFmBar.pbeBar.Minimum) {
                iValueBar = oFmBar.pbeBar.Minimum;
            } else if (iValueBar > oFmBar.pbeBar.Maximum) {
                iValueBar = oFmBar.pbeBar.Maximum;
            }
            oFmBar.pbeBar.Value = iValueBar;
        }


        /// <summary>
        /// RightClick VolGet
        /// WmSyscommand ()
        /// </summary>
        internal static void UpdateViewSound() {
            // Shorthand that refreshes only while the bar form is visible.
            UpdateViewSound(false);
        }
        /// <summary>
        /// The tray icon and the state view are always refreshed. During a fade without BarUpdate
        /// the method stops there. The balance and per-item windows are updated when visible. The
        /// bar itself is touched only in sound mode and only when it is visible or
        /// bIgnoreBarVisible is true.
        /// </summary>
        internal static void UpdateViewSound(bool bIgnoreBarVisible) {
            SetIconSound();
            oFmBar.UpdateViewStateChanged(false, false); //UpdateViewSound設定を変更すると実行されて全体の表示更新が走る
            if (!VolSetgs.Fade.BarUpdate && VolSetgs.Fade.Fading) {
                return;
            }

            if (fmBalance.oFmBalance != null && fmBalance.oFmBalance.Visible) {
                fmBalance.UpdateNudValueAll();
            }
            if (oFmBarEach != null && oFmBarEach.Visible) {
                fmBarEach.UpdateValueSound(true);
            }
            if (eControl != EnumBar.Sound || !(bIgnoreBarVisible || oFmBar.Visible)) {
                return;
            }

            bool bMuteNowTmp = bMuteNow;

            //オーディオになにも接続されていないと-infが得られる
            float fLevelMaster = fCurrentLevel(-3, bBar_dB, true, true); //プロセスがばらばらのマスターを得る


            EnumNumber eNumber = oVolNum.Number;

            UpdateBarTextSound();
            UpdateMuteButton(bMuteNowTmp);

            // The bar spans 0 to VolLimit, or DecibelMin to VolLimit in decibel mode. The result
            // is rounded and clamped to the bar's range.
            double dVolLimit = (double)oOther.VolLimit;
            double dVolMin = 0d;
            if (bBar_dB) {
                dVolMin = (double)oVolView.DecibelMin;
            }

            int iValueBar = (int)Math.Round(Util.dCalcLinearValue(dVolMin, dVolLimit, oFmBar.pbeBar.Minimum, oFmBar.pbeBar.Maximum, fLevelMaster));
            if (iValueBar < oFmBar.pbeBar.Minimum) {
                iValueBar = oFmBar.pbeBar.Minimum;
            } else if (iValueBar > oFmBar.pbeBar.Maximum) {
                iValueBar = oFmBar.pbeBar.Maximum;

            }

            oFmBar.pbeBar.Value = iValueBar;

            // For placement only, the outside and None modes are treated as LevelRight, so the
            // label's position is still kept up to date.
            if (eNumber == EnumNumber.OutBar || eNumber == EnumNumber.None) {
                eNumber = EnumNumber.LevelRight;
            }

            if (eNumber == EnumNumber.LevelLeft || eNumber == EnumNumber.LevelRight) {
                // The label follows the fill edge, and the math ignores Minimum. For example, a
                // value of 500 with a maximum of 1000 and a bar 200 wide gives 100. LevelLeft puts
                // the label before that point, not below 0, so a 40 px label gets 60. LevelRight
                // puts it after that point but pulls it back so it stays inside the bar.
                int iLeft = (int)Math.Round((double)iValueBar * oFmBar.pbeBar.Width / oFmBar.pbeBar.Maximum);
                oFmBar.lbLevelBar.Top = (oFmBar.pbeBar.Height - oFmBar.lbLevelBar.Height) / 2;

                if (eNumber == EnumNumber.LevelLeft) {
                    iLeft -= oFmBar.lbLevelBar.Width;
                    if (iLeft < 0) {
                        iLeft = 0;
                    }
                } else if (eNumber == EnumNumber.LevelRight && iLeft + oFmBar.lbLevelBar.Width > oFmBar.pbeBar.Width) {
                    iLeft = oFmBar.pbeBar.Width - oFmBar.lbLevelBar.Width;
                }
                oFmBar.lbLevelBar.Left = iLeft;
            }
        }


        /// <summary>
        /// ボリューム値・文字の変更
        /// UpdateViewBrightNess(電力？)からも呼ばれて最初に表示される
        /// </summary>
        internal static void UpdateBarTextSound() {

            bool bMuteNowTmp = bMuteNow;
            string sVol = sCurrentLevel(-3, bBar_dB, false); //文字列で残量を得る

            List<string> oItem = new List<string>();
            if (oVolBar.ShowAudioName) {
                oItem.Add(sAudioDeviceName(oDevice));
            }
            if (!oVolView.ShowButton & bMuteNowTmp) {
                oItem.Add(sBarMute);
            }
            if (oVolNum.Number == EnumNumber.OutBar) {
                if (oFmBar.lbLevel.Text != sVol) {
                    oFmBar.lbLevel.Text = sVol;
                }
            } else if (oVolNum.Number != EnumNumber.None) {
                oItem.Add(sVol);
            }
            if (oVolView.FixColor) {
                if (eState == EnumState.Silent || eState == EnumState.SilentA) {
                    oItem.Add("消音");
                }

                if (!oVolView.ShowButton && bVolAuto) {
                    oItem.Add(csAuto);
                }
            }
            if (bDelta && oVolBar.DeltaText != "") {
                oItem.Add(oVolBar.DeltaText);
            }
            if (oVolBar.Channel != -1) {
                oItem.Add("チャンネル" + oVolBar.Channel);
            }

            string sText = string.Join("  ", oItem.ToArray());
            if (oFmBar.lbLevelBar.Text != sText) {
                oFmBar.lbLevelBar.Text = sText;
            }

            if (oFmBarEach != null) {
                fmBarEach.UpdateBarTextSound();
            }
        }


        /// <summary>
        /// オートが有効に成った時で使う
        /// </summary>
        /// <param name="bMute"></param>
        internal static void UpdateMuteButton(bool bMute) {
            if (eControl != EnumBar.Sound) {
                return;
            }
            Button oButton = oFmBar.btUpper;
            string sText            = sBtUnMute; //これらはbtUpper
            Color  oColorText  = oVolView.BtUnMuteFgColor;
            Color  oColorButton = oVolView.BtUnMuteBgColor;
            if (bMute) {
                sText = sBtMute;
                oColorText = oVolView.BtMuteFgColor;
                oColorButton = oVolView.BtMuteBgColor;
            }

            if (oButton.Text != sText) {
                oButton.Text = sText;
            }

            if (oButton.ForeColor != oColorText) {
                oButton.ForeColor = oColorText;
            }

            if (oButton.BackColor != oColorButton) {
                oButton.BackColor = oColorButton;
            }
        }


        /// <summary>
        /// In sound mode only, btLower shows the auto state. It is enabled only when a scene is
        /// selected (SceneIndex of 0 or more) and that scene has at least one time entry. Its image
        /// is cleared, since UpdateCpuPannel puts a combo mark on this same button.
        /// </summary>
        private static void UpdateAutoButton(bool bAuto) {
            if (eControl != EnumBar.Sound) {
                return;
            }

            Button oButton = oFmBar.btLower;
            string sText            = sBtAutoOff;
            Color  oColorText  = oVolView.BtAutoOffFgColor;
            Color  oColorButton = oVolView.BtAutoOffBgColor;
            if (bAuto) {
                sText = sBtAuto;
                oColorText = oVolView.BtAutoFgColor;
                oColorButton = oVolView.BtAutoBgColor;
            }

            if (oButton.Text != sText) {
                oButton.Text = sText;
            }

            if (oButton.ForeColor != oColorText) {
                oButton.ForeColor = oColorText;
            }
            
            if (oButton.BackColor != oColorButton) {
                oButton.BackColor = oColorButton;
            }

            bool bEnabled = oVolTime.SceneIndex >= 0 && oVolTime.ListScene[oVolTime.SceneIndex].TimeList.Count > 0;
            if (oButton.Enabled != bEnabled) {
                oButton.Enabled = bEnabled;
            }
            oButton.Image = null;
        }


        /// <summary>
        /// In the CPU modes only, both buttons take the system control colors. btUpper shows the
        /// cooling policy: 0 is passive and 1 is active; any other value gives empty text and
        /// disables it. btLower shows the power scheme with the combo mark image and is always
        /// enabled.
        /// </summary>
        internal static void UpdateCpuPannel() {
            if (eControl != EnumBar.CpuMin && eControl != EnumBar.CpuMax) {
                return;
            }
            int    iCooling = oPowerSetting.iCooling;

            Button oBtPstv = oFmBar.btUpper;
            Button oBtActv = oFmBar.btLower;
            Color  oClr = oClrControlText;
            Color  oClrBg = oClrControl;
            if (oBtPstv.ForeColor != oClr) {
                oBtPstv.ForeColor = oClr;
            }
            if (oBtPstv.BackColor != oClrBg) {
                oBtPstv.BackColor = oClrBg;
            }
            if (oBtActv.ForeColor != oClr) {
                oBtActv.ForeColor = oClr;
            }
            if (oBtActv.BackColor != oClrBg) {
                oBtActv.BackColor = oClrBg;
            }

            string sText;
            bool bActive = true;
            switch (iCooling) {
                case 0: sText = sBtPassive; break;
                case 1: sText = sBtActive; break;
                default: sText = ""; bActive = false; break; //EnumCooling.Undefined
            }

            if (oBtPstv.Text != sText) {
                oBtPstv.Text = sText;
            }
            oBtPstv.Enabled = bActive;

            string sScheme = oPowerSetting.sScheme;
            oBtActv.Text = sScheme + "  ";
            oBtActv.Enabled = true;
            oBtActv.Image = oComboBoxMark;
        }

        #endregion internal static Method
    }
}
