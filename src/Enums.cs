// Enums of the program (no other file defines them), and a few "phantom" names: static classes of
// constants of the type the code compares them with (a field of one type against a name that reads as
// another enum).
using System.Windows.Forms;

namespace EeSilent
{
    /// <summary>Commands: exactly the 405 entries of Params.saCommand, in its order (no aliases: Main
    /// checks Enum.GetNames(typeof(EnumCmd)).Length == saCommand.Length). ToString() is the ini key.</summary>
    internal enum EnumCmd
    {
        /*  0*/ Nop, KUp, KUpShift, KUpCtrl, KUpAlt, KDown, KDownShift, KDownCtrl, KDownAlt, KMin, KMax, KShow,
        /* 12*/ KHide, KShowHide, KShortA, KShortB, KRevertLT, KRevertRT, KRevertLB, KRevertRB, KRevertSize,
        /* 21*/ KRevertLocSize, KSaveLocSize, KPreference, KHelp, ObjectSound, ObjectBright, ObjectCpu, ObjectCpuMin,
        /* 29*/ ObjectCpuMax, SwitchObjectA, SwitchObjectB, Mute, UnMute, MuteUnMute, MuteTime, ShowSound,
        /* 37*/ ShowHideSound, ShowShortA, ShowShortB, SaveBar, RevertBarLT, RevertBarRT, RevertBarLB, RevertBarRB,
        /* 45*/ RevertBarSize, RevertBarLocSize, Master, Channel0, Channel1, Channel2, Channel3, Channel4, Channel5,
        /* 54*/ Channel6, Channel7, Channel8, Channel9, UpSound, UpShiftSound, UpCtrlSound, UpAltSound, DownSound,
        /* 63*/ DownShiftSound, DownCtrlSound, DownAltSound, UpMaster, UpShiftMaster, UpCtrlMaster, UpAltMaster,
        /* 70*/ DownMaster, DownShiftMaster, DownCtrlMaster, DownAltMaster, MinMaster, MaxMaster, UpBright,
        /* 77*/ UpShiftBright, UpCtrlBright, UpAltBright, DownBright, DownShiftBright, DownCtrlBright, DownAltBright,
        /* 84*/ UpCpuMin, UpShiftCpuCpuMin, UpCtrlCpuMin, UpAltCpuCpuMin, DownCpuMin, DownShiftCpuMin,
        /* 90*/ DownCtrlCpuMin, DownAltCpuMin, UpCpuMax, UpShiftCpuCpuMax, UpCtrlCpuMax, UpAltCpuCpuMax, DownCpuMax,
        /* 97*/ DownShiftCpuMax, DownCtrlCpuMax, DownAltCpuMax, ShowBrightness, ShowHideBrightness, ShowBrightnessA,
        /*103*/ ShowBrightnessB, ShowCpuMin, ShowHideCpuMin, ShowCpuMinA, ShowCpuMinB, ShowCpuMax, ShowHideCpuMax,
        /*110*/ ShowCpuMaxA, ShowCpuMaxB, ShowBarEach, ShowBarEachChOn, ShowBarEachChOff, HideBarEach,
        /*116*/ ShowHideBarEach, SaveBarEach, RevertEachLT, RevertEachRT, RevertEachLB, RevertEachRB, RevertEachSize,
        /*123*/ RevertEachLocSize, BarEachEachChOnOff, ResetBalanceMax, ResetBalanceMin, ShowBalance, HideBalance,
        /*129*/ ShowHideBalance, SaveBalance0, SaveBalance1, SaveBalance2, SaveBalance3, SaveBalance4, SaveBalance5,
        /*136*/ SaveBalance6, SaveBalance7, RestoreBalance0, RestoreBalance1, RestoreBalance2, RestoreBalance3,
        /*142*/ RestoreBalance4, RestoreBalance5, RestoreBalance6, RestoreBalance7, RestoreBaranceDelta, SaveZeroOn,
        /*148*/ SaveZeroOff, SaveZeroOnOff, Delta0, Delta1, Delta2, Delta3, Delta4, Delta5, Delta6, Delta7, DeltaOff,
        /*159*/ BackVolume, ClearVolHistory, BarDecibel, BarLinear, BarDecibelLinear, FixColorOnOff, GlossBarOnOff,
        /*166*/ ShowMeter, HideMeter, ShowHideMeter, SaveMeter, RevertMeterLT, RevertMeterRT, RevertMeterLB,
        /*173*/ RevertMeterRB, RevertMeterSize, RevertMeterLocSize, Stereo, Monaural, StereoMonaural, MonauralAutoOn,
        /*180*/ MonauralAutoOff, MonauralAutoOnOff, ShowAckMeter, PeakHoldOn, PeakHoldOff, PeakHoldOnOff, ResetPeak,
        /*187*/ ResetPeak0, ResetPeak1, ShowPeakMax, MeterDecibel, MeterLinear, MeterDecibelLiner, HideLevelOn,
        /*194*/ HideLevelOff, GlossMeterOnOff, RevertSilent, CancelSilent, SetSilent, SwitchSilent, ClearSilentLog,
        /*201*/ SilentPowerOn, SilentSaverOn, SilentLockOn, SilentSuspendOn, SilentSessionEndOn, SilentResumeOn,
        /*207*/ SilentAllOff, SilentPowerOff, SilentSaverOff, SilentLockOff, SilentSuspendOff,
        /*212*/ SilentSessionEndOff, SilentResumeOff, ShowSilentNoSound, Preset0, Preset1, Preset2, Preset3,
        /*219*/ Preset4, Preset5, Preset6, Preset7, Preset8, Preset9, PresetMaster0, PresetMaster1, PresetMaster2,
        /*228*/ PresetMaster3, PresetMaster4, PresetMaster5, PresetMaster6, PresetMaster7, PresetMaster8,
        /*234*/ PresetMaster9, PresetSetCur0, PresetSetCur1, PresetSetCur2, PresetSetCur3, PresetSetCur4,
        /*240*/ PresetSetCur5, PresetSetCur6, PresetSetCur7, PresetSetCur8, PresetSetCur9, PresetSetCurPart0,
        /*246*/ PresetSetCurPart1, PresetSetCurPart2, PresetSetCurPart3, PresetSetCurPart4, PresetSetCurPart5,
        /*251*/ PresetSetCurPart6, PresetSetCurPart7, PresetSetCurPart8, PresetSetCurPart9, AutoOn, AutoCurrent,
        /*257*/ AutoNext, AutoOff, AutoOnOff, DoCurrent, InformNext, Scene0, Scene1, Scene2, Scene3, Scene4, Scene5,
        /*268*/ Scene6, Scene7, Scene8, Scene9, Limit0, Limit1, Limit2, Limit3, Limit4, Limit5, Limit6, Limit7,
        /*280*/ Limit8, Limit9, SwitchLimit, FadeManOn, FadeManOff, FadeManOnOff, FadeMuteOn, FadeMuteOff,
        /*288*/ FadeMuteOnOff, FadeAutoOn, FadeAutoOff, FadeAutoOnOff, AudioDevD, AudioDevDR, AudioDevDC, AudioDevR0,
        /*296*/ AudioDevR1, AudioDevR2, AudioDevR3, AudioDevR4, AudioDevR5, AudioDevR6, AudioDevR7, AudioDevC0,
        /*304*/ AudioDevC1, AudioDevC2, AudioDevC3, AudioDevC4, AudioDevC5, AudioDevC6, AudioDevC7, CoolingPassive,
        /*312*/ CoolingActive, CoolingSwitch, PowerBalance, PowerLowPower, PowerHightPerf, PowerCustom0,
        /*318*/ PowerCustom1, PowerCustom2, PowerCustom3, PowerCustom4, PowerCustom5, PowerCustom6, PowerCustom7,
        /*325*/ NoSoundSet0, NoSoundSet1, NoSoundSet2, NoSoundSet3, NoSoundSet4, NoSoundSet5, NoSoundSet6,
        /*332*/ NoSoundSet7, NoSoundUnset, FixFontSizeOnOff, KeepInAreaOnOff, ExtendMenuOnOff, MenuScOnOff,
        /*338*/ MenuFontSwitch, HideUnitOnOff, KeepBrightSw, StepUpDownOnOff, IconSoundHide, IconSoundNumber,
        /*344*/ IconSoundImage, IconSoundFixed, IconCpuMaxShow, IconCpuMaxHide, IconCpuMaxShowHide,
        /*349*/ TitlebarIconSound, TitlebarIconCpuMax, TitlebarIconFixed, IconTooltipHide, IconTooltipEach,
        /*354*/ IconTooltipEachBoth, IconTooltipBoth, CommandKey, HotKey, Preference, HidePref, ShowHidePref,
        /*361*/ Customize, ListCmdKey, ListHotKey, ListKey, Help, HelpBarSound, HelpBarBright, HelpBarCpu,
        /*369*/ HelpBarEach, HelpMeter, HelpPrefBar, HelpPrefMeter, HelpSilent, HelpPreset, HelpAuto, HelpNoSound,
        /*377*/ HelpOther, HelpCmdKey, HelpHotKey, About, ShowStatusLog, CopyStatus, ClearStatus, ClearStatusLog,
        /*385*/ ShowLog, HideLog, ShowHideLog, Standby, Hibernate, Logoff, Shutdown, Reboot, Reset, Restart, Exit,
        /*396*/ Run0, Run1, Run2, Run3, Run4, Run5, Run6, Run7, HotKeyRecover
    }

