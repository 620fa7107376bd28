/*
 * Sets layout, value limits and event handlers for the controls on the silence and miscellaneous
 * tab pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Management;

namespace EeSilent
{
    partial class fmPreference
    {
        /// <summary>
        /// Decimal arrays are {low, mid, high, flags}: flags 65536 means one decimal place, so
        /// {1,0,0,65536} is 0.1, and a sign-bit flag makes {75,0,0,...} equal -75.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmbScene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScene.Location = new System.Drawing.Point(77, 314);
            this.cmbScene.Name = "cmbScene";
            this.cmbScene.Size = new System.Drawing.Size(225, 26);
            this.cmbScene.TabIndex = 17;
            this.cmbScene.SelectedIndexChanged += new System.EventHandler(this.cmbScene_SelectedIndexChanged);
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = " HH:mm:ss";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(284, 565);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(83, 25);
            this.dtpTime.TabIndex = 27;
            this.dtpTime.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
            // 
            // pnBottom7
            // 
            this.pnBottom7.Location = new System.Drawing.Point(0, 641);
            this.pnBottom7.Name = "pnBottom7";
            this.pnBottom7.Size = new System.Drawing.Size(27, 31);
            this.pnBottom7.TabIndex = 41;
            // 
            // tpNoSound
            // 
            this.tpNoSound.Controls.Add(this.cxNoSoundConfirm);
            this.tpNoSound.Controls.Add(this.cxNoSoundForce);
            this.tpNoSound.Controls.Add(this.cmbNoSound);
            this.tpNoSound.Controls.Add(this.lbNoSound);
            this.tpNoSound.Controls.Add(this.lbNoSoundDialogUnit);
            this.tpNoSound.Controls.Add(this.cxNoSoundRepeat);
            this.tpNoSound.Controls.Add(this.lbNoSoundName);
            this.tpNoSound.Controls.Add(this.tbNoSoundName);
            this.tpNoSound.Controls.Add(this.cmbNoSoundAct);
            this.tpNoSound.Controls.Add(this.lbNoSoundAct);
            this.tpNoSound.Controls.Add(this.lbNoSoundLevelUnit);
            this.tpNoSound.Controls.Add(this.lbNoSoundLevel);
            this.tpNoSound.Controls.Add(this.nudNoSoundLevel);
            this.tpNoSound.Controls.Add(this.lbNoSoundTimeUnit);
            this.tpNoSound.Controls.Add(this.nudNoSoundDialog);
            this.tpNoSound.Controls.Add(this.lbNoSoundDialog);
            this.tpNoSound.Controls.Add(this.lbNoSoundTime);
            this.tpNoSound.Controls.Add(this.lbNoSoundParam);
            this.tpNoSound.Controls.Add(this.lbNoSoundProg);
            this.tpNoSound.Controls.Add(this.tbNoSoundParam);
            this.tpNoSound.Controls.Add(this.btNoSoundProg);
            this.tpNoSound.Controls.Add(this.tbNoSoundProg);
            this.tpNoSound.Controls.Add(this.label38);
            this.tpNoSound.Controls.Add(this.nudNoSoundTime);
            this.tpNoSound.Controls.Add(this.dgvNoSound);
            this.tpNoSound.Controls.Add(this.lbHeaderNoSound);
            this.tpNoSound.Location = new System.Drawing.Point(4, 27);
            this.tpNoSound.Name = "tpNoSound";
            this.tpNoSound.Padding = new System.Windows.Forms.Padding(3);
            this.tpNoSound.Size = new System.Drawing.Size(583, 380);
            this.tpNoSound.TabIndex = 6;
            this.tpNoSound.Text = "無音";
            this.tpNoSound.UseVisualStyleBackColor = true;
            this.tpNoSound.Validating += new System.ComponentModel.CancelEventHandler(this.TabPage_Validating);
            // 
            // cxNoSoundConfirm
            // 
            this.cxNoSoundConfirm.AutoSize = true;
            this.cxNoSoundConfirm.Checked = true;
            this.cxNoSoundConfirm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cxNoSoundConfirm.Location = new System.Drawing.Point(300, 54);
            this.cxNoSoundConfirm.Name = "cxNoSoundConfirm";
            this.cxNoSoundConfirm.Size = new System.Drawing.Size(123, 22);
            this.cxNoSoundConfirm.TabIndex = 3;
            this.cxNoSoundConfirm.Text = "設定時に確認する";
            this.cxNoSoundConfirm.ThreeState = true;
            this.cxNoSoundConfirm.UseVisualStyleBackColor = true;
            this.cxNoSoundConfirm.CheckStateChanged += new System.EventHandler(this.cxNoSoundConfirm_CheckStateChanged);
            // 
            // cxNoSoundForce
            // 
            this.cxNoSoundForce.AutoSize = true;
            this.cxNoSoundForce.Location = new System.Drawing.Point(406, 283);
            this.cxNoSoundForce.Name = "cxNoSoundForce";
            this.cxNoSoundForce.Size = new System.Drawing.Size(75, 22);
            this.cxNoSoundForce.TabIndex = 19;
            this.cxNoSoundForce.Text = "強制実行";
            this.cxNoSoundForce.UseVisualStyleBackColor = true;
            this.cxNoSoundForce.CheckStateChanged += new System.EventHandler(this.cxNoSoundForce_CheckStateChanged);
            // 
            // cmbNoSound
            // 
            this.cmbNoSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoSound.Items.AddRange(new object[] {
            "設定しない"});
            this.cmbNoSound.Location = new System.Drawing.Point(79, 52);
            this.cmbNoSound.Name = "cmbNoSound";
            this.cmbNoSound.Size = new System.Drawing.Size(160, 26);
            this.cmbNoSound.TabIndex = 2;
            this.cmbNoSound.SelectedIndexChanged += new System.EventHandler(this.cmbNoSound_SelectedIndexChanged);
            // 
            // lbNoSound
            // 
            this.lbNoSound.AutoSize = true;
            this.lbNoSound.Location = new System.Drawing.Point(40, 55);
            this.lbNoSound.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.lbNoSound.Name = "lbNoSound";
            this.lbNoSound.Size = new System.Drawing.Size(32, 18);
            this.lbNoSound.TabIndex = 1;
            this.lbNoSound.Text = "無音";
            // 
            // lbNoSoundDialogUnit
            // 
            this.lbNoSoundDialogUnit.AutoSize = true;
            this.lbNoSoundDialogUnit.Location = new System.Drawing.Point(361, 284);
            this.lbNoSoundDialogUnit.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.lbNoSoundDialogUnit.Name = "lbNoSoundDialogUnit";
            this.lbNoSoundDialogUnit.Size = new System.Drawing.Size(20, 18);
            this.lbNoSoundDialogUnit.TabIndex = 18;
            this.lbNoSoundDialogUnit.Text = "秒";
            // 
            // cxNoSoundRepeat
            // 
            this.cxNoSoundRepeat.AutoSize = true;
            this.cxNoSoundRepeat.Location = new System.Drawing.Point(502, 283);
            this.cxNoSoundRepeat.Name = "cxNoSoundRepeat";
            this.cxNoSoundRepeat.Size = new System.Drawing.Size(75, 22);
            this.cxNoSoundRepeat.TabIndex = 20;
            this.cxNoSoundRepeat.Text = "繰り返す";
            this.cxNoSoundRepeat.UseVisualStyleBackColor = true;
            this.cxNoSoundRepeat.CheckedChanged += new System.EventHandler(this.cxNoSoundRepeat_CheckedChanged);
            // 
            // lbNoSoundName
            // 
            this.lbNoSoundName.AutoSize = true;
            this.lbNoSoundName.Location = new System.Drawing.Point(8, 253);
            this.lbNoSoundName.Name = "lbNoSoundName";
            this.lbNoSoundName.Size = new System.Drawing.Size(32, 18);
            this.lbNoSoundName.TabIndex = 6;
            this.lbNoSoundName.Text = "名前";
            // 
            // tbNoSoundName
            // 
            this.tbNoSoundName.Location = new System.Drawing.Point(46, 250);
            this.tbNoSoundName.MaxLength = 32;
            this.tbNoSoundName.Name = "tbNoSoundName";
            this.tbNoSoundName.Size = new System.Drawing.Size(140, 25);
            this.tbNoSoundName.TabIndex = 7;
            this.tbNoSoundName.TextChanged += new System.EventHandler(this.tbNoSoundName_TextChanged);
            // 
            // cmbNoSoundAct
            // 
            this.cmbNoSoundAct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoSoundAct.Location = new System.Drawing.Point(46, 281);
            this.cmbNoSoundAct.Name = "cmbNoSoundAct";
            this.cmbNoSoundAct.Size = new System.Drawing.Size(140, 26);
            this.cmbNoSoundAct.TabIndex = 15;
            this.cmbNoSoundAct.SelectedIndexChanged += new System.EventHandler(this.cmbNoSoundAct_SelectedIndexChanged);
            // 
            // lbNoSoundAct
            // 
            this.lbNoSoundAct.AutoSize = true;
            this.lbNoSoundAct.Location = new System.Drawing.Point(8, 284);
            this.lbNoSoundAct.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.lbNoSoundAct.Name = "lbNoSoundAct";
            this.lbNoSoundAct.Size = new System.Drawing.Size(32, 18);
            this.lbNoSoundAct.TabIndex = 14;
            this.lbNoSoundAct.Text = "動作";
            // 
            // lbNoSoundLevelUnit
            // 
            this.lbNoSoundLevelUnit.AutoSize = true;
            this.lbNoSoundLevelUnit.Location = new System.Drawing.Point(529, 253);
            this.lbNoSoundLevelUnit.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.lbNoSoundLevelUnit.Name = "lbNoSoundLevelUnit";
            this.lbNoSoundLevelUnit.Size = new System.Drawing.Size(23, 18);
            this.lbNoSoundLevelUnit.TabIndex = 13;
            this.lbNoSoundLevelUnit.Text = "dB";
            // 
            // lbNoSoundLevel
            // 
            this.lbNoSoundLevel.AutoSize = true;
            this.lbNoSoundLevel.Location = new System.Drawing.Point(403, 253);
            this.lbNoSoundLevel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbNoSoundLevel.Name = "lbNoSoundLevel";
            this.lbNoSoundLevel.Size = new System.Drawing.Size(44, 18);
            this.lbNoSoundLevel.TabIndex = 11;
            this.lbNoSoundLevel.Text = "レベル";
            // 
            // nudNoSoundLevel
            // 
            this.nudNoSoundLevel.DecimalPlaces = 1;
            this.nudNoSoundLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudNoSoundLevel.Location = new System.Drawing.Point(450, 251);
            this.nudNoSoundLevel.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudNoSoundLevel.Minimum = new decimal(new int[] {
            75,
            0,
            0,
            -2147483648});
            this.nudNoSoundLevel.Name = "nudNoSoundLevel";
            this.nudNoSoundLevel.Size = new System.Drawing.Size(73, 25);
            this.nudNoSoundLevel.TabIndex = 12;
            this.nudNoSoundLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudNoSoundLevel.Value = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.nudNoSoundLevel.ValueChanged += new System.EventHandler(this.nudNoSoundLevel_ValueChanged);
            // 
            // lbNoSoundTimeUnit
            // 
            this.lbNoSoundTimeUnit.AutoSize = true;
            this.lbNoSoundTimeUnit.Location = new System.Drawing.Point(361, 253);
            this.lbNoSoundTimeUnit.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.lbNoSoundTimeUnit.Name = "lbNoSoundTimeUnit";
            this.lbNoSoundTimeUnit.Size = new System.Drawing.Size(20, 18);
            this.lbNoSoundTimeUnit.TabIndex = 10;
            this.lbNoSoundTimeUnit.Text = "秒";
            // 
            // nudNoSoundDialog
            // 
            this.nudNoSoundDialog.Location = new System.Drawing.Point(282, 282);
            this.nudNoSoundDialog.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudNoSoundDialog.Name = "nudNoSoundDialog";
            this.nudNoSoundDialog.Size = new System.Drawing.Size(73, 25);
            this.nudNoSoundDialog.TabIndex = 17;
            this.nudNoSoundDialog.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudNoSoundDialog.ThousandsSeparator = true;
            this.nudNoSoundDialog.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudNoSoundDialog.ValueChanged += new System.EventHandler(this.nudNoSoundDialog_ValueChanged);
            // 
            // lbNoSoundDialog
            // 
            this.lbNoSoundDialog.AutoSize = true;
            this.lbNoSoundDialog.Location = new System.Drawing.Point(223, 284);
            this.lbNoSoundDialog.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbNoSoundDialog.Name = "lbNoSoundDialog";
            this.lbNoSoundDialog.Size = new System.Drawing.Size(56, 18);
            this.lbNoSoundDialog.TabIndex = 16;
            this.lbNoSoundDialog.Text = "確認表示";
            // 
            // lbNoSoundTime
            // 
            this.lbNoSoundTime.AutoSize = true;
            this.lbNoSoundTime.Location = new System.Drawing.Point(223, 253);
            this.lbNoSoundTime.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbNoSoundTime.Name = "lbNoSoundTime";
            this.lbNoSoundTime.Size = new System.Drawing.Size(56, 18);
            this.lbNoSoundTime.TabIndex = 8;
            this.lbNoSoundTime.Text = "無音時間";
            // 
            // lbNoSoundParam
            // 
            this.lbNoSoundParam.AutoSize = true;
            this.lbNoSoundParam.Location = new System.Drawing.Point(8, 348);
            this.lbNoSoundParam.Name = "lbNoSoundParam";
            this.lbNoSoundParam.Size = new System.Drawing.Size(68, 18);
            this.lbNoSoundParam.TabIndex = 24;
            this.lbNoSoundParam.Text = "パラメータ";
            // 
            // lbNoSoundProg
            // 
            this.lbNoSoundProg.AutoSize = true;
            this.lbNoSoundProg.Location = new System.Drawing.Point(8, 319);
            this.lbNoSoundProg.Name = "lbNoSoundProg";
            this.lbNoSoundProg.Size = new System.Drawing.Size(80, 18);
            this.lbNoSoundProg.TabIndex = 21;
            this.lbNoSoundProg.Text = "実行ファイル";
            // 
            // tbNoSoundParam
            // 
            this.tbNoSoundParam.Location = new System.Drawing.Point(94, 345);
            this.tbNoSoundParam.MaxLength = 200;
            this.tbNoSoundParam.Name = "tbNoSoundParam";
            this.tbNoSoundParam.Size = new System.Drawing.Size(444, 25);
            this.tbNoSoundParam.TabIndex = 25;
            this.tbNoSoundParam.TextChanged += new System.EventHandler(this.tbNoSoundParam_TextChanged);
            // 
            // btNoSoundProg
            // 
            this.btNoSoundProg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btNoSoundProg.Location = new System.Drawing.Point(544, 314);
            this.btNoSoundProg.Name = "btNoSoundProg";
            this.btNoSoundProg.Size = new System.Drawing.Size(30, 28);
            this.btNoSoundProg.TabIndex = 23;
            this.btNoSoundProg.Text = "…";
            this.btNoSoundProg.UseVisualStyleBackColor = true;
            this.btNoSoundProg.Click += new System.EventHandler(this.btNoSoundProg_Click);
            // 
            // tbNoSoundProg
            // 
            this.tbNoSoundProg.Location = new System.Drawing.Point(94, 316);
            this.tbNoSoundProg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbNoSoundProg.MaxLength = 260;
            this.tbNoSoundProg.Name = "tbNoSoundProg";
            this.tbNoSoundProg.Size = new System.Drawing.Size(444, 25);
            this.tbNoSoundProg.TabIndex = 22;
            this.tbNoSoundProg.TextChanged += new System.EventHandler(this.tbNoSoundProg_TextChanged);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 87);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(456, 18);
            this.label38.TabIndex = 4;
            this.label38.Text = "対象の行を選択して設定します。 無音を設定している場合は解除して設定します。";
            // 
            // nudNoSoundTime
            // 
            this.nudNoSoundTime.DecimalPlaces = 1;
            this.nudNoSoundTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudNoSoundTime.Location = new System.Drawing.Point(282, 251);
            this.nudNoSoundTime.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            65536});
            this.nudNoSoundTime.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            this.nudNoSoundTime.Name = "nudNoSoundTime";
            this.nudNoSoundTime.Size = new System.Drawing.Size(73, 25);
            this.nudNoSoundTime.TabIndex = 9;
            this.nudNoSoundTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudNoSoundTime.ThousandsSeparator = true;
            this.nudNoSoundTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudNoSoundTime.ValueChanged += new System.EventHandler(this.nudNoSoundTime_ValueChanged);
            // 
            // dgvNoSound
            // 
            this.dgvNoSound.AllowUserToAddRows = false;
            this.dgvNoSound.AllowUserToDeleteRows = false;
            this.dgvNoSound.AllowUserToResizeColumns = false;
            this.dgvNoSound.AllowUserToResizeRows = false;
            this.dgvNoSound.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNoSound.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvNoSound.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvNoSoundColName,
            this.dgvNoSoundColTime,
            this.dgvNoSoundColLevel,
            this.dgvNoSoundColAct});
            this.dgvNoSound.EnableHeadersVisualStyles = false;
            this.dgvNoSound.Location = new System.Drawing.Point(8, 110);
            this.dgvNoSound.MultiSelect = false;
            this.dgvNoSound.Name = "dgvNoSound";
            this.dgvNoSound.ReadOnly = true;
            this.dgvNoSound.RowHeadersVisible = false;
            this.dgvNoSound.RowTemplate.Height = 21;
            this.dgvNoSound.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNoSound.Size = new System.Drawing.Size(566, 131);
            this.dgvNoSound.StandardTab = true;
            this.dgvNoSound.TabIndex = 5;
            this.dgvNoSound.SelectionChanged += new System.EventHandler(this.dgvNoSound_SelectionChanged);
            this.dgvNoSound.VisibleChanged += new System.EventHandler(this.DataGridView_VisibleChanged);
            // 
            // dgvNoSoundColName
            // 
            this.dgvNoSoundColName.HeaderText = "名前";
            this.dgvNoSoundColName.Name = "dgvNoSoundColName";
            this.dgvNoSoundColName.ReadOnly = true;
            this.dgvNoSoundColName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNoSoundColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvNoSoundColName.Width = 125;
            // 
            // dgvNoSoundColTime
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "N1";
            dataGridViewCellStyle5.NullValue = null;
            this.dgvNoSoundColTime.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvNoSoundColTime.HeaderText = "無音 秒";
            this.dgvNoSoundColTime.Name = "dgvNoSoundColTime";
            this.dgvNoSoundColTime.ReadOnly = true;
            this.dgvNoSoundColTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNoSoundColTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvNoSoundColTime.Width = 63;
            // 
            // dgvNoSoundColLevel
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = null;
            this.dgvNoSoundColLevel.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvNoSoundColLevel.HeaderText = "dB";
            this.dgvNoSoundColLevel.Name = "dgvNoSoundColLevel";
            this.dgvNoSoundColLevel.ReadOnly = true;
            this.dgvNoSoundColLevel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNoSoundColLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvNoSoundColLevel.Width = 50;
            // 
            // dgvNoSoundColAct
            // 
            this.dgvNoSoundColAct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvNoSoundColAct.FillWeight = 160F;
            this.dgvNoSoundColAct.HeaderText = "動作、その他";
            this.dgvNoSoundColAct.Name = "dgvNoSoundColAct";
            this.dgvNoSoundColAct.ReadOnly = true;
            this.dgvNoSoundColAct.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNoSoundColAct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lbHeaderNoSound
            // 
            this.lbHeaderNoSound.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbHeaderNoSound.Location = new System.Drawing.Point(110, 18);
            this.lbHeaderNoSound.Name = "lbHeaderNoSound";
            this.lbHeaderNoSound.Size = new System.Drawing.Size(350, 22);
            this.lbHeaderNoSound.TabIndex = 0;
            this.lbHeaderNoSound.Text = "無音検出時の動作設定";
            this.lbHeaderNoSound.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tpOther
            // 
            this.tpOther.AutoScroll = true;
            this.tpOther.Controls.Add(this.cxWheelPolar);
            this.tpOther.Controls.Add(this.lbFadeManual);
            this.tpOther.Controls.Add(this.cmbMuteTimeEx);
            this.tpOther.Controls.Add(this.nudMuteTimeEx);
            this.tpOther.Controls.Add(this.lbMuteTimeEx);
            this.tpOther.Controls.Add(this.cxPrefWheel);
            this.tpOther.Controls.Add(this.cxPrefRestore);
            this.tpOther.Controls.Add(this.btPrefFont);
            this.tpOther.Controls.Add(this.lbPrefFont);
            this.tpOther.Controls.Add(this.cxFadeManual);
            this.tpOther.Controls.Add(this.cmbFadeMuteA);
            this.tpOther.Controls.Add(this.lbFadeSpeedA);
            this.tpOther.Controls.Add(this.lbFadeMuteA);
            this.tpOther.Controls.Add(this.lbFadeSpeedM);
            this.tpOther.Controls.Add(this.lbFadeMuteM);
            this.tpOther.Controls.Add(this.cmbFadeMuteM);
            this.tpOther.Controls.Add(this.lbMuteTimeU);
            this.tpOther.Controls.Add(this.nudMuteTime);
            this.tpOther.Controls.Add(this.lbMuteTime);
            this.tpOther.Controls.Add(this.btAudioName);
            this.tpOther.Controls.Add(this.cmbClickCpu);
            this.tpOther.Controls.Add(this.cmbClickModCpu);
            this.tpOther.Controls.Add(this.lbClickCpu);
            this.tpOther.Controls.Add(this.cmbClickSound);
            this.tpOther.Controls.Add(this.cmbClickModSound);
            this.tpOther.Controls.Add(this.lbClickSound);
            this.tpOther.Controls.Add(this.cxOpenAtPref);
            this.tpOther.Controls.Add(this.cxTooltipMouse);
            this.tpOther.Controls.Add(this.cxTtTitle);
            this.tpOther.Controls.Add(this.cxCheckRunFile);
            this.tpOther.Controls.Add(this.lbSoundDevice);
            this.tpOther.Controls.Add(this.btAudioDevice);
            this.tpOther.Controls.Add(this.cmbIconTooltip);
            this.tpOther.Controls.Add(this.lbIconTooltip);
            this.tpOther.Controls.Add(this.cxIconCpuMaxBright);
            this.tpOther.Controls.Add(this.cxBarEachMouse);
            this.tpOther.Controls.Add(this.cmbIconTitlebar);
            this.tpOther.Controls.Add(this.lbIconTitlebar);
            this.tpOther.Controls.Add(this.cxChattering);
            this.tpOther.Controls.Add(this.cmbSchemeDC);
            this.tpOther.Controls.Add(this.lbSchemeDC);
            this.tpOther.Controls.Add(this.cmbSchemeAC);
            this.tpOther.Controls.Add(this.lbSchemeAC);
            this.tpOther.Controls.Add(this.cxFixMenuFont);
            this.tpOther.Controls.Add(this.label6);
            this.tpOther.Controls.Add(this.label14);
            this.tpOther.Controls.Add(this.label4);
            this.tpOther.Controls.Add(this.label5);
            this.tpOther.Controls.Add(this.nudClickStepCpuMax);
            this.tpOther.Controls.Add(this.nudClickStepBright);
            this.tpOther.Controls.Add(this.label1);
            this.tpOther.Controls.Add(this.label2);
            this.tpOther.Controls.Add(this.label3);
            this.tpOther.Controls.Add(this.cxPowerStdFirst);
            this.tpOther.Controls.Add(this.cmbNumIcon100);
            this.tpOther.Controls.Add(this.lbNumIcon100);
            this.tpOther.Controls.Add(this.btIconActiveFont);
            this.tpOther.Controls.Add(this.lbIconActiveFont);
            this.tpOther.Controls.Add(this.btIconPassiveFont);
            this.tpOther.Controls.Add(this.lbIconPassiveFont);
            this.tpOther.Controls.Add(this.cxKeepBright);
            this.tpOther.Controls.Add(this.cxIconCpuMax);
            this.tpOther.Controls.Add(this.btIconCpuMax90);
            this.tpOther.Controls.Add(this.grIconCpuMax);
            this.tpOther.Controls.Add(this.label28);
            this.tpOther.Controls.Add(this.label20);
            this.tpOther.Controls.Add(this.label15);
            this.tpOther.Controls.Add(this.nudStepKeyCpuMax);
            this.tpOther.Controls.Add(this.nudStepWheelCpuMax);
            this.tpOther.Controls.Add(this.nudStepKeyBright);
            this.tpOther.Controls.Add(this.nudStepWheelBright);
            this.tpOther.Controls.Add(this.cxCancelRevert);
            this.tpOther.Controls.Add(this.cxMouseMove);
            this.tpOther.Controls.Add(this.lbIconFontMute);
            this.tpOther.Controls.Add(this.cxFixFontSize);
            this.tpOther.Controls.Add(this.btHotKey);
            this.tpOther.Controls.Add(this.lbHotKey);
            this.tpOther.Controls.Add(this.btCmdKey);
            this.tpOther.Controls.Add(this.lbCmdKey);
            this.tpOther.Controls.Add(this.btIconFontMute);
            this.tpOther.Controls.Add(this.btIconFont);
            this.tpOther.Controls.Add(this.lbIconFont);
            this.tpOther.Controls.Add(this.btIcon90);
            this.tpOther.Controls.Add(this.cmbVolIcon);
            this.tpOther.Controls.Add(this.lbVolIcon);
            this.tpOther.Controls.Add(this.grIcon);
            this.tpOther.Controls.Add(this.cxKeepInAreaWob);
            this.tpOther.Controls.Add(this.lbVolHist);
            this.tpOther.Controls.Add(this.cxVolRequest);
            this.tpOther.Controls.Add(this.nudVolHist);
            this.tpOther.Controls.Add(this.cxMenuExtend);
            this.tpOther.Controls.Add(this.cxFadeFixSpeedMan);
            this.tpOther.Controls.Add(this.cxFadeFixSpeedAuto);
            this.tpOther.Controls.Add(this.lbFadeAutoU);
            this.tpOther.Controls.Add(this.lbFadeManualU);
            this.tpOther.Controls.Add(this.nudFadeAuto);
            this.tpOther.Controls.Add(this.nudFadeManual);
            this.tpOther.Controls.Add(this.cxFadeAuto);
            this.tpOther.Controls.Add(this.cxHideUnits);
            this.tpOther.Controls.Add(this.cxDecibelBarMin);
            this.tpOther.Controls.Add(this.cxMoveDrag);
            this.tpOther.Controls.Add(this.lbVolLimitU);
            this.tpOther.Controls.Add(this.cxKeepInArea);
            this.tpOther.Controls.Add(this.pnBottom1);
            this.tpOther.Controls.Add(this.cxAdjustPos);
            this.tpOther.Controls.Add(this.cxVolRound);
            this.tpOther.Controls.Add(this.lbIconMute);
            this.tpOther.Controls.Add(this.pbIconMute);
            this.tpOther.Controls.Add(this.lbIcon6);
            this.tpOther.Controls.Add(this.lbIcon5);
            this.tpOther.Controls.Add(this.lbIcon4);
            this.tpOther.Controls.Add(this.cxShortCut);
            this.tpOther.Controls.Add(this.lbIcon3);
            this.tpOther.Controls.Add(this.lbIconScale);
            this.tpOther.Controls.Add(this.lbIcon2);
            this.tpOther.Controls.Add(this.cxBarCenter);
            this.tpOther.Controls.Add(this.lbIcon1);
            this.tpOther.Controls.Add(this.pbIcon1);
            this.tpOther.Controls.Add(this.lbIcon0);
            this.tpOther.Controls.Add(this.pnBottom2);
            this.tpOther.Controls.Add(this.label24);
            this.tpOther.Controls.Add(this.pbIcon2);
            this.tpOther.Controls.Add(this.label21);
            this.tpOther.Controls.Add(this.label19);
            this.tpOther.Controls.Add(this.pbIcon3);
            this.tpOther.Controls.Add(this.lbHeaderOther);
            this.tpOther.Controls.Add(this.nudVolLimit);
            this.tpOther.Controls.Add(this.pbIcon4);
            this.tpOther.Controls.Add(this.lbStepKey);
            this.tpOther.Controls.Add(this.lbVolLimit);
            this.tpOther.Controls.Add(this.pbIcon5);
            this.tpOther.Controls.Add(this.nudStepKeySound);
            this.tpOther.Controls.Add(this.pbIcon6);
            this.tpOther.Controls.Add(this.cxNotDirect);
            this.tpOther.Controls.Add(this.pbIcon0);
            this.tpOther.Controls.Add(this.nudIconScale);
            this.tpOther.Controls.Add(this.nudClickStepSound);
            this.tpOther.Controls.Add(this.label18);
            this.tpOther.Controls.Add(this.nudMultiShift);
            this.tpOther.Controls.Add(this.label22);
            this.tpOther.Controls.Add(this.nudStepWheelSound);
            this.tpOther.Controls.Add(this.label7);
            this.tpOther.Controls.Add(this.lbStepWheel);
            this.tpOther.Controls.Add(this.nudMultiCtrl);
            this.tpOther.Controls.Add(this.nudMultiAlt);
            this.tpOther.Controls.Add(this.label23);
            this.tpOther.Location = new System.Drawing.Point(4, 27);
            this.tpOther.Name = "tpOther";
            this.tpOther.Padding = new System.Windows.Forms.Padding(3);
            this.tpOther.Size = new System.Drawing.Size(583, 380);
            this.tpOther.TabIndex = 3;
            this.tpOther.Text = "その他";
            this.tpOther.UseVisualStyleBackColor = true;
            this.tpOther.Validating += new System.ComponentModel.CancelEventHandler(this.TabPage_Validating);
            // 
            // cxWheelPolar
            // 
            this.cxWheelPolar.AutoSize = true;
            this.cxWheelPolar.Location = new System.Drawing.Point(40, 420);
            this.cxWheelPolar.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cxWheelPolar.Name = "cxWheelPolar";
            this.cxWheelPolar.Size = new System.Drawing.Size(135, 22);
            this.cxWheelPolar.TabIndex = 31;
            this.cxWheelPolar.Text = "ホイールの方向反転";
            this.cxWheelPolar.UseVisualStyleBackColor = true;
            this.cxWheelPolar.CheckedChanged += new System.EventHandler(this.cxWheelPolarCheckedChanged);
            // 
            // lbFadeManual
            // 
            this.lbFadeManual.AutoSize = true;
            this.lbFadeManual.Location = new System.Drawing.Point(222, 782);
            this.lbFadeManual.Margin = new System.Windows.Forms.Padding(0);
            this.lbFadeManual.Name = "lbFadeManual";
            this.lbFadeManual.Size = new System.Drawing.Size(90, 18);
            this.lbFadeManual.TabIndex = 73;
            this.lbFadeManual.Text = "(徐々に変える)";
            // 
            // cmbMuteTimeEx
            // 
            this.cmbMuteTimeEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMuteTimeEx.Items.AddRange(new object[] {
            " %",
            " 秒"});
            this.cmbMuteTimeEx.Location = new System.Drawing.Point(438, 671);
            this.cmbMuteTimeEx.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cmbMuteTimeEx.Name = "cmbMuteTimeEx";
            this.cmbMuteTimeEx.Size = new System.Drawing.Size(58, 26);
            this.cmbMuteTimeEx.TabIndex = 68;
            this.cmbMuteTimeEx.SelectedIndexChanged += new System.EventHandler(this.cmbMuteTimeEx_SelectedIndexChanged);
            // 
            // nudMuteTimeEx
            // 
            this.nudMuteTimeEx.Location = new System.Drawing.Point(365, 672);
            this.nudMuteTimeEx.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.nudMuteTimeEx.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.nudMuteTimeEx.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMuteTimeEx.Name = "nudMuteTimeEx";
            this.nudMuteTimeEx.Size = new System.Drawing.Size(65, 25);
            this.nudMuteTimeEx.TabIndex = 67;
            this.nudMuteTimeEx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudMuteTimeEx.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudMuteTimeEx.ValueChanged += new System.EventHandler(this.nudMuteTimeEx_ValueChanged);
            // 
            // lbMuteTimeEx
            // 
            this.lbMuteTimeEx.AutoSize = true;
            this.lbMuteTimeEx.Location = new System.Drawing.Point(327, 675);
            this.lbMuteTimeEx.Name = "lbMuteTimeEx";
            this.lbMuteTimeEx.Size = new System.Drawing.Size(32, 18);
            this.lbMuteTimeEx.TabIndex = 66;
            this.lbMuteTimeEx.Text = "延長";
            // 
            // cxPrefWheel
            // 
            this.cxPrefWheel.AutoSize = true;
            this.cxPrefWheel.Location = new System.Drawing.Point(300, 294);
            this.cxPrefWheel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxPrefWheel.Name = "cxPrefWheel";
            this.cxPrefWheel.Size = new System.Drawing.Size(219, 22);
            this.cxPrefWheel.TabIndex = 22;
            this.cxPrefWheel.Text = "設定画面ではホイールで値を変える";
            this.cxPrefWheel.UseVisualStyleBackColor = true;
            this.cxPrefWheel.CheckedChanged += new System.EventHandler(this.cxPrefWheel_CheckedChanged);
            // 
            // cxPrefRestore
            // 
            this.cxPrefRestore.AutoSize = true;
            this.cxPrefRestore.Location = new System.Drawing.Point(40, 294);
            this.cxPrefRestore.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxPrefRestore.Name = "cxPrefRestore";
            this.cxPrefRestore.Size = new System.Drawing.Size(219, 22);
            this.cxPrefRestore.TabIndex = 21;
            this.cxPrefRestore.Text = "起動時に設定画面の状態を復元する";
            this.cxPrefRestore.ThreeState = true;
            this.cxPrefRestore.UseVisualStyleBackColor = true;
            // 
            // btPrefFont
            // 
            this.btPrefFont.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btPrefFont.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btPrefFont.Location = new System.Drawing.Point(208, 1795);
            this.btPrefFont.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btPrefFont.MaximumSize = new System.Drawing.Size(183, 28);
            this.btPrefFont.Name = "btPrefFont";
            this.btPrefFont.Size = new System.Drawing.Size(183, 27);
            this.btPrefFont.TabIndex = 134;
            this.btPrefFont.UseVisualStyleBackColor = false;
            this.btPrefFont.Click += new System.EventHandler(this.btPrefFont_Click);
            // 
            // lbPrefFont
            // 
            this.lbPrefFont.AutoSize = true;
            this.lbPrefFont.Location = new System.Drawing.Point(37, 1799);
            this.lbPrefFont.Name = "lbPrefFont";
            this.lbPrefFont.Size = new System.Drawing.Size(140, 18);
            this.lbPrefFont.TabIndex = 133;
            this.lbPrefFont.Text = "この設定画面のフォント";
            // 
            // cxFadeManual
            // 
            this.cxFadeManual.AutoSize = true;
            this.cxFadeManual.Location = new System.Drawing.Point(40, 781);
            this.cxFadeManual.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cxFadeManual.Name = "cxFadeManual";
            this.cxFadeManual.Size = new System.Drawing.Size(183, 22);
            this.cxFadeManual.TabIndex = 72;
            this.cxFadeManual.Text = "手動では音量をフェードする";
            this.cxFadeManual.UseVisualStyleBackColor = true;
            this.cxFadeManual.CheckedChanged += new System.EventHandler(this.cxFadeManual_CheckedChanged);
            // 
            // cmbFadeMuteA
            // 
            this.cmbFadeMuteA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFadeMuteA.Items.AddRange(new object[] {
            " フェードしない",
            " 設定時フェード",
            " 解除時フェード",
            " 設定と解除時フェード"});
            this.cmbFadeMuteA.Location = new System.Drawing.Point(328, 870);
            this.cmbFadeMuteA.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cmbFadeMuteA.Name = "cmbFadeMuteA";
            this.cmbFadeMuteA.Size = new System.Drawing.Size(183, 26);
            this.cmbFadeMuteA.TabIndex = 86;
            this.cmbFadeMuteA.SelectedIndexChanged += new System.EventHandler(this.cmbFadeMuteA_SelectedIndexChanged);
            // 
            // lbFadeSpeedA
            // 
            this.lbFadeSpeedA.AutoSize = true;
            this.lbFadeSpeedA.Location = new System.Drawing.Point(37, 873);
            this.lbFadeSpeedA.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbFadeSpeedA.Name = "lbFadeSpeedA";
            this.lbFadeSpeedA.Size = new System.Drawing.Size(92, 18);
            this.lbFadeSpeedA.TabIndex = 82;
            this.lbFadeSpeedA.Text = "フェードの速さ";
            // 
            // lbFadeMuteA
            // 
            this.lbFadeMuteA.AutoSize = true;
            this.lbFadeMuteA.Location = new System.Drawing.Point(263, 873);
            this.lbFadeMuteA.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbFadeMuteA.Name = "lbFadeMuteA";
            this.lbFadeMuteA.Size = new System.Drawing.Size(56, 18);
            this.lbFadeMuteA.TabIndex = 85;
            this.lbFadeMuteA.Text = "ミュート";
            // 
            // lbFadeSpeedM
            // 
            this.lbFadeSpeedM.AutoSize = true;
            this.lbFadeSpeedM.Location = new System.Drawing.Point(37, 806);
            this.lbFadeSpeedM.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbFadeSpeedM.Name = "lbFadeSpeedM";
            this.lbFadeSpeedM.Size = new System.Drawing.Size(92, 18);
            this.lbFadeSpeedM.TabIndex = 75;
            this.lbFadeSpeedM.Text = "フェードの速さ";
            // 
            // lbFadeMuteM
            // 
            this.lbFadeMuteM.AutoSize = true;
            this.lbFadeMuteM.Location = new System.Drawing.Point(263, 808);
            this.lbFadeMuteM.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbFadeMuteM.Name = "lbFadeMuteM";
            this.lbFadeMuteM.Size = new System.Drawing.Size(56, 18);
            this.lbFadeMuteM.TabIndex = 78;
            this.lbFadeMuteM.Text = "ミュート";
            // 
            // cmbFadeMuteM
            // 
            this.cmbFadeMuteM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFadeMuteM.Items.AddRange(new object[] {
            " フェードしない",
            " 設定時フェード",
            " 解除時フェード",
            " 設定と解除時フェード"});
            this.cmbFadeMuteM.Location = new System.Drawing.Point(330, 805);
            this.cmbFadeMuteM.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cmbFadeMuteM.Name = "cmbFadeMuteM";
            this.cmbFadeMuteM.Size = new System.Drawing.Size(183, 26);
            this.cmbFadeMuteM.TabIndex = 79;
            this.cmbFadeMuteM.SelectedIndexChanged += new System.EventHandler(this.cmbFadeMuteM_SelectedIndexChanged);
            // 
            // lbMuteTimeU
            // 
            this.lbMuteTimeU.AutoSize = true;
            this.lbMuteTimeU.Location = new System.Drawing.Point(270, 675);
            this.lbMuteTimeU.Name = "lbMuteTimeU";
            this.lbMuteTimeU.Size = new System.Drawing.Size(20, 18);
            this.lbMuteTimeU.TabIndex = 65;
            this.lbMuteTimeU.Text = "秒";
            // 
            // nudMuteTime
            // 
            this.nudMuteTime.Location = new System.Drawing.Point(199, 672);
            this.nudMuteTime.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.nudMuteTime.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.nudMuteTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMuteTime.Name = "nudMuteTime";
            this.nudMuteTime.Size = new System.Drawing.Size(65, 25);
            this.nudMuteTime.TabIndex = 64;
            this.nudMuteTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudMuteTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudMuteTime.ValueChanged += new System.EventHandler(this.nudMuteTime_ValueChanged);
            // 
            // lbMuteTime
            // 
            this.lbMuteTime.AutoSize = true;
            this.lbMuteTime.Location = new System.Drawing.Point(37, 674);
            this.lbMuteTime.Name = "lbMuteTime";
            this.lbMuteTime.Size = new System.Drawing.Size(80, 18);
            this.lbMuteTime.TabIndex = 63;
            this.lbMuteTime.Text = "時間ミュート";
            // 
            // btAudioName
            // 
            this.btAudioName.Location = new System.Drawing.Point(438, 582);
            this.btAudioName.Name = "btAudioName";
            this.btAudioName.Size = new System.Drawing.Size(58, 26);
            this.btAudioName.TabIndex = 58;
            this.btAudioName.Text = "表示名";
            this.btAudioName.UseVisualStyleBackColor = true;
            this.btAudioName.Click += new System.EventHandler(this.btAudioName_Click);
            // 
            // cmbClickCpu
            // 
            this.cmbClickCpu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClickCpu.Items.AddRange(new object[] {
            " 何もしない",
            " 音量バー表示",
            " 音量バー(マスタ)表示",
            " 明るさバー表示",
            " 速さバー(最大)表示",
            " 速さバー(最小)表示",
            " 調節バー表示",
            " 総合調節表示",
            " メータ表示",
            " 履歴表示",
            " 設定画面表示",
            " ミュート",
            " 自動",
            " 再起動",
            " 終了"});
            this.cmbClickCpu.Location = new System.Drawing.Point(324, 1445);
            this.cmbClickCpu.Name = "cmbClickCpu";
            this.cmbClickCpu.Size = new System.Drawing.Size(183, 26);
            this.cmbClickCpu.TabIndex = 122;
            this.cmbClickCpu.SelectedIndexChanged += new System.EventHandler(this.cmbClick_SelectedIndexChanged);
            // 
            // cmbClickModCpu
            // 
            this.cmbClickModCpu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClickModCpu.Items.AddRange(new object[] {
            " キー修飾なし",
            " Shift",
            " Ctrl",
            " Alt"});
            this.cmbClickModCpu.Location = new System.Drawing.Point(208, 1445);
            this.cmbClickModCpu.Name = "cmbClickModCpu";
            this.cmbClickModCpu.Size = new System.Drawing.Size(110, 26);
            this.cmbClickModCpu.TabIndex = 121;
            this.cmbClickModCpu.SelectedIndexChanged += new System.EventHandler(this.cmbClickMod_SelectedIndexChanged);
            // 
            // lbClickCpu
            // 
            this.lbClickCpu.AutoSize = true;
            this.lbClickCpu.Location = new System.Drawing.Point(37, 1448);
            this.lbClickCpu.Name = "lbClickCpu";
            this.lbClickCpu.Size = new System.Drawing.Size(152, 18);
            this.lbClickCpu.TabIndex = 120;
            this.lbClickCpu.Text = "速さアイコンをクリック時";
            // 
            // cmbClickSound
            // 
            this.cmbClickSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClickSound.Items.AddRange(new object[] {
            " 何もしない",
            " 音量バー表示",
            " 音量バー(マスタ)表示",
            " 明るさバー表示",
            " 速さバー(最大)表示",
            " 速さバー(最小)表示",
            " 調節バー表示",
            " 総合調節表示",
            " メータ表示",
            " 履歴表示",
            " 設定画面表示",
            " ミュート",
            " 自動",
            " 再起動",
            " 終了"});
            this.cmbClickSound.Location = new System.Drawing.Point(324, 1229);
            this.cmbClickSound.Name = "cmbClickSound";
            this.cmbClickSound.Size = new System.Drawing.Size(183, 26);
            this.cmbClickSound.TabIndex = 111;
            this.cmbClickSound.SelectedIndexChanged += new System.EventHandler(this.cmbClick_SelectedIndexChanged);
            // 
            // cmbClickModSound
            // 
            this.cmbClickModSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClickModSound.Items.AddRange(new object[] {
            " キー修飾なし",
            " Shift",
            " Ctrl",
            " Alt"});
            this.cmbClickModSound.Location = new System.Drawing.Point(208, 1229);
            this.cmbClickModSound.Name = "cmbClickModSound";
            this.cmbClickModSound.Size = new System.Drawing.Size(110, 26);
            this.cmbClickModSound.TabIndex = 110;
            this.cmbClickModSound.SelectedIndexChanged += new System.EventHandler(this.cmbClickMod_SelectedIndexChanged);
            // 
            // lbClickSound
            // 
            this.lbClickSound.AutoSize = true;
            this.lbClickSound.Location = new System.Drawing.Point(37, 1232);
            this.lbClickSound.Name = "lbClickSound";
            this.lbClickSound.Size = new System.Drawing.Size(152, 18);
            this.lbClickSound.TabIndex = 109;
            this.lbClickSound.Text = "音量アイコンをクリック時";
            // 
            // cxOpenAtPref
            // 
            this.cxOpenAtPref.AutoSize = true;
            this.cxOpenAtPref.Location = new System.Drawing.Point(300, 270);
            this.cxOpenAtPref.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxOpenAtPref.Name = "cxOpenAtPref";
            this.cxOpenAtPref.Size = new System.Drawing.Size(231, 22);
            this.cxOpenAtPref.TabIndex = 20;
            this.cxOpenAtPref.Text = "設定時に調節バーやメータを表示する";
            this.cxOpenAtPref.UseVisualStyleBackColor = true;
            this.cxOpenAtPref.CheckedChanged += new System.EventHandler(this.cxOpenAtPref_CheckedChanged);
            // 
            // cxTooltipMouse
            // 
            this.cxTooltipMouse.AutoSize = true;
            this.cxTooltipMouse.Location = new System.Drawing.Point(300, 246);
            this.cxTooltipMouse.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxTooltipMouse.Name = "cxTooltipMouse";
            this.cxTooltipMouse.Size = new System.Drawing.Size(231, 22);
            this.cxTooltipMouse.TabIndex = 18;
            this.cxTooltipMouse.Text = "ツールチップはマウス位置に表示する";
            this.cxTooltipMouse.UseVisualStyleBackColor = true;
            this.cxTooltipMouse.CheckedChanged += new System.EventHandler(this.cxTooltipMouse_CheckedChanged);
            // 
            // cxTtTitle
            // 
            this.cxTtTitle.AutoSize = true;
            this.cxTtTitle.Location = new System.Drawing.Point(40, 246);
            this.cxTtTitle.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxTtTitle.Name = "cxTtTitle";
            this.cxTtTitle.Size = new System.Drawing.Size(219, 22);
            this.cxTtTitle.TabIndex = 17;
            this.cxTtTitle.Text = "ツールチップにタイトルを表示する";
            this.cxTtTitle.ThreeState = true;
            this.cxTtTitle.UseVisualStyleBackColor = true;
            this.cxTtTitle.CheckStateChanged += new System.EventHandler(this.cxTtTitle_CheckStateChanged);
            // 
            // cxCheckRunFile
            // 
            this.cxCheckRunFile.AutoSize = true;
            this.cxCheckRunFile.Location = new System.Drawing.Point(40, 270);
            this.cxCheckRunFile.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxCheckRunFile.Name = "cxCheckRunFile";
            this.cxCheckRunFile.Size = new System.Drawing.Size(195, 22);
            this.cxCheckRunFile.TabIndex = 19;
            this.cxCheckRunFile.Text = "実行ファイルの有無を確認する";
            this.cxCheckRunFile.UseVisualStyleBackColor = true;
            this.cxCheckRunFile.CheckedChanged += new System.EventHandler(this.cxCheckRunFile_CheckedChanged);
            // 
            // lbSoundDevice
            // 
            this.lbSoundDevice.AutoSize = true;
            this.lbSoundDevice.Location = new System.Drawing.Point(37, 586);
            this.lbSoundDevice.Name = "lbSoundDevice";
            this.lbSoundDevice.Size = new System.Drawing.Size(104, 18);
            this.lbSoundDevice.TabIndex = 56;
            this.lbSoundDevice.Text = "対象音量デバイス";
            // 
            // btAudioDevice
            // 
            this.btAudioDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btAudioDevice.Location = new System.Drawing.Point(198, 582);
            this.btAudioDevice.Name = "btAudioDevice";
            this.btAudioDevice.Size = new System.Drawing.Size(233, 26);
            this.btAudioDevice.TabIndex = 57;
            this.btAudioDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAudioDevice.UseVisualStyleBackColor = true;
            this.btAudioDevice.Click += new System.EventHandler(this.btAudioDevice_Click);
            // 
            // cmbIconTooltip
            // 
            this.cmbIconTooltip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIconTooltip.Items.AddRange(new object[] {
            "  表示しない",
            "  個別に表示する",
            "  1つの時は両方を表示する",
            "  両方を表示する"});
            this.cmbIconTooltip.Location = new System.Drawing.Point(208, 1583);
            this.cmbIconTooltip.Name = "cmbIconTooltip";
            this.cmbIconTooltip.Size = new System.Drawing.Size(183, 26);
            this.cmbIconTooltip.TabIndex = 126;
            this.cmbIconTooltip.SelectedIndexChanged += new System.EventHandler(this.cmbIconToolTip_SelectedIndexChanged);
            // 
            // lbIconTooltip
            // 
            this.lbIconTooltip.AutoSize = true;
            this.lbIconTooltip.Location = new System.Drawing.Point(37, 1586);
            this.lbIconTooltip.Name = "lbIconTooltip";
            this.lbIconTooltip.Size = new System.Drawing.Size(140, 18);
            this.lbIconTooltip.TabIndex = 125;
            this.lbIconTooltip.Text = "アイコンのツールチップ";
            // 
            // cxIconCpuMaxBright
            // 
            this.cxIconCpuMaxBright.AutoSize = true;
            this.cxIconCpuMaxBright.Location = new System.Drawing.Point(300, 1292);
            this.cxIconCpuMaxBright.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cxIconCpuMaxBright.Name = "cxIconCpuMaxBright";
            this.cxIconCpuMaxBright.Size = new System.Drawing.Size(207, 22);
            this.cxIconCpuMaxBright.TabIndex = 113;
            this.cxIconCpuMaxBright.Text = "ツールチップに明るさも表示する";
            this.cxIconCpuMaxBright.UseVisualStyleBackColor = true;
            this.cxIconCpuMaxBright.CheckedChanged += new System.EventHandler(this.cxIconCpuMaxBright_CheckedChanged);
            // 
            // cxBarEachMouse
            // 
            this.cxBarEachMouse.AutoSize = true;
            this.cxBarEachMouse.Location = new System.Drawing.Point(40, 222);
            this.cxBarEachMouse.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxBarEachMouse.Name = "cxBarEachMouse";
            this.cxBarEachMouse.Size = new System.Drawing.Size(243, 22);
            this.cxBarEachMouse.TabIndex = 15;
            this.cxBarEachMouse.Text = "総合調節ではマウス位置項目を増減する";
            this.cxBarEachMouse.ThreeState = true;
            this.cxBarEachMouse.UseVisualStyleBackColor = true;
            this.cxBarEachMouse.CheckStateChanged += new System.EventHandler(this.cxBarEachMouse_CheckStateChanged);
            // 
            // cmbIconTitlebar
            // 
            this.cmbIconTitlebar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIconTitlebar.Items.AddRange(new object[] {
            "  音量アイコン",
            "  速さアイコン",
            "  固定画像"});
            this.cmbIconTitlebar.Location = new System.Drawing.Point(208, 1643);
            this.cmbIconTitlebar.Name = "cmbIconTitlebar";
            this.cmbIconTitlebar.Size = new System.Drawing.Size(183, 26);
            this.cmbIconTitlebar.TabIndex = 128;
            this.cmbIconTitlebar.SelectedIndexChanged += new System.EventHandler(this.cmbIconTitlebar_SelectedIndexChanged);
            // 
            // lbIconTitlebar
            // 
            this.lbIconTitlebar.AutoSize = true;
            this.lbIconTitlebar.Location = new System.Drawing.Point(37, 1638);
            this.lbIconTitlebar.Name = "lbIconTitlebar";
            this.lbIconTitlebar.Size = new System.Drawing.Size(164, 36);
            this.lbIconTitlebar.TabIndex = 127;
            this.lbIconTitlebar.Text = "ウインドウのタイトルバーに\r\n表示するアイコン";
            // 
            // cxChattering
            // 
            this.cxChattering.AutoSize = true;
            this.cxChattering.Enabled = false;
            this.cxChattering.Location = new System.Drawing.Point(406, 927);
            this.cxChattering.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cxChattering.Name = "cxChattering";
            this.cxChattering.Size = new System.Drawing.Size(135, 40);
            this.cxChattering.TabIndex = 91;
            this.cxChattering.Text = "電源切替時のチャタ\r\nリングを考慮する";
            this.cxChattering.UseVisualStyleBackColor = true;
            this.cxChattering.CheckedChanged += new System.EventHandler(this.cxChattering_CheckedChanged);
            // 
            // cmbSchemeDC
            // 
            this.cmbSchemeDC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchemeDC.Items.AddRange(new object[] {
            " 設定しない"});
            this.cmbSchemeDC.Location = new System.Drawing.Point(208, 946);
            this.cmbSchemeDC.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cmbSchemeDC.Name = "cmbSchemeDC";
            this.cmbSchemeDC.Size = new System.Drawing.Size(183, 26);
            this.cmbSchemeDC.TabIndex = 90;
            this.cmbSchemeDC.SelectedIndexChanged += new System.EventHandler(this.cmbSchemeACDC_SelectedIndexChanged);
            // 
            // lbSchemeDC
            // 
            this.lbSchemeDC.AutoSize = true;
            this.lbSchemeDC.Location = new System.Drawing.Point(37, 949);
            this.lbSchemeDC.Name = "lbSchemeDC";
            this.lbSchemeDC.Size = new System.Drawing.Size(149, 18);
            this.lbSchemeDC.TabIndex = 89;
            this.lbSchemeDC.Text = "DC へ切替時の電源プラン";
            // 
            // cmbSchemeAC
            // 
            this.cmbSchemeAC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchemeAC.Items.AddRange(new object[] {
            " 設定しない"});
            this.cmbSchemeAC.Location = new System.Drawing.Point(208, 917);
            this.cmbSchemeAC.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cmbSchemeAC.Name = "cmbSchemeAC";
            this.cmbSchemeAC.Size = new System.Drawing.Size(183, 26);
            this.cmbSchemeAC.TabIndex = 88;
            this.cmbSchemeAC.SelectedIndexChanged += new System.EventHandler(this.cmbSchemeACDC_SelectedIndexChanged);
            // 
            // lbSchemeAC
            // 
            this.lbSchemeAC.AutoSize = true;
            this.lbSchemeAC.Location = new System.Drawing.Point(37, 920);
            this.lbSchemeAC.Name = "lbSchemeAC";
            this.lbSchemeAC.Size = new System.Drawing.Size(148, 18);
            this.lbSchemeAC.TabIndex = 87;
            this.lbSchemeAC.Text = "AC へ切替時の電源プラン";
            // 
            // cxFixMenuFont
            // 
            this.cxFixMenuFont.AutoSize = true;
            this.cxFixMenuFont.Location = new System.Drawing.Point(40, 150);
            this.cxFixMenuFont.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxFixMenuFont.Name = "cxFixMenuFont";
            this.cxFixMenuFont.Size = new System.Drawing.Size(183, 22);
            this.cxFixMenuFont.TabIndex = 9;
            this.cxFixMenuFont.Text = "メニュー等の文字を固定する";
            this.cxFixMenuFont.ThreeState = true;
            this.cxFixMenuFont.UseVisualStyleBackColor = true;
            this.cxFixMenuFont.CheckStateChanged += new System.EventHandler(this.cxFixMenuFont_CheckStateChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(386, 475);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 18);
            this.label6.TabIndex = 43;
            this.label6.Text = "%";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(502, 475);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 18);
            this.label14.TabIndex = 45;
            this.label14.Text = "%";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(386, 447);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 18);
            this.label4.TabIndex = 36;
            this.label4.Text = "%";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(502, 447);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 18);
            this.label5.TabIndex = 39;
            this.label5.Text = "%";
            // 
            // nudClickStepCpuMax
            // 
            this.nudClickStepCpuMax.Location = new System.Drawing.Point(431, 350);
            this.nudClickStepCpuMax.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.nudClickStepCpuMax.Name = "nudClickStepCpuMax";
            this.nudClickStepCpuMax.Size = new System.Drawing.Size(65, 25);
            this.nudClickStepCpuMax.TabIndex = 29;
            this.nudClickStepCpuMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudClickStepCpuMax.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudClickStepCpuMax.ValueChanged += new System.EventHandler(this.nudClickStep_ValueChanged);
            // 
            // nudClickStepBright
            // 
            this.nudClickStepBright.Location = new System.Drawing.Point(315, 350);
            this.nudClickStepBright.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.nudClickStepBright.Name = "nudClickStepBright";
            this.nudClickStepBright.Size = new System.Drawing.Size(65, 25);
            this.nudClickStepBright.TabIndex = 27;
            this.nudClickStepBright.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudClickStepBright.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudClickStepBright.ValueChanged += new System.EventHandler(this.nudClickStep_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(428, 425);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 18);
            this.label1.TabIndex = 37;
            this.label1.Text = csCpuMax;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(312, 425);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 18);
            this.label2.TabIndex = 34;
            this.label2.Text = csBright;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(196, 424);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 18);
            this.label3.TabIndex = 32;
            this.label3.Text = csSound;
            // 
            // cxPowerStdFirst
            // 
            this.cxPowerStdFirst.AutoSize = true;
            this.cxPowerStdFirst.Location = new System.Drawing.Point(300, 222);
            this.cxPowerStdFirst.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxPowerStdFirst.Name = "cxPowerStdFirst";
            this.cxPowerStdFirst.Size = new System.Drawing.Size(219, 22);
            this.cxPowerStdFirst.TabIndex = 16;
            this.cxPowerStdFirst.Text = "既定の電源プランを最初に表示する";
            this.cxPowerStdFirst.UseVisualStyleBackColor = true;
            this.cxPowerStdFirst.CheckedChanged += new System.EventHandler(this.cxPowerStdFirst_CheckedChanged);
            // 
            // cmbNumIcon100
            // 
            this.cmbNumIcon100.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNumIcon100.Items.AddRange(new object[] {
            "    M",
            "    MX",
            "    Mx",
            "    F",
            "    FL",
            "    Fl",
            "    百",
            "   100",
            "（カスタマイズ値）"});
            this.cmbNumIcon100.Location = new System.Drawing.Point(208, 1524);
            this.cmbNumIcon100.Name = "cmbNumIcon100";
            this.cmbNumIcon100.Size = new System.Drawing.Size(183, 26);
            this.cmbNumIcon100.TabIndex = 124;
            this.cmbNumIcon100.SelectedIndexChanged += new System.EventHandler(this.cmbNumIcon100_SelectedIndexChanged);
            // 
            // lbNumIcon100
            // 
            this.lbNumIcon100.AutoSize = true;
            this.lbNumIcon100.Location = new System.Drawing.Point(37, 1520);
            this.lbNumIcon100.Name = "lbNumIcon100";
            this.lbNumIcon100.Size = new System.Drawing.Size(109, 36);
            this.lbNumIcon100.TabIndex = 123;
            this.lbNumIcon100.Text = "値が 100 の場合の\r\n数値アイコン表示";
            // 
            // btIconActiveFont
            // 
            this.btIconActiveFont.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btIconActiveFont.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btIconActiveFont.Location = new System.Drawing.Point(208, 1350);
            this.btIconActiveFont.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btIconActiveFont.MaximumSize = new System.Drawing.Size(183, 28);
            this.btIconActiveFont.Name = "btIconActiveFont";
            this.btIconActiveFont.Size = new System.Drawing.Size(183, 27);
            this.btIconActiveFont.TabIndex = 117;
            this.btIconActiveFont.UseVisualStyleBackColor = false;
            this.btIconActiveFont.Click += new System.EventHandler(this.btIconActiveFont_Click);
            // 
            // lbIconActiveFont
            // 
            this.lbIconActiveFont.AutoSize = true;
            this.lbIconActiveFont.Location = new System.Drawing.Point(37, 1354);
            this.lbIconActiveFont.Name = "lbIconActiveFont";
            this.lbIconActiveFont.Size = new System.Drawing.Size(156, 18);
            this.lbIconActiveFont.TabIndex = 116;
            this.lbIconActiveFont.Text = "アイコン文字 アクティブ時";
            // 
            // btIconPassiveFont
            // 
            this.btIconPassiveFont.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btIconPassiveFont.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btIconPassiveFont.Location = new System.Drawing.Point(208, 1320);
            this.btIconPassiveFont.MaximumSize = new System.Drawing.Size(183, 28);
            this.btIconPassiveFont.Name = "btIconPassiveFont";
            this.btIconPassiveFont.Size = new System.Drawing.Size(183, 27);
            this.btIconPassiveFont.TabIndex = 115;
            this.btIconPassiveFont.UseVisualStyleBackColor = false;
            this.btIconPassiveFont.Click += new System.EventHandler(this.btIconPassiveFont_Click);
            // 
            // lbIconPassiveFont
            // 
            this.lbIconPassiveFont.AutoSize = true;
            this.lbIconPassiveFont.Location = new System.Drawing.Point(37, 1324);
            this.lbIconPassiveFont.Name = "lbIconPassiveFont";
            this.lbIconPassiveFont.Size = new System.Drawing.Size(144, 18);
            this.lbIconPassiveFont.TabIndex = 114;
            this.lbIconPassiveFont.Text = "アイコン文字 パッシブ時";
            // 
            // cxKeepBright
            // 
            this.cxKeepBright.AutoSize = true;
            this.cxKeepBright.Location = new System.Drawing.Point(40, 174);
            this.cxKeepBright.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.cxKeepBright.Name = "cxKeepBright";
            this.cxKeepBright.Size = new System.Drawing.Size(123, 22);
            this.cxKeepBright.TabIndex = 11;
            this.cxKeepBright.Text = "明るさを維持する";
            this.cxKeepBright.UseVisualStyleBackColor = true;
            this.cxKeepBright.CheckStateChanged += new System.EventHandler(this.cxKeepBright_CheckStateChanged);
            // 
            // cxIconCpuMax
            // 
            this.cxIconCpuMax.AutoSize = true;
        }
    }
}
