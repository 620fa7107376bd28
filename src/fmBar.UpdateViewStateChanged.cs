/*
 * Recolors the bar form and its labels to match the current state or, when colors are fixed, the
 * kind of bar being controlled. It first refreshes the sound text and the tray tooltip. It then
 * derives a color index and returns early when that index equals the one cached from the previous
 * call, unless forced. Otherwise it applies colors from the bar, view and number settings, mostly
 * comparing before assigning so unchanged properties are not set again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace EeSilent
{
    internal partial class fmBar : Form
    {
        internal void UpdateViewStateChanged(bool bForce = false, bool bUpdateBarTextSound = true)
        {
            // bUpdateBarTextSound = False：マウスからのバー操作時のTextSound更新指示（リアルタイムに確認のため更新するがバー表示更新せず）
            if (bUpdateBarTextSound && eControl == EnumBar.Sound && Visible) { UpdateBarTextSound(); }
            else if (oFmBarEach != null) { fmBarEach.UpdateBarTextSound(); }
            UpdateIconTooltip();

            // SilentA folds into Silent so both states share one slot; the resulting enum value
            // indexes every per-state color array below.
            int iActive = (int)(eState == EnumState.SilentA ? EnumState.Silent : eState);
            // With FixColor the state is ignored: Cpu and Memory share the Cpu slot, Bright has
            // its own, and any other bar uses Sound.
            if (oVolView.FixColor)      // =true:以降オフタイマー変更などStateが変わってもEnumColor.Soundのまま
            {
                EnumColor iActiveColor = EnumColor.Sound;
                if (eControl == EnumBar.Cpu || eControl == EnumBar.Memory) iActiveColor = EnumColor.Cpu;
                else if (eControl == EnumBar.Bright) iActiveColor = EnumColor.Bright;
                iActive = (int)iActiveColor;
            }
            // iColorPrev caches the last index, so a state change mapping to the same slot returns
            // here without touching colors; settings changes that alter colors need bForce true to
            // get past this.
            if (!bForce && iActive == iColorPrev) return;       // =false:ステート変更も毎回更新 =true:ビュー設定変更、形状変更時など必ず更新
            iColorPrev = iActive;

            // プログレスバーの色
            if (plainProgressPainter.Color != oVolBar.FgColor[iActive])
                plainProgressPainter.Color = oVolBar.FgColor[iActive];
            if (plainBackgroundPainter.Color != oVolBar.BgColor[iActive])
                plainBackgroundPainter.Color = oVolBar.BgColor[iActive];

            // 背景色
            Color c;
            // Under transparency the form background becomes TransparencyKey, and later steps read
            // it back through BackColor.
            c = oVolView.Transparent ? TransparencyKey : oVolView.BgColor[iActive];
            if (BackColor != c) BackColor = c;
            // Only when Number casts to 0 are lbLevel's colors set; for any other value except
            // None, only lbLevelBar's foreground is.
            if ((int)oVolNum.Number == 0)
            {
                // BgSameFmColor or AutoColor reuse the form's BackColor just set, which may be
                // TransparencyKey.
                c = oVolNum.BgSameFmColor || oVolNum.AutoColor ? c = BackColor : oVolNum.BgColor[iActive];
                if (lbLevel.BackColor != c) lbLevel.BackColor = c;
                // GetBrightness yields 0 to 1; below the GeneColorParam[0] threshold the
                // background counts as dark. For example, with threshold 0.5 and brightness 0.2,
                // the text takes oClrControl instead of oClrControlText.
                c = oVolNum.AutoColor ? (oVolView.BgColor[iActive].GetBrightness() < oVolView.GeneColorParam[0] ? EeSilent.oClrControl : EeSilent.oClrControlText) : oVolNum.FgColor[iActive];
                if (lbLevel.ForeColor != c) lbLevel.ForeColor = c;
            }
            else if (oVolNum.Number != EnumNumber.None)
            {
                c = oVolNum.AutoColor ? EeSilent.oClrControlText : oVolNum.BarFontColor[iActive];
                if (lbLevelBar.ForeColor != c) lbLevelBar.ForeColor = c;
            }

            // 文字色
            if (oVolView.DefaultColor)
            {
                c = EeSilent.oClrControlText;
                // Same dark-background threshold as above, applied to all four status labels.
                if (oVolView.BgColor[iActive].GetBrightness() < oVolView.GeneColorParam[0]) c = EeSilent.oClrControl;
                if (lbCursor.ForeColor != c) lbCursor.ForeColor = c;
                if (lbStatus.ForeColor != c) lbStatus.ForeColor = c;
                if (lbVolMin.ForeColor != c) lbVolMin.ForeColor = c;
                if (lbVolLimit.ForeColor != c) lbVolLimit.ForeColor = c;
            }
            else
            {
                if (lbCursor.ForeColor != oVolNum.CursorFgColor) lbCursor.ForeColor = oVolNum.CursorFgColor;
                if (lbStatus.ForeColor != oVolView.StsFgColor) lbStatus.ForeColor = oVolView.StsFgColor;
                if (lbVolMin.ForeColor != oVolNum.VolLimitFgColor) lbVolMin.ForeColor = oVolNum.VolLimitFgColor;
                if (lbVolLimit.ForeColor != oVolNum.VolLimitFgColor) lbVolLimit.ForeColor = oVolNum.VolLimitFgColor;
            }

            // カーソル、ステータス、制限値のラベル色
            if (oVolView.Transparent)
            {
                // TranspAll makes the label backgrounds vanish along with the form.
                if (oVolView.TranspAll)       // =true:全体を透過時は全透過色
                {
                    c = TransparencyKey;
                    if (lbCursor.BackColor != c) lbCursor.BackColor = c;
                    if (lbStatus.BackColor != c) lbStatus.BackColor = c;
                    if (lbVolMin.BackColor != c) lbVolMin.BackColor = c;
                    if (lbVolLimit.BackColor != c) lbVolLimit.BackColor = c;
                }
                else                        // =false:状態で色を変えている時も使用時の色に戻らないように背景色で設定させる
                {
                    if (oVolView.DefaultColor)
                    {
                        // Inverse of the text rule: on a dark background the labels get
                        // oClrControlText as their background and oClrControl otherwise.
                        c = EeSilent.oClrControl;
                        if (oVolView.BgColor[iActive].GetBrightness() < oVolView.GeneColorParam[0]) c = EeSilent.oClrControlText;
                        // Unlike the other branches, these assignments are not guarded by a
                        // comparison.
                        lbCursor.BackColor = c; lbStatus.BackColor = c; lbVolMin.BackColor = c; lbVolLimit.BackColor = c;
                    }
                    else
                    {
                        lbCursor.BackColor = oVolNum.CursorBgColor; lbStatus.BackColor = oVolView.StsBgColor;
                        lbVolMin.BackColor = oVolNum.VolLimitBgColor; lbVolLimit.BackColor = oVolNum.VolLimitBgColor;
                    }
                }
            }
            else
            {
                if (oVolView.DefaultColor)
                {
                    // Labels copy the form's BackColor so they blend into it.
                    c = BackColor;
                    if (lbCursor.BackColor != c) lbCursor.BackColor = c;
                    if (lbStatus.BackColor != c) lbStatus.BackColor = c;
                    if (lbVolMin.BackColor != c) lbVolMin.BackColor = c;
                    if (lbVolLimit.BackColor != c) lbVolLimit.BackColor = c;
                }
                else
                {
                    if (lbCursor.BackColor != oVolNum.CursorBgColor) lbCursor.BackColor = oVolNum.CursorBgColor;
                    if (lbStatus.BackColor != oVolView.StsBgColor) lbStatus.BackColor = oVolView.StsBgColor;
                    if (lbVolMin.BackColor != oVolNum.VolLimitBgColor) lbVolMin.BackColor = oVolNum.VolLimitBgColor;
                    if (lbVolLimit.BackColor != oVolNum.VolLimitBgColor) lbVolLimit.BackColor = oVolNum.VolLimitBgColor;
                }
            }
        }
    }
}
