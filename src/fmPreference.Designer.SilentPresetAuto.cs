namespace EeSilent
{
    internal partial class fmPreference
    {
        void InitializeComponentPart4()
        {
            System.Windows.Forms.DataGridViewCellStyle ptStyleSilentHeader = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ptStyleSilentEvent = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ptStyleSilentEnable = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ptStylePresetHeader = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ptStyleTimeHeader = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ptStyleTimeTime = new System.Windows.Forms.DataGridViewCellStyle();

            nudSilentMax.ValueChanged += new System.EventHandler(nudSilentMax_ValueChanged);

            lbSilentMax.AutoSize = true;
            lbSilentMax.Location = new System.Drawing.Point(297, 78);
            lbSilentMax.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            lbSilentMax.Name = "lbSilentMax";
            lbSilentMax.Size = new System.Drawing.Size(104, 18);
            lbSilentMax.TabIndex = 4;
            lbSilentMax.Text = "消音履歴数の最大";
            // 
            // cxSilentForce
            // 
            cxSilentForce.AutoSize = true;
            cxSilentForce.Location = new System.Drawing.Point(378, 286);
            cxSilentForce.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            cxSilentForce.Name = "cxSilentForce";
            cxSilentForce.Size = new System.Drawing.Size(99, 22);
            cxSilentForce.TabIndex = 15;
            cxSilentForce.Text = "消音中も動作";
            cxSilentForce.UseVisualStyleBackColor = true;
            cxSilentForce.CheckedChanged += new System.EventHandler(cxSilentForce_CheckedChanged);
            // 
            // cxSilentCancel
            // 
            cxSilentCancel.AutoSize = true;
            cxSilentCancel.Location = new System.Drawing.Point(40, 54);
            cxSilentCancel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            cxSilentCancel.Name = "cxSilentCancel";
            cxSilentCancel.Size = new System.Drawing.Size(171, 22);
            cxSilentCancel.TabIndex = 1;
            cxSilentCancel.Text = "音量操作で消音を解除する";
            cxSilentCancel.UseVisualStyleBackColor = true;
            cxSilentCancel.CheckedChanged += new System.EventHandler(cxSilentCancel_CheckedChanged);
            // 
            // cxSilentAuto
            // 
            cxSilentAuto.AutoSize = true;
            cxSilentAuto.Location = new System.Drawing.Point(487, 263);
            cxSilentAuto.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            cxSilentAuto.Name = "cxSilentAuto";
            cxSilentAuto.Size = new System.Drawing.Size(87, 22);
            cxSilentAuto.TabIndex = 14;
            cxSilentAuto.Text = "自動を終了";
            cxSilentAuto.UseVisualStyleBackColor = true;
            cxSilentAuto.CheckedChanged += new System.EventHandler(cxSilentAuto_CheckedChanged);
            // 
            // lbSilentValue
            // 
            lbSilentValue.AutoSize = true;
            lbSilentValue.Location = new System.Drawing.Point(237, 264);
            lbSilentValue.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            lbSilentValue.Name = "lbSilentValue";
            lbSilentValue.Size = new System.Drawing.Size(44, 18);
            lbSilentValue.TabIndex = 11;
            lbSilentValue.Text = "設定値";
            // 
            // cmbSilentLevel
            // 
            cmbSilentLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSilentLevel.Items.AddRange(new object[] {
            " 設定しない",
            " 設定値にする",
            " 設定値以下にする",
            " 減少する"});
            cmbSilentLevel.Location = new System.Drawing.Point(103, 261);
            cmbSilentLevel.Name = "cmbSilentLevel";
            cmbSilentLevel.Size = new System.Drawing.Size(120, 26);
            cmbSilentLevel.TabIndex = 10;
            cmbSilentLevel.SelectedIndexChanged += new System.EventHandler(cmbSilentLevel_SelectedIndexChanged);
            // 
            // lbSilentLevel
            // 
            lbSilentLevel.AutoSize = true;
            lbSilentLevel.Location = new System.Drawing.Point(68, 264);
            lbSilentLevel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            lbSilentLevel.Name = "lbSilentLevel";
            lbSilentLevel.Size = new System.Drawing.Size(32, 18);
            lbSilentLevel.TabIndex = 9;
            lbSilentLevel.Text = csSound;
            // 
            // cxBackRemove
            // 
            cxBackRemove.AutoSize = true;
            cxBackRemove.Location = new System.Drawing.Point(40, 77);
            cxBackRemove.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            cxBackRemove.Name = "cxBackRemove";
            cxBackRemove.Size = new System.Drawing.Size(231, 22);
            cxBackRemove.TabIndex = 3;
            cxBackRemove.Text = "消音前に戻したらそこまで履歴を消す";
            cxBackRemove.UseVisualStyleBackColor = true;
            cxBackRemove.Visible = false;
            cxBackRemove.CheckedChanged += new System.EventHandler(cxBackRemove_CheckedChanged);
            // 
            // lbSilentParam
            // 
            lbSilentParam.AutoSize = true;
            lbSilentParam.Location = new System.Drawing.Point(8, 348);
            lbSilentParam.Name = "lbSilentParam";
            lbSilentParam.Size = new System.Drawing.Size(68, 18);
            lbSilentParam.TabIndex = 20;
            lbSilentParam.Text = "パラメータ";
            // 
            // lbSilentRun
            // 
            lbSilentRun.AutoSize = true;
            lbSilentRun.Location = new System.Drawing.Point(8, 319);
            lbSilentRun.Name = "lbSilentRun";
            lbSilentRun.Size = new System.Drawing.Size(80, 18);
            lbSilentRun.TabIndex = 17;
            lbSilentRun.Text = "実行ファイル";
            // 
            // tbSilentParam
            // 
            tbSilentParam.Location = new System.Drawing.Point(94, 345);
            tbSilentParam.MaxLength = 200;
            tbSilentParam.Name = "tbSilentParam";
            tbSilentParam.Size = new System.Drawing.Size(444, 25);
            tbSilentParam.TabIndex = 21;
            tbSilentParam.TextChanged += new System.EventHandler(tbSilentParam_TextChanged);
            // 
            // btSilentRun
            // 
            btSilentRun.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            btSilentRun.Location = new System.Drawing.Point(544, 314);
            btSilentRun.Name = "btSilentRun";
            btSilentRun.Size = new System.Drawing.Size(30, 28);
            btSilentRun.TabIndex = 19;
            btSilentRun.Text = "…";
            btSilentRun.UseVisualStyleBackColor = true;
            btSilentRun.Click += new System.EventHandler(btSilentRun_Click);
            // 
            // tbSilentRun
            // 
            tbSilentRun.Location = new System.Drawing.Point(94, 316);
            tbSilentRun.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbSilentRun.MaxLength = 260;
            tbSilentRun.Name = "tbSilentRun";
            tbSilentRun.Size = new System.Drawing.Size(444, 25);
            tbSilentRun.TabIndex = 18;
            tbSilentRun.TextChanged += new System.EventHandler(tbSilentRun_TextChanged);
            // 
            // cxSilentRun
            // 
            cxSilentRun.AutoSize = true;
            cxSilentRun.Location = new System.Drawing.Point(11, 294);
            cxSilentRun.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cxSilentRun.Name = "cxSilentRun";
            cxSilentRun.Size = new System.Drawing.Size(147, 22);
            cxSilentRun.TabIndex = 16;
            cxSilentRun.Text = "プログラムを実行する";
            cxSilentRun.UseVisualStyleBackColor = true;
            cxSilentRun.CheckedChanged += new System.EventHandler(cxSilentRun_CheckedChanged);
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(8, 101);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(286, 18);
            label35.TabIndex = 6;
            label35.Text = "対象の行を選択し、\"有効\" を解除して設定します。";
            // 
            // nudSilentValue
            // 
            nudSilentValue.DecimalPlaces = 1;
            nudSilentValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nudSilentValue.Location = new System.Drawing.Point(284, 262);
            nudSilentValue.Name = "nudSilentValue";
            nudSilentValue.Size = new System.Drawing.Size(64, 25);
            nudSilentValue.TabIndex = 12;
            nudSilentValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudSilentValue.ValueChanged += new System.EventHandler(nudSilentValue_ValueChanged);
            // 
            // cxSilentMute
            // 
            cxSilentMute.AutoSize = true;
            cxSilentMute.Location = new System.Drawing.Point(378, 263);
            cxSilentMute.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            cxSilentMute.Name = "cxSilentMute";
            cxSilentMute.Size = new System.Drawing.Size(75, 22);
            cxSilentMute.TabIndex = 13;
            cxSilentMute.Text = "ミュート";
            cxSilentMute.UseVisualStyleBackColor = true;
            cxSilentMute.CheckedChanged += new System.EventHandler(cxSilentMute_CheckedChanged);
            // 
            // btSilentSame
            // 
            btSilentSame.Location = new System.Drawing.Point(495, 12);
            btSilentSame.Name = "btSilentSame";
            btSilentSame.Size = new System.Drawing.Size(79, 28);
            btSilentSame.TabIndex = 7;
            btSilentSame.Text = "全て同じ";
            btSilentSame.UseVisualStyleBackColor = true;
            btSilentSame.Visible = false;
            btSilentSame.Click += new System.EventHandler(btSilentSame_Click);
            // 
            // dgvSilent
            // 
            dgvSilent.AllowUserToAddRows = false;
            dgvSilent.AllowUserToDeleteRows = false;
            dgvSilent.AllowUserToResizeColumns = false;
            dgvSilent.AllowUserToResizeRows = false;
            dgvSilent.BackgroundColor = System.Drawing.SystemColors.Control;
            ptStyleSilentHeader.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ptStyleSilentHeader.BackColor = System.Drawing.SystemColors.ControlLight;
            ptStyleSilentHeader.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            ptStyleSilentHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            ptStyleSilentHeader.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            ptStyleSilentHeader.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            ptStyleSilentHeader.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvSilent.ColumnHeadersDefaultCellStyle = ptStyleSilentHeader;
            dgvSilent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSilent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvSilentColEvent, dgvSilentColEnable, dgvSilentColAct });
            dgvSilent.EnableHeadersVisualStyles = false;
            dgvSilent.Location = new System.Drawing.Point(8, 123);
            dgvSilent.MultiSelect = false;
            dgvSilent.Name = "dgvSilent";
            dgvSilent.ReadOnly = true;
            dgvSilent.RowHeadersVisible = false;
            dgvSilent.RowTemplate.Height = 21;
            dgvSilent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvSilent.Size = new System.Drawing.Size(566, 131);
            dgvSilent.StandardTab = true;
            dgvSilent.TabIndex = 7;
            dgvSilent.SelectionChanged += new System.EventHandler(dgvSilent_SelectionChanged);
            dgvSilent.VisibleChanged += new System.EventHandler(DataGridView_VisibleChanged);
            // 
            // dgvSilentColEvent
            // 
            ptStyleSilentEvent.BackColor = System.Drawing.SystemColors.ControlLight;
            dgvSilentColEvent.DefaultCellStyle = ptStyleSilentEvent;
            dgvSilentColEvent.HeaderText = "イベント";
            dgvSilentColEvent.Name = "dgvSilentColEvent";
            dgvSilentColEvent.ReadOnly = true;
            dgvSilentColEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dgvSilentColEvent.Width = 130;
            // 
            // dgvSilentColEnable
            // 
            ptStyleSilentEnable.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgvSilentColEnable.DefaultCellStyle = ptStyleSilentEnable;
            dgvSilentColEnable.HeaderText = "有効";
            dgvSilentColEnable.Name = "dgvSilentColEnable";
            dgvSilentColEnable.ReadOnly = true;
            dgvSilentColEnable.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            dgvSilentColEnable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dgvSilentColEnable.Width = 40;
            // 
            // dgvSilentColAct
            // 
            dgvSilentColAct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvSilentColAct.HeaderText = "動作";
            dgvSilentColAct.Name = "dgvSilentColAct";
            dgvSilentColAct.ReadOnly = true;
            dgvSilentColAct.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dgvSilentColAct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lbHeaderSilent
            // 
            lbHeaderSilent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbHeaderSilent.Location = new System.Drawing.Point(110, 18);
            lbHeaderSilent.Name = "lbHeaderSilent";
            lbHeaderSilent.Size = new System.Drawing.Size(350, 22);
            lbHeaderSilent.TabIndex = 0;
            lbHeaderSilent.Text = "電源オフライン時やスリープ時などでの消音設定";
            lbHeaderSilent.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tpPreset
            // 
            tpPreset.AutoScroll = true;
            tpPreset.Controls.Add(nudPsCpuMin);
            tpPreset.Controls.Add(cmbPsCpuMin);
            tpPreset.Controls.Add(lbPsCpuMin);
            tpPreset.Controls.Add(btPsCurrent);
            tpPreset.Controls.Add(lbPsCpuMax);
            tpPreset.Controls.Add(cmbPsCpuMax);
            tpPreset.Controls.Add(nudPsCpuMax);
            tpPreset.Controls.Add(cxPsCoolingActive);
            tpPreset.Controls.Add(cxPsCoolingPassive);
            tpPreset.Controls.Add(cmbPsBright);
            tpPreset.Controls.Add(nudPsBright);
            tpPreset.Controls.Add(lbPsBright);
            tpPreset.Controls.Add(lbPsCooling);
            tpPreset.Controls.Add(cmbPsPowerScheme);
            tpPreset.Controls.Add(lbPsPowerScheme);
            tpPreset.Controls.Add(cmbPsLevel);
            tpPreset.Controls.Add(btPsClear);
            tpPreset.Controls.Add(nudPsLimit);
            tpPreset.Controls.Add(lbPsLimit);
            tpPreset.Controls.Add(cxPsLimit);
            tpPreset.Controls.Add(nudPsLevel);
            tpPreset.Controls.Add(cxPsUnmute);
            tpPreset.Controls.Add(cxPsMute);
            tpPreset.Controls.Add(lbPsMute);
            tpPreset.Controls.Add(lbPsLevel);
            tpPreset.Controls.Add(cmbPsBalance);
            tpPreset.Controls.Add(lbPreset);
            tpPreset.Controls.Add(label12);
            tpPreset.Controls.Add(lbPsMemo);
            tpPreset.Controls.Add(tbPsMemo);
            tpPreset.Controls.Add(dgvPreset);
            tpPreset.Controls.Add(lbHeaderPreset);
            tpPreset.Location = new System.Drawing.Point(4, 27);
            tpPreset.Name = "tpPreset";
            tpPreset.Padding = new System.Windows.Forms.Padding(3);
            tpPreset.Size = new System.Drawing.Size(583, 380);
            tpPreset.TabIndex = 4;
            tpPreset.Text = "プリセット";
            tpPreset.UseVisualStyleBackColor = true;
            tpPreset.Validating += new System.ComponentModel.CancelEventHandler(TabPage_Validating);
            // 
            // nudPsCpuMin
            // 
            nudPsCpuMin.Location = new System.Drawing.Point(501, 350);
            nudPsCpuMin.Name = "nudPsCpuMin";
            nudPsCpuMin.Size = new System.Drawing.Size(63, 25);
            nudPsCpuMin.TabIndex = 30;
            nudPsCpuMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudPsCpuMin.Value = new decimal(new int[] { 50, 0, 0, 0 });
            nudPsCpuMin.ValueChanged += new System.EventHandler(nudPsCpu_ValueChanged);
            // 
            // cmbPsCpuMin
            // 
            cmbPsCpuMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPsCpuMin.Items.AddRange(new object[] { "設定しない", "設定値にする", "増減する", "設定値以下にする", "設定値以上にする" });
            cmbPsCpuMin.Location = new System.Drawing.Point(375, 349);
            cmbPsCpuMin.Name = "cmbPsCpuMin";
            cmbPsCpuMin.Size = new System.Drawing.Size(120, 26);
            cmbPsCpuMin.TabIndex = 29;
            cmbPsCpuMin.SelectedIndexChanged += new System.EventHandler(cmbPsCpu_SelectedIndexChanged);
            // 
            // lbPsCpuMin
            // 
            lbPsCpuMin.AutoSize = true;
            lbPsCpuMin.Location = new System.Drawing.Point(304, 352);
            lbPsCpuMin.Name = "lbPsCpuMin";
            lbPsCpuMin.Size = new System.Drawing.Size(56, 18);
            lbPsCpuMin.TabIndex = 28;
            lbPsCpuMin.Text = "速さ最小";
            // 
            // btPsCurrent
            // 
            btPsCurrent.Location = new System.Drawing.Point(93, 227);
            btPsCurrent.Name = "btPsCurrent";
            btPsCurrent.Size = new System.Drawing.Size(79, 28);
            btPsCurrent.TabIndex = 5;
            btPsCurrent.Text = "現在値";
            btPsCurrent.UseVisualStyleBackColor = true;
            btPsCurrent.Click += new System.EventHandler(btPsCurrent_Click);
            // 
            // lbPsCpuMax
            // 
            lbPsCpuMax.AutoSize = true;
            lbPsCpuMax.Location = new System.Drawing.Point(8, 352);
            lbPsCpuMax.Name = "lbPsCpuMax";
            lbPsCpuMax.Size = new System.Drawing.Size(56, 18);
            lbPsCpuMax.TabIndex = 25;
            lbPsCpuMax.Text = "速さ最大";
            // 
            // cmbPsCpuMax
            // 
            cmbPsCpuMax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPsCpuMax.Items.AddRange(new object[] { "設定しない", "設定値にする", "増減する", "設定値以下にする", "設定値以上にする" });
            cmbPsCpuMax.Location = new System.Drawing.Point(93, 349);
            cmbPsCpuMax.Name = "cmbPsCpuMax";
            cmbPsCpuMax.Size = new System.Drawing.Size(120, 26);
            cmbPsCpuMax.TabIndex = 26;
            cmbPsCpuMax.SelectedIndexChanged += new System.EventHandler(cmbPsCpu_SelectedIndexChanged);
            // 
            // nudPsCpuMax
            // 
            nudPsCpuMax.Location = new System.Drawing.Point(219, 350);
            nudPsCpuMax.Name = "nudPsCpuMax";
            nudPsCpuMax.Size = new System.Drawing.Size(63, 25);
            nudPsCpuMax.TabIndex = 27;
            nudPsCpuMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudPsCpuMax.Value = new decimal(new int[] { 50, 0, 0, 0 });
            nudPsCpuMax.ValueChanged += new System.EventHandler(nudPsCpu_ValueChanged);
            // 
            // cxPsCoolingActive
            // 
            cxPsCoolingActive.AutoSize = true;
            cxPsCoolingActive.Location = new System.Drawing.Point(179, 321);
            cxPsCoolingActive.Name = "cxPsCoolingActive";
            cxPsCoolingActive.Size = new System.Drawing.Size(87, 22);
            cxPsCoolingActive.TabIndex = 21;
            cxPsCoolingActive.Text = "アクティブ";
            cxPsCoolingActive.UseVisualStyleBackColor = true;
            cxPsCoolingActive.CheckedChanged += new System.EventHandler(cxPsCoolingActive_CheckedChanged);
            // 
            // cxPsCoolingPassive
            // 
            cxPsCoolingPassive.AutoSize = true;
            cxPsCoolingPassive.Location = new System.Drawing.Point(93, 321);
            cxPsCoolingPassive.Name = "cxPsCoolingPassive";
            cxPsCoolingPassive.Size = new System.Drawing.Size(75, 22);
            cxPsCoolingPassive.TabIndex = 20;
            cxPsCoolingPassive.Text = "パッシブ";
            cxPsCoolingPassive.UseVisualStyleBackColor = true;
            cxPsCoolingPassive.CheckedChanged += new System.EventHandler(cxPsCoolingPassive_CheckedChanged);
            // 
            // cmbPsBright
            // 
            cmbPsBright.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPsBright.Items.AddRange(new object[] { "設定しない", "設定値にする", "増減する", "設定値以下にする", "設定値以上にする" });
            cmbPsBright.Location = new System.Drawing.Point(375, 319);
            cmbPsBright.Name = "cmbPsBright";
            cmbPsBright.Size = new System.Drawing.Size(120, 26);
            cmbPsBright.TabIndex = 23;
            cmbPsBright.SelectedIndexChanged += new System.EventHandler(cmbPsBright_SelectedIndexChanged);
            // 
            // nudPsBright
            // 
            nudPsBright.Location = new System.Drawing.Point(501, 320);
            nudPsBright.Name = "nudPsBright";
            nudPsBright.Size = new System.Drawing.Size(63, 25);
            nudPsBright.TabIndex = 24;
            nudPsBright.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudPsBright.Value = new decimal(new int[] { 50, 0, 0, 0 });
            nudPsBright.ValueChanged += new System.EventHandler(nudPsBright_ValueChanged);
            // 
            // lbPsBright
            // 
            lbPsBright.AutoSize = true;
            lbPsBright.Location = new System.Drawing.Point(304, 322);
            lbPsBright.Name = "lbPsBright";
            lbPsBright.Size = new System.Drawing.Size(44, 18);
            lbPsBright.TabIndex = 22;
            lbPsBright.Text = csBright;
            // 
            // lbPsCooling
            // 
            lbPsCooling.AutoSize = true;
            lbPsCooling.Location = new System.Drawing.Point(8, 322);
            lbPsCooling.Name = "lbPsCooling";
            lbPsCooling.Size = new System.Drawing.Size(80, 18);
            lbPsCooling.TabIndex = 19;
            lbPsCooling.Text = "冷却ポリシー";
            // 
            // cmbPsPowerScheme
            // 
            cmbPsPowerScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPsPowerScheme.Items.AddRange(new object[] { "設定しない" });
            cmbPsPowerScheme.Location = new System.Drawing.Point(375, 289);
            cmbPsPowerScheme.Name = "cmbPsPowerScheme";
            cmbPsPowerScheme.Size = new System.Drawing.Size(189, 26);
            cmbPsPowerScheme.TabIndex = 18;
            cmbPsPowerScheme.SelectedIndexChanged += new System.EventHandler(cmbPsPowerScheme_SelectedIndexChanged);
            // 
            // lbPsPowerScheme
            // 
            lbPsPowerScheme.AutoSize = true;
            lbPsPowerScheme.Location = new System.Drawing.Point(304, 292);
            lbPsPowerScheme.Name = "lbPsPowerScheme";
            lbPsPowerScheme.Size = new System.Drawing.Size(68, 18);
            lbPsPowerScheme.TabIndex = 17;
            lbPsPowerScheme.Text = "電源プラン";
            // 
            // cmbPsLevel
            // 
            cmbPsLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPsLevel.Items.AddRange(new object[] { "設定しない", "設定値にする", "増減する", "設定値以下にする", "設定値以上にする" });
            cmbPsLevel.Location = new System.Drawing.Point(93, 259);
            cmbPsLevel.Name = "cmbPsLevel";
            cmbPsLevel.Size = new System.Drawing.Size(120, 26);
            cmbPsLevel.TabIndex = 9;
            cmbPsLevel.SelectedIndexChanged += new System.EventHandler(cmbPsLevel_SelectedIndexChanged);
            // 
            // btPsClear
            // 
            btPsClear.Location = new System.Drawing.Point(6, 227);
            btPsClear.Name = "btPsClear";
            btPsClear.Size = new System.Drawing.Size(79, 28);
            btPsClear.TabIndex = 4;
            btPsClear.Text = "クリア";
            btPsClear.UseVisualStyleBackColor = true;
            btPsClear.Click += new System.EventHandler(btPsClear_Click);
            // 
            // nudPsLimit
            // 
            nudPsLimit.DecimalPlaces = 1;
            nudPsLimit.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nudPsLimit.Location = new System.Drawing.Point(219, 290);
            nudPsLimit.Name = "nudPsLimit";
            nudPsLimit.Size = new System.Drawing.Size(63, 25);
            nudPsLimit.TabIndex = 16;
            nudPsLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudPsLimit.Value = new decimal(new int[] { 30, 0, 0, 0 });
            nudPsLimit.ValueChanged += new System.EventHandler(nudPsLimit_ValueChanged);
            // 
            // lbPsLimit
            // 
            lbPsLimit.AutoSize = true;
            lbPsLimit.Location = new System.Drawing.Point(7, 292);
            lbPsLimit.Name = "lbPsLimit";
            lbPsLimit.Size = new System.Drawing.Size(56, 18);
            lbPsLimit.TabIndex = 14;
            lbPsLimit.Text = "音量制限";
            // 
            // cxPsLimit
            // 
            cxPsLimit.AutoSize = true;
            cxPsLimit.Location = new System.Drawing.Point(93, 291);
            cxPsLimit.Name = "cxPsLimit";
            cxPsLimit.Size = new System.Drawing.Size(75, 22);
            cxPsLimit.TabIndex = 15;
            cxPsLimit.Text = "設定する";
            cxPsLimit.UseVisualStyleBackColor = true;
            cxPsLimit.CheckedChanged += new System.EventHandler(cxPsLimit_CheckedChanged);
            // 
            // nudPsLevel
            // 
            nudPsLevel.DecimalPlaces = 1;
            nudPsLevel.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nudPsLevel.Location = new System.Drawing.Point(219, 260);
            nudPsLevel.Name = "nudPsLevel";
            nudPsLevel.Size = new System.Drawing.Size(63, 25);
            nudPsLevel.TabIndex = 10;
            nudPsLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudPsLevel.Value = new decimal(new int[] { 15, 0, 0, 0 });
            nudPsLevel.ValueChanged += new System.EventHandler(nudPsLevel_ValueChanged);
            // 
            // cxPsUnmute
            // 
            cxPsUnmute.AutoSize = true;
            cxPsUnmute.Location = new System.Drawing.Point(461, 263);
            cxPsUnmute.Name = "cxPsUnmute";
            cxPsUnmute.Size = new System.Drawing.Size(75, 22);
            cxPsUnmute.TabIndex = 13;
            cxPsUnmute.Text = "解除する";
            cxPsUnmute.UseVisualStyleBackColor = true;
            cxPsUnmute.CheckedChanged += new System.EventHandler(cxPsUnmute_CheckedChanged);
            // 
            // cxPsMute
            // 
            cxPsMute.AutoSize = true;
            cxPsMute.Location = new System.Drawing.Point(375, 263);
            cxPsMute.Name = "cxPsMute";
            cxPsMute.Size = new System.Drawing.Size(75, 22);
            cxPsMute.TabIndex = 12;
            cxPsMute.Text = "設定する";
            cxPsMute.UseVisualStyleBackColor = true;
            cxPsMute.CheckedChanged += new System.EventHandler(cxPsMute_CheckedChanged);
            // 
            // lbPsMute
            // 
            lbPsMute.AutoSize = true;
            lbPsMute.Location = new System.Drawing.Point(304, 262);
            lbPsMute.Name = "lbPsMute";
            lbPsMute.Size = new System.Drawing.Size(56, 18);
            lbPsMute.TabIndex = 11;
            lbPsMute.Text = "ミュート";
            // 
            // lbPsLevel
            // 
            lbPsLevel.AutoSize = true;
            lbPsLevel.Location = new System.Drawing.Point(8, 262);
            lbPsLevel.Name = "lbPsLevel";
            lbPsLevel.Size = new System.Drawing.Size(32, 18);
            lbPsLevel.TabIndex = 8;
            lbPsLevel.Text = csSound;
            // 
            // cmbPsBalance
            // 
            cmbPsBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPsBalance.Location = new System.Drawing.Point(514, 35);
            cmbPsBalance.Name = "cmbPsBalance";
            cmbPsBalance.Size = new System.Drawing.Size(60, 26);
            cmbPsBalance.TabIndex = 32;
            cmbPsBalance.Visible = false;
            cmbPsBalance.SelectedIndexChanged += new System.EventHandler(cmbPsBalance_SelectedIndexChanged);
            // 
            // lbPreset
            // 
            lbPreset.AutoSize = true;
            lbPreset.Location = new System.Drawing.Point(518, 14);
            lbPreset.Name = "lbPreset";
            lbPreset.Size = new System.Drawing.Size(56, 18);
            lbPreset.TabIndex = 31;
            lbPreset.Text = "バランス";
            lbPreset.Visible = false;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(6, 47);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(284, 18);
            label12.TabIndex = 2;
            label12.Text = "対象の行を選択して表の下の各項目を設定します。";
            // 
            // lbPsMemo
            // 
            lbPsMemo.AutoSize = true;
            lbPsMemo.Location = new System.Drawing.Point(304, 232);
            lbPsMemo.Name = "lbPsMemo";
            lbPsMemo.Size = new System.Drawing.Size(32, 18);
            lbPsMemo.TabIndex = 6;
            lbPsMemo.Text = "メモ";
            // 
            // tbPsMemo
            // 
            tbPsMemo.Location = new System.Drawing.Point(375, 229);
            tbPsMemo.MaxLength = 25;
            tbPsMemo.Name = "tbPsMemo";
            tbPsMemo.Size = new System.Drawing.Size(120, 25);
            tbPsMemo.TabIndex = 7;
            tbPsMemo.TextChanged += new System.EventHandler(tbPsMemo_TextChanged);
            // 
            // dgvPreset
            // 
            dgvPreset.AllowUserToAddRows = false;
            dgvPreset.AllowUserToDeleteRows = false;
            dgvPreset.AllowUserToResizeColumns = false;
            dgvPreset.AllowUserToResizeRows = false;
            dgvPreset.BackgroundColor = System.Drawing.SystemColors.Control;
            ptStylePresetHeader.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ptStylePresetHeader.BackColor = System.Drawing.SystemColors.ControlLight;
            ptStylePresetHeader.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            ptStylePresetHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            ptStylePresetHeader.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            ptStylePresetHeader.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            ptStylePresetHeader.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvPreset.ColumnHeadersDefaultCellStyle = ptStylePresetHeader;
            dgvPreset.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPreset.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvPresetNumber, dgvPresetAct, dgvPresetMemo });
            dgvPreset.EnableHeadersVisualStyles = false;
            dgvPreset.Location = new System.Drawing.Point(6, 67);
            dgvPreset.MultiSelect = false;
            dgvPreset.Name = "dgvPreset";
            dgvPreset.ReadOnly = true;
            dgvPreset.RowHeadersVisible = false;
            dgvPreset.RowTemplate.Height = 21;
            dgvPreset.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvPreset.Size = new System.Drawing.Size(571, 155);
            dgvPreset.StandardTab = true;
            dgvPreset.TabIndex = 3;
            dgvPreset.SelectionChanged += new System.EventHandler(dgvPreset_SelectionChanged);
            dgvPreset.VisibleChanged += new System.EventHandler(DataGridView_VisibleChanged);
            // 
            // lbHeaderPreset
            // 
            lbHeaderPreset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbHeaderPreset.Location = new System.Drawing.Point(110, 18);
            lbHeaderPreset.Name = "lbHeaderPreset";
            lbHeaderPreset.Size = new System.Drawing.Size(350, 22);
            lbHeaderPreset.TabIndex = 1;
            lbHeaderPreset.Text = "プリセットの設定";
            lbHeaderPreset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tpAuto
            // 
            tpAuto.AutoScroll = true;
            tpAuto.Controls.Add(nudAtCpuMin);
            tpAuto.Controls.Add(btAtAddAct);
            tpAuto.Controls.Add(cmbAtCpuMin);
            tpAuto.Controls.Add(cxAtSoundMaster);
            tpAuto.Controls.Add(lbAtCpuMin);
            tpAuto.Controls.Add(cxAtCoolingActive);
            tpAuto.Controls.Add(cxAtCoolingPassive);
            tpAuto.Controls.Add(cmbAtBright);
            tpAuto.Controls.Add(nudAtBright);
            tpAuto.Controls.Add(lbAtBright);
            tpAuto.Controls.Add(nudAtCpuMax);
            tpAuto.Controls.Add(lbAtCooling);
            tpAuto.Controls.Add(cmbAtCpuMax);
            tpAuto.Controls.Add(lbAtCpuMax);
            tpAuto.Controls.Add(cmbAtPowerScheme);
            tpAuto.Controls.Add(lbAtPowerScheme);
            tpAuto.Controls.Add(label27);
            tpAuto.Controls.Add(cxStartAutoC);
            tpAuto.Controls.Add(cmbStartAuto);
            tpAuto.Controls.Add(pnBottom8);
            tpAuto.Controls.Add(lbStartAuto);
            tpAuto.Controls.Add(cmbAtLevel);
            tpAuto.Controls.Add(cxAtNewClear);
            tpAuto.Controls.Add(cxAtInform);
            tpAuto.Controls.Add(cxAtDispNext);
            tpAuto.Controls.Add(nudAtDispNext);
            tpAuto.Controls.Add(cxResumeAuto);
            tpAuto.Controls.Add(lbAtDispUnit);
            tpAuto.Controls.Add(nudResumeAutoTime);
            tpAuto.Controls.Add(cxAtStartCurrent);
            tpAuto.Controls.Add(lbResumeUnit);
            tpAuto.Controls.Add(cxAtManualCancel);
            tpAuto.Controls.Add(label36);
            tpAuto.Controls.Add(btAtDeleteAct);
            tpAuto.Controls.Add(btAtMod);
            tpAuto.Controls.Add(nudAtLimit);
            tpAuto.Controls.Add(lbAtLimit);
            tpAuto.Controls.Add(cxAtLimit);
            tpAuto.Controls.Add(lbAtMemo);
            tpAuto.Controls.Add(nudAtLevel);
            tpAuto.Controls.Add(cxAtUnmute);
            tpAuto.Controls.Add(cxAtMute);
            tpAuto.Controls.Add(lbAtMute);
            tpAuto.Controls.Add(lbAtLevel);
            tpAuto.Controls.Add(dgvTime);
            tpAuto.Controls.Add(tbAtMemo);
            tpAuto.Controls.Add(lbTime);
            tpAuto.Controls.Add(lbHeaderAuto);
            tpAuto.Controls.Add(btAtDelete);
            tpAuto.Controls.Add(btAtNew);
            tpAuto.Controls.Add(lbScene);
            tpAuto.Controls.Add(cmbScene);
            tpAuto.Controls.Add(dtpTime);
            tpAuto.Controls.Add(pnBottom7);
            tpAuto.Location = new System.Drawing.Point(4, 27);
            tpAuto.Name = "tpAuto";
            tpAuto.Padding = new System.Windows.Forms.Padding(3);
            tpAuto.Size = new System.Drawing.Size(583, 380);
            tpAuto.TabIndex = 1;
            tpAuto.Text = csAuto;
            tpAuto.UseVisualStyleBackColor = true;
            tpAuto.Validating += new System.ComponentModel.CancelEventHandler(TabPage_Validating);
            // 
            // nudAtCpuMin
            // 
            nudAtCpuMin.Location = new System.Drawing.Point(490, 693);
            nudAtCpuMin.Name = "nudAtCpuMin";
            nudAtCpuMin.Size = new System.Drawing.Size(63, 25);
            nudAtCpuMin.TabIndex = 53;
            nudAtCpuMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudAtCpuMin.Value = new decimal(new int[] { 50, 0, 0, 0 });
            nudAtCpuMin.ValueChanged += new System.EventHandler(nudAtCpu_ValueChanged);
            // 
            // btAtAddAct
            // 
            btAtAddAct.Location = new System.Drawing.Point(88, 565);
            btAtAddAct.Name = "btAtAddAct";
            btAtAddAct.Size = new System.Drawing.Size(75, 28);
            btAtAddAct.TabIndex = 25;
            btAtAddAct.Text = "行追加";
            btAtAddAct.UseVisualStyleBackColor = true;
            btAtAddAct.Click += new System.EventHandler(btAtAddAct_Click);
            // 
            // cmbAtCpuMin
            // 
            cmbAtCpuMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAtCpuMin.Items.AddRange(new object[] { "設定しない", "設定値にする", "増減する", "設定値以下にする", "設定値以上にする" });
            cmbAtCpuMin.Location = new System.Drawing.Point(364, 692);
            cmbAtCpuMin.Name = "cmbAtCpuMin";
            cmbAtCpuMin.Size = new System.Drawing.Size(120, 26);
            cmbAtCpuMin.TabIndex = 52;
            cmbAtCpuMin.SelectedIndexChanged += new System.EventHandler(cmbAtCpu_SelectedIndexChanged);
            // 
            // cxAtSoundMaster
            // 
            cxAtSoundMaster.AutoSize = true;
            cxAtSoundMaster.Location = new System.Drawing.Point(40, 184);
            cxAtSoundMaster.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cxAtSoundMaster.Name = "cxAtSoundMaster";
            cxAtSoundMaster.Size = new System.Drawing.Size(195, 22);
            cxAtSoundMaster.TabIndex = 11;
            cxAtSoundMaster.Text = "音量はマスタに対して設定する";
            cxAtSoundMaster.UseVisualStyleBackColor = true;
            cxAtSoundMaster.CheckedChanged += new System.EventHandler(cxAtSoundMaster_CheckedChanged);
            // 
            // lbAtCpuMin
            // 
            lbAtCpuMin.AutoSize = true;
            lbAtCpuMin.Location = new System.Drawing.Point(295, 695);
            lbAtCpuMin.Name = "lbAtCpuMin";
            lbAtCpuMin.Size = new System.Drawing.Size(56, 18);
            lbAtCpuMin.TabIndex = 51;
            lbAtCpuMin.Text = "速さ最小";
            // 
            // cxAtCoolingActive
            // 
            cxAtCoolingActive.AutoSize = true;
            cxAtCoolingActive.Location = new System.Drawing.Point(175, 663);
            cxAtCoolingActive.Name = "cxAtCoolingActive";
            cxAtCoolingActive.Size = new System.Drawing.Size(87, 22);
            cxAtCoolingActive.TabIndex = 44;
            cxAtCoolingActive.Text = "アクティブ";
            cxAtCoolingActive.UseVisualStyleBackColor = true;
            cxAtCoolingActive.CheckedChanged += new System.EventHandler(cxAtCoolingActive_CheckedChanged);
            // 
            // cxAtCoolingPassive
            // 
            cxAtCoolingPassive.AutoSize = true;
            cxAtCoolingPassive.Location = new System.Drawing.Point(88, 663);
            cxAtCoolingPassive.Name = "cxAtCoolingPassive";
            cxAtCoolingPassive.Size = new System.Drawing.Size(75, 22);
            cxAtCoolingPassive.TabIndex = 43;
            cxAtCoolingPassive.Text = "パッシブ";
            cxAtCoolingPassive.UseVisualStyleBackColor = true;
            cxAtCoolingPassive.CheckedChanged += new System.EventHandler(cxAtCoolingPassive_CheckedChanged);
            // 
            // cmbAtBright
            // 
            cmbAtBright.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAtBright.Items.AddRange(new object[] { "設定しない", "設定値にする", "増減する", "設定値以下にする", "設定値以上にする" });
            cmbAtBright.Location = new System.Drawing.Point(364, 661);
            cmbAtBright.Name = "cmbAtBright";
            cmbAtBright.Size = new System.Drawing.Size(120, 26);
            cmbAtBright.TabIndex = 46;
            cmbAtBright.SelectedIndexChanged += new System.EventHandler(cmbAtBright_SelectedIndexChanged);
            // 
            // nudAtBright
            // 
            nudAtBright.Location = new System.Drawing.Point(490, 662);
            nudAtBright.Name = "nudAtBright";
            nudAtBright.Size = new System.Drawing.Size(63, 25);
            nudAtBright.TabIndex = 47;
            nudAtBright.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudAtBright.Value = new decimal(new int[] { 50, 0, 0, 0 });
            nudAtBright.ValueChanged += new System.EventHandler(nudAtBright_ValueChanged);
            // 
            // lbAtBright
            // 
            lbAtBright.AutoSize = true;
            lbAtBright.Location = new System.Drawing.Point(295, 664);
            lbAtBright.Name = "lbAtBright";
            lbAtBright.Size = new System.Drawing.Size(44, 18);
            lbAtBright.TabIndex = 45;
            lbAtBright.Text = csBright;
            // 
            // nudAtCpuMax
            // 
            nudAtCpuMax.Location = new System.Drawing.Point(214, 693);
            nudAtCpuMax.Name = "nudAtCpuMax";
            nudAtCpuMax.Size = new System.Drawing.Size(63, 25);
            nudAtCpuMax.TabIndex = 50;
            nudAtCpuMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudAtCpuMax.Value = new decimal(new int[] { 50, 0, 0, 0 });
            nudAtCpuMax.ValueChanged += new System.EventHandler(nudAtCpu_ValueChanged);
            // 
            // lbAtCooling
            // 
            lbAtCooling.AutoSize = true;
            lbAtCooling.Location = new System.Drawing.Point(8, 664);
            lbAtCooling.Name = "lbAtCooling";
            lbAtCooling.Size = new System.Drawing.Size(80, 18);
            lbAtCooling.TabIndex = 42;
            lbAtCooling.Text = "冷却ポリシー";
            // 
            // cmbAtCpuMax
            // 
            cmbAtCpuMax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAtCpuMax.Items.AddRange(new object[] { "設定しない", "設定値にする", "増減する", "設定値以下にする", "設定値以上にする" });
            cmbAtCpuMax.Location = new System.Drawing.Point(88, 692);
            cmbAtCpuMax.Name = "cmbAtCpuMax";
            cmbAtCpuMax.Size = new System.Drawing.Size(120, 26);
            cmbAtCpuMax.TabIndex = 49;
            cmbAtCpuMax.SelectedIndexChanged += new System.EventHandler(cmbAtCpu_SelectedIndexChanged);
            // 
            // lbAtCpuMax
            // 
            lbAtCpuMax.AutoSize = true;
            lbAtCpuMax.Location = new System.Drawing.Point(8, 696);
            lbAtCpuMax.Name = "lbAtCpuMax";
            lbAtCpuMax.Size = new System.Drawing.Size(56, 18);
            lbAtCpuMax.TabIndex = 48;
            lbAtCpuMax.Text = "速さ最大";
            // 
            // cmbAtPowerScheme
            // 
            cmbAtPowerScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAtPowerScheme.Items.AddRange(new object[] { "設定しない" });
            cmbAtPowerScheme.Location = new System.Drawing.Point(364, 630);
            cmbAtPowerScheme.Name = "cmbAtPowerScheme";
            cmbAtPowerScheme.Size = new System.Drawing.Size(189, 26);
            cmbAtPowerScheme.TabIndex = 40;
            cmbAtPowerScheme.SelectedIndexChanged += new System.EventHandler(cmbAtPowerScheme_SelectedIndexChanged);
            // 
            // lbAtPowerScheme
            // 
            lbAtPowerScheme.AutoSize = true;
            lbAtPowerScheme.Location = new System.Drawing.Point(295, 633);
            lbAtPowerScheme.Name = "lbAtPowerScheme";
            lbAtPowerScheme.Size = new System.Drawing.Size(68, 18);
            lbAtPowerScheme.TabIndex = 39;
            lbAtPowerScheme.Text = "電源プラン";
            // 
            // label27
            // 
            label27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label27.Location = new System.Drawing.Point(30, 291);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(504, 1);
            label27.TabIndex = 15;
            // 
            // cxStartAutoC
            // 
            cxStartAutoC.AutoSize = true;
            cxStartAutoC.Location = new System.Drawing.Point(40, 249);
            cxStartAutoC.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cxStartAutoC.Name = "cxStartAutoC";
            cxStartAutoC.Size = new System.Drawing.Size(243, 22);
            cxStartAutoC.TabIndex = 14;
            cxStartAutoC.Text = "起動時の自動開始では予定値を設定する";
            cxStartAutoC.UseVisualStyleBackColor = true;
            cxStartAutoC.CheckedChanged += new System.EventHandler(cxStartAutoC_CheckedChanged);
            // 
            // cmbStartAuto
            // 
            cmbStartAuto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbStartAuto.Items.AddRange(new object[] { "　開始しない", "　開始する", "　終了時の状態に戻す" });
            cmbStartAuto.Location = new System.Drawing.Point(192, 220);
            cmbStartAuto.Name = "cmbStartAuto";
            cmbStartAuto.Size = new System.Drawing.Size(183, 26);
            cmbStartAuto.TabIndex = 13;
            cmbStartAuto.SelectedIndexChanged += new System.EventHandler(cmbStartAuto_SelectedIndexChanged);
            // 
            // pnBottom8
            // 
            pnBottom8.Location = new System.Drawing.Point(0, 696);
            pnBottom8.Name = "pnBottom8";
            pnBottom8.Size = new System.Drawing.Size(27, 31);
            pnBottom8.TabIndex = 54;
            // 
            // lbStartAuto
            // 
            lbStartAuto.AutoSize = true;
            lbStartAuto.Location = new System.Drawing.Point(37, 223);
            lbStartAuto.Name = "lbStartAuto";
            lbStartAuto.Size = new System.Drawing.Size(116, 18);
            lbStartAuto.TabIndex = 12;
            lbStartAuto.Text = "起動時の自動の状態";
            // 
            // cmbAtLevel
            // 
            cmbAtLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbAtLevel.Items.AddRange(new object[] { "設定しない", "設定値にする", "増減する", "設定値以下にする", "設定値以上にする" });
            cmbAtLevel.Location = new System.Drawing.Point(88, 600);
            cmbAtLevel.Name = "cmbAtLevel";
            cmbAtLevel.Size = new System.Drawing.Size(120, 26);
            cmbAtLevel.TabIndex = 31;
            cmbAtLevel.SelectedIndexChanged += new System.EventHandler(cmbAtLevel_SelectedIndexChanged);
            // 
            // cxAtNewClear
            // 
            cxAtNewClear.AutoSize = true;
            cxAtNewClear.Location = new System.Drawing.Point(377, 359);
            cxAtNewClear.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            cxAtNewClear.Name = "cxAtNewClear";
            cxAtNewClear.Size = new System.Drawing.Size(183, 22);
            cxAtNewClear.TabIndex = 22;
            cxAtNewClear.Text = "行追加時は設定をクリアする";
            cxAtNewClear.UseVisualStyleBackColor = true;
            cxAtNewClear.CheckedChanged += new System.EventHandler(cxAtNewClear_CheckedChanged);
            // 
            // cxAtInform
            // 
            cxAtInform.AutoSize = true;
            cxAtInform.Location = new System.Drawing.Point(40, 159);
            cxAtInform.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cxAtInform.Name = "cxAtInform";
            cxAtInform.Size = new System.Drawing.Size(183, 22);
            cxAtInform.TabIndex = 10;
            cxAtInform.Text = "自動動作時に内容を通知する";
            cxAtInform.UseVisualStyleBackColor = true;
            cxAtInform.CheckedChanged += new System.EventHandler(cxAtInform_CheckedChanged);
            // 
            // cxAtDispNext
            // 
            cxAtDispNext.AutoSize = true;
            cxAtDispNext.Location = new System.Drawing.Point(40, 132);
            cxAtDispNext.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cxAtDispNext.Name = "cxAtDispNext";
            cxAtDispNext.Size = new System.Drawing.Size(201, 22);
            cxAtDispNext.TabIndex = 7;
            cxAtDispNext.Text = "自動の次の予定を通知･表示する";
            cxAtDispNext.ThreeState = true;
            cxAtDispNext.UseVisualStyleBackColor = true;
            cxAtDispNext.CheckStateChanged += new System.EventHandler(cxAtDispNext_CheckStateChanged);
            // 
            // nudAtDispNext
            // 
            nudAtDispNext.DecimalPlaces = 1;
            nudAtDispNext.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nudAtDispNext.Location = new System.Drawing.Point(310, 131);
            nudAtDispNext.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            nudAtDispNext.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            nudAtDispNext.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            nudAtDispNext.Name = "nudAtDispNext";
            nudAtDispNext.Size = new System.Drawing.Size(65, 25);
            nudAtDispNext.TabIndex = 8;
            nudAtDispNext.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudAtDispNext.Value = new decimal(new int[] { 5, 0, 0, 0 });
            nudAtDispNext.ValueChanged += new System.EventHandler(nudAtDispNext_ValueChanged);
            // 
            // cxResumeAuto
            // 
            cxResumeAuto.AutoSize = true;
            cxResumeAuto.Location = new System.Drawing.Point(40, 104);
            cxResumeAuto.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cxResumeAuto.Name = "cxResumeAuto";
            cxResumeAuto.Size = new System.Drawing.Size(255, 22);
            cxResumeAuto.TabIndex = 4;
            cxResumeAuto.Text = "手動後、時間が経過したら自動を再開する";
            cxResumeAuto.UseVisualStyleBackColor = true;
            cxResumeAuto.CheckedChanged += new System.EventHandler(cxResumeAuto_CheckedChanged);
            // 
            // lbAtDispUnit
            // 
            lbAtDispUnit.AutoSize = true;
            lbAtDispUnit.Location = new System.Drawing.Point(381, 133);
            lbAtDispUnit.Name = "lbAtDispUnit";
            lbAtDispUnit.Size = new System.Drawing.Size(32, 18);
            lbAtDispUnit.TabIndex = 9;
            lbAtDispUnit.Text = "分前";
            // 
            // nudResumeAutoTime
            // 
            nudResumeAutoTime.Location = new System.Drawing.Point(310, 103);
            nudResumeAutoTime.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            nudResumeAutoTime.Maximum = new decimal(new int[] { 99999, 0, 0, 65536 });
            nudResumeAutoTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudResumeAutoTime.Name = "nudResumeAutoTime";
            nudResumeAutoTime.Size = new System.Drawing.Size(65, 25);
            nudResumeAutoTime.TabIndex = 5;
            nudResumeAutoTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudResumeAutoTime.Value = new decimal(new int[] { 60, 0, 0, 0 });
            nudResumeAutoTime.ValueChanged += new System.EventHandler(nudResumeAutoTime_CheckedChanged);
            // 
            // cxAtStartCurrent
            // 
            cxAtStartCurrent.AutoSize = true;
            cxAtStartCurrent.Location = new System.Drawing.Point(40, 79);
            cxAtStartCurrent.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cxAtStartCurrent.Name = "cxAtStartCurrent";
            cxAtStartCurrent.Size = new System.Drawing.Size(231, 22);
            cxAtStartCurrent.TabIndex = 3;
            cxAtStartCurrent.Text = "自動開始時に現在の予定値を設定する";
            cxAtStartCurrent.UseVisualStyleBackColor = true;
            cxAtStartCurrent.CheckedChanged += new System.EventHandler(cxAtStartCurrent_CheckedChanged);
            // 
            // lbResumeUnit
            // 
            lbResumeUnit.AutoSize = true;
            lbResumeUnit.Location = new System.Drawing.Point(381, 105);
            lbResumeUnit.Name = "lbResumeUnit";
            lbResumeUnit.Size = new System.Drawing.Size(20, 18);
            lbResumeUnit.TabIndex = 6;
            lbResumeUnit.Text = "分";
            // 
            // cxAtManualCancel
            // 
            cxAtManualCancel.AutoSize = true;
            cxAtManualCancel.Location = new System.Drawing.Point(40, 54);
            cxAtManualCancel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cxAtManualCancel.Name = "cxAtManualCancel";
            cxAtManualCancel.Size = new System.Drawing.Size(219, 22);
            cxAtManualCancel.TabIndex = 2;
            cxAtManualCancel.Text = "手動や外部の操作で自動を終了する";
            cxAtManualCancel.UseVisualStyleBackColor = true;
            cxAtManualCancel.CheckedChanged += new System.EventHandler(cxAtManualCancel_CheckedChanged);
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(6, 360);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(284, 18);
            label36.TabIndex = 21;
            label36.Text = "対象の行を選択して表の下の各項目を設定します。";
            // 
            // btAtDeleteAct
            // 
            btAtDeleteAct.Location = new System.Drawing.Point(6, 565);
            btAtDeleteAct.Name = "btAtDeleteAct";
            btAtDeleteAct.Size = new System.Drawing.Size(75, 28);
            btAtDeleteAct.TabIndex = 24;
            btAtDeleteAct.Text = "行削除";
            btAtDeleteAct.UseVisualStyleBackColor = true;
            btAtDeleteAct.Click += new System.EventHandler(btAtDeleteAct_Click);
            // 
            // btAtMod
            // 
            btAtMod.Location = new System.Drawing.Point(480, 312);
            btAtMod.Name = "btAtMod";
            btAtMod.Size = new System.Drawing.Size(79, 28);
            btAtMod.TabIndex = 20;
            btAtMod.Text = "名前変更";
            btAtMod.UseVisualStyleBackColor = true;
            btAtMod.Click += new System.EventHandler(btAtMod_Click);
            // 
            // nudAtLimit
            // 
            nudAtLimit.DecimalPlaces = 1;
            nudAtLimit.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nudAtLimit.Location = new System.Drawing.Point(214, 631);
            nudAtLimit.Name = "nudAtLimit";
            nudAtLimit.Size = new System.Drawing.Size(63, 25);
            nudAtLimit.TabIndex = 38;
            nudAtLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudAtLimit.Value = new decimal(new int[] { 30, 0, 0, 0 });
            nudAtLimit.ValueChanged += new System.EventHandler(nudAtLimit_ValueChanged);
            // 
            // lbAtLimit
            // 
            lbAtLimit.AutoSize = true;
            lbAtLimit.Location = new System.Drawing.Point(8, 633);
            lbAtLimit.Name = "lbAtLimit";
            lbAtLimit.Size = new System.Drawing.Size(56, 18);
            lbAtLimit.TabIndex = 36;
            lbAtLimit.Text = "音量制限";
            // 
            // cxAtLimit
            // 
            cxAtLimit.AutoSize = true;
            cxAtLimit.Location = new System.Drawing.Point(88, 632);
            cxAtLimit.Name = "cxAtLimit";
            cxAtLimit.Size = new System.Drawing.Size(75, 22);
            cxAtLimit.TabIndex = 37;
            cxAtLimit.Text = "設定する";
            cxAtLimit.UseVisualStyleBackColor = true;
            cxAtLimit.CheckedChanged += new System.EventHandler(cxAtLimit_CheckedChanged);
            // 
            // lbAtMemo
            // 
            lbAtMemo.AutoSize = true;
            lbAtMemo.Location = new System.Drawing.Point(398, 570);
            lbAtMemo.Name = "lbAtMemo";
            lbAtMemo.Size = new System.Drawing.Size(32, 18);
            lbAtMemo.TabIndex = 28;
            lbAtMemo.Text = "メモ";
            // 
            // nudAtLevel
            // 
            nudAtLevel.DecimalPlaces = 1;
            nudAtLevel.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nudAtLevel.Location = new System.Drawing.Point(214, 601);
            nudAtLevel.Name = "nudAtLevel";
            nudAtLevel.Size = new System.Drawing.Size(63, 25);
            nudAtLevel.TabIndex = 32;
            nudAtLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            nudAtLevel.Value = new decimal(new int[] { 15, 0, 0, 0 });
            nudAtLevel.ValueChanged += new System.EventHandler(nudAtLevel_ValueChanged);
            // 
            // cxAtUnmute
            // 
            cxAtUnmute.AutoSize = true;
            cxAtUnmute.Location = new System.Drawing.Point(450, 602);
            cxAtUnmute.Name = "cxAtUnmute";
            cxAtUnmute.Size = new System.Drawing.Size(75, 22);
            cxAtUnmute.TabIndex = 35;
            cxAtUnmute.Text = "解除する";
            cxAtUnmute.UseVisualStyleBackColor = true;
            cxAtUnmute.CheckedChanged += new System.EventHandler(cxAtUnmute_CheckedChanged);
            // 
            // cxAtMute
            // 
            cxAtMute.AutoSize = true;
            cxAtMute.Location = new System.Drawing.Point(364, 602);
            cxAtMute.Name = "cxAtMute";
            cxAtMute.Size = new System.Drawing.Size(75, 22);
            cxAtMute.TabIndex = 34;
            cxAtMute.Text = "設定する";
            cxAtMute.UseVisualStyleBackColor = true;
            cxAtMute.CheckedChanged += new System.EventHandler(cxAtMute_CheckedChanged);
            // 
            // lbAtMute
            // 
            lbAtMute.AutoSize = true;
            lbAtMute.Location = new System.Drawing.Point(295, 603);
            lbAtMute.Name = "lbAtMute";
            lbAtMute.Size = new System.Drawing.Size(56, 18);
            lbAtMute.TabIndex = 33;
            lbAtMute.Text = "ミュート";
            // 
            // lbAtLevel
            // 
            lbAtLevel.AutoSize = true;
            lbAtLevel.Location = new System.Drawing.Point(8, 603);
            lbAtLevel.Name = "lbAtLevel";
            lbAtLevel.Size = new System.Drawing.Size(32, 18);
            lbAtLevel.TabIndex = 30;
            lbAtLevel.Text = csSound;
            // 
            // dgvTime
            // 
            dgvTime.AllowUserToAddRows = false;
            dgvTime.AllowUserToDeleteRows = false;
            dgvTime.AllowUserToResizeRows = false;
            dgvTime.BackgroundColor = System.Drawing.SystemColors.Control;
            ptStyleTimeHeader.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ptStyleTimeHeader.BackColor = System.Drawing.SystemColors.ControlLight;
            ptStyleTimeHeader.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            ptStyleTimeHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            ptStyleTimeHeader.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            ptStyleTimeHeader.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            ptStyleTimeHeader.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvTime.ColumnHeadersDefaultCellStyle = ptStyleTimeHeader;
            dgvTime.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvTime.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvTimeTime, dgvTimeAct, dgvTimeMemo });
            dgvTime.Cursor = System.Windows.Forms.Cursors.Default;
            dgvTime.EnableHeadersVisualStyles = false;
            dgvTime.Location = new System.Drawing.Point(6, 384);
            dgvTime.Margin = new System.Windows.Forms.Padding(3, 5, 3, 7);
            dgvTime.MultiSelect = false;
            dgvTime.Name = "dgvTime";
            dgvTime.ReadOnly = true;
            dgvTime.RowHeadersVisible = false;
            dgvTime.RowTemplate.Height = 21;
            dgvTime.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvTime.Size = new System.Drawing.Size(552, 170);
            dgvTime.StandardTab = true;
            dgvTime.TabIndex = 23;
            dgvTime.SelectionChanged += new System.EventHandler(dgvTime_SelectionChanged);
            dgvTime.VisibleChanged += new System.EventHandler(DataGridView_VisibleChanged);
            dgvTime.KeyUp += new System.Windows.Forms.KeyEventHandler(dgvTime_KeyUp);
            // 
            // dgvTimeTime
            // 
            ptStyleTimeTime.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            ptStyleTimeTime.Format = "T";
            ptStyleTimeTime.NullValue = "新規行追加";
            dgvTimeTime.DefaultCellStyle = ptStyleTimeTime;
            dgvTimeTime.HeaderText = "時刻";
            dgvTimeTime.Name = "dgvTimeTime";
            dgvTimeTime.ReadOnly = true;
            dgvTimeTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dgvTimeTime.Width = 80;
            // 
            // dgvTimeAct
            // 
            dgvTimeAct.HeaderText = "動作";
            dgvTimeAct.Name = "dgvTimeAct";
            dgvTimeAct.ReadOnly = true;
            dgvTimeAct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dgvTimeAct.Width = 361;
            // 
            // dgvTimeMemo
            // 
            dgvTimeMemo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvTimeMemo.FillWeight = 30F;
            dgvTimeMemo.HeaderText = "メモ";
            dgvTimeMemo.Name = "dgvTimeMemo";
            dgvTimeMemo.ReadOnly = true;
            dgvTimeMemo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tbAtMemo
            // 
            tbAtMemo.Location = new System.Drawing.Point(433, 567);
            tbAtMemo.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            tbAtMemo.MaxLength = 25;
            tbAtMemo.Name = "tbAtMemo";
            tbAtMemo.Size = new System.Drawing.Size(120, 25);
            tbAtMemo.TabIndex = 29;
            tbAtMemo.TextChanged += new System.EventHandler(tbAtMemo_TextChanged);
            // 
            // lbTime
            // 
            lbTime.AutoSize = true;
            lbTime.Location = new System.Drawing.Point(192, 570);
            lbTime.Name = "lbTime";
            lbTime.Size = new System.Drawing.Size(88, 18);
            lbTime.TabIndex = 26;
            lbTime.Text = "時刻 00:00:00";
            lbTime.DoubleClick += new System.EventHandler(lbTime_DoubleClick);
            // 
            // lbHeaderAuto
            // 
            lbHeaderAuto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbHeaderAuto.Location = new System.Drawing.Point(110, 18);
            lbHeaderAuto.Name = "lbHeaderAuto";
            lbHeaderAuto.Size = new System.Drawing.Size(350, 22);
            lbHeaderAuto.TabIndex = 1;
            lbHeaderAuto.Text = "時刻による自動調節の設定";
            lbHeaderAuto.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btAtDelete
            // 
            btAtDelete.Location = new System.Drawing.Point(395, 312);
            btAtDelete.Name = "btAtDelete";
            btAtDelete.Size = new System.Drawing.Size(79, 28);
            btAtDelete.TabIndex = 19;
            btAtDelete.Text = "削除";
            btAtDelete.UseVisualStyleBackColor = true;
            btAtDelete.Click += new System.EventHandler(btAtDelete_Click);
            // 
            // btAtNew
            // 
            btAtNew.Location = new System.Drawing.Point(310, 312);
            btAtNew.Name = "btAtNew";
            btAtNew.Size = new System.Drawing.Size(79, 28);
            btAtNew.TabIndex = 18;
            btAtNew.Text = "新規";
            btAtNew.UseVisualStyleBackColor = true;
            btAtNew.Click += new System.EventHandler(btAtNew_Click);
            // 
            // lbScene
            // 
            lbScene.AutoSize = true;
            lbScene.Location = new System.Drawing.Point(3, 317);
            lbScene.Name = "lbScene";
            lbScene.Size = new System.Drawing.Size(68, 18);
            lbScene.TabIndex = 16;
            lbScene.Text = "シーン選択";
        }
    }
}