    // Bar kind. Channel numbers are cast to EnumBar (channel n = n, master = -1 = ciMaster), so every
    // named bar is below -1, and anything above LastBar (master, channels) counts as the sound bar.
    // A tray icon shows the bar of its own object.
    internal enum EnumBar
    {
        None = -10, Each, Cpu, Memory, CpuMin, CpuMax, Bright, Sound, LastBar, Master,
        NotifyIconSound = Sound, NotifyIconCpuMax = CpuMax,
    }

    // One bit each (a log filter is "Flag = n"; 255 is kept free as "no row"); ini text joins names with '|'.
    [System.Flags] internal enum EnumFlag { None = 0, Manual = 1, Silent = 2, Auto = 4, Preset = 8, External = 16, Program = 32, Other = 64, Mask = 127 }

    // Colour slot in the 7-entry FgColor/BgColor arrays (6 in oVolNum): 0-2 manual/auto/silent, 3-5 with
    // FixColor (EnumColor), 6 the each-bar window. SilentA is painted with the Silent slot.
    internal enum EnumState { Manual, Auto, Silent, SilentA, Off, Cancel }
    internal enum EnumColor { Sound = 3, Bright, Cpu }
    internal enum EnumBarEach { Volume = 3, Bright, CpuMax, FmBarEach }
    internal enum EnumGeneColorParam { Dark = 0 }  // GeneColorParam[0]: brightness below it is dark

