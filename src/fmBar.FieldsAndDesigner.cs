using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using System.Security.Principal;
using System.Threading;
using System.Drawing;
using System.IO.Ports;

using CoreAudioApi;

using ProgressODoom;
using Library;

namespace EeSilent {
    /// <summary> コントロール・バー・フォーム </summary>
    partial class fmBar : Form {
#region 静的変数

        /// <summary> 自分の参照 </summary>
        internal static fmBar oFmBar = null;
        /// <summary> 設定パネルの参照 </summary>
        internal static fmPreference oFmPref = null;
        /// <summary> 音量メーター・パネルの参照 </summary>
        internal static fmMeter oFmMeter = null;
        /// <summary> 個別音量設定パネルの参照 </summary>
        internal static fmBarEach oFmBarEach = null;
        /// <summary> Tooltip </summary>
        internal static TooltipA oTooltipA = null;
        /// <summary> ログ表示が不要か </summary>
        internal static bool bIgnore = true;
        /// <summary> 状態 </summary>
        internal static EnumState eState = EnumState.Manual;
        /// <summary> AudioDevice </summary>
        internal static MMDevice oDevice = null;
        /// <summary> コントロールバーを閉じる要求タイプ </summary>
        internal static EnumCloseRequest eCloseRequest = EnumCloseRequest.None;
        /// <summary> コントロール・バーの長さを設定中 </summary>
        internal static bool bSettingFmBar = false;
        #region static class MyVol 音量情報
        /// <summary>
        /// Snapshot of one volume reading: the time it was taken, the Level as a float and the Mute
        /// flag. Snapshots are kept in the private static loVolSet list, which starts empty, as the
        /// settings before a change. The constructor fills all three values in one step. The
        /// setters are internal, so any code in the assembly can still change a snapshot
        /// afterwards, and a copy held elsewhere sees that change because MyVol is a class, not a
        /// struct.
        /// </summary>
        internal class MyVol {
            /// <summary> 日時 </summary>
            internal DateTime Date { get; set; }
            /// <summary> Volume </summary>
            internal float Level { get; set; }
            /// <summary> Mute </summary>
            internal bool Mute { get; set; }
            /// <summary> コンストラクタ </summary>
            /// <param name="dtDate">日時</param>
            /// <param name="fLevel">Volume</param>
            /// <param name="bMute">Mute</param>
            internal MyVol(DateTime dtDate, float fLevel, bool bMute) {
                // No argument is checked. A default DateTime, a negative or out-of-range float, or
                // either bool value is stored exactly as passed. Because DateTime and float are
                // value types, none of the three can be null.
                Date = dtDate;
                Level = fLevel;
                Mute = bMute;
            }
        }
        #endregion
        /// <summary>ラップトップのバッテリー状態 </summary>
        internal static System.Windows.Forms.PowerStatus oSysPowerSts = Util.PowerStatus;

        /// <summary> 変更前 AudioDevice Volume Setting </summary>
        private static List<MyVol> loVolSet = new List<MyVol>();
        /// <summary>フォーム・ディアクティベート直前のカーソル位置 </summary>
        private static Point oMousePoint = new Point(0, 0);

        #region クラス・ログ状態
        /// <summary>起動状態表示ログ</summary>
        internal class StatusLog {
            /// <summary>表示時刻 </summary>
            internal DateTime Date;
            /// <summary>内容</summary>
            internal string Text;
        }
        /// <summary>起動状態表示ログ管理リスト</summary>
        internal static List<StatusLog> loStatus = new List<StatusLog>();

        #endregion

        /// <summary> 登録されたショートカットキー単キー数 </summary>
        private static int iRegistedHotKeyCount = 0;
        /// <summary> 短縮キーを使用した直後の表示か </summary>
        internal static EnumShowShort eShowShort = EnumShowShort.No;
        /// <summary> 要求区分の文言 </summary>
        private static Dictionary<EnumRequest, string> dcRequest = new Dictionary<EnumRequest, string>() {
                    {EnumRequest.AtStart,"起動時"},
                    {EnumRequest.Direct,"直接"},
                    {EnumRequest.Silent,"消音"},
                    {EnumRequest.Wheel,"ホイール"},
                    {EnumRequest.Key,"キー"},
                    {EnumRequest.KeyCmd,"キーコマンド" },
                    {EnumRequest.External,"外部"},
                    {EnumRequest.Fader,"フェーダー"},
                    {EnumRequest.Auto,"自動"},
                    {EnumRequest.Click,"クリック"},
                    {EnumRequest.RevertSilent,"消音を戻す"},
                    {EnumRequest.Mute,"ミュート" },
                    {EnumRequest.UnMute,"ミュート解除"},
                    {EnumRequest.Preset,"プリセット" },
                    {EnumRequest.Balance,"バランス" },
                    {EnumRequest.HotKey,"ホットキー" },
                    {EnumRequest.CommandLine,"コマンドライン" },
                    {EnumRequest.SecondProcess,"2次プロセス" },
                };

