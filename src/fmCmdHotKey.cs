/*
 * Serves as one reused dialog that switches between two key-assignment views: command keys (any
 * number of keys per command, kept in oOther.CmdKey with the reverse map oOther.dcCmdKey) and
 * global hot keys (one key plus a Win flag per command, kept in oOther.HotKey). Both grids have
 * one row per command, so a row index is a command index throughout. Keys are captured in three
 * steps: PreviewKeyDown marks every key as input, KeyDown swallows Enter and the navigation keys,
 * and KeyUp does the assignment. After an assignment, the half-second dtIgnoreSetKey window blocks
 * repeats, and the static bIgnore flag mutes event handlers while code fills controls. Each change
 * edits oOther directly, redraws the affected cells, rebuilds sCmdKeyList or sHotKeyList through
 * sListKey and asks fmBar to refresh its tooltip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EeSilent
{
  internal partial class fmCmdHotKey : Form
  {
    /// <summary>
    /// The single live instance, assigned in the constructor; static code uses it as the owner of
    /// message boxes and of the Run input dialog.
    /// </summary>
    internal static fmCmdHotKey oFmCmdHotKey = null;
    // 設定用更新無視
    internal static bool bIgnore = true;
    // キー操作を無視する期限
    static  DateTime dtIgnoreSetKey = DateTime.MinValue;
    // Mono の DataGridView は KeyDown を Handled にしても Enter で次の行へ移るので、押した時の行を覚える
    int iEnterRow = -1;
    // コマンドをヘルプ表示に追加する順番
    static EnumCmd[] eaKeyHelpOrder = new EnumCmd[]
    {
      EnumCmd.KUp, EnumCmd.KUpShift, EnumCmd.KUpCtrl, EnumCmd.KUpAlt,
      EnumCmd.UpMaster, EnumCmd.UpShiftMaster, EnumCmd.UpCtrlMaster, EnumCmd.UpAltMaster,

      EnumCmd.KDown, EnumCmd.KDownShift, EnumCmd.KDownCtrl, EnumCmd.KDownAlt,
      EnumCmd.KMin, EnumCmd.KMax,
      EnumCmd.DownMaster, EnumCmd.DownShiftMaster, EnumCmd.DownCtrlMaster, EnumCmd.DownAltMaster,
      EnumCmd.MinMaster, EnumCmd.MaxMaster,

      EnumCmd.Mute, EnumCmd.UnMute, EnumCmd.MuteUnMute, EnumCmd.MuteTime,

      EnumCmd.ShowSound, EnumCmd.ShowHideSound,
      EnumCmd.ShowBrightness, EnumCmd.ShowHideBrightness,
      EnumCmd.ShowCpuMax, EnumCmd.ShowHideCpuMax,
      EnumCmd.ShowBarEach, EnumCmd.HideBarEach, EnumCmd.ShowHideBarEach,
      EnumCmd.ShowBalance, EnumCmd.HideBalance, EnumCmd.ShowHideBalance,
      EnumCmd.ShowMeter, EnumCmd.HideMeter, EnumCmd.ShowHideMeter,
      EnumCmd.KShow, EnumCmd.KHide, EnumCmd.KShowHide,

      EnumCmd.ShowSilentNoSound, EnumCmd.RevertSilent, EnumCmd.SetSilent, EnumCmd.CancelSilent, EnumCmd.SwitchSilent,

      EnumCmd.Preset0, EnumCmd.PresetMaster0, EnumCmd.PresetSetCur0, EnumCmd.PresetSetCurPart0,

      EnumCmd.AutoOn, EnumCmd.AutoOff, EnumCmd.AutoOnOff,
      EnumCmd.DoCurrent, EnumCmd.AutoCurrent, EnumCmd.AutoNext, EnumCmd.InformNext,

      EnumCmd.Preference, EnumCmd.KPreference,
      EnumCmd.ShowStatusLog, EnumCmd.ClearStatus, EnumCmd.ClearSilentLog,

      EnumCmd.KRevertLT, EnumCmd.KRevertLB, EnumCmd.KRevertRT, EnumCmd.KRevertRB, EnumCmd.KRevertSize,
      EnumCmd.KRevertLocSize, EnumCmd.KSaveLocSize
    };

    // キーの表示にコマンド名を付ける (Ｄｅｂｕｇ用)
    static bool bShowCmd = false;

    // フォームを実際に閉じる場合のフラグ
    internal static bool bCloseForm = false;

    /// <summary>
    /// Length in seconds of the key-ignore window; after an assignment or a refusal, dtIgnoreSetKey
    /// = now + 0.5 s, and KeyUp or SetHotKey calls before then return at once.
    /// </summary>
    private const double cdIgnoreSetKey = 0.5;   // キー操作無視 Sec

    /// <summary>
    /// Copied from EeSilent.sMyName in the constructor; it is the prefix of the window title and of
    /// every dialog caption here.
    /// </summary>
    internal static string sMyName;     // 自分の名前(Title)

    // 設定中のキーリスト
    internal static string sCmdKeyList;
    /// <summary>
    /// Hold the current results of sListKey(true) and sListKey(false); they are rebuilt after every
    /// key change or default reset, right before fmBar.UpdateKeyListTooltip.
    /// </summary>
    internal static string sHotKeyList;

    /// <summary>
    /// Read here only for oHotKeyRecover.Recover, which decides whether UpdateDgvCmdKey fills the
    /// HotKeyRecover row.
    /// </summary>
    internal static Params.VolSetgs oSetgs;
    /// <summary>
    /// Shared settings that this form reads and writes in place; they must be assigned before the
    /// constructor runs, because the constructor reads HotShowBar.
    /// </summary>
    internal static Params.VolSetgs.Other oOther;

    /// <summary>
    /// Text colour used while tbSearch holds a real search string.
    /// </summary>
    private Color oTbSearchColor = EeSilent.oClrWindowText;  // Forecolor
    /// <summary>
    /// Placeholder text taken from the designer text in the constructor; it is shown whenever the
    /// stored search string is empty and the box has no focus.
    /// </summary>
    private string sTbSearchEmpty; // 半角スペース付き
    /// <summary>
    /// Placeholder colour, taken from the designer's ForeColor at the same time as the placeholder
    /// text.
    /// </summary>
    private Color oTbSearchEmptyColor; // Forecolor

    // コマンドキー設定を表示中か
    internal static bool bCmdKey;

    // 初期表示値（サイズだけ使用）
    private static Size oDefaultSize;

    // Shown されたか
    private bool bShown = false;
    // 移動中の表示可能エリア
    private Library.NativeMethods.RECT oDisplayArea;
    // 切換前の表示位置
    private Rectangle? BoundsNormal;

    internal fmCmdHotKey()
    {
      InitializeComponent();

      fmPreference.SetDpis(new Control[] { lbHotKey, dgvHotKey, dgvCmdKey });

      // Taken right after InitializeComponent, before any resize, so it is the designer size;
      // SetBounds uses it for a first placement and SwitchMaxNormal uses it when no normal bounds
      // were saved.
      oDefaultSize = this.Size;

      // The minimum and maximum width both equal the current width, so the width can never change;
      // the minimum height is the current height less four row heights (4 × 21 = 84 px at the
      // designer scale).
      this.MinimumSize = new Size(this.Width, this.Height - dgvHotKey.RowTemplate.Height * 4);
      this.MaximumSize = new Size(this.Width, 2048);
      // The form shares fmBar's context menu, which is why EndForm closes that menu on hide.
      this.ContextMenuStrip = fmBar.oFmBar.ctMenuStripFm;

      // Wheel events on the form body are forwarded to whichever grid is active (see
      // fmCmdHotKey_MouseWheel).
      this.MouseWheel += new MouseEventHandler(fmCmdHotKey_MouseWheel);

      // 検索文字列に Focus があったらクリアー
      this.tbSearch.GotFocus += tbSearch_GotFocus;

      // The placeholder and its colour are recorded before SetTarget ever changes the box.
      this.sTbSearchEmpty = this.tbSearch.Text;
      this.oTbSearchEmptyColor = this.tbSearch.ForeColor;

      // Registered before SetTooltip and any user input, because static helpers such as bInputRun
      // reach the form through oFmCmdHotKey.
      oFmCmdHotKey = this;

      sMyName = EeSilent.sMyName;
      this.Icon = fmBar.oFmBar.Icon;

      this.cxHotShowBar.Checked = oOther.HotShowBar;

      this.dgvCmdKey.ContextMenuStrip = fmBar.oFmBar.ctMenuStripFm;

      this.SetTooltip();
      bIgnore = false;
    }

    // ホットキー用／コマンドキー用 の Key を文字列にして "," 区切りで返す
    internal static string sListKey(bool bCmd)
    {
      List<Keys>[] liKey;
      bool[] bModWin = null;

      // Command keys use oOther.CmdKey as they are; for hot keys, a parallel list array is built
      // below, with a one-element list per assigned key, an empty list otherwise, and bModWin
      // holding each Win flag.
      if (bCmd)
      {
        liKey = oOther.CmdKey;
      }
      else
      {
        Params.VolSetgs.ClHotKey[] heHotKey = oOther.HotKey;
        liKey = new List<Keys>[heHotKey.Length];
        bModWin = new bool[heHotKey.Length];
        for (int i = 0; i < heHotKey.Length; i++)
        {
          Keys oData = heHotKey[i].KeyData;
          if (oData != Keys.None)
          {
            liKey[i] = new List<Keys>(new Keys[] { oData });
            bModWin[i] = heHotKey[i].ModWindow;
          }
          else
          {
            liKey[i] = new List<Keys>();
          }
        }
      }

      // The loop below walks every command index, so liKey needs at least saCommand.Length
      // entries.
      string[] saCmd = Params.saCommand;
      int iMax = saCmd.Length;

      List<ClKeyList> oHelpStringOrder = new List<ClKeyList>();

      // ClSeriesKey keeps static scratch state for bSeries and HelpString; it is reset and pointed
      // at this call's arrays before the loop, so one call must finish before the next starts.
      ClSeriesKey.dcSeries.Clear();
      ClSeriesKey.lsKeys = liKey;
      ClSeriesKey.baWin = bModWin;

      for (int i = 0; i < iMax; i++)
      {
        List<Keys> oKeyList = liKey[i];
        if (oKeyList == null) continue;
        int n = oKeyList.Count;

        // Each numbered family is consumed by bSeries, which returns true for every member and
        // queues only a placeholder for the first. It has to see every index of a family, with or
        // without keys, to track runs, which is why the n == 0 test comes last. Commands outside a
        // family that have no key are skipped.
        if (ClSeriesKey.bSeries(i, EnumCmd.Channel0, EnumCmd.Channel9, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.SaveBalance0, EnumCmd.SaveBalance7, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.RestoreBalance0, EnumCmd.RestoreBalance7, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.Delta0, EnumCmd.Delta7, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.Preset0, EnumCmd.Preset9, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.PresetMaster0, EnumCmd.PresetMaster9, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.PresetSetCur0, EnumCmd.PresetSetCur9, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.PresetSetCurPart0, EnumCmd.PresetSetCurPart9, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.Scene0, EnumCmd.Scene9, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.Limit0, EnumCmd.Limit8, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.NoSoundSet0, EnumCmd.NoSoundSet7, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.PowerCustom0, EnumCmd.PowerCustom7, oHelpStringOrder)
          || ClSeriesKey.bSeries(i, EnumCmd.Run0, EnumCmd.Run7, oHelpStringOrder)
          || n == 0) continue;

        // Any other command with at least one key gets its own entry, in command-index order.
        oHelpStringOrder.Add(new ClKeyList { iCommand = i, lkKey = oKeyList });
      }

      // Order に強制設定
      int iHelpStart = 0;
      // Each command in eaKeyHelpOrder that is present is moved to position iHelpStart in turn, so
      // listed commands come first in that order and the rest keep index order. Example: [A,B,C]
      // with order [C,A] gives [C,A,B]. Family placeholders such as Preset0 move their whole
      // family line.
      for (int i = 0; i < eaKeyHelpOrder.Length; i++)
      {
        for (int j = iHelpStart; j < oHelpStringOrder.Count; j++)
        {
          if (oHelpStringOrder[j].iCommand == (int)eaKeyHelpOrder[i])
          {
            // Inserting at iHelpStart (which is ≤ j) shifts the found entry to j + 1, so that is
            // the index removed.
            oHelpStringOrder.Insert(iHelpStart++, oHelpStringOrder[j]);
            oHelpStringOrder.RemoveAt(j + 1);
            break;
          }
        }
      }

      List<string> lsHelp = new List<string>();
      for (int i = 0; i < oHelpStringOrder.Count; i++)
      {
        int iCmd = oHelpStringOrder[i].iCommand;
        // A family placeholder is expanded by HelpString into one or more lines; any other entry
        // becomes one line of the form "keys: command name".
        if (ClSeriesKey.dcSeries.ContainsKey(iCmd))
        {
          ClSeriesKey.HelpString(iCmd, "+", lsHelp);
        }
        else
        {
          // The Win flag exists only for hot keys; for command keys bModWin is null and the flag
          // is false.
          bool bWin = (bModWin != null) && bModWin[iCmd];
          lsHelp.Add(sKeyString(bCmd, liKey[iCmd], "+", false, bWin) + ": " + saCmd[iCmd]);
        }
      }

      string sList = null;
      if (lsHelp.Count > 0)
      {
        // Lines are joined with CRLF, and a "* " right after the colon is dropped, so command
        // names that begin with "* " show without it.
        sList = string.Join("\r\n", lsHelp.ToArray()).Replace(": * ", ": ");
      }

      // An empty help list yields null, and the caller then gets a "no key set" text worded for
      // the current mode instead.
      return sList ?? (bCmd ? "(操作" : "(ホット") + "キー設定なし)";
    }

    /// <summary>
    /// EeSilent のコマンドキー設定画面を表示する
    /// </summary>
    internal void ShowCmdKey()
    {
      // The window title is built from sMyName and the matching label text on the preference form.
      oFmCmdHotKey.Text = string.Format("{0} {1}", sMyName, fmPreference.oFmPref.lbCmdKey.Text);
      // If the dialog is already open, possibly in the other view, EndForm first saves that view's
      // state and bounds; restoring from minimized first makes sure the saved Bounds are the
      // normal-state ones.
      if (this.Visible)
      {
        if (this.WindowState == FormWindowState.Minimized)
        {
          this.WindowState = FormWindowState.Normal;
        }
        EndForm();
      }

      // SetTarget switches the visible controls and loads this view's search state before the grid
      // is filled and shown.
      SetTarget(true);
      // Rows are created only on the first show; later changes update the existing cells in place.
      if (dgvCmdKey.Rows.Count == 0)
      {
        UpdateDgvCmdKey();
      }
      // Bounds are applied before Show, while StartPosition is set to Manual.
      SetBounds();
      // Focus goes to the button rather than the grid, so no row is armed to catch the next key
      // press.
      btDefult.Select();
      this.Show();
      // 初期選択を解除する
      dgvCmdKey.ClearSelection();

      if (WindowState == FormWindowState.Minimized)
      {
        WindowState = FormWindowState.Normal;
      }
    }

    /// <summary>
    /// EeSilent のホットキー設定画面を表示する
    /// </summary>
    internal void ShowHotKey()
    {
      oFmCmdHotKey.Text = string.Format("{0} {1}", sMyName, fmPreference.oFmPref.lbHotKey.Text);
      if (Visible)
      {
        if (WindowState == FormWindowState.Minimized)
        {
          WindowState = FormWindowState.Normal;
        }
        EndForm();
      }

      SetTarget(false);
      if (dgvHotKey.Rows.Count == 0)
      {
        UpdateDgvHotKey();
      }
      // Called with true when the hot key view opens; EndForm makes the matching call with false.
      fmBar.UnregistRegistHotKey(true);
      SetBounds();
      btDefult.Select();
      this.Show();
      // 初期選択を解除する
      dgvHotKey.ClearSelection();
    }

    /// <summary>
    /// 設定操作画面の Rectangle を設定する
    /// </summary>
    private void SetBounds()
    {
      // Each view keeps its own saved rectangle; a Width of 0 means nothing has been saved yet.
      Rectangle rc = bCmdKey ? oOther.BoundsCmdKey : oOther.BoundsHotKey;

      bool bNewPos = false;
      if (rc.Width == 0)
      {
        // With no active form to place beside, the method returns and the form keeps its current
        // position.
        Form oParent = Form.ActiveForm;
        if (oParent == null)
        {
          return;
        }

        // 親と原点をあわせて、横に表示する。
        rc.X = oParent.Right + 1;
        rc.Y = oParent.Top;
        rc.Size = oDefaultSize;

        // If that rectangle leaves the parent's screen working area, it is mirrored to the left: X
        // = parent Left − Width − 1.
        if (!Screen.FromControl(oParent).WorkingArea.Contains(rc))
        {
          // 収まらない場合は、左側に表示する
          rc.X = oParent.Left - this.Width - 1;
        }

        bNewPos = true;
      }

      StartPosition = FormStartPosition.Manual;
      this.Bounds = rc;
      // A location adjustment is made for a freshly computed position, or for a saved one when
      // KeepInArea is on and the form has been shown once.
      if (bNewPos || (oOther.KeepInArea && bShown))
      {
        Library.Util.bAdjustLocation(this);
      }
    }

    /// <summary>
    /// コマンドキー画面／ホットキー画面 の切替
    /// </summary>
    private void SetTarget(bool bCmd)
    {
      // The static bCmdKey tells every handler which settings and which grid to use.
      bCmdKey = bCmd;

      this.lbCmdKeyTitle.Visible = bCmd;
      this.lbCmdKey.Visible = bCmd;
      this.dgvCmdKey.Visible = bCmd;

      this.lbHotKeyTitle.Visible = !bCmd;
      this.lbHotKey.Visible = !bCmd;
      this.dgvHotKey.Visible = !bCmd;
      this.cxHotShowBar.Visible = !bCmd;

      CheckState eMemoSearch;
      string sSearchKey;
      bool bKeyOnly;

      if (bCmd)
      {
        eMemoSearch = oOther.MemoSearchCmd;
        sSearchKey = oOther.SearchCmdKey;
        bKeyOnly = oOther.CmdKeyOnly;
      }
      else
      {
        eMemoSearch = oOther.MemoSearchHot;
        sSearchKey = oOther.SearchHotKey;
        bKeyOnly = oOther.HotKeyOnly;
      }

      // bIgnore stops the three assignments below from running their handlers, which would
      // otherwise write values back into oOther and re-filter the grid.
      bIgnore = true;      // 画面に反映による Event 無視
      this.cxMemory.CheckState = eMemoSearch;
      this.tbSearch.Text = sSearchKey;
      this.cxOnly.Checked = bKeyOnly;
      SetTbSearch();
      bIgnore = false;
    }

    /// <summary>
    /// dgvCmdKey の Cell Key を更新する
    /// </summary>
    internal void UpdateDgvCmdKey()
    {
      // On the first call, one row is added per command in index order, so row index equals
      // command index; later calls only refresh the key cells.
      bool bNewRow = dgvCmdKey.Rows.Count == 0;

      for (int iCmd = 0; iCmd < Params.saCommand.Length; iCmd++)
      {
        // HotKeyRecover そのものはコマンドキーは存在しない
        if (iCmd == (int)EnumCmd.HotKeyRecover)
        {
          // HotKeyRecover's key cell is filled only when a recover mode is set; SetVisibleDgvCmdKey
          // always hides that row.
          if (oSetgs.oHotKeyRecover.Recover == EnumHotKeyRecover.None)
          {
            if (bNewRow) dgvCmdKey.Rows.Add(new object[] { Params.saCommand[iCmd], null, iCmd });
            continue;
          }
        }

        string sCmd = Params.saCommand[iCmd];
        if (bNewRow)
        {
          dgvCmdKey.Rows.Add(new object[] { sCmd, null, iCmd });
        }
        // The key cell and its tooltip come from oOther.CmdKey via SetDgvCmdKeyColKey.
        SetDgvCmdKeyColKey(iCmd);
      }

      // Visibility is recomputed after every refresh because the key-only filter depends on the
      // key counts just drawn.
      SetVisibleDgvCmdKey();
    }

    private void UpdateDgvHotKey()
    {
      // Same row-per-command rule as the command grid; SetHotKey and the key handlers address
      // cells by command index.
      bool bNewRow = dgvHotKey.Rows.Count == 0;

      for (int iCmd = 0; iCmd < Params.saCommand.Length; iCmd++)
      {
        Params.VolSetgs.ClHotKey oHotKey = oOther.HotKey[iCmd];
        // Key text without the Win modifier; the Win flag is shown in its own checkbox column.
        string sKey = Library.Util.sKeyString(oHotKey.KeyData, " + ", false, false, false, false);

        if (bShowCmd)
        {
          sKey = string.Format("{0}: {1}", (EnumCmd)iCmd, sKey);
        }
        string sCmd = Params.saCommand[iCmd];

        // Run の場合は KeyString に RunFile 名を付け足す
        if (iCmd >= (int)EnumCmd.Run0 && iCmd <= (int)EnumCmd.Run7)
        {
          sHotKeyRunTip(sKey, oHotKey, (EnumCmd)iCmd);
          // Run0…Run7 rows get the run file name appended, e.g. "Ctrl + F1 (run.exe)".
          sKey = sHotKeyRun(sKey, oOther.CmdRun[iCmd - (int)EnumCmd.Run0].RunFile);
        }

        if (bNewRow)
        {
          dgvHotKey.Rows.Add(new object[] { sCmd, sKey, oHotKey.ModWindow, iCmd });
        }
        else
        {
          // Existing rows are updated in place, so selection and scroll position survive a
          // refresh.
          dgvHotKey[dgvHotKeyColKey.Index, iCmd].Value = sKey;
          dgvHotKey[dgvHotKeyColWin.Index, iCmd].Value = oHotKey.ModWindow;
        }
      }

      SetVisibleDgvHotKey();

      // Row 0 is kept hidden after the visibility pass.
      dgvHotKey.Rows[0].Visible = false;
    }

    /// <summary>
    /// コマンドキーの列の表示を更新する
    /// </summary>
    /// <param name="iCmd"> 対象コマンド </param>
    internal void SetDgvCmdKeyColKey(int iCmd)
    {
      EnumCmd eCmd = (EnumCmd)iCmd;

      // With no keys, both the cell text and the tooltip stay null, so the cell shows blank.
      int iCount = oOther.CmdKey[iCmd].Count;
      string sKey = null, sTip = null;
      if (iCount > 0)
      {
        string sKeyString = sCmdKeyString(iCmd);
        // Run の場合は KeyString に RunFile 名を付け足す
        if (eCmd >= EnumCmd.Run0 && eCmd <= EnumCmd.Run7)
        {
          Params.VolSetgs.CommandRun oCmdRun = oOther.CmdRun[(int)eCmd - (int)EnumCmd.Run0];
          string sRunFile = oCmdRun.RunFile;
          string sRunPara = oCmdRun.RunPara;

          // Example: keys "F5" with RunFile "tools\run.exe" and RunPara "-q" show "F5 (run.exe)"
          // and the tooltip "F5 (tools\run.exe -q)"; with an empty RunFile, the cell shows the
          // not-set text in parentheses.
          sKey = string.Format("{0} ({1})", sKeyString, sRunFile == "" ? "未設定" : Path.GetFileName(sRunFile));
          sTip = string.Format(sRunPara == "" ? "{0} ({1})" : "{0} ({1} {2})", sKeyString, sRunFile, sRunPara);
        }
        else
        {
          sKey = sKeyString;
        }
      }

      if (bShowCmd) sKey = eCmd.ToString() + ": " + sKey;

      // The cell is addressed by command index, which relies on the one-row-per-command order set
      // up in UpdateDgvCmdKey.
      DataGridViewCell oCellKey = dgvCmdKey[dgvCmdKeyColKey.Index, iCmd];
      oCellKey.Value = sKey;
      oCellKey.ToolTipText = sTip;
    }

    /// <summary>
    /// ホットキーの設定
    /// </summary>
    private void SetHotKey(int iIndex, Keys oData, bool bChgModWin)
    {
      // キー操作無視中
      if (DateTime.Now < dtIgnoreSetKey) return;

      // The Win flag is read from the grid cell, not from settings, so for a checkbox click it
      // already holds the new value.
      bool bModWin = (bool)dgvHotKey[dgvHotKeyColWin.Index, iIndex].Value;
      // KeyCode strips modifiers; a press of Shift, Ctrl or Alt alone carries no key to assign and
      // returns.
      Keys oKeyCode = oData & Keys.KeyCode;
      Params.VolSetgs.ClHotKey[] uHotKey = oOther.HotKey;
      Params.VolSetgs.ClHotKey oKeyOld = oOther.HotKey[iIndex];
      string sDlgTitle = string.Format("{0} {1}", sMyName, fmPreference.oFmPref.lbHotKey.Text);

      if (oKeyCode == Keys.ShiftKey || oKeyCode == Keys.ControlKey || oKeyCode == Keys.Menu)
      {
        return;
      }

      // Without Win, ordinary typing keys turn into None and so clear the assignment: Back, Enter,
      // Tab, Esc, Space, Shift+A, any key whose Keys name is one character (unmodified letters),
      // and top-row or numpad digits. With Win checked, all of these are kept.
      if (!bModWin)
      {
        // Win Off
        if (oData == Keys.Back || oData == Keys.Return || oData == Keys.Tab || oData == Keys.Escape || oData == Keys.Space || oData == (Keys.Shift | Keys.A) ||
          oData.ToString().Length == 1 ||
          ((oData >= Keys.D0 && oData <= Keys.D9) || (oData >= Keys.NumPad0 && oData <= Keys.NumPad9)))
        {
          oData = Keys.None;
        }
      }

      // Only a warning: a channel number at or above fmBar.iChansCount is still assigned.
      if (oData != Keys.NoName && iIndex >= (int)EnumCmd.Channel0 && iIndex <= (int)EnumCmd.Channel9 && iIndex - (int)EnumCmd.Channel0 >= fmBar.iChansCount)
      {
        Library.MsgBoxA.MBox(oFmCmdHotKey, "（注意）指定されたチャンネルは、現在の接続されている\r\n\u3000音響機器にはありません。（最大チャンネル " + (fmBar.iChansCount - 1).ToString() + "）", sDlgTitle);
        dgvHotKey.Focus();
      }

      // Display text for the key, Win included; it is used in the conflict message and the Run
      // dialog title.
      string sKey = Library.Util.sKeyString(oData, " + ", (bool)dgvHotKey[dgvHotKeyColWin.Index, iIndex].Value, true, false, false);

      // Conflict Check
      int iOld = -1;
      // Only the first other command with the same key and the same Win flag is handled. Yes marks
      // it in iOld to be cleared below; No puts the old key and flag back.
      for (int i = 0; i < Params.saCommand.Length; i++)
      {
        if (i != iIndex)
        {
          Params.VolSetgs.ClHotKey oKey = uHotKey[i];
          if (oKey.KeyData != Keys.None && oData == oKey.KeyData && bModWin == oKey.ModWindow)
          {
            // Key は一つのコマンドに、別のコマンドにも同じキーは設定できない
            string sMsg = string.Format("{0}\nこのキーは、既に「{1}」に割り当てられています。\r\n\r\n「{2}」に変更しますか？", sKey, Params.saCommand[i], Params.saCommand[iIndex]);
            DialogResult eResult = Library.MsgBoxA.MBox(oFmCmdHotKey,
              sMsg, sDlgTitle, Library.MsgBoxA.MBBtns.YesNo, Library.MsgBoxA.MBIcon.Question, Library.MsgBoxA.MBDBtn.Bt2);
            dgvHotKey.Focus();
            if (eResult == DialogResult.Yes)
            {
              iOld = i;
              break;
            }
            else
            {
              // キャンセルの場合は元のキーに戻す
              oData = oKeyOld.KeyData;
              bModWin = oKeyOld.ModWindow;
              break;
            }
          }
        }
      }

      // Run なら実行内容を入力してもらう
      bool bRun = (oData != Keys.None) && (iIndex >= (int)EnumCmd.Run0) && (iIndex <= (int)EnumCmd.Run7);
      Params.VolSetgs.CommandRun uCommandRun = bRun ? oOther.CmdRun[iIndex - (int)EnumCmd.Run0] : null;
      if (bRun && !bChgModWin)
      {
        if (!bInputRun(iIndex, sKey))
        {
          oData = oKeyOld.KeyData;
          bModWin = oKeyOld.ModWindow;
          iOld = -1;
        }
        if (uCommandRun.RunFile == "") oData = Keys.None;
      }

      // The previous owner of the key is unregistered, reset to None with Win off in settings, and
      // redrawn in its row.
      if (iOld >= 0)
      {
        // 旧ホットキーを解除
        fmBar.UnRegisterHotKey(iOld, false);
        uHotKey[iOld].KeyData = Keys.None;
        uHotKey[iOld].ModWindow = false;

        dgvHotKey[dgvHotKeyColKey.Index, iOld].Value = Library.Util.sKeyString(Keys.None, " + ", false, false, false, false);
        dgvHotKey[dgvHotKeyColWin.Index, iOld].Value = false;
      }

      // Run commands are always reapplied, so an edited run file or parameter is redrawn even when
      // the key stays the same.
      if (bRun || oData != oKeyOld.KeyData || oKeyOld.ModWindow != bModWin)
      {
        fmBar.UnRegisterHotKey(iIndex, false);
        // A registration that succeeds is released at once, so it serves as a check that the
        // combination can be registered; settings take the new key and flag only on success,
        // otherwise oData falls back to the old key for display.
        if (fmBar.bRegistHotKey(iIndex, oData, bModWin, true))
        {
          fmBar.UnRegisterHotKey(iIndex, false);
          oKeyOld.KeyData = oData;
          oKeyOld.ModWindow = bModWin;
        }
        else
        {
          oData = oKeyOld.KeyData;
        }

        // CellValueChanged 無視
        bIgnore = true;

        // 設定値の反映
        string sDigK = Library.Util.sKeyString(oData, " + ", false, false, false, false);
        if (bShowCmd) sDigK = string.Format("{0}: {1}", (EnumCmd)iIndex, sDigK);
        // The key cell is redrawn from the final oData and the tooltip is rebuilt; bIgnore keeps
        // the Win cell write from re-entering SetHotKey through CellValueChanged.
        dgvHotKey[dgvHotKeyColKey.Index, iIndex].Value = bRun ? sHotKeyRun(sDigK, uCommandRun.RunFile) : sDigK;
        string s = bRun ? sHotKeyRunTip(sDigK, oKeyOld, (EnumCmd)iIndex) : sDigK;
        dgvHotKey[dgvHotKeyColKey.Index, iIndex].ToolTipText = s;
        dgvHotKey[dgvHotKeyColWin.Index, iIndex].Value = bModWin;

        // CellValueChanged 無視を解除
        bIgnore = false;
      }

      // The ignore window starts on every path that gets this far, including cancelled conflicts.
      dtIgnoreSetKey = DateTime.Now.AddSeconds(cdIgnoreSetKey);
    }

    /// <summary>
    /// ＨｏｔＫｅｙ 用の表示のために、ファイル名追加
    /// </summary>
    static string sHotKeyRun(string sKey, string sRun)
    {
      // Example: "Ctrl + F1" and "tools\run.exe" give "Ctrl + F1 (run.exe)"; an empty key or an
      // empty file returns the key text unchanged.
      string s = sKey;
      if (sKey != "" && sRun != "")
      {
        s = s + " (" + Path.GetFileName(sRun) + ")";
      }
      return s;
    }

    /// <summary>
    /// ＨｏｔＫｅｙ の Run の ToolTip
    /// </summary>
    static string sHotKeyRunTip(string sKey, Params.VolSetgs.ClHotKey oHotKey, EnumCmd eCmd)
    {
      Params.VolSetgs.CommandRun oRun = oOther.CmdRun[(int)eCmd - (int)EnumCmd.Run0];
      // Returns null when the hot key has no key code or no run file is set; otherwise the key
      // text followed by the file, plus the parameters when there are any.
      return (oHotKey.KeyData & Keys.KeyCode) == 0 || oRun.RunFile == "" ? null :
        string.Format(oRun.RunPara == "" ? "{0} ({1})" : "{0} ({1} {2})", sKey, oRun.RunFile, oRun.RunPara);
    }

    /// <summary>
    /// ＣｍｄＫｅｙ の Run の ToolTip
    /// </summary>
    static string sCmdKeyRunTip(string sKey, EnumCmd eCmd)
    {
      Params.VolSetgs.CommandRun oRun = oOther.CmdRun[(int)eCmd - (int)EnumCmd.Run0];
      // Returns null without a run file; otherwise "key, file params", e.g. "F5, tools\run.exe
      // -q".
      return oRun.RunFile == "" ? null :
        string.Format("{0}, {1} {2}", sKey, oRun.RunFile, oRun.RunPara);
    }

    private static void DgvSelectionScrolling(DataGridView oDgv)
    {
      // Does nothing without a selection; a selected row that filtering has hidden is deselected
      // instead of scrolled to.
      if (oDgv.SelectedRows.Count == 0) return;

      if (!oDgv.SelectedRows[0].Visible)
      {
        oDgv.ClearSelection();
        return;
      }

      oDgv.Focus();

      // Scrolls so that up to two visible rows appear above the selected one; e.g. selected row 9
      // with only rows 7 and 5 visible above sets row 5 as the first displayed row.
      int iIndex = oDgv.SelectedRows[0].Index;
      int iScrollSet = 2;

      int iFirstIndex = iIndex;
      for (int i = iIndex - 1; i >= 0; i--)
      {
        if (oDgv.Rows[i].Visible)
        {
          iFirstIndex = i;
          if (--iScrollSet == 0) break;
        }
      }

      oDgv.FirstDisplayedScrollingRowIndex = iFirstIndex;
    }

    /// <summary>
    /// dgvCmdKey の Cell visible 設定
    /// </summary>   
    private void SetVisibleDgvCmdKey()
    {
      string sSearch = oOther.SearchCmdKey;
      bool bKeyOnly = oOther.CmdKeyOnly;

      for (int iRow = 0; iRow < dgvCmdKey.Rows.Count; iRow++)
      {
        DataGridViewRow oRow = dgvCmdKey.Rows[iRow];
        // The checks apply in order: rows from Run0 on are always hidden; with the key-only
        // filter, rows without keys are hidden; row 0 and HotKeyRecover are hidden; other rows
        // show when Params.saCmd contains the search text, and an empty search matches every row.
        oRow.Visible = iRow >= (int)EnumCmd.Run0 ? false :
          bKeyOnly && oOther.CmdKey[iRow].Count <= 0 ? false :
          iRow == 0 || iRow == (int)EnumCmd.HotKeyRecover ? false :
          Params.saCmd[iRow].IndexOf(sSearch) < 0 ? false : true;
      }
    }

    /// <summary>
    /// dgvHotKey の Cell visible 設定
    /// </summary>
    private void SetVisibleDgvHotKey()
    {
      string sSearch = oOther.SearchHotKey;
      bool bHotKeyOnly = oOther.HotKeyOnly;

      for (int iRow = 0; iRow < dgvHotKey.Rows.Count; iRow++)
      {
        // Same filter as the command grid, with "no key" meaning KeyData == None; HotKeyRecover is
        // not excluded here.
        dgvHotKey.Rows[iRow].Visible =
          iRow >= (int)EnumCmd.Run0 ? false :
          bHotKeyOnly && oOther.HotKey[iRow].KeyData == Keys.None ? false :
          iRow == 0 ? false :
          Params.saCmd[iRow].IndexOf(sSearch) < 0 ? false : true;
      }
    }

    /// <summary>
    /// tbSearch の Text に基づいて Fore Color を正しく設定する
    /// </summary>
    private void SetTbSearch()
    {
      // Works from the stored search string rather than the box text, since the box may be holding
      // the placeholder.
      string sSearch = bCmdKey ? oOther.SearchCmdKey : oOther.SearchHotKey;

      if (sSearch == "")
      {
        // The placeholder is shown only when the box has no focus; bIgnore stops TextChanged from
        // storing the placeholder as a search string.
        if (ActiveControl != tbSearch)
        {
          bIgnore = true;
          tbSearch.Text = sTbSearchEmpty;
          bIgnore = false;
          tbSearch.ForeColor = oTbSearchEmptyColor;
        }
      }
      else
      {
        tbSearch.ForeColor = oTbSearchColor;
      }
    }

    /// <summary>
    /// ダイアログ終了前処理
    /// </summary>
    internal void EndForm()
    {
      // Runs on every view switch and every close. It hides the form, closes the shared menu,
      // updates the preference form's button text, clears the search and key-only filter unless
      // the memory box is Checked or Indeterminate, and saves this view's bounds.
      Hide();
      ContextMenuStrip.Close();

      if (bCmdKey)
      {
        fmPreference.UpdateBtCmdKeyText();
        if (oOther.MemoSearchCmd == CheckState.Unchecked)
        {
          oOther.SearchCmdKey = "";
          oOther.CmdKeyOnly = false;
        }
        oOther.BoundsCmdKey = this.Bounds;
      }
      else
      {
        fmPreference.UpdateBtHotKeyText();
        fmBar.UnregistRegistHotKey(false);
        if (oOther.MemoSearchHot == CheckState.Unchecked)
        {
          oOther.SearchHotKey = "";
          oOther.HotKeyOnly = false;
        }
        oOther.BoundsHotKey = this.Bounds;
      }
    }

    private void SetTooltip()
    {
      // Tooltips go through fmBar's shared tooltip object; the title-label tooltips are set only
      // in the development environment.
      Library.TooltipA oTip = fmBar.oTooltipA;
      oTip.SetTooltip(btHelp, "説明表示");
      oTip.SetTooltip(tbSearch, "ここに入力された文字列で、表示する\r\nコマンドを絞り込みます。");
      oTip.SetTooltip(cxMemory, "絞り込み内容を記憶します。\r\n▣ では、EeSilent が終了するまで記憶\r\nします。");

      if (EeSilent.bDevelopEnv)
      {
        oTip.SetTooltip(lbCmdKeyTitle, "DevelopEnv: DoubleClick で Command 表示切替");
        oTip.SetTooltip(lbHotKeyTitle, "DevelopEnv: DoubleClick で Command 表示切替");
      }
    }

    private void fmCmdHotKey_Shown(object sender, EventArgs e)
    {
      // bShown allows SetBounds to apply the KeepInArea adjustment to saved positions from now on.
      EeSilent.SetUSERDATA(Handle, EUserData.fmCmdHotKey);
      bShown = true;
    }

    private void fmCmdHotKey_FormClosing(object sender, FormClosingEventArgs e)
    {
      // EndForm runs for every close reason; only a close started by the user is cancelled, unless
      // bCloseForm is set, so the instance stays alive for reuse.
      EndForm();

      if (e.CloseReason == CloseReason.UserClosing && !bCloseForm)
      {
        // ［キー設定］ボタンが押されて disposed になってしまうとそのあと動かなくなる
        e.Cancel = true;
      }
    }

    private void dgvHotKey_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Reacts only to a committed bool in the Win column; the current key is reapplied with the
      // new flag, and bChgModWin = true skips the Run dialog.
      if (bIgnore) return;

      // CheckBox 変更
      int iIndex = e.RowIndex;
      int iColumn = dgvHotKeyColWin.Index;
      if (e.ColumnIndex == iColumn
        && iIndex >= 0
        && dgvHotKey[iColumn, iIndex].Value is bool)
      {
        SetHotKey(iIndex, oOther.HotKey[iIndex].KeyData, true);
      }
    }

    private void dgvHotKey_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      // CheckBox 変更
      if (dgvHotKey.CurrentCellAddress.X == dgvHotKeyColWin.Index
        && dgvHotKey.CurrentCellAddress.Y >= 0
        && dgvHotKey.IsCurrentCellDirty)
      {
        // Commits the checkbox right away, so CellValueChanged fires on the click instead of when
        // the cell loses focus.
        dgvHotKey.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }
    }

    /// <summary>
    /// [設定済みのみ表示]ｃｈｅｃｋ
    /// </summary>
    private void cxOnly_CheckedChanged(object sender, EventArgs e)
    {
      // Stores the key-only flag for the active view, re-filters its grid and brings the selected
      // row back into view.
      if (bIgnore) return;

      bool bOnly = this.cxOnly.Checked;

      if (bCmdKey)
      {
        oOther.CmdKeyOnly = bOnly;
        SetVisibleDgvCmdKey();
        DgvSelectionScrolling(dgvCmdKey);
      }
      else
      {
        oOther.HotKeyOnly = bOnly;
        SetVisibleDgvHotKey();
        DgvSelectionScrolling(dgvHotKey);
      }
    }

    private void btDefault_Click(object sender, EventArgs e)
    {
      string sWhatKey = (bCmdKey ? fmPreference.oFmPref.lbCmdKey : fmPreference.oFmPref.lbHotKey).Text;
      string sMsg = string.Format("全ての{0}を完全に既定に戻しますか。\r\n\n［はい(Y)］： 全て消去して既定値を設定します。\r\n［いいえ(N)］： 既定値を設定するが、既定と重複しないものは残します。\r\n［キャンセル］： キャンセルします。", sWhatKey);
      // Yes clears all keys before setting defaults, No sets defaults and keeps non-conflicting
      // keys, and Cancel changes nothing.
      DialogResult eResult = Library.MsgBoxA.MBox(this,
        sMsg, Library.MsgBoxA.MBBtns.YesNoCancel, Library.MsgBoxA.MBIcon.Question, Library.MsgBoxA.MBDBtn.Bt3);

      if (eResult == DialogResult.Yes || eResult == DialogResult.No)
      {
        bool bClear = eResult == DialogResult.Yes;
        fmBar.Log(DateTime.Now, EnumFlag.Other, sWhatKey + "を既定に戻す", bClear ? "Clear" : "Overwrite");
        if (bCmdKey)
        {
          string sCancel;
          // sCancel lists keys that are also assigned as hot keys; when it is not empty, the user
          // is warned.
          EeSilent.SetDefaultCmdKey(bClear, out sCancel);
          if (sCancel != "")
          {
            Library.MsgBoxA.MBox(this, string.Format("（注意）次のキーは、ホットキーにも割り当てられています。\r\n\n{0}", sCancel));
          }
          UpdateDgvCmdKey();
          sCmdKeyList = sListKey(true);
          // After the grid and help list are rebuilt, the matching section is removed through
          // Params.bRemoveIniSection.
          Params.bRemoveIniSection("CmdKey", true);
        }
        else
        {
          EeSilent.SetDefaultHotKey(bClear);
          UpdateDgvHotKey();
          sHotKeyList = sListKey(false);
          Params.bRemoveIniSection("HotKey", true);
        }

        fmBar.UpdateKeyListTooltip();
      }
      // Runs on every button result, Cancel included.
      DgvSelectionScrolling(bCmdKey ? dgvCmdKey : dgvHotKey);
    }

    /// <summary>
    /// Marking every key as input lets Tab, the arrows and Enter reach KeyDown and KeyUp instead of
    /// moving focus in the dialog.
    /// </summary>
    private void dgvCmdKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Key は KeyUp で取得する
      e.IsInputKey = true;
    }

    private void dgvCmdKey_KeyDown(object sender, KeyEventArgs e)
    {
      // Records the row under the cursor when Enter goes down, so KeyUp can undo any row change
      // that Enter causes.
      if (e.KeyData == Keys.Return) iEnterRow = dgvCmdKey.CurrentCell?.RowIndex ?? -1;
      switch (e.KeyCode)
      {
        // Enter, the page keys and the arrows are swallowed, so the grid never moves on them; in
        // this grid they then reach KeyUp and are assigned like any other key.
        case Keys.Return:
        case Keys.PageUp:
        case Keys.PageDown:
        case Keys.Up:
        case Keys.Down:
          e.SuppressKeyPress = true;  // Don't send key to the edit controls.
          e.Handled = true; // Don't do further processing.
          break;
      }
    }

    private void dgvCmdKey_KeyUp(object sender, KeyEventArgs e)
    {
      if (bIgnore) return;
      if (dgvCmdKey.SelectedRows.Count <= 0) return;
      int iSelect = dgvCmdKey.SelectedRows[0].Index;
      // If Enter moved the current row, the recorded row becomes current again and is used as the
      // target.
      if (e.KeyData == Keys.Return && iEnterRow >= 0 && iEnterRow != iSelect)
        dgvCmdKey.CurrentCell = dgvCmdKey[dgvCmdKey.CurrentCell.ColumnIndex, iSelect = iEnterRow];
      iEnterRow = -1;

      // KeyDown/UpEvent の Handled を true にしてもすぐ飛んでくるので、SuppressKeyPressで送らない
      e.SuppressKeyPress = true;
      e.Handled = true;   // Don't do further processing

      Keys oData = e.KeyData;
      Keys oKeyDataCode = e.KeyCode;
      string sKey = Library.Util.sKeyString(oData, " + ", false, true, false, false);

      Dictionary<Keys, EnumCmd> oCmdKeyHash = oOther.dcCmdKey;
      List<Keys>[] lesKey = oOther.CmdKey;

      Params.VolSetgs.ClHotKey[] uHotKey = oOther.HotKey;

      DateTime oTime = DateTime.Now;
      // lkKey is the live list inside oOther.CmdKey, so clearing it or adding to it changes the
      // settings directly.
      List<Keys> lkKey = lesKey[iSelect];

      string sCaption = String.Format("{0} {1}", sMyName, fmPreference.oFmPref.lbCmdKey.Text);

      // キー入力抑制中
      if (oTime < dtIgnoreSetKey) return;

      // Shift 等の単押しは無視
      if (oKeyDataCode == Keys.ShiftKey || oKeyDataCode == Keys.ControlKey || oKeyDataCode == Keys.Menu) return;

      // 「Enter」: 設定済みのキーリストを消去
      if (oData == Keys.Return)
      {
        foreach (Keys k in lkKey)
        {
          oCmdKeyHash.Remove(k);
        }
        lkKey.Clear();

        SetDgvCmdKeyColKey(iSelect);
        sCmdKeyList = fmCmdHotKey.sListKey(true);
        fmBar.UpdateKeyListTooltip();
        return;
      }

      // 既に設定済みのキーは追加しない
      if (lkKey.Contains(oData)) return;

      if (oData != Keys.NoName && iSelect >= (int)EnumCmd.Channel0 && iSelect <= (int)EnumCmd.Channel9 && iSelect - (int)EnumCmd.Channel0 >= fmBar.iChansCount)
      {
        Library.MsgBoxA.MBox(oFmCmdHotKey, string.Format("（注意）指定されたチャンネルは、現在接続されている\r\n\u3000音響機器にはありません。（最大チャンネル {0}）", fmBar.iChansCount - 1), sCaption);
        dgvCmdKey.Focus();
      }

      EnumCmd eCmd;
      // コマンドキーの重複を調べる
      if (oCmdKeyHash.TryGetValue(oData, out eCmd))
      {
        int iCmd = (int)eCmd;

        DialogResult r = Library.MsgBoxA.MBox(oFmCmdHotKey,
          string.Format("{0}\r\nこのキーは、既に「{1}」に割り当てられています。\r\n\r\n「{2}」に変更しますか？", sKey, Params.saCommand[iCmd], Params.saCommand[iSelect]),
          sCaption, Library.MsgBoxA.MBBtns.YesNo, Library.MsgBoxA.MBIcon.Question, Library.MsgBoxA.MBDBtn.Bt2);
        dgvCmdKey.Focus();
        if (r != DialogResult.Yes)
        {
          // キー入力を抑制
          dtIgnoreSetKey = DateTime.Now.AddSeconds(cdIgnoreSetKey);
          return;
        }
        else
        {
          // 競合キーの表示を更新する
          lesKey[iCmd].Remove(oData);
          oCmdKeyHash.Remove(oData);
          SetDgvCmdKeyColKey(iCmd);
        }
      }
      else
      {
        // Checked only when no other command owns the key: a hot key with the same key data and no
        // Win flag blocks the assignment; hot keys with Win are not compared.
        for (int iHot = 0; iHot < Params.saCommand.Length; iHot++)
        {
          Params.VolSetgs.ClHotKey oKey = uHotKey[iHot];
          if (oData == oKey.KeyData && !oKey.ModWindow)
          {
            // Key は一つのコマンドに、別のコマンドにも同じキーは設定できない
            Library.MsgBoxA.MBox(oFmCmdHotKey,
              string.Format("{0}\r\nこのキーは、既にホットキーの「{1}」に\r\n割り当てられています。", sKey, Params.saCommand[iHot]), sCaption);
            dgvCmdKey.Focus();
            // キー入力を抑制
            dtIgnoreSetKey = DateTime.Now.AddSeconds(cdIgnoreSetKey);
            return;
          }
        }
      }

      bool bReject = false;
      // Run commands also need the Run dialog to be accepted before the key is added.
      if (oData != Keys.None && iSelect >= (int)EnumCmd.Run0 && iSelect <= (int)EnumCmd.Run7)
      {
        bReject = !bInputRun(iSelect, sKey);
      }

      if (!bReject)
      {
        // 新しいキーを設定する
        lesKey[iSelect].Add(oData);
        oCmdKeyHash.Add(oData, (EnumCmd)iSelect);

        SetDgvCmdKeyColKey(iSelect);
        sCmdKeyList = fmCmdHotKey.sListKey(true);
        fmBar.UpdateKeyListTooltip();
      }

      // キー入力を抑制
      dtIgnoreSetKey = DateTime.Now.AddSeconds(cdIgnoreSetKey);
    }

    private static bool bInputRun(int iIndex, string sKey)
    {
      Params.VolSetgs.CommandRun uCommandRun = oOther.CmdRun[iIndex - (int)EnumCmd.Run0];
      // Reuses the existing input form if there is one; DialogResult is reset to None before
      // ShowDialog, so a result left from an earlier use cannot count.
      fmInputRun oFm = fmInputRun.oFmInputRun ?? new fmInputRun();
      oFm.lbTitle.Text = string.Format("{0}: {1} で実行する内容を設定します。", Params.saCommand[iIndex], sKey);
      oFm.tbFile.Text = uCommandRun.RunFile;
      oFm.tbArgs.Text = uCommandRun.RunPara;
      oFm.DialogResult = DialogResult.None;

      bool bReject = oFm.ShowDialog(fmCmdHotKey.oFmCmdHotKey) != DialogResult.OK;
      if (!bReject)
      {
        // The file path is passed through fmPreference.sInputRun together with the label text
        // before it is stored.
        string sRunFile = fmPreference.sInputRun(oFm.lbFile.Text, oFm.tbFile.Text);
        string sRunPara = oFm.tbArgs.Text;
        // With CheckRunFile on, a missing file needs a second OK; settings change only after every
        // confirmation, and the method returns false on any cancel.
        if (oOther.CheckRunFile && !Library.Util.bRunFileExist(sRunFile, true))
        {
          bReject = Library.MsgBoxA.MBox(Form.ActiveForm, string.Format("実行ファイルが存在しません。\r\n{0}\r\n\nこのまま登録しますか。", sRunFile), Library.MsgBoxA.MBBtns.OKCancel) != DialogResult.OK;
        }
        if (!bReject)
        {
          uCommandRun.RunFile = sRunFile;
          uCommandRun.RunPara = sRunPara;
        }
      }

      return !bReject;
    }

    private void dgvHotKey_KeyUp(object sender, KeyEventArgs e)
    {
      // 最終行
      int iMaxIndex = Enum.GetNames(typeof(EnumCmd)).Length - 1;

      if (bIgnore) return;

      if (dgvHotKey.SelectedRows.Count <= 0) return;
      int iSelect = dgvHotKey.SelectedRows[0].Index;
      if (e.KeyData == Keys.Return && iEnterRow >= 0 && iEnterRow != iSelect)
        dgvHotKey.CurrentCell = dgvHotKey[dgvHotKey.CurrentCell.ColumnIndex, iSelect = iEnterRow];
      iEnterRow = -1;

      // KeyDown/UpEvent の Handled を true にしてもすぐ飛んでくるので、SuppressKeyPressで送らない
      e.SuppressKeyPress = true;
      e.Handled = true;         // Don't do further processing
      Keys oKeyData = e.KeyData;

      // The row's Win flag decides whether navigation keys move the cursor or get assigned.
      bool bCheckBox = (bool)dgvHotKey[dgvHotKeyColWin.Index, iSelect].Value;
      int iPos = -1; // >= 0: move cursor position

      // Win にチェックがない場合
      if (!bCheckBox)
      {
        // Tab ならチェックボックスへ
        if (oKeyData == Keys.Tab)
        {
          // Without Win, Tab and Shift+Tab leave the grid for the neighbouring controls instead of
          // being assigned.
          cxHotShowBar.Focus();
          return;
        }
        // Shift + Tab ならチェックボックスへ
        else if (oKeyData == (Keys.Shift | Keys.Tab))
        {
          cxOnly.Focus();
          return;
        }

        // カーソルキーで上下に移動できるようにするため、例外的に処理
        if (oKeyData == Keys.Up || oKeyData == (Keys.Up | Keys.Shift))
        {
          // Up or Down (with or without Shift) moves one row, clamped to 0…iMaxIndex; Ctrl+Up and
          // Ctrl+Down jump to the ends. With Win checked, these keys fall through to SetHotKey.
          iPos = iSelect - 1;
          if (iPos < 0) iPos = 0;
        }
        else if (oKeyData == Keys.Down || oKeyData == (Keys.Down | Keys.Shift))
        {
          iPos = iSelect + 1;
          if (iPos > iMaxIndex) iPos = iMaxIndex;
        }
        else if (oKeyData == (Keys.Up | Keys.Control))
        {
          iPos = 0;
        }
        else if (oKeyData == (Keys.Down | Keys.Control))
        {
          iPos = iMaxIndex;
        }
      }

      if (iPos >= 0)
      {
        dgvHotKey.Rows[iPos].Selected = true;

        // Scrolls only when the target row is off screen: one row up puts it at the top, one row
        // down at the bottom (e.g. iPos 20 with 10 rows shown gives 11), and a jump centres it;
        // the result is clamped to 0…iMaxIndex.
        if (!dgvHotKey.Rows[iPos].Displayed)
        {
          // 上下移動で表示領域外になったら scroll する
          int y;
          int iGap = iPos - iSelect;
          if (iGap == -1)
          {
            y = iPos;
          }
          else
          {
            if (iGap == 1)
            {
              y = iPos - dgvHotKey.DisplayedRowCount(true) + 1;
            }
            else
            {
              y = iPos - dgvHotKey.DisplayedRowCount(true) / 2;
            }
          }

          if (y < 0)
          {
            y = 0;
          }
          else if (y > iMaxIndex)
          {
            y = iMaxIndex;
          }
          dgvHotKey.FirstDisplayedScrollingRowIndex = y;
        }
      }
      else
      {
        // KeyData: with KeyCode, Modifiers
        SetHotKey(iSelect, oKeyData, false);

        sHotKeyList = fmCmdHotKey.sListKey(false);
        fmBar.UpdateKeyListTooltip();
      }
    }

    private void dgvHotKey_KeyDown(object sender, KeyEventArgs e)
    {
      // Same Enter-row recording and key swallowing as dgvCmdKey_KeyDown.
      if (e.KeyData == Keys.Return) iEnterRow = dgvHotKey.CurrentCell?.RowIndex ?? -1;
      switch (e.KeyCode)
      {
        case Keys.Return:
        case Keys.PageUp:
        case Keys.PageDown:
        case Keys.Up:
        case Keys.Down:
          e.SuppressKeyPress = true;  // Don't send key to the edit controls.
          e.Handled = true; // Don't do further processing.
          break;
      }
    }

    private void dgvHotKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Same as dgvCmdKey_PreviewKeyDown: every key reaches the KeyDown and KeyUp handlers.
      e.IsInputKey = true;
    }

    private void cxHotShowBar_CheckedChanged(object sender, EventArgs e)
    {
      if (bIgnore) return;

      // Skipped while bIgnore is set, so loading the box from settings does not write back.
      oOther.HotShowBar = cxHotShowBar.Checked;
    }

    private void btHelp_Click(object sender, EventArgs e)
    {
      // Opens the help page for the active view.
      fmBar.bShowHelp(bCmdKey ? EHelp.CmdKey : EHelp.HotKey, true);
      DgvSelectionScrolling(dgvCmdKey);
    }

    /// <summary>
    /// 移動範囲の制限、最大化ボタンによる高さの切替、横方向のサイズ変更の禁止
    /// </summary>
    /// <param name="oMessage"></param>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    protected override void WndProc(ref Message oMessage)
    {
      // The maximize button toggles the height only. If the height already equals the extended
      // working-area height, the saved normal bounds are restored, or the default size when none
      // was saved; otherwise the bounds are saved and the form is stretched vertically, keeping
      // its left edge and width.
      void SwitchMaxNormal()
      {
        Screen o = Screen.FromControl(this);
        Rectangle rc = Library.Util.BoundsToExtend(this, o.WorkingArea); // WorkingArea!!
        if (this.Height == rc.Height)
        {
          if (!BoundsNormal.HasValue)
          {
            Size = oDefaultSize;
            return;
          }
          this.Bounds = BoundsNormal.Value;
          return;
        }
        BoundsNormal = this.Bounds;
        rc.X = this.Left;
        rc.Width = this.Width;
        this.Bounds = rc;
      }

      switch ((uint)oMessage.Msg)
      {
        // With KeepInArea on, the proposed drag rectangle is clamped into oDisplayArea, which was
        // captured at WM_ENTERSIZEMOVE; it is written back only when bAdjustLocation reports a
        // change.
        case 0x0216: // WM_MOVING = 534;
          if (oOther.KeepInArea)
          {
            Library.NativeMethods.RECT r = (Library.NativeMethods.RECT)Marshal.PtrToStructure(oMessage.LParam, typeof(Library.NativeMethods.RECT));
            if (!Library.Util.bAdjustLocation(ref r, Size, oDisplayArea))
              break;
            Marshal.StructureToPtr(r, oMessage.LParam, true);
          }
          break;

        case 0x0112:    // WM_SYSCOMMAND
          int iSyscommand = oMessage.WParam.ToInt32();
          switch (iSyscommand)
          {
            // Swallowed, so Alt or F10 does not activate the window menu while keys are being
            // captured.
            case 0xF100: // SC_KEYMENU
              return;

            // Maximize never reaches base handling; the form keeps its width and only switches
            // height.
            case 0xF030: // SC_MAXIMIZE
              if (this.InvokeRequired)
              {
                this.Invoke(new Action(SwitchMaxNormal));
              }
              else
              {
                SwitchMaxNormal();
              }
              return;
          }
          break;

        // The movement limit is taken once per drag: the full screen when TopMost is set,
        // otherwise the working area, widened through BoundsToExtend.
        case 0x0231:    // WM_ENTERSIZEMOVE
          Screen oScr = Screen.FromControl(this);
          Rectangle rcArea = Library.Util.BoundsToExtend(this, this.TopMost ? oScr.Bounds : oScr.WorkingArea);
          oDisplayArea.Left = rcArea.Left;
          oDisplayArea.Right = rcArea.Right;
          oDisplayArea.Top = rcArea.Top;
          oDisplayArea.Bottom = rcArea.Bottom;
          break;
      }

      base.WndProc(ref oMessage);

      // After base hit testing, the left and right edges report HTNOWHERE and the corners report
      // the top or bottom edge, so dragging can change the height only, matching the fixed width.
      if (oMessage.Msg == 0x84)   // WM_NCHITTEST
      {
        switch (oMessage.Result.ToInt32())
        {
          case 10:  //HTLEFT
          case 11:  //HTRIGHT
            oMessage.Result = (IntPtr)0; //HTNOWHERE
            break;

          case 13:  //HTTOPLEFT
          case 14:  //HTTOPRIGHT
            oMessage.Result = (IntPtr)12; //HTTOP
            break;

          case 16:  //HTBOTTOMLEFT
          case 17:  //HTBOTTOMRIGHT
            oMessage.Result = (IntPtr)15; //HTBOTTOM
            break;
        }
      }
    }

    private void tbSearch_TextChanged(object sender, EventArgs e)
    {
      if (bIgnore) return;

      string sSearch = this.tbSearch.Text;

      // Commas are removed because key lists are comma-separated; the caret goes back to the
      // comma's position and a default sound plays, e.g. "vo,l" becomes "vol" with the caret at 2.
      int iComma = sSearch.IndexOf(',');
      if (iComma >= 0)
      {
        // Key の , 区切り列挙と竸合するので
        sSearch = sSearch.Replace(",", "");
        bIgnore = true;
        this.tbSearch.Text = sSearch;
        this.tbSearch.Select(iComma, 0);
        bIgnore = false;
        Library.NativeMethods.PlaySound(".Default", IntPtr.Zero, Library.NativeMethods.SND.ASYNC | Library.NativeMethods.SND.NODEFAULT | Library.NativeMethods.SND.ALIAS);
      }

      // The stored search string drives SetVisibleDgv*, so it is saved before the grid is
      // re-filtered.
      if (bCmdKey)
      {
        oOther.SearchCmdKey = sSearch;
        SetVisibleDgvCmdKey();
      }
      else
      {
        oOther.SearchHotKey = sSearch;
        SetVisibleDgvHotKey();
      }

      SetTbSearch();
    }

    private void tbSearch_GotFocus(object sender, EventArgs e)
    {
      // 検索文字列に Focus があったらクリアー
      if ((bCmdKey ? oOther.SearchCmdKey : oOther.SearchHotKey) == "")
      {
        // When no search is stored, the placeholder is cleared on focus so typing starts empty.
        tbSearch.Text = "";
        tbSearch.ForeColor = oTbSearchColor;
      }
    }

    private void tbSearch_Leave(object sender, EventArgs e)
    {
      // Puts the placeholder back when the box is left empty.
      SetTbSearch();
    }

    private void cxMemory_CheckStateChanged(object sender, EventArgs e)
    {
      // Stores the three-state value per view; EndForm clears the search only for Unchecked.
      if (bIgnore) return;

      if (bCmdKey)
      {
        oOther.MemoSearchCmd = cxMemory.CheckState;
      }
      else
      {
        oOther.MemoSearchHot = cxMemory.CheckState;
      }
    }

    private void lbKeyTitle_DoubleClick(object sender, EventArgs e)
    {
      // Development environment only: toggles the command-name prefix on keys and redraws the
      // active grid.
      if (!EeSilent.bDevelopEnv) return;

      bShowCmd = !bShowCmd;
      if (bCmdKey)
      {
        UpdateDgvCmdKey();
      }
      else
      {
        UpdateDgvHotKey();
      }
    }

    /// <summary>
    /// OnMouseWheelA of the visible grid receives the event, so the wheel scrolls the grid even
    /// when the pointer is over the labels.
    /// </summary>
    private void fmCmdHotKey_MouseWheel(object sender, MouseEventArgs e)
    {
      (bCmdKey ? dgvCmdKey : dgvHotKey).OnMouseWheelA(e);
    }

    /// <summary>
    /// One help-list entry; lkKey is null for a family placeholder, which HelpString expands later.
    /// </summary>
    private class ClKeyList
    {
      internal int iCommand;
      internal List<Keys> lkKey;
    }

    /// <summary>
    /// Static run detection for numbered command families, filled by bSeries during sListKey and
    /// read by HelpString.
    /// </summary>
    private static class ClSeriesKey
    {
      /// <summary>
      /// iSeries counts how many members the current run has beyond its first; iaSeries, per
      /// family, holds at each run's start index the number of members that follow it in the run (0
      /// for a single member).
      /// </summary>
      internal static int iSeries;
      internal static int[] iaSeries;
      /// <summary>
      /// Maps the index of a family's first command to its iaSeries array; sListKey clears it on
      /// every call.
      /// </summary>
      internal static Dictionary<int, int[]> dcSeries = new Dictionary<int, int[]>();
      internal static List<Keys>[] lsKeys;
      internal static bool[] baWin;

      /// <summary>
      /// 連続キーを判定し、ヘルプリストに挿入
      /// </summary>
      /// <param name="iCmd"> EnumCmd </param>
      /// <param name="eFirst"> EnumCmd </param>
      /// <param name="eLast"> EnumCmd </param>
      /// <param name="loHelp"> 挿入リスト </param>
      /// <returns></returns>
      internal static bool bSeries(int iCmd, EnumCmd eFirst, EnumCmd eLast, List<ClKeyList> loHelp)
      {
        // Returns false for indexes outside the family, so sListKey goes on to the next family
        // test.
        if (iCmd < (int)eFirst || iCmd > (int)eLast)
        {
          return false;
        }
        // The first member starts a new iaSeries and queues the family's single placeholder entry.
        if (iCmd == (int)eFirst)
        {
          iaSeries = new int[((int)eLast) - (int)eFirst + 1];
          iSeries = 0;
          loHelp.Add(new ClKeyList { iCommand = iCmd, lkKey = null });
          return true;
        }

        List<Keys>[] lsCmdKey = lsKeys;
        // A member extends the run when it and its predecessor have exactly one key each and its
        // key value is the predecessor's plus one (e.g. D1 then D2); otherwise the finished run is
        // recorded at its start index, iCmd − first − iSeries − 1.
        if (lsCmdKey[iCmd].Count == 1 && lsCmdKey[iCmd - 1].Count == 1)
        {
          if (lsCmdKey[iCmd][0] == lsCmdKey[iCmd - 1][0] + 1)
            iSeries++;
        }
        else
        {
          iaSeries[iCmd - (int)eFirst - iSeries - 1] = iSeries;
          iSeries = 0;
        }

        // At the last member, the open run is recorded and the array is published. Example:
        // Channel0…Channel3 with keys D1, D2, D3 and none gives iaSeries [2,0,0,0].
        if (iCmd == (int)eLast)
        {
          iaSeries[iaSeries.Length - iSeries - 1] = iSeries;
          dcSeries.Add((int)eFirst, iaSeries);
        }

        return true;
      }

      internal static void HelpString(int iFirst, string sModSep, List<string> lsHelp)
      {
        List<Keys>[] lsCmdKey = lsKeys;
        string[] saCmd = Params.saCommand;
        int[] iaSeries = dcSeries[iFirst];
        int iCommon = 0;

        // A run start with iCommon > 0 produces one line, "first key～last key: first command～last
        // character of the last command", and its iCommon followers are skipped; single members
        // produce a line only when they have keys.
        for (int i = 0; i < iaSeries.Length; i++)
        {
          if (iCommon != 0)
          {
            iCommon--;
            continue;
          }
          int iCmd = i + iFirst;
          int iCount = lsCmdKey[iCmd].Count;
          iCommon = iaSeries[i];
          if (iCommon == 0)
          {
            if (iCount != 0)
            {
              lsHelp.Add(string.Format("{0}: {1}", fmCmdHotKey.sKeyString(true, lsCmdKey[iCmd], sModSep, false, baWin != null && baWin[iCmd]), saCmd[iCmd]));
            }
          }
          else
          {
            string sTail = saCmd[iCmd + iCommon];
            lsHelp.Add(string.Format("{0}～{1}: {2}～{3}", fmCmdHotKey.sKeyString(true, lsCmdKey[iCmd], sModSep, false, baWin != null && baWin[iCmd]), fmCmdHotKey.sKeyString(true, lsCmdKey[iCmd + iCommon], sModSep, true, false), saCmd[iCmd], sTail[sTail.Length - 1]));
          }
        }
      }
    }

    /// <summary>
    /// 指定した モディファイア付きのキーを文字列にして返す
    /// </summary>
    /// <param name="iIndex"></param>
    internal static string sCmdKeyString(int iIndex, string sSeparator = " + ", bool bIgnoreMod = false)
    {
      // Formats the command's whole key list, comma-separated, without the Win modifier.
      return sKeyString(true, oOther.CmdKey[iIndex], sSeparator, bIgnoreMod, false);
    }

    /// <summary>
    /// Key 配列をモディファイア付きの文字列にして返す
    /// </summary>
    /// <param name="leKey"> Empty 不可 </param>
    /// <param name="sModSep"> モディファイアキーの区切り文字 </param>
    /// <returns> 返値 </returns>
    private static string sKeyString(bool bCmd, List<Keys> leKey, string sModSep, bool bIgnoreMod, bool bWin)
    {
      // Each key is formatted by Library.Util.sKeyString, with modifiers stripped when bIgnoreMod
      // is set, and the results are joined with ", "; an empty list gives an empty string.
      int iCount = leKey.Count;
      string[] saKeyString = new string[iCount];
      for (int i = 0; i < iCount; i++)
      {
        Keys oKey = bIgnoreMod ? leKey[i] & Keys.KeyCode : leKey[i];
        saKeyString[i] = Library.Util.sKeyString(oKey, sModSep, bWin, true, false, false);
      }

      return String.Join(", ", saKeyString);
    }
  }
}