    // Combo orders: cmbAt*/cmbPs* (none, set, +/-, at most, at least), cmbSilentLevel (none, set, at most, decrease).
    internal enum EnumActLevel { NoAct, Set, Increase, Below, Above, Nop = NoAct, NoAction = NoAct, All = NoAct }
    internal enum EnumSilentLevel { No, Set, Bellow, Decrease, Nop = No }
    internal enum EnumActMute { NoAct, Mute, Unmute, Nop = NoAct }
    internal enum EnumActCoolingPolicy { NoAct, Passive, Active, Nop = NoAct }

    // cmbBarStart: 0 hidden, 1-4 one bar, 5-9 each-bar window and no bar / bar 1-4 (Bar - 5, as the ini writes it), 10 revert.
    internal enum EnumBarState { Hide, Sound, Bright, CpuMin, CpuMax, Each, ShowMini = Each, Revert = 10, No = Hide }

    // Bit values: fmMeter.RevertLocAndSize has LeftTop|RightBottom etc. as distinct case labels.
    internal enum EnumClose { None = 0, LeftTop = 1, RightTop = 2, LeftBottom = 4, RightBottom = 8, Size = 16, LocAndSize = LeftTop | Size, No = None }
    // Bar = the status line on the bar (RealTime); InformIcon = balloon of the tray icon.
    [System.Flags] internal enum EnumStatus { None = 0, Log = 1, RealTime = 2, InformIcon = 4, Bar = RealTime, Both = Log | RealTime }

