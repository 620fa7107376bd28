/*
 * Restores the bar window's saved location or size, keeps the status line and its history,
 * refreshes tooltips, toggles the bar-height adjust mode, and applies volume and mute requests to
 * the audio endpoint. RevertLocAndSize, SettingFmBar and the fonts share the static bIgnore flag,
 * which is raised while the form is moved or resized and then put back. bSetVolume and bSetMute
 * update eState, log and write status, and then either write the device at once or hand off to
 * SetupFade. SetupFade keeps its targets in VolSetgs.Fade and starts tmFade.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using ProgressODoom;
using CoreAudioApi;
using static EeSilent.Params;
using Library;

namespace EeSilent
{
	partial class fmBar : Form
	{
		#region Static, Internal
		/// <summary>
		/// Moves or resizes the bar so that the corner or size chosen by eClose matches the saved
		/// rectangle oVolView.oClose. Calling it again with the same eClose while cancelling is
		/// allowed goes back to the position stashed in oCloseS. bNoCancel turns that undo off.
		/// </summary>
		private static void RevertLocAndSize(EnumClose eClose, bool bNoCancel = false)
		{
			Rectangle oCloseL = oVolView.oClose;
			// Nothing is done when no close mode is set or when no rectangle was ever saved,
			// because its width is 0.
			if( eClose == EnumClose.None || 0 == oCloseL.Width)
				return;									// 保存なしの場合は取りやめることも無し

			// Screen rectangle of the client area. The right and bottom cases subtract its size so
			// that the chosen corner of the client lands on the saved corner. Example: saved
			// Right=1000, Y=50 and a bar width of 300 give a RightTop client location of (700,50).
			Rectangle oFmBarLS = oFmBar.RectangleToScreen(oFmBar.ClientRectangle);
			//= ClientBounds
			Point? pNew = null;
			Size? sNew = null;
			bool bCancel = oOther.CancelRevert && !bNoCancel;
			EnumClose eCancel = oVolView.eCancel;
			switch(eClose) {
				case EnumClose.LeftTop:
					pNew = oCloseL.Location; break;
				case EnumClose.RightTop:
					pNew = new Point( oCloseL.Right - oFmBarLS.Width, oCloseL.Y ); break;
				case EnumClose.LeftBottom:
					pNew = new Point( oCloseL.X, oCloseL.Bottom - oFmBarLS.Height ); break;
				case EnumClose.RightBottom:
					pNew = new Point( oCloseL.Right - oFmBarLS.Width, oCloseL.Bottom - oFmBarLS.Height ); break;
				case EnumClose.Size:
					sNew = oCloseL.Size; break;
				case EnumClose.LocAndSize:
					pNew = oCloseL.Location;
					sNew = oCloseL.Size; break;
			}
			// bIgnore stays true until the end, so the form's event handlers ignore the moves and
			// resizes made here. The caller's value is restored afterwards.
			bool bIgnoreSav = bIgnore;	// PcChangeなどでの処理中を保存
			bIgnore = true;
			Point pUnch = oFmBarLS.Location;
			if(pNew.HasValue) {
				pUnch = pNew.Value;
				// The first revert records the current client origin in oCloseS and remembers
				// which mode moved the bar. A second revert with the same mode, with cancel
				// allowed and oCloseS.X not equal to ciOutScreen, moves back there instead.
				if(eCancel == EnumClose.None) {	// 何もしていない状態
					eCancel = eClose;
					oVolView.oCloseS.Location = oFmBar.PointToScreen(oPoint0);
				} else if(bCancel && eCancel == eClose && oVolView.oCloseS.X != ciOutScreen) { // 取りやめ
					pUnch = oVolView.oCloseS.Location;	// 前回保存画面位置の復帰
					eCancel = EnumClose.None;	// これで取消して(2度戻りを防止)
				}
				// pUnch is a client-area position, and the helper turns it into the form's
				// Location.
				oFmBar.Location = Library.Util.oLocFormFromClient(oFmBar, pUnch);
			}
			if(sNew.HasValue) {
				bool bNoFx = oOther.FixFontSize;
				// 前回が、同じ終了サイズで同じフォントで無い場合に呼び出す
				bool bChange = oVolView.oClose.Width != oFmBar.ClientSize.Width
						|| oVolView.oClose.Height != oFmBar.ClientSize.Height
						|| oVolView.oCloseSize.Height != oFmBar.pbeBar.Height
						|| ! bNoFx && ! bBarFontsSameSize();
				// When the saved size or the font sizes differ from the current ones, the current
				// bar size, client size and six font sizes are stashed in the S copies, so that a
				// later cancel can bring them back.
				if(bChange) {
					oVolView.oCloseSizeS = oFmBar.pbeBar.Size;
					oVolView.oCloseS.Size = oFmBar.ClientSize;
					oOther.SizeSaveS[0] = oVolNum.Font.Size;
					oOther.SizeSaveS[1] = oVolNum.FontBar.Size;
					oOther.SizeSaveS[2] = oVolNum.CursorFont.Size;
					oOther.SizeSaveS[3] = oVolNum.VolLimitFont.Size;
					oOther.SizeSaveS[4] = oVolView.StsFont.Size;
					oOther.SizeSaveS[5] = oVolView.ButtonFont.Size;
				}

				// サイズ等が前回と違うか、取消で復帰になるとき
				if(bChange || bCancel && oVolView.oCloseS.Width != 0) {
					float[] aSizeSav = oOther.SizeSave;
					oCloseL = oVolView.oClose;
					Size oBarSize = oVolView.oCloseSize;
					if(! bChange) {	// 取消時は一時保存した値に戻す
						aSizeSav = oOther.SizeSaveS;
						oCloseL = oVolView.oCloseS;
						oBarSize = oVolView.oCloseSizeS;
					}
					// Fonts replaced by UpdateFontSize are gathered in olDispose and disposed only
					// after UpdateButton and ApplySettings have re-laid out the bar with the new
					// fonts.
					List<Font> olDispose = new List<Font>();
					UpdateFontSize(ref oVolNum.Font, aSizeSav[0], olDispose);
					UpdateFontSize(ref oVolNum.FontBar, aSizeSav[1], olDispose);
					UpdateFontSize(ref oVolNum.CursorFont, aSizeSav[2], olDispose);
					UpdateFontSize(ref oVolNum.VolLimitFont, aSizeSav[3], olDispose);
					UpdateFontSize(ref oVolView.StsFont, aSizeSav[4], olDispose);
					UpdateFontSize(ref oVolView.ButtonFont, aSizeSav[5], olDispose);
					oFmBar.UpdateButton();
					oVolView.Bounds.Size = oCloseL.Size;
					ApplySettings(oBarSize.Height);	// Resizeが走行
					for(int iI = 0; iI < olDispose.Count; iI++)
						DisposeFont(olDispose[iI]);
					// The size ratio is saved only when font sizes are not fixed. The font sizes
					// are written either way.
					if(! bNoFx)
						SaveSizeRatio(EnumTarget.Bar);
					fmPreference.WriteFont(EnumTarget.Bar); // FontSizeを保存
				}
			}
			// The bar is pulled back into the screen area when KeepInArea is set without
			// KeepInAreaWob.
			if(oOther.KeepInArea && ! oOther.KeepInAreaWob) {
				Library.Util.bAdjustLocation(oFmBar);
			}
			SaveLocation(oFmBar, ref pFmBarLocation, "RevertLocAndSize()");
			bIgnore = bIgnoreSav;
			fmPreference.WriteBtSizeAndLocation();
			oVolView.eCancel = eCancel;	// SaveLocation()内でClearを呼ぶため、 最後に処理
		}

		/// <summary>
		/// Overload for callers that do not need to know whether the history was cleared.
		/// </summary>
		internal static void ClearStatus()
		{	bool bSD;
			ClearStatus(out bSD);
		}
		/// <summary>
		/// The first call hides the status line. Repeated calls on an already hidden line count
		/// toward clearing the history, and bClearLog reports when that happened. Example: the line
		/// is hidden at t=0. A call before cdDragMoveMin seconds counts 1, and a second call still
		/// inside that window of t=0 clears loStatus and resets the count.
		/// </summary>
		internal static void ClearStatus(out bool bClearLog)
		{
			if(oFmBar.tmStatus.Enabled)
				oFmBar.tmStatus.Stop();
			DateTime dtNow = DateTime.Now;
			bClearLog = false;
			if(bStatusClear) {
				if(dtNow < dtClearStatus.AddSeconds(fmBar.cdDragMoveMin)) {
					iClearStatusLog++;
					if(iClearStatusLog >= 2) {
						loStatus.Clear();
						bClearLog = true;
						iClearStatusLog = 0;
					}
				} else {
					iClearStatusLog = 0;
				}
			} else {
				fmBar.bStatusClear = true;
				oFmBar.lbStatus.Hide();
				if(oFmBarEach != null)
					oFmBarEach.ShowHideStatus(false);
				iClearStatusLog = 0;
			}
			// The time is only renewed while the count is 0, so every repeat is measured from the
			// first call of a sequence.
			if(iClearStatusLog == 0)
				dtClearStatus = dtNow;
		}

		/// <summary>
		/// Text for the bar's end labels. The maximum shows VolLimit. The minimum shows DecibelMin
		/// in dB mode and 0 otherwise. VolLimitFmt overrides the "0" or default format, and the dB
		/// unit is added to both ends unless units are hidden.
		/// </summary>
		internal static string sBarMinMax(bool bMax)
		{
			double dRes = 0;	// 0<すぐ底になる音量バーでは、0表示
			if(bMax)
				dRes = (double)oOther.VolLimit;
			else if(fmBar.bBar_dB)
				dRes = (double)oVolView.DecibelMin;
			string sFmt = oOther.NumNatural ? "0" : "";
			if(oVolNum.VolLimitFmt != "")
				sFmt = oVolNum.VolLimitFmt;
			string sRes = dRes.ToString(sFmt);
			if(bBar_dB && ! oOther.HideUnits)
				sRes += sDecibel;
			return sRes;
		}
		#endregion

		#region Static Private
		/// <summary>
		/// Writes a status line made of flag prefixes and text. It shows the line on the bar and
		/// the per-bar window, or as a balloon, depending on eStatus. It also stores the line as
		/// the latest status, restarts the auto-clear timer and adds the line to the history.
		/// bForce skips the FlagStatus filter, and a zero flag always passes.
		/// </summary>
		internal static void WriteStatus(DateTime dtDate, EnumFlag eFlagStatus, string sStatus, bool bSpace = true, bool bForce = false)
		{
			EnumStatus eFlag = oVolView.eStatus;
			bool bEach = oFmBarEach != null && oVolView.bStatusBarEach;
			if(eFlag == 0 && ! bEach)
				return;
			Label lbSts = oFmBar.lbStatus;
			if(! bForce && eFlagStatus != 0 && (oVolView.FlagStatus & eFlagStatus) == 0)
				return;

			StringBuilder sbSts = new StringBuilder();
			if((eFlagStatus & EnumFlag.Manual) != 0)
				sbSts.Append("手動");
			if((eFlagStatus & EnumFlag.Silent) != 0)
				sbSts.Append("消音");
			if((eFlagStatus & EnumFlag.Auto) != 0)
				sbSts.Append(csAuto);
			if((eFlagStatus & EnumFlag.Preset) != 0)
				sbSts.Append("プリセット");
			if((eFlagStatus & EnumFlag.External) != 0)
				sbSts.Append("外部");
			if((eFlagStatus & EnumFlag.Program) != 0)
				sbSts.Append("★");
			// With bSpace set, one separator space follows the prefix unless it already ends in a
			// space. Nothing is added when no prefix was written.
			if(bSpace && sbSts.Length != 0 && sbSts[sbSts.Length -1] != ' ')
				sbSts.Append(' ');
			sbSts.Append(sStatus);
			string sRes = sbSts.ToString();

			if((eFlag & EnumStatus.RealTime) != 0 || (eFlag & EnumStatus.InformIcon) != 0) {
				string sDt = sRes;
				// The selected date format is prefixed to the displayed text only. An empty format
				// shows the text alone. The history and Tag keep sRes without the date.
				string sDtFmt = oVolView.sStsDateFmts[oVolView.StsDateFmt];
				if(sDtFmt != "")
					sDt = string.Format("{0} {1}", dtDate.ToString(sDtFmt), sRes);
				if((eFlag & EnumStatus.RealTime) != 0) {
					// Button表示時、表示領域をButtonの左端までとし、それ以外はForm幅
					int iMax = oVolView.ShowButton && eControl != EnumBar.Bright
						? oFmBar.pnButton.Left : oFmBar.ClientSize.Width;
					lbSts.Text = sDt;
					SetLbStatusSize(lbSts, iMax - lbSts.Left, oFmBar.lbForSize.Height);
					if(! lbSts.Visible)
						lbSts.Show();
					if(bEach) {
						Label lbEachSts = oFmBarEach.lbStatus;
						lbEachSts.Text = sDt;
						SetLbStatusSize(lbEachSts,
							oFmBarEach.lbStatusWidth, oFmBarEach.lbHeader.Height);
						oFmBarEach.ShowHideStatus(true);
					}
				}
				if((eFlag & EnumStatus.InformIcon) != 0) {
					// The balloon is requested for 10000 ms.
					oNotifyIconInform().ShowBalloonTip(10000, sMyName + " ステータス",
						sDt, ToolTipIcon.Info);
				}
			}
			// Marks the line as shown, so that the next ClearStatus hides it instead of counting
			// toward clearing the history.
			bStatusClear = false;
			((StatusLog)lbSts.Tag).Date = dtDate;
			((StatusLog)lbSts.Tag).Text = sRes;
			if(oVolView.StsClear) {
				if(oFmBar.tmStatus.Enabled)
					oFmBar.tmStatus.Stop();
				oFmBar.tmStatus.Start();
			}
			// The history is a bounded list. At ciStsSize entries the oldest is dropped before the
			// new one is appended.
			if(oVolView.StsViewSize > 0) {
				if(loStatus.Count >= ciStsSize)
					loStatus.RemoveAt(0);
				loStatus.Add(new StatusLog { Date = dtDate, Text = sRes });
			}
			UpdateStatusTooltip();
		}
		/// <summary>
		/// Lets the label size itself first. Only when that is wider than the space is AutoSize
		/// turned off and the label cut to the width, with a negative width clamped to 0, and to
		/// the given height.
		/// </summary>
		private static void SetLbStatusSize(Label lb, int width, int height)
		{
			lb.AutoSize = true;
			if(lb.Width > width) {
				lb.AutoSize = false;
				lb.Width = Math.Max(width, 0);
				lb.Height = height;
			}
		}
		/// <summary>
		/// Refreshes the tooltip only while history display is on and the shared tooltip is
		/// attached to the status label.
		/// </summary>
		internal static void UpdateStatusTooltip()
		{	if(oVolView.StsViewSize == 0
				|| oTooltipA == null || oTooltipA.Tag != oFmBar.lbStatus)
			return;
			string sTitle = oOther.TtTitle != TitleMode.None ? fmBar.csTitleStatusLog : null;
			string sText = sStatusToolTip();
			ToolTipIcon eIcon = oOther.TtTitle != TitleMode.None ? ToolTipIcon.Info : ToolTipIcon.None;
			oTooltipA.UpdateView(sTitle, sText, eIcon);
		}
		/// <summary>
		/// Refreshes the open key-help tooltip. Its Tag picks the content: the level label or
		/// per-bar header goes to onShowKeyHelp, one of three list captions gives that list, and
		/// any other Tag leaves the tooltip alone.
		/// </summary>
		internal static void UpdateKeyListTooltip()
		{	if(oTooltipA == null)
				return;
			object oTag = oTooltipA.Tag;
			string sTitle, sText;
			ToolTipIcon eIcon;
			if(oTag == oFmBar.lbLevel || oFmBarEach != null && oTag == oFmBarEach.lbHeader) {
				oFmBar.onShowKeyHelp(oTag, out sTitle, out sText, out eIcon);
			} else if(oTag is string sCaption) {
				if(sCaption != csTitleListCmdKey
						&& sCaption != csTitleListHotKey && sCaption != csTitleListKey) {
					return;
				}
				sTitle = oOther.TtTitle != TitleMode.None ? sCaption : null;
				// The combined caption's text starts with a NUL character and also separates the
				// command-key list from the hot-key list with one.
				sText = sCaption == csTitleListCmdKey ? fmCmdHotKey.sCmdKeyList
					: sCaption == csTitleListHotKey ? fmCmdHotKey.sHotKeyList
					: "" + '\0' + fmCmdHotKey.sCmdKeyList + '\0' + fmCmdHotKey.sHotKeyList;
				eIcon = oOther.TtTitle != TitleMode.None ? ToolTipIcon.Info : ToolTipIcon.None;
			} else {
				return;
			}
			oTooltipA.UpdateView(sTitle, sText, eIcon);
		}
		/// <summary>
		/// Updates the tooltip only when it is showing the silent-no-sound caption.
		/// </summary>
		internal static void UpdateSilentNoSoundTt()
		{	if(oTooltipA == null
				|| ! (oTooltipA.Tag is string)
				|| (string)oTooltipA.Tag != csTitleSilentNoSound) {
			return;
		}
			string sTitle = oOther.TtTitle != TitleMode.None ? fmBar.csTitleSilentNoSound: null;
			ToolTipIcon eIcon = oOther.TtTitle != TitleMode.None ? ToolTipIcon.Info: ToolTipIcon.None;
			oTooltipA.UpdateView(sTitle, sSilentNoSound(), eIcon);
		}

		/// <summary>
		/// Joins the newest min(StsViewSize, count) history entries, oldest first, each with its
		/// date prefix. Example: StsViewSize 5 with 8 entries uses indices 3 to 7. Returns null
		/// when history is off, or when it is empty and a title is shown.
		/// </summary>
		internal static string sStatusToolTip()
		{
			string sRes = null;
			DateTime dtNow = DateTime.Now;
			if(oVolView.StsViewSize > 0) {
				int iCountMax = Math.Min(oVolView.StsViewSize, loStatus.Count);
				string[] aSrc = new string[iCountMax];
				for(int iI = 0; iI < iCountMax; iI++) {
					int iIdx = loStatus.Count - iCountMax + iI;
					string sDt = sStatusDate(loStatus[iIdx].Date, dtNow, true);
					aSrc[iI] = sDt + loStatus[iIdx].Text;
				}
				if(iCountMax > 0)
					sRes = string.Join("\r\n", aSrc);
				else if(oOther.TtTitle == TitleMode.None)
					sRes = "ステータス履歴は空です。";
			}
			return sRes;
		}
		/// <summary>
		/// For history lines an empty format gives no date. Otherwise the default is "H:mm". A date
		/// in another year, month or day than now switches to the wider format, checked in that
		/// order, and history lines get a trailing space.
		/// </summary>
		private static string sStatusDate(DateTime dtDate, DateTime dtNow, bool bStsLog)
		{	string sDtFmt = oVolView.sStsDateFmts[oVolView.StsDateFmt];
			if(bStsLog) {
				if(sDtFmt == "")
					return "";	// 日時設定なしのとき返戻
			} else {
				if(sDtFmt == "")
					sDtFmt = "H:mm";
			}
			if(dtDate.Year != dtNow.Year)
				sDtFmt = sStsFmtYear;
			else if(dtDate.Month != dtNow.Month)
				sDtFmt = sStsFmtMonth;
			else if(dtDate.Day != dtNow.Day)
				sDtFmt = sStsFmtDay;
			if(bStsLog)
				sDtFmt += " ";
			return dtDate.ToString(sDtFmt);
		}

		/// <summary>
		/// Toggles the bar-height adjust mode. Entering it gives the form a sizable titled frame.
		/// Leaving it restores the plain or borderless frame. Both ways call ApplySettings(-1).
		/// </summary>
		internal static void SettingFmBar()
		{
			bSettingFmBar = ! bSettingFmBar;

			// The client origin is taken before the frame changes, and the form is shifted
			// afterwards so that the client area stays in place. Example: if the origin moves from
			// (100,100) to (108,131), the form moves by (-8,-31).
			Point p = oFmBar.PointToScreen(oPoint0);
			bool bSav = bIgnore;
			bIgnore = true;	// ClientSize等操作中はイベント拡張ハンドラをIgnore
			if(bSettingFmBar) {
				oFmBar.Text = sMyName + " ホイールでバーの高さを調整できます。";
				oFmBar.ControlBox = true;
				oFmBar.FormBorderStyle = FormBorderStyle.Sizable;	// ControlBoxを先にする、設定する順になる
				oFmBar.ShowIcon = false;	// メニューボタンを登場させる
				oFmBar.ShowIcon = true;
				ApplySettings(-1);
				if(oOther.KeepInArea && ! oOther.KeepInAreaWob)
					if(Library.Util.bAdjustLocation(oFmBar))
						SaveLocation(oFmBar, ref pFmBarLocation, "SettingFmBar()");
				ShowHideBar(true, false);
			} else {
				oFmBar.MinimumSize = oSize0;	//通常の調整モードフレーム変更で、MinSizeが残る(<300)
				FormBorderStyle eBorder = FormBorderStyle.Sizable;
				if(oVolView.Transparent)
					eBorder = FormBorderStyle.None;
				oFmBar.FormBorderStyle = eBorder;
				oFmBar.Text = "";
				oFmBar.ControlBox = false;
				ApplySettings(-1);	// 解除後に必要
			}
			bIgnore = bSav;
			Point p1 = oFmBar.PointToScreen(oPoint0);
			oFmBar.Location = new Point(oFmBar.Left + p.X - p1.X, oFmBar.Top + p.Y - p1.Y);
			if(oFmPref.btSizeAndLocation.Visible)
				fmPreference.WriteBtSizeAndLocation();	// ダイアログ表示中なら位置座標を調整
			// The explanation is shown only on entering the mode. Answering Yes sets SkipMsg, so
			// it is not shown again.
			if(fmBar.bSettingFmBar && ! oVolView.SkipMsg) {
				oVolView.SkipMsg = MsgBoxA.MBox(
"バーの高さを調節するモードになりました。\r\n\r\n" +
"バーの高さをより低くするには、マウス・ホイールで\r\n" +
"調節します。調節バーのダブル・クリックで終了します。\r\n\r\n" +
"今後、このメッセージを表示しないようにしますか。",
					MsgBoxA.MBBtns.YesNo, MsgBoxA.MBIcon.Question) == DialogResult.Yes;
			}
		}

		/// <summary>
		/// Applies a volume request to the master (-1), a given channel, or the bar's channel (-3).
		/// It returns whether the device reading changed. Manual or auto requests with fading
		/// enabled start a fade when unmuted and the level differs, and every other case writes the
		/// device at once.
		/// </summary>
		internal static bool bSetVolume(SetVolumeMute oVol)
		{
			// Any request without FaderFlag stops a running fade, so a user change wins over it.
			if(VolSetgs.Fade.Fading && (oVol.Request & EnumRequest.FaderFlag) == 0) {
				if(oFmBar.tmFade.Enabled)
					oFmBar.tmFade.Stop();
				VolSetgs.Fade.Fading = false;
			}
			EnumState eStateSav = eState;
			bool bBase = (oVol.Decibel);
			float fLevel = fLimitVolume(oVol.Level, bBase);	//Fader用、上限下限リミット適用
			int iChannel = oVol.Channel;
			if(iChannel == -3)
				iChannel = oVolBar.Channel;
			bool bSetVol = false;
			float fBefore = fCurrentLevel(iChannel, bBase, false, true);
			bool bMan = ((oVol.Request & EnumRequest.ManFlag) != 0 && Params.VolSetgs.Fade.AtManual)
				|| (oVol.Request == EnumRequest.Auto && Params.VolSetgs.Fade.AtAuto);
			// A Fader request never starts a fade itself, so fade ticks write directly.
			if(oVol.Request != EnumRequest.Fader) {	// Faderでは移動を抑止。
				if(bMan && ! bMuteNow)
					bSetVol = fLevel != fBefore;
			}
			bool bMaster = (iChannel == -1);
			DateTime dtNow = DateTime.Now;
			EnumState eNewState = eStateSav;

			// 残解除
			if(oVolSilent.SilentCancel)
				CancelSilent(ref eNewState);

			// A manual request during auto control either cancels auto and becomes Silent or
			// Manual, or, without ManualCancel, puts any state other than SilentA into Auto.
			if(bVolAuto && (oVol.State == EnumState.Manual)) {
				if(oVolTime.ManualCancel) {		// 手動操作で自動を解除
					CancelAuto(dtNow, EnumState.Manual, oVol.Flag.ToString(), true);
					if(eNewState == EnumState.SilentA)
						eNewState = EnumState.Silent;
					else
						eNewState = EnumState.Manual;
				} else {
					if(eNewState != EnumState.SilentA || eNewState == EnumState.Manual)
						eNewState = EnumState.Auto;
				}
			}

			//Log＆Status
			string sRes = oVol.Status;
			// bFdRequest forces a status line for fade-starting requests unless the fade updates
			// the bar itself.
			bool bFdRequest = bMan && oVol.Request != EnumRequest.Fader && ! VolSetgs.Fade.BarUpdate;
			if(oVol.Flag != 0 || sRes != null || bFdRequest) {
				if(sRes == "" || sRes == null) {
					// Default text: scalar levels are shown as percent, so 0.35 with sVolFmt is
					// shown as 35, and dB levels get the unit.
					float fDisp = fLevel;
					if(! bBase)
						fDisp *= 100;
					sRes = "音量 " + fDisp.ToString(sVolFmt);
					if(bBase)
						sRes += sDecibel;
				}
				if(! bMaster)
					sRes = string.Format("チャンネル{0} {1}", iChannel, sRes);
				if(oVol.Flag != 0)
					Log(dtNow, oVol.Flag, sRes, oVol.Info, eNewState);
				if(oVol.Status != null || bFdRequest)
					WriteStatus(dtNow, oVol.Flag, sRes, true, bFdRequest);
			}
			bool bStateChanged = (eNewState != eStateSav);
			eState = eNewState;

			bool bView = true;
			if(bSetVol) {
				SetupFade(fLevel, bBase, iChannel, oVol);
			} else {	// SetVol
				AudioEndpointVolume oAudio = oDevice.AudioEndpointVolume;
				// dB levels are held relative to DecibelNormal and are turned into device dB here.
				// Example: -10 with DecibelNormal -5 writes -15.
				if(bBase)
					fLevel += (float)oVolNum.DecibelNormal;
				if(bMaster) {
					switch(bBase) {
						case true: oAudio.MasterVolumeLevel = fLevel; break;
						case false: oAudio.MasterVolumeLevelScalar = fLevel; break;
					}
				} else {
					switch(bBase) {
						case true: oAudio.Channels[iChannel].VolumeLevel = fLevel; break;
						case false: oAudio.Channels[iChannel].VolumeLevelScalar = fLevel; break;
					}
				}
				// The change is detected by reading the level back, not by comparing with the
				// request.
				bView = fBefore != fCurrentLevel(iChannel, bBase, false, true);
				if(bView && bVolumeNotification) {
					float fAfter = fCurrentLevel(-1, false, false, true);
					loVolSet.Add(new MyVol(dtNow, fAfter, oAudio.Mute));
				}
				// When the state changed but the reading did not, the view has to be refreshed
				// explicitly.
				if(bStateChanged && ! bView)
					oFmBar.UpdateViewStateChanged(false, true);
				if(oVol.Request != EnumRequest.Fader)
					UpdateVolHistory(oVol);	//Faderは別途
			}
			// After a manual change with auto off and not Silent, an auto resume is scheduled.
			if(oVolTime.Resume && ! bVolAuto && eState != EnumState.Silent)
				ScheduleResumeAuto();
			return bView;
		}
		/// <summary>
		/// Appends the current master level and channel balance to the history. Quick repeats of
		/// the same wheel, key or hot-key request within ManualTime seconds replace the last entry
		/// instead of adding one.
		/// </summary>
		static internal void UpdateVolHistory(SetVolumeMute oVol)
		{
			DateTime dtNow = DateTime.Now;
			List<VolSetgs.VolHist> llVolHist = VolSetgs.oVolHist.loVolHist;
			int iHistCount = llVolHist.Count;
			if(iHistCount != 0) {
				if(dtNow < llVolHist[iHistCount -1].Date.AddSeconds(
							VolSetgs.oVolHist.ManualTime)
						&& oVol.Request == llVolHist[iHistCount -1].Request)
					if(oVol.Request == EnumRequest.Wheel
						|| oVol.Request == EnumRequest.Key || oVol.Request == EnumRequest.HotKey)
					llVolHist.RemoveAt(iHistCount -1);
				iHistCount = llVolHist.Count;	// 削除していると更新されているため
				int iHistMax = VolSetgs.oVolHist.VolHistMax;
				// The list is trimmed to VolHistMax-1 so that it holds VolHistMax after the add.
				// Example: max 10 and count 10 remove one. With a max of 0 or less, Math.Min
				// limits the removal to the whole list.
				if(iHistCount >= iHistMax)
					llVolHist.RemoveRange(0, Math.Min(iHistCount, iHistCount - iHistMax + 1));
			}
			List<float> lfBalance = new List<float>();
			// A failed balance read is logged and forced onto the status line, but the entry is
			// still added.
			if(! bSaveRestoreBalance(true, -1, lfBalance, cfLevelZero)) {
				string sHeader = "音量現在値取得に失敗";
				Log(dtNow, EnumFlag.Program, sHeader, "");
				WriteStatus(dtNow, EnumFlag.Program, sHeader, true, true);
				if(EeSilent.bDevelopEnv)
					MsgBoxA.MBox(sHeader);
			}
			EnumRequest eReq = oVol.Request;
			// A finished fade is recorded under the request that started it.
			if(eReq == EnumRequest.FadeComplete)
				eReq = Params.VolSetgs.Fade.Original.Request;

			VolSetgs.oVolHist.loVolHist.Add(new VolSetgs.VolHist {
				Request = eReq, Date = dtNow, Decibel = oVolView.Decibel,
				Master = fCurrentLevel(-1, null, false, false), Balance = lfBalance
			});
		}
		/// <summary>
		/// Starts the timer-driven fade from the current reading to fLevel. The targets, timing and
		/// original request are stored in VolSetgs.Fade for the tmFade ticks.
		/// </summary>
		private static void SetupFade(float fLevel, bool b_dB, int iChannel, SetVolumeMute oVolOrg, bool bMuteFade=false)
		{
			DateTime dtNow = DateTime.Now;
			// 使用中フェードの中断
			if(oFmBar.tmFade.Enabled)
				oFmBar.tmFade.Stop();
			// 繰り返し呼出に対処して開始レベルを更新
			float fNow = fCurrentLevel(iChannel, b_dB, false, true);
			// The start is read afresh on each call, so a repeated request continues from wherever
			// a stopped fade left the level.
			VolSetgs.Fade.Target = fLevel;
			VolSetgs.Fade.Channel = iChannel;
			VolSetgs.Fade.StartDate = dtNow;
			VolSetgs.Fade.Decibel = b_dB;
			VolSetgs.Fade.StartValue = fNow;
			VolSetgs.Fade.Original = oVolOrg;

			// スピード計算&設定
			bool bFixBase = VolSetgs.Fade.FixSpeedManual;
			// The speed setting is the number of seconds for a sweep across dMin..dMax. Auto
			// requests use the auto settings. SpeedManualFix or SpeedAutoFix only replaces it in
			// scalar mode with a fixed range.
			double dSpeed = VolSetgs.Fade.SpeedManual;
			double dSpeedFix = VolSetgs.Fade.SpeedManualFix;
			if(oVolOrg.Request == EnumRequest.Auto) {
				bFixBase = VolSetgs.Fade.FixSpeedAuto;
				dSpeed = VolSetgs.Fade.SpeedAuto;
				dSpeedFix = VolSetgs.Fade.SpeedAutoFix;
			}
			double dMin = 0;
			double dMax = 0;
			if(b_dB) {
				dMin = oVolumeRange.MindB;
				dMax = oOther.VolLimit_dB;
				if(! bFixBase)
					dMin = (double)oVolView.DecibelMin;	//最小バーと同様
			} else {
				dMax = oOther.VolLimitScalar;
				if(bFixBase) {
					dMax = 1;
					dSpeed = dSpeedFix;
				}
			}
			// Units per second, made negative for a downward fade so that the duration comes out
			// positive. Example: range 0..1 over 2 s gives 0.5/s, and 0.2→0.7 ends after 1 s.
			double dUnit = (dMax - dMin) / dSpeed;
			double dSpeedEx = dUnit;
			if(fLevel < fNow)
				dSpeedEx = -dSpeedEx;
			VolSetgs.Fade.Speed = dSpeedEx;
			double dDistance = (fLevel - fNow) / dSpeedEx;
			VolSetgs.Fade.EndDate = dtNow.AddSeconds( dDistance );

			VolSetgs.Fade.Muting = bMuteFade;
			VolSetgs.Fade.Fading = true;

			// Tick interval for a 0.001 step: at 0.5/s that is 2 ms, which is raised to
			// IntervalMin.
			int iInterval = (int)(0.001 / dUnit * 1000);
			if(iInterval < VolSetgs.Fade.IntervalMin)
				iInterval = VolSetgs.Fade.IntervalMin;

			// Fade parameters are logged only while the log window exists.
			if(fmLog.oFmLog != null) {
				string sLevel = sVolumeLevel(fLevel, b_dB, iChannel, false);
				string sReq1 = string.Format("FadeTargetLevel {0}, Chan {1}", sLevel, iChannel);
				string sReq2 = string.Format("{0:0} msec, {1} msec, {2}",
					dDistance * 1000, iInterval, oVolOrg.Request);
				fmBar.Log(dtNow, EnumFlag.Program, sReq1, sReq2);
			}
			oFmBar.tmFade.Interval = iInterval;
			oFmBar.tmFade.Start();
		}

		/// <summary>
		/// Applies a mute request and returns whether anything visible changed. When fading applies
		/// to the mute direction and the master is not already at 0, the change is faded through
		/// SetupFadeMute. Otherwise the mute is set at once and any AfterLevel is applied through
		/// bSetVolume.
		/// </summary>
		internal static bool bSetMute(SetVolumeMute oMute)
		{
			DateTime dtNow = DateTime.Now;
			EnumState eStateSav = eState;

			// 自前のフェード以外の要求では、使用中のフェードを中止
			if(Params.VolSetgs.Fade.Fading && (oMute.Request & EnumRequest.FaderFlag) == 0) {
				if(oFmBar.tmFade.Enabled)
					oFmBar.tmFade.Stop();
				Params.VolSetgs.Fade.Fading = false;
			}
			EnumState eNewState = eStateSav;

			// 残解除
			if(oVolSilent.SilentCancel)
				CancelSilent(ref eNewState);

			if(bVolAuto && (oMute.State == EnumState.Manual)) {
				if(oVolTime.ManualCancel) {		// 手動操作で自動を解除
					CancelAuto(dtNow, EnumState.Manual, oMute.Flag.ToString(), true);
					if(eNewState == EnumState.SilentA)
						eNewState = EnumState.Silent;
					else
						eNewState = EnumState.Manual;
				} else {
					if(eNewState != EnumState.SilentA || eNewState == EnumState.Manual)
						eNewState = EnumState.Auto;
				}
			}

			//Log＆Status
			string sRes = oMute.Status;
			// Every request except Fader cancels the pending mute timer.
			if(oFmBar != null && oMute.Request != EnumRequest.Fader)
				oFmBar.CancelMuteTimeIf();
			// MuteManual and MuteAuto are checked with the On bit for muting and the Off bit for
			// unmuting, so fading can be enabled per direction.
			bool bMan = (oMute.Request & EnumRequest.ManFlag) != 0
				&& Params.VolSetgs.Fade.AtManual
				&& ((Params.VolSetgs.Fade.MuteManual & (oMute.Mute ? EnumMB.On : EnumMB.Off)) != 0);
			bool bAuto = oMute.Request == EnumRequest.Auto
				&& Params.VolSetgs.Fade.AtAuto
				&& ((Params.VolSetgs.Fade.MuteAuto & (oMute.Mute ? EnumMB.On : EnumMB.Off)) != 0);
			bool bFdRequest = (bMan || bAuto)
				&& oMute.Request != EnumRequest.Fader && ! VolSetgs.Fade.BarUpdate;
			// With the master level already at 0 there is nothing to fade, so the mute is set
			// directly.
			bool bMuteTrans = (bMan || bAuto)
				&& ! (fCurrentLevel(-1, false, false, true) == 0f);

			if(oMute.Flag != 0 || sRes != null || bFdRequest) {
				if(sRes == "" || sRes == null) {
					sRes = csMute;	// ミュート状態(現在の状態でなく)表示用
					if(! oMute.Mute)
						sRes += "解除";
					if(oMute.AfterLevel.HasValue) {
						sRes += oMute.AfterLevel.Value.ToString(sVolFmt);
						if(oMute.Decibel)
							sRes += sDecibel;
					}
				}
				if(oMute.Flag != 0)
					Log(dtNow, oMute.Flag, sRes, oMute.Info, eNewState);
				if(oMute.Status != null || bFdRequest)
					WriteStatus(dtNow, oMute.Flag, sRes, true, bFdRequest);
			}
			bool bStateChanged = (eNewState != eStateSav);
			eState = eNewState;

			// SetMute
			bool bView = oMute.Mute != bMuteNow;
			// Only a request that differs from the current mute state touches the mute. An equal
			// one can still apply AfterLevel.
			if(bView) {
				if(bMuteTrans) {
					SetupFadeMute(oMute);
				} else {
					if(bVolumeNotification)
						loVolSet.Add(new MyVol
							(dtNow, fCurrentLevel(-1, false, false, true), oMute.Mute));
					oDevice.AudioEndpointVolume.Mute = oMute.Mute;
					// The result stays true once the mute changed, even if bSetVolume reports no
					// level change.
					if(oMute.AfterLevel.HasValue)
						bView = bSetVolume(new SetVolumeMute {
							Level = (float)oMute.AfterLevel.Value, Decibel = oMute.Decibel,
							Channel = -1, Request = oMute.Request
						}) || bView;
				}
			} else {
				// 解除時にバーをいじっていた場合など
				if(oMute.AfterLevel.HasValue)
					bView = bSetVolume(new SetVolumeMute {
						Level = (float)oMute.AfterLevel.Value,
						Decibel = oMute.Decibel, Request = oMute.Request});
			}
			if(bStateChanged && ! bView)
				oFmBar.UpdateViewStateChanged(false, true);
			if(oVolTime.Resume && ! bVolAuto && eState != EnumState.Silent)
				ScheduleResumeAuto();

			return bView;
		}

		// ミュート操作時の擬似補間
		private static void SetupFadeMute(SetVolumeMute oMute)
		{
			// Emulates a faded mute. For a mute, the level fades to the floor and the mute is set
			// at the end. For an unmute, the level drops to the floor, the mute is released, and
			// the level fades up. The level and balance to restore are kept in VolSetgs.Fade.
			float fLevel;
			if(oMute.AfterLevel.HasValue)
				fLevel = (float)oMute.AfterLevel.Value;
			else
				fLevel = fCurrentLevel(-1, oMute.Decibel, false, true);
			List<float> lfBalance = oMute.AfterBalance;
			if(lfBalance == null) {
				lfBalance = new List<float>();
				bSaveRestoreBalance(true, -999, lfBalance, cfLevelZero);
			}
			VolSetgs.Fade.Original = oMute;
			VolSetgs.Fade.Muting = true;
			VolSetgs.Fade.AfterMute = oMute.Mute;
			VolSetgs.Fade.AfterLevel = fLevel;
			VolSetgs.Fade.AfterBalance = lfBalance;
			VolSetgs.Fade.Decibel = oMute.Decibel;
			// The floor is 0 in scalar mode. In dB mode it is the bar's minimum, or the device
			// minimum made relative to DecibelNormal.
			if(oMute.Mute) {	// ミュート要求
				fLevel = 0;
				if(oMute.Decibel)
					fLevel = oOther.DecibelBarMin ? (float)oVolView.DecibelMin	// バーの最小dB値まで
						: (float)oVolumeRange.MindB - (float)oVolNum.DecibelNormal;
			} else {	// 解除要求で、最小の値にいったん下げてからミュートを解除する
				float fBef = 0;
				if(oMute.Decibel)
					fBef = oOther.DecibelBarMin ? (float)oVolView.DecibelMin
					: (float)oVolumeRange.MindB - (float)oVolNum.DecibelNormal;
				// The Fader request makes bSetVolume write at once without starting a fade or
				// adding history, before the mute is released.
				SetVolumeMute oVolInner = new SetVolumeMute {
					Level = fBef, Decibel = oMute.Decibel,
					Channel = -1, Request = EnumRequest.Fader};
				bSetVolume(oVolInner);
				oVolInner.Mute = false;
				bSetMute(oVolInner);
			}
			// bMuteFade marks the fade as a mute transition, with oMute kept as the original
			// request.
			SetupFade(fLevel, oMute.Decibel, -1, oMute, true);	// オリジナルへの情報引継
		}

		#endregion
	}
}