        /// <summary>消音を戻すカウンタ</summary>
        internal static int iRevertSilent = 0;

        /// <summary>NotifyIcon用 音量アイコン 文字１個以外</summary>
        internal static Icon[] oVolIcons = new Icon[]
            {
                Properties.Resources.Icon02_0, Properties.Resources.Icon02_1, Properties.Resources.Icon02_2, Properties.Resources.Icon02_3,
                Properties.Resources.Icon02_4, Properties.Resources.Icon02_5, Properties.Resources.Icon02_6, Properties.Resources.Icon03_Mute,
            };
        /// <summary>音量アイコン用 1文字</summary>
        internal static Icon[] oNumIcons = new Icon[]
            {
                Properties.Resources.Blue, Properties.Resources.Cyan, Properties.Resources.Red,  Properties.Resources.Violet,
                Properties.Resources.Yellow, Properties.Resources.Green, Properties.Resources.Black, Properties.Resources.White,
            };
        /// <summary>音量アイコン　名称</summary>
        internal static string[] sNumIcons = new string[] { "青", "水", "赤", "紫", "黄", "緑", "黒", "白", };

#endregion
#region 定数
        /// <summary>０定数</summary>
        internal static readonly Point oPoint0 = new Point(0, 0);
        /// <summary>０定数</summary>
        internal static readonly Size oSize0 = new Size(0, 0);

        /// <summary>定数 PaddingEmpty</summary>
        private static Padding oPad0 = new Padding(0);

