/*
 * Turns scheduled scene entries, hotkeys and command-line commands into volume, mute and
 * power-plan changes. SetCurrentAuto replays a scene's time list to work out which values should
 * apply now and keeps only those that differ from the current ones. It then applies volume and
 * mute itself and passes the power values to ActPower. Hotkey callbacks are moved onto the form's
 * thread and sent to HotKeyProc, which for volume, mute, preset and auto commands first cancels
 * pending command-line work. Command-line commands are queued by EntryCmdLineCmds in loCmdLienCmd
 * or the CmdWork.Imediate string, ExecuteCmdLineCmds takes them one comma-separated token at a
 * time, and CancelCmdLineCmds clears that shared state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Media;
using static Library.Util;
using static EeSilent.EeSilent;
using static EeSilent.Params;



namespace EeSilent
{
	internal partial class fmBar : Form
	{
		static void SetCurrentAuto(string sInfo, bool bStartMsg = true)
		{	// 引数 bStartMsg: メッセージの先頭に「開始」を表示するか

			// Taken once, so the time-list scan, the log entry and the status line all use the
			// same moment.
			DateTime dtNow = DateTime.Now;
			int iScene = oVolTime.SceneIndex;
			decimal? deVolLevel, deBright, deCpuMin, deCpuMax;
			// Every later volume value is multiplied by 0.01 before it is set, so this level works
			// on a 0–100 scale.
			deVolLevel = (decimal)fCurrentLevel(-3, false, true, true);
			deBright = oPowerSetting.iBright;
			deCpuMin = oPowerSetting.iCpuMin;
			deCpuMax = oPowerSetting.iCpuMax;
			// A negative power reading is treated as unknown. Null makes Increase, Below and Above
			// yield nothing for that value.
			if (deBright < 0) { deBright = null; }
			if (deCpuMin < 0) { deCpuMin = null; }
			if (deCpuMax < 0) { deCpuMax = null; }
			// The hold copies keep the starting values. After the replay, any value equal to its
			// hold copy is cleared, so only real changes are reported and applied.
			decimal? deHoldVolLevel = deVolLevel;
			decimal? deHoldBright = deBright;
			decimal? deHoldCpuMin = deCpuMin;
			decimal? deHoldCpuMax = deCpuMax;
			decimal? deVolLimit = null;
			// deVolLimit starts as null, so a limit appears only when some entry sets one that
			// differs from this current limit.
			decimal? deHoldVolLimit = (decimal)(oOther.VolLimitScalar * (float)100);
			//	共通最大 100で固定表示される。
			bool? bMute = bMuteNow;
			string sPowerScheme = null;
			bool? bCooling = null;
			// iCooling 0 maps to passive (false), 1 maps to active (true), and any other value
			// leaves cooling unknown (null).
			switch (oPowerSetting.iCooling)
			{
				case 0:
					bCooling = false;
					break;
				case 1:
					bCooling = true;
					break;
				default:
					break;
			}
			bool? bHoldMute = bMute;
			bool? bHoldCooling = bCooling;
			bool bSchemeSet;
			SortedList<TimeSpan, Params.TimeAct> oTimeList = oVolTime.ListScene[iScene].TimeList;
			int iNext = 0;
			// Finds the first entry strictly later than the current time of day. If there is none,
			// iNext equals Count and the modulo below wraps it to 0.
			while (iNext < oTimeList.Count)
			{
				if (oTimeList.Keys[iNext] > dtNow.TimeOfDay)
				{
					break;
				}
				iNext++;
			}
			// Applies every entry once, starting after now and wrapping around, so the latest
			// entry at or before now is applied last. For entries at 08:00, 12:00 and 20:00 with
			// now at 13:00, the order is 20:00, 08:00, 12:00, so a Set at 12:00 wins. Increase
			// steps add up across all entries.
			for (int k = 0; k < oTimeList.Count; k++)
			{
				Params.TimeAct ezTime = oTimeList.Values[(iNext + k) % oTimeList.Count];
				deVolLevel = deInterpretActLevel(deVolLevel,
					ezTime.ActLevel, ezTime.Level, ezTime.LevelInc, true);
				if (ezTime.ActMute != EnumActMute.NoAct)
				{
					bMute = (ezTime.ActMute == EnumActMute.Mute);
				}
				if (ezTime.ActLimit)
				{
					deVolLimit = ezTime.LimitLevel;
				}
				// An entry that switches the power plan drops carried brightness and CPU values it
				// does not act on itself, so earlier values are not applied on top of the new
				// plan.
				bSchemeSet = (ezTime.PowerScheme != null);
				if (bSchemeSet)
				{
					sPowerScheme = ezTime.PowerScheme;
					if (ezTime.ActBright == EnumActLevel.NoAct)
					{
						deBright = null;
					}
					if (ezTime.ActCpuMin == EnumActLevel.NoAct)
					{
						deCpuMin = null;
					}
					if (ezTime.ActCpuMax == EnumActLevel.NoAct)
					{
						deCpuMax = null;
					}
				}
				deBright = deInterpretActLevel(deBright,
					ezTime.ActBright, ezTime.Bright, ezTime.BrightInc, true);
				deCpuMin = deInterpretActLevel(deCpuMin,
					ezTime.ActCpuMin, ezTime.CpuMin, ezTime.CpuMinInc, true);
				deCpuMax = deInterpretActLevel(deCpuMax,
					ezTime.ActCpuMax, ezTime.CpuMax, ezTime.CpuMaxInc, true);
				// In the same way, a plan switch without a cooling action leaves the cooling
				// policy unknown.
				if (ezTime.ActCoolingPolicy != EnumActCoolingPolicy.NoAct)
				{
					bCooling = (ezTime.ActCoolingPolicy == EnumActCoolingPolicy.Active);
				}
				else if (bSchemeSet)
				{
					bCooling = null;
				}
			}
			// Clears every value that ended where it began. A null here means neither report it
			// nor apply it.
			if (deVolLevel == deHoldVolLevel)
			{
				deVolLevel = null;
			}
			if (bMute == bHoldMute)
			{
				bMute = null;
			}
			if (deVolLimit == deHoldVolLimit)
			{
				deVolLimit = null;
			}
			if (deBright == deHoldBright)
			{
				deBright = null;
			}
			if (deCpuMin == deHoldCpuMin)
			{
				deCpuMin = null;
			}
			if (deCpuMax == deHoldCpuMax)
			{
				deCpuMax = null;
			}
			if (bCooling == bHoldCooling)
			{
				bCooling = null;
			}

			// Message parts are added in a fixed order: volume, mute, limit, plan, brightness, CPU
			// minimum, CPU maximum, cooling.
			List<string> olList = new List<string>();
			if (deVolLevel != null)
			{
				olList.Add("音量 " + deVolLevel.ToString());
			}
			if (bMute != null)
			{
				if ((bool)bMute)
				{
					olList.Add(csMute);
				}
				else
				{
					olList.Add("ミュート解除");
				}
			}
			if (deVolLimit != null)
			{
				olList.Add("音量制限 " + deVolLimit.ToString());
			}
			if (sPowerScheme != null)
			{
				olList.Add(sPowerScheme);
			}
			if (deBright != null)
			{
				olList.Add("明るさ " + deBright.ToString());
			}
			if (deCpuMin != null)
			{
				olList.Add("速さ最小 " + deCpuMin.ToString());
			}
			if (deCpuMax != null)
			{
				olList.Add("速さ最大 " + deCpuMax.ToString());
			}
			if (bCooling != null)
			{
				olList.Add((bool)bCooling ? "アクティブ" : "パッシブ");
			}
			// For example "開始 現在値設定 音量 30、ミュート。" followed by the scene name, or "なし" when nothing
			// changes.
			string sMsg = string.Format("{0}現在値設定 {1}。{2}", bStartMsg ? "開始 " : "",
				(olList.Count == 0) ? "なし" : string.Join("、", olList.ToArray()),
				oVolTime.ListScene[iScene].SceneName);
			Log(dtNow, EnumFlag.Auto, sMsg, sInfo, EnumState.Auto);
			WriteStatus(dtNow, EnumFlag.Auto, sMsg, !bStartMsg, false);
			// A new limit is shown in the preference dialog's spin box, converted to decibels via
			// cdVolSameRange when the bar is in dB mode. bIgnore is set to false for that
			// assignment and its previous value is put back afterwards.
			if (deVolLimit != null)
			{
				decimal d = deVolLimit.Value;
				if (bBar_dB)
				{
					d = (decimal)fToDecibel((float)((double)deVolLimit.Value * cdVolSameRange));
				}
				//	.NET Framework の Decimalの四捨五入は「最も近い偶数へ丸める」なのでMidpointRounding.AwayFromZero必要なし。
				bool bSave = fmPreference.bIgnore;
				fmPreference.bIgnore = false;
				oFmPref.nudVolLimit.Value = Math.Round(d, 1);
				fmPreference.bIgnore = bSave;
			}
			bool bMuteBool = (bMute != null) ? (bool)bMute : false;
			// When both volume and mute change and fading applies to manual changes, MuteManual is
			// tested as a bit mask: bit 1 for muting, bit 2 for unmuting. A set bit routes the
			// change through bSetMute with the volume as AfterLevel; otherwise bSetVolume is
			// called.
			if ((deVolLevel != null) &&
				(bMute != null) &&
				Params.VolSetgs.Fade.AtManual)
			{
				if (((int)Params.VolSetgs.Fade.MuteManual & (bMuteBool ? 1 : 2)) != 0)
				{
					bSetMute(new SetVolumeMute
					{
						Mute = bMuteBool,
						Decibel = false,
						AfterLevel = (float)(deVolLevel * 0.01M),
						Request = EnumRequest.ManOther
					});
				}
				else
				{
					bSetVolume(new SetVolumeMute
					{
						Level = (float)(deVolLevel * 0.01M),
						Decibel = false,
						Channel = -1,
						Request = EnumRequest.ManOther
					});
				}
			}
			else if (deVolLevel != null)
			{
				bSetVolume(new SetVolumeMute
				{
					Level = (float)(deVolLevel * 0.01M),
					Decibel = false,
					Channel = -1,
					Request = EnumRequest.ManOther
				});
			}
			else if (bMute != null)
			{
				bSetMute(new SetVolumeMute
				{
					Mute = bMuteBool,
					Request = EnumRequest.ManOther
				});
			}
			// Always called; ActPower returns at once when every power value is null.
			ActPower(sPowerScheme, deBright, deCpuMin, deCpuMax, bCooling, out string sError);
			if (sError != "")
			{
				Log(dtNow, EnumFlag.Auto, sError,"");
				WriteStatus(dtNow, EnumFlag.Auto, sError,true,true);
			}
		}

		/// <summary>
		/// Set returns deSet. Increase adds deInc and clamps to 0–100, so 95 + 10 gives 100. Below
		/// lowers to deSet only when the current value is above it, and Above raises to deSet only
		/// when the current value is below it. When nothing is chosen and bCurrent is true, the
		/// current value is returned, so NoAct, or a null current value, passes deCurrent through.
		/// </summary>
		static decimal? deInterpretActLevel(decimal? deCurrent, EnumActLevel eActLevel, decimal deSet, decimal deInc, bool bCurrent)
		{
			decimal? deRet = null;
			switch (eActLevel)
			{
				case EnumActLevel.Set:
					deRet = deSet;
					break;
				case EnumActLevel.Increase:
					if (deCurrent != null)
					{
						deRet = deCurrent + deInc;
						if (deRet < 0)
						{
							deRet = decimal.Zero;
						}
						else if (deRet > 100)
						{
							deRet = 100;
						}
					}
					break;
				case EnumActLevel.Below:
					if (deCurrent != null && deCurrent > deSet)
					{
						deRet = deSet;
					}
					break;
				case EnumActLevel.Above:
					if (deCurrent != null && deCurrent < deSet)
					{
						deRet = deSet;
					}
					break;
			}
			if (deRet == null && bCurrent)
			{
				deRet = deCurrent;
			}
			return deRet;
		}

		/// <summary>
		/// Finds the target plan by name, or else re-reads the active one. A lookup failure stops
		/// with no change and switches auto mode when it is on. Otherwise each non-null value is
		/// written into the plan, failures are collected by name, and the plan is activated.
		/// </summary>
		static void ActPower(string sScheme, decimal? deBright, decimal? deCpuMin, decimal? deCpuMax, bool? bCoolingActive, out string sError)
		{
			sError = "";
			if ((sScheme == null) &&
				deBright == null && deCpuMin == null && deCpuMax == null && bCoolingActive == null)
			{
				return;
			}
			Guid oGuid;
			if (sScheme != null)
			{
				if (!bFindPowerScheme(sScheme, out oGuid))
				{
					sError= "電源プラン " + sScheme + " がありません。";
				}
			}
			else
			{
				if (!bPowerGetActiveScheme())
				{
					sError = "現在の電源プラン取得失敗";
				}
				oGuid = oPowerSetting.oScheme;
			}
			if (sError != "")
			{
				if (bVolAuto)
				{
					SwitchAuto(sError);
				}
				return;
			}

			List<string> oErrParam = new List<string>();
			// The flag oPowerSetting.bAc is passed unchanged to each setter below.
			bool bAC = oPowerSetting.bAc;
			if (deBright != null &&
				!bSetScreenBrightness(ref oGuid, bAC, (int)deBright, false))
			{
				LogError("Error in ActPower(): bSetScreenBrightness()", sWin32Error());
				oErrParam.Add("明るさ");
			}
			if (deCpuMin != null &&
				!bSetCpuThrottleMin(ref oGuid, bAC, (int)deCpuMin, false))
			{
				LogError("Error in ActPower(): bSetCpuThrottleMin()", sWin32Error());
				oErrParam.Add("速さ最小");
			}
			if (deCpuMax != null &&
				!bSetCpuThrottleMax(ref oGuid, bAC, (int)deCpuMax, false))
			{
				LogError("Error in ActPower(): bSetCpuThrottleMax()", sWin32Error());
				oErrParam.Add("速さ最大");
			}

			if (bCoolingActive != null &&
				!bSetSystemCoolingPolicy(
					ref oGuid, bAC, (((bool)bCoolingActive) ? 1 : 0), false))
			{
				LogError("Error in ActPower(): bSetSystemCoolingPolicy()", sWin32Error());
				oErrParam.Add("冷却ポリシー");
			}

			// The scheme is activated even when some settings failed, so the ones that succeeded
			// still take effect.
			// oSchemeSetd is set before activation, so this change is not taken for an outside
			// one; it is put back on failure.
			Guid oSchemeSetdPre = oSchemeSetd;
			oSchemeSetd = oGuid;
			if (Library.NativeMethods.PowerSetActiveScheme(System.IntPtr.Zero, ref oGuid) != 0)
			{
				oSchemeSetd = oSchemeSetdPre;
				LogError("Error in ActPower(): PowerSetActiveScheme()", sWin32Error());
				oErrParam.Add("電源プラン適用");
			}
			if (oErrParam.Count > 0)
			{
				// For example, "設定失敗：明るさ、速さ最大" when brightness and CPU maximum failed.
				sError = "設定失敗：" + string.Join("、", oErrParam.ToArray());
			}
		}

		/// <summary>
		/// A hotkey may arrive off the UI thread. Invoke runs HotKeyProc on the form's thread and
		/// waits for it.
		/// </summary>
		static void HotKeyRecieved(int iHotKey)
		{
			if (oFmBar.InvokeRequired)
			{
				dlgVoid oDelegate = new dlgVoid(() => HotKeyProc(iHotKey));
				oFmBar.Invoke(oDelegate);
			}
			else
			{
				HotKeyProc(iHotKey);
			}
		}

		/// <summary>
		/// Id 404 is handled as the recovery-polling hotkey and logs the time since its send date.
		/// Ids within saCommand are commands, and any other id is only logged.
		/// </summary>
		static void HotKeyProc(int iHotKey)
		{
			string sMsg;
			StringBuilder sbFlag = new StringBuilder("HotKey");
			bool bErr = true;
			// Receiving any hotkey ends the pending timeout wait.
			if (oFmBar.tmHotKey.Enabled)
			{
				oFmBar.tmHotKey.Stop();	//	Stop Polling : TimeOut
			}
			if ((iHotKey == 404))
			{
				sbFlag.Append(", Recover Polling");
				sMsg = string.Format("{0} msec.",
					(DateTime.Now - oSetgs.oHotKeyRecover.SendDate).TotalMilliseconds);
			}
			else if ((0 <= iHotKey) && (iHotKey < Params.saCommand.Length))
			{
				bErr = false;
				sbFlag.Append(", ").Append((EnumCmd)iHotKey);
				sMsg = sKeyString(oOther.HotKey[iHotKey].KeyData,
					" + ",
					oOther.HotKey[iHotKey].ModWindow, true, false, false);
			}
			else
			{
				sMsg = "Index out of range " + iHotKey.ToString();
			}
			Log(DateTime.Now, EnumFlag.Program, sbFlag.ToString(), sMsg);
			// Periodic recovery polling restarts after each hotkey, but only when hotkey 404 is
			// registered.
			if (((oSetgs.oHotKeyRecover.Recover &
					VolSetgs.ClHotKeyRecover.EnumRecover.Periodic) != 0) &&
				oOther.HotKey[404].Registed)
			{
				StartTmHotKey(VolSetgs.ClHotKeyRecover.EnumTimerUse.Polling);
				//	Recover Polling Star
			}
			if (!bErr)
			{
				// These commands change the volume, mute, presets or auto mode, so pending
				// command-line commands are cancelled before they run.
				switch ((EnumCmd)iHotKey)
				{
					case EnumCmd.KUp:
					case EnumCmd.KUpShift:
					case EnumCmd.KUpCtrl:
					case EnumCmd.KUpAlt:
					case EnumCmd.KDown:
					case EnumCmd.KDownShift:
					case EnumCmd.KDownCtrl:
					case EnumCmd.KDownAlt:
					case EnumCmd.KMin:
					case EnumCmd.KMax:
					case EnumCmd.Mute:
					case EnumCmd.UnMute:
					case EnumCmd.MuteUnMute:
					case EnumCmd.MuteTime:
					case EnumCmd.UpMaster:
					case EnumCmd.UpShiftMaster:
					case EnumCmd.UpCtrlMaster:
					case EnumCmd.UpAltMaster:
					case EnumCmd.DownMaster:
					case EnumCmd.DownShiftMaster:
					case EnumCmd.DownCtrlMaster:
					case EnumCmd.DownAltMaster:
					case EnumCmd.MinMaster:
					case EnumCmd.MaxMaster:
					case EnumCmd.ResetBalanceMax:
					case EnumCmd.ResetBalanceMin:
					case EnumCmd.RevertSilent:
					case EnumCmd.Preset0:
					case EnumCmd.Preset1:
					case EnumCmd.Preset2:
					case EnumCmd.Preset3:
					case EnumCmd.Preset4:
					case EnumCmd.Preset5:
					case EnumCmd.Preset6:
					case EnumCmd.Preset7:
					case EnumCmd.Preset8:
					case EnumCmd.Preset9:
					case EnumCmd.AutoOn:
					case EnumCmd.AutoCurrent:
					case EnumCmd.AutoOff:
						CancelCmdLineCmds();
						break;
					default:
						break;
				}
				bExecuteCommand(iHotKey, "HotKey", true, EnumRequest.HotKey);
				RestartTimer();
			}
		}

		/// <summary>
		/// Setting the value also rebuilds the per-channel bar's controls when that form exists.
		/// </summary>
		internal static EnumBar eControl
		{
			get { return _eControl; }
			set
			{
				_eControl = value;
				if (oFmBarEach != null)
				{
					oFmBarEach.SetBarObject();
				}
			}
		}

		/// <summary>
		/// The table's points are spaced evenly over scalar 0–1, so the segment index is
		/// floor(fScalar × (Length − 1)). For example, with 101 entries, 0.255 falls in segment 25
		/// and is interpolated between 0.25 and 0.26. A scalar at or above the top returns 0
		/// directly, a negative scalar uses segment 0, and other results are shifted by
		/// DecibelNormal.
		/// </summary>
		static internal float fToDecibel(float fScalar)
		{
			int i = Params.fDecibelData.Length - 1;
			double d = 1.0 / i;
			int j = (int)(fScalar / d);
			if (j >= i)
			{
				return (float)(0.0F);
			}
			if (j < 0)
			{
				j = 0;
			}

			return (float)(dCalcLinearValue(
				j * d, (j + 1) * d,
				fDecibelData[j], fDecibelData[j + 1], fScalar)
				- (double)oVolNum.DecibelNormal);
		}

		/// <summary>
		/// The inverse of fToDecibel: it adds DecibelNormal back and finds the first table entry
		/// greater than the result, which requires an ascending table. Values below the first entry
		/// return 0, values that reach the last entry return 1, and others are interpolated within
		/// their segment.
		/// </summary>
		static internal float fToScalar(float fDecibel)
		{
			float f = fDecibel + (float)oVolNum.DecibelNormal;
			int iLen = Params.fDecibelData.Length - 1;
			double d = 1.0 / iLen;
			int i = 0;
			while (i < Params.fDecibelData.Length)
			{
				if (Params.fDecibelData[i] > f)
				{
					break;
				}
				i++;
			}
			if (i == 0)
			{
				return 0.0F;
			}
			if (i > iLen)
			{
				return 1.0F;
			}
			return (float)(dCalcLinearValue(
				Params.fDecibelData[i - 1], Params.fDecibelData[i],
				(i - 1) * d, i * d, f));
		}

		/// <summary>
		/// Runs on the form's thread. An empty command string with a SecondProcess request means a
		/// second instance was launched. In that case it logs, shows the short bar (or the
		/// per-channel bar when only that one is visible) and plays the Asterisk sound when not
		/// muted; the sound comes after fmMeter.dtIgnoreSound is set 3000 ms ahead.
		/// </summary>
		static internal void EntryCmdLineCmds(string sCommands, EnumRequest eRequest, string sInfo, bool bImediate = false)
		{
			if (oFmBar.InvokeRequired)
			{
				dlgVoid oDelegate = new dlgVoid(() => EntryCmdLineCmds(sCommands, eRequest, sInfo, bImediate));
				oFmBar.Invoke(oDelegate);
				return;
			}
			DateTime dt = DateTime.Now;
			if (sCommands == "")
			{	//	Second process
				if (eRequest ==  EnumRequest.SecondProcess)
				{
					Log(dt, EnumFlag.Other, "重複起動", sInfo);
					WriteStatus(dt, EnumFlag.None, "既に起動しています。", true, false);

					EnumCmd eCommand = EnumCmd.ShowShortA;	//	Shorthand
					if ((!oFmBar.Visible) &&
						oVolView.bStatusBarEach && (oFmBarEach != null) && oFmBarEach.Visible)
					{
						eCommand = EnumCmd.ShowBarEach;
					}
					bExecuteCommand(eCommand, sInfo, true, EnumRequest.Direct);
					if (!bMuteNow)
					{
						fmMeter.dtIgnoreSound = DateTime.Now.AddMilliseconds(3000.0);
						SystemSounds.Asterisk.Play();
					}
				}
				return;
			}
			// Immediate commands are appended to one comma-joined string. ImedReq keeps only the
			// latest request, which then applies to all pending immediate tokens.
			if (bImediate)
			{
				if (CmdWork.Imediate.Length != 0)
				{
					CmdWork.Imediate += ",";
				}
				CmdWork.Imediate += sCommands;
				CmdWork.ImedReq = eRequest;
			}
			else
			{
				loCmdLienCmd.Add(new clCmdLineCmd
				{
					Commands = sCommands,
					Request = eRequest,
					Info = sInfo,
					Date = dt
				});
			}
			// When a run is already in progress, the new entry is left for that loop to pick up.
			if (!CmdWork.Executing)
			{
				ExecuteCmdLineCmds();
			}
		}

		/// <summary>
		/// Counts the pending lines, adding one for a partly executed line, and the pending
		/// immediate tokens. It then resets all command-line state, including the show and
		/// terminate flags. A log entry is written only when something was pending and the log
		/// window exists.
		/// </summary>
		static internal void CancelCmdLineCmds()
		{
			DateTime dt = DateTime.Now;
			int iNumber = loCmdLienCmd.Count;
			int iImediate = 0;
			if (CmdWork.Imediate.Length != 0)
			{
				iImediate = CmdWork.Imediate.Split(',').Length;
			}
			if (CmdWork.Commands != "")
			{
				iNumber++;
			}
			loCmdLienCmd.Clear();
			CmdWork.Executing = false;
			CmdWork.CmdLineCmd = null;
			CmdWork.Commands = "";
			CmdWork.Imediate = "";
			CmdWork.Terminate = false;
			bShowBarCmd = false;
			bShowMeterCmd = false;
			if (iNumber != 0)
			{
				string s = "コマンドライン・コマンド キャンセル";
				WriteStatus(dt, EnumFlag.Other, s, false, false);
				if (fmLog.oFmLog != null)
				{
					string i = string.Format("{0} Line, {1} Imediate", iNumber, iImediate);
					Log(dt, EnumFlag.Other, s, i);
				}
			}
		}

		/// <summary>
		/// Executing stays true while the loop runs, so EntryCmdLineCmds does not start a second
		/// loop.
		/// </summary>
		static void ExecuteCmdLineCmds()
		{
			CmdWork.Executing = true;
			while (true)
			{
				//	フェードイン、アウト中は処理を進めずに抜ける。
				//	フェードインであっても、「ミュート解除」があり得るので
				//	直列にコマンドライン引数が並んでても制限しないとダメ。
				if (VolSetgs.Fade.Fading)
				{
					break;
				}
				string sInfo = "";
				DateTime dt = DateTime.Now;
				string[] sa;
				EnumRequest eReq;
				char[] ca = new char[] { ',', '、', '，' };
				// Immediate tokens come before queued lines. Split with a count of 2 takes the
				// first token and stores the rest back.
				if (CmdWork.Imediate.Length != 0)
				{
					sInfo = csInternal;
					sa = CmdWork.Imediate.Split(ca, 2);
					CmdWork.Imediate = "";
					if (sa.Length > 1)
					{
						CmdWork.Imediate = sa[1];
					}
					eReq = CmdWork.ImedReq;
				}
				else
				{
					// When the current line has no tokens left, the next queued line is loaded.
					// With the queue empty and Terminate set, Exit is run with the last line's
					// info and request.
					if (CmdWork.Commands == "")
					{
						if (loCmdLienCmd.Count == 0)
						{
							if (CmdWork.Terminate)
							{
								//	For Single-Click execute。
								bExecuteCommand(EnumCmd.Exit, CmdWork.CmdLineCmd.Info, true, CmdWork.CmdLineCmd.Request);
							}
							CmdWork.Executing = false;
							return;
						}
						CmdWork.CmdLineCmd = loCmdLienCmd[0];
						loCmdLienCmd.RemoveAt(0);
						CmdWork.Commands = CmdWork.CmdLineCmd.Commands;
						string s = "開始 " + CmdWork.Commands;
						sInfo = CmdWork.CmdLineCmd.Info;
						// Info beginning with csInternal has that prefix removed and writes no
						// start status.
						if (sInfo.StartsWith(csInternal))
						{
							sInfo = sInfo.Substring(csInternal.Length);
						}
						else
						{
							WriteStatus(dt, EnumFlag.Other, s, true, false);
						}
						string i = string.Format("{0}, {1:HH:mm:ss.fff}, Queue {2}",
							sInfo, CmdWork.CmdLineCmd.Date, loCmdLienCmd.Count);
						Log(dt, EnumFlag.Other, s, i);
						CmdWork.ShowBar = false;
						CmdWork.ShowMeter = false;
						CmdWork.Terminate = false;
					}
					sa = CmdWork.Commands.Split(ca, 2);
					CmdWork.Commands = "";
					if (sa.Length > 1)
					{
						CmdWork.Commands = sa[1];
					}
					eReq = CmdWork.CmdLineCmd.Request;
				}
				string sCommand = sa[0];
				int iCmd = -1;
				// Tokens are matched case-insensitively against saCmd, and the matching index is
				// used as the EnumCmd value.
				for (int j = 0; j < Params.saCmd.Length; j++)
				{
					if (sCommand.Equals(Params.saCmd[j], StringComparison.CurrentCultureIgnoreCase))
					{
						iCmd = j;
						break;
					}
				}
				if (iCmd >= 0)
				{
					EnumCmd ecmd = (EnumCmd)iCmd;
					bool bExec = true;
					switch (ecmd)
					{
						case EnumCmd.ShowSound:
						case EnumCmd.ShowShortA:
						case EnumCmd.ShowShortB:
						case EnumCmd.ShowBrightness:
						case EnumCmd.ShowBrightnessA:
						case EnumCmd.ShowBrightnessB:
							CmdWork.ShowBar = true;
							break;
						case EnumCmd.ShowMeter:
							CmdWork.ShowMeter = true;
							break;

						// If an earlier token in the same line showed the bar or meter, Exit is
						// not run here. The show flags are handed over through bShowBarCmd and
						// bShowMeterCmd instead.
						case EnumCmd.Exit:
							CmdWork.Terminate = true;   // Skip flush of command queue.
							bShowBarCmd = CmdWork.ShowBar;
							bShowMeterCmd = CmdWork.ShowMeter;
							bExec = !(bShowBarCmd || bShowMeterCmd);
							break;
					}
					// Logoff, Shutdown, Reboot and Exit drop the rest of their line. Terminate
					// records whether the command actually ran, so queued lines still execute
					// before the final Exit.
					if ((ecmd == EnumCmd.Logoff) || (ecmd == EnumCmd.Shutdown) ||
						(ecmd == EnumCmd.Reboot) || (ecmd == EnumCmd.Exit))
					{
						CmdWork.Commands = "";
						CmdWork.Terminate = bExec;
					}
					if (bExec)
					{
						bExecuteCommand(iCmd, sInfo, true, eReq);
					}
				}
				else
				{
					// Any other token is parsed as a level command. Relative adds the current
					// value, and Below or Above skip via continue when already satisfied: "below
					// 30" at a current 25 does nothing. A skipped token writes no log entry.
					EnumCmdLineCmd eCmd = eParseCmdEx(sCommand, out EnumBar eChannel, out double dLevel, out bool bDecibel, out int iChannel);
					string sMsg = sCommand;
					if (eChannel == EnumBar.Sound)
					{
						float fLevel = (float)dLevel;
						if (!bDecibel)
						{
							// Non-decibel sound levels are scaled by cdVolSameRange into the
							// scalar range that bSetVolume expects.
							fLevel = (float)(dLevel * cdVolSameRange);
						}
						switch (eCmd)
						{
							case EnumCmdLineCmd.Absolute: // avsolute
								break;
							case EnumCmdLineCmd.Relative: // relative
								fLevel += fCurrentLevel(-3, bDecibel, false, true);
								break;
							case EnumCmdLineCmd.Below: // below
								if (fCurrentLevel(-3, bDecibel, false, true) <= fLevel)
								{
									continue;
								}
								break;
							case EnumCmdLineCmd.Avobe: // avove
								if (fCurrentLevel(-3, bDecibel, false, true) >= fLevel)
								{
									continue;
								}
								break;
							case EnumCmdLineCmd.ChanVol:
								break;
							default:
								LogError("ExecuteCmdLineCmds(): eCmd Undefined. ", eCmd.ToString());
								continue;
						}
						bSetVolume(new SetVolumeMute
						{
							Level = fLevel,
							Decibel = bDecibel,
							Channel = iChannel,
							Request = eReq
						});
						sInfo = sVolumeLevel(fLevel, bDecibel, -3, false);
						ShowAck(EnumAck.Level, "");
					}
					else if (eChannel == EnumBar.Bright)
					{
						int iLevel = (int)dLevel;
						switch (eCmd)
						{
							case EnumCmdLineCmd.Absolute: // avsolute
								break;
							case EnumCmdLineCmd.Relative: // relative
								iLevel += oPowerSetting.iBright;
								break;
							case EnumCmdLineCmd.Below: // below
								if (oPowerSetting.iBright <= iLevel)
								{
									continue;
								}
								break;
							case EnumCmdLineCmd.Avobe: // avove
								if (oPowerSetting.iBright >= iLevel)
								{
									continue;
								}
								break;
							default:
								LogError("ExecuteCmdLineCmds(): eCmd Undefined. ", eCmd.ToString());
								continue;
						}
						sInfo = iLevel.ToString();
						if (!bSetScreenBrightness(iLevel))
						{
							sMsg = sCommand + " 失敗";
						}
					}
					else if (eChannel == EnumBar.CpuMin)
					{
						int iLevel = (int)dLevel;
						switch (eCmd)
						{
							case EnumCmdLineCmd.Absolute: // avsolute
								break;
							case EnumCmdLineCmd.Relative: // relative
								iLevel += oPowerSetting.iCpuMin;
								break;
							case EnumCmdLineCmd.Below: // below
								if (oPowerSetting.iCpuMin <= iLevel)
								{
									continue;
								}
								break;
							case EnumCmdLineCmd.Avobe: // avove
								if (oPowerSetting.iCpuMin >= iLevel)
								{
									continue;
								}
								break;
							default:
								LogError("ExecuteCmdLineCmds(): eCmd Undefined. ", eCmd.ToString());
								continue;
						}
						sInfo = iLevel.ToString();
						if (!bSetCpuThrottleMin(iLevel))
						{
							sMsg = sCommand + " 失敗";
						}
					}
					else if (eChannel == EnumBar.CpuMax)
					{
						int iLevel = (int)dLevel;
						switch (eCmd)
						{
							case EnumCmdLineCmd.Absolute: // avsolute
								break;
							case EnumCmdLineCmd.Relative: // relative
								iLevel += oPowerSetting.iCpuMax;
								break;
							case EnumCmdLineCmd.Below: // below
								if (oPowerSetting.iCpuMax <= iLevel)
								{
									continue;
								}
								break;
							case EnumCmdLineCmd.Avobe: // avove
								if (oPowerSetting.iCpuMax >= iLevel)
								{
									continue;
								}
								break;
							default:
								LogError("ExecuteCmdLineCmds(): eCmd Undefined. ", eCmd.ToString());
								continue;
						}
						sInfo = iLevel.ToString();
						if (!bSetCpuThrottleMax(iLevel))
						{
							sMsg = sCommand + " 失敗";
						}
					}
					Log(dt, EnumFlag.Other, sMsg, sInfo);
				}
				// コマンドライン・コマンド実行
			}	//	while()
		}  //	ExecuteCmdLineCmds()

			
		/// <summary>
		/// Returns false for an index outside saCommand; otherwise it calls the EnumCmd overload.
		/// </summary>
		static internal bool bExecuteCommand(int iCmd, string sInfo, bool bAck = false, EnumRequest eRequest = EnumRequest.Direct)
		{
			if ((iCmd < 0) || (iCmd >= Params.saCommand.Length))
			{
				return false;
			}
			return bExecuteCommand((EnumCmd)iCmd, sInfo, bAck, eRequest);
		}
	}  //	fmBar : Form
}  // nemesapce
