namespace EeSilent
{
  internal partial class fmCmdHotKey
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      this.dgvCmdKey = new Library.DataGridViewA();
      this.dgvCmdKeyColCmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvCmdKeyColKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvCmdKeyColNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lbCmdKey = new System.Windows.Forms.Label();
      this.btDefult = new System.Windows.Forms.Button();
      this.cxOnly = new System.Windows.Forms.CheckBox();
      this.dgvHotKey = new Library.DataGridViewA();
      this.dgvHotKeyColCmd = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvHotKeyColKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvHotKeyColWin = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.dgvHotKeyColNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lbHotKey = new System.Windows.Forms.Label();
      this.cxHotShowBar = new System.Windows.Forms.CheckBox();
      this.lbHotKeyTitle = new System.Windows.Forms.Label();
      this.lbCmdKeyTitle = new System.Windows.Forms.Label();
      this.btHelp = new System.Windows.Forms.Button();
      this.tbSearch = new System.Windows.Forms.TextBox();
      this.cxMemory = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.dgvCmdKey)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvHotKey)).BeginInit();
      this.SuspendLayout();
      // 
      // dgvCmdKey
      // 
      this.dgvCmdKey.AllowUserToAddRows = false;
      this.dgvCmdKey.AllowUserToDeleteRows = false;
      this.dgvCmdKey.AllowUserToResizeRows = false;
      this.dgvCmdKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
      this.dgvCmdKey.BackgroundColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvCmdKey.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvCmdKey.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvCmdKey.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvCmdKeyColCmd,
            this.dgvCmdKeyColKey,
            this.dgvCmdKeyColNo});
      this.dgvCmdKey.EnableHeadersVisualStyles = false;
      this.dgvCmdKey.ImeMode = System.Windows.Forms.ImeMode.Off;
      this.dgvCmdKey.Location = new System.Drawing.Point(8, 107);
      this.dgvCmdKey.MultiSelect = false;
      this.dgvCmdKey.Name = "dgvCmdKey";
      this.dgvCmdKey.ReadOnly = true;
      this.dgvCmdKey.RowHeadersVisible = false;
      this.dgvCmdKey.RowTemplate.Height = 21;
      this.dgvCmdKey.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvCmdKey.Size = new System.Drawing.Size(434, 150);
      this.dgvCmdKey.StandardTab = true;
      this.dgvCmdKey.TabIndex = 6;
      this.dgvCmdKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCmdKey_KeyDown);
      this.dgvCmdKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvCmdKey_KeyUp);
      this.dgvCmdKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dgvCmdKey_PreviewKeyDown);
      // 
      // dgvCmdKeyColCmd
      // 
      dataGridViewCellStyle2.Format = "N0";
      dataGridViewCellStyle2.NullValue = null;
      this.dgvCmdKeyColCmd.DefaultCellStyle = dataGridViewCellStyle2;
      this.dgvCmdKeyColCmd.HeaderText = "コマンド";
      this.dgvCmdKeyColCmd.Name = "dgvCmdKeyColCmd";
      this.dgvCmdKeyColCmd.ReadOnly = true;
      this.dgvCmdKeyColCmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dgvCmdKeyColCmd.Width = 160;
      // 
      // dgvCmdKeyColKey
      // 
      this.dgvCmdKeyColKey.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dgvCmdKeyColKey.HeaderText = "キー";
      this.dgvCmdKeyColKey.Name = "dgvCmdKeyColKey";
      this.dgvCmdKeyColKey.ReadOnly = true;
      this.dgvCmdKeyColKey.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvCmdKeyColKey.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // dgvCmdKeyColNo
      // 
      this.dgvCmdKeyColNo.HeaderText = "No";
      this.dgvCmdKeyColNo.Name = "dgvCmdKeyColNo";
      this.dgvCmdKeyColNo.ReadOnly = true;
      this.dgvCmdKeyColNo.Visible = false;
      // 
      // lbCmdKey
      // 
      this.lbCmdKey.AutoSize = true;
      this.lbCmdKey.Location = new System.Drawing.Point(9, 36);
      this.lbCmdKey.Margin = new System.Windows.Forms.Padding(3);
      this.lbCmdKey.Name = "lbCmdKey";
      this.lbCmdKey.Size = new System.Drawing.Size(423, 36);
      this.lbCmdKey.TabIndex = 1;
      this.lbCmdKey.Text = "対象を選択してキーを押すと、そのキーが追加されます。\r\n新たに設定し直す場合は［Enter］を押してクリアしてからキーを押します。";
      // 
      // btDefult
      // 
      this.btDefult.AutoSize = true;
      this.btDefult.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.btDefult.Location = new System.Drawing.Point(8, 76);
      this.btDefult.Margin = new System.Windows.Forms.Padding(0);
      this.btDefult.Name = "btDefult";
      this.btDefult.Size = new System.Drawing.Size(78, 28);
      this.btDefult.TabIndex = 2;
      this.btDefult.Text = "既定に戻す";
      this.btDefult.UseVisualStyleBackColor = true;
      this.btDefult.Click += new System.EventHandler(this.btDefault_Click);
      // 
      // cxOnly
      // 
      this.cxOnly.AutoSize = true;
      this.cxOnly.Location = new System.Drawing.Point(262, 80);
      this.cxOnly.Name = "cxOnly";
      this.cxOnly.Size = new System.Drawing.Size(123, 22);
      this.cxOnly.TabIndex = 4;
      this.cxOnly.Text = "設定済みだけ表示";
      this.cxOnly.UseVisualStyleBackColor = false;
      this.cxOnly.CheckedChanged += new System.EventHandler(this.cxOnly_CheckedChanged);
      // 
      // dgvHotKey
      // 
      this.dgvHotKey.AllowUserToAddRows = false;
      this.dgvHotKey.AllowUserToDeleteRows = false;
      this.dgvHotKey.AllowUserToResizeRows = false;
      this.dgvHotKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
      this.dgvHotKey.BackgroundColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlLight;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvHotKey.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dgvHotKey.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvHotKey.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvHotKeyColCmd,
            this.dgvHotKeyColKey,
            this.dgvHotKeyColWin,
            this.dgvHotKeyColNo});
      this.dgvHotKey.EnableHeadersVisualStyles = false;
      this.dgvHotKey.Location = new System.Drawing.Point(8, 107);
      this.dgvHotKey.MultiSelect = false;
      this.dgvHotKey.Name = "dgvHotKey";
      this.dgvHotKey.RowHeadersVisible = false;
      this.dgvHotKey.RowTemplate.Height = 21;
      this.dgvHotKey.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvHotKey.Size = new System.Drawing.Size(434, 128);
      this.dgvHotKey.StandardTab = true;
      this.dgvHotKey.TabIndex = 6;
      this.dgvHotKey.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHotKey_CellValueChanged);
      this.dgvHotKey.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvHotKey_CurrentCellDirtyStateChanged);
      this.dgvHotKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvHotKey_KeyDown);
      this.dgvHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvHotKey_KeyUp);
      this.dgvHotKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dgvHotKey_PreviewKeyDown);
      // 
      // dgvHotKeyColCmd
      // 
      dataGridViewCellStyle4.Format = "N0";
      dataGridViewCellStyle4.NullValue = null;
      this.dgvHotKeyColCmd.DefaultCellStyle = dataGridViewCellStyle4;
      this.dgvHotKeyColCmd.HeaderText = "コマンド";
      this.dgvHotKeyColCmd.Name = "dgvHotKeyColCmd";
      this.dgvHotKeyColCmd.ReadOnly = true;
      this.dgvHotKeyColCmd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dgvHotKeyColCmd.Width = 160;
      // 
      // dgvHotKeyColKey
      // 
      this.dgvHotKeyColKey.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dgvHotKeyColKey.HeaderText = "キー";
      this.dgvHotKeyColKey.Name = "dgvHotKeyColKey";
      this.dgvHotKeyColKey.ReadOnly = true;
      this.dgvHotKeyColKey.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvHotKeyColKey.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // dgvHotKeyColWin
      // 
      this.dgvHotKeyColWin.HeaderText = "Win";
      this.dgvHotKeyColWin.Name = "dgvHotKeyColWin";
      this.dgvHotKeyColWin.Width = 50;
      // 
      // dgvHotKeyColNo
      // 
      this.dgvHotKeyColNo.HeaderText = "No";
      this.dgvHotKeyColNo.Name = "dgvHotKeyColNo";
      this.dgvHotKeyColNo.Visible = false;
      // 
      // lbHotKey
      // 
      this.lbHotKey.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.lbHotKey.Location = new System.Drawing.Point(9, 36);
      this.lbHotKey.Margin = new System.Windows.Forms.Padding(3);
      this.lbHotKey.Name = "lbHotKey";
      this.lbHotKey.Size = new System.Drawing.Size(433, 36);
      this.lbHotKey.TabIndex = 1;
      this.lbHotKey.Text = "対象を選択してキーを直接押します。\u3000解除は［Enter］を押します。\r\nこのダイアログ表示中は EeSilent のホットキーは無効になっています。 ";
      // 
      // cxHotShowBar
      // 
      this.cxHotShowBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cxHotShowBar.AutoSize = true;
      this.cxHotShowBar.Location = new System.Drawing.Point(8, 241);
      this.cxHotShowBar.Margin = new System.Windows.Forms.Padding(0);
      this.cxHotShowBar.Name = "cxHotShowBar";
      this.cxHotShowBar.Size = new System.Drawing.Size(243, 22);
      this.cxHotShowBar.TabIndex = 7;
      this.cxHotShowBar.Text = "ホットキー実行時は音量バーを表示する";
      this.cxHotShowBar.UseVisualStyleBackColor = true;
      this.cxHotShowBar.Visible = false;
      this.cxHotShowBar.CheckedChanged += new System.EventHandler(this.cxHotShowBar_CheckedChanged);
      // 
      // lbHotKeyTitle
      // 
      this.lbHotKeyTitle.AutoSize = true;
      this.lbHotKeyTitle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      this.lbHotKeyTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbHotKeyTitle.Location = new System.Drawing.Point(8, 8);
      this.lbHotKeyTitle.Margin = new System.Windows.Forms.Padding(3);
      this.lbHotKeyTitle.Name = "lbHotKeyTitle";
      this.lbHotKeyTitle.Size = new System.Drawing.Size(370, 20);
      this.lbHotKeyTitle.TabIndex = 0;
      this.lbHotKeyTitle.Text = "他のアプリケーション実行中でも操作できるキーを割り当てます。";
      this.lbHotKeyTitle.DoubleClick += new System.EventHandler(this.lbKeyTitle_DoubleClick);
      // 
      // lbCmdKeyTitle
      // 
      this.lbCmdKeyTitle.AutoSize = true;
      this.lbCmdKeyTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbCmdKeyTitle.Location = new System.Drawing.Point(8, 8);
      this.lbCmdKeyTitle.Margin = new System.Windows.Forms.Padding(3);
      this.lbCmdKeyTitle.Name = "lbCmdKeyTitle";
      this.lbCmdKeyTitle.Size = new System.Drawing.Size(394, 20);
      this.lbCmdKeyTitle.TabIndex = 0;
      this.lbCmdKeyTitle.Text = "調節バーやメータがアクティブな状態で操作するキーを割り当てます。";
      this.lbCmdKeyTitle.DoubleClick += new System.EventHandler(this.lbKeyTitle_DoubleClick);
      // 
      // btHelp
      // 
      this.btHelp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.btHelp.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.btHelp.Location = new System.Drawing.Point(419, 6);
      this.btHelp.Margin = new System.Windows.Forms.Padding(0);
      this.btHelp.Name = "btHelp";
      this.btHelp.Size = new System.Drawing.Size(25, 25);
      this.btHelp.TabIndex = 15;
      this.btHelp.Text = "？";
      this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
      // 
      // tbSearch
      // 
      this.tbSearch.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.tbSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.tbSearch.Location = new System.Drawing.Point(143, 78);
      this.tbSearch.Name = "tbSearch";
      this.tbSearch.Size = new System.Drawing.Size(110, 25);
      this.tbSearch.TabIndex = 3;
      this.tbSearch.Text = " コマンド絞込...";
      this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
      this.tbSearch.Leave += new System.EventHandler(this.tbSearch_Leave);
      // 
      // cxMemory
      // 
      this.cxMemory.AutoSize = true;
      this.cxMemory.Location = new System.Drawing.Point(391, 80);
      this.cxMemory.Name = "cxMemory";
      this.cxMemory.Size = new System.Drawing.Size(51, 22);
      this.cxMemory.TabIndex = 5;
      this.cxMemory.Text = "記憶";
      this.cxMemory.ThreeState = true;
      this.cxMemory.UseVisualStyleBackColor = false;
      this.cxMemory.CheckStateChanged += new System.EventHandler(this.cxMemory_CheckStateChanged);
      // 
      // fmCmdHotKey
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(450, 266);
      this.Controls.Add(this.cxMemory);
      this.Controls.Add(this.tbSearch);
      this.Controls.Add(this.btHelp);
      this.Controls.Add(this.lbHotKeyTitle);
      this.Controls.Add(this.cxOnly);
      this.Controls.Add(this.lbHotKey);
      this.Controls.Add(this.lbCmdKey);
      this.Controls.Add(this.cxHotShowBar);
      this.Controls.Add(this.dgvHotKey);
      this.Controls.Add(this.dgvCmdKey);
      this.Controls.Add(this.btDefult);
      this.Controls.Add(this.lbCmdKeyTitle);
      this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.Name = "fmCmdHotKey";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "fmCmdHotKey";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmCmdHotKey_FormClosing);
      this.Shown += new System.EventHandler(this.fmCmdHotKey_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.dgvCmdKey)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvHotKey)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    internal System.Windows.Forms.Label lbCmdKey;
    internal System.Windows.Forms.Button btDefult;
    internal System.Windows.Forms.CheckBox cxOnly;
    internal Library.DataGridViewA dgvHotKey;
    internal System.Windows.Forms.Label lbHotKey;
    internal System.Windows.Forms.CheckBox cxHotShowBar;
    internal System.Windows.Forms.Label lbHotKeyTitle;
    internal System.Windows.Forms.Label lbCmdKeyTitle;
    private System.Windows.Forms.Button btHelp;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvCmdKeyColCmd;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvCmdKeyColKey;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvCmdKeyColNo;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvHotKeyColCmd;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvHotKeyColKey;
    private System.Windows.Forms.DataGridViewCheckBoxColumn dgvHotKeyColWin;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvHotKeyColNo;
    private System.Windows.Forms.TextBox tbSearch;
    private System.Windows.Forms.CheckBox cxMemory;
    internal Library.DataGridViewA dgvCmdKey;
  }
}