    // ManFlag / FaderFlag are tested with '&': Man* carry ManFlag, the fader's own requests FaderFlag.
    [System.Flags]
    internal enum EnumRequest
    {
        Direct = 0, AtStart, Silent, Wheel, Key, KeyCmd, External, Auto, Click, RevertSilent, Mute, UnMute, Preset,
        Balance, HotKey, CommandLine, SecondProcess, Edge,
        ManFlag = 0x100, ManOther = ManFlag | 1, ManStep = ManFlag | 2, ManMuteOn = ManFlag | 3, ManMuteOff = ManFlag | 4,
        FaderFlag = 0x200, Fader = FaderFlag | 1, FadeComplete = FaderFlag | 2,
    }

    [System.Flags] internal enum EnumTarget { Bar = 1, Meter = 2, BarEach = 4, Icon = 8, Pref = 16, All = 31 }

    // Menu tag: the action above bit 20, the scheme (or cooling policy: 0 passive, 1 active) index in the low 20 bits.
    internal enum EnumPowerMenu
    {
        Activate = 0x100000, Cooling = 0x200000, ActiveCooling = Cooling + 1, Edit = 0x300000, Delete = 0x400000,
        ReName = 0x500000, ReDescri = 0x600000, Restore = 0x700000, Duplicate = 0x800000, ActMask = 0x7FF00000,
    }
    // Kinds above AcDc refresh the CPU icon tooltip; HasIntData marks a 4-byte integer payload.
    internal enum EnumPowerChanged
    {
        None, SchemeList, Scheme, AcDc, Unknown, HasIntData = 0x10,
        VideoOff = HasIntData | 1, Bright = HasIntData | 2, CpuMin = HasIntData | 3, CpuMax = HasIntData | 4,
        Cooling = HasIntData | 5, BattRemain = HasIntData | 6,
    }
    [System.Flags] internal enum EnumSchemeItem { DisableActive = 1, CheckedActive = 2, DisableCustom = 4, DisableStandard = 8 }
    [System.Flags] internal enum EExtSchemeChg { Inform = 1, Back = 2, Restore = 4, Max = 7 }  // stored as 0..7
    internal enum EKeepBright { Back, SetAllScheme }

    // cmbFadeMuteM/A: 0 none, 1 fade on mute (EnumMB.On), 2 fade on unmute (EnumMB.Off), 3 both.
    // The fade-mute ON / OFF commands set Fade (both) / NoFade (none).
    internal enum EMuteFade { None = 0, Both = 3, NoFade = None, Fade = Both }

    internal enum EPref { Bar, Meter, Silent, Preset, Auto, NoSound, Other, Current }  // = tab order; Current: the page shown
    // ToString() is the PDF named destination; Top (= None) opens the PDF without one.
    internal enum EHelp
    {
        Top, Index, BarSound, BarBright, BarCpu, EachBar, Meter, PrefBar, PrefMeter, Silent, Preset, Auto, NoSound, Other,
        CommandKey, HotKey, About, None = Top, none = Top, CmdKey = CommandKey, PrefNoSound = NoSound,
    }
    // GWL_USERDATA tag of each window (0 = none; the colour dialog uses 13).
    internal enum EUserData { About = 1, TooltipA, fmBar, fmBarEach, fmCmdHotKey, fmDialog, fmInputRun, fmInputText, fmLog, fmMeter }

    // (int) indexes oSilent[] in Params.saSilent order; None is no entry. The other names are the
    // entries the code means by them (suspend, and the session end that needs PermitRun to run programs).
    internal enum EnumSilent
    {
        PowerOffLine, ScreenSaver, Lock, Suspend, SessionEnd, Resume, None = -1,
        MainSuspend = Suspend, MainShutdown = SessionEnd, ByCpu = SessionEnd, Startup = SessionEnd,
    }
    // = Params.saNoSound order, and exactly as many values (GetValues().Length is compared with items).
    internal enum EnumNoSound { Program, Sleep, Hibernate, Logoff, Shutdown, Reboot }
    internal enum EnumNoSoundState { Off, Detect, Dialog, Execute }

