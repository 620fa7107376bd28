/*
 * Sets the placement, text, default values and event handlers of preference controls, then
 * completes the form's layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace EeSilent
{
	internal partial class fmPreference : Form
	{
		/// <summary>
		/// Decimal arrays such as {1,0,0,65536} encode 0.1, so these spinners step in tenths.
		/// </summary>
		private void InitializeComponentPart6()
		{
			DataGridViewCellStyle ss = new DataGridViewCellStyle();
			cxIconCpuMax.Location = new Point(40, 1293);
			cxIconCpuMax.Margin = new Padding(3, 0, 3, 3);
			cxIconCpuMax.Name = "cxIconCpuMax";
			cxIconCpuMax.Size = new Size(243, 22);
			cxIconCpuMax.TabIndex = 112;
			cxIconCpuMax.Text = "通知領域に速さ数値アイコンを表示する";
			cxIconCpuMax.UseVisualStyleBackColor = true;
			cxIconCpuMax.CheckedChanged += new System.EventHandler(cxIconCpuMax_CheckedChanged);
			//
			// btIconCpuMax90
			//
			btIconCpuMax90.AutoSize = true;
			btIconCpuMax90.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btIconCpuMax90.Location = new Point(469, 1399);
			btIconCpuMax90.Name = "btIconCpuMax90";
			btIconCpuMax90.Size = new Size(38, 28);
			btIconCpuMax90.TabIndex = 119;
			btIconCpuMax90.Text = "90°";
			btIconCpuMax90.UseVisualStyleBackColor = true;
			btIconCpuMax90.Click += new System.EventHandler(btIconCpuMax90_Click);
			//
			// grIconCpuMax
			//
			grIconCpuMax.Controls.Add(rbIT7);
			grIconCpuMax.Controls.Add(rbIT5);
			grIconCpuMax.Controls.Add(rbIT6);
			grIconCpuMax.Controls.Add(rbIT4);
			grIconCpuMax.Controls.Add(rbIT3);
			grIconCpuMax.Controls.Add(rbIT2);
			grIconCpuMax.Controls.Add(rbIT1);
			grIconCpuMax.Controls.Add(rbIT0);
			grIconCpuMax.Location = new Point(40, 1382);
			grIconCpuMax.Margin = new Padding(3, 0, 3, 3);
			grIconCpuMax.Name = "grIconCpuMax";
			grIconCpuMax.Size = new Size(423, 48);
			grIconCpuMax.TabIndex = 118;
			grIconCpuMax.TabStop = false;
			grIconCpuMax.Text = "速さ数値アイコンの背景";
			//
			// rbIT7
			//
			rbIT7.Location = new Point(375, 19);
			rbIT7.Name = "rbIT7";
			rbIT7.Size = new Size(39, 26);
			rbIT7.TabIndex = 7;
			rbIT7.UseVisualStyleBackColor = true;
			rbIT7.CheckedChanged += new System.EventHandler(rbIT_CheckedChanged);
			//
			// rbIT5
			//
			rbIT5.Location = new Point(271, 19);
			rbIT5.Name = "rbIT5";
			rbIT5.Size = new Size(39, 26);
			rbIT5.TabIndex = 5;
			rbIT5.UseVisualStyleBackColor = true;
			rbIT5.CheckedChanged += new System.EventHandler(rbIT_CheckedChanged);
			//
			// rbIT6
			//
			rbIT6.Location = new Point(323, 19);
			rbIT6.Name = "rbIT6";
			rbIT6.Size = new Size(39, 26);
			rbIT6.TabIndex = 6;
			rbIT6.UseVisualStyleBackColor = true;
			rbIT6.CheckedChanged += new System.EventHandler(rbIT_CheckedChanged);
			//
			// rbIT4
			//
			rbIT4.Location = new Point(219, 19);
			rbIT4.Name = "rbIT4";
			rbIT4.Size = new Size(39, 26);
			rbIT4.TabIndex = 4;
			rbIT4.UseVisualStyleBackColor = true;
			rbIT4.CheckedChanged += new System.EventHandler(rbIT_CheckedChanged);
			//
			// rbIT3
			//
			rbIT3.Location = new Point(167, 19);
			rbIT3.Name = "rbIT3";
			rbIT3.Size = new Size(39, 26);
			rbIT3.TabIndex = 3;
			rbIT3.UseVisualStyleBackColor = true;
			rbIT3.CheckedChanged += new System.EventHandler(rbIT_CheckedChanged);
			//
			// rbIT2
			//
			rbIT2.Location = new Point(115, 19);
			rbIT2.Name = "rbIT2";
			rbIT2.Size = new Size(39, 26);
			rbIT2.TabIndex = 2;
			rbIT2.UseVisualStyleBackColor = true;
			rbIT2.CheckedChanged += new System.EventHandler(rbIT_CheckedChanged);
			//
			// rbIT1
			//
			rbIT1.Location = new Point(63, 19);
			rbIT1.Name = "rbIT1";
			rbIT1.Size = new Size(39, 26);
			rbIT1.TabIndex = 1;
			rbIT1.UseVisualStyleBackColor = true;
			rbIT1.CheckedChanged += new System.EventHandler(rbIT_CheckedChanged);
			//
			// rbIT0
			//
			rbIT0.Location = new Point(11, 19);
			rbIT0.Name = "rbIT0";
			rbIT0.Size = new Size(39, 26);
			rbIT0.TabIndex = 0;
			rbIT0.UseVisualStyleBackColor = true;
			rbIT0.CheckedChanged += new System.EventHandler(rbIT_CheckedChanged);
			//
			// label28
			//
			label28.AutoSize = true;
			label28.Location = new Point(430, 330);
			label28.Name = "label28";
			label28.Size = new Size(32, 18);
			label28.TabIndex = 28;
			label28.Text = csCpuMax;
			//
			// label20
			//
			label20.AutoSize = true;
			label20.Location = new Point(312, 329);
			label20.Name = "label20";
			label20.Size = new Size(44, 18);
			label20.TabIndex = 26;
			label20.Text = csBright;
			//
			// label15
			//
			label15.AutoSize = true;
			label15.Location = new Point(196, 330);
			label15.Name = "label15";
			label15.Size = new Size(32, 18);
			label15.TabIndex = 24;
			label15.Text = csSound;
			//
			// nudStepKeyCpuMax
			//
			nudStepKeyCpuMax.Location = new Point(431, 473);
			nudStepKeyCpuMax.Margin = new Padding(3, 3, 3, 0);
			nudStepKeyCpuMax.Name = "nudStepKeyCpuMax";
			nudStepKeyCpuMax.Size = new Size(65, ciSceneMaxLen);
			nudStepKeyCpuMax.TabIndex = 44;
			nudStepKeyCpuMax.TextAlign = HorizontalAlignment.Center;
			nudStepKeyCpuMax.Value = new System.Decimal(new int[] {
																							3,
																							0,
																							0,
																							0});
			nudStepKeyCpuMax.ValueChanged += new System.EventHandler(nudStepKeyThrottle_ValueChanged);
			//
			// nudStepWheelCpuMax
			//
			nudStepWheelCpuMax.Location = new Point(431, 445);
			nudStepWheelCpuMax.Margin = new Padding(3, 3, 3, 0);
			nudStepWheelCpuMax.Name = "nudStepWheelCpuMax";
			nudStepWheelCpuMax.Size = new Size(65, ciSceneMaxLen);
			nudStepWheelCpuMax.TabIndex = 38;
			nudStepWheelCpuMax.TextAlign = HorizontalAlignment.Center;
			nudStepWheelCpuMax.Value = new System.Decimal(new int[] {
																							3,
																							0,
																							0,
																							0});
			nudStepWheelCpuMax.ValueChanged += new System.EventHandler(nudStepWheelThrottle_ValueChanged);
			//
			// nudStepKeyBright
			//
			nudStepKeyBright.Location = new Point(315, 473);
			nudStepKeyBright.Margin = new Padding(3, 3, 3, 0);
			nudStepKeyBright.Name = "nudStepKeyBright";
			nudStepKeyBright.Size = new Size(65, ciSceneMaxLen);
			nudStepKeyBright.TabIndex = 42;
			nudStepKeyBright.TextAlign = HorizontalAlignment.Center;
			nudStepKeyBright.Value = new System.Decimal(new int[] {
																							3,
																							0,
																							0,
																							0});
			nudStepKeyBright.ValueChanged += new System.EventHandler(nudStepKeyBright_ValueChanged);
			//
			// nudStepWheelBright
			//
			nudStepWheelBright.Location = new Point(315, 445);
			nudStepWheelBright.Margin = new Padding(3, 3, 3, 0);
			nudStepWheelBright.Name = "nudStepWheelBright";
			nudStepWheelBright.Size = new Size(65, ciSceneMaxLen);
			nudStepWheelBright.TabIndex = 35;
			nudStepWheelBright.TextAlign = HorizontalAlignment.Center;
			nudStepWheelBright.Value = new System.Decimal(new int[] {
																							3,
																							0,
																							0,
																							0});
			nudStepWheelBright.ValueChanged += new System.EventHandler(nudStepWheelBright_ValueChanged);
			//
			// cxCancelRevert
			//
			cxCancelRevert.AutoSize = true;
			cxCancelRevert.Location = new Point(300, 174);
			cxCancelRevert.Margin = new Padding(3, 0, 3, 2);
			cxCancelRevert.Name = "cxCancelRevert";
			cxCancelRevert.Size = new Size(219, 22);
			cxCancelRevert.TabIndex = 12;
			cxCancelRevert.Text = "位置サイズを戻すをキャンセルする";
			cxCancelRevert.UseVisualStyleBackColor = true;
			cxCancelRevert.Visible = false;
			cxCancelRevert.CheckedChanged += new System.EventHandler(cxCancelRevert_CheckedChanged);
			//
			// cxMouseMove
			//
			cxMouseMove.AutoSize = true;
			cxMouseMove.Location = new Point(300, 102);
			cxMouseMove.Margin = new Padding(3, 0, 3, 2);
			cxMouseMove.Name = "cxMouseMove";
			cxMouseMove.Size = new Size(195, 22);
			cxMouseMove.TabIndex = 6;
			cxMouseMove.Text = "設定時マウスを対象へ移動する";
			cxMouseMove.UseVisualStyleBackColor = true;
			cxMouseMove.CheckedChanged += new System.EventHandler(cxMouseMove_CheckedChanged);
			//
			// lbIconFontMute
			//
			lbIconFontMute.AutoSize = true;
			lbIconFontMute.Location = new Point(37, 1057);
			lbIconFontMute.Name = "lbIconFontMute";
			lbIconFontMute.Size = new Size(144, 18);
			lbIconFontMute.TabIndex = 96;
			lbIconFontMute.Text = "アイコン文字 ミュート時";
			//
			// cxFixFontSize
			//
			cxFixFontSize.AutoSize = true;
			cxFixFontSize.Location = new Point(40, 54);
			cxFixFontSize.Margin = new Padding(3, 0, 3, 2);
			cxFixFontSize.Name = "cxFixFontSize";
			cxFixFontSize.Size = new Size(147, 22);
			cxFixFontSize.TabIndex = 1;
			cxFixFontSize.Text = "文字サイズを固定する";
			cxFixFontSize.UseVisualStyleBackColor = true;
			cxFixFontSize.CheckedChanged += new System.EventHandler(cxFixFontSize_CheckedChanged);
			//
			// btHotKey
			//
			btHotKey.AutoSize = true;
			btHotKey.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btHotKey.Location = new Point(208, 1735);
			btHotKey.MinimumSize = new Size(183, 28);
			btHotKey.Name = "btHotKey";
			btHotKey.Size = new Size(183, 28);
			btHotKey.TabIndex = 132;
			btHotKey.UseVisualStyleBackColor = true;
			btHotKey.Click += new System.EventHandler(btHotKey_Click);
			//
			// lbHotKey
			//
			lbHotKey.AutoSize = true;
			lbHotKey.Location = new Point(37, 1740);
			lbHotKey.Name = "lbHotKey";
			lbHotKey.Size = new Size(116, 18);
			lbHotKey.TabIndex = 131;
			lbHotKey.Text = "ホットキー割り当て";
			//
			// btCmdKey
			//
			btCmdKey.AutoSize = true;
			btCmdKey.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btCmdKey.Location = new Point(208, 1701);
			btCmdKey.MinimumSize = new Size(183, 28);
			btCmdKey.Name = "btCmdKey";
			btCmdKey.Size = new Size(183, 28);
			btCmdKey.TabIndex = 130;
			btCmdKey.UseVisualStyleBackColor = true;
			btCmdKey.Click += new System.EventHandler(btCmdKey_Click);
			//
			// lbCmdKey
			//
			lbCmdKey.AutoSize = true;
			lbCmdKey.Location = new Point(37, 1706);
			lbCmdKey.Name = "lbCmdKey";
			lbCmdKey.Size = new Size(104, 18);
			lbCmdKey.TabIndex = 129;
			lbCmdKey.Text = "操作キー割り当て";
			//
			// btIconFontMute
			//
			btIconFontMute.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btIconFontMute.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			btIconFontMute.Location = new Point(208, 1052);
			btIconFontMute.Margin = new Padding(3, 0, 3, 3);
			btIconFontMute.MinimumSize = new Size(183, 28);
			btIconFontMute.Name = "btIconFontMute";
			btIconFontMute.Size = new Size(183, 28);
			btIconFontMute.TabIndex = 97;
			btIconFontMute.UseVisualStyleBackColor = false;
			btIconFontMute.Click += new System.EventHandler(btIconFont_Click);
			//
			// btIconFont
			//
			btIconFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btIconFont.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			btIconFont.Location = new Point(208, 1022);
			btIconFont.Margin = new Padding(3, 0, 3, 3);
			btIconFont.MaximumSize = new Size(183, 28);
			btIconFont.Name = "btIconFont";
			btIconFont.Size = new Size(183, 27);
			btIconFont.TabIndex = 95;
			btIconFont.UseVisualStyleBackColor = false;
			btIconFont.Click += new System.EventHandler(btIconFont_Click);
			//
			// lbIconFont
			//
			lbIconFont.AutoSize = true;
			lbIconFont.Location = new Point(37, 1026);
			lbIconFont.Name = "lbIconFont";
			lbIconFont.Size = new Size(120, 18);
			lbIconFont.TabIndex = 94;
			lbIconFont.Text = "アイコン文字 通常時";
			//
			// btIcon90
			//
			btIcon90.AutoSize = true;
			btIcon90.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btIcon90.Location = new Point(469, 1105);
			btIcon90.Name = "btIcon90";
			btIcon90.Size = new Size(38, 28);
			btIcon90.TabIndex = 99;
			btIcon90.Text = "90°";
			btIcon90.UseVisualStyleBackColor = true;
			btIcon90.Click += new System.EventHandler(btIcon90_Click);
			//
			// cmbVolIcon
			//
			cmbVolIcon.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbVolIcon.Items.AddRange(new object[] {
																	"　表示しない",
																	"　数値で表示する",
																	"　音量で画像を変化させる",
																	"　固定画像を表示する"});
			cmbVolIcon.Location = new Point(208, 993);
			cmbVolIcon.Name = "cmbVolIcon";
			cmbVolIcon.Size = new Size(183, 26);
			cmbVolIcon.TabIndex = 93;
			cmbVolIcon.SelectedIndexChanged += new System.EventHandler(cmbVolIcon_SelectedIndexChanged);
			//
			// lbVolIcon
			//
			lbVolIcon.AutoSize = true;
			lbVolIcon.Location = new Point(37, 996);
			lbVolIcon.Name = "lbVolIcon";
			lbVolIcon.Size = new Size(80, 18);
			lbVolIcon.TabIndex = 92;
			lbVolIcon.Text = "音量アイコン";
			//
			// grIcon
			//
			grIcon.Controls.Add(rbI7);
			grIcon.Controls.Add(rbI5);
			grIcon.Controls.Add(rbI6);
			grIcon.Controls.Add(rbI4);
			grIcon.Controls.Add(rbI3);
			grIcon.Controls.Add(rbI2);
			grIcon.Controls.Add(rbI1);
			grIcon.Controls.Add(rbI0);
			grIcon.Location = new Point(40, 1088);
			grIcon.Name = "grIcon";
			grIcon.Size = new Size(423, 48);
			grIcon.TabIndex = 98;
			grIcon.TabStop = false;
			grIcon.Text = "音量数値アイコンの背景";
			//
			// rbI7
			//
			rbI7.Location = new Point(375, 19);
			rbI7.Name = "rbI7";
			rbI7.Size = new Size(39, 26);
			rbI7.TabIndex = 7;
			rbI7.UseVisualStyleBackColor = true;
			rbI7.CheckedChanged += new System.EventHandler(rbIcon_CheckedChanged);
			//
			// rbI5
			//
			rbI5.Location = new Point(271, 19);
			rbI5.Name = "rbI5";
			rbI5.Size = new Size(39, 26);
			rbI5.TabIndex = 5;
			rbI5.UseVisualStyleBackColor = true;
			rbI5.CheckedChanged += new System.EventHandler(rbIcon_CheckedChanged);
			//
			// rbI6
			//
			rbI6.Location = new Point(323, 19);
			rbI6.Name = "rbI6";
			rbI6.Size = new Size(39, 26);
			rbI6.TabIndex = 6;
			rbI6.UseVisualStyleBackColor = true;
			rbI6.CheckedChanged += new System.EventHandler(rbIcon_CheckedChanged);
			//
			// rbI4
			//
			rbI4.Location = new Point(219, 19);
			rbI4.Name = "rbI4";
			rbI4.Size = new Size(39, 26);
			rbI4.TabIndex = 4;
			rbI4.UseVisualStyleBackColor = true;
			rbI4.CheckedChanged += new System.EventHandler(rbIcon_CheckedChanged);
			//
			// rbI3
			//
			rbI3.Location = new Point(167, 19);
			rbI3.Name = "rbI3";
			rbI3.Size = new Size(39, 26);
			rbI3.TabIndex = 3;
			rbI3.UseVisualStyleBackColor = true;
			rbI3.CheckedChanged += new System.EventHandler(rbIcon_CheckedChanged);
			//
			// rbI2
			//
			rbI2.Location = new Point(115, 19);
			rbI2.Name = "rbI2";
			rbI2.Size = new Size(39, 26);
			rbI2.TabIndex = 2;
			rbI2.UseVisualStyleBackColor = true;
			rbI2.CheckedChanged += new System.EventHandler(rbIcon_CheckedChanged);
			//
			// rbI1
			//
			rbI1.Location = new Point(63, 19);
			rbI1.Name = "rbI1";
			rbI1.Size = new Size(39, 26);
			rbI1.TabIndex = 1;
			rbI1.UseVisualStyleBackColor = true;
			rbI1.CheckedChanged += new System.EventHandler(rbIcon_CheckedChanged);
			//
			// rbI0
			//
			rbI0.Location = new Point(11, 19);
			rbI0.Name = "rbI0";
			rbI0.Size = new Size(39, 26);
			rbI0.TabIndex = 0;
			rbI0.UseVisualStyleBackColor = true;
			rbI0.CheckedChanged += new System.EventHandler(rbIcon_CheckedChanged);
			//
			// cxKeepInAreaWob
			//
			cxKeepInAreaWob.AutoSize = true;
			cxKeepInAreaWob.Location = new Point(300, 78);
			cxKeepInAreaWob.Margin = new Padding(3, 0, 3, 2);
			cxKeepInAreaWob.Name = "cxKeepInAreaWob";
			cxKeepInAreaWob.Size = new Size(195, 22);
			cxKeepInAreaWob.TabIndex = 4;
			cxKeepInAreaWob.Text = "移動範囲制限は調節バーを除く";
			cxKeepInAreaWob.UseVisualStyleBackColor = true;
			cxKeepInAreaWob.CheckedChanged += new System.EventHandler(cxKeepInAreaWob_CheckedChanged);
			//
			// lbVolHist
			//
			lbVolHist.AutoSize = true;
			lbVolHist.Location = new Point(37, 719);
			lbVolHist.Margin = new Padding(3);
			lbVolHist.Name = "lbVolHist";
			lbVolHist.Size = new Size(140, 18);
			lbVolHist.TabIndex = 69;
			lbVolHist.Text = "音量とバランスの記憶数";
			//
			// cxVolRequest
			//
			cxVolRequest.AutoSize = true;
			cxVolRequest.Location = new Point(330, 718);
			cxVolRequest.Margin = new Padding(3, 0, 3, 3);
			cxVolRequest.Name = "cxVolRequest";
			cxVolRequest.Size = new Size(207, 22);
			cxVolRequest.TabIndex = 71;
			cxVolRequest.Text = "メニューに要求コードも表示する";
			cxVolRequest.UseVisualStyleBackColor = true;
			cxVolRequest.CheckedChanged += new System.EventHandler(cxVolRequest_CheckedChanged);
			//
			// nudVolHist
			//
			nudVolHist.Location = new Point(199, 717);
			nudVolHist.Margin = new Padding(3, 3, 3, 0);
			nudVolHist.Maximum = new System.Decimal(new int[] {
																							128,
																							0,
																							0,
																							0});
			nudVolHist.Minimum = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							0});
			nudVolHist.Name = "nudVolHist";
			nudVolHist.Size = new Size(65, ciSceneMaxLen);
			nudVolHist.TabIndex = 70;
			nudVolHist.TextAlign = HorizontalAlignment.Center;
			nudVolHist.Value = new System.Decimal(new int[] {
																							20,
																							0,
																							0,
																							0});
			nudVolHist.ValueChanged += new System.EventHandler(nudVolHist_ValueChanged);
			//
			// cxMenuExtend
			//
			cxMenuExtend.AutoSize = true;
			cxMenuExtend.Location = new Point(40, 126);
			cxMenuExtend.Margin = new Padding(3, 0, 3, 2);
			cxMenuExtend.Name = "cxMenuExtend";
			cxMenuExtend.Size = new Size(159, 22);
			cxMenuExtend.TabIndex = 7;
			cxMenuExtend.Text = "常にメニューを拡張する";
			cxMenuExtend.UseVisualStyleBackColor = true;
			cxMenuExtend.CheckedChanged += new System.EventHandler(cxMenuExtend_CheckedChanged);
			//
			// cxFadeFixSpeedMan
			//
			cxFadeFixSpeedMan.AutoSize = true;
			cxFadeFixSpeedMan.Enabled = false;
			cxFadeFixSpeedMan.Location = new Point(330, 781);
			cxFadeFixSpeedMan.Margin = new Padding(3, 0, 3, 3);
			cxFadeFixSpeedMan.Name = "cxFadeFixSpeedMan";
			cxFadeFixSpeedMan.Size = new Size(147, 22);
			cxFadeFixSpeedMan.TabIndex = 74;
			cxFadeFixSpeedMan.Text = "音量変化を一定にする";
			cxFadeFixSpeedMan.UseVisualStyleBackColor = true;
			cxFadeFixSpeedMan.CheckedChanged += new System.EventHandler(cxFadeFixSpeed_CheckedChanged);
			//
			// cxFadeFixSpeedAuto
			//
			cxFadeFixSpeedAuto.AutoSize = true;
			cxFadeFixSpeedAuto.Enabled = false;
			cxFadeFixSpeedAuto.Location = new Point(328, 847);
			cxFadeFixSpeedAuto.Margin = new Padding(3, 0, 3, 3);
			cxFadeFixSpeedAuto.Name = "cxFadeFixSpeedAuto";
			cxFadeFixSpeedAuto.Size = new Size(147, 22);
			cxFadeFixSpeedAuto.TabIndex = 81;
			cxFadeFixSpeedAuto.Text = "音量変化を一定にする";
			cxFadeFixSpeedAuto.UseVisualStyleBackColor = true;
			cxFadeFixSpeedAuto.CheckedChanged += new System.EventHandler(cxFadeFixSpeed_CheckedChanged);
			//
			// lbFadeAutoU
			//
			lbFadeAutoU.AutoSize = true;
			lbFadeAutoU.Location = new Point(213, 873);
			lbFadeAutoU.Name = "lbFadeAutoU";
			lbFadeAutoU.Size = new Size(20, 18);
			lbFadeAutoU.TabIndex = 84;
			lbFadeAutoU.Text = "秒";
			//
			// lbFadeManualU
			//
			lbFadeManualU.AutoSize = true;
			lbFadeManualU.Location = new Point(213, 808);
			lbFadeManualU.Name = "lbFadeManualU";
			lbFadeManualU.Size = new Size(20, 18);
			lbFadeManualU.TabIndex = 77;
			lbFadeManualU.Text = "秒";
			//
			// nudFadeAuto
			//
			nudFadeAuto.DecimalPlaces = 1;
			nudFadeAuto.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudFadeAuto.Location = new Point(142, 871);
			nudFadeAuto.Margin = new Padding(3, 3, 3, 0);
			nudFadeAuto.Maximum = new System.Decimal(new int[] {
																							1000,
																							0,
																							0,
																							0});
			nudFadeAuto.Minimum = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudFadeAuto.Name = "nudFadeAuto";
			nudFadeAuto.Size = new Size(65, ciSceneMaxLen);
			nudFadeAuto.TabIndex = 83;
			nudFadeAuto.TextAlign = HorizontalAlignment.Center;
			nudFadeAuto.Value = new System.Decimal(new int[] {
																							20,
																							0,
																							0,
																							0});
			nudFadeAuto.ValueChanged += new System.EventHandler(nudFadeAuto_ValueChanged);
			//
			// nudFadeManual
			//
			nudFadeManual.DecimalPlaces = 1;
			nudFadeManual.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudFadeManual.Location = new Point(142, 804);
			nudFadeManual.Margin = new Padding(3, 3, 3, 0);
			nudFadeManual.Maximum = new System.Decimal(new int[] {
																							1000,
																							0,
																							0,
																							0});
			nudFadeManual.Minimum = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudFadeManual.Name = "nudFadeManual";
			nudFadeManual.Size = new Size(65, ciSceneMaxLen);
			nudFadeManual.TabIndex = 76;
			nudFadeManual.TextAlign = HorizontalAlignment.Center;
			nudFadeManual.Value = new System.Decimal(new int[] {
																							5,
																							0,
																							0,
																							0});
			nudFadeManual.ValueChanged += new System.EventHandler(nudFadeManual_ValueChanged);
			//
			// cxFadeAuto
			//
			cxFadeAuto.AutoSize = true;
			cxFadeAuto.Location = new Point(40, 847);
			cxFadeAuto.Margin = new Padding(3, 0, 3, 3);
			cxFadeAuto.Name = "cxFadeAuto";
			cxFadeAuto.Size = new Size(183, 22);
			cxFadeAuto.TabIndex = 80;
			cxFadeAuto.Text = "自動では音量をフェードする";
			cxFadeAuto.UseVisualStyleBackColor = true;
			cxFadeAuto.CheckedChanged += new System.EventHandler(cxFadeAuto_CheckedChanged);
			//
			// cxHideUnits
			//
			cxHideUnits.AutoSize = true;
			cxHideUnits.Location = new Point(300, 150);
			cxHideUnits.Margin = new Padding(3, 0, 3, 2);
			cxHideUnits.Name = "cxHideUnits";
			cxHideUnits.Size = new Size(123, 22);
			cxHideUnits.TabIndex = 10;
			cxHideUnits.Text = "単位を表示しない";
			cxHideUnits.UseVisualStyleBackColor = true;
			cxHideUnits.CheckedChanged += new System.EventHandler(cxHideUnits_CheckedChanged);
			//
			// cxDecibelBarMin
			//
			cxDecibelBarMin.AutoSize = true;
			cxDecibelBarMin.Location = new Point(300, 198);
			cxDecibelBarMin.Margin = new Padding(3, 0, 3, 2);
			cxDecibelBarMin.Name = "cxDecibelBarMin";
			cxDecibelBarMin.Size = new Size(238, 22);
			cxDecibelBarMin.TabIndex = 14;
			cxDecibelBarMin.Text = "dB 時増減ではバーの最小値に制限する";
			cxDecibelBarMin.UseVisualStyleBackColor = true;
			cxDecibelBarMin.CheckedChanged += new System.EventHandler(cxDecibelBarMin_CheckedChanged);
			//
			// cxMoveDrag
			//
			cxMoveDrag.AutoSize = true;
			cxMoveDrag.Location = new Point(40, 102);
			cxMoveDrag.Margin = new Padding(3, 0, 3, 2);
			cxMoveDrag.Name = "cxMoveDrag";
			cxMoveDrag.Size = new Size(207, 22);
			cxMoveDrag.TabIndex = 5;
			cxMoveDrag.Text = "ウインドウのドラッグで移動する";
			cxMoveDrag.UseVisualStyleBackColor = true;
			cxMoveDrag.CheckedChanged += new System.EventHandler(cxMoveDrag_CheckedChanged);
			//
			// lbVolLimitU
			//
			lbVolLimitU.AutoSize = true;
			lbVolLimitU.Location = new Point(270, 630);
			lbVolLimitU.Name = "lbVolLimitU";
			lbVolLimitU.Size = new Size(23, 18);
			lbVolLimitU.TabIndex = 61;
			lbVolLimitU.Text = "dB";
			//
			// cxKeepInArea
			//
			cxKeepInArea.AutoSize = true;
			cxKeepInArea.Location = new Point(40, 78);
			cxKeepInArea.Margin = new Padding(3, 0, 3, 2);
			cxKeepInArea.Name = "cxKeepInArea";
			cxKeepInArea.Size = new Size(171, 22);
			cxKeepInArea.TabIndex = 3;
			cxKeepInArea.Text = "表示の移動範囲を制限する";
			cxKeepInArea.UseVisualStyleBackColor = true;
			cxKeepInArea.CheckedChanged += new System.EventHandler(cxKeepInArea_CheckedChanged);
			//
			// pnBottom1
			//
			pnBottom1.Location = new Point(0, 659);
			pnBottom1.Name = "pnBottom1";
			pnBottom1.Size = new Size(21, 24);
			pnBottom1.TabIndex = 62;
			//
			// cxAdjustPos
			//
			cxAdjustPos.AutoSize = true;
			cxAdjustPos.Location = new Point(300, 54);
			cxAdjustPos.Margin = new Padding(3, 0, 3, 2);
			cxAdjustPos.Name = "cxAdjustPos";
			cxAdjustPos.Size = new Size(183, 22);
			cxAdjustPos.TabIndex = 2;
			cxAdjustPos.Text = "起動時に表示位置を補正する";
			cxAdjustPos.UseVisualStyleBackColor = true;
			cxAdjustPos.CheckedChanged += new System.EventHandler(cxAdjustPos_CheckedChanged);
			//
			// cxVolRound
			//
			cxVolRound.AutoSize = true;
			cxVolRound.Location = new Point(40, 198);
			cxVolRound.Margin = new Padding(3, 0, 3, 2);
			cxVolRound.Name = "cxVolRound";
			cxVolRound.Size = new Size(207, 22);
			cxVolRound.TabIndex = 13;
			cxVolRound.Text = "増減では端数が出ないようにする";
			cxVolRound.UseVisualStyleBackColor = true;
			cxVolRound.CheckedChanged += new System.EventHandler(cxVolRound_CheckedChanged);
			//
			// lbIconMute
			//
			lbIconMute.AutoSize = true;
			lbIconMute.Location = new Point(458, 1202);
			lbIconMute.Name = "lbIconMute";
			lbIconMute.Size = new Size(56, 18);
			lbIconMute.TabIndex = 108;
			lbIconMute.Text = "ミュート";
			//
			// pbIconMute
			//
			pbIconMute.Location = new Point(469, 1175);
			pbIconMute.Name = "pbIconMute";
			pbIconMute.Size = new Size(24, 24);
			pbIconMute.SizeMode = PictureBoxSizeMode.StretchImage;
			pbIconMute.TabIndex = 97;
			pbIconMute.TabStop = false;
			//
			// lbIcon6
			//
			lbIcon6.AutoSize = true;
			lbIcon6.Location = new Point(412, 1202);
			lbIcon6.Margin = new Padding(3);
			lbIcon6.Name = "lbIcon6";
			lbIcon6.Size = new Size(32, 18);
			lbIcon6.TabIndex = 107;
			lbIcon6.Text = "以上";
			//
			// lbIcon5
			//
			lbIcon5.AutoSize = true;
			lbIcon5.Location = new Point(364, 1202);
			lbIcon5.Margin = new Padding(3);
			lbIcon5.Name = "lbIcon5";
			lbIcon5.Size = new Size(38, 18);
			lbIcon5.TabIndex = 106;
			lbIcon5.Text = "～ 10";
			//
			// lbIcon4
			//
			lbIcon4.AutoSize = true;
			lbIcon4.Location = new Point(316, 1202);
			lbIcon4.Margin = new Padding(3);
			lbIcon4.Name = "lbIcon4";
			lbIcon4.Size = new Size(38, 18);
			lbIcon4.TabIndex = 105;
			lbIcon4.Text = "～ 10";
			//
			// cxShortCut
			//
			cxShortCut.AutoSize = true;
			cxShortCut.Location = new Point(300, 126);
			cxShortCut.Margin = new Padding(3, 0, 3, 2);
			cxShortCut.Name = "cxShortCut";
			cxShortCut.Size = new Size(219, 22);
			cxShortCut.TabIndex = 8;
			cxShortCut.Text = "メニューにショートカットを付ける";
			cxShortCut.UseVisualStyleBackColor = true;
			cxShortCut.CheckedChanged += new System.EventHandler(cxShortCut_CheckedChanged);
			//
			// lbIcon3
			//
			lbIcon3.AutoSize = true;
			lbIcon3.Location = new Point(268, 1202);
			lbIcon3.Margin = new Padding(3);
			lbIcon3.Name = "lbIcon3";
			lbIcon3.Size = new Size(38, 18);
			lbIcon3.TabIndex = 104;
			lbIcon3.Text = "～ 10";
			//
			// lbIconScale
			//
			lbIconScale.AutoSize = true;
			lbIconScale.Location = new Point(37, 1151);
			lbIconScale.Margin = new Padding(3);
			lbIconScale.Name = "lbIconScale";
			lbIconScale.Size = new Size(128, 18);
			lbIconScale.TabIndex = 999;
			lbIconScale.Text = "アイコン音量スケール";
			//
			// lbIcon2
			//
			lbIcon2.AutoSize = true;
			lbIcon2.Location = new Point(220, 1202);
			lbIcon2.Margin = new Padding(3);
			lbIcon2.Name = "lbIcon2";
			lbIcon2.Size = new Size(38, 18);
			lbIcon2.TabIndex = 103;
			lbIcon2.Text = "～ 10";
			//
			// cxBarCenter
			//
			cxBarCenter.AutoSize = true;
			cxBarCenter.Location = new Point(40, 385);
			cxBarCenter.Margin = new Padding(3, 0, 3, 3);
			cxBarCenter.Name = "cxBarCenter";
			cxBarCenter.Size = new Size(243, 22);
			cxBarCenter.TabIndex = 30;
			cxBarCenter.Text = "増減判定をバー中央より右か左かで行う";
			cxBarCenter.UseVisualStyleBackColor = true;
			cxBarCenter.CheckedChanged += new System.EventHandler(cxBarCenter_CheckedChanged);
			//
			// lbIcon1
			//
			lbIcon1.AutoSize = true;
			lbIcon1.Location = new Point(172, 1202);
			lbIcon1.Margin = new Padding(3);
			lbIcon1.Name = "lbIcon1";
			lbIcon1.Size = new Size(38, 18);
			lbIcon1.TabIndex = 102;
			lbIcon1.Text = "～ 10";
			//
			// pbIcon1
			//
			pbIcon1.Location = new Point(175, 1175);
			pbIcon1.Margin = new Padding(13, 3, 3, 3);
			pbIcon1.Name = "pbIcon1";
			pbIcon1.Size = new Size(24, 24);
			pbIcon1.SizeMode = PictureBoxSizeMode.StretchImage;
			pbIcon1.TabIndex = 82;
			pbIcon1.TabStop = false;
			//
			// lbIcon0
			//
			lbIcon0.AutoSize = true;
			lbIcon0.Location = new Point(113, 1202);
			lbIcon0.Margin = new Padding(3);
			lbIcon0.Name = "lbIcon0";
			lbIcon0.Size = new Size(49, 18);
			lbIcon0.TabIndex = 101;
			lbIcon0.Text = "0 ～ 10";
			//
			// pnBottom2
			//
			pnBottom2.Location = new Point(0, 1837);
			pnBottom2.Name = "pnBottom2";
			pnBottom2.Size = new Size(20, 22);
			pnBottom2.TabIndex = 135;
			//
			// label24
			//
			label24.AutoSize = true;
			label24.Location = new Point(270, 539);
			label24.Name = "label24";
			label24.Size = new Size(20, 18);
			label24.TabIndex = 49;
			label24.Text = "倍";
			//
			// pbIcon2
			//
			pbIcon2.Location = new Point(223, 1175);
			pbIcon2.Margin = new Padding(13, 3, 3, 3);
			pbIcon2.Name = "pbIcon2";
			pbIcon2.Size = new Size(24, 24);
			pbIcon2.SizeMode = PictureBoxSizeMode.StretchImage;
			pbIcon2.TabIndex = 83;
			pbIcon2.TabStop = false;
			//
			// label21
			//
			label21.AutoSize = true;
			label21.Location = new Point(386, 539);
			label21.Name = "label21";
			label21.Size = new Size(20, 18);
			label21.TabIndex = 52;
			label21.Text = "倍";
			//
			// label19
			//
			label19.AutoSize = true;
			label19.Location = new Point(502, 539);
			label19.Name = "label19";
			label19.Size = new Size(20, 18);
			label19.TabIndex = 55;
			label19.Text = "倍";
			//
			// pbIcon3
			//
			pbIcon3.Location = new Point(271, 1175);
			pbIcon3.Margin = new Padding(13, 3, 3, 3);
			pbIcon3.Name = "pbIcon3";
			pbIcon3.Size = new Size(24, 24);
			pbIcon3.SizeMode = PictureBoxSizeMode.StretchImage;
			pbIcon3.TabIndex = 84;
			pbIcon3.TabStop = false;
			//
			// lbHeaderOther
			//
			lbHeaderOther.BorderStyle = BorderStyle.FixedSingle;
			lbHeaderOther.Location = new Point(110, 18);
			lbHeaderOther.Name = "lbHeaderOther";
			lbHeaderOther.Size = new Size(350, 22);
			lbHeaderOther.TabIndex = 0;
			lbHeaderOther.Text = "その他の設定";
			lbHeaderOther.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			//
			// nudVolLimit
			//
			nudVolLimit.DecimalPlaces = 1;
			nudVolLimit.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudVolLimit.Location = new Point(199, 627);
			nudVolLimit.Margin = new Padding(3, 3, 3, 0);
			nudVolLimit.Name = "nudVolLimit";
			nudVolLimit.Size = new Size(65, ciSceneMaxLen);
			nudVolLimit.TabIndex = 60;
			nudVolLimit.TextAlign = HorizontalAlignment.Center;
			nudVolLimit.Value = new System.Decimal(new int[] {
																							30,
																							0,
																							0,
																							0});
			nudVolLimit.ValueChanged += new System.EventHandler(nudVolLimit_ValueChanged);
			//
			// pbIcon4
			//
			pbIcon4.Location = new Point(319, 1175);
			pbIcon4.Margin = new Padding(13, 3, 3, 3);
			pbIcon4.Name = "pbIcon4";
			pbIcon4.Size = new Size(24, 24);
			pbIcon4.SizeMode = PictureBoxSizeMode.StretchImage;
			pbIcon4.TabIndex = 85;
			pbIcon4.TabStop = false;
			//
			// lbStepKey
			//
			lbStepKey.AutoSize = true;
			lbStepKey.Location = new Point(37, 475);
			lbStepKey.Name = "lbStepKey";
			lbStepKey.Size = new Size(92, 18);
			lbStepKey.TabIndex = 40;
			lbStepKey.Text = "キーでの増減量";
			//
			// lbVolLimit
			//
			lbVolLimit.AutoSize = true;
			lbVolLimit.Location = new Point(37, 629);
			lbVolLimit.Name = "lbVolLimit";
			lbVolLimit.Size = new Size(164, 18);
			lbVolLimit.TabIndex = 59;
			lbVolLimit.Text = "音量制限（音量バーの最大）";
			//
			// pbIcon5
			//
			pbIcon5.Location = new Point(367, 1175);
			pbIcon5.Margin = new Padding(13, 3, 3, 3);
			pbIcon5.Name = "pbIcon5";
			pbIcon5.Size = new Size(24, 24);
			pbIcon5.SizeMode = PictureBoxSizeMode.StretchImage;
			pbIcon5.TabIndex = 86;
			pbIcon5.TabStop = false;
			//
			// nudStepKeySound
			//
			nudStepKeySound.DecimalPlaces = 1;
			nudStepKeySound.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudStepKeySound.Location = new Point(199, 473);
			nudStepKeySound.Margin = new Padding(3, 3, 3, 0);
			nudStepKeySound.Name = "nudStepKeySound";
			nudStepKeySound.Size = new Size(65, ciSceneMaxLen);
			nudStepKeySound.TabIndex = 41;
			nudStepKeySound.TextAlign = HorizontalAlignment.Center;
			nudStepKeySound.Value = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							0});
			nudStepKeySound.ValueChanged += new System.EventHandler(nudStepKeySound_ValueChanged);
			//
			// pbIcon6
			//
			pbIcon6.Location = new Point(415, 1175);
			pbIcon6.Margin = new Padding(13, 3, 3, 3);
			pbIcon6.Name = "pbIcon6";
			pbIcon6.Size = new Size(24, 24);
			pbIcon6.SizeMode = PictureBoxSizeMode.StretchImage;
			pbIcon6.TabIndex = 87;
			pbIcon6.TabStop = false;
			//
			// cxNotDirect
			//
			cxNotDirect.AutoSize = true;
			cxNotDirect.Location = new Point(40, 342);
			cxNotDirect.Margin = new Padding(3, 0, 3, 3);
			cxNotDirect.Name = "cxNotDirect";
			cxNotDirect.Size = new Size(147, 40);
			cxNotDirect.TabIndex = 23;
			cxNotDirect.Text = "マウス・クリックでは\r\nステップで増減する";
			cxNotDirect.UseVisualStyleBackColor = true;
			cxNotDirect.CheckedChanged += new System.EventHandler(cxNotDirect_CheckedChanged);
			//
			// pbIcon0
			//
			pbIcon0.Location = new Point(127, 1175);
			pbIcon0.Margin = new Padding(13, 3, 3, 3);
			pbIcon0.Name = "pbIcon0";
			pbIcon0.Size = new Size(24, 24);
			pbIcon0.SizeMode = PictureBoxSizeMode.StretchImage;
			pbIcon0.TabIndex = 81;
			pbIcon0.TabStop = false;
			//
			// nudIconScale
			//
			nudIconScale.DecimalPlaces = 1;
			nudIconScale.Location = new Point(40, 1174);
			nudIconScale.Maximum = new System.Decimal(new int[] {
																							700,
																							0,
																							0,
																							0});
			nudIconScale.Minimum = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudIconScale.Name = "nudIconScale";
			nudIconScale.Size = new Size(65, ciSceneMaxLen);
			nudIconScale.TabIndex = ciMaxScene;
			nudIconScale.TextAlign = HorizontalAlignment.Center;
			nudIconScale.Value = new System.Decimal(new int[] {
																							32,
																							0,
																							0,
																							0});
			nudIconScale.ValueChanged += new System.EventHandler(nudIconScale_ValueChanged);
			//
			// nudClickStepSound
			//
			nudClickStepSound.DecimalPlaces = 1;
			nudClickStepSound.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudClickStepSound.Location = new Point(199, 350);
			nudClickStepSound.Margin = new Padding(3, 3, 3, 0);
			nudClickStepSound.Name = "nudClickStepSound";
			nudClickStepSound.Size = new Size(65, ciSceneMaxLen);
			nudClickStepSound.TabIndex = ciSceneMaxLen;
			nudClickStepSound.TextAlign = HorizontalAlignment.Center;
			nudClickStepSound.Value = new System.Decimal(new int[] {
																							3,
																							0,
																							0,
																							0});
			nudClickStepSound.ValueChanged += new System.EventHandler(nudClickStep_ValueChanged);
			//
			// label18
			//
			label18.AutoSize = true;
			label18.Location = new Point(196, 516);
			label18.Name = "label18";
			label18.Size = new Size(35, 18);
			label18.TabIndex = 47;
			label18.Text = "Shift";
			//
			// nudMultiShift
			//
			nudMultiShift.DecimalPlaces = 1;
			nudMultiShift.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudMultiShift.Location = new Point(199, 537);
			nudMultiShift.Margin = new Padding(3, 3, 3, 0);
			nudMultiShift.Name = "nudMultiShift";
			nudMultiShift.Size = new Size(65, ciSceneMaxLen);
			nudMultiShift.TabIndex = 48;
			nudMultiShift.TextAlign = HorizontalAlignment.Center;
			nudMultiShift.Value = new System.Decimal(new int[] {
																							2,
																							0,
																							0,
																							0});
			nudMultiShift.ValueChanged += new System.EventHandler(nudMultiShift_ValueChanged);
			//
			// label22
			//
			label22.AutoSize = true;
			label22.Location = new Point(37, 539);
			label22.Name = "label22";
			label22.Size = new Size(140, 18);
			label22.TabIndex = 46;
			label22.Text = "修飾キー併用による乗率";
			//
			// nudStepWheelSound
			//
			nudStepWheelSound.DecimalPlaces = 1;
			nudStepWheelSound.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudStepWheelSound.Location = new Point(199, 445);
			nudStepWheelSound.Margin = new Padding(3, 3, 3, 0);
			nudStepWheelSound.Name = "nudStepWheelSound";
			nudStepWheelSound.Size = new Size(65, ciSceneMaxLen);
			nudStepWheelSound.TabIndex = 33;
			nudStepWheelSound.TextAlign = HorizontalAlignment.Center;
			nudStepWheelSound.Value = new System.Decimal(new int[] {
																							10,
																							0,
																							0,
																							65536});
			nudStepWheelSound.ValueChanged += new System.EventHandler(nudStepWheelSound_ValueChanged);
			//
			// label7
			//
			label7.AutoSize = true;
			label7.Location = new Point(312, 516);
			label7.Name = "label7";
			label7.Size = new Size(29, 18);
			label7.TabIndex = 50;
			label7.Text = "Ctrl";
			//
			// lbStepWheel
			//
			lbStepWheel.AutoSize = true;
			lbStepWheel.Location = new Point(37, 447);
			lbStepWheel.Name = "lbStepWheel";
			lbStepWheel.Size = new Size(116, 18);
			lbStepWheel.TabIndex = 31;
			lbStepWheel.Text = "ホイールでの増減量";
			//
			// nudMultiCtrl
			//
			nudMultiCtrl.DecimalPlaces = 1;
			nudMultiCtrl.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudMultiCtrl.Location = new Point(315, 537);
			nudMultiCtrl.Margin = new Padding(3, 3, 3, 0);
			nudMultiCtrl.Name = "nudMultiCtrl";
			nudMultiCtrl.Size = new Size(65, ciSceneMaxLen);
			nudMultiCtrl.TabIndex = 51;
			nudMultiCtrl.TextAlign = HorizontalAlignment.Center;
			nudMultiCtrl.Value = new System.Decimal(new int[] {
																							5,
																							0,
																							0,
																							65536});
			nudMultiCtrl.ValueChanged += new System.EventHandler(nudMultiCtrl_ValueChanged);
			//
			// nudMultiAlt
			//
			nudMultiAlt.DecimalPlaces = 1;
			nudMultiAlt.Increment = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudMultiAlt.Location = new Point(431, 537);
			nudMultiAlt.Margin = new Padding(3, 3, 3, 0);
			nudMultiAlt.Name = "nudMultiAlt";
			nudMultiAlt.Size = new Size(65, ciSceneMaxLen);
			nudMultiAlt.TabIndex = 54;
			nudMultiAlt.TextAlign = HorizontalAlignment.Center;
			nudMultiAlt.Value = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							65536});
			nudMultiAlt.ValueChanged += new System.EventHandler(nudMultiAlt_ValueChanged);
			//
			// label23
			//
			label23.AutoSize = true;
			label23.Location = new Point(428, 516);
			label23.Name = "label23";
			label23.Size = new Size(24, 18);
			label23.TabIndex = 53;
			label23.Text = "Alt";
			//
			// dgvPresetNumber
			//
			ss.Alignment = DataGridViewContentAlignment.MiddleCenter;
			ss.Format = "N0";
			ss.NullValue = null;
			dgvPresetNumber.DefaultCellStyle = ss;
			dgvPresetNumber.HeaderText = "番号";
			dgvPresetNumber.Name = "dgvPresetNumber";
			dgvPresetNumber.ReadOnly = true;
			dgvPresetNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
			dgvPresetNumber.Width = 40;
			//
			// dgvPresetAct
			//
			dgvPresetAct.HeaderText = "動作";
			dgvPresetAct.MaxInputLength = 1024;
			dgvPresetAct.Name = "dgvPresetAct";
			dgvPresetAct.ReadOnly = true;
			dgvPresetAct.Resizable = DataGridViewTriState.True;
			dgvPresetAct.SortMode = DataGridViewColumnSortMode.NotSortable;
			dgvPresetAct.Width = 380;
			//
			// dgvPresetMemo
			//
			dgvPresetMemo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgvPresetMemo.HeaderText = "メモ";
			dgvPresetMemo.Name = "dgvPresetMemo";
			dgvPresetMemo.ReadOnly = true;
			dgvPresetMemo.SortMode = DataGridViewColumnSortMode.NotSortable;
			//
			// fmPreference
			//
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new Size(590, 444);
			Controls.Add(cxOnlyMain);
			Controls.Add(btClose);
			Controls.Add(tabControl);
			Font = new Font("メイリオ", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			HelpButton = true;
			KeyPreview = true;
			Name = "fmPreference";
			Text = "fmPreference";
			FormClosing += new FormClosingEventHandler(fmPreference_FormClosing);
			Load += new System.EventHandler(fmPreference_Load);
			Shown += new System.EventHandler(fmPreference_Shown);
			KeyUp += new System.Windows.Forms.KeyEventHandler(fmPreference_KeyUp);
			tabControl.ResumeLayout(false);
			tpBar.ResumeLayout(false);
			tpBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudDecibelMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudNormal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudBarObject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudBarHideDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudBarHideSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudStsViewSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudStsTime)).EndInit();
			tpMeter.ResumeLayout(false);
			tpMeter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudMeterAckDur)).EndInit();
			grMeterMono.ResumeLayout(false);
			grMeterMono.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudMeterSwitch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterSilent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterMono)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterStereo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterDiff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterSpaceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterSpaceForm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterSens)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterTh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterUpdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterPeakDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMeterPeakHold)).EndInit();
			tpSilent.ResumeLayout(false);
			tpSilent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudSilentMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudSilentValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dgvSilent)).EndInit();
			tpPreset.ResumeLayout(false);
			tpPreset.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudPsCpuMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudPsCpuMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudPsBright)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudPsLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudPsLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dgvPreset)).EndInit();
			tpAuto.ResumeLayout(false);
			tpAuto.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudAtCpuMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudAtBright)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudAtCpuMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudAtDispNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudResumeAutoTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudAtLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudAtLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dgvTime)).EndInit();
			tpNoSound.ResumeLayout(false);
			tpNoSound.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudNoSoundLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudNoSoundDialog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudNoSoundTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dgvNoSound)).EndInit();
			tpOther.ResumeLayout(false);
			tpOther.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(nudMuteTimeEx)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMuteTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudClickStepCpuMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudClickStepBright)).EndInit();
			grIconCpuMax.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(nudStepKeyCpuMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudStepWheelCpuMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudStepKeyBright)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudStepWheelBright)).EndInit();
			grIcon.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(nudVolHist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudFadeAuto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudFadeManual)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbIconMute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbIcon1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbIcon2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbIcon3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudVolLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbIcon4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbIcon5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudStepKeySound)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbIcon6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbIcon0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudIconScale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudClickStepSound)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMultiShift)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudStepWheelSound)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMultiCtrl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nudMultiAlt)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}
	}
}
