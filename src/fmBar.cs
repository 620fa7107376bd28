/*
 * Builds the volume bar window and holds the settings, flags and display strings that the rest of
 * the program reads as static members, so later code can reach them without an instance. The
 * constructor runs once and in order: it caches the settings groups, loads the icons, opens the
 * audio device, and registers for power-setting notifications on this window's handle. It then
 * sets up the tooltip and the other forms, may start automatic mode, sets timer intervals, and
 * applies the volume limit, reporting how far it got through eRetCode. Automatic mode is a set of
 * static methods sharing tmVolAuto and tmAtInform through oFmBar, the _bVolAuto flag and
 * eTimerAuto. The constructor assigns oFmBar, so it must run before any of those methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using CoreAudioApi;
using Library;
using Microsoft.Win32;
using ProgressODoom;
using static EeSilent.EeSilent;
using static Library.Util;
using VolSetgs = EeSilent.Params.VolSetgs;
using VolNum = EeSilent.Params.VolSetgs.VolNum;
using VolView = EeSilent.Params.VolSetgs.VolView;
using VolTime = EeSilent.Params.VolSetgs.VolTime;
using TimeAct = EeSilent.Params.TimeAct;

namespace EeSilent
{
	internal partial class fmBar : Form
	{
		/// <summary>
		/// Taken from Params.oSetgs in the constructor; the fields below cache its sub-groups so
		/// later code skips the extra step.
		/// </summary>
		internal static VolSetgs oSetgs;
		private static VolSetgs.VolBar oVolBar;
		private static VolNum oVolNum;
		private static VolView oVolView;
		private static VolSetgs.VolMeter oVolMeter;
		private static VolSetgs.VolTime oVolTime;
		private static VolSetgs.VolSilent oVolSilent;
		private static VolSetgs.Other oOther;
		private static VolSetgs.NoSound oNoSound;

		/// <summary>
		/// Records what tmVolAuto is armed for: None after StopAuto, Action when StartAuto aimed it
		/// at the next schedule entry, Start when ScheduleResumeAuto aimed it at turning automatic
		/// mode back on.
		/// </summary>
		internal static EnumTimerAuto eTimerAuto = EnumTimerAuto.None;
		internal static string sMyName;
		private static MyVol oVolLatest;
		//個別
		//起動時
		internal static string sVolFmt;
		private static bool bDragMove = false;
		/// <summary>
		/// Filled by FetchAtNext in StartAuto: the action of the next schedule entry and, in
		/// tsTimerSpan, its time of day, which tmVolAuto is set to reach.
		/// </summary>
		private static TimeAct oTimerActTime;
		private static TimeSpan tsTimerSpan;
		//起動時
		private TimeSpan tsInformActTime;
		private TimeAct oInformActTime;

		internal static string sDecibel;
		internal static bool bBar_dB;
		internal static int iBarHeightDefault;
		internal static Size oSizeDefault;
		private NotifyAudio oNotifyAudio;
		internal static AniCursor oAniCursor;
		internal static List<IntPtr> lhNotifyHandle;
		internal static bool bBattery;
		internal static bool bPowerAcDc;
		internal static bool bBattRemain;

		internal static double DpiScaleV;
		internal static int DpiRaw;
		internal static int DpiRawStartX;
		internal static int DpiRawStartY;
		internal static int DpiEffective;
		private static int _iChansCount;
		internal static string sStsFmtDay;
		internal static string sStsFmtMonth;
		internal static string sStsFmtYear;
		private static Font oIconFontNegative;
		private static Font oIconFontNegativeMute;
		internal static string sBtUnMute;
		internal static string sBtMute;
		internal static string sBtAutoOff;
		internal static string sBtAuto;
		internal static string sBtSoundMax;
		internal static string sBtPassive;
		internal static string sBtActive;
		internal static string sBtPassiveWoMark;
		internal static string sBtActiveWoMark;
		internal static string sBtCpuMax;
		internal static string sBarMute;
		internal static string sSaverOn;
		internal static string sSaverOff;
		internal static string sSaverLockOn;
		internal static string sSaverLockOff;
		private const string csDropDownSpace = "  ";
		internal static EnumIconTt eIconTooltip;
		private DateTime dtMuteTime;
		private decimal deMuteTime;
		private static Guid oSchemeSetd;
		private Font[] oaFontDispose;
		private Image[] oaImageDispose;
		private int iWheelUnfixed;
		internal bool bFmBarContextMenu;
		private DateTime dtPowerModeResume;
		private DateTime dtPowerStsChange;
		private DateTime dtSuspend;
		internal static Point pFmBarLocation;
		private static IntPtr hThisHandle;
		internal static PowerSetting oPowerSetting;
		private ManagementClass oMngClass;
		private bool bSaverPrev;
		private DateTime dtIconToolTip;
		private bool bParamNi;
		private ToolStripControlHost[] oaTschTooltip;
		private NumericUpDown[] oaNudTooltip;
		/// <summary>
		/// Set once in the constructor to nine tooltip parameter names.
		/// </summary>
		private readonly string[] saMenuTooltip;

		#region 初期化
		internal const double cdDecibelMin = -80.0;
		internal const int ciBarWidthMin = 0;
		internal const int ciBarHeightMin = 1;
		internal const int ciBarHeightMax = 2000;

		internal const double cdVolSameRange = 0.01;

		internal const string csOnMark = "●";
		internal const int ciOutScreen = -30000;

		internal const string csAuto = "自動";
		private const string csMenuSpace = "  ";

		private const string csLogAddRecording = "履歴ファイル追記中";

		private const string csChanVol = "チャンネル音量";
		internal const string csInternal = "Internal";

		/// <summary>
		/// Passed to bSaveRestoreBalance when no list file exists yet.
		/// </summary>
		private const float cfLevelZero = -1000.0f;
		internal const string csMute = "ミュート";
		/// <summary>
		/// Passed as the first argument of fCurrentLevel to read the master level rather than a
		/// channel.
		/// </summary>
		internal const int ciMaster = -1;
		internal const int ciMinimumWidth = 128;
		internal const int ciMinimumHeight = 23;
		internal const int ciStsSize = 50;
		internal const int ciBarSpace = 5;

		internal const float cfFontSizeSame = 0.0001f;
		internal const int ciSchemeMax = 32;
		internal const int ciDescriMax = 250;
		internal const string csTitleStatusLog = "ステータス履歴";
		internal const string csTitleListCmdKey = "操作キー一覧";
		internal const string csTitleListHotKey = "ホットキー一覧";
		internal const string csTitleListKey = "キー一覧 (左: 操作キー、右: ホットキー)";
		internal const string csNoAction = " No Action";
		internal const string csTitleSilentNoSound = "消音と無音の設定";
		internal const string csTitlePeakMax = "ピークの最大";
		internal const int ciVolumeTableSize = 101;
		/// <summary>
		/// Serves two roles in the constructor: minutes to backdate dtPowerModeResume, and a value
		/// handed to AniCursor.
		/// </summary>
		internal const double cdDragMoveMin = 10.0;

		#endregion

		#region Property - 個別

		/// <summary>
		/// Read from oDevice on every access, so it follows the current device, but it needs
		/// oDevice to be set, which bPrepareAudioDevice does.
		/// </summary>
		internal static AudioEndPointVolumeVolumeRange oVolumeRange
		{
			get { return oDevice.AudioEndpointVolume.VolumeRange; }
		}

		public static bool DpiScaling { get; set; } = false;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// Reports its outcome through eRetCode rather than throwing: IconError if either icon read
		/// fails, InitError if preparing the audio device fails, Success only at the end. An early
		/// return leaves the form only partly set up, and sError carries the reason.
		/// </summary>
		internal fmBar(out EnumRetCode eRetCode, out string sError)
		{
			var dtNow = DateTime.Now;
			// Starts cdDragMoveMin (10) minutes in the past rather than at now.
			dtPowerModeResume = dtNow.Subtract(TimeSpan.FromMinutes(cdDragMoveMin));
			dtPowerStsChange = DateTime.MinValue;
			dtIconToolTip = DateTime.MinValue;
			saMenuTooltip = new string[] { "ShowDelay", "LocInterval", "HideDelay", "ShowOpaTime", "HideOpaTime", "OpacityInterval", "ShowDuration", "MaxSizeRatio", "InMousePixcels" };

			InitializeComponent();
			Icon = EeSilent.oIconExeFile;
			// Static methods such as StartAuto and SwitchAuto reach the timers through oFmBar, and
			// SwitchAuto can run later in this constructor, so this assignment must come first.
			oFmBar = this;
			sMyName = EeSilent.sMyName;

			#region メンバー格納
			oSetgs = Params.oSetgs;
			oVolBar = oSetgs.oVolBar;
			oVolNum = oSetgs.oVolNum;
			oVolView = oSetgs.oVolView;
			oVolMeter = oSetgs.oVolMeter;
			oVolTime = oSetgs.oVolTime;
			oVolSilent = oSetgs.oVolSilent;
			oOther = oSetgs.oOther;
			oNoSound = oSetgs.oNoSound;
			#endregion
			PrepareDpiScaling();

			// SoundIconS keeps the last choice other than Mono.
			if (oOther.SoundIcon != EnumSoundIcon.Mono)
			{
				oOther.SoundIconS = oOther.SoundIcon;
			}
			loContextMenu.Add(ctMenuStripFm);
			loContextMenu.Add(ctMenuStripNi);

			// Index order is sound, brightness, CPU.
			ddeClickStep = new decimal[] { oOther.ClickStepSound, oOther.ClickStepBright, oOther.ClickStepCpu };

			// Checked first so neither font is added twice.
			if (!loTopFont.Contains(SystemInformation.MenuFont))
			{
				loTopFont.Add(SystemInformation.MenuFont);
			}
			if (!loTopFont.Contains(Font))
			{
				loTopFont.Add(Font);
			}

			// Set before each stage so an early return reports which stage failed.
			eRetCode = EnumRetCode.IconError;
			if (!bReadVolumeIcon(out sError)) { return; }
			if (!bReadNumIcon(out sError)) { return; }

			eRetCode = EnumRetCode.InitError;
			// Captured right after InitializeComponent, before settings change the layout, so
			// these are the designer sizes.
			iBarHeightDefault = pbeBar.Height;
			oSizeDefault = ClientSize;
			TransparencyKey = oVolView.TransparencyKey;

			// Placed inside the bar so its transparent background shows the bar behind it.
			pbeBar.Controls.Add(lbLevelBar);
			lbLevelBar.BackColor = Color.Transparent;
			lbLevelBar.Text = "";

			InitializeButton();

			// HideUnits makes the suffix empty, so numbers show without " dB".
			sDecibel = oOther.HideUnits ? "" : " dB";
			bBar_dB = oVolView.Decibel;

			lbStatus.Tag = new StatusLog();
			fmCmdHotKey.sCmdKeyList = fmCmdHotKey.sListKey(true);
			fmCmdHotKey.sHotKeyList = fmCmdHotKey.sListKey(false);

			PrepIconFontDecibel();

			// When running is not permitted, the by-CPU silent entry is switched off regardless of
			// its saved value.
			if (!oVolSilent.PermitRun) { oVolSilent.oSilent[(int)EnumSilent.ByCpu].SetRun = false; }

			if (!bPrepareAudioDevice(out sError)) { return; }

			SetNumFormat();

			this.MouseWheel += new MouseEventHandler(fmBar_MouseWheel);

			if (oVolView.Saver != EnumSaverMark.NonSaver)
			{
				GetScreenSaverValues();
			}
			SystemEvents.PowerModeChanged += PowerModeChanged;

			pwrHandle = SuspendResume.RegisterNotification(onSuspendResume, EeSilent.bDevelopEnv, out int iError);

			UnregAndRegisterSessionNotification(true);

			#region 電源設定 通知設定
			// False only when Windows reports no system battery.
			bBattery = (Util.PowerStatus.BatteryChargeStatus == BatteryChargeStatus.NoSystemBattery) ? false : true;
			// The new instance is not kept here; the next line reads oPowerSetting.
			new PowerSetting();
			oSchemeSetd = oPowerSetting.oScheme;
			// Both flags stay false without a battery, whatever the view settings say.
			bPowerAcDc = (bBattery & oVolView.PowerAcDc);
			bBattRemain = (bBattery & oVolView.BattRemain);

			IntPtr hDevNotify;
			// Every registration result is added, including IntPtr.Zero when one fails, so the
			// list holds six handles, or seven with a battery.
			lhNotifyHandle = new List<IntPtr>();

			// Each notification goes to this window's Handle; a failure is logged and start-up
			// continues.
			hDevNotify = NativeMethods.RegisterPowerSettingNotification(
				Handle, ref NativeMethods.GUID_ACTIVE_POWERSCHEME, 0);
			if (hDevNotify == IntPtr.Zero)
			{ LogError("fmBar(): RegisterPowerSettingNotification(ACTIVE_POWERSCHEME)", sWin32Error()); }
			lhNotifyHandle.Add(hDevNotify);

			// 輝度
			hDevNotify = NativeMethods.RegisterPowerSettingNotification(
				Handle, ref NativeMethods.GUID_DEVICE_POWER_POLICY_VIDEO_BRIGHTNESS, 0);
			if (hDevNotify == IntPtr.Zero)
			{ LogError("fmBar(): RegisterPowerSettingNotification(DEVICE_POWER_POLICY_VIDEO_BRIGHTNESS)", sWin32Error()); }
			lhNotifyHandle.Add(hDevNotify);

			// CPU情報, PROCESSOR_THROTTLE
			hDevNotify = NativeMethods.RegisterPowerSettingNotification(
				Handle, ref NativeMethods.GUID_PROCESSOR_THROTTLE_MINIMUM, 0);
			if (hDevNotify == IntPtr.Zero)
			{ LogError("fmBar(): RegisterPowerSettingNotification(PROCESSOR_THROTTLE_MINIMUM)", sWin32Error()); }
			lhNotifyHandle.Add(hDevNotify);

			hDevNotify = NativeMethods.RegisterPowerSettingNotification(
				Handle, ref NativeMethods.GUID_PROCESSOR_THROTTLE_MAXIMUM, 0);
			if (hDevNotify == IntPtr.Zero)
			{ LogError("fmBar(): RegisterPowerSettingNotification(PROCESSOR_THROTTLE_MAXIMUM)", sWin32Error()); }
			lhNotifyHandle.Add(hDevNotify);

			hDevNotify = NativeMethods.RegisterPowerSettingNotification(
				Handle, ref NativeMethods.GUID_SYSTEM_COOLING_POLICY, 0);
			if (hDevNotify == IntPtr.Zero)
			{ LogError("fmBar(): RegisterPowerSettingNotification(SYSTEM_COOLING_POLICY)", sWin32Error()); }
			lhNotifyHandle.Add(hDevNotify);

			// GUID_VIDEO_POWERDOWN_TIMEOUT タイムアウト
			hDevNotify = NativeMethods.RegisterPowerSettingNotification(
				Handle, ref NativeMethods.GUID_VIDEO_POWERDOWN_TIMEOUT, 0);
			if (hDevNotify == IntPtr.Zero)
			{ LogError("fmBar(): RegisterPowerSettingNotification(GUID_VIDEO_POWERDOWN_TIMEOUT)", sWin32Error()); }
			lhNotifyHandle.Add(hDevNotify);

			// Battery percentage is registered only when a battery exists.
			if (bBattery)
			{
				hDevNotify = NativeMethods.RegisterPowerSettingNotification(
					Handle, ref NativeMethods.GUID_BATTERY_PERCENTAGE_REMAINING, 0);
				if (hDevNotify == IntPtr.Zero)
				{ LogError("fmBar(): RegisterPowerSettingNotification(BATTERY_PERCENTAGE_REMAINING)", sWin32Error()); }
				lhNotifyHandle.Add(hDevNotify);

			}
			#endregion

			// A non-repeating no-sound entry is dropped at start-up by resetting the index to -1;
			// a repeating one is kept.
			if (oNoSound.iNoSound >= 0)
			{
				if (!oNoSound.oItems[oNoSound.iNoSound].Repeat)
				{
					oNoSound.iNoSound = -1;
				}
			}
			#region 吹き出し
			oTooltipA = new TooltipA();
			oTooltipA.Font = SystemFonts.MessageBoxFont;

			// Marks the tooltip window each time it is shown.
			oTooltipA.Shown += delegate
			{
				SetUSERDATA(oTooltipA.Handle, EUserData.TooltipA);
			};

			loContextMenu.Add(oTooltipA.ctmTooltip);
			oTooltipA.ctmTooltip.Opening += ctmTooltipOpening;
			oTooltipA.ctmTooltip.Closed += ctmTooltipClosed;
			oTooltipA.ctmTooltip.ItemClicked += ctmTooltipItemClicked;
			// Clearing Tag on hide leaves no owner recorded for the next show.
			oTooltipA.onHide = delegate
			{
				oTooltipA.Tag = null;
			};
			oTooltipA.KeyUp += TooltipA_KeyUp;

			oTooltipA.bNiParam = oOther.bNiParam;
			// Without saved parameters, InitTtParameter builds defaults; otherwise both the form
			// and notify-icon parameter sets are taken from settings.
			if (oOther.oTtParam == null)
			{
				InitTtParameter(true, true);
			}
			else
			{
				oTooltipA.oTtParam = oOther.oTtParam;
				oTooltipA.oTtParamNi = oOther.oTtParamNi;
			}
			if ((oVolView.eStatus & EnumStatus.Log) != 0)
			{
				SetStatusLog();
			}

			if (oVolView.ShowKeyList != EnumKeyList.Hide)
			{
				SetKeyListTooltip();
			}

			oTooltipA.SetTooltip(niSound, onShowNotifyIcon);
			oTooltipA.SetTooltip(niCpuMax, onShowNotifyIcon);
			oTooltipA.MouseLoc = oOther.eMouseLoc;
			oTooltipA.InMouse = oOther.bInMouse;
			oTooltipA.InMousePixcels = oOther.iInMouse;
			#endregion

			// These instances are not stored here.
			new fmMeter();
			new fmPreference();
			new fmReciever();

			oAniCursor = new AniCursor(tmCursor, oOther.MouseMoveSpeed, oOther.MouseMoveInterval, cdDragMoveMin);

			#region 自動開始
			// Start always tries to turn automatic mode on; Revert does so only if it was on at
			// the last exit and the scene has entries. If it is still off and Resume is set, a
			// delayed restart is scheduled.
			if (oVolTime.Start == VolTime.EnumStart.Start)
			{
				SwitchAuto("Start", oVolTime.StartStartCurrent);
			}
			else if (oVolTime.Start == VolTime.EnumStart.Revert)
			{
				if (oVolTime.ExitState && bReadyAuto())
				{
					SwitchAuto("Start", oVolTime.StartStartCurrent);
				}
			}
			if (!bVolAuto)
			{
				if (oVolTime.Resume)
				{
					ScheduleResumeAuto();
				}
			}
			#endregion

			#region FmBar Initializing
			// Seconds become milliseconds, rounded to nearest: 0.25 gives 250.5, cast to 250.
			tmStatus.Interval = (int)(oVolView.StatusTime * 1000 + 0.5);
			tmMaster.Interval = (int)(oVolBar.MasterTime * 1000 + 0.5);
			tmSaver.Interval = (int)(oVolSilent.DetectSaverInterval * 1000 + 0.5);
			tmTopMost.Interval = (int)(oVolView.TopMostInterval * 1000 + 0.5);
			tmPowerScheme.Interval = (int)(oOther.PowerSchemeListInterval * 1000 + 0.5);

			//# Volume Current

			decimal deCurrent;
			// If the current level is above the limit, the limit is raised to the top:
			// -DecibelNormal in dB mode, 100 otherwise. This writes to oFmPref.nudVolLimit, so it
			// must follow the fmPreference creation above.
			deCurrent = (decimal)fCurrentLevel(ciMaster, bBar_dB, true, true);
			if (deCurrent > oOther.VolLimit)
			{
				DateTime dtLimit = DateTime.Now;
				string sMemo = "音量が制限値より大きいので制限解除";
				string sItem = $"現在値 {deCurrent}, 制限値 {oOther.VolLimit}";
				WriteStatus(dtLimit, EnumFlag.Other, sMemo);
				Log(dtLimit, EnumFlag.Other, sMemo, sItem);
				oFmPref.nudVolLimit.Value = (bBar_dB) ? -oVolNum.DecibelNormal : 100;
			}

			SetLimitValue();

			LimitMinimumVolume();

			// Records the level found at start as the first history entry, tagged AtStart.
			UpdateVolHistory(new SetVolumeMute { Level = fCurrentLevel(-3, null, false, false), Request = EnumRequest.AtStart });

			#region ツイキー
			Library.Util.bMenuShortcut = oOther.ShortCut;
			Library.Util.sMenuSpaceSc = csMenuSpace;
			ctPowerScheme.ItemClicked += ctMenuPowerSchemeClicked;
			#endregion

			ScreenSaver.dlgChanged = UpdateViewSaver;

			#region リストファイル作成
			// With no list file, a non-zero master level sets DeltaIndex to 0 and saves the
			// balance; with list files, a valid DeltaIndex is reapplied by UpdateDelta.
			if (Params.lsIniFile.Count == 0)
			{
				float fLevel = fCurrentLevel(ciMaster, false, false, true);
				if (fLevel != 0)
				{
					oVolBar.DeltaIndex = 0;
					bSaveRestoreBalance(true, oVolBar.DeltaIndex, null, cfLevelZero);
				}
			}
			else if (oVolBar.DeltaIndex >= 0)
			{
				UpdateDelta();
			}
			#endregion
			#endregion

			eRetCode = EnumRetCode.Success;
		}// end fmBar()
		#endregion コンストラクタ

		#region Property - 個別
		/// <summary>
		/// Read-only; in this code only AutoOn and AutoOff change _bVolAuto.
		/// </summary>
		internal static bool bVolAuto
		{
			get { return _bVolAuto; }
		}
		#endregion

		#region 個別
		#region 個別 - 自動指定時刻

		internal static void AutoOn(string sInfo)
		{
			AutoOn(oVolTime.StartCurrent, sInfo);
		}

		/// <summary>
		/// Does nothing if already on or if the scene has no entries. With bCurrent, the schedule's
		/// current setting is applied first, with its start message. StartAuto then arms the timers
		/// before the flag, button, view and meter are updated.
		/// </summary>
		internal static void AutoOn(bool bCurrent, string sInfo)
		{
			if (bVolAuto) { return; }
			if (!bReadyAuto()) { return; }

			if (bCurrent) { SetCurrentAuto(sInfo, bStartMsg: true); }

			StartAuto();
			_bVolAuto = true;
			UpdateAutoButton(_bVolAuto);
			oFmBar.UpdateViewStateChanged(false);

			fmMeter.UpdateMeterAck(bUpdate: true, EnumAck.State);
		}

		/// <summary>
		/// StopAuto stops only tmVolAuto; tmAtInform is left as it is.
		/// </summary>
		internal static void AutoOff()
		{
			if (!bVolAuto) { return; }

			StopAuto();
			_bVolAuto = false;
			UpdateAutoButton(_bVolAuto);
			oFmBar.UpdateViewStateChanged(false);

			fmMeter.UpdateMeterAck(bUpdate: true, EnumAck.State);
		}

		/// <summary>
		/// Stops both timers, finds the next entry after now, may announce entries that are close,
		/// and then arms tmVolAuto for that entry. If InformNext is not Unchecked, it also arms
		/// tmAtInform DispNextTime minutes before the first entry beyond that window.
		/// </summary>
		internal static void StartAuto(bool bNotImedInform = false)
		{

			if (oFmBar.tmVolAuto.Enabled) { oFmBar.tmVolAuto.Stop(); }
			if (oFmBar.tmAtInform.Enabled) { oFmBar.tmAtInform.Stop(); }

			var dtBefNow = DateTime.Now;
			FetchAtNext(out tsTimerSpan, out oTimerActTime, dtBefNow.TimeOfDay);

			double dSpanMin = (double)oVolTime.DispNextTime;
			// The immediate notice is skipped when the caller asks, while silent (Silent or
			// SilentA), or when InformNext is Unchecked.
			if (!bNotImedInform && eState != EnumState.Silent && eState != EnumState.SilentA && oVolTime.InformNext != CheckState.Unchecked)
			{
				bool bInforming = false;
				TimeSpan tsImmInformActTime = tsTimerSpan;
				TimeSpan tsTmp = tsImmInformActTime;

				// Walks forward through schedule entries that fall within DispNextTime minutes of
				// now, keeping the last such entry in tsTmp. The loop ends when FetchAtNext
				// returns an entry at least that far ahead, or comes back to the first one.
				while (true)
				{
					// Times of day wrap at midnight: an entry at 00:10 seen at 23:50 gives -1420
					// minutes, plus 1440 gives 20.
					double dDiff = (tsImmInformActTime - DateTime.Now.TimeOfDay).TotalMinutes;
					if (dDiff < 0)
					{
						dDiff += 1440.0;
					}
					if (dDiff >= dSpanMin) { break; }

					bInforming = true;
					tsTmp = tsImmInformActTime;
					FetchAtNext(out tsImmInformActTime, out _, tsTmp);
					// Stops on wrapping back to the first entry, so a schedule whose entries all
					// fall inside the window ends after one pass.
					if (tsImmInformActTime == tsTimerSpan) { break; }

					dtBefNow = DateTime.Now;
				}
				if (bInforming)
				{
					InformAtSchedule(tsTmp, dtBefNow, false);
				}
			}

			eTimerAuto = EnumTimerAuto.Action;
			// With the next entry at 07:00 and now 06:59:30, this is 30000 ms. An entry at or
			// before now, say 06:00 seen at 06:30, gives a negative value, and one day (86400000
			// ms) is added, giving 23.5 hours.
			int iInterval = (int)(tsTimerSpan - dtBefNow.TimeOfDay).TotalMilliseconds;
			if (iInterval <= 0) { iInterval += 86400000; }
			oFmBar.tmVolAuto.Interval = iInterval;
			oFmBar.tmVolAuto.Start();

			if (oVolTime.InformNext != CheckState.Unchecked)
			{
				// The search starts DispNextTime minutes ahead, wrapping past midnight. With 5
				// minutes, now 10:00 and the next entry from 10:05 at 10:30, the timer fires at
				// 10:25, after 25 minutes.
				FetchAtNext(out TimeSpan tsInform, out TimeAct oInform, dtBefNow.AddMinutes(dSpanMin).TimeOfDay);
				oFmBar.tsInformActTime = tsInform;
				oFmBar.oInformActTime = oInform;
				iInterval = (int)(tsInform - TimeSpan.FromMinutes(dSpanMin) - dtBefNow.TimeOfDay).TotalMilliseconds;
				if (iInterval <= 0) { iInterval += 86400000; }
				oFmBar.tmAtInform.Interval = iInterval;
				oFmBar.tmAtInform.Start();
			}
		}// end private static void StartAuto

		private static void StopAuto()
		{
			if (oFmBar.tmVolAuto.Enabled) { oFmBar.tmVolAuto.Stop(); }
			eTimerAuto = EnumTimerAuto.None;
		}// end private static void StopAuto()

		/// <summary>
		/// Logs the end only if bLogStatus is set, then takes the caller's state and turns
		/// automatic mode off. A resume is scheduled only if Resume is set and the new state is not
		/// Silent.
		/// </summary>
		internal static void CancelAuto(DateTime dtDate, EnumState eSts, string sInfo, bool bLogStatus = true)
		{
			if (!bVolAuto) { return; }

			if (bLogStatus)
			{
				string sMemo = "終了";

				Log(dtDate, EnumFlag.Auto, sMemo, sInfo, eSts);

				WriteStatus(dtDate, EnumFlag.Auto, sMemo);
			}

			eState = eSts;
			AutoOff();

			if (oVolTime.Resume)
			{
				if (eState != EnumState.Silent)
				{ ScheduleResumeAuto(); }
			}
		}


		/// <summary>
		/// False for a negative scene index or a scene with no time entries; AutoOn, SwitchAuto and
		/// Revert start all depend on this check.
		/// </summary>
		internal static bool bReadyAuto()
		{
			int idxScene = oVolTime.SceneIndex;
			if (idxScene < 0) { return false; }

			return (oVolTime.ListScene[idxScene].TimeList.Count > 0);
		}

		private static void SwitchAuto(string sInfo)
		{
			SwitchAuto(sInfo, oVolTime.StartCurrent);
		}

		/// <summary>
		/// Toggles automatic mode. Turning off maps SilentA to Silent, unless SilentCancel is set,
		/// and anything else to Manual. Turning on maps Silent to SilentA, unless SilentCancel is
		/// set, and anything else to Auto. If the scene has no entries, nothing changes. The start
		/// is logged here only when bCurrent is false.
		/// </summary>
		private static void SwitchAuto(string sInfo, bool bCurrent, bool bAck = false)
		{
			DateTime dtNow = DateTime.Now;
			string sMemo;

			if (bVolAuto)
			{
				sMemo = "終了";

				Log(dtNow, EnumFlag.Auto, sMemo, sInfo, EnumState.Manual);

				WriteStatus(dtNow, EnumFlag.Auto, sMemo);
				if (eState == EnumState.SilentA)
				{
					if (!oVolSilent.SilentCancel)
					{
						eState = EnumState.Silent;
					}
					else
					{
						eState = EnumState.Manual;
					}
				}
				else
				{
					eState = EnumState.Manual;
				}
				AutoOff();

				if (oVolTime.Resume)
				{
					ScheduleResumeAuto();
				}
			}
			else
			{
				if (bReadyAuto())
				{
					if (eState == EnumState.Silent)
					{
						if (!oVolSilent.SilentCancel)
						{
							eState = EnumState.SilentA;
						}
						else
						{
							eState = EnumState.Auto;
						}
					}
					else
					{
						eState = EnumState.Auto;
					}

					if (!bCurrent) //通常
					{
						sMemo = "開始 " + oVolTime.ListScene[oVolTime.SceneIndex].SceneName;

						Log(dtNow, EnumFlag.Auto, sMemo, sInfo, EnumState.Auto);

						WriteStatus(dtNow, EnumFlag.Auto, sMemo);
					}
					AutoOn(bCurrent, sInfo);
				}
			}
			// The meter is told of the new state only when the caller asks for it.
			if (bAck)
			{
				fmMeter.UpdateMeterAck(bUpdate: false, EnumAck.State);
			}
		}// end private static void SwitchAuto(string sInfo, bool bCurrent, bool bAck)

		/// <summary>
		/// Reuses tmVolAuto with mode Start so its tick can tell a resume from a schedule entry.
		/// ResumeTime is in minutes: 2.5 gives 150000.5, cast to 150000 ms.
		/// </summary>
		internal static void ScheduleResumeAuto()
		{
			if (oFmBar.tmVolAuto.Enabled) { oFmBar.tmVolAuto.Stop(); }
			eTimerAuto = EnumTimerAuto.Start;
			oFmBar.tmVolAuto.Interval = (int)((double)oVolTime.ResumeTime * 60 * 1000 + 0.5);
			oFmBar.tmVolAuto.Start();
		}// end internal static void ScheduleResumeAuto()

		#endregion 個別時刻

		internal static int iChansCount
		{
			get { return _iChansCount; }
			set
			{
				_iChansCount = value;
			}
		}
		/// <summary>
		/// Read from the device on each access, so it shows mute changes made outside this program.
		/// </summary>
		internal static bool bMuteNow
		{
			get { return oDevice.AudioEndpointVolume.Mute;}
		}
		#endregion

		/// <summary>
		/// setnでスライダー確定時のデクリメント/インクリメント幅
		/// </summary>
		internal static decimal[] ddeClickStep;

		#region オブジェクト
		internal static MMDeviceEnumerator oDeviceEnum;

		internal static Bitmap oComboBoxMark;
		#endregion
		/// <summary>
		/// Holds the handle returned by SuspendResume.RegisterNotification in the constructor.
		/// </summary>
		private static IntPtr pwrHandle = IntPtr.Zero;

		#region コントロール
		private System.ComponentModel.IContainer components;
		private Panel pnButton;
		internal Label lbLevel;
		private ContextMenuStrip ctMenuStripNi;
		private ToolStripMenuItem dummyToolStripMenuItem;
		private ToolStripMenuItem dummyToolStripMenuItem1;
		internal ProgressBarEx pbeBar;
		internal ContextMenuStrip ctMenuStripFm;
		internal NotifyIcon niSound;
		internal Timer tmStatus;
		internal PlainBorderPainter plainBorderPainter;
		internal Label lbVolLimit;
		internal GradientGlossPainter gradientGlossPainter;
		internal Button btLower;
		internal Timer tmVolAuto;
		internal Label lbCursor;
		private Label lbLevelBar;
		internal Label lbStatus;
		internal Timer tmHotKey;
		private Timer tmMaster;
		private Timer tmFade;
		internal Timer tmSaver;
		private Timer tmAtInform;
		internal PlainBackgroundPainter plainBackgroundPainter;
		internal PlainProgressPainter plainProgressPainter;
		private Timer tmTopMost;
		private Timer tmCursor;
		internal Label lbVolMin;
		internal Button btUpper;
		private ToolStripMenuItem dummyToolStripMenuItem2;
		private ToolStripMenuItem dummyToolStripMenuItem3;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripMenuItem toolStripMenuItem5;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripMenuItem toolStripMenuItem7;
		private ToolStripMenuItem toolStripMenuItem8;
		private Timer tmPowerScheme;
		private ContextMenuStrip ctPowerScheme;
		internal NotifyIcon niCpuMax;
		private Timer tmBarObject;
		private ComboBox cmbMark;
		private Timer tmMuteTime;
		private Label lbForSize;
		#endregion
	}
}