        /// <summary>定数 縦方向 Pad(0,3,0,3)</summary>
        private static Padding oPad3 = new Padding(0, 3, 0, 3);

#endregion
    #region 変数
        /// <summary>内部的な音量バー操作</summary>
        internal static bool bAckVolBar = false;
        /// <summary>バーで操作中のコントロール種別</summary>
        internal static EnumBar eControlBar = EnumBar.None;
        /// <summary>アイコン</summary>
        private static IntPtr hIcon = IntPtr.Zero;
        /// <summary>
        /// IntPtr handle kept beside hIcon. IntPtr.Zero means no handle has been stored yet. It
        /// sits with the previous-value fields below, whose starting values are chosen so the first
        /// real value always differs. For example, iIconCpuMaxPrev starts at -1, which never equals
        /// a value of 0 or more. Likewise, oIconFontPrev and sVolIconPrev start as null, which
        /// never equals the first real font or icon name.
        /// </summary>
        private static IntPtr hIconCpuMax = IntPtr.Zero;
        /// <summary>前回の音量アイコン</summary>
        private static string sVolIconPrev = null;
        /// <summary>前回のＣＰＵアイコン表示値</summary>
        private static int iIconCpuMaxPrev = -1;
        /// <summary>前回のアイコン表示フォント</summary>
        private static Font oIconFontPrev = null;
        /// <summary>前回の冷却アイコン表示値</summary>
        private static int iIconCoolingPrev = -1;
        /// <summary>前回のアイコン表示色</summary>
        private static int iColorPrev = -1;
        /// <summary>相対的メニュー表示位置用コントロール</summary>
        internal static Control oMenuSourceControl = null;
        /// <summary>相対的メニュー表示位置用フォーム</summary>
        internal static Form oMenuForm = null;
        /// <summary>呼び出しボタンと設定項目対</summary>
        private static Dictionary<string, ToolStripMenuItem> dcPrefMenu = new Dictionary<string, ToolStripMenuItem>();
        /// <summary>音量を制限する</summary>
        internal static bool bLimitVolume = true;
        /// <summary>音量を変更した時に音量を通知する</summary>
        internal static bool bVolumeNotification = false;
        /// <summary>描く文字の寸法を測る代理</summary>
        internal static List<Font> loTopFont = new List<Font>();
        /// <summary>前回コンテクストメニューを閉じた日時</summary>
        private static DateTime dtContextMenu = DateTime.MinValue;
        /// <summary>前回コンテクストメニューを閉じたショートカットキー</summary>
        private static char cContextMenuSc = '\0';
        #endregion
        #region コンテキストメニュー
        /// <summary> コンテキストメニュー </summary>
        internal static List<ContextMenuStrip> loContextMenu = new List<ContextMenuStrip>();
        #endregion
    #region 共通
        /// <summary>最適音量と増減値で音量を変更</summary>
        internal static bool bDelta = false;
        /// <summary>A-Bモードなら真</summary>
        private static bool? bAoAc = null;
        /// <summary>バー形式＆パネル寸法が変動中(隙間などでマウスイベント取り零す)</summary>
        private static bool bFmBarResizing = false;
        /// <summary>バー形式が変動中に１回だけMouseMoveイベントをスルーする</summary>
        private static bool bIgnoreMouseMoveFirstTime = Environment.OSVersion.Version.Major == 10;
    #endregion
    #region バー
        /// <summary>自動レベル変更中</summary>
        private static bool _bVolAuto = false;
        /// <summary>コントロールの操作の種類</summary>
        internal static EnumBar _eControl = EnumBar.Sound;
    #endregion
    #region コマンドラインからの要求
        /// <summary>バーが表示を開始</summary>
        internal static bool bShowBarCmd = false;
        /// <summary>メーターが表示を開始</summary>
        internal static bool bShowMeterCmd = false;
        /// <summary>コマンドライン引数の処理待ちリスト</summary>
        internal static List<clCmdLineCmd> loCmdLienCmd = new List<clCmdLineCmd>();
        /// <summary>バー押下時等で無条件に消音音量に設定する</summary>
        private static bool bSetSilentLevel = false;
        /// <summary>サインと多言語化対応</summary>
        private static string[] saInterpretKey = new string[] { "REASON", "REASONJ", "LEVELC", "LEVEL", "MUTEC", "MUTE", "PID" };
        /// <summary>Commandline要求クラス</summary>
        internal class clCmdLineCmd {
            /// <summary>引数</summary>
            internal string Commands;
            /// <summary>要求区分</summary>
            internal EnumRequest Request;
            /// <summary>外部要求の追加情報</summary>
            internal string Info;
            /// <summary>受付順</summary>
            internal DateTime Date;

        }
        /// <summary>コマンドライン引数の処理中に使用する</summary>
        internal static class CmdWork {
            /// <summary>コマンド・ラインを処理中</summary>
            internal static bool Executing = false;
            /// <summary>現在要求中の引数</summary>
            internal static clCmdLineCmd CmdLineCmd = null;
            /// <summary>外部要求文字列</summary>
            internal static string Commands = "";
            /// <summary>コマンドラインでバーを表示する要求がある</summary>
            internal static bool ShowBar = false;
            /// <summary>コマンドラインでメーターを表示する要求がある</summary>
            internal static bool ShowMeter = false;
            /// <summary>コマンドラインでアプリ終了要求がある</summary>
            internal static bool Terminate = false;
            /// <summary>コマンドラインで即時実施要求がある</summary>
            internal static string Imediate = "";
            /// <summary>即時実施要求種別</summary>
            internal static EnumRequest ImedReq = EnumRequest.Direct;
        }

    #endregion
    #region 処理状況
        /// <summary>処理状況クリアカウンタ</summary>
        internal static int iClearStatusLog = 0;

        /// <summary>処理状況画面クリア日時</summary>
        internal static DateTime dtClearStatus = DateTime.MinValue;
        /// <summary>内部的な処理状況変動処理のために処理状況を消さない状況を作る</summary>
        internal static bool bStatusClear = true;
    #endregion
        #region クラス　音量変更ドキュメント
        /// <summary>音量変更ドキュメント</summary>
        internal class SetVolumeMute {
            /// <summary>指定レベル</summary>
            internal float Level;
            /// <summary>音量採用方式 未変更・変更途中・変更終了・強制変更途中・強制変更終了</summary>
            internal EnumFlag Flag;
            /// <summary>向かう変更先の状態</summary>
            internal string Status;
            /// <summary>変更後の音量</summary>
            internal float? AfterLevel;
            /// <summary>変更後のバランス</summary>
            internal List<float> AfterBalance;
            /// <summary> db で再生値を発生させるか </summary>
            internal bool Decibel = bBar_dB;
            /// <summary> 外部から指定のチャンネル? </summary>
            internal int Channel = -3;
            /// <summary>情報</summary>
            internal string Info = "";
            /// <summary>音量制御を起こした状態</summary>
            internal EnumState State = eState;
            /// <summary>音量制御要求区分</summary>
            internal EnumRequest Request = EnumRequest.Direct;
            /// <summary>Mute指示の有無</summary>
            internal bool Mute = true;
        }
        #endregion