    // Combo orders (cmbVolIcon, cmbIconTooltip, cmbIconTitlebar, cmbNumber, cmbMeterPeakNum, cmbBarObject,
    // cmbMouseMove, cmbClick*, cmbMeterPeakDate, cmbMeterAck, cmbMeterStart).
    internal enum EnumSoundIcon { No, Number, Image, Mono }
    internal enum EnumIconTt { None, Each, EachBoth, Both }
    internal enum EnumIconTitlebar { Sound, CpuMax, Fixed }
    // 0: own label left of the bar; every value but OutBar and None is drawn in the bar (no "InBar" value).
    internal enum EnumNumber { OutBar, BarLeft, BarCenter, BarRight, LevelLeft, LevelRight, None }
    internal enum EnumMeterNum { BarLeft, BarCenter, BarRight, Level, None }
    internal enum EnumBarObject { None, Sound, Bright, CpuMax, CpuMin }
    internal enum EnumMouseMove { NormalAndShort, OnlyShort, OnlyNormal, NoMove }
    internal enum EnumClick { None, Sound, SoundMaster, Bright, CpuMax, CpuMin, Bar, BarEach, Meter, Log, Preference, Mute, Auto, Restart, End }
    internal enum EnumPeakDate { Span, Secs, Date, SpanDate, SecsDate, SpanReset, SecsReset, DateReset, SpanDateReset, SecsDateReset, None }
    internal enum EnumShowAck { ShowEach, ShowEach2, ShowAuto, ShowAll, VolBar, VolBarUp, VolBarDown, VolBarLeft, VolBarRight, VolBarStack, NotShow }
    internal enum EnumShowStart { Hide, Show, Revert }

    internal enum EnumAck { None, Level, MuteLevel, Mute, State, VolBar, Limit, PowerScheme, Fixed }
    internal enum EnumCloseRequest { None, CloseOnly, IniUpdate }
    internal enum EnumCmdLineCmd { Error, Relative, Absolute, Below, Avobe, ChanVol }
    internal enum EnumShowShort { No, A, B, Open, None = No }
    internal enum EnumTimerAuto { None, Start, Action }
    internal enum EnumHotKey { HKDummy = (int)EnumCmd.HotKeyRecover }  // the hot key slot of the recovery key

    // Phantom names: constants of the type of the field they are compared with.
    static class EnumKeyList { internal const CheckState None = CheckState.Unchecked, Hide = None, No = None; }
    static class TitleMode { internal const CheckState None = CheckState.Unchecked; }
    static class EnumTtTitle { internal const CheckState None = CheckState.Unchecked, Hide = None; }
    static class EnumSaverMark { internal const CheckState NonSaver = CheckState.Unchecked; }
    static class ESEnum
    {
        internal static class Saver { internal const CheckState Off = CheckState.Unchecked; }
        internal static class eRestore { internal const CheckState No = CheckState.Unchecked; }
    }
    static class EnumPos7 { internal const EnumClose None = EnumClose.None; }
    static class EnumSound { internal const EnumSoundIcon MuteMm = EnumSoundIcon.No; }
    static class EnumIconVol { internal const EnumSoundIcon Off = EnumSoundIcon.No; }
    static class EnumIconSound { internal const EnumSoundIcon Hide = EnumSoundIcon.No; }
    static class EnumNIcon { internal const EnumSoundIcon No = EnumSoundIcon.No; }
    static class EnumIconTooltip
    {
        internal const EnumSoundIcon No = EnumSoundIcon.No;
        internal const EnumIconTt Off = EnumIconTt.None, Setting = EnumIconTt.None;
    }
    static class EnumIconT { internal const EnumIconTt None = EnumIconTt.None; }
    static class EShow { internal const EnumShowShort No = EnumShowShort.No; }
    static class EnumNoSoundAct { internal const EnumNoSound Program = EnumNoSound.Program; }
    static class EnumStartAuto { internal const Params.VolSetgs.VolTime.EnumStart NotDo = Params.VolSetgs.VolTime.EnumStart.NotStart; }
    static class EnumHotKeyRecover { internal const Params.VolSetgs.ClHotKeyRecover.EnumRecover None = Params.VolSetgs.ClHotKeyRecover.EnumRecover.None; }
    static class EnumMB { internal const EMuteFade On = (EMuteFade)1, Off = (EMuteFade)2; }  // fade bits of EMuteFade
}
