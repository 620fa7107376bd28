/*
 * Keeps a capped in-memory table of timestamped log rows, shows them in a read-only grid filtered
 * by flag check boxes, and can also write each row as one line of a UTF-8 file in the application
 * data folder. The constructor builds the table and grid from the saved log settings, applies the
 * filter, and opens the file if file logging was on. The static Log method adds a row, drops the
 * oldest beyond the limit, scrolls, refreshes the title and writes the file line. Most state is
 * static and reached through oFmLog, so the form must be constructed before Log or WriteTitleBar
 * run. A user close only hides the window unless bCloseForm is set, and the right-click menu is
 * rebuilt on every opening and dispatched by item text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Library;
using static Library.Util;
using static System.Math;

namespace EeSilent
{
    internal class fmLog : Form
    {// Log画面 : Log[char]
        #region 共有資源
        private const string csDataSetName = "EeSilent";
        /// <summary>
        /// While false, a user close is turned into Hide in fmLog_FormClosing; only when it is
        /// true, or on another close reason, is the log file closed and the form allowed to close.
        /// </summary>
        internal static bool bCloseForm = false;
        static DataSet oDataSet = new DataSet(csDataSetName);
        static BindingSource oBindingSource = new BindingSource();
        /// <summary>
        /// Stays null until Log_DataSetting runs in the constructor, which is why Log and
        /// WriteTitleBar need the form to exist first.
        /// </summary>
        private static DataTable oDataTable;
        private const string csTableName = "Log";
        /// <summary>
        /// Parallel to oColType: index i gives each column's name and type. The same order is
        /// assumed by the ColWidth loop, by the cell indexes in sLogLine and by SetFilter, which
        /// reads index 1.
        /// </summary>
        private static string[] sColumnName = new string[] { "Date", "Flag", "Description", "Information", "State" };
        private static Type[] oColType = new Type[] { typeof(DateTime), typeof(EnumFlag), typeof(string),
                                               typeof(string), typeof(EnumState) };
        private const string csLastRow = "Last Row";
        private const string csLastRowOn = "●" + csLastRow;
        /// <summary>
        /// Held only in this static field and not written to settings, so it starts as true in each
        /// run.
        /// </summary>
        private static bool bLastRow = true;

        internal class StsLog
        {// この画面の行データ構成
            /// <summary>
            /// Fields mirror the five table columns in the same order.
            /// </summary>
            internal DateTime Date { get; set; } // 行が作られた日付時刻
            internal EnumFlag Flag { get; set; } // 担当操作
            internal string Log { get; set; } // 行項目1
            internal string Info { get; set; } // 行項目2
            internal EnumState State { get; set; } // Silentの一般状態
            internal StsLog(DateTime dtDate, EnumFlag eFlag, string sLog, string sInfo, EnumState eState)
            {// LogクラスをログDataTableに送る
                Date = dtDate;
                Flag = eFlag;
                Log = sLog;
                Info = sInfo;
                State = eState;
            }
        }

        internal static fmLog oFmLog = null; // (In fmBar.fmBar_Load) : フォーム省略形
        /// <summary>
        /// The log section of the shared settings; the handlers write filter, start and file
        /// choices straight into it.
        /// </summary>
        private static Params.VolSetgs.VolLog oVolLog;
        private Params.VolSetgs oSetgs = Params.oSetgs;
        /// <summary>
        /// Filled on WM_ENTERSIZEMOVE and read by WM_MOVING during the same drag.
        /// </summary>
        private NativeMethods.RECT oDisplayArea;
        #endregion
        #region 表示の制御
        private static Dictionary<CheckBox, EnumFlag> dcFlag; // フラグとメニュー群の対応表
        internal static bool bShown = false; // フォーム表示済み
        /// <summary>
        /// Set while the constructor loads controls from settings, so their CheckedChanged handlers
        /// return early instead of writing settings back or opening dialogs.
        /// </summary>
        private static bool bIgnore = false; // コードによる操作を無視する。
        #endregion
        #region データ出力
        /// <summary>
        /// A null value means file logging is off; Log and the close paths test it before use.
        /// </summary>
        internal static StreamWriter oLogFile = null;
        internal static string sLogPath; // Log fileのパス
        private const string csNoneLogFile = " - None -";
        internal static string sLogFile = csNoneLogFile; // Log file名
        private static Library.Util.Clock1Sec oClock1Sec = null;
        /// <summary>
        /// Starts as a bare file name, so the first save dialog gets no initial directory because
        /// GetDirectoryName returns "" for it.
        /// </summary>
        private static string sSaveFile; // ログのファイル保存専用
        #endregion
        #region 各種メソッド
        internal fmLog()
        {
            InitializeComponent();

            oFmLog = this; // (In fmBar..ctor) : この画面を共有資源に登録
            oVolLog = Params.oSetgs.oVolLog;
            sSaveFile = EeSilent.sMyName + ".log";

            if (!fmBar.loTopFont.Contains(this.Font))
                fmBar.loTopFont.Add(this.Font);

            // 設定ファイル ini を反映
            bIgnore = true;
            lbClock.Text = "";
            oClock1Sec = new Library.Util.Clock1Sec(tmClock, 100, 0.5);
            MinimumSize = this.Size; // デザイナで設定すると一部のコントロールが消えたように見える。
            // Manual start position is needed for the saved Bounds to take effect rather than the
            // default placement.
            if (oVolLog.LocSaved)
            {
                StartPosition = FormStartPosition.Manual;
                this.Bounds = oVolLog.Bounds;
            }
            dcFlag = new Dictionary<CheckBox, EnumFlag>()
            {
                { cxLogManual, EnumFlag.Manual },
                { cxLogSilent, EnumFlag.Silent },
                { cxLogAuto, EnumFlag.Auto },
                { cxLogPreset, EnumFlag.Preset },
                { cxLogExternal, EnumFlag.External },
                { cxLogOther, EnumFlag.Other },
                { cxLogProg, EnumFlag.Program },
            };
            // Each box is checked when its bit is set; for FlagView = Manual|Auto only those two
            // are checked. bIgnore keeps cxLog_CheckedChanged from running here, so the filter is
            // applied once further down.
            foreach (KeyValuePair<CheckBox, EnumFlag> kv in dcFlag)
                kv.Key.Checked = (oVolLog.FlagView & kv.Value) != 0;
            SetBtAllColor();

            // Log Data Set & Data Grid View
            Log_DataSetting();

            // A negative stored width means Fill mode with weight equal to its magnitude, e.g.
            // -2.5 gives FillWeight 2.5; otherwise it is a pixel width rounded, e.g. 120.6 gives
            // 121. The grid columns already exist from Log_DataSetting.
            for (int i = 0; i < sColumnName.Length; i++)
            {
                float fWidth = oVolLog.ColWidth[i];
                if (fWidth < 0f)
                {
                    dgvLog.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // FillWeightの値は 0.1～65535.9 です。
                    dgvLog.Columns[i].FillWeight = -fWidth;
                }
                else
                    dgvLog.Columns[i].Width = (int)Math.Round(fWidth);
            }
            // The grid shows day and time only; file and clipboard lines use their own fuller
            // formats.
            dgvLog.Columns[0].DefaultCellStyle.Format = "dd HH:mm:ss.fff";

            SetFilter(oVolLog.FlagView);

            cxStart.Checked = oVolLog.Start;
            cxLastRow.Checked = bLastRow;
            cxToFile.Checked = oVolLog.LogFile;
            if (EeSilent.bDevelopEnv) cxToFile.Visible = true;
            // bAsk is false, so an existing file is appended to without a prompt.
            if (oVolLog.LogFile) OpenLogFile(false);
            WriteTitleBar();
            // Cleared only after every control holds its saved value, so later user changes are
            // handled normally.
            bIgnore = false;
        }

        /// <summary>
        /// The path is always sMyName + ".log" under sAppData. The prompt appears only when bAsk is
        /// set and the file exists; its default button is the second (No), which keeps appending,
        /// while Yes truncates. On an exception a message is shown and sLogFile keeps its previous
        /// text.
        /// </summary>
        private void OpenLogFile(bool bAsk)
        {// (In ..., cxToFile_CheckedChanged) : Log fileを開く
            string sFile = EeSilent.sMyName + ".log";
            sLogPath = System.IO.Path.Combine(EeSilent.sAppData, sFile);
            bool bAppend = true;
            bool bExists = File.Exists(sLogPath);
            if (bAsk & bExists)
            {
                string sFileSize = Library.Util.sLucidSize(new FileInfo(sLogPath).Length, 1024d, 2, "バイト", "#,0");
                string sMessage = string.Format(
                    "既存の内容を破棄しますか。\n\n" +
                    "[はい] 上書き\n" +
                    "[いいえ] 末尾に追加記入\n\n" +
                    "{0}\n" +
                    "現在サイズは {1}", sLogPath, sFileSize);
                bAppend = (MsgBoxA.MBox(this, sMessage, MsgBoxA.MBBtns.YesNo,
                    MsgBoxA.MBIcon.Question, MsgBoxA.MBDBtn.Bt2) != DialogResult.Yes);
            }
            try
            {
                // 存在しなければ作る。追記モード。
                oLogFile = new StreamWriter(sLogPath, bAppend, Encoding.UTF8);
                sLogFile = sFile;
                // Records true only when an existing file was kept and extended.
                oVolLog.Append = (bExists & bAppend);
            }
            catch (Exception e)
            {
                MsgBoxA.MBox("Error: Log fileを初期化できません。\n" + e.Message);
                if (oLogFile != null) oLogFile.Close();
            }
        }

        /// <summary>
        /// Writes a timestamped marker line and closes. Any exception, including one from a null
        /// writer, is swallowed, and the fields are reset either way so the title shows " - None
        /// -".
        /// </summary>
        internal static void CloseLogFile()
        {// Log fileを閉じる
            try
            {
                // The embedded "\n" plus WriteLine's own newline leave a blank line after the
                // marker.
                oLogFile.WriteLine("{0:MM/dd HH:mm:ss.fff} --- CloseLogFile()\n", DateTime.Now);
                oLogFile.Close();
            }
            catch { }
            oLogFile = null;
            sLogFile = csNoneLogFile;
        }

        /// <summary>
        /// Reuses the open-file dialog with CheckFileExists off so a new name can be typed.
        /// Cancelling returns with sError empty. Lines follow grid order, which holds only rows
        /// passing the current filter, not the order of selection.
        /// </summary>
        private static void SaveLogFile(bool bAll, out string sError)
        {// dgvLog表示行を保存する。
            sError = "";
            oFmLog.openFileDialog.FileName = Path.GetFileName(sSaveFile);
            string sDir = Path.GetDirectoryName(sSaveFile);
            if (sDir != "")
                oFmLog.openFileDialog.InitialDirectory = sDir;
            oFmLog.openFileDialog.Title = "保存先を指定してください。";

            oFmLog.openFileDialog.CheckFileExists = false; // 無くてもいい
            oFmLog.openFileDialog.CheckPathExists = true;
            if (oFmLog.openFileDialog.ShowDialog(oFmLog) != DialogResult.OK) return;

            // 保存
            sSaveFile = oFmLog.openFileDialog.FileName;
            bool bExists = File.Exists(sSaveFile);
            // One slot more than the rows written; the last stays null and is written as an empty
            // line, so 3 rows give 3 lines plus an empty one.
            string[] sLines = new string[(bAll ? oFmLog.dgvLog.Rows.Count : oFmLog.dgvLog.SelectedRows.Count) + 1];
            int iRow = 0;
            for (int i = 0; i < oFmLog.dgvLog.Rows.Count; i++)
            {
                DataGridViewRow oRow = oFmLog.dgvLog.Rows[i];
                if (bAll || oRow.Selected)
                    sLines[iRow++] = sLogLine(oRow);
            }

            try
            {
                File.WriteAllLines(sSaveFile, sLines, Encoding.UTF8);
            }
            catch (Exception e)
            {
                // The wording depends on whether the file existed before the write.
                sError = "ファイルに書き込めませんでした。";
                if (!bExists)
                    sError = "ファイルを作成できませんでした。";
                sError = sError + "\n" + e.Message;
                return;
            }
        }

        /// <summary>
        /// Builds one tab-separated line from the five cells, with a full date such as 2024/01/05
        /// 13:02:07.250. When the flag text lists several names separated by ", ", they are joined
        /// with "|" instead, e.g. "Manual, Auto" becomes "Manual|Auto".
        /// </summary>
        private static string sLogLine(DataGridViewRow oRow)
        {
            DataGridViewCellCollection oCols = oRow.Cells;
            string[] sCol = new string[oCols.Count];
            int iCol = 0;
            sCol[iCol++] = ((DateTime)oCols[0].Value).ToString("yyyy/MM/dd HH:mm:ss.fff");
            sCol[iCol++] = ((EnumFlag)oCols[1].Value).ToString().Replace(", ", "|");
            sCol[iCol++] = oCols[2].Value.ToString();
            sCol[iCol++] = oCols[3].Value.ToString();
            sCol[iCol++] = ((EnumState)oCols[4].Value).ToString();
            return string.Join("\t", sCol);
        }

        /// <summary>
        /// Title reads name, "Log", selected/total/limit, then the file name, e.g. "... Log
        /// 1/250/500 - None -". The total counts table rows, including rows hidden by the filter.
        /// </summary>
        private static void WriteTitleBar()
        {
            oFmLog.Text = string.Format("{0} Log {1}/{2}/{3} {4}",
                EeSilent.sMyName, oFmLog.dgvLog.SelectedRows.Count, oDataTable.Rows.Count, oVolLog.LogMax,
                sLogFile);
        }

        /// <summary>
        /// Builds a BindingSource filter with one equality test per flag set in eView, skipping
        /// None and Mask, e.g. two flags give "(Flag = x) or (Flag = y)" with their integer values.
        /// A row matches only when its whole Flag value equals one listed value.
        /// </summary>
        private static void SetFilter(EnumFlag eView)
        {
            string sColFlag = sColumnName[1];
            List<string> sFilter = new List<string>();
            foreach (EnumFlag eFlag in Enum.GetValues(typeof(EnumFlag)))
            {
                switch (eFlag)
                {
                    case EnumFlag.None:
                    case EnumFlag.Mask: break;
                    default:
                        if ((eView & eFlag) != 0)
                            sFilter.Add("(" + sColFlag + " = " + ((int)eFlag) + ")");
                        break;
                }
            }
            string sFilterJoined = string.Join(" or ", sFilter.ToArray());
            // An empty expression would remove filtering, so with no flag chosen a fixed
            // comparison with 255 is used instead.
            if (sFilter.Count == 0) sFilterJoined = sColFlag + " = " + 255;
            oBindingSource.Filter = sFilterJoined;
        }

        internal static void Log(DateTime dtDate, EnumFlag eFlag, string sStatus, string sInfo, EnumState eState)
        {
            // Keeps the table at the limit by dropping the oldest row before adding: with LogMax
            // 500 and 500 rows, row 0 goes and the count stays 500. Only one row is dropped per
            // call, so a table already above the limit stays at its size.
            if (oDataTable.Rows.Count >= oVolLog.LogMax)
                oDataTable.Rows.RemoveAt(0);
            oDataTable.Rows.Add(dtDate, eFlag, sStatus, sInfo, eState);
            if (bLastRow) ScrollToLastRow();
            WriteTitleBar();
            // The grid row above is written even when file logging is off; the file part runs only
            // while a writer is open.
            if (oLogFile != null)
            {
                try
                {
                    if (sInfo == null) sInfo = "";
                    else
                    {// \r\n を \n に置き換え、さらに \n 以降を捨てる。
                        // Only the first line of sInfo is written, cut at the first '\r' or,
                        // failing that, the first '\n': "a\r\nb" becomes "a".
                        int iPos = sInfo.IndexOf('\r');
                        if (iPos < 0) iPos = sInfo.IndexOf('\n');
                        if (iPos >= 0) sInfo = sInfo.Substring(0, iPos);
                    }
                    oLogFile.WriteLine("{0:MM/dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}", dtDate, eFlag, sStatus, sInfo, eState);
                    // Flushing after each line keeps the file current if the process ends without
                    // CloseLogFile.
                    oLogFile.Flush();
                }
                catch (Exception e)
                {
                    // On a write failure the writer is closed and dropped, so later calls skip the
                    // file.
                    MsgBoxA.MBox("Error: Log fileに記入できません。閉じます。\n" + e.Message);
                    oLogFile.Close();
                    oLogFile = null;
                }
            }
        }

        private static void ScrollToLastRow()
        {
            // Every caller checks bLastRow first, so in practice this returns only for an empty
            // grid, where index -1 would be rejected.
            if (bLastRow & oFmLog.dgvLog.Rows.Count <= 0) return;
            oFmLog.dgvLog.FirstDisplayedScrollingRowIndex = oFmLog.dgvLog.Rows.Count - 1;
        }
        #endregion
        #region イベントハンドラ
        /// <summary>
        /// All seven flag check boxes share this handler; dcFlag maps the sender to its bit.
        /// </summary>
        private void cxLog_CheckedChanged(object sender, EventArgs e)
        {// (In InitializeComponent) : フィルタ表示を切り替える
            if (bIgnore) return;
            CheckBox cxFlagChecker = (CheckBox)sender;
            if (cxFlagChecker.Checked)
                oVolLog.FlagView |= dcFlag[cxFlagChecker];
            else
                oVolLog.FlagView &= (EnumFlag)(255 & ~(int)dcFlag[cxFlagChecker]);
            SetFilter(oVolLog.FlagView);
            if (bLastRow) ScrollToLastRow();
            SetBtAllColor();
        }

        private void fmLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, or bCloseForm set, fall through to a real close that ends file
            // logging and disposes the built menu items.
            if (e.CloseReason == CloseReason.UserClosing & !bCloseForm) {
                Hide();
                e.Cancel = true;
                return;
            }
            if (oLogFile != null) CloseLogFile();
            DisposeMenuItems(ctMenu);
        }
        private void fmLog_Load(object sender, EventArgs e)
        {
            if (oSetgs.oOther.AdjustPos)
                Library.Util.bAdjustLocation(this);
            if (fmBar.oFmBar != null)
            {
                this.Icon = fmBar.oFmBar.Icon;
                // The form itself takes the bar form's menu, while the grid keeps its own ctMenu
                // from the designer.
                this.ContextMenuStrip = fmBar.oFmBar.ctMenuStripFm;
            }
        }

        private void fmLog_Shown(object sender, EventArgs e)
        {
            EeSilent.SetUSERDATA(this.Handle, EUserData.fmLog);
            bShown = true;
        }

        /// <summary>
        /// If every box is checked, all are cleared; otherwise all are checked. Each change fires
        /// cxLog_CheckedChanged, so the filter is rebuilt once per box that actually changes.
        /// </summary>
        private void btAll_Click(object sender, EventArgs e)
        {// ボタン[All]の動作ルール
            bool bToggle = true;
            foreach (CheckBox cx in dcFlag.Keys)
                bToggle &= cx.Checked;
            foreach (CheckBox cx in dcFlag.Keys)
                cx.Checked = !bToggle;
            SetBtAllColor(!bToggle);
        }

        /// <summary>
        /// With no argument the state is read from the check boxes; the text turns red when any box
        /// is unchecked.
        /// </summary>
        private void SetBtAllColor(bool? bCheckedAll = null)
        {// Log値状態に応じて表示フラグ選択のボタンの文字色を変える
            bool bChecked = true;
            if (bCheckedAll == null)
            {
                foreach (CheckBox cx in dcFlag.Keys)
                    bChecked &= cx.Checked;
            }
            else
                bChecked = (bool)bCheckedAll;
            Color clCheck = EeSilent.oClrControlText;
            if (!(bool)bChecked) clCheck = Color.FromKnownColor(KnownColor.Red);
            btAll.ForeColor = clCheck;
        }

        private void fmLog_VisibleChanged(object sender, EventArgs e)
        {
            bool bVisible = Visible;
            if (bLastRow && bVisible) ScrollToLastRow();
            // The clock runs only while the window is visible, and its label is blanked when
            // hidden.
            tmClock.Enabled = bVisible;
            if (!bVisible) lbClock.Text = "";
        }

        [System.Security.Permissions.PermissionSetAttribute(
            System.Security.Permissions.SecurityAction.Demand,
            Name = "FullTrust")]
        protected override void WndProc(ref Message oMessage)
        {// Base Windows Messages
            const int WM_MOVING = 0x0216;
            const int WM_ENTERSIZEMOVE = 0x0231;
            switch ((uint)oMessage.Msg)
            {
                // LParam points to the proposed window rectangle; when adjusted it is written back
                // so Windows uses the corrected position, keeping the window inside oDisplayArea.
                case WM_MOVING:
                    if (Params.oSetgs.oOther.KeepInArea)
                    {
                        NativeMethods.RECT oRect = (NativeMethods.RECT)Marshal.PtrToStructure(oMessage.LParam, typeof(NativeMethods.RECT));
                        if (Util.bAdjustLocation(ref oRect, this.Size, oDisplayArea))
                            Marshal.StructureToPtr(oRect, oMessage.LParam, true);
                    }
                    break;
                // Sent once as a move or resize begins, so the allowed area is fixed for that
                // drag: the whole screen when TopMost, else its working area.
                case WM_ENTERSIZEMOVE:
                    Screen oScreen = Screen.FromControl(this);
                    Rectangle oRectangle = Util.BoundsToExtend(this, this.TopMost ? oScreen.Bounds : oScreen.WorkingArea);
                    oDisplayArea.Left = oRectangle.Left;
                    oDisplayArea.Right = oRectangle.Right;
                    oDisplayArea.Top = oRectangle.Top;
                    oDisplayArea.Bottom = oRectangle.Bottom;
                    break;
            }
            base.WndProc(ref oMessage);
        }

        private void ctMenu_Opening(object sender, CancelEventArgs e)
        {// ctMenu メニューを食う
            // Cancel is cleared so the menu opens even if the event arrived cancelled, as WinForms
            // does for a strip with no items.
            e.Cancel = false;
            DisposeMenuItems(ctMenu);
            int iRows = dgvLog.Rows.Count;
            int iSelRows = dgvLog.SelectedRows.Count;
            // Items are enabled from the current counts; the two range deletions need exactly one
            // selected row. Their texts must match the case labels in ctMenu_ItemClicked.
            AddMenuItem(ctMenu, "選択行をコピー", "C", null, (iSelRows > 0), false);
            AddMenuItem(ctMenu, "全行削除", "A", null, (iRows > 0), false);
            AddMenuItem(ctMenu, "選択行を削除", "S", null, (iSelRows > 0), false);
            bool b = (iSelRows == 1);
            AddMenuItem(ctMenu, "選択行以前を削除", "B", null, b, false);
            AddMenuItem(ctMenu, "選択行以降を削除", "F", null, b, false);
            AddMenuItem(ctMenu, "全行をファイルに保存", "D", null, (iRows > 0), false, true);
            AddMenuItem(ctMenu, "選択行をファイルに保存", "E", null, (iSelRows > 0), false);
            AddMenuItem(ctMenu, "選択を反転", "I",null, true, false, true);
            AddMenuItem(ctMenu, "設定画面を表示", "R", null, (iRows > 0), false, true);
            AddMenuItem(ctMenu, "終了", "X", null, true, false);
            if (EeSilent.bDevelopEnv)
                AddMenuItem(ctMenu, "Debug", "G", null, true, false, true);
        }

        private void ctMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ctMenu.Close();
            char chKey;
            string sClicked = fmBar.sSplitClicked(e, out chKey);
            string sError = "";
            bool bTitle = true;
            int iRows = dgvLog.Rows.Count;
            int iSelRows = dgvLog.SelectedRows.Count;
            // Index of the first selected row, used only by the cases that require exactly one
            // selection.
            int iIndex = (iSelRows > 0) ? dgvLog.SelectedRows[0].Index : -1;
            switch (sClicked)
            {
                case "選択行をコピー":
                    // The extra null slot joins as an empty string, so two rows copy as
                    // "row1\r\nrow2\r\n".
                    string[] sCel = new string[iSelRows + 1];
                    int j = 0;
                    for (int i = 0; i < iRows; i++)
                    {
                        DataGridViewRow oRow = dgvLog.Rows[i];
                        if (oRow.Selected) sCel[j++] = sLogLine(oRow);
                    }
                    Util.bWriteToClipboard(string.Join("\r\n", sCel));
                    break;
                case "全行削除":
                    oDataTable.Rows.Clear();
                    break;
                case "選択行を削除":
                    // Indices run from last to first so removing a row does not shift the index of
                    // rows still to be checked. Each grid row removes the table row behind it, so
                    // filtering or sorting of the grid does not change which rows go.
                    for (int i = 0; i < iRows; i++)
                    {
                        j = iRows - i - 1;
                        if (dgvLog.Rows[j].Selected) oDataTable.Rows.Remove(((DataRowView)dgvLog.Rows[j].DataBoundItem).Row);
                    }
                    dgvLog.ClearSelection();
                    break;
                case "選択行以前を削除":
                    if (iSelRows != 1) return;
                    // Walks down from the selected row so earlier grid indexes stay valid; with
                    // index 3, grid rows 3, 2, 1 and 0 go. Rows hidden by the filter are not in
                    // the grid and remain.
                    for (int i = iIndex; i >= 0; i--)
                        oDataTable.Rows.Remove(((DataRowView)dgvLog.Rows[i].DataBoundItem).Row);
                    dgvLog.ClearSelection();
                    break;
                case "選択行以降を削除":
                    if (iSelRows != 1) return;
                    // From the last grid row down to the selected one; with 10 rows and index 3,
                    // rows 9 to 3 go, seven in all.
                    for (int i = iRows-1; i >= iIndex; i--)
                        oDataTable.Rows.Remove(((DataRowView)dgvLog.Rows[i].DataBoundItem).Row);
                    dgvLog.ClearSelection();
                    break;
                case "全行をファイルに保存":
                    SaveLogFile(true, out sError);
                    // Saving changes no rows or selection, so the title is left as is.
                    bTitle = false;
                    break;
                case "選択行をファイルに保存":
                    SaveLogFile(false, out sError);
                    bTitle = false;
                    break;
                case "選択を反転":
                    for (int i = 0; i < iRows; i++)
                        dgvLog.Rows[i].Selected = !dgvLog.Rows[i].Selected;
                    break;
                case "設定画面を表示":
                    fmPreference.oFmPref.ShowPreference(EPref.Current);
                    bTitle = false;
                    break;
                case "終了":
                    fmBar.eCloseRequest = EnumCloseRequest.IniUpdate;
                    fmBar.oFmBar.Close();
                    bTitle = false;
                    break;
                case "":
                    break;
                case "Debug":
                    string sDebug = string.Format("DEBUG", oSetgs.oVolView, oSetgs.oVolNum, oSetgs.oVolMeter,
                        oSetgs.oVolLog, oSetgs.oOther, oSetgs.oHotKeyRecover,
                        fmBar.oFmBar, fmMeter.oFmMeter, fmPreference.oFmPref);
                    break;
                default:
                    sError = "未定義のメニュー項目を検出しました。 sClicked: " + sClicked;
                    break;
            }
            // One error box after the switch covers save failures and unknown items.
            if (sError != "")
                MsgBoxA.MBox("Error in " + Util.sMethodName() + ":\n" + sError);
            if (bTitle) WriteTitleBar();
        }

        private void dgvLog_SelectionChanged(object sender, EventArgs e)
        {
            WriteTitleBar();
        }

        /// <summary>
        /// Stores the choice in settings; checking opens the file with the overwrite prompt unless
        /// already open, unchecking closes it.
        /// </summary>
        private void cxToFile_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            bool bVal = cxToFile.Checked;
            oVolLog.LogFile = bVal;
            if (bVal)
            {
                if (oLogFile == null) OpenLogFile(true);
            }
            else
            {
                if (oLogFile != null) CloseLogFile();
            }
            WriteTitleBar();
        }

        private void cxStart_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            // Only stored in settings; nothing else here reads it.
            oVolLog.Start = cxStart.Checked;
        }

        private void cxLastRow_CheckedChanged(object sender, EventArgs e)
        {
            if (bIgnore) return;
            // Kept in memory only; turning it on scrolls at once.
            bLastRow = cxLastRow.Checked;
            if (bLastRow) ScrollToLastRow();
        }

        private void tmClock_Tick(object sender, EventArgs e)
        {
            // Fires every 1000 ms while visible, per the designer interval.
            lbClock.Text = oClock1Sec.ClockNow.ToString("dd HH:mm:ss");
        }

        /// <summary>
        /// KeyPreview lets the form see keys first; Up and Down are left to the grid for row
        /// movement, and every other key goes to the bar form's handler.
        /// </summary>
        private void fmLog_KeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyData)
            {
                case Keys.Up:
                case Keys.Down:
                    break;
                default:
                    fmBar.oFmBar.fmBar_KeyDown(sender, e);
                    break;
            }
        }

        private void fmLog_KeyUp(object sender, KeyEventArgs e)
        {
            fmBar.oFmBar.fmBar_KeyUp(sender, e);
        }

        private void fmLog_ResizeEnd(object sender, EventArgs e)
        {
        }
        #endregion
        #region oDataTable の割り当て
        /// <summary>
        /// Binding through the DataSet and member name lets the BindingSource Filter act on the
        /// grid. The grid generates its columns in table order, which the width loop and sLogLine
        /// indexes rely on.
        /// </summary>
        private void Log_DataSetting()
        {
            oDataTable = oDataSet.Tables.Add(csTableName);
            // DataColumn.Add()
            for (int i = 0; i < sColumnName.Length; i++)
                oDataTable.Columns.Add(sColumnName[i], oColType[i]);

            // Data Set
            oBindingSource.DataSource = oDataSet;
            oBindingSource.DataMember = csTableName;

            // 表示
            dgvLog.DataSource = oBindingSource;
        }
        #endregion
        #region デザイナ
        private IContainer components = null;
        private CheckBox cxLogPreset;
        private CheckBox cxLogExternal;
        private CheckBox cxLogSilent;
        private CheckBox cxLogManual;
        private CheckBox cxLogAuto;
        private CheckBox cxLogOther;
        private CheckBox cxLogProg;
        private Button btAll;
        internal DataGridView dgvLog;
        private ContextMenuStrip ctMenu;
        private ToolStripMenuItem dummyToolStripMenuItem;
        private OpenFileDialog openFileDialog;
        private CheckBox cxToFile;
        private CheckBox cxStart;
        private CheckBox cxLastRow;
        private Label lbClock;
        private Timer tmClock;
        private ToolTip ttToolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets KeyPreview so the key handlers above run, and gives ctMenu a placeholder item that
        /// ctMenu_Opening replaces with the real items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cxLogPreset = new CheckBox();
            this.cxLogExternal = new CheckBox();
            this.cxLogSilent = new CheckBox();
            this.cxLogManual = new CheckBox();
            this.cxLogAuto = new CheckBox();
            this.dgvLog = new DataGridView();
            this.ctMenu = new ContextMenuStrip(this.components);
            this.dummyToolStripMenuItem = new ToolStripMenuItem();
            this.cxLogOther = new CheckBox();
            this.cxLogProg = new CheckBox();
            this.btAll = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.cxToFile = new CheckBox();
            this.cxStart = new CheckBox();
            this.cxLastRow = new CheckBox();
            this.lbClock = new Label();
            this.tmClock = new Timer(this.components);
            this.ttToolTip = new ToolTip(this.components);
            ((ISupportInitialize)(this.dgvLog)).BeginInit();
            this.ctMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cxLogPreset
            // 
            this.cxLogPreset.AutoSize = true;
            this.cxLogPreset.Location = new Point(133, 3);
            this.cxLogPreset.Margin = new Padding(0);
            this.cxLogPreset.Name = "cxLogPreset";
            this.cxLogPreset.Size = new Size(64, 22);
            this.cxLogPreset.TabIndex = 2;
            this.cxLogPreset.Text = "Preset";
            this.cxLogPreset.UseVisualStyleBackColor = true;
            this.cxLogPreset.CheckedChanged += new EventHandler(this.cxLog_CheckedChanged);
            // 
            // cxLogExternal
            // 
            this.cxLogExternal.AutoSize = true;
            this.cxLogExternal.Location = new Point(251, 3);
            this.cxLogExternal.Margin = new Padding(0);
            this.cxLogExternal.Name = "cxLogExternal";
            this.cxLogExternal.Size = new Size(46, 22);
            this.cxLogExternal.TabIndex = 4;
            this.cxLogExternal.Text = "Ext";
            this.cxLogExternal.UseVisualStyleBackColor = true;
            this.cxLogExternal.CheckedChanged += new EventHandler(this.cxLog_CheckedChanged);
            // 
            // cxLogSilent
            // 
            this.cxLogSilent.AutoSize = true;
            this.cxLogSilent.Location = new Point(73, 3);
            this.cxLogSilent.Margin = new Padding(0);
            this.cxLogSilent.Name = "cxLogSilent";
            this.cxLogSilent.Size = new Size(60, 22);
            this.cxLogSilent.TabIndex = 1;
            this.cxLogSilent.Text = "Silent";
            this.cxLogSilent.UseVisualStyleBackColor = true;
            this.cxLogSilent.CheckedChanged += new EventHandler(this.cxLog_CheckedChanged);
            // 
            // cxLogManual
            // 
            this.cxLogManual.AutoSize = true;
            this.cxLogManual.Location = new Point(5, 3);
            this.cxLogManual.Margin = new Padding(0);
            this.cxLogManual.Name = "cxLogManual";
            this.cxLogManual.Size = new Size(68, 22);
            this.cxLogManual.TabIndex = 0;
            this.cxLogManual.Text = "Manual";
            this.cxLogManual.UseVisualStyleBackColor = true;
            this.cxLogManual.CheckedChanged += new EventHandler(this.cxLog_CheckedChanged);
            // 
            // cxLogAuto
            // 
            this.cxLogAuto.AutoSize = true;
            this.cxLogAuto.Location = new Point(197, 3);
            this.cxLogAuto.Margin = new Padding(0);
            this.cxLogAuto.Name = "cxLogAuto";
            this.cxLogAuto.Size = new Size(54, 22);
            this.cxLogAuto.TabIndex = 3;
            this.cxLogAuto.Text = "Auto";
            this.cxLogAuto.UseVisualStyleBackColor = true;
            this.cxLogAuto.CheckedChanged += new EventHandler(this.cxLog_CheckedChanged);
            // 
            // dgvLog
            // 
            this.dgvLog.AllowUserToAddRows = false;
            this.dgvLog.AllowUserToDeleteRows = false;
            this.dgvLog.AllowUserToResizeRows = false;
            this.dgvLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvLog.BackgroundColor = SystemColors.Control;
            this.dgvLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLog.ContextMenuStrip = this.ctMenu;
            this.dgvLog.Location = new Point(0, 48);
            this.dgvLog.Margin = new Padding(0);
            this.dgvLog.Name = "dgvLog";
            this.dgvLog.ReadOnly = true;
            this.dgvLog.RowHeadersVisible = false;
            this.dgvLog.RowTemplate.Height = 21;
            this.dgvLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLog.Size = new Size(447, 90);
            this.dgvLog.StandardTab = true;
            this.dgvLog.TabIndex = 11;
            this.dgvLog.SelectionChanged += new EventHandler(this.dgvLog_SelectionChanged);
            // 
            // ctMenu
            // 
            this.ctMenu.Items.AddRange(new ToolStripItem[] { this.dummyToolStripMenuItem });
            this.ctMenu.Name = "ctMenu";
            this.ctMenu.Size = new Size(116, 26);
            this.ctMenu.Opening += new CancelEventHandler(this.ctMenu_Opening);
            this.ctMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.ctMenu_ItemClicked);
            // 
            // dummyToolStripMenuItem
            // 
            this.dummyToolStripMenuItem.Name = "dummyToolStripMenuItem";
            this.dummyToolStripMenuItem.Size = new Size(115, 22);
            this.dummyToolStripMenuItem.Text = "Dummy";
            // 
            // cxLogOther
            // 
            this.cxLogOther.AutoSize = true;
            this.cxLogOther.Location = new Point(297, 3);
            this.cxLogOther.Margin = new Padding(0);
            this.cxLogOther.Name = "cxLogOther";
            this.cxLogOther.Size = new Size(60, 22);
            this.cxLogOther.TabIndex = 5;
            this.cxLogOther.Text = "Other";
            this.cxLogOther.UseVisualStyleBackColor = true;
            this.cxLogOther.CheckedChanged += new EventHandler(this.cxLog_CheckedChanged);
            // 
            // cxLogProg
            // 
            this.cxLogProg.AutoSize = true;
            this.cxLogProg.Location = new Point(357, 3);
            this.cxLogProg.Margin = new Padding(0);
            this.cxLogProg.Name = "cxLogProg";
            this.cxLogProg.Size = new Size(53, 22);
            this.cxLogProg.TabIndex = 6;
            this.cxLogProg.Text = "Prog";
            this.cxLogProg.UseVisualStyleBackColor = true;
            this.cxLogProg.CheckedChanged += new EventHandler(this.cxLog_CheckedChanged);
            // 
            // btAll
            // 
            this.btAll.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btAll.Font = new Font("Meiryo UI", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btAll.Location = new Point(412, 2);
            this.btAll.Name = "btAll";
            this.btAll.Size = new Size(33, 23);
            this.btAll.TabIndex = 7;
            this.btAll.Text = "All";
            this.ttToolTip.SetToolTip(this.btAll, "左側の表示選択チェック・ボックスをまとめて設定します。");
            this.btAll.UseVisualStyleBackColor = true;
            this.btAll.Click += new EventHandler(this.btAll_Click);
            // 
            // cxToFile
            // 
            this.cxToFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cxToFile.AutoSize = true;
            this.cxToFile.ForeColor = SystemColors.HotTrack;
            this.cxToFile.Location = new Point(308, 25);
            this.cxToFile.Margin = new Padding(0);
            this.cxToFile.Name = "cxToFile";
            this.cxToFile.Size = new Size(61, 22);
            this.cxToFile.TabIndex = 9;
            this.cxToFile.Text = "ToFile";
            this.ttToolTip.SetToolTip(this.cxToFile, "履歴をファイル EeSilent.log に記録します。\r\n場所は ini ファイルと同じです。");
            this.cxToFile.UseVisualStyleBackColor = true;
            this.cxToFile.CheckedChanged += new EventHandler(this.cxToFile_CheckedChanged);
            // 
            // cxStart
            // 
            this.cxStart.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cxStart.AutoSize = true;
            this.cxStart.ForeColor = SystemColors.HotTrack;
            this.cxStart.Location = new Point(250, 25);
            this.cxStart.Margin = new Padding(0);
            this.cxStart.Name = "cxStart";
            this.cxStart.Size = new Size(57, 22);
            this.cxStart.TabIndex = 8;
            this.cxStart.Text = "Start";
            this.ttToolTip.SetToolTip(this.cxStart, "起動直後から履歴を有効にします。");
            this.cxStart.UseVisualStyleBackColor = true;
            this.cxStart.CheckedChanged += new EventHandler(this.cxStart_CheckedChanged);
            // 
            // cxLastRow
            // 
            this.cxLastRow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cxLastRow.AutoSize = true;
            this.cxLastRow.ForeColor = SystemColors.HotTrack;
            this.cxLastRow.Location = new Point(370, 25);
            this.cxLastRow.Margin = new Padding(0);
            this.cxLastRow.Name = "cxLastRow";
            this.cxLastRow.Size = new Size(77, 22);
            this.cxLastRow.TabIndex = 10;
            this.cxLastRow.Text = "LastRow";
            this.ttToolTip.SetToolTip(this.cxLastRow, "最新の履歴を確認できるように、履歴が記入されたら\r\n最終行にスクロールします。");
            this.cxLastRow.UseVisualStyleBackColor = true;
            this.cxLastRow.CheckedChanged += new EventHandler(this.cxLastRow_CheckedChanged);
            // 
            // lbClock
            // 
            this.lbClock.AutoSize = true;
            this.lbClock.Location = new Point(2, 27);
            this.lbClock.Name = "lbClock";
            this.lbClock.Size = new Size(90, 18);
            this.lbClock.TabIndex = 12;
            this.lbClock.Text = "dd HH:mm:ss";
            // 
            // tmClock
            // 
            this.tmClock.Interval = 1000;
            this.tmClock.Tick += new EventHandler(this.tmClock_Tick);
            // 
            // fmLog
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(447, 138);
            this.Controls.Add(this.lbClock);
            this.Controls.Add(this.cxStart);
            this.Controls.Add(this.btAll);
            this.Controls.Add(this.cxLastRow);
            this.Controls.Add(this.cxToFile);
            this.Controls.Add(this.dgvLog);
            this.Controls.Add(this.cxLogManual);
            this.Controls.Add(this.cxLogProg);
            this.Controls.Add(this.cxLogSilent);
            this.Controls.Add(this.cxLogPreset);
            this.Controls.Add(this.cxLogOther);
            this.Controls.Add(this.cxLogAuto);
            this.Controls.Add(this.cxLogExternal);
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "fmLog";
            this.Text = "fmLog";
            this.FormClosing += new FormClosingEventHandler(this.fmLog_FormClosing);
            this.Load += new EventHandler(this.fmLog_Load);
            this.Shown += new EventHandler(this.fmLog_Shown);
            this.ResizeEnd += new EventHandler(this.fmLog_ResizeEnd);
            this.VisibleChanged += new EventHandler(this.fmLog_VisibleChanged);
            this.KeyDown += new KeyEventHandler(this.fmLog_KeyDown);
            this.KeyUp += new KeyEventHandler(this.fmLog_KeyUp);
            ((ISupportInitialize)(this.dgvLog)).EndInit();
            this.ctMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
