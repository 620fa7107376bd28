/*
 * Declares the preference form's fixed Japanese display texts, tooltip texts and numeric limits,
 * its shared static state, and the fields for its designer-built controls. Most state is static,
 * so every fmPreference instance shares it and it lasts beyond any single window. A few fields
 * belong to one window only: oPbIcons, oFmCmdHotKey, oDisplayArea and BoundsNormal. Fields marked
 * not-null (dcFlagStatus, dcFocus, oFmPref, oPref and the Vol* settings objects) are meant to be
 * read without null checks, which is why the two dictionaries are created in their static
 * initializers. The control fields have no initial values here, so they stay null until something
 * assigns them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Library;
using static Library.Util;
using static Library.NativeMethods;
using static EeSilent.Params.VolSetgs;

namespace EeSilent
{
    internal partial class fmPreference : Form
    {
        //定数
        //設定変更時のテキスト表記
        const string csManual = "手動";
        /// <summary>
        /// Means "automatic"; it is the counterpart of csManual just above, so a change label can
        /// show which of the two kinds applies.
        /// </summary>
        const string csAuto = "自動";
        /// <summary>
        /// Means "mute" or "silence", the same word the csTipRunParam help uses for the reason and
        /// level variables.
        /// </summary>
        const string csSilent = "消音";
        /// <summary>
        /// Means "volume".
        /// </summary>
        const string csSound = "音量";
        /// <summary>
        /// Means "brightness".
        /// </summary>
        const string csBright = "明るさ";
        /// <summary>
        /// Means "speed". The const name ties it to the CPU maximum, and the speed icon arrays
        /// below (oaIconCpuMaxControls) use the same word.
        /// </summary>
        const string csCpuMax = "速さ";
        /// <summary>
        /// Means "setting in progress".
        /// </summary>
        const string csSetting = "設定中";

        //透過おまかせ時のテキスト表記
        const string csTranspAll
              = "調節バーカーソル、ステータス表示、最大音量\r\n制限値の背景も透明にします。\r\n" +
                "音量数値表示の背景を透明にするには、以降の\r\n「ウィンドウ背景色と同じ」を設定します。";

        //実行ファイルパスのヒント表示
        internal const string csTipRunFile
                        = "実行ファイル、パラメータ欄では、環境変数も使用\r\nできます。（例）%WINDIR%\\notepad.exe";

        //カスタム変数のヒント表示
        const string csTipRunParam
                = "--- パラメータに使用可能な変数一覧 ---\r\n" +
                "REASON\t消音理由コード\r\nREASONJ\t消音理由\r\nLEVELC\t消音前の音量レベル\r\nLEVEL\t消音後音量レベル\r\n" +
                "MUTEC\t消音前のミュート状態\r\nMUTE\t消音後のミュート状態\r\nPID\tEeSilent のプロセスID" +
                "\r\n（$REASON$ のように $ で囲んで記入）";
        /// <summary>
        /// Offers a smaller variable list than csTipRunParam: only LEVEL, MUTE and PID, each
        /// written between $ signs. Unlike csTipRunParam it is internal, so other classes in the
        /// assembly can use the same text.
        /// </summary>
        internal const string csTipRunArgsHotKey
                = "--- パラメータに使用可能な変数一覧 ---\r\n" +
                "LEVEL\t音量レベル\r\nMUTE\tミュート状態\r\nPID\tEeSilent のプロセスID" +
                "\r\n（$REASON$ のように $ で囲んで記入）";

        /// <summary>
        /// Fixed limit of 125 that the name links to the meter's mono rate. As a const, every use
        /// sees the same value, and changing it changes them all.
        /// </summary>
        const int ciMeterMonoRateMax = 125;

        //シーン数の最大値
        const int ciMaxScene = 100;

        /// <summary>
        /// Length limit of 25 that the name links to a scene. It sits beside ciMaxScene, which caps
        /// the number of scenes at 100.
        /// </summary>
        const int ciSceneMaxLen = 25;

        //クラス変数
        //自分のEXEファイル名
        internal static string sMyName;

        //チェックボックスの状態格納
        //※null不可
        internal static Dictionary<CheckBox, EnumFlag> dcFlagStatus = new Dictionary<CheckBox, EnumFlag>();

        //システム音量アイコンラベル
        //※null不可
        static Label[] oLbIcons;

        /// <summary>
        /// Static control array, like the other grouped arrays here. It stays null until it is
        /// assigned, so code that reads it must run after that assignment.
        /// </summary>
        static Control[] oControlNotMain;

        //クラスのインスタンス
        //※null不可
        internal static fmPreference oFmPref;

        //フォーカス格納
        //※null不可
        internal static Dictionary<TabPage, Control> dcFocus = new Dictionary<TabPage, Control>();

        /// <summary>
        /// One shared Clock1Sec object. Because the field is static, a value stored here serves
        /// every fmPreference instance, not only the window that set it.
        /// </summary>
        static Clock1Sec oClock1Sec;

        //PictureBox配列
        PictureBox[] oPbIcons;

        //カバーラベル配列
        static Label[] oLbBtFgCover;
        /// <summary>
        /// Background counterpart of oLbBtFgCover. The designer declares three cover labels for
        /// each side, with the suffixes M, A and S, matching the M/A/S sets of color buttons.
        /// </summary>
        static Label[] oLbBtBgCover;

        //前景色ボタン配列
        static Button[] oaBtNumFgColor;

        //背景色ボタン配列
        static Button[] oaBtNumBgColor;

        //コマンド＆ホットキー設定画面クラスのインスタンス
        fmCmdHotKey oFmCmdHotKey = null;

        /// <summary>
        /// Static array of tab pages, named for the grid controls. The form declares four grids
        /// (dgvTime, dgvPreset, dgvSilent, dgvNoSound) and seven TabPageA pages, including tpOther.
        /// </summary>
        static TabPage[] tpaDataGridView;

        //速さアイコン切り替え対象配列
        static Control[] oaIconCpuMaxControls;

        //消音時配列
        static Control[] oaSilent, oaSilentProg, oaNoSound, oaNoSoundProg;

        /// <summary>
        /// Static group of controls named for the preset feature. Holding them in one array lets
        /// the whole group be passed or stored as a single value.
        /// </summary>
        static Control[] oaPreset;
        /// <summary>
        /// Static group of controls named for options, held the same way as oaPreset.
        /// </summary>
        static Control[] oaOptControl;

        //※null不可
        static VolBar oVolBar;
        /// <summary>
        /// First of eight static settings objects (bar, number, view, meter, time, silent, other,
        /// no-sound). The not-null note above covers the whole block, so code that reads them does
        /// not guard against null.
        /// </summary>
        static VolNum oVolNum;
        static VolView oVolView;
        static VolMeter oVolMeter;
        static VolTime oVolTime;
        static VolSilent oVolSilent;
        static Other oOther;
        /// <summary>
        /// Last of the settings block. Like the rest, a static value stored here stays for the life
        /// of the process and is not reset when a form instance closes.
        /// </summary>
        static NoSound oNoSound;

        //※null不可
        static VolPreference oPref;

        //画面最小サイズ
        static Size oMinimumSize;

        //Tooltip
        static TooltipA oTooltipA;

        //プリセット機能欄とタイマー機能リストの幅
        static int iWidthPreset, iWidthTime;

        //表示可能領域
        RECT oDisplayArea = new RECT();

        //通常画面サイズ復元用
        Rectangle? BoundsNormal;


        /// <summary>
        /// Confirmation text shown when both the volume icon and the speed icon would be hidden. It
        /// warns that with both hidden, notifications such as automatic-run, schedule and status
        /// notices can no longer be shown, and asks the user to confirm.
        /// </summary>
        private const string csIconHideBoth
            = "音量アイコンと速さアイコンの両方を非表示にすると\r\n通知することができなくなります。いいですか。\r\n\r\n" +
              "（自動実行通知、自動予定通知、ステータス通知、など）";


        #region 　フォーム上の要素
        /// <summary>
        /// Designer container for non-visual components. It is declared without a value, like every
        /// control field in this region.
        /// </summary>
        private IContainer components;
        private TextBox tbAtMemo;
        private DateTimePicker dtpTime;
        /// <summary>
        /// Close button. Unlike btSizeAndLocation below it is private, so only this partial class
        /// can reach it.
        /// </summary>
        private Button btClose;
        private Button btAtDelete;
        /// <summary>
        /// btAtNew, btAtMod, btAtDelete, btAtDeleteAct and btAtAddAct share the At prefix with
        /// tbAtMemo, dtpTime and the other At inputs declared around them.
        /// </summary>
        private Button btAtNew;
        private Label lbScene;
        private Label lbHeaderAuto;
        private Label lbHeaderSilent;
        private Label lbHeaderOther;
        private Label label23;
        private Label label7;
        private Label label22;
        private Label label18;
        private Label lbTime;
        private Label lbAtMemo;
        private Label lbLocSize;
        private Label lbBarBgColor;
        private Label lbNumFgColor;
        private Label lbBarFgColor;
        private Label lbHeaderBar;
        private Label lbNumBgColor;
        private Label lbVolLimit;
        private Label label24;
        private Label label21;
        private Label label19;
        /// <summary>
        /// Private button named for setting the silent values the same; it shares the Silent prefix
        /// with cxSilentMute and the run-program fields.
        /// </summary>
        private Button btSilentSame;
        private Label lbPsMemo;
        private TextBox tbPsMemo;
        /// <summary>
        /// Grid for the preset feature. It is private, while the time grid dgvTime is internal and
        /// so reachable from elsewhere in the assembly.
        /// </summary>
        private DataGridView dgvPreset;
        private Label lbHeaderPreset;
        /// <summary>
        /// Start of twelve color buttons: number background, number foreground, bar background and
        /// bar foreground, each in an S, A and M form. Window background adds three more
        /// (btBgColorS/A/M).
        /// </summary>
        private Button btNumBgColorS;
        private Button btNumBgColorA;
        private Button btNumBgColorM;
        private Button btNumFgColorS;
        private Button btNumFgColorA;
        private Button btNumFgColorM;
        private Button btBarBgColorS;
        private Button btBarBgColorA;
        private Button btBarBgColorM;
        private Button btBarFgColorS;
        private Button btBarFgColorA;
        private Button btBarFgColorM;
        private Panel pnBottom0;
        private Label lbStsTimeUnit;
        /// <summary>
        /// Internal, so code outside this class in the same assembly can reach it directly and not
        /// only through the form.
        /// </summary>
        internal Button btSizeAndLocation;
        private Button btBgColorS;
        private Button btBgColorA;
        private Button btBgColorM;
        private Label lbBgColor;
        private CheckBox cxSilentMute;
        private Label lbAtLimit;
        private CheckBox cxAtLimit;
        private CheckBox cxAtUnmute;
        private CheckBox cxAtMute;
        private Label lbAtMute;
        private Label lbAtLevel;
        private Label label35;
        private Button btAtMod;
        /// <summary>
        /// Scene selector. ComboBoxA is used for it and for every other drop-down field in this
        /// form.
        /// </summary>
        internal ComboBoxA cmbScene;
        private Label label36;
        private Panel pnBottom2;
        private Label label12;
        private Label lbVolLimitFont;
        private Label lbCursorFont;
        private Label lbStsFont;
        private CheckBox cxSameFmColor;
        private CheckBox cxGeneColor;
        private CheckBox cxShowKeyList;
        private CheckBox cxAtNewClear;
        private Label lbIconMute;
        /// <summary>
        /// Seven numbered icon labels (lbIcon0 to lbIcon6) plus lbIconMute. They use the same
        /// numbering as the PictureBox fields pbIcon0 to pbIcon6 and pbIconMute, and the static
        /// oLbIcons array holds labels of this kind.
        /// </summary>
        private Label lbIcon6;
        private Label lbIcon5;
        private Label lbIcon4;
        private Label lbIcon3;
        private Label lbIcon2;
        private Label lbIcon1;
        private Label lbIcon0;
        /// <summary>
        /// Time grid. It is internal, and its three columns dgvTimeTime, dgvTimeAct and dgvTimeMemo
        /// are declared near the end of this region.
        /// </summary>
        internal DataGridView dgvTime;
        private Panel pnBottom1;
        private Button btSilentRun;
        private TextBox tbSilentRun;
        private CheckBox cxSilentRun;
        /// <summary>
        /// File picker shared by this form. The run-program browse buttons btSilentRun and
        /// btNoSoundProg each sit beside a path TextBox, and csTipRunFile explains that these path
        /// fields accept environment variables.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private Label lbSilentParam;
        private Label lbSilentRun;
        private TextBox tbSilentParam;
        private Panel pnBottom3;
        private Label lbMeterFont;
        private Button btMeterBgColor;
        private Label lbMeterBgColor;
        private Button btMeterPkColor;
        private Button btMeterFgColor;
        private Label lbMeterPkColor;
        private Label lbMeterFgColor;
        private Label lbHeaderMeter;
        private Button btMeterBackColor;
        private Label lbMeterBackColor;
        private Label lbThreshold;
        private Button btMeterPkThColor;
        private CheckBox cxMeterSquare;
        private Panel pnBottom4;
        private Button btMeterFontColor;
        private Label lbMeterFontColor;
        private CheckBox cxMeterSimple;
        private Label lbMeterSpaceBar;
        private Label lbMeterSpaceForm;
        private Label lbMeterSpaceBarU;
        private Label lbMeterSpaceFormU;
        private Label lbBtBgCoverM;
        private Label lbBtBgCoverS;
        private Label lbBtBgCoverA;
        private Panel pnBottom5;
        private Label label9;
        private Label label8;
        private GroupBox grMeterMono;
        private Label label13;
        private Label label11;
        private Label label10;
        private Label label16;
        private Panel pnBottom6;
        private Label label17;
        private Label label25;
        internal ComboBoxA cmbAtLevel;
        /// <summary>
        /// Written with its full namespace so the name cannot be mixed up with any other Timer type
        /// visible through the using directives. A Windows Forms timer raises Tick on the UI
        /// thread, so its handler may touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer tmClock;
        /// <summary>
        /// From here on most fields are internal instead of private, so other classes in the same
        /// assembly can read and set these controls directly.
        /// </summary>
        internal CheckBox cxMeterTopMost;
        internal CheckBox cxDecibel;
        internal CheckBox cxMoveDrag;
        internal CheckBox cxMeterMonoSt;
        internal CheckBox cxMeterPost;
        internal CheckBox cxMeterDecibel;
        internal CheckBox cxMeterTransp;
        internal CheckBox cxShowButton;
        internal CheckBox cxShowMinMax;
        internal CheckBox cxTransparent;
        internal CheckBox cxCloseInactive;
        internal CheckBox cxTopMost;
        internal CheckBox cxMeterSingleBar;
        internal CheckBox cxMeterMaxZero;
        internal CheckBox cxMeterAxsis;
        internal CheckBox cxMeterBorder;
        internal CheckBox cxMeterSmooth;
        internal CheckBox cxTranspAll;
        internal CheckBox cxAdjustPos;
        internal CheckBox cxAtManualCancel;
        internal CheckBox cxAtStartCurrent;
        internal CheckBox cxResumeAuto;
        internal CheckBox cxAtDispNext;
        internal CheckBox cxAtInform;
        internal CheckBox cxShortCut;
        internal CheckBox cxKeepInArea;
        internal CheckBox cxNumNatural;
        internal CheckBox cxVolRound;
        internal CheckBox cxDecibelBarMin;
        internal CheckBox cxNotDirect;
        internal CheckBox cxBarCenter;
        internal Label lbDecibelMin;
        internal Label lbMeterMin;
        internal ComboBoxA cmbMeterMin;
        internal ComboBoxA cmbBarStyle;
        internal Label lbBarStyle;
        internal Label lbNumber;
        internal ComboBoxA cmbNumber;
        internal Label lbMeterBarStyle;
        internal ComboBoxA cmbMeterBarStyle;
        internal Label lbMeterPeakNum;
        internal ComboBoxA cmbMeterPeakNum;
        internal Label lbMeterChan0;
        internal ComboBoxA cmbMeterChan0;
        internal ComboBoxA cmbMeterChan1;
        internal Label lbMeterChan1;
        internal CheckBox cxHideUnits;
        internal ComboBoxA cmbMeterAck;
        internal Label lbMeterShowAck;
        internal CheckBox cxBackRemove;
        internal Button btMeterSzLoc;
        private Label lbLocStzeMeter;
        internal ComboBoxA cmbStartAuto;
        internal Label lbStartAuto;
        internal CheckBox cxStartAutoC;
        internal ComboBoxA cmbBarStart;
        internal Label lbBarStart;
        internal ComboBoxA cmbMeterStart;
        internal Label lbMeterStart;
        internal CheckBox cxMeterMouse;
        internal CheckBox cxMeterHideOver;
        internal CheckBox cxMeterHideLevel;
        private Label lbBarHideSpeedU;
        private Button btAtDeleteAct;
        internal Panel pnBottom8;
        private Label lbBarHideDelayU;
        internal ComboBoxA cmbPsBalance;
        internal Label lbPreset;
        internal TabControl tabControl;
        internal Label lbMeterPeakHold;
        internal Label lbMeterPeakDownU;
        internal Label lbMeterPeakHoldU;
        internal Label lbStepKey;
        internal Label lbStepWheel;
        internal CheckBox cxStsClear;
        internal Label lbStsViewSize;
        internal Label lbBarHideSpeed;
        internal Label lbBarHideDelay;
        internal CheckBox cxStsExternal;
        internal CheckBox cxStsOther;
        internal CheckBox cxStsSilent;
        internal CheckBox cxStsManual;
        internal CheckBox cxStsAuto;
        internal Label lbStatusItem;
        internal CheckBox cxStsPreset;
        internal CheckBox cxStsProg;
        private Label lbMasterU;
        internal CheckBox cxMaster;
        internal CheckBox cxFadeAuto;
        internal CheckBox cxFadeManual;
        internal Label lbFadeAutoU;
        internal Label lbFadeManualU;
        private Label lbMeterThU;
        internal Label lbVolLimitU;
        internal CheckBox cxFadeUpdate;
        private Label lbSilentValue;
        internal ComboBoxA cmbSilentLevel;
        private Label lbSilentLevel;
        internal Label lbIconScale;
        internal CheckBox cxFadeFixSpeedMan;
        internal CheckBox cxFadeFixSpeedAuto;
        internal CheckBox cxMenuExtend;
        internal Label lbMeterSens;
        internal Label lbMeterSensU;
        internal Label lbMeterUpdate;
        internal Label lbMeterUpdateU;
        internal Label lbMeterAckDur;
        internal Label lbMeterAckDurU;
        internal Label lbVolHist;
        internal CheckBox cxVolRequest;
        private CheckBox cxSilentAuto;
        private CheckBox cxSilentForce;
        internal CheckBox cxSilentCancel;
        internal Button btStsFont;
        internal Label lbResumeUnit;
        internal Label lbAtDispUnit;
        internal Label lbSilentMax;
        internal CheckBox cxBarMouse;
        internal CheckBox cxKeepInAreaWob;
        internal ComboBoxA cmbVolIcon;
        internal Label lbVolIcon;
        internal Label label27;
        internal GroupBox grIcon;
        internal ComboBoxA cmbMouseMove;
        internal Label lbMouseMove;
        private Button btIcon90;
        internal CheckBox cxShortNormal;
        private Label lbIconFont;
        internal CheckBox cxDefaultColor;
        internal ComboBoxA cmbStsDateFmt;
        internal Label lbStsDateFmt;
        internal Label lbNumFont;
        internal Button btNumFont;
        internal Label lbStatus;
        internal ComboBoxA cmbStatus;
        /// <summary>
        /// Standard WinForms ToolTip. It is separate from the static oTooltipA field, which uses
        /// the TooltipA type.
        /// </summary>
        internal ToolTip toolTip;
        internal Label lbBarClose;
        internal ComboBoxA cmbBarClose;
        internal ComboBoxA cmbMeterClose;
        internal Label lbMeterClose;
        internal Button btBarClose;
        internal Button btMeterClose;
        internal Button btHotKey;
        internal Label lbHotKey;
        internal Button btCmdKey;
        internal Label lbCmdKey;
        private CheckBox cxButtonNotKey;
        internal CheckBox cxFixFontSize;
        private Label lbMeterAckFont;
        private Label lbIconFontMute;
        internal Button btBarDefault;
        internal Button btMeterDefault;
        internal Label lbMeterAxsis;
        internal Button btVolLimitFont;
        internal Button btCursorFont;
        internal Button btMeterFont;
        internal Button btIconFontMute;
        internal Button btIconFont;
        internal Button btMeterAckFont;
        internal Button btMeterAxisFont;
        /// <summary>
        /// Page for the other settings. Like the six pages declared later (tpBar through
        /// tpNoSound), it uses TabPageA and not the plain TabPage.
        /// </summary>
        internal TabPageA tpOther;
        internal PictureBox pbIcon6;
        internal PictureBox pbIcon5;
        internal PictureBox pbIcon4;
        internal PictureBox pbIcon3;
        internal PictureBox pbIcon2;
        internal PictureBox pbIcon1;
        internal PictureBox pbIcon0;
        internal PictureBox pbIconMute;
        /// <summary>
        /// Eight radio buttons rbI0 to rbI7 inside grIcon. They are declared out of numeric order,
        /// which has no effect, because field order does not change behavior.
        /// </summary>
        internal RadioButton rbI7;
        internal RadioButton rbI5;
        internal RadioButton rbI6;
        internal RadioButton rbI4;
        internal RadioButton rbI3;
        internal RadioButton rbI2;
        internal RadioButton rbI1;
        internal RadioButton rbI0;
        internal CheckBox cxOnlyMain;
        internal CheckBox cxMouseMove;
        internal CheckBox cxCancelRevert;
        internal Label lbPowerBar;
        internal CheckBox cxPowerAcDc;
        internal CheckBox cxPowerPlan;
        internal CheckBox cxControlItem;
        internal CheckBox cxIconCpuMax;
        private Button btIconCpuMax90;
        internal GroupBox grIconCpuMax;
        /// <summary>
        /// A second set of eight radio buttons, rbIT0 to rbIT7, for the speed icon group
        /// grIconCpuMax. This mirrors the rbI set of the volume icon group.
        /// </summary>
        internal RadioButton rbIT7;
        internal RadioButton rbIT5;
        internal RadioButton rbIT6;
        internal RadioButton rbIT4;
        internal RadioButton rbIT3;
        internal RadioButton rbIT2;
        internal RadioButton rbIT1;
        internal RadioButton rbIT0;
        internal Label label28;
        internal Label label20;
        internal Label label15;
        private Label lbAtCooling;
        internal ComboBoxA cmbAtCpuMax;
        private Label lbAtCpuMax;
        internal ComboBoxA cmbAtPowerScheme;
        private Label lbAtPowerScheme;
        internal ComboBoxA cmbAtBright;
        private Label lbAtBright;
        private CheckBox cxAtCoolingActive;
        private CheckBox cxAtCoolingPassive;
        internal CheckBox cxMeterSound;
        internal CheckBox cxKeepBright;
        internal Label lbBtSound;
        internal ComboBoxA cmbBtSound;
        internal Label lbBtCooling;
        internal ComboBoxA cmbBtCooling;
        private CheckBox cxPsCoolingActive;
        private CheckBox cxPsCoolingPassive;
        internal ComboBoxA cmbPsBright;
        private Label lbPsBright;
        private Label lbPsCooling;
        internal ComboBoxA cmbPsCpuMax;
        private Label lbPsCpuMax;
        internal ComboBoxA cmbPsPowerScheme;
        private Label lbPsPowerScheme;
        internal Panel pnBottom7;
        internal ComboBoxA cmbPsLevel;
        private Button btPsClear;
        private Label lbPsLimit;
        private CheckBox cxPsLimit;
        private CheckBox cxPsUnmute;
        private CheckBox cxPsMute;
        private Label lbPsMute;
        private Label lbPsLevel;
        internal CheckBox cxAtSoundMaster;
        internal Button btIconPassiveFont;
        private Label lbIconPassiveFont;
        internal Button btIconActiveFont;
        private Label lbIconActiveFont;
        internal ComboBoxA cmbNumIcon100;
        internal Label lbNumIcon100;
        private CheckBox cxPowerStdFirst;
        internal Label label1;
        internal Label label2;
        internal Label label3;
        internal CheckBox cxBtPowerLimit;
        private Label label6;
        private Label label14;
        private Label label4;
        private Label label5;
        internal CheckBox cxBattRemain;
        internal CheckBox cxFixMenuFont;
        private Button btEachBackColor;
        private Label lbBarEachColor;
        internal ComboBoxA cmbSchemeDC;
        internal Label lbSchemeDC;
        internal ComboBoxA cmbSchemeAC;
        internal Label lbSchemeAC;
        internal CheckBox cxChattering;
        internal ComboBoxA cmbIconTitlebar;
        internal Label lbIconTitlebar;
        internal CheckBox cxBarEachMouse;
        private Button btEachBarBgColor;
        private Button btEachBarFgColor;
        private Label lbBtFgCoverS;
        private Label lbBtFgCoverA;
        private Label lbBtFgCoverM;
        private CheckBox cxNumAutoColor;
        internal CheckBox cxEachTitle;
        internal CheckBox cxIconCpuMaxBright;
        internal CheckBox cxStatusBarEach;
        internal Button btPsCurrent;
        internal ComboBoxA cmbIconTooltip;
        internal Label lbIconTooltip;
        private Label lbEachBarBgColor;
        private Label lbEachBarFgColor;
        internal CheckBox cxFixColor;
        private Label lbGlossBar;
        private Label lbGlossMeter;
        internal CheckBox cxGlossBarFg;
        internal CheckBox cxGlossBarBg;
        internal CheckBox cxGlossMeterPk;
        internal CheckBox cxGlossMeterBg;
        internal CheckBox cxGlossMeterFg;
        internal CheckBox cxDbRelative;
        private Label lbSoundDevice;
        internal Button btAudioDevice;
        /// <summary>
        /// Context menu paired by name with btAudioDevice. It is private, while the button itself
        /// is internal.
        /// </summary>
        private ContextMenuStrip ctAudioDevice;
        internal ComboBoxA cmbNoSound;
        private Label lbNoSoundDialogUnit;
        internal CheckBox cxNoSoundRepeat;
        private Label lbNoSoundName;
        private TextBox tbNoSoundName;
        internal ComboBoxA cmbNoSoundAct;
        private Label lbNoSoundAct;
        private Label lbNoSoundLevelUnit;
        private Label lbNoSoundLevel;
        private Label lbNoSoundTimeUnit;
        internal Label lbNoSoundDialog;
        private Label lbNoSoundTime;
        private Label lbNoSoundParam;
        private Label lbNoSoundProg;
        private TextBox tbNoSoundParam;
        private Button btNoSoundProg;
        private TextBox tbNoSoundProg;
        private Label label38;
        private Label lbHeaderNoSound;
        private Label lbBarObjectUnit;
        internal ComboBoxA cmbBarObject;
        internal Label lbBarObject;
        internal CheckBox cxNoSoundForce;
        internal CheckBox cxNoSoundConfirm;
        internal Label lbNoSound;
        internal CheckBox cxCheckRunFile;
        internal DataGridView dgvSilent;
        internal CheckBox cxSilentEnable;
        internal DataGridView dgvNoSound;
        internal CheckBox cxSilentConfirm;
        /// <summary>
        /// The silent grid has three text columns: event, enabled and action.
        /// </summary>
        private DataGridViewTextBoxColumn dgvSilentColEvent;
        private DataGridViewTextBoxColumn dgvSilentColEnable;
        private DataGridViewTextBoxColumn dgvSilentColAct;
        /// <summary>
        /// The no-sound grid has four text columns: name, time, level and action. The matching
        /// single-entry inputs (tbNoSoundName, nudNoSoundTime, nudNoSoundLevel, cmbNoSoundAct) are
        /// declared above.
        /// </summary>
        private DataGridViewTextBoxColumn dgvNoSoundColName;
        private DataGridViewTextBoxColumn dgvNoSoundColTime;
        private DataGridViewTextBoxColumn dgvNoSoundColLevel;
        private DataGridViewTextBoxColumn dgvNoSoundColAct;
        internal CheckBox cxCpuSwitch;
        private Button btAtAddAct;
        internal ComboBoxA cmbPsCpuMin;
        private Label lbPsCpuMin;
        internal ComboBoxA cmbAtCpuMin;
        private Label lbAtCpuMin;
        internal CheckBox cxMeterPeakHold;
        internal ComboBoxA cmbMeterPeakDate;
        internal Label lbMeterPeakDate;
        internal CheckBox cxTtTitle;
        internal CheckBox cxTooltipMouse;
        internal Label lbNormal;
        private Label lbNormalUnit;
        internal CheckBox cxEachEachChan;
        private CheckBox cxOpenAtPref;
        private Label lbDecibelMinUnit;
        private TextBox tbDelta;
        internal Label lbDelta;
        internal ComboBoxA cmbClickCpu;
        internal ComboBoxA cmbClickModCpu;
        internal ComboBoxA cmbClickSound;
        internal ComboBoxA cmbClickModSound;
        private Label lbClickCpu;
        private Label lbClickSound;
        private CheckBox cxSaver;
        private CheckBox cxSaverLock;
        internal CheckBox cxPolicy;
        internal CheckBox cxDeltaSet;
        private CheckBox cxSaverTime;
        private CheckBox cxVideoOff;
        internal Button btAudioName;
        private CheckBox cxAudioName;
        internal CheckBox cxBarEachAddi;
        internal Label lbMuteTimeU;
        private Label lbMuteTime;
        internal ComboBoxA cmbFadeMuteA;
        internal Label lbFadeSpeedA;
        internal Label lbFadeMuteA;
        internal Label lbFadeSpeedM;
        internal Label lbFadeMuteM;
        internal ComboBoxA cmbFadeMuteM;
        internal Label lbFadeManual;
        internal TabPageA tpBar;
        internal TabPageA tpAuto;
        internal TabPageA tpSilent;
        internal TabPageA tpPreset;
        internal TabPageA tpMeter;
        internal TabPageA tpNoSound;
        internal Button btPrefFont;
        private Label lbPrefFont;
        /// <summary>
        /// One numeric input each for Alt, Ctrl and Shift, named as multipliers. NumericUpDownA is
        /// used for every numeric input in this form.
        /// </summary>
        private NumericUpDownA nudMultiAlt;
        private NumericUpDownA nudMultiCtrl;
        private NumericUpDownA nudMultiShift;
        private NumericUpDownA nudSilentValue;
        private NumericUpDownA nudAtLimit;
        private NumericUpDownA nudAtLevel;
        internal NumericUpDownA nudVolLimit;
        private NumericUpDownA nudMeterTh;
        private NumericUpDownA nudMeterSpaceBar;
        private NumericUpDownA nudMeterSpaceForm;
        private NumericUpDownA nudMeterDiff;
        private NumericUpDownA nudMeterStereo;
        private NumericUpDownA nudMeterMono;
        private NumericUpDownA nudMeterSilent;
        private NumericUpDownA nudMeterSwitch;
        internal NumericUpDownA nudBarHideSpeed;
        internal NumericUpDownA nudBarHideDelay;
        internal NumericUpDownA nudMeterPeakHold;
        internal NumericUpDownA nudMeterPeakDown;
        internal NumericUpDownA nudClickStepSound;
        internal NumericUpDownA nudStepWheelSound;
        internal NumericUpDownA nudStepKeySound;
        internal NumericUpDownA nudStsTime;
        internal NumericUpDownA nudStsViewSize;
        internal NumericUpDownA nudMaster;
        internal NumericUpDownA nudFadeAuto;
        internal NumericUpDownA nudFadeManual;
        internal NumericUpDownA nudIconScale;
        internal NumericUpDownA nudMeterSens;
        internal NumericUpDownA nudMeterUpdate;
        internal NumericUpDownA nudMeterAckDur;
        internal NumericUpDownA nudVolHist;
        internal NumericUpDownA nudResumeAutoTime;
        internal NumericUpDownA nudAtDispNext;
        internal NumericUpDownA nudSilentMax;
        internal NumericUpDownA nudStepKeyCpuMax;
        internal NumericUpDownA nudStepWheelCpuMax;
        internal NumericUpDownA nudStepKeyBright;
        internal NumericUpDownA nudStepWheelBright;
        private NumericUpDownA nudAtBright;
        private NumericUpDownA nudAtCpuMax;
        private NumericUpDownA nudPsBright;
        private NumericUpDownA nudPsCpuMax;
        private NumericUpDownA nudPsLimit;
        private NumericUpDownA nudPsLevel;
        internal NumericUpDownA nudClickStepCpuMax;
        internal NumericUpDownA nudClickStepBright;
        private NumericUpDownA nudNoSoundLevel;
        internal NumericUpDownA nudNoSoundDialog;
        private NumericUpDownA nudNoSoundTime;
        internal NumericUpDownA nudBarObject;
        private NumericUpDownA nudPsCpuMin;
        private NumericUpDownA nudAtCpuMin;
        internal NumericUpDownA nudNormal;
        internal NumericUpDownA nudDecibelMin;
        internal NumericUpDownA nudMuteTime;
        private CheckBox cxPrefWheel;
        internal CheckBox cxPrefRestore;
        internal ComboBoxA cmbMuteTimeEx;
        internal NumericUpDownA nudMuteTimeEx;
        private Label lbMuteTimeEx;
        internal CheckBox cxWheelPolar;
        /// <summary>
        /// The time grid has three text columns: time, action and memo.
        /// </summary>
        private DataGridViewTextBoxColumn dgvTimeTime;
        private DataGridViewTextBoxColumn dgvTimeAct;
        private DataGridViewTextBoxColumn dgvTimeMemo;
        /// <summary>
        /// The preset grid has three text columns: number, action and memo.
        /// </summary>
        private DataGridViewTextBoxColumn dgvPresetNumber;
        private DataGridViewTextBoxColumn dgvPresetAct;
        private DataGridViewTextBoxColumn dgvPresetMemo;
        #endregion
    }
}