        #region デザイナーサポート

        /// <summary>
        /// デザイナーサポートに必要なメソッドです。このメソッドの内容を
        /// コードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ctMenuStripFm = new ContextMenuStrip(this.components);
            this.dummyToolStripMenuItem = new ToolStripMenuItem();
            this.niSound = new NotifyIcon(this.components);
            this.ctMenuStripNi = new ContextMenuStrip(this.components);

            // 空領域
            // NotifyIconの場合は空領域を作らないと幅が決まらず表示が乱れる。
            this.dummyToolStripMenuItem1 = new ToolStripMenuItem();
            this.dummyToolStripMenuItem2 = new ToolStripMenuItem();
            this.dummyToolStripMenuItem3 = new ToolStripMenuItem();

            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripMenuItem();
            this.toolStripMenuItem7 = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripMenuItem();
            // コンテキストメニューは長めのものをダミーで貼り付けておかないとセリフの最大幅が決定されないという問題がある
            // 項目が多くて最大幅の項目がコンテキストメニューに表示されていないと起動直後のバー、メータの幅が違うことがある

            this.lbLevel = new Label();
            this.btUpper = new Button();
            this.btLower = new Button();
            this.pnButton = new Panel();
            this.lbCursor = new Label();
            this.lbStatus = new Label();
            this.tmStatus = new System.Windows.Forms.Timer(this.components);
            this.tmVolAuto = new System.Windows.Forms.Timer(this.components);
            this.lbVolLimit = new Label();
            this.lbLevelBar = new Label();
            this.tmHotKey = new System.Windows.Forms.Timer(this.components);
            this.tmMaster = new System.Windows.Forms.Timer(this.components);
            this.tmFade = new System.Windows.Forms.Timer(this.components);
            this.tmSaver = new System.Windows.Forms.Timer(this.components);
            this.tmAtInform = new System.Windows.Forms.Timer(this.components);
            this.tmTopMost = new System.Windows.Forms.Timer(this.components);
            this.tmCursor = new System.Windows.Forms.Timer(this.components);
            this.lbVolMin = new Label();
            this.niCpuMax = new NotifyIcon(this.components);
            this.tmPowerScheme = new System.Windows.Forms.Timer(this.components);
            this.ctPowerScheme = new ContextMenuStrip(this.components);
            this.tmBarObject = new System.Windows.Forms.Timer(this.components);
            this.cmbMark = new ComboBox();
            this.tmMuteTime = new System.Windows.Forms.Timer(this.components);
            this.lbForSize = new Label();
            this.ctMenuStripFm.SuspendLayout();
            this.ctMenuStripNi.SuspendLayout();
            this.pnButton.SuspendLayout();

