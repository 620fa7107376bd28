/*
 * Keeps the program's persisted settings and moves them between memory and an ini file that is
 * held as a list of text lines. Params.oSetgs and the static members of VolSetgs hold every value.
 * bReadArgument overlays command-line options on them. bReadIniFile loads the whole file into
 * lsIniFile and parses each known key into those fields. bWriteIniFile captures state from the
 * live forms, rewrites each key in lsIniFile through SetIni and then writes all lines back at
 * once, so lines it does not touch survive. ClAudioDevData stores per-device volume-to-decibel
 * tables as Base64 text in the same line list. The reader dereferences oSetgs, VolSetgs.Preset and
 * several arrays that are not allocated here, so they must be created first, and sPathIni must be
 * set before reading or writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CoreAudioApi;
using Library;
using ProgressODoom;

namespace EeSilent
{
  #region 設定保存クラス

  /// <summary>
  /// Static holder for every saved setting plus the helpers that read and edit the ini text. Every
  /// ini value is a single line of comma-separated fields whose count is fixed per key. A key that
  /// is missing keeps the in-memory default. A key that is present but malformed makes bReadIniFile
  /// fail.
  /// </summary>
  class Params
  {
    //--------------------------------------------------------------
    //  ファイル名は .exe に合わせられるので固定、ロード前に使われるわけでなし

    internal static List<string> lsIniFile = new List<string>();
    /// <summary>
    /// File name only, without a folder: the executable's name with its extension replaced, for
    /// example "App.exe" becomes "App.ini". Because Path.GetFileName strips the directory, the full
    /// path must be built elsewhere into sPathIni.
    /// </summary>
    internal static string sIniFileDefault = Path.ChangeExtension(Path.GetFileName(Application.ExecutablePath), ".ini");
    /// <summary>
    /// Starts equal to the default name. The reader and writer here never use it; they open
    /// sPathIni instead.
    /// </summary>
    internal static string sIniFile = sIniFileDefault;
    /// <summary>
    /// Full path of the ini file used by bReadIniFile and bWriteIniFile. It is empty until set, so
    /// it must be assigned before either call.
    /// </summary>
    internal static string sPathIni = "";
    internal static bool bIniReset = false;
    internal static float[] fDecibelData = null;

    /// <summary>
    /// The one settings instance shared by argument parsing, ini reading and ini writing. All three
    /// dereference it without a null check, so it must be constructed before any of them runs.
    /// </summary>
    internal static VolSetgs oSetgs;


    //--------------------------------------------------------------
    //  実行時引数読込

    const bool cbError = false;
    /// <summary>
    /// Section names. They appear in the file as "[Name]" lines and are matched exactly and
    /// case-sensitively by bGetValStr, SetIni and the remove helpers. csAudio and csScene are also
    /// used as prefixes followed by a two-digit index, for example "Audio00" or "Scene03".
    /// </summary>
    internal const string csGeneral = "General";
    internal const string csSettings = "Settings";
    internal const string csPreset = "Preset";
    internal const string csCmdKey = "CmdKey";
    internal const string csHotKey = "HotKey";
    internal const string csScene = "Scene";
    internal const string csAudio = "Audio";
    internal const string csVolHistory = "VolHistory";

    /// <summary>
    /// Key names inside sections. csCreate is written only when the line list is empty. csVersion
    /// and csUpdate are rewritten on every save.
    /// </summary>
    internal const string csCreate = "Create";
    internal const string csVersion = "Version";
    internal const string csUpdate = "Update";
    internal const string csVolView = "VolView";
    internal const string csVolBar = "VolBar";
    internal const string csBalance = "Balance";
    internal const string csVolNum = "VolNum";
    internal const string csVolCursor = "VolCursor";
    internal const string csOther = "Other";
    /// <summary>
    /// Key prefixes that become numbered keys: "P00" for presets, "S000" for silence history,
    /// "T0000" for scene time entries, "V00" for Base64 table lines and "B000" for volume history.
    /// The padding width comes from the format string at each use.
    /// </summary>
    internal const string csPresetHeader = "P";
    internal const string csVolTime = "VolTime";
    internal const string csVolLimit = "VolLimit";
    internal const string csSilent = "Silent";
    internal const string csPreference = "Preference";
    internal const string csLog = "Log";
    internal const string csFade = "Fade";
    internal const string csDevice = "Device";
    internal const string csNoSound = "NoSound";
    internal const string csCmdRun = "CmdRun";
    internal const string csSilentHeader = "S";
    internal const string csSceneName = "SceneName";
    internal const string csTimeTableHeader = "T";
    internal const string csHotKeyHeader = "K";
    internal const string csVolMeter = "VolMeter";
    internal const string csHotKeyRecover = "HotKeyRecover";
    internal const string csAudioHeader = "V";
    internal const string csVolHist = "VolHist";
    internal const string csBackHeader = "B";
    /// <summary>
    /// Caps the number of Scene sections and the Audio/Device index loops at 100. It is also used
    /// as the upper bound of the step values and the lower bound of the hot-key recovery delay and
    /// interval in the reader.
    /// </summary>
    internal const int ciMaxScene = 100;
    internal const int ciSceneMaxLen = 25;
    /// <summary>
    /// Per-scene ceiling for time entries. The reader scans T0000 to T2999 and stops at the first
    /// gap. The writer deletes leftover T keys up to this index.
    /// </summary>
    internal const int ciMaxTimeItem = 3000;
    /// <summary>
    /// Number of saved balance slots. The writer emits Balance01 to Balance08 from it, and the
    /// reader rejects a DeltaIndex of 8 or more.
    /// </summary>
    internal const int ciMaxBalance = 8;
    /// <summary>
    /// 0xFF000000 reinterpreted as a signed int. bStrToColor ORs it into parsed hex colours so they
    /// become fully opaque, because sColorToStr keeps only the low 24 RGB bits.
    /// </summary>
    internal const int ciAlphaMax = unchecked((int)0xFF000000);
    /// <summary>
    /// Tab that splits a single comma field into two parts, such as program path and parameters, or
    /// AC and DC scheme. It always sits in the last field of a line split with a count limit, so
    /// commas after it stay part of that field.
    /// </summary>
    internal const char ccIniRunSep = '\t';
    /// <summary>
    /// Upper bound both for MaxSilentData and for how many S### keys the reader scans and the
    /// writer clears.
    /// </summary>
    internal const int ciMaxSilentData = 128;
    /// <summary>
    /// Upper bound both for VolHistMax and for how many B### keys are read and cleared.
    /// </summary>
    internal const int ciVolHistMax = 128;
    /// <summary>
    /// Number of command-run slots, saved as CmdRun00 to CmdRun07.
    /// </summary>
    internal const int ciCmdRuns = 8;
    /// <summary>
    /// Used as the initial X of rectangles such as oCloseS, placing them far outside any screen
    /// until a saved value replaces them.
    /// </summary>
    internal const int ciOutScreen = -30000;
    internal const int ciVolumeTableSize = 101;
    internal const string csSaverLockOn = ":L";
    internal const string csSaverLockOff = "";

    /// <summary>
    /// Display names of all commands. The ini key for entry i is the name of (EnumCmd)i in both the
    /// CmdKey and HotKey sections, so this array's order is tied to EnumCmd. Its length sizes
    /// CmdKey, HotKey and saCmd.
    /// </summary>
    internal static readonly string[] saCommand =
    {
      "NOP",
      "* 増加",
      "* 増加 Shift",
      "* 増加 Ctrl",
      "* 増加 Alt",
      "* 減少",
      "* 減少 Shift",
      "* 減少 Ctrl",
      "* 減少 Alt",
      "* 最小",
      "* 最大",
      "* 調節バーを表示",
      "* 表示を閉じる",
      "* 調節バー表示切替",
      "* 調節バー少し表示A",
      "* 調節バー少し表示B",
      "* 位置左上を戻す",
      "* 位置右上を戻す",
      "* 位置左下を戻す",
      "* 位置右下を戻す",
      "* サイズを戻す",
      "* 位置とサイズを戻す",
      "* 位置とサイズを記憶",
      "* 設定画面を表示",
      "* 説明表示",
      "調節対象 音量",
      "調節対象 明るさ",
      "調節対象 速さ",
      "調節対象 速さ最小",
      "調節対象 速さ最大",
      "調節対象切替 A",
      "調節対象切替 B",
      "ミュート",
      "ミュート解除",
      "ミュート切替",
      "時間ミュート",
      "音量バーを表示",
      "音量バー表示切替",
      "音量バーを少し表示A",
      "音量バーを少し表示B",

      "調節バー位置サイズ記憶",
      "調節バー位置左上戻す",
      "調節バー位置右上戻す",
      "調節バー位置左下戻す",
      "調節バー位置右下戻す",
      "調節バーサイズ戻す",
      "調節バー位置サイズ戻す",

      "マスタ",
      "チャンネル 0",
      "チャンネル 1",
      "チャンネル 2",
      "チャンネル 3",
      "チャンネル 4",
      "チャンネル 5",
      "チャンネル 6",
      "チャンネル 7",
      "チャンネル 8",
      "チャンネル 9",

      "音量増加",
      "音量増加 Shift",
      "音量増加 Ctrl",
      "音量増加 Alt",
      "音量減少",
      "音量減少 Shift",
      "音量減少 Ctrl",
      "音量減少 Alt",

      "マスタ音量増加",
      "マスタ音量増加 Shift",
      "マスタ音量増加 Ctrl",
      "マスタ音量増加 Alt",
      "マスタ音量減少",
      "マスタ音量減少 Shift",
      "マスタ音量減少 Ctrl",
      "マスタ音量減少 Alt",
      "マスタ音量最小",
      "マスタ音量最大",

      "明るさ増加",
      "明るさ増加 Shift",
      "明るさ増加 Ctrl",
      "明るさ増加 Alt",
      "明るさ減少",
      "明るさ減少 Shift",
      "明るさ減少 Ctrl",
      "明るさ減少 Alt",

      "速さ最小増加",
      "速さ最小増加 Shift",
      "速さ最小増加 Ctrl",
      "速さ最小増加 Alt",
      "速さ最小減少",
      "速さ最小減少 Shift",
      "速さ最小減少 Ctrl",
      "速さ最小減少 Alt",

      "速さ最大増加",
      "速さ最大増加 Shift",
      "速さ最大増加 Ctrl",
      "速さ最大増加 Alt",
      "速さ最大減少",
      "速さ最大減少 Shift",
      "速さ最大減少 Ctrl",
      "速さ最大減少 Alt",

      "明るさバーを表示",
      "明るさバー表示切替",
      "明るさバーを少し表示A",
      "明るさバーを少し表示B",
      "速さ最小バーを表示",
      "速さ最小バー表示切替",
      "速さ最小バーを少し表示A",
      "速さ最小バーを少し表示B",
      "速さ最大バーを表示",
      "速さ最大バー表示切替",
      "速さ最大バーを少し表示A",
      "速さ最大バーを少し表示B",

      "総合調節を表示",
      "総合調節表示(音量各Ch有)",
      "総合調節表示(音量各Ch無)",
      "総合調節を閉じる",
      "総合調節表示切替",
      "総合調節位置サイズ記憶",
      "総合調節位置左上戻す",
      "総合調節位置右上戻す",
      "総合調節位置左下戻す",
      "総合調節位置右下戻す",
      "総合調節サイズ戻す",
      "総合調節位置サイズ戻す",
      "総合調節音量各Ch表示切替",

      "バランス最大リセット",
      "バランス最小リセット",
      "バランス調整を表示",
      "バランス調整を閉じる",
      "バランス調整表示切替",
      "バランス記憶 0",
      "バランス記憶 1",
      "バランス記憶 2",
      "バランス記憶 3",
      "バランス記憶 4",
      "バランス記憶 5",
      "バランス記憶 6",
      "バランス記憶 7",
      "バランス復元 0",
      "バランス復元 1",
      "バランス復元 2",
      "バランス復元 3",
      "バランス復元 4",
      "バランス復元 5",
      "バランス復元 6",
      "バランス復元 7",
      "バランスを基準に復元",
      "無音記憶 ON",
      "無音記憶 OFF",
      "無音記憶切替",
      "バランス基準 0",
      "バランス基準 1",
      "バランス基準 2",
      "バランス基準 3",
      "バランス基準 4",
      "バランス基準 5",
      "バランス基準 6",
      "バランス基準 7",
      "バランス基準なし",
      "(Reserved)",
      "音量バランス履歴消去",
      "音量バー dB",
      "音量バー スカラ",
      "音量バー dB 切替",
      "設定項目別色切替",
      "調節バー光沢切替",

      "メータを表示",
      "メータを閉じる",
      "メータ表示切替",
      "メータ位置サイズ記憶",
      "メータ位置左上戻す",
      "メータ位置右上戻す",
      "メータ位置左下戻す",
      "メータ位置右下戻す",
      "メータサイズ戻す",
      "メータ位置サイズ戻す",
      "ステレオ",
      "モノラル",
      "ステレオ モノラル切替",
      "自動モノラル ON",
      "自動モノラル OFF",
      "自動モノラル切替",
      "メータをクリック",
      "ずっとピーク保持 ON",
      "ずっとピーク保持 OFF",
      "ずっとピーク保持切替",
      "ピークをリセット",
      "ピークをリセット 上",
      "ピークをリセット 下",
      "ピーク最大表示",
      "メータ dB",
      "メータ スカラ",
      "メータ dB 切替",
      "音有無で切替 ON",
      "音有無で切替 OFF",
      "メータバー光沢切替",
      "消音前に戻す",
      "消音解除",
      "消音設定",
      "消音切替",
      "消音履歴消去",
      "消音電源オフライン有効",
      "消音セーバー有効",
      "消音画面ロック有効",
      "消音スリープ、休止有効",
      "消音セッション終了有効",
      "消音レジューム有効",
      "消音全て無効",
      "消音電源オフライン無効",
      "消音セーバー無効",
      "消音画面ロック無効",
      "消音スリープ、休止無効",
      "消音セッション終了無効",
      "消音レジューム無効",
      "消音と無音の設定表示",
      "プリセット 0",
      "プリセット 1",
      "プリセット 2",
      "プリセット 3",
      "プリセット 4",
      "プリセット 5",
      "プリセット 6",
      "プリセット 7",
      "プリセット 8",
      "プリセット 9",
      "マスタ プリセット 0",
      "マスタ プリセット 1",
      "マスタ プリセット 2",
      "マスタ プリセット 3",
      "マスタ プリセット 4",
      "マスタ プリセット 5",
      "マスタ プリセット 6",
      "マスタ プリセット 7",
      "マスタ プリセット 8",
      "マスタ プリセット 9",
      "プリセット 設定 0",
      "プリセット 設定 1",
      "プリセット 設定 2",
      "プリセット 設定 3",
      "プリセット 設定 4",
      "プリセット 設定 5",
      "プリセット 設定 6",
      "プリセット 設定 7",
      "プリセット 設定 8",
      "プリセット 設定 9",
      "プリセット 設定P 0",
      "プリセット 設定P 1",
      "プリセット 設定P 2",
      "プリセット 設定P 3",
      "プリセット 設定P 4",
      "プリセット 設定P 5",
      "プリセット 設定P 6",
      "プリセット 設定P 7",
      "プリセット 設定P 8",
      "プリセット 設定P 9",

      "自動開始",
      "自動今から開始",
      "自動次から開始",
      "自動終了",
      "自動切替",
      "今の予定実行",
      "次の予定通知",

      "自動シーン 0",
      "自動シーン 1",
      "自動シーン 2",
      "自動シーン 3",
      "自動シーン 4",
      "自動シーン 5",
      "自動シーン 6",
      "自動シーン 7",
      "自動シーン 8",
      "自動シーン 9",

      "音量制限 0",
      "音量制限 1",
      "音量制限 2",
      "音量制限 3",
      "音量制限 4",
      "音量制限 5",
      "音量制限 6",
      "音量制限 7",
      "音量制限 8",
      "音量制限しない",
      "音量制限切替",

      "手動でのフェード ON",
      "手動でのフェード OFF",
      "手動でのフェード切替",

      "フェードミュート ON",
      "フェードミュート OFF",
      "フェードミュート切替",

      "自動でのフェード ON",
      "自動でのフェード OFF",
      "自動でのフェード切替",

      "音量デバイス 既定",
      "音量デバイス 再生既定",
      "音量デバイス 録音既定",
      "音量デバイス 再生 0",
      "音量デバイス 再生 1",
      "音量デバイス 再生 2",
      "音量デバイス 再生 3",
      "音量デバイス 再生 4",
      "音量デバイス 再生 5",
      "音量デバイス 再生 6",
      "音量デバイス 再生 7",
      "音量デバイス 録音 0",
      "音量デバイス 録音 1",
      "音量デバイス 録音 2",
      "音量デバイス 録音 3",
      "音量デバイス 録音 4",
      "音量デバイス 録音 5",
      "音量デバイス 録音 6",
      "音量デバイス 録音 7",

      "冷却パッシブ",
      "冷却アクティブ",
      "冷却ポリシー切替",
      "電源バランス",
      "電源省電力",
      "電源高パフォーマンス",
      "電源カスタム プラン0",
      "電源カスタム プラン1",
      "電源カスタム プラン2",
      "電源カスタム プラン3",
      "電源カスタム プラン4",
      "電源カスタム プラン5",
      "電源カスタム プラン6",
      "電源カスタム プラン7",

      "無音設定 0",
      "無音設定 1",
      "無音設定 2",
      "無音設定 3",
      "無音設定 4",
      "無音設定 5",
      "無音設定 6",
      "無音設定 7",
      "無音設定しない",
      "文字サイズ固定切替",
      "移動範囲制限切替",
      "メニュー拡張切替",
      "メニュー SC 切替",
      "メニュー文字サイズ切替",
      "単位非表示切替",
      "明るさ維持切替",
      "ステップ増減切替",
      "音量アイコン 非表示",
      "音量アイコン 数値",
      "音量アイコン 変化画像",
      "音量アイコン 固定画像",
      "速さアイコン 表示",
      "速さアイコン 非表示",
      "速さアイコン 表示切替",
      "タイトルバー音量アイコン",
      "タイトルバー速さアイコン",
      "タートルバー固定アイコン",
      "アイコン チップ 非表示",
      "アイコン チップ 個別",
      "アイコン チップ 1つ両方",
      "アイコン チップ 両方",
      "操作キー割り当て",
      "ホットキー割り当て",
      "設定画面を表示",
      "設定画面を閉じる",
      "設定画面表示切替",
      "カスタマイズ",
      "操作キー一覧表示",
      "ホットキー一覧表示",
      "キー一覧表示",
      "説明表示",
      "説明表示 音量バー",
      "説明表示 明るさバー",
      "説明表示 速さバー",
      "説明表示 総合調節",
      "説明表示 メータ",
      "説明表示 調節バー設定",
      "説明表示 メータ設定",
      "説明表示 消音",
      "説明表示 プリセット",
      "説明表示 自動",
      "説明表示 無音",
      "説明表示 その他設定",
      "説明表示 操作キー",
      "説明表示 ホットキー",
      "EeSilent について",

      "ステータス履歴表示",
      "ステータス履歴コピー",
      "ステータス表示消去",
      "ステータス履歴消去",

      "履歴画面を表示",
      "履歴画面を閉じる",
      "履歴画面表示切替",

      // OS 8 項目
      "スタンバイ",
      "休止",
      "ログオフ",
      "シャットダウン",
      "リブート",
      "リセット・再起動",
      "再起動",
      "終了",
      "実行 0",
      "実行 1",
      "実行 2",
      "実行 3",
      "実行 4",
      "実行 5",
      "実行 6",
      "実行 7",

      "ホットキー障害回復"
    };
    /// <summary>
    /// Same length as saCommand; nothing in this file fills it.
    /// </summary>
    internal static string[] saCmd = new string[saCommand.Length];

    /// <summary>
    /// Applies command-line switches to the start state. Each argument is cut at its first colon,
    /// the part before it is lowercased and matched against known switches, and any value after the
    /// colon is not used here. Returns true when no error message was produced. sError then holds a
    /// message naming the first unknown argument.
    /// </summary>
    internal static bool bReadArgument( out string sError )
    {
      // Element 0 is the program itself, which is why the loop starts at 1.
      var saArguments = Environment.GetCommandLineArgs();

      sError = "";
      bool fError = false;
      for ( int i = 1 ; i < saArguments.Length ; i++ )
      {
        var sArgument = saArguments[i];
        // A full-width colon is first turned into an ASCII one. The split is limited to two parts
        // so later colons stay in the value: "-ini:C:\a.ini" gives ["-ini", "C:\a.ini"].
        var sKeyValue = sArgument.Replace( "：", ":" ).Split( new char[] { ':' }, 2 );
        // Lowercasing makes switches case-insensitive, so "-SBAR" matches "-sbar".
        var sKey = sKeyValue[0].ToLower();
        switch ( sKey )
        {
          // These switches are accepted but change nothing in this method. Clearing sError keeps
          // them from counting as errors.
          case "-wait":
          case "-help":
          case "/help":
          case "-ini":
          case "-cmd":
          case "-reset":
          case "-h":
          case "/h":
          case "/?":
          case "-nodevenv":
            sError = "";
            break;

            // 設定値は ini ファイルからの値を再設定するだけなので、オプションとの差はなし、後から読み込まれたほうが設定される。

          case "-auto":
            // "-auto" forces the schedule to start and "+auto" forces it not to. Either overrides
            // the Revert default or the ini value, depending on which ran last.
            oSetgs.oVolTime.Start = VolSetgs.VolTime.EnumStart.Start;
            break;

          case "+auto":
            oSetgs.oVolTime.Start = VolSetgs.VolTime.EnumStart.NotStart;
            break;

          case "-sbar":
            // The "-xbar" switches choose which adjustment bar is shown at start. A later one
            // overrides an earlier one, so "-sbar -ibar" ends with Bright.
            VolSetgs.StartState.Bar = EnumBarState.Sound;
            break;

          case "-ibar":
            VolSetgs.StartState.Bar = EnumBarState.Bright;
            break;

          case "-ebar":
            VolSetgs.StartState.Bar = EnumBarState.CpuMin;
            break;

          case "-fbar":
            VolSetgs.StartState.Bar = EnumBarState.CpuMax;
            break;

          case "-kbar":
            VolSetgs.StartState.BarEach = true;
            break;

          case "+sbar":
            // The "+xbar" switches hide the bar only if that same bar is the current choice.
            // "-ibar +sbar" therefore leaves Bright shown, while "-sbar +sbar" ends with Hide.
            if ( VolSetgs.StartState.Bar == EnumBarState.Sound ) VolSetgs.StartState.Bar = EnumBarState.Hide;
            break;

          case "+ibar":
            if ( VolSetgs.StartState.Bar == EnumBarState.Bright ) VolSetgs.StartState.Bar = EnumBarState.Hide;
            break;

          case "+ebar":
            if ( VolSetgs.StartState.Bar == EnumBarState.CpuMin ) VolSetgs.StartState.Bar = EnumBarState.Hide;
            break;

          case "+fbar":
            if ( VolSetgs.StartState.Bar == EnumBarState.CpuMax ) VolSetgs.StartState.Bar = EnumBarState.Hide;
            break;

          case "+kbar":
            VolSetgs.StartState.BarEach = false;
            break;

          case "-hidebar":
            VolSetgs.StartState.Bar = EnumBarState.Hide;
            break;

          case "-meter":
          case "+meter":
            // The first character chooses the value: "-meter" gives true and "+meter" gives false.
            // The same pattern sets the log start flag below.
            VolSetgs.StartState.Meter = sKey[0] == '-';
            break;

          case "-log":
          case "+log":
            oSetgs.oVolLog.Start = sKey[0] == '-';
            break;
          default:
            // An argument whose key starts with "//" stops parsing without any message, so later
            // arguments are ignored and the method still returns true. For "-sbar // -bad", the
            // bar is set and "-bad" is never examined.
            fError = sKey.StartsWith( "//" );
            if ( !fError )
            {
              // An empty argument is shown as a pair of quotes so the error text is not blank
              // after the line break.
              if ( sArgument == "" ) sArgument = "\"\"";
              sError = "未定義のオプションが指定されました。\r\n" + sArgument;
            }
            break;
        }
        // Stops at the first unknown switch or at a "//" marker.
        if ( sError != "" || fError ) break;
      }
      return sError == "";
    }

    #region VolSetgs - 保存値

    /// <summary>
    /// Groups of saved values. Instance fields hold one object per settings group. Preset,
    /// StartState, Fade and oVolHist are static, so they are shared regardless of which VolSetgs
    /// instance is used.
    /// </summary>
    internal class VolSetgs
    {
      internal VolView oVolView = new VolView();
      internal VolBar oVolBar = new VolBar();
      internal VolNum oVolNum = new VolNum();
      /// <summary>
      /// Preset slots. The reader and writer loop over its Length and dereference each element, so
      /// the array and its TimeAct objects must exist before either runs.
      /// </summary>
      internal static TimeAct[] Preset;
      internal VolSilent oVolSilent = new VolSilent();
      internal VolTime oVolTime = new VolTime();
      internal VolMeter oVolMeter = new VolMeter();
      internal VolPreference oVolPreference = new VolPreference();
      internal VolLog oVolLog = new VolLog();
      internal NoSound oNoSound = new NoSound();
      internal Other oOther = new Other();
      internal ClHotKeyRecover oHotKeyRecover = new ClHotKeyRecover();

      /// <summary>
      /// Start-up choices that only command-line switches set here. None of these three fields is
      /// read from or written to the ini file.
      /// </summary>
      internal static class StartState
      {
        internal static EnumBarState Bar = EnumBarState.Hide;
        internal static bool BarEach = false;
        internal static bool Meter = true;
      }

      /// <summary>
      /// Main bar window settings, saved under the keys VolView00 to VolView11.
      /// </summary>
      internal class VolView
      {
        /// <summary>
        /// Read from four VolView00 fields. On save it is replaced by the live form's location and
        /// client size when the form exists.
        /// </summary>
        internal Rectangle Bounds = new Rectangle( 0, 0, 0, 0 );
        internal bool Disable;
        internal FormBorderStyle BorderStyle = FormBorderStyle.Sizable;
        internal bool ShowOn;
        internal bool CloseInactive;

        internal bool GeneColor = true;
        /// <summary>
        /// Six doubles. The VolView01 field count is computed from this length, so adding an entry
        /// changes the expected count automatically.
        /// </summary>
        internal double[] GeneColorParam = new double[] { 0.7, 5, 0.02, 12, 0.5, 80 };
        internal bool DefaultColor;
        /// <summary>
        /// Not allocated here. VolView11 must have exactly BgColor.Length fields, and both reader
        /// and writer dereference it, so it must be created beforehand.
        /// </summary>
        internal Color[] BgColor;

        internal Font StsFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 9 );
        internal Color StsFgColor;
        internal Color StsBgColor;
        internal bool Transparent;
        internal bool TranspAll;
        internal int BarNumSpace = 5;
        internal bool SkipMsg;
        internal bool TopMost;
        internal bool ShowButton = true;
        internal CheckState ShowKeyList = CheckState.Checked;
        internal bool CpuSwitch = true;
        internal double TopMostInterval = 3;
        /// <summary>
        /// Flag combination. It is written with ", " turned into "|" so the whole set stays inside
        /// one comma field; the reader turns "|" back into ", " before parsing.
        /// </summary>
        internal EnumFlag FlagStatus = EnumFlag.Silent | EnumFlag.Auto | EnumFlag.Preset | EnumFlag.External | EnumFlag.Other;
        internal bool StsClear = true;
        internal double StatusTime = 60;
        internal int StsDateFmt;
        /// <summary>
        /// StsDateFmt indexes this array. VolView03 rejects any index below 0 or at or above its
        /// length, which with nine entries means 0 to 8.
        /// </summary>
        internal string[] sStsDateFmts = { "H:mm", "H:mm:ss", "d HH:mm", "d HH:mm:ss",
                                           "M/dd HH:mm", "M/dd HH:mm:ss", "M/dd（ddd）HH:mm", "M/dd（ddd）HH:mm:ss", "" };
        internal int StsViewSize = 10;
        internal Color TransparencyKey = Color.FromArgb( 255, 128, 128, 128 );
        internal bool OnlyMain;
        internal bool Decibel;
        internal decimal DecibelMin = -50;

        /// <summary>
        /// StartState is read from VolView00. The third VolView00 field is read into ExitShow, but
        /// on save that field is computed from which bars are visible rather than taken from
        /// ExitShow.
        /// </summary>
        internal EnumBarState StartState = EnumBarState.Revert;
        internal EnumBarState ExitShow = EnumBarState.Each;

        internal Color BtUnMuteFgColor;
        internal Color BtUnMuteBgColor;
        internal Color BtMuteFgColor;
        internal Color BtMuteBgColor;
        internal string BtUnMute = "ミュート";
        internal string BtMute = "◯ミュート";
        internal string BtAutoOff = "オート";
        internal string BtAuto = "◯オート";
        internal Font ButtonFont = new Font( SystemInformation.MenuFont.FontFamily, 9 );
        internal Color BtAutoOffFgColor;
        internal Color BtAutoOffBgColor;
        internal Color BtAutoFgColor;
        internal Color BtAutoBgColor;
        internal int BtSound;

        // 保存 ver. 8 ここから
        internal EnumStatus eStatus = EnumStatus.Both;
        internal bool bStatusBarEach = true;
        internal EnumClose eClose;
        internal Size oCloseSize;
        internal Size oCloseSizeS;
        internal Rectangle oClose = new Rectangle();
        /// <summary>
        /// Like the other *S rectangles, its X starts at ciOutScreen until VolView09 supplies four
        /// values.
        /// </summary>
        internal Rectangle oCloseS = new Rectangle() { X = ciOutScreen }; // 画面外が、保存なしの規定値
        internal DateTime dtClose;
        internal EnumClose eCancel;
        internal EnumClose eEachClose;
        internal Size oEachCloseSize;
        internal Size oEachCloseSizeS;
        internal Rectangle oEachClose = new Rectangle();
        internal Rectangle oEachCloseS = new Rectangle() { X = ciOutScreen }; // 画面外が、保存なしの規定値
        internal DateTime dtEachClose;
        internal EnumClose eEachCancel;
        internal bool ButtonNotKey;
        internal readonly string[] saBtSound = new string[] { "ミュート", "自動", "ミュート", "オート", "無音", "自動", "Mute", "Auto", "mute", "auto", "MUTE", "AUTO" };

        internal bool ControlItem = true;
        internal bool PowerScheme = true;
        internal bool PowerAcDc = true;
        internal bool BattRemain = true;
        internal string PowerBright = "明るさ";
        internal string PowerCpuMin = "速さ最小";
        internal string PowerCpuMax = "速さ最大";
        internal string PowerAc = "AC";
        internal string PowerDc = "DC";
        internal int BtCooling;
        internal string BtPassive = "◯パッシブ";
        internal string BtActive = "◯アクティブ";
        internal readonly string[] saBtCooling = new string[] {
          "パッシブ", "アクティブ", "静音優先", "速さ優先", "省電力優先", "速さ優先", "受動", "能動",
          "Passive", "Active", "passive", "active", "PASSIVE", "ACTIVE"
        };
        internal bool BtPowerLimit = true;
        // 保存 ver. 8 ここまで

        // 保存 ver. 7.3 ここから
        internal bool FixColor;
        // 保存 ver. 7.3 ここまで

        // 保存 ver. 7 以前 ここから
        internal bool EachTitle = true;
        internal bool EachEachChan;
        internal EnumBar LastControl = EnumBar.Sound;
        internal readonly string[] saSaver = new string[] { "セーバー", "", "Saver", "", "saver", "", "SAVER", "" };
        /// <summary>
        /// Three-state value read from the twenty-second field of VolView09.
        /// </summary>
        internal CheckState Saver = CheckState.Indeterminate;
        internal bool SaverTime = true;
        internal bool SaverLock = true;
        internal string SaverOn = "セーバー有効";
        internal string SaverOff = "セーバー無効";
        internal string SaverLockOn = "錠有";
        internal string SaverLockOff = "錠無";
        internal bool Policy = true;
        internal bool VideoOff = true;
        // 保存 ver. 7 以前 ここまで
      }

      /// <summary>
      /// Bar appearance and behaviour, saved under VolBar00 to VolBar04 and Balance00 to Balance08.
      /// </summary>
      internal class VolBar
      {
        internal int Height = 28;
        internal PlainBorderPainter.PlainBorderStyle BorderStyle = PlainBorderPainter.PlainBorderStyle.Raised;
        internal int Channel = -1;
        /// <summary>
        /// Colour arrays that are not allocated here. VolBar01 and VolBar02 must have exactly as
        /// many fields as these arrays have entries.
        /// </summary>
        internal Color[] FgColor;
        internal Color[] BgColor;
        /// <summary>
        /// Eight slots, but the lists themselves are not created here. The reader calls Add on
        /// each, so every slot must already hold a list before bReadIniFile runs.
        /// </summary>
        internal List<float>[] Balance = new List<float>[8];
        internal string DeltaText = "Δ";
        /// <summary>
        /// Starts at -1. The reader accepts any value below ciMaxBalance, negatives included.
        /// </summary>
        internal int DeltaIndex = -1;
        internal CheckState DeltaSet = CheckState.Checked;
        internal double HideDelay = 0.5;
        internal double HideSpeed = 1;
        internal int OpacityInterval = 50;
        internal EnumBarObject BarObject;
        internal double BarObjectTime = 300;
        internal bool Master = true;
        internal double MasterTime = 300;
        internal bool BalanceMax;
        internal bool BalanceZero = true;
        internal bool BalanceLocSaved;
        internal Point BalanceLoc = new Point( 0, 0 );
        /// <summary>
        /// decimal(5, 0, 0, false, 1) means 5 with scale 1, that is 0.5.
        /// </summary>
        internal decimal BalanceStep = new decimal( 5, 0, 0, false, 1 );
        /// <summary>
        /// Updated from VolBar03 only when the stored width is non-zero, together with
        /// BarEachBounds.
        /// </summary>
        internal float BarEachBarHeight;
        internal Font BarEachFont = new Font( SystemInformation.MenuFont.FontFamily, 9 );
        /// <summary>
        /// On save this is derived from the per-channel window's outer bounds by removing border
        /// and caption, so it describes the client area, not the window frame.
        /// </summary>
        internal Rectangle BarEachBounds = new Rectangle( 0, 0, 0, 0 );
        internal bool BarEachOtherUnit;
        internal bool BarEachRelative = true;
        internal bool BarMouse;
        internal EnumMouseMove BarMouseMove = EnumMouseMove.OnlyShort;
        internal bool ShortNormal = true;
        internal bool GlossFg;
        internal bool GlossBg;
        internal bool DbRelative = true;
        internal bool ShowAudioName;
        internal CheckState eBarEachAddi = CheckState.Checked;
        /// <summary>
        /// Saved as its integer value. The reader only accepts 0 to 7 before casting.
        /// </summary>
        internal EExtSchemeChg ExtSchemeChg;
        internal Guid SchemeExit;
        /// <summary>
        /// Last field of VolBar04, taken as raw text and not trimmed, so it may contain spaces.
        /// </summary>
        internal string BarTextSep = "  ";
      }

      /// <summary>
      /// Numeric display settings, saved under VolNum00 to VolNum04, VolCursor and part of
      /// VolLimit.
      /// </summary>
      internal class VolNum
      {
        internal EnumNumber Number;
        internal Rectangle Bounds = new Rectangle( 100, 100, 30, 30 );
        internal Font Font = new Font( SystemInformation.MenuFont.FontFamily.Name, 17 );
        internal bool AutoColor;
        internal bool BgSameFmColor;
        internal Color[] FgColor;
        internal Color[] BgColor;
        /// <summary>
        /// Custom format string for the numeric display. The reader checks it by formatting 100f
        /// and fails if that throws.
        /// </summary>
        internal string Format = "";
        /// <summary>
        /// Not allocated here. VolNum03's field count must match its length.
        /// </summary>
        internal Color[] BarFontColor;
        internal Font FontBar = new Font( SystemInformation.MenuFont.FontFamily.Name, 10 );

        internal string CursorFormat = "";
        internal Font CursorFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 9 );
        internal Color CursorFgColor;
        internal Color CursorBgColor;
        internal bool ShowMinMax = true;
        internal Font VolLimitFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 9 );
        internal Color VolLimitFgColor;
        internal Color VolLimitBgColor;
        internal string VolLimitFmt = "";
        internal decimal DecibelNormal;
      }

      /// <summary>
      /// Settings for the silence events (screen saver, lock, sleep and the others in saSilent)
      /// plus the history of levels saved when they fired.
      /// </summary>
      internal class VolSilent
      {
        /// <summary>
        /// One saved volume state, stored as an S### key in the Silent section. On load, entries
        /// older than DaysOld are dropped.
        /// </summary>
        internal class Data
        {
          internal DateTime Date;
          internal string Reason = "";
          internal bool SetLevel;
          internal bool SetMute;
          internal bool Auto;
          internal float Level;
          internal bool Mute;
        }
        /// <summary>
        /// Chronological in key order. Trimming removes from the front, so the newest MaxSilentData
        /// entries remain.
        /// </summary>
        internal List<Data> loData = new List<Data>();
        /// <summary>
        /// Must be 1 to ciMaxSilentData (128) or Silent00 fails to load.
        /// </summary>
        internal int MaxSilentData = 20;
        /// <summary>
        /// Age limit in days. Must not be negative. It also sets the cutoff date used while loading
        /// history.
        /// </summary>
        internal double DaysOld = 31;

        /// <summary>
        /// Per-event options. One entry per saSilent name, read from Silent01 to Silent06.
        /// </summary>
        internal class Silent
        {
          internal bool Enabled;
          internal EnumSilentLevel SetLevel;
          internal bool SetMute;
          internal bool CancelAuto;
          internal bool Force;
          internal bool SetRun;
          internal double Level;
          internal string RunPath = "";
          internal string RunParam = "";
        }
        /// <summary>
        /// Not allocated here. The reader indexes it from 0 to saSilent.Length - 1 and dereferences
        /// each element, so it must hold that many objects.
        /// </summary>
        internal Silent[] oSilent;
        internal bool PermitRun;
        internal bool SkipMsgPermitRun;
        internal bool SkipMsgSuspend;
        internal bool SilentCancel = true;
        /// <summary>
        /// Must be 0 or more. DetectSaverInterval must be greater than 0. The reader enforces both.
        /// </summary>
        internal double PowerStatusIgnore = 1.5;
        internal bool BackRemove;
        internal bool DetectSaverProc;
        internal double DetectSaverInterval = 3.3;
        internal CheckState Confirm = CheckState.Indeterminate;
      }

      /// <summary>
      /// Schedule settings and the list of scenes, each saved in its own Scene## section.
      /// </summary>
      internal class VolTime
      {
        /// <summary>
        /// At most ciMaxScene scenes. The reader appends them in section order Scene00, Scene01 and
        /// so on, stopping at the first section without a SceneName.
        /// </summary>
        internal List<Scene> ListScene = new List<Scene>();
        /// <summary>
        /// A named scene whose entries are sorted by time of day. SortedList keys are unique, so
        /// Add throws ArgumentException if a scene holds the same time twice.
        /// </summary>
        internal class Scene
        {
          internal string SceneName = "";
          internal SortedList<TimeSpan, TimeAct> TimeList;
          internal Scene( string sSceneName )
          {
            SceneName = sSceneName;
            TimeList = new SortedList<TimeSpan, TimeAct>();
          }
        }

        internal int SceneIndex = -1;
        internal bool ManualCancel;
        internal bool StartCurrent;
        internal bool Resume;
        /// <summary>
        /// The reader accepts only values greater than 0 and up to 10080. DispNextTime must be
        /// greater than 0 and up to 1440.
        /// </summary>
        internal decimal ResumeTime = 60;
        internal bool Inform;
        internal int InformTime = 10000;
        internal CheckState InformNext = CheckState.Checked;
        internal decimal DispNextTime = 3;
        internal bool NewClear = true;

        internal enum EnumStart
        {
          NotStart,
          Start,
          Revert
        }
        /// <summary>
        /// Revert is the default. The "-auto" and "+auto" switches replace it with Start or
        /// NotStart.
        /// </summary>
        internal EnumStart Start = EnumStart.Revert;
        internal bool StartStartCurrent;
        /// <summary>
        /// Read from the thirteenth VolTime field. On save that field is filled from fmBar.bVolAuto
        /// instead of this member.
        /// </summary>
        internal bool ExitState;
        internal bool SoundMaster = true;
      }

      /// <summary>
      /// Thresholds for automatic mono/stereo switching, read from the last five VolMeter03 fields.
      /// </summary>
      internal class MonoParam
      {
        internal int Monaural = 50;
        internal int Stereo = 30;
        internal double Different = 0.3;
        internal double Silent = -40;
        internal double Switch = 5;
      }

      /// <summary>
      /// Settings for the meter's acknowledgement display, spread over VolMeter04 and VolMeter05.
      /// </summary>
      internal class ShowAck
      {
        internal EnumShowAck Ack = EnumShowAck.ShowAll;
        internal double Duration = 3;
        internal Font Font = new Font( SystemInformation.MenuFont.FontFamily.Name, 12 );
        internal Color ForeColor = Color.FromKnownColor( KnownColor.ControlText );
        internal Color BackColor = Color.FromArgb( -920324 );
        internal bool MouseEnter;
        internal Color LimitFgColor = Color.FromKnownColor( KnownColor.ControlText );
        internal Color LimitBgColor = Color.FromKnownColor( KnownColor.LightBlue );
        internal BorderStyle BorderStyle;
      }

      /// <summary>
      /// Auto-hide settings for the meter. Over, OverInterval and OverTime are in VolMeter05; Level
      /// through LevelLowDB are in VolMeter06. LevelLow and the state and date fields are never
      /// saved here.
      /// </summary>
      internal class HideMeter
      {
        internal bool Over = false;
        internal double OverInterval = 10;
        internal double OverTime = 300;
        internal bool Level = false;
        internal double LevelInterval = 3;
        internal int LevelIntervalClose = 1000;
        internal double LevelTime = 180;
        internal float LevelLow;
        internal double LevelLowDB = -60;

        internal bool OverState;
        internal bool LevelLowState;
        internal bool LevelLowClose;
        internal DateTime OverNext = DateTime.MinValue;
        internal DateTime OverClose = DateTime.MaxValue;
        internal DateTime LevelClose = DateTime.MaxValue;
      }

      /// <summary>
      /// Level meter window settings, saved under VolMeter00 to VolMeter08.
      /// </summary>
      internal class VolMeter
      {
        /// <summary>
        /// Screen coordinates. On save it is replaced by the live form's client rectangle converted
        /// to screen coordinates.
        /// </summary>
        internal Rectangle Bounds;
        internal int BarHeight = 25;
        internal bool ExitShow = true;
        internal EnumMeterNum PeakNumber = EnumMeterNum.BarRight;
        internal bool SingleBar;
        internal bool PostValue = true;
        internal MonoParam MonoParameter = new MonoParam();
        internal double Sensitivity = 1;
        internal decimal SensitivityS = 10;
        internal double Sens_dB;
        internal decimal Sens_dBS = 20;
        internal bool Decibel = true;
        internal bool Transparent;
        internal bool TopMost;
        internal bool MeterAxis = true;
        internal Color BarFgColor;
        internal Color BarPkColor;
        internal Color BarPkThColor;
        internal double BarThreshold = 100;
        internal double BarThresholdLog;
        internal Color BarBgColor;
        internal Color BackColor;
        internal Font PeakFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 11 );
        internal Color FontColor;
        internal PlainBorderPainter.PlainBorderStyle BorderStyle = PlainBorderPainter.PlainBorderStyle.Raised;
        internal Font AxisFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 7 );
        internal Font MeterFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 9 );
        internal double PeakHoldTime = 3;
        internal bool PeakHold;
        internal EnumPeakDate PeakDate = EnumPeakDate.Date;
        internal bool PeakDateSecs;
        internal double PeakDownRate = 50;
        internal double PeakDownRateLog = 50;
        internal int UpdateRate = 50;
        internal int SpaceForm = 5;
        internal int SpaceBar = 2;
        internal bool Border = true;
        internal bool Smooth;
        internal bool TimeSquare = true;
        internal int ScaleMin = 7;
        internal bool Simple;
        internal bool MonoStereo;
        internal int Channel0;
        internal int Channel1 = 1;
        internal bool MeterMaxZero;
        internal ShowAck ShowAck = new ShowAck();
        internal EnumShowStart ShowStart = EnumShowStart.Revert;
        internal HideMeter HideMeter = new HideMeter();
        internal bool GlossBarFg;
        internal bool GlossBarPk;
        internal bool GlossBarBg;
        /// <summary>
        /// Read from VolMeter06. A negative width or height makes the read fail.
        /// </summary>
        internal Size SizeDefault;
        internal Color AxisColor;
        internal EnumClose eClose;
        internal Size oCloseSize;
        internal Size oCloseSizeS;
        internal Rectangle oClose = new Rectangle();
        internal Rectangle oCloseS = new Rectangle() { X = ciOutScreen }; // 画面外が、保存なしの規定値
        internal DateTime dtClose;
        internal EnumClose eCancel;
      }

      /// <summary>
      /// Preference window state. It is written only while that window has been shown, so otherwise
      /// the old Preference line stays in the file.
      /// </summary>
      internal class VolPreference
      {
        internal bool LocSaved;
        internal Rectangle Bounds;
        internal Font Font;
        internal CheckState Restore;
        internal bool Visible;
        internal int Page;
        internal bool WheelAndKey;
        /// <summary>
        /// One entry per tab for ScrollY and Focused. The Preference key holds 12 fixed fields plus
        /// a name/scroll pair per entry: 12 + 7 × 2 = 26.
        /// </summary>
        internal int[] ScrollY = new int[7];
        internal string[] Focused = new string[7];
      }

      /// <summary>
      /// Log window settings, saved under Log00 and Log01.
      /// </summary>
      internal class VolLog
      {
        internal bool Start;
        /// <summary>
        /// Flags saved on their own in Log00 with "|" between names.
        /// </summary>
        internal EnumFlag FlagView = EnumFlag.Manual | EnumFlag.Silent | EnumFlag.Auto | EnumFlag.Preset | EnumFlag.External | EnumFlag.Other | EnumFlag.Program;
        internal bool LogFile;
        internal bool LocSaved;
        internal Rectangle Bounds;
        internal bool Append;
        internal int LogMax = 300;
        /// <summary>
        /// Column widths. A positive value is a pixel width. A negative value marks a fill column
        /// whose weight is the magnitude, and the writer keeps that sign choice per column.
        /// </summary>
        internal float[] ColWidth = new float[] { 105, 60, -100, -100, 60 };
      }

      /// <summary>
      /// One command-run slot, saved as path and parameters separated by a tab.
      /// </summary>
      internal class CommandRun
      {
        internal string RunFile = "";
        internal string RunPara = "";
      }

      /// <summary>
      /// Hot-key assignment for one command. KeyData and ModWindow are saved; Registed is not.
      /// </summary>
      internal class ClHotKey
      {
        internal Keys KeyData;
        internal bool ModWindow;
        internal bool Registed;

        /// <summary>
        /// Starts cleared, with no key, no window modifier and not registered.
        /// </summary>
        internal ClHotKey()
        {
          Clear();
        }

        internal void Clear()
        {
          KeyData = Keys.None;
          ModWindow = false;
          Registed = false;
        }
      }

      /// <summary>
      /// Static fade settings and fade progress. Only AtManual through BarUpdate (twelve values)
      /// are saved, in the Fade key; the rest is runtime state.
      /// </summary>
      internal static class Fade
      {
        internal static fmBar.SetVolumeMute Original;
        internal static float Target;
        internal static bool Decibel;
        internal static int Channel;
        internal static DateTime StartDate;
        internal static DateTime EndDate;
        internal static float StartValue;
        internal static double Speed;
        internal static bool AfterMute;
        internal static float AfterLevel;
        internal static List<float> AfterBalance;

        internal static bool AtManual = false;
        internal static EMuteFade MuteManual = EMuteFade.Both;
        internal static bool FixSpeedManual = false;
        internal static double SpeedManual = 5;
        internal static double SpeedManualFix = 10;
        internal static bool AtAuto = true;
        internal static EMuteFade MuteAuto = EMuteFade.Both;
        internal static bool FixSpeedAuto = true;
        internal static double SpeedAuto = 50;
        internal static double SpeedAutoFix = 200;
        internal static int IntervalMin = 30;
        internal static bool BarUpdate = true;
        internal static bool Fading = false;
        internal static bool Muting = false;
      }
      /// <summary>
      /// One volume history entry. Date, Request, Decibel and Master are separate fields; Balance
      /// is packed into the last field.
      /// </summary>
      internal class VolHist
      {
        internal EnumRequest Request;
        internal DateTime Date;
        internal bool Decibel;
        internal float Master;
        internal List<float> Balance;
      }
      /// <summary>
      /// Static volume history list and its limits.
      /// </summary>
      internal static class oVolHist
      {
        /// <summary>
        /// The reader only accepts 1 to ciVolHistMax (128) and rejects any value outside that
        /// range.
        /// </summary>
        internal static int VolHistMax = 15;
        /// <summary>
        /// Must be 0 or more when read from VolHist.
        /// </summary>
        internal static double ManualTime = 5;
        internal static bool ShowRequest = true;
        internal static List<VolHist> loVolHist = new List<VolHist>();
      }

      /// <summary>
      /// One no-sound rule, saved as NoSound01 to NoSound08. Program and Param share the last
      /// field, separated by a tab.
      /// </summary>
      internal class NoSoundItem
      {
        internal string Name;
        internal double Time;
        internal double Level;
        internal EnumNoSound Act;
        internal CheckState Force;
        internal string Program;
        internal string Param;
        internal double Dialog;
        internal bool Repeat;
      }
      /// <summary>
      /// No-sound settings. NoSound00 stores the selected rule and the dialog position.
      /// </summary>
      internal class NoSound
      {
        internal bool bLocDialog;
        internal Point oLocDialog;
        internal NoSoundItem[] oItems = new NoSoundItem[8]; // 入力番号数と同じ
        internal int iNoSound = -1;
        internal CheckState eConfirm = CheckState.Checked;
        internal float fLevel;
        internal DateTime dtExecute;
        internal bool bNoSoundState;
        internal EnumNoSoundState eNoSoundState;

        /// <summary>
        /// Fills every slot with the same defaults, so each of the eight rules exists even when the
        /// ini has no NoSound## keys.
        /// </summary>
        internal NoSound()
        {
          for ( int i = 0 ; i < oItems.Length ; i++ )
          {
            oItems[i] = new NoSoundItem() {
              Name = "",
              Time = 30, Level = -60, Act = EnumNoSound.Program, Dialog = 30,
              Program = "", Param = ""
            };
          }
        }
      }

      /// <summary>
      /// Miscellaneous settings, saved under Other00 to Other15 and in the VolLimit, CmdRun, CmdKey
      /// and HotKey keys.
      /// </summary>
      internal class Other
      {
        internal double ResumeExt = 50;
        internal bool AdjustPos = true;
        internal float VolLimit_dB;
        internal bool DirectLevel = true;
        internal bool BarCenter;
        /// <summary>
        /// decimal(10, 0, 0, false, 1) is 10 with scale 1, that is 1.0. MultiShift below is 2.0,
        /// MultiCtrl 0.5 and MultiAlt 0.1.
        /// </summary>
        internal decimal ClickStepSound = new decimal( 10, 0, 0, false, 1 );
        internal decimal ClickStepBright = 1;
        internal decimal ClickStepCpu = 1;
        internal bool ShortCut;
        internal bool VolRound = true;
        internal bool NumNatural;
        internal decimal StepWheelSound = 1;
        internal decimal StepWheelBright = 1;
        internal decimal StepWheelCpu = 1;
        internal decimal StepKeySound = 1;
        internal decimal StepKeyBright = 1;
        internal decimal StepKeyCpu = 1;
        internal decimal MultiShift = new decimal( 20, 0, 0, false, 1 );
        internal decimal MultiCtrl = new decimal( 5, 0, 0, false, 1 );
        internal decimal MultiAlt = new decimal( 1, 0, 0, false, 1 );
        internal bool IconTray = true;
        /// <summary>
        /// Read from VolLimit together with VolLimitS and VolLimitSdB, even though it lives in this
        /// class.
        /// </summary>
        internal decimal VolLimit = 100;
        internal decimal VolLimitS = 20;
        internal decimal VolLimitSdB = -23;
        internal float VolLimitScalar = 1;
        /// <summary>
        /// Must be greater than 0 when read from Other00. MuteTimeEx only has to be non-zero, so
        /// negatives such as its default -100 pass.
        /// </summary>
        internal int MuteTime = 300;
        internal int MuteTimeEx = -100;
        internal decimal IconScale = 70;
        internal int MouseWheel;
        internal int WheelUnfixed = 5;
        internal bool KeepInArea = true;
        internal bool WheelPolar;
        internal bool KeepInAreaNoMsg;
        internal bool KeepInAreaWob;
        internal bool HotShowBar;
        internal bool DecibelBarMin;
        internal bool HideUnits;
        internal bool PrefMenuExtend;
        /// <summary>
        /// One slot per command, but the constructor does not fill it. The reader and writer
        /// dereference every element, so each must be created first.
        /// </summary>
        internal ClHotKey[] HotKey = new ClHotKey[saCommand.Length];
        internal bool MoveDrag = true;
        internal EnumSoundIcon SoundIcon = EnumSoundIcon.Number;
        internal EnumSoundIcon SoundIconS = EnumSoundIcon.Number;
        internal Font IconFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 9 );
        internal Color IconFontColor = Color.White;
        internal Font IconFontMute = new Font( SystemInformation.MenuFont.FontFamily.Name, 9, FontStyle.Strikeout );
        internal Color IconFontMuteColor = Color.White;
        internal int IconVol = 5;
        internal int IconVolRotate;
        internal bool CpuMaxIcon;
        internal Font IconPassiveFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 9 );
        internal Font IconActiveFont = new Font( SystemInformation.MenuFont.FontFamily.Name, 9 );
        internal Color IconPassiveColor = Color.Cyan;
        internal Color IconActiveColor = Color.White;
        internal int IconCpuMax = 5;
        internal int IconCpuMaxRotate = 2;
        internal bool IconCpuMaxBright;
        internal double MouseMoveSpeed = 500;
        internal int MouseMoveInterval = 15;
        /// <summary>
        /// Reverse lookup from key to command, built after all CmdKey lines are read. If one key is
        /// bound to two commands, the read fails.
        /// </summary>
        internal Dictionary<Keys, EnumCmd> dcCmdKey = new Dictionary<Keys, EnumCmd>();
        /// <summary>
        /// Keys bound to each command, indexed like saCommand. Each list is created in the
        /// constructor.
        /// </summary>
        internal List<Keys>[] CmdKey;
        internal CommandRun[] CmdRun;
        internal bool CmdKeyOnly;
        internal bool HotKeyOnly;
        internal bool FixFontSize = true;
        internal float FontSizeMin = 7;
        /// <summary>
        /// Eleven entries. Other04 holds indices 0 to 5 and Other05 holds 6 to 10. None may be
        /// negative.
        /// </summary>
        internal float[] SizeRatio = new float[11];
        /// <summary>
        /// Eleven entries read from the end of Other03. SizeSave and SizeSaveS use Other06 and
        /// Other07, and none may be negative.
        /// </summary>
        internal float[] SizeDefault = new float[11];
        internal float[] SizeSave = new float[11];
        internal float[] SizeSaveS = new float[11];
        internal bool CancelRevert = true;
        internal bool MeterSound = true;
        internal EKeepBright KeepBright = EKeepBright.Back;
        internal int NumIcon100;
        internal string NumIcon100s = "Ⅽ";
        internal double PowerSchemeListInterval = 10;
        internal bool PowerDescri = true;
        internal bool PowerStdFirst;
        internal double PowerDelayMax = 1;
        internal CheckState FixMenuFont = CheckState.Indeterminate;
        /// <summary>
        /// Scheme identifiers, null when unset. In the file each is stored with a leading "-" in
        /// the last Other10 field; reading strips that first character.
        /// </summary>
        internal string SchemeAC;
        internal string SchemeDC;
        internal bool SchemeChattering = true;
        internal TooltipA.CParameter oTtParam;
        internal EnumIconTitlebar IconTitlebar = EnumIconTitlebar.Fixed;
        internal CheckState BarEachMouse = CheckState.Indeterminate;
        internal TooltipA.CParameter oTtParamNi;
        internal TooltipA.EMouseLoc eMouseLoc;
        internal bool bInMouse;
        internal EnumIconTt IconTooltip = EnumIconTt.EachBoth;
        internal bool bNiParam = true;
        internal int iInMouse = 10;
        internal bool bDeviceDef = true;
        internal string sDeviceId;
        internal EDataFlow eDeviceFlow;
        internal bool CheckRunFile = true;
        internal string SearchCmdKey = "";
        internal string SearchHotKey = "";
        internal CheckState MemoSearchCmd = CheckState.Checked;
        internal CheckState MemoSearchHot = CheckState.Checked;
        internal Rectangle BoundsCmdKey;
        internal Rectangle BoundsHotKey;
        internal CheckState TtTitle = CheckState.Indeterminate;
        /// <summary>
        /// Four click actions each for the sound and CPU sides, stored as the first eight Other14
        /// fields.
        /// </summary>
        internal EnumClick[] ClickSound = new EnumClick[] {
           EnumClick.BarEach, EnumClick.SoundMaster, EnumClick.Meter, EnumClick.Log
        };
        internal EnumClick[] ClickCpu = new EnumClick[] {
           EnumClick.CpuMax, EnumClick.CpuMin, EnumClick.Bright, EnumClick.Log
        };
        internal bool TooltipMouse;
        internal Color DbBgColor = Color.FromKnownColor( KnownColor.GradientActiveCaption );
        internal bool OpenAtPreference;
        internal bool NoConfirmDpiChanged;

        /// <summary>
        /// Creates an empty key list for every command and an empty entry for every run slot, so
        /// the reader can add to them without null checks.
        /// </summary>
        internal Other()
        {
          CmdKey = new List<Keys>[saCommand.Length];
          for ( int i = 0 ; i < saCommand.Length ; i++ )
            CmdKey[i] = new List<Keys>();
          CmdRun = new CommandRun[ciCmdRuns];
          for ( int i = 0 ; i < ciCmdRuns ; i++ )
            CmdRun[i] = new CommandRun();
        }
      }

      /// <summary>
      /// Settings for recovering hot keys, saved in the HotKeyRecover key.
      /// </summary>
      internal class ClHotKeyRecover
      {
        #region Recover - 回復トリガ・フラグ

        /// <summary>
        /// Flags enum saved as names joined by "|", for example "AtResume|Periodic". The reader
        /// turns "|" into "," before parsing.
        /// </summary>
        [FlagsAttribute]
        internal enum EnumRecover
        {
          None = 0,
          AtResume = 0x00000001,
          Periodic = 0x00000002
        }

        internal EnumRecover Recover = EnumRecover.AtResume;
        /// <summary>
        /// The reader requires ResumeDelay and Interval to be at least ciMaxScene (100) and Timeout
        /// to be greater than 0.
        /// </summary>
        internal int ResumeDelay = 10000;
        internal int Interval = 300000;
        internal int Timeout = 20000;

        internal enum EnumTimerUse
        {
          None,
          Polling,
          Timeout,
          Resume
        }
        /// <summary>
        /// Runtime state; not read or written by this file.
        /// </summary>
        internal EnumTimerUse TimerUse;

        internal string SendKeyData;
        internal DateTime SendDate;

        #endregion
      }
    }

    #region 適正範囲値

    /// <summary>
    /// Ten ascending scalar limit levels from 5 to 100.
    /// </summary>
    internal static readonly double[] daLimitLevel =
    {
      5, 10, 15, 20, 30, 40, 50, 60, 80, 100
    };
    /// <summary>
    /// Ten decibel limit levels from -25 to 20.
    /// </summary>
    internal static readonly double[] daLimitLevel_dB =
    {
      -25, -20, -15, -10, -5, 0, 5, 10, 15, 20
    };

    /// <summary>
    /// Names of the six silence events. Its length sets how many Silent## keys follow Silent00 and
    /// how many oSilent entries are needed.
    /// </summary>
    internal static readonly string[] saSilent =
    {
      "電源オフライン",
      "スクリーン セーバー",
      "画面ロック",
      "スリープ、休止",
      "セッション終了",
      "レジューム（復帰）"
    };

    /// <summary>
    /// Names of the six no-sound actions.
    /// </summary>
    internal static readonly string[] saNoSound =
    {
      "プログラム実行",
      "スリープ",
      "休止",
      "ログオフ",
      "シャットダウン",
      "再起動"
    };

    #endregion

    #region 時間スケジュールデータ

    /// <summary>
    /// One action set, used both for presets and for scheduled entries. Its eighteen saved fields
    /// go in a fixed order, and scene entries add a leading time field for nineteen.
    /// </summary>
    internal class TimeAct
    {
      internal EnumActLevel ActLevel;
      internal decimal Level;
      internal decimal LevelInc;
      internal int Balance;
      internal EnumActMute ActMute;
      internal bool ActLimit;
      internal decimal LimitLevel;
      internal string PowerScheme;
      internal EnumActLevel ActBright;
      internal decimal Bright;
      internal decimal BrightInc;
      internal EnumActLevel ActCpuMin;
      internal decimal CpuMin;
      internal decimal CpuMinInc;
      internal EnumActLevel ActCpuMax;
      internal decimal CpuMax;
      internal decimal CpuMaxInc;
      internal EnumActCoolingPolicy ActCoolingPolicy;
      internal string Memo;

      /// <summary>
      /// Neutral defaults: every action is Nop, Balance is -1, and brightness and CPU targets are
      /// 50.
      /// </summary>
      internal TimeAct()
      {
        ActLevel = EnumActLevel.Nop;
        Level = 0;
        LevelInc = 0;
        Balance = -1;
        ActMute = EnumActMute.Nop;
        ActLimit = false;
        LimitLevel = 0;
        PowerScheme = null;
        ActBright = EnumActLevel.Nop;
        Bright = 50;
        BrightInc = 0;
        ActCpuMin = EnumActLevel.Nop;
        CpuMin = 50;
        ActCpuMax = EnumActLevel.Nop;
        CpuMax = 50;
        CpuMaxInc = 0;
        ActCoolingPolicy = EnumActCoolingPolicy.Nop;
        Memo = "";
      }

      /// <summary>
      /// Each numeric argument goes to the increment field when its action is Increase and to the
      /// absolute field otherwise. With eActLevel = Increase and deLevel = 5, LevelInc becomes 5
      /// and Level stays 0.
      /// </summary>
      internal TimeAct( EnumActLevel eActLevel, decimal deLevel, int iBalance, EnumActMute eActMute, bool bActLimit,
                        decimal deLimitLevel, string sPowerScheme, EnumActLevel eActBright, decimal deBright,
                        EnumActLevel eActCpuMin, decimal deCpuMin, EnumActLevel eActCpuMax, decimal deCpuMax,
                        EnumActCoolingPolicy eCoolingPolicy, string sMemo )
      {
        ActLevel = eActLevel;
        if ( eActLevel == EnumActLevel.Increase )
          LevelInc = deLevel;
        else
          Level = deLevel;
        Balance = iBalance;
        ActMute = eActMute;
        ActLimit = bActLimit;
        LimitLevel = deLimitLevel;
        PowerScheme = sPowerScheme;
        ActBright = eActBright;
        if ( eActBright == EnumActLevel.Increase )
          BrightInc = deBright;
        else
          Bright = deBright;
        ActCpuMin = eActCpuMin;
        if ( eActCpuMin == EnumActLevel.Increase )
          CpuMinInc = deCpuMin;
        else
          CpuMin = deCpuMin;
        ActCpuMax = eActCpuMax;
        if ( eActCpuMax == EnumActLevel.Increase )
          CpuMaxInc = deCpuMax;
        else
          CpuMax = deCpuMax;
        ActCoolingPolicy = eCoolingPolicy;
        Memo = sMemo;
      }
    }

    #endregion

    //--------------------------------------------------------------
    //  設定値取得

    internal static bool bReadIniFile( out string sError )
    {
      // Loads the ini into lsIniFile and fills the settings. It returns true without parsing when
      // the app-data folder or the file is missing, or after the user accepts a reset on a version
      // mismatch. Each key that is present must have its exact field count and parsable values;
      // the first failure returns false. sError is set to name the key before it is checked, and
      // the success path leaves it set, so callers must go by the return value.
      sError = "";

      // ini フォルダ無し — 起動時初回
      if ( !Directory.Exists( EeSilent.sAppData ) ) return true; // 初期化して開始

      // ini ファイル無し — 起動直後の初回と、ひょっとしたアクシデントでの想定 — 初期化して開始
      if ( !File.Exists( sPathIni ) ) return true;

      #region ファイル読み込み

      try
      {
        // The whole file is held as lines in lsIniFile. Every later lookup here and every SetIni
        // edit in bWriteIniFile works on this same list.
        lsIniFile.AddRange( File.ReadAllLines( sPathIni, System.Text.Encoding.UTF8 ) );
      }
      catch ( Exception ex )
      {
        // A read failure returns false with the exception text after a fixed message.
        sError = "iniファイルを読めません。\r\n" + ex.Message;
        return false; // エラー終了、Environment.Exit( 1 )
      }

      #endregion

      // Shared scratch: c is the field cursor, e the expected field count, and x, y, w, h collect
      // rectangle parts before they are copied into fields.
      string sValue = "";
      int c, d, e;
      int x = 0, y = 0, w = 0, h = 0;
      string[] saValues;

      #region ファイルのバージョンチェック

      // The Version value has three fields: program version, OS description and runtime version.
      // Only the first is compared, exactly, with EeSilent.sMyVersion.
      string sItem = csVersion;
      if ( bGetValStr( csGeneral, sItem, out sValue ) )
      {
        sError = sIniError( csGeneral, sItem, sValue );
        saValues = sValue.Split( ',' );
        // Any other field count counts as a malformed Version line and returns false.
        if ( saValues.Length != 3 )
          return false;
        if ( saValues[0] != EeSilent.sMyVersion )
        {
          // ここは起動時なので OK じゃだめかも、個人のプロファイルフォルダで動作をテストなど
          string sMsg = "ini ファイルの互換性がありません。\r\n旧ファイルは末尾に Old を付けて保存し、初期化して開始します。"
                        + "\r\n\r\nお手数ですが、設定し直すか手動でファイルの内容を移行ください。";
          MessageBoxButtons mBtn = MessageBoxButtons.OKCancel;
          sMsg = "ini の互換性がありません。初期化しますか。"
                 + "\r\n［はい］旧ファイルは末尾に Old を付けて保存し、初期化して開始"
                 + "\r\n［いいえ］そのまま強制実行"
                 + "\r\n［キャンセル］何もしないで終了";
          mBtn = MessageBoxButtons.YesNoCancel;

          // The dialog offers three choices. Yes renames the file with "Old" appended and starts
          // from defaults. No keeps parsing the old file as it is. Cancel, or any other result,
          // returns false with sError cleared.
          DialogResult result = MessageBox.Show( sMsg, EeSilent.sMyName + ":  m(_ _)m", mBtn, MessageBoxIcon.Asterisk );
          sError = "";

          switch ( result )
          {
            case DialogResult.OK:
            case DialogResult.Yes:
            {
              // Builds the backup name in the same folder, for example "D:\cfg\App.ini" becomes
              // "D:\cfg\AppOld.ini".
              string sOld = Path.Combine( Path.GetDirectoryName( sPathIni ), Path.GetFileNameWithoutExtension( sPathIni ) + "Old" + Path.GetExtension( sPathIni ) );
              try
              {
                string sFile = Path.GetFileName( sOld );
                // sError is set before each step so the catch can report which step failed:
                // deleting the old backup or renaming the current file.
                sError = "既存の " + sFile + " を削除できません。";
                if ( File.Exists( sOld ) ) File.Delete( sOld );
                sError = "名前を " + sFile + " に変更できません。";
                File.Move( sPathIni, sOld );
              }
              catch ( Exception ex )
              {
                sError = sError + "\r\n" + ex.Message;
                return false; // エラー終了、Environment.Exit( 1 )
              }
              // Dropping the loaded lines makes the rest of the run use defaults. The next
              // bWriteIniFile then sees an empty list and adds a Create entry.
              lsIniFile.Clear();
              return true; // 初期化して開始
            }
            // No skips the reset and falls through to normal parsing.
            case DialogResult.No:
              break;
            default:
              return false; // エラー終了、Environment.Exit( 1 )
          }
        }
      }
      #endregion ファイルのバージョンチェック

      // Short aliases for the settings groups. They are the same objects, so every assignment
      // below changes oSetgs directly.
      VolSetgs.VolView oView = oSetgs.oVolView;
      VolSetgs.VolBar oBar = oSetgs.oVolBar;
      VolSetgs.VolNum oNum = oSetgs.oVolNum;
      VolSetgs.VolTime oTime = oSetgs.oVolTime;
      VolSetgs.VolMeter oMeter = oSetgs.oVolMeter;
      VolSetgs.VolSilent oSilent = oSetgs.oVolSilent;
      var oPreset = VolSetgs.Preset;
      VolSetgs.Other oOther = oSetgs.oOther;
      VolSetgs.VolLog oLog = oSetgs.oVolLog;
      VolSetgs.NoSound oNoSound = oSetgs.oNoSound;

      #region VolView の保存値

      #region 00

      // Eleven fields: Disable, StartState, ExitShow, CloseInactive, ShowOn, the four Bounds
      // parts, EachTitle and EachEachChan.
      sItem = "VolView00";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 11 )
          return false;
        c = 0;
        // bCnvFromStr accepts an empty field without changing the target, so an empty slot keeps
        // the current default instead of failing.
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.Disable ) ) return false;
        if ( !bCnvFromStr<EnumBarState>( saValues[c++], ref oView.StartState ) ) return false;
        if ( !bCnvFromStr<EnumBarState>( saValues[c++], ref oView.ExitShow ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.CloseInactive ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.ShowOn ) ) return false;
        // Rectangle's X, Y, Width and Height are properties and cannot be passed by ref, so they
        // are parsed into locals and assigned afterwards.
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false; // 一旦ローカル変数
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        oView.Bounds.X = x;
        oView.Bounds.Y = y;
        oView.Bounds.Width = w;
        oView.Bounds.Height = h;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.EachTitle ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.EachEachChan ) ) return false;
      }
      #endregion

      #region 01

      sItem = "VolView01";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        // Field count is 1 for GeneColor, 6 for the parameters and 4 trailing values, so e = 11.
        // Splitting with that limit leaves any extra commas inside the last field.
        e = 1 + oView.GeneColorParam.Length
              + 4;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.GeneColor ) ) return false;
        for ( d = 0 ; d < oView.GeneColorParam.Length ; d++ )
        {
          if ( !bCnvFromStr<double>( saValues[c++], ref oView.GeneColorParam[d] ) ) return false;
        }
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.DefaultColor ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.FixColor ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.CpuSwitch ) ) return false;
        if ( !bCnvFromStr<EnumBar>( saValues[c++], ref oView.LastControl ) ) return false;
      }
      #endregion

      #region 02

      sItem = "VolView02";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 10 )
          return false;
        c = 0;
        // bStrToFont takes three consecutive fields (family, size, style). The arguments are
        // evaluated left to right, so c advances by exactly three.
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oView.StsFont ) )
          return false;
        if ( !bStrToColor( saValues[c++], ref oView.StsFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oView.StsBgColor ) ) return false;
        if ( !bCnvFromStr( saValues[c++], ref oView.BarNumSpace ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.SkipMsg ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.TopMost ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.ShowButton ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oView.ShowKeyList ) ) return false;
      }
      #endregion

      #region 03

      sItem = "VolView03";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 6 )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.Transparent ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.TranspAll ) ) return false;
        // Flags are stored with "|" and turned back into ", " for the enum converter, so
        // "Silent|Auto" becomes "Silent, Auto".
        if ( !bCnvFromStr<EnumFlag>( saValues[c++].Replace( "|", ", " ), ref oView.FlagStatus ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.StsClear ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oView.StatusTime ) ) return false;
        int iWk = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref iWk ) ) return false;
        // Rejects an index outside the format table before storing it, so later lookups into
        // sStsDateFmts stay in range.
        if ( iWk < 0 || iWk >= oView.sStsDateFmts.Length ) return false;
        oView.StsDateFmt = iWk;
      }
      #endregion

      #region 04

      sItem = "VolView04";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 9 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref oView.StsViewSize ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oView.TransparencyKey ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.OnlyMain ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.Decibel ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oView.DecibelMin ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oView.TopMostInterval ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oView.ButtonFont ) )
          return false;
      }
      #endregion

      #region 05

      sItem = "VolView05";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 6 )
          return false;
        c = 0;
        // Button captions are taken as raw text. Because this line is split on every comma, a
        // caption cannot contain one.
        oView.BtUnMute = saValues[c++];
        oView.BtMute = saValues[c++];
        if ( !bStrToColor( saValues[c++], ref oView.BtUnMuteFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oView.BtUnMuteBgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oView.BtMuteFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oView.BtMuteBgColor ) ) return false;
      }
      #endregion

      #region 06

      sItem = "VolView06";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 7 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref oView.BtSound ) ) return false;
        oView.BtAutoOff = saValues[c++];
        oView.BtAuto = saValues[c++];
        if ( !bStrToColor( saValues[c++], ref oView.BtAutoOffFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oView.BtAutoOffBgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oView.BtAutoFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oView.BtAutoBgColor ) ) return false;
      }
      #endregion

      #region 07

      sItem = "VolView07";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 11 )
          return false;
        c = 0;
        if ( !bCnvFromStr<EnumStatus>( saValues[c++], ref oView.eStatus ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.bStatusBarEach ) ) return false;
        if ( !bCnvFromStr<EnumClose>( saValues[c++], ref oView.eClose ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        // Only sizes must be non-negative. Positions are not checked, so negative coordinates, for
        // example on a monitor left of the primary one, are accepted.
        if ( w < 0 || h < 0 ) return false;
        oView.oCloseSize.Width = w;
        oView.oCloseSize.Height = h;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false; // ini では完全画面座標系
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oView.oClose.X = x;
        oView.oClose.Y = y; // それで保持しておく必要はない？
        oView.oClose.Width = w;
        oView.oClose.Height = h;
        if ( !bCnvFromStr<DateTime>( saValues[c++], ref oView.dtClose ) ) return false;
        if ( !bCnvFromStr<EnumClose>( saValues[c++], ref oView.eCancel ) ) return false;
      }
      #endregion

      #region 08

      sItem = "VolView08";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 10 )
          return false;
        c = 0;
        if ( !bCnvFromStr<EnumClose>( saValues[c++], ref oView.eEachClose ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oView.oEachCloseSize.Width = w;
        oView.oEachCloseSize.Height = h;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false; // ini では完全画面座標系
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oView.oEachClose.X = x;
        oView.oEachClose.Y = y; // それで保持しておく必要はない？
        oView.oEachClose.Width = w;
        oView.oEachClose.Height = h;
        if ( !bCnvFromStr<DateTime>( saValues[c++], ref oView.dtEachClose ) ) return false;
        if ( !bCnvFromStr<EnumClose>( saValues[c++], ref oView.eEachCancel ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.ButtonNotKey ) ) return false;
      }
      #endregion

      #region 09

      // Twenty-one fields: 2 + 4 for the normal close size and rectangle, 2 + 4 for the
      // per-channel ones, then nine saver and policy values.
      sItem = "VolView09";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 21 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oView.oCloseSizeS.Width = w;
        oView.oCloseSizeS.Height = h;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false; // ini では完全画面座標系
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oView.oCloseS.X = x;
        oView.oCloseS.Y = y; // それで保持しておく必要はない？
        oView.oCloseS.Width = w;
        oView.oCloseS.Height = h;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oView.oEachCloseSizeS.Width = w;
        oView.oEachCloseSizeS.Height = h;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false; // ini では完全画面座標系
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oView.oEachCloseS.X = x;
        oView.oEachCloseS.Y = y; // それで保持しておく必要はない？
        oView.oEachCloseS.Width = w;
        oView.oEachCloseS.Height = h;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oView.Saver ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.SaverTime ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.SaverLock ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.SaverOn ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.SaverOff ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.SaverLockOn ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.SaverLockOff ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.Policy ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.VideoOff ) ) return false;
      }
      #endregion

      #region 10

      sItem = "VolView10";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 13 )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.ControlItem ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.PowerScheme ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.PowerAcDc ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.BattRemain ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.PowerBright ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.PowerCpuMin ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.PowerCpuMax ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.PowerAc ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.PowerDc ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oView.BtCooling ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.BtPassive ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oView.BtActive ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oView.BtPowerLimit ) ) return false;
      }
      #endregion

      #region 11

      sItem = "VolView11";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        // Count must equal the colour array length, for example 5 colours need exactly 5 fields.
        if ( saValues.Length != oView.BgColor.Length )
          return false;
        c = 0;
        for ( d = 0 ; d < oView.BgColor.Length ; d++ )
        {
          if ( !bStrToColor( saValues[c++], ref oView.BgColor[d] ) ) return false;
        }
      }
      #endregion

      #endregion --- View の保存値

      #region Bar の保存値

      #region 00

      sItem = "VolBar00";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 12 )
          return false;
        c = 0;
        // Twelve fields in the order the writer emits them, from Height to ShowAudioName.
        if ( !bCnvFromStr<int>( saValues[c++], ref oBar.Height ) ) return false;
        if ( !bCnvFromStr<PlainBorderPainter.PlainBorderStyle>( saValues[c++], ref oBar.BorderStyle ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oBar.HideDelay ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oBar.HideSpeed ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oBar.OpacityInterval ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.BarMouse ) ) return false;
        if ( !bCnvFromStr<EnumMouseMove>( saValues[c++], ref oBar.BarMouseMove ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.Master ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oBar.MasterTime ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.BalanceMax ) ) return false;
        // The stored value is parsed, so a malformed one still fails the read, but it is then
        // discarded: BalanceMax always starts false.
        oBar.BalanceMax = false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.BalanceZero ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.ShowAudioName ) ) return false;
      }
      #endregion

      #region 01

      sItem = "VolBar01";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != oBar.FgColor.Length )
          return false;
        c = 0;
        for ( int i = 0 ; i < oBar.FgColor.Length ; i++ )
        {
          if ( !bStrToColor( saValues[c++], ref oBar.FgColor[i] ) ) return false;
        }
      }
      #endregion

      #region 02

      sItem = "VolBar02";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != oBar.BgColor.Length )
          return false;
        c = 0;
        for ( int i = 0 ; i < oBar.BgColor.Length ; i++ )
        {
          if ( !bStrToColor( saValues[c++], ref oBar.BgColor[i] ) ) return false;
        }
      }
      #endregion

      #region 03

      sItem = "VolBar03";
      // Unlike earlier keys, an empty value is skipped entirely rather than rejected for its field
      // count.
      if ( bGetValStr( csSettings, sItem, out sValue ) && ( sValue != "" ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 13 )
          return false;
        c = 0;
        float fBarHeight = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.BarEachOtherUnit ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.BarEachRelative ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) )
          return false; // 完全画面座標系、VolBalance.Location と同じ、x == borderWidth, y == caption height + borderWidth
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false; // x 方向の枠は形だけ
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( !bCnvFromStr<float>( saValues[c++], ref fBarHeight ) ) return false;
        // A saved width of 0 means no bounds were stored, and the defaults stay. Otherwise width
        // must not be negative and height must be positive.
        if ( w != 0 )
        {
          if ( w < 0 || h <= 0 ) return false;
          oBar.BarEachBounds.X = x;
          oBar.BarEachBounds.Y = y;
          oBar.BarEachBounds.Width = w;
          oBar.BarEachBounds.Height = h;
          oBar.BarEachBarHeight = fBarHeight;
        }
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oBar.BarEachFont ) )
          return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.ShortNormal ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.GlossFg ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.GlossBg ) ) return false;
      }
      #endregion

      #region 04

      sItem = "VolBar04";
      if ( bGetValStr( csSettings, sItem, out sValue ) && sValue != "" )
      {
        sError = sIniError( csSettings, sItem, sValue );
        // Accepts seven or five fields. With five, ExtSchemeChg and SchemeExit are absent and the
        // fifth field is BarTextSep. With seven, they fill fields 4 and 5 and BarTextSep is field
        // 6.
        e = 7;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e && saValues.Length != e - 2 )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.DbRelative ) ) return false;
        if ( !bCnvFromStr<EnumBarObject>( saValues[c++], ref oBar.BarObject ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oBar.BarObjectTime ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oBar.eBarEachAddi ) ) return false;
        if ( saValues.Length == e )
        {
          int i = 0;
          if ( !bCnvFromStr<int>( saValues[c++], ref i ) ) return false;
          // Range check before the cast, so no out-of-range enum value is stored.
          if ( i < 0 || i > 7 ) return false;
          oBar.ExtSchemeChg = (EExtSchemeChg)i;
          if ( !bCnvFromStr<Guid>( saValues[c++], ref oBar.SchemeExit ) ) return false;
        }
        oBar.BarTextSep = saValues[c];
      }
      #endregion

      #region Balance00

      sItem = "Balance00";
      if ( bGetValStr( csSettings, sItem, out sValue ) && sValue != "" )
      {
        sError = sIniError( csSettings, sItem, sValue );
        e = 7;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oBar.BalanceStep ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oBar.BalanceLocSaved ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        oBar.BalanceLoc.X = x;
        oBar.BalanceLoc.Y = y;
        if ( !bCnvFromStr<int>( saValues[c++], ref oBar.DeltaIndex ) ) return false;
        // Only the upper bound is checked, so -1 (none) stays valid.
        if ( oBar.DeltaIndex >= ciMaxBalance ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oBar.DeltaSet ) ) return false;
        // Last of seven split fields, so the delta text may itself contain commas.
        oBar.DeltaText = saValues[c++];
      }
      float fWk = 0;
      // Balance01 to Balance08 fill slots 0 to 7. Every value must be 0 or below; a single
      // positive value makes the whole read fail. Values are appended to whatever each list
      // already holds.
      for ( int i = 0 ; i < 8 ; i++ )
      {
        sItem = csBalance + ( i + 1 ).ToString( "00" );
        if ( bGetValStr( csSettings, sItem, out sValue ) && sValue != "" )
        {
          sError = sIniError( csSettings, sItem, sValue );
          saValues = sValue.Split( ',' );
          for ( c = 0 ; c < saValues.Length ; c++ )
          {
            if ( !bCnvFromStr<float>( saValues[c], ref fWk ) ) return false;
            if ( fWk > 0 ) return false;
            oBar.Balance[i].Add( fWk );
          }
        }
      }
      #endregion

      #endregion --- Bar の保存値

      #region VolNum の保存値

      #region 00

      sItem = "VolNum00";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        // Eleven fields. The split limit leaves Format, the last one, free to contain commas.
        e = 11;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        if ( !bCnvFromStr<EnumNumber>( saValues[c++], ref oNum.Number ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) )
          return false; // VolNum は真のスクリーン座標系なので変換しない
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        oNum.Bounds = new Rectangle( x, y, w, h );
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oNum.Font ) )
          return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oNum.AutoColor ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oNum.BgSameFmColor ) ) return false;
        oNum.Format = saValues[c++];
        // Formatting 100f with the stored pattern is a trial run: if the pattern throws, the read
        // fails instead of failing later during display.
        try
        {
          sValue = ( 100f ).ToString( oNum.Format );
        }
        catch
        {
          return false;
        }
      }
      #endregion

      #region 01

      sItem = "VolNum01";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != oNum.FgColor.Length )
          return false;
        c = 0;
        for ( int i = 0 ; i < oNum.FgColor.Length ; i++ )
        {
          if ( !bStrToColor( saValues[c++], ref oNum.FgColor[i] ) ) return false;
        }
      }
      #endregion

      #region 02

      sItem = "VolNum02";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != oNum.BgColor.Length )
          return false;
        c = 0;
        for ( int i = 0 ; i < oNum.BgColor.Length ; i++ )
        {
          if ( !bStrToColor( saValues[c++], ref oNum.BgColor[i] ) ) return false;
        }
      }
      #endregion

      #region 03

      sItem = "VolNum03";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != oNum.BarFontColor.Length )
          return false;
        c = 0;
        for ( int i = 0 ; i < oNum.BarFontColor.Length ; i++ )
        {
          if ( !bStrToColor( saValues[c++], ref oNum.BarFontColor[i] ) ) return false;
        }
      }
      #endregion

      #region 04

      sItem = "VolNum04";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 4 )
          return false;
        c = 0;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oNum.FontBar ) )
          return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oNum.DecibelNormal ) ) return false;
      }
      #endregion

      #region Cursor

      sItem = csVolCursor;
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        // Six fields: three for the font, two colours and the format, which may contain commas.
        e = 6;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oNum.CursorFont ) )
          return false;
        if ( !bStrToColor( saValues[c++], ref oNum.CursorFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oNum.CursorBgColor ) ) return false;
        oNum.CursorFormat = saValues[c++];
        try
        {
          sValue = ( 100f ).ToString( oNum.CursorFormat );
        }
        catch
        {
          return false;
        }
      }
      #endregion

      #region Limit

      sItem = csVolLimit;
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 10 )
          return false;
        c = 0;
        // Although this is the VolLimit key, its first three values go into oOther and only the
        // rest into oNum.
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.VolLimit ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.VolLimitS ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.VolLimitSdB ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oNum.ShowMinMax ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oNum.VolLimitFont ) )
          return false;
        if ( !bStrToColor( saValues[c++], ref oNum.VolLimitFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oNum.VolLimitBgColor ) ) return false;
        if ( !bCnvFromStr<string>( saValues[c++], ref oNum.VolLimitFmt ) ) return false;
      }
      #endregion

      #endregion --- Num の保存値

      #region VolSilent の保存値

      // One counter names Silent00 for the general options and then Silent01 to Silent06 for the
      // events, in saSilent order.
      int itemIndex = 0;
      sItem = csSilent + ( itemIndex++ ).ToString( "00" );
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 11 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref oSilent.MaxSilentData ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oSilent.DaysOld ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oSilent.PermitRun ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oSilent.SkipMsgPermitRun ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oSilent.SkipMsgSuspend ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oSilent.SilentCancel ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oSilent.BackRemove ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oSilent.PowerStatusIgnore ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oSilent.DetectSaverProc ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oSilent.DetectSaverInterval ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oSilent.Confirm ) ) return false;
        // Range checks run after all eleven fields parse. MaxSilentData must be 1 to 128, DaysOld
        // and PowerStatusIgnore at least 0, and DetectSaverInterval above 0.
        if ( oSilent.MaxSilentData <= 0 || oSilent.MaxSilentData > ciMaxSilentData )
          return false;
        if ( oSilent.DaysOld < 0 )
          return false;
        if ( oSilent.PowerStatusIgnore < 0 )
          return false;
        if ( oSilent.DetectSaverInterval <= 0 )
          return false;
      }
      for ( int si = 0 ; si < saSilent.Length ; si++ )
      {
        sItem = csSilent + ( itemIndex++ ).ToString( "00" );
        if ( bGetValStr( csSettings, sItem, out sValue ) )
        {
          sError = sIniError( csSettings, sItem, sValue );
          // Eight fields. The last holds "path<TAB>parameters" and may contain commas because the
          // split is limited.
          e = 8;
          saValues = sValue.Split( new char[] { ',' }, e );
          if ( saValues.Length != e )
            return false;
          c = 0;
          var oSilentSi = oSilent.oSilent[si];
          if ( !bCnvFromStr<bool>( saValues[c++], ref oSilentSi.Enabled ) ) return false;
          if ( !bCnvFromStr<EnumSilentLevel>( saValues[c++], ref oSilentSi.SetLevel ) ) return false;
          if ( !bCnvFromStr<bool>( saValues[c++], ref oSilentSi.SetMute ) ) return false;
          if ( !bCnvFromStr<double>( saValues[c++], ref oSilentSi.Level ) ) return false;
          if ( !bCnvFromStr<bool>( saValues[c++], ref oSilentSi.CancelAuto ) ) return false;
          if ( !bCnvFromStr<bool>( saValues[c++], ref oSilentSi.Force ) ) return false;
          if ( !bCnvFromStr<bool>( saValues[c++], ref oSilentSi.SetRun ) ) return false;
          // There must be exactly one tab. The path is trimmed, while the parameters are kept
          // exactly as stored.
          var saArray = saValues[c++].Split( ccIniRunSep );
          if ( saArray.Length != 2 )
            return false;
          oSilentSi.RunPath = saArray[0].Trim();
          oSilentSi.RunParam = saArray[1];
        }
      }
      #endregion

      #region VolTime の保存値

      sItem = csVolTime;
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        // Fourteen fields, matching the writer's VolTime line.
        if ( saValues.Length != 14 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTime.SceneIndex ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTime.ManualCancel ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTime.StartCurrent ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTime.Resume ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oTime.ResumeTime ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTime.Inform ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTime.InformTime ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oTime.InformNext ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oTime.DispNextTime ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTime.NewClear ) ) return false;
        if ( !bCnvFromStr<VolSetgs.VolTime.EnumStart>( saValues[c++], ref oTime.Start ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTime.StartStartCurrent ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTime.ExitState ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTime.SoundMaster ) ) return false;
        if ( oTime.ResumeTime <= 0 || oTime.ResumeTime > 10080 ) return false;
        if ( oTime.DispNextTime <= 0 || oTime.DispNextTime > 1440 ) return false;
      }
      #endregion

      #region VolMeter00

      sItem = "VolMeter00";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 11 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) )
          return false; // VolMeter.Bounds は真のスクリーン座標系なので変換しない
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        // Four integers form the meter bounds without conversion. Size is not validated here.
        oMeter.Bounds = new Rectangle( x, y, w, h );
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.ExitShow ) ) return false;
        if ( !bCnvFromStr<EnumMeterNum>( saValues[c++], ref oMeter.PeakNumber ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.SingleBar ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.TopMost ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.MeterAxis ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oMeter.BarFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oMeter.BarPkColor ) ) return false;
      }
      #endregion

      #region VolMeter01

      sItem = "VolMeter01";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 8 )
          return false;
        c = 0;
        if ( !bStrToColor( saValues[c++], ref oMeter.BarPkThColor ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oMeter.BarThreshold ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oMeter.BarBgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oMeter.BackColor ) ) return false;
        if ( !bCnvFromStr<PlainBorderPainter.PlainBorderStyle>( saValues[c++], ref oMeter.BorderStyle ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oMeter.PeakFont ) )
          return false;
      }
      #endregion

      #region VolMeter02

      sItem = "VolMeter02";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 16 )
          return false;
        c = 0;
        if ( !bCnvFromStr<double>( saValues[c++], ref oMeter.PeakHoldTime ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oMeter.PeakDownRate ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oMeter.PeakDownRateLog ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oMeter.UpdateRate ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oMeter.SpaceForm ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oMeter.SpaceBar ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.TimeSquare ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.PostValue ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oMeter.Sensitivity ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oMeter.Sens_dB ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.Transparent ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.Decibel ) ) return false;
        if ( !bStrToColor( saValues[c++], ref oMeter.FontColor ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oMeter.BarThresholdLog ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.Simple ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oMeter.ScaleMin ) ) return false;
      }
      #endregion

      #region VolMeter03

      sItem = "VolMeter03";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 14 )
          return false;
        // Alias so the last five fields go straight into the mono/stereo thresholds.
        var mp = oMeter.MonoParameter;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref oMeter.Channel0 ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oMeter.Channel1 ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oMeter.BarHeight ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.Border ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oMeter.AxisFont ) )
          return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.MeterMaxZero ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.MonoStereo ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref mp.Monaural ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref mp.Stereo ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mp.Different ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mp.Silent ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mp.Switch ) ) return false;
      }
      #endregion

      #region VolMeter04

      sItem = "VolMeter04";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 7 )
          return false;
        var mAck = oMeter.ShowAck;
        c = 0;
        if ( !bCnvFromStr<EnumShowAck>( saValues[c++], ref mAck.Ack ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mAck.Duration ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oMeter.ShowAck.Font ) )
          return false;
        if ( !bStrToColor( saValues[c++], ref mAck.ForeColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref mAck.BackColor ) ) return false;
      }
      #endregion

      #region VolMeter05

      sItem = "VolMeter05";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 9 )
          return false;
        var mAck = oMeter.ShowAck;
        var mHi = oMeter.HideMeter;
        c = 0;
        if ( !bStrToColor( saValues[c++], ref mAck.LimitFgColor ) ) return false;
        if ( !bStrToColor( saValues[c++], ref mAck.LimitBgColor ) ) return false;
        if ( !bCnvFromStr<BorderStyle>( saValues[c++], ref mAck.BorderStyle ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref mAck.MouseEnter ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.Smooth ) ) return false;
        if ( !bCnvFromStr<EnumShowStart>( saValues[c++], ref oMeter.ShowStart ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref mHi.Over ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mHi.OverInterval ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mHi.OverTime ) ) return false;
      }
      #endregion

      #region VolMeter06

      sItem = "VolMeter06";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 11 )
          return false;
        var mHi = oMeter.HideMeter;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref mHi.Level ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mHi.LevelInterval ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref mHi.LevelIntervalClose ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mHi.LevelTime ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref mHi.LevelLowDB ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oMeter.SizeDefault.Width = w;
        oMeter.SizeDefault.Height = h;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.GlossBarFg ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.GlossBarPk ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.GlossBarBg ) ) return false;
        if ( !bCnvFromStr<Color>( saValues[c++], ref oMeter.AxisColor ) ) return false;
      }
      #endregion

      #region VolMeter07

      sItem = "VolMeter07";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 9 )
          return false;
        c = 0;
        if ( !bCnvFromStr<EnumClose>( saValues[c++], ref oMeter.eClose ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oMeter.oCloseSize.Width = w;
        oMeter.oCloseSize.Height = h;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false; // ini では完全画面座標系
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oMeter.oClose.X = x;
        oMeter.oClose.Y = y; // それで保持しておく必要はない？
        oMeter.oClose.Width = w;
        oMeter.oClose.Height = h;
        if ( !bCnvFromStr<DateTime>( saValues[c++], ref oMeter.dtClose ) ) return false;
        if ( !bCnvFromStr<EnumClose>( saValues[c++], ref oMeter.eCancel ) ) return false;
      }
      #endregion

      #region VolMeter08

      sItem = "VolMeter08";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 12 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oMeter.oCloseSizeS.Width = w;
        oMeter.oCloseSizeS.Height = h;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        if ( w < 0 || h < 0 ) return false;
        oMeter.oCloseS.X = x;
        oMeter.oCloseS.Y = y;
        oMeter.oCloseS.Width = w;
        oMeter.oCloseS.Height = h;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oMeter.MeterFont ) )
          return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.PeakHold ) ) return false;
        if ( !bCnvFromStr<EnumPeakDate>( saValues[c++], ref oMeter.PeakDate ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oMeter.PeakDateSecs ) ) return false;
      }
      #endregion

      #region VolPreference の保存値

      sItem = csPreference;
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( new char[] { ',' } );
        var pSt = oSetgs.oVolPreference;
        // Twelve fixed fields plus a focused-name and scroll pair per entry: 12 + 7 × 2 = 26 with
        // the default arrays.
        if ( saValues.Length != 12 + pSt.ScrollY.Length * 2 )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref pSt.LocSaved ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        oSetgs.oVolPreference.Bounds = new Rectangle( x, y, w, h );
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref pSt.Font ) )
          return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref pSt.WheelAndKey ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref pSt.Restore ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref pSt.Visible ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref pSt.Page ) ) return false;
        for ( d = 0 ; d < pSt.ScrollY.Length ; d++ )
        {
          string swk = saValues[c++];
          // An empty name is stored as null, meaning no remembered focus for that tab.
          pSt.Focused[d] = ( swk == "" ) ? null : swk;
          if ( !bCnvFromStr<int>( saValues[c++], ref pSt.ScrollY[d] ) ) return false;
        }
      }
      #endregion

      #region VolLog

      sItem = "Log00";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 1 )
          return false;
        c = 0;
        // A single field holding all log view flags joined by "|".
        if ( !bCnvFromStr<EnumFlag>( saValues[c++].Replace( "|", ", " ), ref oLog.FlagView ) ) return false;
      }
      sItem = "Log01";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        // Eight fixed fields plus one per column width: 8 + 5 = 13.
        if ( saValues.Length != 8 + oLog.ColWidth.Length )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oLog.Start ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oLog.LogFile ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oLog.LogMax ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oLog.LocSaved ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false; // Bounds.X 左端のスクリーン座標値、Y も
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        oLog.Bounds = new Rectangle( x, y, w, h );
        for ( int j = 0 ; j < oLog.ColWidth.Length ; j++ )
        {
          if ( !bCnvFromStr<float>( saValues[c++], ref oLog.ColWidth[j] ) ) return false;
        }
      }

      #endregion

      #region Fade フェードイン、アウト

      sItem = csFade;
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 12 )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref VolSetgs.Fade.AtManual ) ) return false;
        if ( !bCnvFromStr<EMuteFade>( saValues[c++], ref VolSetgs.Fade.MuteManual ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref VolSetgs.Fade.FixSpeedManual ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref VolSetgs.Fade.SpeedManual ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref VolSetgs.Fade.SpeedManualFix ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref VolSetgs.Fade.AtAuto ) ) return false;
        if ( !bCnvFromStr<EMuteFade>( saValues[c++], ref VolSetgs.Fade.MuteAuto ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref VolSetgs.Fade.FixSpeedAuto ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref VolSetgs.Fade.SpeedAuto ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref VolSetgs.Fade.SpeedAutoFix ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref VolSetgs.Fade.IntervalMin ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref VolSetgs.Fade.BarUpdate ) ) return false;
        // Both speeds and the minimum interval must be positive; zero or negative values are
        // rejected after parsing.
        if ( VolSetgs.Fade.SpeedManual <= 0 || VolSetgs.Fade.SpeedManualFix <= 0 || VolSetgs.Fade.SpeedAuto <= 0
             || VolSetgs.Fade.SpeedAutoFix <= 0 || VolSetgs.Fade.IntervalMin <= 0 )
          return false;
      }
      #endregion

      #region VolHist

      sItem = csVolHist;
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 3 )
          return false;
        c = 0;
        int iValMax = 0;
        double dbVal = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref iValMax ) ) return false;
        // Parsed into a local and checked before assignment, so an out-of-range value never
        // reaches VolHistMax.
        if ( iValMax <= 0 || iValMax > ciVolHistMax ) return false;
        VolSetgs.oVolHist.VolHistMax = iValMax;
        if ( !bCnvFromStr<double>( saValues[c++], ref dbVal ) ) return false;
        if ( dbVal < 0 ) return false;
        VolSetgs.oVolHist.ManualTime = dbVal;
        if ( !bCnvFromStr<bool>( saValues[c++], ref VolSetgs.oVolHist.ShowRequest ) ) return false;
      }
      #endregion

      #region 消音

      sItem = "NoSound00";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 5 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref oNoSound.iNoSound ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oNoSound.eConfirm ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oNoSound.bLocDialog ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        oNoSound.oLocDialog.X = x;
        oNoSound.oLocDialog.Y = y;
      }
      // NoSound01 to NoSound08 fill oItems[0] to oItems[7]. A missing key leaves that rule at its
      // constructor defaults.
      for ( int i = 0 ; i < oNoSound.oItems.Length ; i++ )
      {
        sItem = csNoSound + ( i + 1 ).ToString( "00" );
        if ( bGetValStr( csSettings, sItem, out sValue ) )
        {
          sError = sIniError( csSettings, sItem, sValue );
          e = 8;
          saValues = sValue.Split( new char[] { ',' }, e );
          if ( saValues.Length != e )
            return false;
          var ns = oNoSound.oItems[i];
          c = 0;
          if ( !bCnvFromStr<string>( saValues[c++], ref ns.Name ) ) return false;
          if ( !bCnvFromStr<double>( saValues[c++], ref ns.Time ) ) return false;
          if ( !bCnvFromStr<double>( saValues[c++], ref ns.Level ) ) return false;
          if ( !bCnvFromStr<EnumNoSound>( saValues[c++], ref ns.Act ) ) return false;
          if ( !bCnvFromStr<CheckState>( saValues[c++], ref ns.Force ) ) return false;
          if ( !bCnvFromStr<double>( saValues[c++], ref ns.Dialog ) ) return false;
          if ( !bCnvFromStr<bool>( saValues[c++], ref ns.Repeat ) ) return false;
          // Program and parameters share the last field, split on the single tab.
          var saProg = saValues[c++].Split( ccIniRunSep );
          if ( saProg.Length != 2 )
            return false;
          ns.Program = saProg[0].Trim();
          ns.Param = saProg[1];
        }
      }
      #endregion

      #region その他の保存値

      #region Other00

      sItem = "Other00";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        // Twenty-three fields, or twenty-four when WheelPolar is present at the end; files without
        // it still load.
        if ( saValues.Length != 23 && saValues.Length != 24 )
          return false;
        c = 0;
        if ( !bCnvFromStr<double>( saValues[c++], ref oOther.ResumeExt ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.AdjustPos ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.StepWheelSound ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.DirectLevel ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.ClickStepSound ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.BarCenter ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.ShortCut ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.VolRound ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.StepKeySound ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.MultiShift ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.MultiCtrl ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.MultiAlt ) ) return false;
        x = 0;
        y = 0;
        w = 0;
        h = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        oOther.BoundsCmdKey = new Rectangle( x, y, w, h );
        if ( !bCnvFromStr<int>( saValues[c++], ref x ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref y ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref w ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref h ) ) return false;
        oOther.BoundsHotKey = new Rectangle( x, y, w, h );
        // The step sizes must lie from 0 to ciMaxScene (100).
        if ( oOther.ClickStepSound < 0 || oOther.ClickStepSound > ciMaxScene ) return false;
        if ( oOther.StepWheelSound < 0 || oOther.StepWheelSound > ciMaxScene ) return false;
        if ( oOther.StepKeySound < 0 || oOther.StepKeySound > ciMaxScene ) return false;
        d = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref d ) ) return false;
        // The twenty-first field goes to AboutC.Interval rather than to a settings group.
        AboutC.Interval = d;
        // Parse failure and invalid value share one check: MuteTime must be above 0 and MuteTimeEx
        // must not be 0.
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.MuteTime ) || oOther.MuteTime <= 0 ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.MuteTimeEx ) || oOther.MuteTimeEx == 0 ) return false;
        if ( saValues.Length > c )
        {
          if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.WheelPolar ) ) return false;
        }
      }
      #endregion

      #region Other01

      sItem = "Other01";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 13 )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.MouseWheel ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.WheelUnfixed ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.KeepInArea ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.KeepInAreaNoMsg ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.KeepInAreaWob ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.HotShowBar ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.NumNatural ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.DecibelBarMin ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.HideUnits ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.PrefMenuExtend ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.MoveDrag ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oOther.TtTitle ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.TooltipMouse ) ) return false;
      }
      #endregion

      #region Other02

      sItem = "Other02";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 11 )
          return false;
        c = 0;
        if ( !bCnvFromStr<EnumSoundIcon>( saValues[c++], ref oOther.SoundIcon ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oOther.IconFont ) )
          return false;
        if ( !bStrToColor( saValues[c++], ref oOther.IconFontColor ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oOther.IconFontMute ) )
          return false;
        if ( !bStrToColor( saValues[c++], ref oOther.IconFontMuteColor ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.IconVol ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.IconScale ) ) return false;
      }
      #endregion

      #region Other03

      sItem = "Other03";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        // Seven fixed fields plus the eleven SizeDefault values.
        if ( saValues.Length != 7 + oOther.SizeDefault.Length )
          return false;
        c = 0;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.IconVolRotate ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oOther.MouseMoveSpeed ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.MouseMoveInterval ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.CmdKeyOnly ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.HotKeyOnly ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.FixFontSize ) ) return false;
        if ( !bCnvFromStr<float>( saValues[c++], ref oOther.FontSizeMin ) ) return false;
        for ( d = 0 ; d < oOther.SizeDefault.Length ; d++ )
        {
          if ( !bCnvFromStr<float>( saValues[c++], ref oOther.SizeDefault[d] ) ) return false;
          if ( oOther.SizeDefault[d] < 0 ) return false;
        }
        // IconVolRotate must be 0 to 3, FontSizeMin not negative, and MouseMoveInterval at least
        // 1.
        if ( oOther.IconVolRotate < 0 || oOther.IconVolRotate >= 4 )
          return false;
        if ( oOther.FontSizeMin < 0 )
          return false;
        if ( oOther.MouseMoveInterval < 1 )
          return false;
      }
      #endregion

      #region Other04

      sItem = "Other04";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 6 )
          return false;
        c = 0;
        // Other04 fills SizeRatio[0] to SizeRatio[5]; each must be 0 or more.
        for ( ; c < saValues.Length ; c++ )
        {
          if ( !bCnvFromStr<float>( saValues[c], ref oOther.SizeRatio[c] ) ) return false;
          if ( oOther.SizeRatio[c] < 0 ) return false;
        }
      }
      #endregion

      #region Other05

      sItem = "Other05";
      int iRatio = 0;
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 5 )
          return false;
        c = 0;
        for ( ; c < saValues.Length ; c++ )
        {
          // Offsets into the second half of the ratio array, so the Other05 field c = 4 lands in
          // SizeRatio[10].
          iRatio = 6 + c;
          if ( !bCnvFromStr<float>( saValues[c], ref oOther.SizeRatio[iRatio] ) ) return false;
          if ( oOther.SizeRatio[iRatio] < 0 ) return false;
        }
      }
      #endregion

      #region Other06

      sItem = "Other06";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 11 + 1 )
          return false;
        for ( c = 0 ; c < 11 ; c++ )
        {
          if ( !bCnvFromStr<float>( saValues[c], ref oOther.SizeSave[c] ) ) return false;
          if ( oOther.SizeSave[c] < 0 ) return false;
        }
        // After the loop c is 11, so this reads the twelfth field.
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.CancelRevert ) ) return false;
      }
      #endregion

      #region Other07

      sItem = "Other07";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 11 )
          return false;
        for ( c = 0 ; c < 11 ; c++ )
        {
          if ( !bCnvFromStr<float>( saValues[c], ref oOther.SizeSaveS[c] ) ) return false;
          if ( oOther.SizeSaveS[c] < 0 ) return false;
        }
      }
      #endregion

      #region Other08 - Ⅽアイコン

      sItem = "Other08";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 13 )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.MeterSound ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.StepWheelBright ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.StepKeyBright ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.StepWheelCpu ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.StepKeyCpu ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.CpuMaxIcon ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oOther.IconPassiveFont ) )
          return false;
        if ( !bCnvFromStr<Color>( saValues[c++], ref oOther.IconPassiveColor ) ) return false;
        if ( !bStrToFont( saValues[c++], saValues[c++], saValues[c++], ref oOther.IconActiveFont ) )
          return false;

        if ( oOther.StepWheelBright < 0 || oOther.StepWheelBright > ciMaxScene ) return false;
        if ( oOther.StepKeyBright < 0 || oOther.StepKeyBright > ciMaxScene ) return false;
        if ( oOther.StepWheelCpu < 0 || oOther.StepWheelCpu > ciMaxScene ) return false;
        if ( oOther.StepKeyCpu < 0 || oOther.StepKeyCpu > ciMaxScene ) return false;
      }
      #endregion

      #region Other09 - Ⅽアイコン

      sItem = "Other09";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        // Fourteen fields. The last, NumIcon100s, may contain commas.
        e = 14;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        if ( !bCnvFromStr<Color>( saValues[c++], ref oOther.IconActiveColor ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.IconCpuMax ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.IconCpuMaxRotate ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.IconCpuMaxBright ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.NumIcon100 ) ) return false;
        // NumIcon100 must be 0 to 8, and PowerSchemeListInterval at least 0.1.
        if ( oOther.NumIcon100 < 0 || oOther.NumIcon100 > 8 ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oOther.PowerSchemeListInterval ) ) return false;
        if ( oOther.PowerSchemeListInterval < 0.1 ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.PowerDescri ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.PowerStdFirst ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.ClickStepBright ) ) return false;
        if ( !bCnvFromStr<decimal>( saValues[c++], ref oOther.ClickStepCpu ) ) return false;
        if ( !bCnvFromStr<EKeepBright>( saValues[c++], ref oOther.KeepBright ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oOther.PowerDelayMax ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oOther.FixMenuFont ) ) return false;
        oOther.NumIcon100s = saValues[c++];
      }
      #endregion

      #region Other10 - Ⅽアイコン

      sItem = "Other10";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        e = 11;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.SchemeChattering ) ) return false;
        if ( !bCnvFromStr<EnumIconTitlebar>( saValues[c++], ref oOther.IconTitlebar ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oOther.BarEachMouse ) ) return false;
        if ( !bCnvFromStr<EnumIconTt>( saValues[c++], ref oOther.IconTooltip ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.CheckRunFile ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.bNiParam ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oOther.MemoSearchCmd ) ) return false;
        if ( !bCnvFromStr<CheckState>( saValues[c++], ref oOther.MemoSearchHot ) ) return false;
        // The search text fields are always consumed, but only stored when their remember flag is
        // Checked.
        if ( oOther.MemoSearchCmd == CheckState.Checked )
          oOther.SearchCmdKey = saValues[c];
        c++;
        if ( oOther.MemoSearchHot == CheckState.Checked )
          oOther.SearchHotKey = saValues[c];
        c++;
        // The eleventh field is "-AC<TAB>-DC". Each non-empty part loses its first character, so
        // "-abc<TAB>" sets SchemeAC to "abc" and leaves SchemeDC unchanged.
        sValue = saValues[c++]; // 電源方式キー
        saValues = sValue.Split( ccIniRunSep );
        if ( saValues.Length != 2 )
          return false;
        if ( saValues[0] != "" )
          oOther.SchemeAC = saValues[0].Substring( 1 );
        if ( saValues[1] != "" )
          oOther.SchemeDC = saValues[1].Substring( 1 );
      }
      #endregion

      #region Other11

      sItem = "Other11";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        e = 3;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        // The device id is stored as raw text and not checked here.
        oOther.sDeviceId = saValues[c++];
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.bDeviceDef ) ) return false;
        if ( !bCnvFromStr<EDataFlow>( saValues[c++], ref oOther.eDeviceFlow ) ) return false;
      }
      #endregion

      #region Other12

      sItem = "Other12";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        e = 12;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        // A fresh parameter object is filled and assigned only after all twelve values parse, so a
        // bad line leaves the previous oTtParam in place.
        var oTtPr = new TooltipA.CParameter();
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTtPr.bNotHideMouseIn ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTtPr.bNotHideDuration ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTtPr.bWorkingArea ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTtPr.bShowAlways ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iShowDelay ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iLocInterval ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iHideDelay ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iShowOpaTime ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iHideOpaTime ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iOpacityInterval ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iShowDuration ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oTtPr.dMaxSizeRatio ) ) return false;
        oOther.oTtParam = oTtPr;
      }
      #endregion

      #region Other13

      sItem = "Other13";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        e = 16;
        saValues = sValue.Split( new char[] { ',' }, e );
        if ( saValues.Length != e )
          return false;
        c = 0;
        var oTtPr = new TooltipA.CParameter();
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTtPr.bNotHideMouseIn ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTtPr.bNotHideDuration ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTtPr.bWorkingArea ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oTtPr.bShowAlways ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iShowDelay ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iLocInterval ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iHideDelay ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iShowOpaTime ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iHideOpaTime ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iOpacityInterval ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oTtPr.iShowDuration ) ) return false;
        if ( !bCnvFromStr<double>( saValues[c++], ref oTtPr.dMaxSizeRatio ) ) return false;
        // The notification tooltip parameters are assigned before the four trailing Other fields
        // are parsed.
        oOther.oTtParamNi = oTtPr;
        if ( !bCnvFromStr<TooltipA.EMouseLoc>( saValues[c++], ref oOther.eMouseLoc ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.bInMouse ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oOther.iInMouse ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref oOther.OpenAtPreference ) ) return false;
      }
      #endregion

      #region Other14 - Ⅽアイコン

      sItem = "Other14";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        int nSound = oOther.ClickSound.Length, nCpu = oOther.ClickCpu.Length;
        // Four sound actions, four CPU actions and one colour: e = 1 + 4 + 4 = 9.
        e = 1 + nSound + nCpu;
        saValues = sValue.Split( ',' );
        if ( saValues.Length != e )
          return false;
        c = 0;
        for ( ; c < nSound ; c++ )
        {
          if ( !bCnvFromStr<EnumClick>( saValues[c], ref oOther.ClickSound[c] ) ) return false;
        }
        // The CPU actions start after the sound ones: fields 4 to 7. After this loop c is 4, and
        // adding nSound moves it to field 8 for the colour.
        c = 0;
        for ( ; c < nCpu ; c++ )
        {
          if ( !bCnvFromStr<EnumClick>( saValues[nSound + c], ref oOther.ClickCpu[c] ) ) return false;
        }
        c += nSound;
        if ( !bStrToColor( saValues[c++], ref oOther.DbBgColor ) ) return false;
      }
      #endregion

      #region Other15 - Ⅽアイコン

      sItem = "Other15";
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        // Only the exact text "0" or "1" is accepted.
        bool fBool = ( sValue == "1" );
        if ( sValue != "0" && !fBool ) return false;
        oOther.NoConfirmDpiChanged = fBool;
      }
      #endregion

      #region 8 個のコマンド実行

      // CmdRun00 to CmdRun07 hold "file<TAB>parameters". A missing key leaves that slot empty.
      for ( int i = 0 ; i < ciCmdRuns ; i++ )
      {
        sItem = csCmdRun + i.ToString( "00" );
        if ( bGetValStr( csSettings, sItem, out sValue ) )
        {
          sError = sIniError( csHotKey, sItem, sValue );
          saValues = sValue.Split( ccIniRunSep );
          if ( saValues.Length != 2 )
            return false;
          var cmdrun = oOther.CmdRun[i];
          cmdrun.RunFile = saValues[0];
          cmdrun.RunPara = saValues[1];
        }
      }
      #endregion

      #region ホットキー障害回復

      sItem = csHotKeyRecover;
      if ( bGetValStr( csSettings, sItem, out sValue ) )
      {
        sError = sIniError( csSettings, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 5 )
          return false;
        c = 0;
        // Stored flag names are joined by "|". Commas are restored for the enum converter, which
        // accepts comma-separated names.
        sValue = saValues[c++].Replace( '|', ',' );
        if ( !bCnvFromStr<VolSetgs.ClHotKeyRecover.EnumRecover>( sValue, ref oSetgs.oHotKeyRecover.Recover ) )
          return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oSetgs.oHotKeyRecover.ResumeDelay ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oSetgs.oHotKeyRecover.Interval ) ) return false;
        if ( !bCnvFromStr<int>( saValues[c++], ref oSetgs.oHotKeyRecover.Timeout ) ) return false;
        // Delay and interval must be at least ciMaxScene (100) and Timeout above 0.
        if ( oSetgs.oHotKeyRecover.ResumeDelay < ciMaxScene ) return false;
        if ( oSetgs.oHotKeyRecover.Interval < ciMaxScene ) return false;
        if ( oSetgs.oHotKeyRecover.Timeout <= 0 ) return false;
      }
      #endregion

      #endregion

      #region 音量－デシベル対応データ

      // The decibel tables live in their own sections and are read after the settings. A failure
      // is reported under the Audio section with the key name "Unknown".
      if ( !ClAudioDevData.bReadDecibelData() )
      {
        sError = sIniError( csAudio, "Unknown", "" );
        return false;
      }

      #endregion

      #region プリセット

      // P00 upward in the Preset section, one per preset slot. Eighteen fields, and the split
      // limit leaves Memo free to contain commas.
      for ( int pst = 0 ; pst < oPreset.Length ; pst++ )
      {
        sItem = csPresetHeader + pst.ToString( "00" );
        if ( bGetValStr( csPreset, sItem, out sValue ) )
        {
          sError = sIniError( csPreset, sItem, sValue );
          e = 18; // 設定値数
          saValues = sValue.Split( new char[] { ',' }, e );
          if ( saValues.Length != e )
            return false;
          c = 0;
          var pre = oPreset[pst];
          if ( !bCnvFromStr<EnumActLevel>( saValues[c++], ref pre.ActLevel ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.Level ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.LevelInc ) ) return false;
          if ( !bCnvFromStr<EnumActMute>( saValues[c++], ref pre.ActMute ) ) return false;
          if ( !bCnvFromStr<bool>( saValues[c++], ref pre.ActLimit ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.LimitLevel ) ) return false;
          // The writer puts "-" in front of every non-null scheme. That lets an empty scheme name
          // round-trip as "" (written "-"), separate from null (written as an empty field).
          if ( saValues[c] == "" )
            pre.PowerScheme = null;
          else
            pre.PowerScheme = saValues[c].Substring( 1 ); // 頭の - を外す
          c++;
          if ( !bCnvFromStr<EnumActLevel>( saValues[c++], ref pre.ActBright ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.Bright ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.BrightInc ) ) return false;
          if ( !bCnvFromStr<EnumActLevel>( saValues[c++], ref pre.ActCpuMin ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.CpuMin ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.CpuMinInc ) ) return false;
          if ( !bCnvFromStr<EnumActLevel>( saValues[c++], ref pre.ActCpuMax ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.CpuMax ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[c++], ref pre.CpuMaxInc ) ) return false;
          if ( !bCnvFromStr<EnumActCoolingPolicy>( saValues[c++], ref pre.ActCoolingPolicy ) ) return false;
          pre.Memo = saValues[c++];
        }
      }
      #endregion

      #region コマンドキー

      // The key name is the command's EnumCmd name. The value is a comma list of key combinations,
      // each using "|" between modifiers and key.
      for ( int ic = 0 ; ic < saCommand.Length ; ic++ )
      {
        var oKey = oOther.CmdKey[ic];
        sItem = (EnumCmd)ic + ""; // 項目名は文字列
        if ( bGetValStr( csCmdKey, sItem, out sValue ) )
        {
          sError = sIniError( csCmdKey, sItem, sValue );
          saValues = sValue.Split( ',' );
          if ( saValues.Length < 1 )
            return false;
          Keys eKey = Keys.None;
          for ( c = 0 ; c < saValues.Length ; c++ )
          {
            // "|" becomes "," for the Keys converter, so "Control|A" parses as Keys.Control |
            // Keys.A.
            if ( !bCnvFromStr<Keys>( saValues[c].Replace( '|', ',' ), ref eKey ) ) return false;
            oKey.Add( eKey );
          }
        }
      }
      // Builds the key-to-command map from every command's list in command order. The first key
      // found on a second command makes the read fail.
      c = 0;
      for ( ; c < saCommand.Length ; c++ )
      {
        var oKey = oOther.CmdKey[c];
        if ( oKey.Count > 0 )
        {
          foreach ( Keys key in oKey )
          {
            if ( oOther.dcCmdKey.ContainsKey( key ) ) return false;
            oOther.dcCmdKey.Add( key, (EnumCmd)c );
          }
        }
      }
      #endregion

      #region ホットキー

      for ( int ihk = 0 ; ihk < saCommand.Length ; ihk++ )
      {
        var oKey = oOther.HotKey[ihk];
        sItem = (EnumCmd)ihk + ""; // 項目名は文字列
        if ( bGetValStr( csHotKey, sItem, out sValue ) )
        {
          sError = sIniError( csHotKey, sItem, sValue );
          saValues = sValue.Split( ',' );
          if ( saValues.Length != 2 )
            return false;
          c = 0;
          // Two fields: the key combination in the same "|" form and the window-modifier flag.
          if ( !bCnvFromStr<Keys>( saValues[c++].Replace( '|', ',' ), ref oKey.KeyData ) ) return false;
          if ( !bCnvFromStr<bool>( saValues[c++], ref oKey.ModWindow ) ) return false;
        }
      }
      #endregion

      #region 無音

      // Cutoff date. With DaysOld = 31, entries dated more than 31 days before now are dropped.
      var dt = DateTime.Now.Subtract( TimeSpan.FromDays( oSilent.DaysOld ) ); // 期限の基準日
      for ( int i = 0 ; i < ciMaxSilentData ; i++ )
      {
        sItem = csSilentHeader + i.ToString( "000" );
        // S000 upward until the first missing key, at most ciMaxSilentData entries.
        if ( !bGetValStr( csSilent, sItem, out sValue ) ) break;
        sError = sIniError( csSilent, sItem, sValue );
        saValues = sValue.Split( ',' );
        if ( saValues.Length != 7 )
          return false;
        c = 0;
        var siData = new VolSetgs.VolSilent.Data();
        if ( !bCnvFromStr<DateTime>( saValues[c++], ref siData.Date ) ) return false;
        // An expired entry is skipped before its other fields are parsed, so its remaining values
        // are not validated.
        if ( siData.Date < dt ) continue; // 古いデータは捨てる
        if ( !bCnvFromStr<string>( saValues[c++], ref siData.Reason ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref siData.SetLevel ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref siData.SetMute ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref siData.Auto ) ) return false;
        if ( !bCnvFromStr<float>( saValues[c++], ref siData.Level ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref siData.Mute ) ) return false;
        oSilent.loData.Add( siData );
      }
      // Keeps only the newest MaxSilentData entries. With 25 loaded and a limit of 20, the first 5
      // are removed.
      if ( oSilent.loData.Count > oSilent.MaxSilentData )
        oSilent.loData.RemoveRange( 0, oSilent.loData.Count - oSilent.MaxSilentData );
      #endregion

      #region 時間設定

      // Scene00 to Scene99; the first section without a SceneName ends the list. Within a scene,
      // T0000 upward until the first gap.
      for ( int iTimeTable = 0 ; iTimeTable < ciMaxScene ; iTimeTable++ )
      {
        string sSection = string.Format( "{0}{1:00}", csScene, iTimeTable );
        if ( !bGetValStr( sSection, csSceneName, out sValue ) ) break;
        var scene = new VolSetgs.VolTime.Scene( sValue );
        for ( int i = 0 ; i < ciMaxTimeItem ; i++ )
        {
          sItem = csTimeTableHeader + i.ToString( "0000" );
          if ( !bGetValStr( sSection, sItem, out sValue ) ) break;
          e = 19; // 設定値数
          // Nineteen fields: the time, then the eighteen preset fields, with Memo last so it may
          // contain commas.
          saValues = sValue.Split( new char[] { ',' }, e );
          sError = sIniError( sSection, sItem, sValue );
          if ( saValues.Length != e )
            return false;
          var scTime = TimeSpan.FromSeconds( 0 );
          int z = 0;
          if ( !bCnvFromStr<TimeSpan>( saValues[z++], ref scTime ) ) return false;
          var ta = new TimeAct();
          if ( !bCnvFromStr<EnumActLevel>( saValues[z++], ref ta.ActLevel ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.Level ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.LevelInc ) ) return false;
          if ( !bCnvFromStr<EnumActMute>( saValues[z++], ref ta.ActMute ) ) return false;
          if ( !bCnvFromStr<bool>( saValues[z++], ref ta.ActLimit ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.LimitLevel ) ) return false;
          if ( saValues[z] == "" )
            ta.PowerScheme = null;
          else
            ta.PowerScheme = saValues[z].Substring( 1 ); // 頭の - を外す
          z++;
          if ( !bCnvFromStr<EnumActLevel>( saValues[z++], ref ta.ActBright ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.Bright ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.BrightInc ) ) return false;
          if ( !bCnvFromStr<EnumActLevel>( saValues[z++], ref ta.ActCpuMin ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.CpuMin ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.CpuMinInc ) ) return false;
          if ( !bCnvFromStr<EnumActLevel>( saValues[z++], ref ta.ActCpuMax ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.CpuMax ) ) return false;
          if ( !bCnvFromStr<decimal>( saValues[z++], ref ta.CpuMaxInc ) ) return false;
          if ( !bCnvFromStr<EnumActCoolingPolicy>( saValues[z++], ref ta.ActCoolingPolicy ) ) return false;
          ta.Memo = saValues[z++];
          // Keyed by time of day, so entries come back sorted whatever order the file had.
          scene.TimeList.Add( scTime, ta );
        }
        oTime.ListScene.Add( scene );
      }

      #endregion

      #region VolHistory

      for ( int i = 0 ; i < ciVolHistMax ; i++ )
      {
        sItem = csBackHeader + i.ToString( "000" );
        if ( !bGetValStr( csVolHistory, sItem, out sValue ) ) break;
        sError = sIniError( csVolHistory, sItem, sValue );
        // Splits into five: date, request, decibel flag, master level, and a remaining comma list
        // of balance values parsed below.
        saValues = sValue.Split( new char[] { ',' }, 5 );
        if ( saValues.Length != 5 )
          return false;
        c = 0;
        var si = new VolSetgs.VolHist();
        si.Balance = new List<float>();
        if ( !bCnvFromStr<DateTime>( saValues[c++], ref si.Date ) ) return false;
        if ( !bCnvFromStr<EnumRequest>( saValues[c++], ref si.Request ) ) return false;
        if ( !bCnvFromStr<bool>( saValues[c++], ref si.Decibel ) ) return false;
        if ( !bCnvFromStr<float>( saValues[c++], ref si.Master ) ) return false;
        string swk = saValues[c];
        saValues = swk.Split( ',' );
        int nCnt = saValues.Length;
        if ( nCnt < 1 )
          return false;
        c = 0;
        for ( ; c < nCnt ; c++ )
        {
          if ( !bCnvFromStr<float>( saValues[c], ref fWk ) ) return false;
          si.Balance.Add( fWk );
        }
        VolSetgs.oVolHist.loVolHist.Add( si );
      }
      // Trims the oldest entries so at most VolHistMax remain.
      if ( VolSetgs.oVolHist.loVolHist.Count > VolSetgs.oVolHist.VolHistMax )
        VolSetgs.oVolHist.loVolHist.RemoveRange( 0, VolSetgs.oVolHist.loVolHist.Count - VolSetgs.oVolHist.VolHistMax );

      #endregion

      return true;
    }

    /// <summary>
    /// Rebuilds every known key in lsIniFile from the current settings and live forms, then writes
    /// the list to sPathIni as UTF-8. Values are formatted to match what bReadIniFile expects.
    /// Lines it does not touch, including unknown keys, stay as loaded. Returns false with a
    /// message when the folder or file cannot be created or written; the in-memory list is already
    /// updated either way.
    /// </summary>
    internal static bool bWriteIniFile( out string sError )
    {
      int c, d;
      string sKey, sValue;
      StringBuilder sb = new StringBuilder();
      var fmB = fmBar.oFmBar;
      var fmBE = fmBar.oFmBarEach;
      var fmPref = fmBar.oFmPref;
      var fmMtr = fmMeter.oFmMeter;
      var fmCH = fmCmdHotKey.oFmCmdHotKey;
      DateTime dtNow = DateTime.Now;
      // The offset is negated before printing, so a zone at UTC+9 writes "-9" and UTC-5 writes
      // "+5"; a plus sign is added only for positive results.
      double dbOffset = -TimeZone.CurrentTimeZone.GetUtcOffset( dtNow ).TotalHours;
      string sUpdate = dtNow.ToString( "yyyy/MM/dd HH:mm:ss" ) + " ";
      if ( dbOffset > 0 ) sUpdate += "+";
      sUpdate += dbOffset.ToString( "G" );
      // ファイルがない、初期作成時
      if ( lsIniFile.Count == 0 )
      {
        // Only when the list is empty, which happens for a new file or after a version reset, the
        // creation time and product name and version are recorded.
        sValue = sUpdate + " " + Application.ProductName + " " + Application.ProductVersion;
        SetIni( csGeneral, csCreate, sValue );
      }

      // OS が変わったら妥当性をチェックする -> バージョンで OS も

      sValue = String.Format( "{0},Windows {1}.{2} {3} {4},.NET CLR {5}",
                              EeSilent.sMyVersion,
                              Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor,
                              Environment.OSVersion.Version.Build, Environment.OSVersion.Version.MajorRevision,
                              Environment.Version );
      // Three comma fields: the program version, then Windows and runtime descriptions without
      // commas. This matches the reader's check for exactly three fields.
      SetIni( csGeneral, csVersion, sValue );
      SetIni( csGeneral, csUpdate, sUpdate );


      var oView = oSetgs.oVolView;
      var oBar = oSetgs.oVolBar;
      var oNum = oSetgs.oVolNum;
      var oTime = oSetgs.oVolTime;
      var oMeter = oSetgs.oVolMeter;
      var oSilent = oSetgs.oVolSilent;
      var oPreset = VolSetgs.Preset;
      var oOther = oSetgs.oOther;
      var oLog = oSetgs.oVolLog;
      var oNoSound = oSetgs.oNoSound;
      var oPref = oSetgs.oVolPreference;

      #region View の保存値

      // Falls back to the stored bounds. When the bar form exists, its current location and client
      // size replace them.
      Rectangle rect = oView.Bounds; // Location, Size
      if ( fmB != null && !fmB.IsDisposed )
      {
        rect = new Rectangle( fmBar.pFmBarLocation, fmB.ClientSize );
        // The border style is taken from the form only when the bar is not transparent.
        if ( !oView.Transparent ) oView.BorderStyle = fmB.FormBorderStyle;
      }
      {
        // Records which bar is visible now in the field the reader puts into ExitShow. A visible
        // per-channel window shifts the value by 5 within EnumBarState.
        var eWk = EnumBarState.Hide;
        if ( fmB.Visible )
        {
          if ( fmBar.eControl == EnumBar.Sound )
            eWk = EnumBarState.Sound;
          else if ( fmBar.eControl == EnumBar.Bright )
            eWk = EnumBarState.Bright;
          else if ( fmBar.eControl == EnumBar.CpuMin )
            eWk = EnumBarState.CpuMin;
          else if ( fmBar.eControl == EnumBar.CpuMax )
            eWk = EnumBarState.CpuMax;
        }
        if ( fmBE != null && !fmBE.IsDisposed && fmBE.Visible )
          eWk += 5;
        sValue = Util.sJoin( ",", oView.Disable, oView.StartState, eWk, oView.CloseInactive, oView.ShowOn, rect, oView.EachTitle, oView.EachEachChan );
      }
      SetIni( csSettings, "VolView00", sValue );

      sb.Length = 0;
      sb.Append( oView.GeneColor.ToString() );
      for ( int i = 0 ; i < oView.GeneColorParam.Length ; i++ )
        sb.Append( ',' ).Append( oView.GeneColorParam[i] );
      // The bar currently controlled is saved as the LastControl field.
      SetIni( csSettings, "VolView01", Util.sJoin( ",", sb.ToString(), oView.DefaultColor, oView.FixColor, oView.CpuSwitch, fmBar.eControl ) );

      SetIni( csSettings, "VolView02", Util.sJoin( ",", oView.StsFont, sColorToStr( oView.StsFgColor ), sColorToStr( oView.StsBgColor ),
              oView.BarNumSpace, oView.SkipMsg, oView.TopMost, oView.ShowButton, oView.ShowKeyList ) );

      SetIni( csSettings, "VolView03", Util.sJoin( ",", oView.Transparent, oView.TranspAll, oView.FlagStatus.ToString().Replace( ", ", "|" ),
              oView.StsClear, oView.StatusTime, oView.StsDateFmt ) );

      SetIni( csSettings, "VolView04", Util.sJoin( ",", oView.StsViewSize, sColorToStr( oView.TransparencyKey ), oView.OnlyMain,
              oView.Decibel, oView.DecibelMin, oView.TopMostInterval, oView.ButtonFont ) );

      SetIni( csSettings, "VolView05", Util.sJoin( ",", oView.BtUnMute, oView.BtMute,
              sColorToStr( oView.BtUnMuteFgColor ), sColorToStr( oView.BtUnMuteBgColor ), sColorToStr( oView.BtMuteFgColor ), sColorToStr( oView.BtMuteBgColor ) ) );

      SetIni( csSettings, "VolView06", Util.sJoin( ",", oView.BtSound, oView.BtAutoOff, oView.BtAuto,
              sColorToStr( oView.BtAutoOffFgColor ), sColorToStr( oView.BtAutoOffBgColor ), sColorToStr( oView.BtAutoFgColor ), sColorToStr( oView.BtAutoBgColor ) ) );

      SetIni( csSettings, "VolView07", Util.sJoin( ",", oView.eStatus, oView.bStatusBarEach,
              oView.eClose, oView.oCloseSize, oView.oClose, oView.dtClose, oView.eCancel ) );

      SetIni( csSettings, "VolView08", Util.sJoin( ",", oView.eEachClose, oView.oEachCloseSize, oView.oEachClose, oView.dtEachClose,
              oView.eEachCancel, oView.ButtonNotKey ) );

      SetIni( csSettings, "VolView09", Util.sJoin( ",",
              oView.oCloseSizeS.Width, oView.oCloseSizeS.Height, oView.oCloseS,
              oView.oEachCloseSizeS, oView.oEachCloseS, oView.Saver, oView.SaverTime, oView.SaverLock,
              oView.SaverOn, oView.SaverOff, oView.SaverLockOn, oView.SaverLockOff, oView.Policy,
              oView.VideoOff ) );

      SetIni( csSettings, "VolView10", Util.sJoin( ",",
              oView.ControlItem, oView.PowerScheme, oView.PowerAcDc, oView.BattRemain,
              oView.PowerBright, oView.PowerCpuMin, oView.PowerCpuMax, oView.PowerAc, oView.PowerDc,
              oView.BtCooling, oView.BtPassive, oView.BtActive, oView.BtPowerLimit ) );
      string[] sColors = new string[oView.BgColor.Length];
      for ( c = 0 ; c < oView.BgColor.Length ; c++ )
        sColors[c] = sColorToStr( oView.BgColor[c] );
      SetIni( csSettings, "VolView11", string.Join( ",", sColors ) );

      #endregion

      #region Bar の保存値

      // Saves the live bar height when the form is available.
      if ( fmB != null && !fmB.IsDisposed )
        oBar.Height = fmB.pbeBar.Height;

      SetIni( csSettings, "VolBar00", Util.sJoin( ",",
              oBar.Height, oBar.BorderStyle, oBar.HideDelay, oBar.HideSpeed, oBar.OpacityInterval,
              oBar.BarMouse, oBar.BarMouseMove, oBar.Master, oBar.MasterTime, oBar.BalanceMax, oBar.BalanceZero,
              oBar.ShowAudioName ) );

      sb.Length = 0;
      for ( c = 0 ; c < oBar.FgColor.Length ; c++ )
        sb.Append( ',' ).Append( sColorToStr( oBar.FgColor[c] ) );
      // Each colour is preceded by a comma, so the first character is dropped to remove the
      // leading one.
      SetIni( csSettings, "VolBar01", sb.ToString().Substring( 1 ) );
      sb.Length = 0;
      for ( c = 0 ; c < oBar.BgColor.Length ; c++ )
        sb.Append( ',' ).Append( sColorToStr( oBar.BgColor[c] ) );
      SetIni( csSettings, "VolBar02", sb.ToString().Substring( 1 ) );

      if ( fmBE != null && !fmBE.IsDisposed )
      {
        // RestoreBounds is used when the window is minimized or maximized, so the normal-state
        // size is what gets saved.
        oBar.BarEachBounds = ( fmBE.WindowState == FormWindowState.Normal ) ? fmBE.Bounds : fmBE.RestoreBounds;
        int nborderWidth, ncaptionHeight;
        Util.GetBorderWidth( fmBarEach.oFmBarEach, out nborderWidth, out ncaptionHeight );
        // Turns outer bounds into client-area bounds. With bounds (100, 100, 300, 200), border 8
        // and caption 31, the result is width 284, height 161 and location (108, 131).
        oBar.BarEachBounds.Width -= nborderWidth * 2;
        oBar.BarEachBounds.Height -= ncaptionHeight + nborderWidth;
        oBar.BarEachBounds.Location = new Point( oBar.BarEachBounds.X + nborderWidth, oBar.BarEachBounds.Y + ncaptionHeight );
      }
      SetIni( csSettings, "VolBar03", Util.sJoin( ",",
              oBar.BarEachOtherUnit, oBar.BarEachRelative,
              oBar.BarEachBounds.X, oBar.BarEachBounds.Y, oBar.BarEachBounds.Width, oBar.BarEachBounds.Height, oBar.BarEachBarHeight,
              oBar.BarEachFont, oBar.ShortNormal, oBar.GlossFg, oBar.GlossBg ) );

      SetIni( csSettings, "VolBar04", Util.sJoin( ",", oBar.DbRelative, oBar.BarObject, oBar.BarObjectTime,
              oBar.eBarEachAddi, (int)oBar.ExtSchemeChg, oBar.SchemeExit, oBar.BarTextSep ) );

      if ( fmBalance.oFmBalance != null && !fmBalance.oFmBalance.IsDisposed )
      {
        rect = ( fmBalance.oFmBalance.WindowState == FormWindowState.Normal ) ?
          fmBalance.oFmBalance.Bounds : fmBalance.oFmBalance.RestoreBounds;
        oBar.BalanceLoc = rect.Location;
        // Marks the balance window position as saved whenever that form exists at save time.
        oBar.BalanceLocSaved = true;

      }

      SetIni( csSettings, "Balance00", Util.sJoin( ",",
              oBar.BalanceStep, oBar.BalanceLocSaved, oBar.BalanceLoc, oBar.DeltaIndex, oBar.DeltaSet,
              oBar.DeltaText ) );

      for ( int i = 0 ; i < ciMaxBalance ; i++ )
      {
        var bl = oBar.Balance[i];
        sKey = csBalance + ( i + 1 ).ToString( "00" );
        var saBl = new List<string>();
        for ( int n = 0 ; n < bl.Count ; n++ )
        {
          // Values are rounded to six decimals. An empty slot writes an empty value, which the
          // reader skips.
          saBl.Add( Math.Round( bl[n], 6 ).ToString() );
        }
        SetIni( csSettings, sKey, string.Join( ",", saBl.ToArray() ) );
      }

      #endregion

      #region Num の保存値

      sb.Length = 0;
      sb.Append( Util.sJoin( ",", oNum.Number, oNum.Bounds, oNum.Font,
                oNum.AutoColor, oNum.BgSameFmColor, oNum.Format ) );
      SetIni( csSettings, "VolNum00", sb.ToString() );

      sColors = new string[oNum.FgColor.Length];
      for ( c = 0 ; c < sColors.Length ; c++ )
        sColors[c] = sColorToStr( oNum.FgColor[c] );
      SetIni( csSettings, "VolNum01", string.Join( ",", sColors ) );
      for ( c = 0 ; c < sColors.Length ; c++ )
        sColors[c] = sColorToStr( oNum.BgColor[c] );
      SetIni( csSettings, "VolNum02", string.Join( ",", sColors ) );
      for ( c = 0 ; c < sColors.Length ; c++ )
        sColors[c] = sColorToStr( oNum.BarFontColor[c] );
      SetIni( csSettings, "VolNum03", string.Join( ",", sColors ) );
      SetIni( csSettings, "VolNum04", Util.sJoin( ",", oNum.FontBar, oNum.DecibelNormal ) );

      sValue = Util.sJoin( ",", oNum.CursorFont, sColorToStr( oNum.CursorFgColor ), sColorToStr( oNum.CursorBgColor ), oNum.CursorFormat );
      SetIni( csSettings, csVolCursor, sValue );

      sValue = Util.sJoin( ",", oOther.VolLimit, oOther.VolLimitS, oOther.VolLimitSdB, oNum.ShowMinMax, oNum.VolLimitFont,
               sColorToStr( oNum.VolLimitFgColor ), sColorToStr( oNum.VolLimitBgColor ), oNum.VolLimitFmt );
      SetIni( csSettings, csVolLimit, sValue );

      #endregion

      #region VolSilent の保存値

      c = 0;
      SetIni( csSettings, csSilent + ( c++ ).ToString( "00" ), Util.sJoin( ",",
              oSilent.MaxSilentData, oSilent.DaysOld, oSilent.PermitRun, oSilent.SkipMsgPermitRun,
              oSilent.SkipMsgSuspend, oSilent.SilentCancel, oSilent.BackRemove, oSilent.PowerStatusIgnore,
              oSilent.DetectSaverProc, oSilent.DetectSaverInterval, oSilent.Confirm ) );
      // The key counter continues from Silent00, so the events go to Silent01 to Silent06 in
      // saSilent order.
      for ( int si = 0 ; si < saSilent.Length ; si++ )
      {
        var ss = oSilent.oSilent[si];
        SetIni( csSettings, csSilent + ( c++ ).ToString( "00" ), Util.sJoin( ",",
                ss.Enabled, ss.SetLevel, ss.SetMute, ss.Level, ss.CancelAuto, ss.Force, ss.SetRun, ss.RunPath + ccIniRunSep + ss.RunParam ) );
      }

      #endregion

      #region VolTime の保存値

      // The thirteenth field is the bar's live automatic state from fmBar.bVolAuto, not
      // oTime.ExitState.
      SetIni( csSettings, csVolTime, Util.sJoin( ",", oTime.SceneIndex, oTime.ManualCancel, oTime.StartCurrent, oTime.Resume,
              oTime.ResumeTime, oTime.Inform, oTime.InformTime, oTime.InformNext, oTime.DispNextTime,
              oTime.NewClear, oTime.Start, oTime.StartStartCurrent, fmBar.bVolAuto, oTime.SoundMaster ) );
      #endregion

      #region VolMeter の保存値

      rect = oMeter.Bounds;
      if ( fmMtr != null && !fmMtr.IsDisposed )
      {
        oMeter.BarHeight = fmMtr.dpsBar0.Height;
        // The client area is converted to screen coordinates, matching the reader's note that
        // meter bounds are not converted.
        rect = fmMtr.RectangleToScreen( fmMtr.ClientRectangle );
        oMeter.ExitShow = fmMtr.Visible;
      }
      SetIni( csSettings, "VolMeter00", Util.sJoin( ",", rect, oMeter.ExitShow, oMeter.PeakNumber,
              oMeter.SingleBar, oMeter.TopMost, oMeter.MeterAxis, sColorToStr( oMeter.BarFgColor ), sColorToStr( oMeter.BarPkColor ) ) );
      SetIni( csSettings, "VolMeter01", Util.sJoin( ",", sColorToStr( oMeter.BarPkThColor ), oMeter.BarThreshold,
              sColorToStr( oMeter.BarBgColor ), sColorToStr( oMeter.BackColor ), oMeter.BorderStyle, oMeter.PeakFont ) );
      SetIni( csSettings, "VolMeter02", Util.sJoin( ",",
              oMeter.PeakHoldTime, oMeter.PeakDownRate, oMeter.PeakDownRateLog,
              oMeter.UpdateRate, oMeter.SpaceForm, oMeter.SpaceBar, oMeter.TimeSquare, oMeter.PostValue,
              oMeter.Sensitivity, oMeter.Sens_dB, oMeter.Transparent, oMeter.Decibel,
              sColorToStr( oMeter.FontColor ), oMeter.BarThresholdLog, oMeter.Simple, oMeter.ScaleMin ) );
      var mPr = oMeter.MonoParameter;
      SetIni( csSettings, "VolMeter03", Util.sJoin( ",",
              oMeter.Channel0, oMeter.Channel1, oMeter.BarHeight, oMeter.Border, oMeter.AxisFont,
              oMeter.MeterMaxZero, oMeter.MonoStereo,
              mPr.Monaural, mPr.Stereo, mPr.Different, mPr.Silent, mPr.Switch ) );
      var mAc = oMeter.ShowAck;
      SetIni( csSettings, "VolMeter04", Util.sJoin( ",",
              mAc.Ack, mAc.Duration, mAc.Font,
              sColorToStr( mAc.ForeColor ), sColorToStr( mAc.BackColor ) ) );
      var mHi = oMeter.HideMeter;
      SetIni( csSettings, "VolMeter05", Util.sJoin( ",",
              sColorToStr( mAc.LimitFgColor ), sColorToStr( mAc.LimitBgColor ), mAc.BorderStyle, mAc.MouseEnter,
              oMeter.Smooth, oMeter.ShowStart, mHi.Over, mHi.OverInterval, mHi.OverTime ) );
      SetIni( csSettings, "VolMeter06", Util.sJoin( ",",
       mHi.Level, mHi.LevelInterval, mHi.LevelIntervalClose, mHi.LevelTime, mHi.LevelLowDB, oMeter.SizeDefault.Width, oMeter.SizeDefault.Height,
       oMeter.GlossBarFg, oMeter.GlossBarPk, oMeter.GlossBarBg, sColorToStr( oMeter.AxisColor ) ) );
      SetIni( csSettings, "VolMeter07", Util.sJoin( ",",
              oMeter.eClose, oMeter.oCloseSize, oMeter.oClose, oMeter.dtClose, oMeter.eCancel ) );
      SetIni( csSettings, "VolMeter08", Util.sJoin( ",",
              oMeter.oCloseSizeS, oMeter.oCloseS,
              oMeter.MeterFont, oMeter.PeakHold, oMeter.PeakDate, oMeter.PeakDateSecs ) );

      #endregion

      #region VolPreference の保存値

      // Saved only when the preference window has been shown. Otherwise the existing Preference
      // line is left as it was.
      if ( fmPreference.bFmPrefShown )
      {
        fmPref.SaveFocused( fmPref.tabControl.SelectedTab );
        rect = fmPref.WindowState == FormWindowState.Normal ? fmPref.Bounds : fmPref.RestoreBounds;
        oPref.Bounds = rect;
        oPref.LocSaved = true;
        var tabControl = fmPref.tabControl;
        // Two entries per tab: the focused control's name and the tab's vertical scroll position,
        // which AutoScrollPosition reports as zero or negative once scrolled.
        var saData = new string[tabControl.TabPages.Count * 2];
        c = 0;
        foreach ( TabPage tPg in tabControl.TabPages )
        {
          Control ctr = fmPreference.dcFocus[tPg];
          saData[c++] = ctr == null ? "" : ctr.Name; // ここでは null にならない
          saData[c++] = tPg.AutoScrollPosition.Y.ToString();
        }

        SetIni( csSettings, csPreference, Util.sJoin( ",", oPref.LocSaved,
                oPref.Bounds, fmPref.Font, oPref.WheelAndKey, fmPref.cxPrefRestore.CheckState,
                fmPref.Visible, tabControl.SelectedIndex, string.Join( ",", saData ) ) );
      }

      #endregion

      #region VolLog

      var fmLg = fmLog.oFmLog;
      if ( fmLg != null && !fmLg.IsDisposed )
      {
        if ( fmLog.bShown )
        {
          oLog.Bounds = ( fmLg.WindowState == FormWindowState.Normal ) ? fmLg.Bounds : fmLg.RestoreBounds;
          oLog.LocSaved = true;
          for ( int i = 0 ; i < oLog.ColWidth.Length ; i++ )
          {
            float width = fmLg.dgvLog.Columns[i].Width;
            // Keeps each column's sign convention. Fill columns store their weight, at least 0.01,
            // as a negative number; others store pixel width.
            if ( oLog.ColWidth[i] < 0 ) width = -Math.Max( 0.01f, fmLg.dgvLog.Columns[i].FillWeight );
            oLog.ColWidth[i] = width;
          }
        }
      }
      SetIni( csSettings, "Log00", oLog.FlagView.ToString().Replace( ", ", "|" ) );
      sb.Length = 0;
      sb.Append( Util.sJoin( ",", oLog.Start, oLog.LogFile, oLog.LogMax,
                 oLog.LocSaved, oLog.Bounds.X, oLog.Bounds.Y, oLog.Bounds.Width, oLog.Bounds.Height ) );
      for ( c = 0 ; c < oLog.ColWidth.Length ; c++ )
        sb.Append( ',' ).Append( oLog.ColWidth[c].ToString() );
      SetIni( csSettings, "Log01", sb.ToString() );

      #endregion

      #region Fade フェードイン、アウト

      SetIni( csSettings, csFade, Util.sJoin( ",",
              VolSetgs.Fade.AtManual, VolSetgs.Fade.MuteManual, VolSetgs.Fade.FixSpeedManual, VolSetgs.Fade.SpeedManual, VolSetgs.Fade.SpeedManualFix,
              VolSetgs.Fade.AtAuto, VolSetgs.Fade.MuteAuto, VolSetgs.Fade.FixSpeedAuto, VolSetgs.Fade.SpeedAuto, VolSetgs.Fade.SpeedAutoFix,
              VolSetgs.Fade.IntervalMin, VolSetgs.Fade.BarUpdate ) );

      #endregion

      #region VolHist

      SetIni( csSettings, csVolHist, Util.sJoin( ",", VolSetgs.oVolHist.VolHistMax, VolSetgs.oVolHist.ManualTime, VolSetgs.oVolHist.ShowRequest ) );

      #endregion

      #region NoSound

      // The no-sound dialog position is captured whenever the dialog exists, and marked as saved.
      if ( fmMeter.oFmDialog != null && !fmMeter.oFmDialog.IsDisposed )
      {
        oNoSound.oLocDialog = fmMeter.oFmDialog.Location;
        oNoSound.bLocDialog = true;
      }
      SetIni( csSettings, "NoSound00", Util.sJoin( ",",
              oNoSound.iNoSound, oNoSound.eConfirm, oNoSound.bLocDialog, oNoSound.oLocDialog.X, oNoSound.oLocDialog.Y ) );
      for ( int i = 0 ; i < oNoSound.oItems.Length ; i++ )
      {
        var ns = oNoSound.oItems[i];
        SetIni( csSettings, csNoSound + ( i + 1 ).ToString( "00" ), Util.sJoin( ",",
                ns.Name, ns.Time, ns.Level, ns.Act, ns.Force, ns.Dialog, ns.Repeat, ns.Program + ccIniRunSep + ns.Param ) );
      }

      #endregion

      #region その他の保存値

      if ( fmCH != null && fmCH.Visible )
        fmCH.EndForm();

      // Twenty-four fields including WheelPolar at the end, matching the longer form the reader
      // accepts.
      SetIni( csSettings, "Other00", Util.sJoin( ",",
              oOther.ResumeExt, oOther.AdjustPos, oOther.StepWheelSound, oOther.DirectLevel,
              oOther.ClickStepSound, oOther.BarCenter, oOther.ShortCut, oOther.VolRound, oOther.StepKeySound, oOther.MultiShift, oOther.MultiCtrl, oOther.MultiAlt,
              oOther.BoundsCmdKey, oOther.BoundsHotKey, AboutC.Interval,
              oOther.MuteTime, oOther.MuteTimeEx, oOther.WheelPolar ) );
      SetIni( csSettings, "Other01", Util.sJoin( ",",
              oOther.MouseWheel, oOther.WheelUnfixed,
              oOther.KeepInArea, oOther.KeepInAreaNoMsg, oOther.KeepInAreaWob, oOther.HotShowBar,
              oOther.NumNatural, oOther.DecibelBarMin, oOther.HideUnits, oOther.PrefMenuExtend, oOther.MoveDrag, oOther.TtTitle,
              oOther.TooltipMouse ) );
      SetIni( csSettings, "Other02", Util.sJoin( ",",
              oOther.SoundIcon, oOther.IconFont, sColorToStr( oOther.IconFontColor ),
              oOther.IconFontMute, sColorToStr( oOther.IconFontMuteColor ), oOther.IconVol, oOther.IconScale ) );
      string[] sazWk = new string[oOther.SizeDefault.Length];
      for ( c = 0 ; c < oOther.SizeDefault.Length ; c++ )
        sazWk[c] = oOther.SizeDefault[c].ToString();
      SetIni( csSettings, "Other03", Util.sJoin( ",",
              oOther.IconVolRotate, oOther.MouseMoveSpeed, oOther.MouseMoveInterval,
              oOther.CmdKeyOnly, oOther.HotKeyOnly, oOther.FixFontSize, oOther.FontSizeMin, string.Join( ",", sazWk ) ) );
      // SizeRatio is split across two keys: the first six ratios in Other04, the remaining five in
      // Other05.
      int nWk = 6;
      sazWk = new string[nWk];
      for ( c = 0 ; c < nWk ; c++ )
        sazWk[c] = oOther.SizeRatio[c].ToString();
      SetIni( csSettings, "Other04", string.Join( ",", sazWk ) );
      nWk = 5;
      sazWk = new string[nWk];
      for ( c = 0 ; c < nWk ; c++ )
        sazWk[c] = oOther.SizeRatio[6 + c].ToString();
      SetIni( csSettings, "Other05", string.Join( ",", sazWk ) );
      nWk = 11;
      sazWk = new string[nWk + 1];
      for ( c = 0 ; c < nWk ; c++ )
        sazWk[c] = oOther.SizeSave[c].ToString();
      // CancelRevert is appended after the eleven sizes as the twelfth field of Other06.
      sazWk[nWk] = oOther.CancelRevert.ToString();
      SetIni( csSettings, "Other06", string.Join( ",", sazWk ) );
      sazWk = new string[nWk];
      for ( c = 0 ; c < nWk ; c++ )
        sazWk[c] = oOther.SizeSaveS[c].ToString();
      SetIni( csSettings, "Other07", string.Join( ",", sazWk ) );

      SetIni( csSettings, "Other08", Util.sJoin( ",",
              oOther.MeterSound, oOther.StepWheelBright, oOther.StepKeyBright, oOther.StepWheelCpu, oOther.StepKeyCpu,
              oOther.CpuMaxIcon,
              oOther.IconPassiveFont, sColorToStr( oOther.IconPassiveColor ), oOther.IconActiveFont ) );
      SetIni( csSettings, "Other09", Util.sJoin( ",",
              sColorToStr( oOther.IconActiveColor ), oOther.IconCpuMax, oOther.IconCpuMaxRotate, oOther.IconCpuMaxBright,
              oOther.NumIcon100, oOther.PowerSchemeListInterval, oOther.PowerDescri, oOther.PowerStdFirst,
              oOther.ClickStepBright, oOther.ClickStepCpu, oOther.KeepBright, oOther.PowerDelayMax, oOther.FixMenuFont, oOther.NumIcon100s ) );

      // A "-" is placed before each non-null scheme and a tab between AC and DC; the reader strips
      // the first character of each non-empty part.
      sValue = ( ( oOther.SchemeAC == null ) ? "" : ( "-" + oOther.SchemeAC ) )
               + ccIniRunSep + ( ( oOther.SchemeDC == null ) ? "" : ( "-" + oOther.SchemeDC ) );
      SetIni( csSettings, "Other10", Util.sJoin( ",",
              oOther.SchemeChattering, oOther.IconTitlebar, oOther.BarEachMouse, oOther.IconTooltip, oOther.CheckRunFile,
              oOther.bNiParam, oOther.MemoSearchCmd, oOther.MemoSearchHot, oOther.SearchCmdKey, oOther.SearchHotKey, sValue ) );
      SetIni( csSettings, "Other11", Util.sJoin( ",", oOther.sDeviceId, oOther.bDeviceDef, oOther.eDeviceFlow ) );

      // Each tooltip parameter set is written only when it exists, so a null set leaves any older
      // Other12 or Other13 line as it was.
      var oTtWk = oOther.oTtParam;
      if ( oTtWk != null )
        SetIni( csSettings, "Other12", Util.sJoin( ",",
                oTtWk.bNotHideMouseIn, oTtWk.bNotHideDuration, oTtWk.bWorkingArea, oTtWk.bShowAlways,
                oTtWk.iShowDelay, oTtWk.iLocInterval, oTtWk.iHideDelay, oTtWk.iShowOpaTime, oTtWk.iHideOpaTime,
                oTtWk.iOpacityInterval, oTtWk.iShowDuration, oTtWk.dMaxSizeRatio ) );
      oTtWk = oOther.oTtParamNi;
      if ( oTtWk != null )
        SetIni( csSettings, "Other13", Util.sJoin( ",",
                oTtWk.bNotHideMouseIn, oTtWk.bNotHideDuration, oTtWk.bWorkingArea, oTtWk.bShowAlways,
                oTtWk.iShowDelay, oTtWk.iLocInterval, oTtWk.iHideDelay, oTtWk.iShowOpaTime, oTtWk.iHideOpaTime,
                oTtWk.iOpacityInterval, oTtWk.iShowDuration, oTtWk.dMaxSizeRatio,
                oOther.eMouseLoc, oOther.bInMouse, oOther.iInMouse, oOther.OpenAtPreference ) );
      nWk = oOther.ClickSound.Length;
      int nWk2 = oOther.ClickCpu.Length;
      string[] swWk2 = new string[nWk + nWk + 1];
      for ( c = 0 ; c < nWk ; c++ )
      {
        swWk2[c] = oOther.ClickSound[c].ToString();
      }
      for ( c = 0 ; c < nWk2 ; c++ )
      {
        swWk2[nWk + c] = oOther.ClickCpu[c].ToString();
      }
      // After the CPU loop c equals the CPU count. Adding the sound count points to the slot after
      // all actions, which receives the colour.
      c += nWk;
      swWk2[c++] = sColorToStr( oOther.DbBgColor );
      SetIni( csSettings, "Other14", string.Join( ",", swWk2 ) );
      SetIni( csSettings, "Other15", oOther.NoConfirmDpiChanged ? "1" : "0" );

      for ( int i = 0 ; i < ciCmdRuns ; i++ )
      {
        string sHeader = csCmdRun + i.ToString( "00" );
        var cmdrun = oOther.CmdRun[i];
        // An empty slot removes its key rather than writing an empty pair.
        if ( ( cmdrun.RunFile == "" ) && ( cmdrun.RunPara == "" ) )
          bRemoveIniKey( csSettings, sHeader );
        else
          SetIni( csSettings, sHeader, string.Format( "{0}{1}{2}", cmdrun.RunFile, ccIniRunSep, cmdrun.RunPara ) );
      }

      var oClHKRe = oSetgs.oHotKeyRecover;
      // Flag names are joined with "|" so the combined value stays inside one comma field.
      sValue = oClHKRe.Recover.ToString().Replace( ", ", "|" );
      SetIni( csSettings, csHotKeyRecover, Util.sJoin( ",",
              sValue, oClHKRe.ResumeDelay, oClHKRe.Interval, oClHKRe.Timeout, oClHKRe.SendKeyData ) );

      #endregion

      #region 音量－デシベル対応データ

      // Writes the Audio## sections from ClAudioDevData into the same line list before it goes to
      // disk.
      ClAudioDevData.WriteDecibelData();
      #endregion

      #region プリセット

      int iPreset;
      for ( iPreset = 0 ; iPreset < oPreset.Length ; iPreset++ )
      {
        string section = csPresetHeader + iPreset.ToString( "00" );
        var pre = oPreset[iPreset];
        // Null schemes are written as an empty field and others with a leading "-"; the reader
        // reverses this.
        string sPowerScheme = "";
        if ( pre.PowerScheme != null )
          sPowerScheme = "-" + pre.PowerScheme;
        sValue = Util.sJoin( ",", pre.ActLevel, pre.Level, pre.LevelInc, pre.ActMute, pre.ActLimit, pre.LimitLevel,
                 sPowerScheme, pre.ActBright, pre.Bright, pre.BrightInc, pre.ActCpuMin, pre.CpuMin, pre.CpuMinInc, pre.ActCpuMax, pre.CpuMax, pre.CpuMaxInc,
                 pre.ActCoolingPolicy, pre.Memo );
        SetIni( csPreset, section, sValue );
      }
      #endregion

      #region コマンドキー

      for ( iPreset = 0 ; iPreset < saCommand.Length ; iPreset++ )
      {
        string section = ( (EnumCmd)iPreset ).ToString();
        List<Keys> oKey = oOther.CmdKey[iPreset];
        // Commands without keys get their key removed, so the CmdKey section holds only bound
        // commands.
        int c2 = oKey.Count;
        if ( c2 > 0 )
        {
          var saIns = new string[c2];
          for ( int j = 0 ; j < c2 ; j++ )
          {
            var key = oKey[j];
            saIns[j] = Util.sKeyString( key, "|", false, true, true, true );
          }
          SetIni( csCmdKey, section, string.Join( ",", saIns ) );
        }
        else
        {
          bRemoveIniKey( csCmdKey, section );
        }
      }
      #endregion

      #region ホットキー

      for ( iPreset = 0 ; iPreset < saCommand.Length ; iPreset++ )
      {
        string section = ( (EnumCmd)iPreset ).ToString();
        var oKey = oOther.HotKey[iPreset];
        // A hot key with no key and no window modifier is removed from the section instead of
        // being written.
        if ( ( oKey.KeyData == Keys.None ) && !oKey.ModWindow )
        {
          bRemoveIniKey( csHotKey, section );
        }
        else
        {
          SetIni( csHotKey, section, Util.sJoin( ",", Util.sKeyString( oKey.KeyData, "|", false, true, true, true ), oKey.ModWindow ) );
        }
      }
      #endregion

      #region 無音

      // Writes the newest MaxSilentData entries using the list index as the key number. With 3
      // entries and a limit of 20, S000 to S002 are written and S003 to S127 are removed.
      int nMaxData = oSilent.MaxSilentData;
      int iStart = oSilent.loData.Count - nMaxData;
      if ( iStart < 0 ) iStart = 0;
      for ( int j = 0 ; j < ciMaxSilentData ; j++ ) // 件数を変更してるので、設定値件数を見る
      {
        int n = iStart + j;
        string section = csSilentHeader + n.ToString( "000" );
        if ( n < oSilent.loData.Count )
        {
          var si = oSilent.loData[n];
          SetIni( csSilent, section, Util.sJoin( ",",
                  si.Date, si.Reason, si.SetLevel, si.SetMute, si.Auto, si.Level.ToString( "0.0000" ), si.Mute ) );
        }
        else
        {
          bRemoveIniKey( csSilent, section );
        }
      }

      #endregion

      #region 時間設定

      for ( int iTimeTable = 0 ; iTimeTable < ciMaxScene ; iTimeTable++ ) // 時間設定最大シーン数
      {
        string iniSection = string.Format( "{0}{1:00}", csScene, iTimeTable ); // ini パラメータ section
        // Scene sections beyond the current count are removed whole, so deleted scenes do not
        // reappear on the next load.
        if ( iTimeTable >= oTime.ListScene.Count ) // 保持シーンをクリア
        {
          bRemoveIniSection( iniSection );
          continue;
        }
        var scene = oTime.ListScene[iTimeTable]; // 時刻リストのシーン
        SetIni( iniSection, csSceneName, scene.SceneName );
        int i2 = 0;
        foreach ( var item in scene.TimeList ) // 時刻ごとの設定値を保存
        {
          var ta = item.Value;
          string sPowerScheme = "";
          if ( ta.PowerScheme != null )
            sPowerScheme = "-" + ta.PowerScheme;
          // The time goes first as hh:mm:ss, for example 07:30:00, followed by the eighteen
          // TimeAct fields.
          sValue = string.Format( "{0:hh\\:mm\\:ss},{1}", item.Key, Util.sJoin( ",", ta.ActLevel, ta.Level, ta.LevelInc, ta.ActMute, ta.ActLimit, ta.LimitLevel, sPowerScheme,
                   ta.ActBright, ta.Bright, ta.BrightInc, ta.ActCpuMin, ta.CpuMin, ta.CpuMinInc, ta.ActCpuMax, ta.CpuMax, ta.CpuMaxInc, ta.ActCoolingPolicy, ta.Memo ) );
          SetIni( iniSection, csTimeTableHeader + i2.ToString( "0000" ), sValue );
          i2++;
        }
        // Removes leftover T keys after the last written one, stopping at the first key that is
        // already absent.
        for ( int i3 = i2 ; i3 < ciMaxTimeItem ; i3++ ) // 残りは、設定値がなくなるまで削除
        {
          if ( !bRemoveIniKey( iniSection, csTimeTableHeader + i3.ToString( "0000" ) ) ) break;
        }
      }
      #endregion

      #region VolHistory

      for ( int i2 = 0 ; i2 < ciVolHistMax ; i2++ )
      {
        // Start index of the newest VolHistMax entries. It is recomputed each pass but stays the
        // same, so keys follow list indices from there.
        int n = VolSetgs.oVolHist.loVolHist.Count - VolSetgs.oVolHist.VolHistMax;
        if ( n < 0 ) n = 0;
        n += i2;
        string section = csBackHeader + n.ToString( "000" );
        if ( n < VolSetgs.oVolHist.loVolHist.Count )
        {
          var si = VolSetgs.oVolHist.loVolHist[n];
          // Master is written with four decimals and each balance with three, every value followed
          // by a comma.
          var sb2 = new StringBuilder( si.Master.ToString( "0.0000" ) ).Append( ',' );
          for ( int j = 0 ; j < si.Balance.Count ; j++ )
          {
            sb2.AppendFormat( "{0:0.000}", si.Balance[j] );
            sb2.Append( ',' );
          }
          // Drops the trailing comma. With no balance values this removes the comma after the
          // master level.
          sb2.Remove( sb2.Length - 1, 1 );
          SetIni( csVolHistory, section, Util.sJoin( ",", si.Date, si.Request, si.Decibel, sb2 ) );
        }
        else
        {
          bRemoveIniKey( csVolHistory, section );
        }
      }
      #endregion

      #region 一括書き込み

      // The app-data folder is created on the first save. If that fails, nothing is written and
      // the message explains the settings cannot be kept.
      if ( !Directory.Exists( EeSilent.sAppData ) ) // 最初はフォルダがない
      {
        try
        {
          Directory.CreateDirectory( EeSilent.sAppData );
        }
        catch ( Exception ex )
        {
          sError = "iniファイル用フォルダを作成できません。\r\nこのため設定された値は保持できません。\r\n\r\n"
                   + ex.Message;
          return false;
        }
      }

      // Recorded before writing so the error message can say whether creating or overwriting the
      // file failed.
      bool bIniExist = File.Exists( sPathIni );
      try
      {
        // The whole line list replaces the file in one call. Encoding.UTF8 writes a byte-order
        // mark, which ReadAllLines recognizes when reading.
        File.WriteAllLines( sPathIni, lsIniFile.ToArray(), System.Text.Encoding.UTF8 );
      }
      catch ( Exception ex )
      {
        sError = "iniファイルに書き込めませんでした。";
        if ( !bIniExist ) sError = "iniファイルを作成できませんでした。";
        sError = sError + "\r\n" + ex.Message;
        return false;
      }
      sError = "";
      return true;

      #endregion --- 一括書き込み
    }

    #endregion

    #region ini 読み書き

    /// <summary>
    /// Converts one ini field with the TypeConverter for the target type. An empty string returns
    /// true and leaves the target unchanged. Any conversion exception returns false, also leaving
    /// the target unchanged. For example "True" sets a bool, while "abc" for an int fails.
    /// </summary>
    internal static bool bCnvFromStr<Type>( string sValue, ref Type tValue )
    {
      if ( sValue == "" ) return true;
      TypeConverter converter = TypeDescriptor.GetConverter( typeof( Type ) );
      try
      {
        tValue = (Type)converter.ConvertFromString( sValue );
      }
      catch ( Exception )
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Finds the first "[Section]" line that matches exactly, then scans its lines up to the next
    /// line starting with "[" for one beginning with "Key=". Returns the text after "=". Including
    /// "=" in the prefix stops "Other0" from matching "Other00=".
    /// </summary>
    static bool bGetValStr( string sSection, string sKey, out string sValue )
    {
      sValue = "";
      int iSection = lsIniFile.IndexOf( "[" + sSection + "]" );
      if ( iSection < 0 ) return false;
      // The prefix has no spaces, so a line such as "Key = value" is not found.
      string sHead = sKey + "=";
      for ( int i = iSection + 1 ; i < lsIniFile.Count ; i++ )
      {
        if ( lsIniFile[i].StartsWith( sHead ) )
        {
          sValue = lsIniFile[i].Substring( sHead.Length );
          return true;
        }
        if ( lsIniFile[i].StartsWith( "[" ) ) break;
      }
      return false;
    }

    /// <summary>
    /// Error text naming the section, key and raw value, used by the reader before each key is
    /// parsed.
    /// </summary>
    static string sIniError( string sSection, string sKey, string sValue )
    {
      return string.Format( "Error in ini file. Section: {0}, Key: {1}\r\nValue: {2}", sSection, sKey, sValue );
    }

    /// <summary>
    /// Sets one key while keeping line order. An existing line is removed and the new one inserted
    /// at the same index. A new key goes just before the next section header, or at the end. A
    /// missing section is appended with the key at the end of the list.
    /// </summary>
    static void SetIni( string sSection, string sKey, string sValue )
    {
      string sSectionLine = "[" + sSection + "]";
      string sHead = sKey + "=";
      string sLine = sHead + sValue;
      int iSection = lsIniFile.IndexOf( sSectionLine );
      if ( iSection < 0 )
      {
        lsIniFile.Add( sSectionLine );
        lsIniFile.Add( sLine );
        return;
      }
      int i = iSection + 1;
      for ( ; i < lsIniFile.Count ; i++ )
      {
        if ( lsIniFile[i].StartsWith( "[" ) ) break;
        if ( lsIniFile[i].StartsWith( sHead ) )
        {
          lsIniFile.RemoveAt( i );
          break;
        }
      }
      // If the loop stopped on a header or a removed line, i is still inside the list and the line
      // goes there; only when the section runs to the end of the file is it appended.
      if ( i < lsIniFile.Count )
      {
        lsIniFile.Insert( i, sLine );
        return;
      }
      lsIniFile.Add( sLine );
    }

    /// <summary>
    /// Named colours are written by name, for example "Control". Others are written as "0x" and six
    /// hex digits with alpha dropped: Color.FromArgb(255, 128, 128, 128) becomes "0x808080".
    /// </summary>
    static string sColorToStr( Color oColor )
    {
      string sColor;
      if ( oColor.IsNamedColor )
        sColor = oColor.Name;
      else
        sColor = string.Format( "0x{0:X6}", oColor.ToArgb() & 0xFFFFFF );
      return sColor;
    }

    /// <summary>
    /// Reverses sColorToStr. An empty string keeps the colour unchanged. "0x..." is parsed as hex
    /// with full alpha forced, so "0x808080" becomes opaque grey. Anything else must be a
    /// KnownColor name, otherwise the method returns false.
    /// </summary>
    internal static bool bStrToColor( string sColor, ref Color oColor )
    {
      if ( sColor.Length == 0 ) return true;
      if ( sColor.Length > 2 && sColor.Substring( 0, 2 ).ToUpper() == "0X" )
      {
        int iArgb;
        if ( !int.TryParse( sColor.Substring( 2 ), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out iArgb ) )
          return false;
        // ORing in the alpha bits makes the colour opaque even though only RGB was saved.
        oColor = Color.FromArgb( iArgb | ciAlphaMax );
        return true;
      }
      KnownColor eKnown = KnownColor.White;
      if ( !bCnvFromStr<KnownColor>( sColor, ref eKnown ) ) return false;
      oColor = Color.FromKnownColor( eKnown );
      return true;
    }

    /// <summary>
    /// Builds a font from three ini fields. The size must parse, and style names use "|" between
    /// flags, for example "Bold|Italic". An empty size leaves 0, which the Font constructor
    /// rejects, so the method then returns false.
    /// </summary>
    internal static bool bStrToFont( string sFamilyName, string sSize, string sStyle, ref Font oFont )
    {
      float fSize = 0;
      if ( !bCnvFromStr<float>( sSize, ref fSize ) ) return false;
      FontStyle eStyle = FontStyle.Regular;
      if ( !bCnvFromStr<FontStyle>( sStyle.Replace( "|", ", " ), ref eStyle ) ) return false;
      try
      {
        oFont = new Font( sFamilyName, fSize, eStyle );
      }
      catch
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Removes the first "Key=" line in the section. Returns false when the section or key is
    /// missing, which the scene writer uses to stop deleting at the first gap.
    /// </summary>
    static bool bRemoveIniKey( string sSection, string sItem )
    {
      int iSection = lsIniFile.IndexOf( "[" + sSection + "]" );
      if ( iSection < 0 ) return false;
      string sHead = sItem + "=";
      for ( int i = iSection + 1 ; i < lsIniFile.Count ; i++ )
      {
        if ( lsIniFile[i].StartsWith( sHead ) )
        {
          lsIniFile.RemoveAt( i );
          return true;
        }
        if ( lsIniFile[i].StartsWith( "[" ) ) break;
      }
      return false;
    }

    /// <summary>
    /// Removes a section's lines up to the next header. With bKeep the header line stays and only
    /// its contents are cleared. Returns false when the section does not exist.
    /// </summary>
    internal static bool bRemoveIniSection( string sSection, bool bKeep = false )
    {
      int i = lsIniFile.IndexOf( "[" + sSection + "]" );
      if ( i < 0 ) return false;
      if ( bKeep )
        i++; // 見出しは残す
      else
        lsIniFile.RemoveAt( i );
      while ( i < lsIniFile.Count && !lsIniFile[i].StartsWith( "[" ) )
        lsIniFile.RemoveAt( i );
      return true;
    }

    #endregion

    /// <summary>
    /// Volume-to-decibel tables shared by devices. loDeviceId[i] lists every device id that uses
    /// table loData[i], so the two lists stay parallel. Names are kept separately by id.
    /// </summary>
    internal static class ClAudioDevData
    {
      #region リストから設定の取得・記録・退避

      internal static List<List<string>> loDeviceId = new List<List<string>>();
      internal static List<float[]> loData = new List<float[]>();
      /// <summary>
      /// Device id to display name. Only ids that have a non-empty name are added.
      /// </summary>
      internal static Dictionary<string, string> dcDeviceName = new Dictionary<string, string>();

      #endregion

      #region 音量－デシベル対応値の Ini 保存値読み取り、保存

      internal const int ciVolumeTableSize = 101; // 音量対応デシベル配列の長さ 0%, 1%, 2% ～ 99%, 100%
      /// <summary>
      /// Length of the Base64 text for one table: 101 floats × 4 bytes = 404 bytes, and 4 ×
      /// ceil(404 / 3) = 540 characters.
      /// </summary>
      internal const int ciCharLen = 540;
      /// <summary>
      /// The 540 characters are cut into seven lines of 80, with the last line taking the remaining
      /// 60.
      /// </summary>
      const int ciIniLineLen = 80;
      const int ciIniLines = 7;

      /// <summary>
      /// Reads Audio00 upward. In each section, Device00 upward lists ids as "id&lt;TAB&gt;name",
      /// and V00 to V06 together hold the Base64 table. Reading stops with success at the first
      /// section lacking Device00. A section with devices but a missing V line fails.
      /// </summary>
      internal static bool bReadDecibelData()
      {
        string sKey, sData;
        int i, k;

        byte[] baWk;
        float[] faWk;

        StringBuilder sSB = new StringBuilder();

        for ( i = 0 ; i < ciMaxScene ; i++ ) // 0 から昇順
        {
          string sSection = string.Format( "{0}{1:00}", csAudio, i );
          for ( k = 0 ; k < ciMaxScene ; k++ ) // 0 から昇順
          {
            sKey = string.Format( "{0}{1:00}", csDevice, k );
            // A missing Device00 means there are no more tables, and the method returns true with
            // what it has so far.
            if ( !bGetValStr( sSection, sKey, out sData ) )
            {
              if ( k != 0 )
                break;
              else // k = 0 = ない、ローカルデータはスルー
                return true;
            }
            if ( k == 0 )
              loDeviceId.Add( new List<string>() );
            // The split is limited to two parts, so the name keeps any further tabs. An entry
            // without a tab has an id only.
            string[] saDev = sData.Split( new char[] { ccIniRunSep }, 2 );
            string sDevId = saDev[0];
            loDeviceId[i].Add( sDevId );
            if ( saDev.Length >= 2 )
            {
              string sDevName = saDev[1];
              // Dictionary.Add throws if the same id appears twice with a name.
              if ( sDevName != "" )
                dcDeviceName.Add( sDevId, sDevName );
            }
          }
          if ( loDeviceId.Count <= i )
            return false; // 余分な子 section が来た
          sSB.Length = 0;
          for ( k = 0 ; k < ciIniLines ; k++ ) // 行数 V00 - V06
          {
            sKey = string.Format( "{0}{1:00}", csAudioHeader, k );
            if ( !bGetValStr( sSection, sKey, out sData ) )
              return false;
            sSB.Append( sData );
          }
          // The decoded bytes are read as 101 floats in BitConverter's machine byte order, the
          // same order WriteDecibelData uses. Text that is not valid Base64 throws FormatException
          // here.
          baWk = Convert.FromBase64String( sSB.ToString() );
          faWk = new float[ciVolumeTableSize];
          for ( k = 0 ; k < ciVolumeTableSize ; k++ )
          {
            faWk[k] = BitConverter.ToSingle( baWk, k * 4 );
          }
          loData.Add( faWk );
        }
        return true;
      }

      /// <summary>
      /// Writes each table group to Audio## in list order, first its device lines and then seven V
      /// lines of Base64. Section indices follow loData, so the reader rebuilds the same grouping.
      /// </summary>
      internal static void WriteDecibelData()
      {
        string sKey, sData;
        int i, j, k;

        // One 404-byte buffer is reused for every table; all its bytes are overwritten per group.
        byte[] baWk = new byte[ciVolumeTableSize * 4];
        byte[] baWk2;

        int nLen = baWk.Length, nWk;

        for ( i = 0 ; i < loData.Count ; i++ )
        {
          string sSection = string.Format( "{0}{1:00}", csAudio, i );
          for ( k = 0 ; k < loDeviceId[i].Count ; k++ )
          {
            sKey = string.Format( "{0}{1:00}", csDevice, k );
            var sDevId = loDeviceId[i][k];
            string sDevName;
            if ( !dcDeviceName.TryGetValue( sDevId, out sDevName ) )
              sDevName = "";
            // Writes "id<TAB>name", with an empty name when none is known.
            SetIni( sSection, sKey, Util.sJoin( ccIniRunSep + "", sDevId, sDevName ) );
          }
          for ( k = 0 ; k < ciVolumeTableSize ; k++ ) // baWk はつまり float
          {
            baWk2 = BitConverter.GetBytes( loData[i][k] );
            for ( j = 0 ; j < 4 ; j++ )
            {
              baWk[k * 4 + j] = baWk2[j];
            }
          }
          sData = Convert.ToBase64String( baWk );
          nLen = sData.Length;
          for ( k = 0 ; k < ciIniLines ; k++ ) // 行数
          {
            sKey = string.Format( "{0}{1:00}", csAudioHeader, k );
            nWk = k * ciIniLineLen;
            // Every line but the last takes 80 characters. The last takes the rest: 540 − 6 × 80 =
            // 60.
            int n2 = ( k == ciIniLines - 1 ) ? nLen - nWk : ciIniLineLen;
            SetIni( sSection, sKey, sData.Substring( nWk, n2 ) );
          }
        }
      }

      #endregion

      #region 操作用のデシベル対応値

      /// <summary>
      /// Returns the table of the first group that lists the device id, or null when no group does.
      /// </summary>
      internal static float[] faGetData( string sDeviceId )
      {
        for ( int i = 0 ; i < loDeviceId.Count ; i++ )
        {
          if ( loDeviceId[i].Contains( sDeviceId ) )
            return loData[i];
        }
        return null;
      }

      /// <summary>
      /// Files the device under an existing table when every one of the 101 values is exactly
      /// equal. Otherwise it starts a new group.
      /// </summary>
      internal static void AddData( string sDeviceId, float[] faData )
      {
        int i, j;
        for ( i = 0 ; i < loData.Count ; i++ )
        {
          for ( j = 0 ; j < ciVolumeTableSize ; j++ )
          {
            // Exact float comparison: any differing value ends the comparison with this table
            // early.
            if ( loData[i][j] != faData[j] ) break;
          }
          if ( j == ciVolumeTableSize )
          {
            loDeviceId[i].Add( sDeviceId );
            return;
          }
        }
        // 発見できず
        loDeviceId.Add( new List<string>() );
        // After a full search without a match, i equals loData.Count, which is the index of the
        // list just added. With two existing tables, the new group goes at index 2.
        loDeviceId[i].Add( sDeviceId );
        loData.Add( faData );
      }

      #endregion
    }
  }

  #endregion
}