            #region プログレスバー
            this.pbeBar = new ProgressBarEx();
            this.plainBackgroundPainter = new ProgressODoom.PlainBackgroundPainter();
            this.gradientGlossPainter = new ProgressODoom.GradientGlossPainter();
            this.plainBorderPainter = new ProgressODoom.PlainBorderPainter();
            this.plainProgressPainter = new ProgressODoom.PlainProgressPainter();
            #endregion
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.ctMenuStripFm.Items.AddRange(new ToolStripItem[] {
            this.dummyToolStripMenuItem});
            this.ctMenuStripFm.Name = "contextMenuStrip1";
            this.ctMenuStripFm.Size = new System.Drawing.Size(116, 26);
            this.ctMenuStripFm.Closed += new ToolStripDropDownClosedEventHandler(this.ctMenuStripFm_Closed);
            this.ctMenuStripFm.Opening += new CancelEventHandler(this.ctMenuStripFm_Opening);
            this.ctMenuStripFm.ItemClicked += new ToolStripItemClickedEventHandler(this.ctMenuItemClicked);
            // 
            // dummyToolStripMenuItem
            // 
            this.dummyToolStripMenuItem.Name = "dummyToolStripMenuItem";
            this.dummyToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.dummyToolStripMenuItem.Text = "Dummy";
            // 
            // niSound
            // 
            this.niSound.ContextMenuStrip = this.ctMenuStripNi;
            this.niSound.BalloonTipClicked += new EventHandler(this.NotifyIcon_BalloonTipClicked);
            this.niSound.MouseMove += new MouseEventHandler(this.NotifyIcon_MouseMove);
            this.niSound.MouseUp += new MouseEventHandler(this.NotifyIcon_MouseUp);
            // 
            // ctMenuStripNi
            // 
            this.ctMenuStripNi.Items.AddRange(new ToolStripItem[] {
            this.dummyToolStripMenuItem1,this.dummyToolStripMenuItem2,this.dummyToolStripMenuItem3, this.toolStripMenuItem2,this.toolStripMenuItem3,this.toolStripMenuItem4,
            this.toolStripMenuItem5,this.toolStripMenuItem6,this.toolStripMenuItem7,this.toolStripMenuItem8});
            this.ctMenuStripNi.Name = "ctMenuStripNi";
            this.ctMenuStripNi.Size = new System.Drawing.Size(141, 224);
            this.ctMenuStripNi.Opening += new CancelEventHandler(this.ctMenuStripNi_Opening);
            this.ctMenuStripNi.ItemClicked += new ToolStripItemClickedEventHandler(this.ctMenuItemClicked);

            this.dummyToolStripMenuItem1.Name = "dummyToolStripMenuItem1";
            this.dummyToolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
            this.dummyToolStripMenuItem1.Text = "ABCDEFGHIJ";
            this.dummyToolStripMenuItem2.Name = "dummyToolStripMenuItem2";
            this.dummyToolStripMenuItem2.Size = new System.Drawing.Size(140, 22);
            this.dummyToolStripMenuItem2.Text = "1";
            this.dummyToolStripMenuItem3.Name = "dummyToolStripMenuItem3";
            this.dummyToolStripMenuItem3.Size = new System.Drawing.Size(140, 22);
            this.dummyToolStripMenuItem3.Text = "2";

            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem2.Text = "3";
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem3.Text = "4";
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem4.Text = "5";
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem5.Text = "6";
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem6.Text = "7";
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem7.Text = "8";
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(140, 22);
            this.toolStripMenuItem8.Text = "9";

            // 
            // lbLevel
            // 
            this.lbLevel.Anchor = AnchorStyles.Left;
            this.lbLevel.Font = new Font("メイリオ", 17F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lbLevel.Location = new Point(0, 19);
            this.lbLevel.Margin = new Padding(0);
            this.lbLevel.Name = "lbLevel";
            this.lbLevel.Size = new Size(57, 29);
            this.lbLevel.TabIndex = 1;
            this.lbLevel.Text = "100";
            this.lbLevel.TextAlign = ContentAlignment.TopRight;
            this.lbLevel.DoubleClick += new EventHandler(this.lbLevel_DoubleClick);
            this.lbLevel.MouseDown += new MouseEventHandler(this.Control_MouseDown);
            this.lbLevel.MouseMove += new MouseEventHandler(this.Control_MouseMove);
            // 
            // btUpper
            // 
            this.btUpper.Anchor = AnchorStyles.Left;
            this.btUpper.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btUpper.Location = new Point(6, 4);
            this.btUpper.Name = "btUpper";
            this.btUpper.Size = new Size(80, 26);
            this.btUpper.TabIndex = 0;
            this.btUpper.Text = csMute;
            this.btUpper.UseVisualStyleBackColor = true;
            this.btUpper.Click += new EventHandler(this.btUpper_Click);
            this.btUpper.MouseUp += new MouseEventHandler(this.btUpper_MouseUp);
            this.btUpper.PreviewKeyDown += new PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            // 
            // btLower
            // 
            this.btLower.Anchor = AnchorStyles.Left;
            this.btLower.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btLower.ImageAlign = ContentAlignment.MiddleRight;
            this.btLower.Location = new Point(6, 28);
            this.btLower.Name = "btLower";
            this.btLower.Size = new Size(80, 26);
            this.btLower.TabIndex = 1;
            this.btLower.Text = csAuto;
            this.btLower.UseVisualStyleBackColor = true;
            this.btLower.Click += new EventHandler(this.btLower_Click);
            this.btLower.PreviewKeyDown += new PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            // 
            // pnButton
            // 
            this.pnButton.Anchor = AnchorStyles.Right;
            this.pnButton.Controls.Add(this.btUpper);
            this.pnButton.Controls.Add(this.btLower);
            this.pnButton.Location = new Point(360, 0);
            this.pnButton.Margin = new Padding(3, 2, 3, 2);
            this.pnButton.Name = "pnButton";
            this.pnButton.Size = new Size(89, 62);
            this.pnButton.TabIndex = 3;
            this.pnButton.DoubleClick += new EventHandler(this.Control_DoubleClick);
            this.pnButton.MouseDown += new MouseEventHandler(this.Control_MouseDown);
            this.pnButton.MouseMove += new MouseEventHandler(this.Control_MouseMove);
            // 
            // lbCursor
            // 
            this.lbCursor.AutoSize = true;
            this.lbCursor.Location = new Point(134, 2);
            this.lbCursor.Margin = new Padding(0);
            this.lbCursor.Name = "lbCursor";
            this.lbCursor.Size = new Size(55, 15);
            this.lbCursor.TabIndex = 4;
            this.lbCursor.Text = "lbCursor";
            this.lbCursor.Visible = false;
            // 
            // lbStatus
            // 
            this.lbStatus.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.lbStatus.AutoEllipsis = true;
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new Point(57, 49);
            this.lbStatus.Margin = new Padding(0);
            this.lbStatus.MinimumSize = new Size(ciStsSize, 0);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Padding = new Padding(0, 1, 0, 0);
            this.lbStatus.Size = new Size(55, 16);
            this.lbStatus.TabIndex = 6;
            this.lbStatus.Text = "lbStatus";
            this.lbStatus.Visible = false;
            this.lbStatus.DoubleClick += new EventHandler(this.lbStatus_DoubleClick);
            this.lbStatus.MouseDown += new MouseEventHandler(this.Control_MouseDown);
            this.lbStatus.MouseMove += new MouseEventHandler(this.Control_MouseMove);
            // 
            // tmStatus
            // 
            this.tmStatus.Interval = 60000;
            this.tmStatus.Tick += new EventHandler(this.tmStatus_Tick);
            // 
            // tmVolAuto
            // 
            this.tmVolAuto.Tick += new EventHandler(this.tmVolAuto_Tick);
            // 
            // lbVolLimit
            // 
            this.lbVolLimit.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.lbVolLimit.AutoSize = true;
            this.lbVolLimit.Location = new Point(295, 49);
            this.lbVolLimit.Margin = new Padding(0);
            this.lbVolLimit.Name = "lbVolLimit";
            this.lbVolLimit.Padding = new Padding(0, 1, 0, 0);
            this.lbVolLimit.Size = new Size(64, 16);
            this.lbVolLimit.TabIndex = 7;
            this.lbVolLimit.Text = "lbVolLimit";
            this.lbVolLimit.DoubleClick += new EventHandler(this.lbVolLimit_DoubleClick);
            this.lbVolLimit.MouseDown += new MouseEventHandler(this.Control_MouseDown);
            this.lbVolLimit.MouseMove += new MouseEventHandler(this.Control_MouseMove);
            // 
            // lbLevelBar
            // 
            this.lbLevelBar.Anchor = AnchorStyles.Left;
            this.lbLevelBar.AutoEllipsis = true;
            this.lbLevelBar.Location = new Point(72, 25);
            this.lbLevelBar.Name = "lbLevelBar";
            this.lbLevelBar.Size = new Size(69, 15);
            this.lbLevelBar.TabIndex = 8;
            this.lbLevelBar.Text = "lbLevelBar";
            this.lbLevelBar.MouseDown += new MouseEventHandler(this.BarlbLevelBar_MouseDown);
            this.lbLevelBar.MouseEnter += new EventHandler(this.BarlbLevelBar_MouseEnter);
            this.lbLevelBar.MouseLeave += new EventHandler(this.BarlbLevelBar_MouseLeave);
            this.lbLevelBar.MouseMove += new MouseEventHandler(this.BarlbLevelBar_MouseMove);
            this.lbLevelBar.MouseUp += new MouseEventHandler(this.BarLbLevelBar_MouseUp);
            // 
            // tmHotKey
            // 
            this.tmHotKey.Interval = 600000;
            this.tmHotKey.Tick += new System.EventHandler(this.tmHotKey_Tick);
            // 
            // tmMaster
            // 
            this.tmMaster.Interval = 300000;
            this.tmMaster.Tick += new EventHandler(this.tmMaster_Tick);

            // 
            // tmFade
            // 
            this.tmFade.Tick += new EventHandler(this.tmFade_Tick);
            // 
            // tmSaver
            // 
            this.tmSaver.Interval = 3000;
            this.tmSaver.Tick += new EventHandler(this.tmSaver_Tick);
            // 
            // tmAtInform
            // 
            this.tmAtInform.Interval = 180000;
            this.tmAtInform.Tick += new EventHandler(this.tmAtInform_Tick);
            // 
            // tmTopMost
            // 
            this.tmTopMost.Interval = 3000;
            this.tmTopMost.Tick += new EventHandler(this.tmTopMost_Tick);
            // 
            // lbVolMin
            // 
            this.lbVolMin.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lbVolMin.AutoSize = true;
            this.lbVolMin.Location = new Point(119, 49);
            this.lbVolMin.Margin = new Padding(0);
            this.lbVolMin.Name = "lbVolMin";
            this.lbVolMin.Padding = new Padding(0, 1, 0, 0);
            this.lbVolMin.Size = new Size(54, 16);
            this.lbVolMin.TabIndex = 9;
            this.lbVolMin.Text = "lbVolMin";
            this.lbVolMin.DoubleClick += new EventHandler(this.lbVolMin_DoubleClick);
            this.lbVolMin.MouseDown += new MouseEventHandler(this.Control_MouseDown);
            this.lbVolMin.MouseMove += new MouseEventHandler(this.Control_MouseMove);
            // 
            // niCpuMax
            // 
            this.niCpuMax.ContextMenuStrip = this.ctMenuStripNi;
            this.niCpuMax.BalloonTipClicked += new EventHandler(this.NotifyIcon_BalloonTipClicked);
            this.niCpuMax.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_MouseMove);
            this.niCpuMax.MouseUp += new MouseEventHandler(this.NotifyIcon_MouseUp);
            // 
            // tmPowerScheme
            // 
            this.tmPowerScheme.Interval = 5000;
            this.tmPowerScheme.Tick += new EventHandler(this.tmPowerScheme_Tick);
            // 
            // ctPowerScheme
            // 
            this.ctPowerScheme.Name = "ctPowerScheme";
            this.ctPowerScheme.ShowImageMargin = false;
            this.ctPowerScheme.Size = new Size(36, 4);
            this.ctPowerScheme.Closed += new ToolStripDropDownClosedEventHandler(this.ctPowerScheme_Closed);
            // 
            // tmBarObject
            // 
            this.tmBarObject.Tick += new EventHandler(this.tmBarObject_Tick);
            // 
            // cmbMark
            // 
            this.cmbMark.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMark.FormattingEnabled = true;
            this.cmbMark.Location = new Point(324, 2);
            this.cmbMark.Name = "cmbMark";
            this.cmbMark.Size = new Size(ciMinimumHeight, ciMinimumHeight);
            this.cmbMark.TabIndex = 10;
            // 
            // tmMuteTime
            // 
            this.tmMuteTime.Tick += new EventHandler(this.TmMuteTimeTick);
            // 
            // lbForSize
            // 
            this.lbForSize.AutoSize = true;
            this.lbForSize.Location = new Point(3, 0);
            this.lbForSize.Margin = new Padding(0);
            this.lbForSize.MinimumSize = new Size(ciStsSize, 0);
            this.lbForSize.Name = "lbForSize";
            this.lbForSize.Padding = new Padding(0, 1, 0, 0);
            this.lbForSize.Size = new Size(60, 16);
            this.lbForSize.TabIndex = 11;
            this.lbForSize.Text = "lbForSize";
            this.lbForSize.Visible = false;
            // 
            // pbeBar
            // 
            this.pbeBar.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.pbeBar.BackgroundPainter = this.plainBackgroundPainter;
            this.pbeBar.BorderPainter = this.plainBorderPainter;
            this.pbeBar.ContextMenuStrip = this.ctMenuStripFm;
            this.pbeBar.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.pbeBar.Location = new Point(59, 20);
            this.pbeBar.Margin = new Padding(3, 2, 3, 2);
            this.pbeBar.MarqueePercentage = 25;
            this.pbeBar.MarqueeSpeed = 30;
            this.pbeBar.MarqueeStep = 1;
            this.pbeBar.Maximum = 10000;
            this.pbeBar.Minimum = 0;
            this.pbeBar.Name = "pbeBar";
            this.pbeBar.ProgressPadding = 0;
            this.pbeBar.ProgressPainter = this.plainProgressPainter;
            this.pbeBar.ProgressType = ProgressODoom.ProgressType.Smooth;
            this.pbeBar.ShowPercentage = false;
            this.pbeBar.Size = new Size(300, 28);
            this.pbeBar.TabIndex = 5;
            this.pbeBar.TabStop = false;
            this.pbeBar.Value = 3333;
            this.pbeBar.MouseDown += new MouseEventHandler(this.BarlbLevelBar_MouseDown);
            this.pbeBar.MouseEnter += new EventHandler(this.BarlbLevelBar_MouseEnter);
            this.pbeBar.MouseLeave += new EventHandler(this.BarlbLevelBar_MouseLeave);
            this.pbeBar.MouseMove += new MouseEventHandler(this.BarlbLevelBar_MouseMove);
            this.pbeBar.MouseUp += new MouseEventHandler(this.BarLbLevelBar_MouseUp);
            // 
            // plainBackgroundPainter
            // 
            this.plainBackgroundPainter.Color = System.Drawing.SystemColors.ControlLight;
            this.plainBackgroundPainter.GlossPainter = this.gradientGlossPainter;
            // 
            // gradientGlossPainter
            // 
            this.gradientGlossPainter.AlphaHigh = 240;
            this.gradientGlossPainter.AlphaLow = 0;
            this.gradientGlossPainter.Angle = 90F;
            this.gradientGlossPainter.Color = System.Drawing.Color.White;
            this.gradientGlossPainter.PercentageCovered = 48;
            this.gradientGlossPainter.Style = ProgressODoom.GlossStyle.Top;
            this.gradientGlossPainter.Successor = null;
            // 
            // plainBorderPainter
            // 
            this.plainBorderPainter.Color = System.Drawing.Color.Silver;
            this.plainBorderPainter.RoundedCorners = true;
            this.plainBorderPainter.Style = ProgressODoom.PlainBorderPainter.PlainBorderStyle.Raised;
            // 
            // plainProgressPainter
            // 
            this.plainProgressPainter.Color = System.Drawing.SystemColors.Highlight;
            this.plainProgressPainter.GlossPainter = this.gradientGlossPainter;
            this.plainProgressPainter.LeadingEdge = System.Drawing.Color.Transparent;
            this.plainProgressPainter.ProgressBorderPainter = null;
            #region fmBar
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new Size(450, 62);
            this.ContextMenuStrip = this.ctMenuStripFm;
            this.ControlBox = false;
            this.Controls.Add(this.lbForSize);
            this.Controls.Add(this.cmbMark);
            this.Controls.Add(this.lbCursor);
            this.Controls.Add(this.lbLevel);
            this.Controls.Add(this.lbLevelBar);
            this.Controls.Add(this.pbeBar);
            this.Controls.Add(this.pnButton);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.lbVolLimit);
            this.Controls.Add(this.lbVolMin);
            this.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.KeyPreview = true;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmBar";
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.SystemColors.MenuHighlight;
            this.Deactivate += new EventHandler(this.fmBar_Deactivate);
            this.FormClosing += new FormClosingEventHandler(this.fmBar_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.fmBar_FormClosed);
            this.Load += new EventHandler(this.fmBar_Load);
            this.Shown += new EventHandler(this.fmBar_Shown);
            this.ResizeBegin += new EventHandler(this.fmBar_ResizeBegin);
            this.ResizeEnd += new EventHandler(this.fmBar_ResizeEnd);
            this.ClientSizeChanged += new EventHandler(this.fmBar_ClientSizeChanged);
            this.LocationChanged += new EventHandler(this.fmBar_LocationChanged);
            this.DoubleClick += new EventHandler(this.Control_DoubleClick);
            this.KeyDown += new KeyEventHandler(this.fmBar_KeyDown);
            this.KeyUp += new KeyEventHandler(this.fmBar_KeyUp);
            this.MouseDown += new MouseEventHandler(this.Control_MouseDown);
            this.MouseMove += new MouseEventHandler(this.Control_MouseMove);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            this.ctMenuStripFm.ResumeLayout(false);
            this.ctMenuStripNi.ResumeLayout(false);
            this.pnButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }
        #endregion
    }
}
