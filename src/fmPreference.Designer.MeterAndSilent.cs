/*
 * Lays out the meter and silent tabs' controls and wires their handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EeSilent
{
	// 設定
	partial class fmPreference : Form
	{
		/// <summary>
		/// Every control used here must already exist before this runs.
		/// </summary>
		private void InitializeComponentPart3()
		{
			this.lbHeaderBar.TabIndex = 1;
			this.lbHeaderBar.Text = "調節バー（音量、明るさ、速さ）と総合調節の表示設定";
			this.lbHeaderBar.TextAlign = ContentAlignment.BottomCenter;
			//
			// tpMeter
			//
			this.tpMeter.AutoScroll = true;
			this.tpMeter.Controls.Add(this.cmbMeterPeakDate);
			this.tpMeter.Controls.Add(this.lbMeterPeakDate);
			this.tpMeter.Controls.Add(this.cxMeterPeakHold);
			this.tpMeter.Controls.Add(this.cxGlossMeterPk);
			this.tpMeter.Controls.Add(this.cxMeterSound);
			this.tpMeter.Controls.Add(this.cxGlossMeterBg);
			this.tpMeter.Controls.Add(this.lbGlossMeter);
			this.tpMeter.Controls.Add(this.cxGlossMeterFg);
			this.tpMeter.Controls.Add(this.lbMeterAxsis);
			this.tpMeter.Controls.Add(this.btMeterAxisFont);
			this.tpMeter.Controls.Add(this.btMeterDefault);
			this.tpMeter.Controls.Add(this.btMeterAckFont);
			this.tpMeter.Controls.Add(this.lbMeterAckFont);
			this.tpMeter.Controls.Add(this.btMeterClose);
			this.tpMeter.Controls.Add(this.cmbMeterClose);
			this.tpMeter.Controls.Add(this.lbMeterClose);
			this.tpMeter.Controls.Add(this.lbMeterThU);
			this.tpMeter.Controls.Add(this.cxMeterHideLevel);
			this.tpMeter.Controls.Add(this.cxMeterHideOver);
			this.tpMeter.Controls.Add(this.cxMeterMouse);
			this.tpMeter.Controls.Add(this.lbMeterAckDur);
			this.tpMeter.Controls.Add(this.lbMeterAckDurU);
			this.tpMeter.Controls.Add(this.nudMeterAckDur);
			this.tpMeter.Controls.Add(this.cmbMeterStart);
			this.tpMeter.Controls.Add(this.lbMeterStart);
			this.tpMeter.Controls.Add(this.btMeterSzLoc);
			this.tpMeter.Controls.Add(this.lbLocStzeMeter);
			this.tpMeter.Controls.Add(this.lbMeterSensU);
			this.tpMeter.Controls.Add(this.cmbMeterAck);
			this.tpMeter.Controls.Add(this.cxMeterSmooth);
			this.tpMeter.Controls.Add(this.lbMeterShowAck);
			this.tpMeter.Controls.Add(this.cxMeterMaxZero);
			this.tpMeter.Controls.Add(this.cmbMeterChan1);
			this.tpMeter.Controls.Add(this.lbMeterChan1);
			this.tpMeter.Controls.Add(this.cmbMeterChan0);
			this.tpMeter.Controls.Add(this.lbMeterChan0);
			this.tpMeter.Controls.Add(this.cxMeterBorder);
			this.tpMeter.Controls.Add(this.pnBottom6);
			this.tpMeter.Controls.Add(this.grMeterMono);
			this.tpMeter.Controls.Add(this.pnBottom5);
			this.tpMeter.Controls.Add(this.cxMeterMonoSt);
			this.tpMeter.Controls.Add(this.cmbMeterPeakNum);
			this.tpMeter.Controls.Add(this.lbMeterPeakNum);
			this.tpMeter.Controls.Add(this.lbMeterSpaceBarU);
			this.tpMeter.Controls.Add(this.lbMeterSpaceFormU);
			this.tpMeter.Controls.Add(this.lbMeterSpaceBar);
			this.tpMeter.Controls.Add(this.nudMeterSpaceBar);
			this.tpMeter.Controls.Add(this.lbMeterSpaceForm);
			this.tpMeter.Controls.Add(this.nudMeterSpaceForm);
			this.tpMeter.Controls.Add(this.cmbMeterMin);
			this.tpMeter.Controls.Add(this.lbMeterMin);
			this.tpMeter.Controls.Add(this.cxMeterSimple);
			this.tpMeter.Controls.Add(this.btMeterFontColor);
			this.tpMeter.Controls.Add(this.lbMeterFontColor);
			this.tpMeter.Controls.Add(this.cxMeterDecibel);
			this.tpMeter.Controls.Add(this.cxMeterTransp);
			this.tpMeter.Controls.Add(this.lbMeterSens);
			this.tpMeter.Controls.Add(this.nudMeterSens);
			this.tpMeter.Controls.Add(this.cxMeterPost);
			this.tpMeter.Controls.Add(this.cxMeterSquare);
			this.tpMeter.Controls.Add(this.cxMeterAxsis);
			this.tpMeter.Controls.Add(this.lbThreshold);
			this.tpMeter.Controls.Add(this.nudMeterTh);
			this.tpMeter.Controls.Add(this.btMeterPkThColor);
			this.tpMeter.Controls.Add(this.btMeterBackColor);
			this.tpMeter.Controls.Add(this.lbMeterBackColor);
			this.tpMeter.Controls.Add(this.lbMeterPeakHold);
			this.tpMeter.Controls.Add(this.lbMeterUpdate);
			this.tpMeter.Controls.Add(this.cxMeterTopMost);
			this.tpMeter.Controls.Add(this.pnBottom3);
			this.tpMeter.Controls.Add(this.btMeterFont);
			this.tpMeter.Controls.Add(this.lbMeterFont);
			this.tpMeter.Controls.Add(this.btMeterBgColor);
			this.tpMeter.Controls.Add(this.lbMeterBgColor);
			this.tpMeter.Controls.Add(this.cmbMeterBarStyle);
			this.tpMeter.Controls.Add(this.lbMeterBarStyle);
			this.tpMeter.Controls.Add(this.btMeterPkColor);
			this.tpMeter.Controls.Add(this.btMeterFgColor);
			this.tpMeter.Controls.Add(this.lbMeterPkColor);
			this.tpMeter.Controls.Add(this.lbMeterFgColor);
			this.tpMeter.Controls.Add(this.lbMeterUpdateU);
			this.tpMeter.Controls.Add(this.nudMeterUpdate);
			this.tpMeter.Controls.Add(this.lbMeterPeakDownU);
			this.tpMeter.Controls.Add(this.nudMeterPeakDown);
			this.tpMeter.Controls.Add(this.lbMeterPeakHoldU);
			this.tpMeter.Controls.Add(this.nudMeterPeakHold);
			this.tpMeter.Controls.Add(this.lbHeaderMeter);
			this.tpMeter.Controls.Add(this.cxMeterSingleBar);
			this.tpMeter.Location = new System.Drawing.Point(4, 27);
			this.tpMeter.Margin = new Padding(3, 0, 3, 3);
			this.tpMeter.Name = "tpMeter";
			this.tpMeter.Padding = new Padding(3);
			this.tpMeter.Size = new System.Drawing.Size(583, 380);
			this.tpMeter.TabIndex = 5;
			this.tpMeter.Text = "メータ";
			this.tpMeter.UseVisualStyleBackColor = true;
			this.tpMeter.Validating += new CancelEventHandler(this.TabPage_Validating);
			//
			// cmbMeterPeakDate
			//
			this.cmbMeterPeakDate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterPeakDate.Items.AddRange(new object[] { "　時間", "　時間秒", "　時刻", "　時間 時刻", "　時間秒  時刻", "　時間  リセット時刻", "　時間秒  リセット時刻", "　時刻  リセット時刻", "　時間 時刻 リセット時刻", "　時間秒 時刻 リセット時刻", "　表示しない" });
			this.cmbMeterPeakDate.Location = new Point(218, 795);
			this.cmbMeterPeakDate.Name = "cmbMeterPeakDate";
			this.cmbMeterPeakDate.Size = new Size(183, 26);
			this.cmbMeterPeakDate.TabIndex = 61;
			this.cmbMeterPeakDate.SelectedIndexChanged += new EventHandler(cmbMeterPeakDate_SelectedIndexChanged);
			//
			// lbMeterPeakDate
			//
			this.lbMeterPeakDate.AutoSize = true;
			this.lbMeterPeakDate.Location = new Point(37, 798);
			this.lbMeterPeakDate.Name = "lbMeterPeakDate";
			this.lbMeterPeakDate.Size = new Size(92, 18);
			this.lbMeterPeakDate.TabIndex = 60;
			this.lbMeterPeakDate.Text = "ピーク時刻表示";
			//
			// cxMeterPeakHold
			//
			this.cxMeterPeakHold.AutoSize = true;
			this.cxMeterPeakHold.Location = new Point(340, 764);
			this.cxMeterPeakHold.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterPeakHold.Name = "cxMeterPeakHold";
			this.cxMeterPeakHold.Size = new Size(123, 22);
			this.cxMeterPeakHold.TabIndex = 59;
			this.cxMeterPeakHold.Text = "リセットするまで";
			this.cxMeterPeakHold.UseVisualStyleBackColor = true;
			this.cxMeterPeakHold.CheckedChanged += new EventHandler(this.cxMeterPeakHold_CheckedChanged);
			//
			// cxGlossMeterPk
			//
			this.cxGlossMeterPk.AutoSize = true;
			this.cxGlossMeterPk.Location = new Point(287, 518);
			this.cxGlossMeterPk.Margin = new Padding(3, 0, 3, 0);
			this.cxGlossMeterPk.Name = "cxGlossMeterPk";
			this.cxGlossMeterPk.Size = new Size(111, 22);
			this.cxGlossMeterPk.TabIndex = 39;
			this.cxGlossMeterPk.Text = "ピーク保持バー";
			this.cxGlossMeterPk.UseVisualStyleBackColor = true;
			this.cxGlossMeterPk.CheckedChanged += new EventHandler(this.cxGlossMeter_CheckedChanged);
			//
			// cxMeterSound
			//
			this.cxMeterSound.AutoSize = true;
			this.cxMeterSound.Location = new Point(40, 79);
			this.cxMeterSound.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterSound.Name = "cxMeterSound";
			this.cxMeterSound.Size = new Size(183, 22);
			this.cxMeterSound.TabIndex = 19;
			this.cxMeterSound.Text = "値の増減は音量を対象にする";
			this.cxMeterSound.UseVisualStyleBackColor = true;
			this.cxMeterSound.CheckedChanged += new EventHandler(this.cxMeterSound_CheckedChanged);
			//
			// cxGlossMeterBg
			//
			this.cxGlossMeterBg.AutoSize = true;
			this.cxGlossMeterBg.Location = new Point(417, 518);
			this.cxGlossMeterBg.Margin = new Padding(3, 0, 3, 0);
			this.cxGlossMeterBg.Name = "cxGlossMeterBg";
			this.cxGlossMeterBg.Size = new Size(75, 22);
			this.cxGlossMeterBg.TabIndex = 40;
			this.cxGlossMeterBg.Text = "バー背景";
			this.cxGlossMeterBg.UseVisualStyleBackColor = true;
			this.cxGlossMeterBg.CheckedChanged += new EventHandler(this.cxGlossMeter_CheckedChanged);
			//
			// lbGlossMeter
			//
			this.lbGlossMeter.AutoSize = true;
			this.lbGlossMeter.Location = new Point(37, 519);
			this.lbGlossMeter.Name = "lbGlossMeter";
			this.lbGlossMeter.Size = new Size(92, 18);
			this.lbGlossMeter.TabIndex = 37;
			this.lbGlossMeter.Text = "メータバー光沢";
			//
			// cxGlossMeterFg
			//
			this.cxGlossMeterFg.AutoSize = true;
			this.cxGlossMeterFg.Location = new Point(217, 518);
			this.cxGlossMeterFg.Margin = new Padding(3, 0, 3, 0);
			this.cxGlossMeterFg.Name = "cxGlossMeterFg";
			this.cxGlossMeterFg.Size = new Size(51, 22);
			this.cxGlossMeterFg.TabIndex = 38;
			this.cxGlossMeterFg.Text = "バー";
			this.cxGlossMeterFg.UseVisualStyleBackColor = true;
			this.cxGlossMeterFg.CheckedChanged += new EventHandler(this.cxGlossMeter_CheckedChanged);
			//
			// lbMeterAxsis
			//
			this.lbMeterAxsis.AutoSize = true;
			this.lbMeterAxsis.Location = new Point(37, 958);
			this.lbMeterAxsis.Name = "lbMeterAxsis";
			this.lbMeterAxsis.Size = new Size(92, 18);
			this.lbMeterAxsis.TabIndex = 68;
			this.lbMeterAxsis.Text = "ピーク目盛文字";
			//
			// btMeterAxisFont
			//
			this.btMeterAxisFont.AutoSize = true;
			this.btMeterAxisFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btMeterAxisFont.Location = new Point(218, 953);
			this.btMeterAxisFont.MinimumSize = new Size(183, 28);
			this.btMeterAxisFont.Name = "btMeterAxisFont";
			this.btMeterAxisFont.Size = new Size(183, 28);
			this.btMeterAxisFont.TabIndex = 69;
			this.btMeterAxisFont.UseVisualStyleBackColor = true;
			this.btMeterAxisFont.Click += new EventHandler(this.btMeterAxisFont_Click);
			//
			// btMeterDefault
			//
			this.btMeterDefault.AutoSize = true;
			this.btMeterDefault.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btMeterDefault.Location = new Point(407, 342);
			this.btMeterDefault.MinimumSize = new Size(96, 28);
			this.btMeterDefault.Name = "btMeterDefault";
			this.btMeterDefault.Size = new Size(96, 28);
			this.btMeterDefault.TabIndex = 24;
			this.btMeterDefault.Text = "サイズ初期化";
			this.btMeterDefault.UseVisualStyleBackColor = true;
			this.btMeterDefault.Click += new EventHandler(this.btMeterDefault_Click);
			//
			// btMeterAckFont
			//
			this.btMeterAckFont.AutoSize = true;
			this.btMeterAckFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btMeterAckFont.Location = new Point(218, 1179);
			this.btMeterAckFont.MinimumSize = new Size(183, 28);
			this.btMeterAckFont.Name = "btMeterAckFont";
			this.btMeterAckFont.Size = new Size(183, 28);
			this.btMeterAckFont.TabIndex = 81;
			this.btMeterAckFont.UseVisualStyleBackColor = true;
			this.btMeterAckFont.Click += new EventHandler(this.btMeterAckFont_Click);
			//
			// lbMeterAckFont
			//
			this.lbMeterAckFont.AutoSize = true;
			this.lbMeterAckFont.Location = new Point(37, 1184);
			this.lbMeterAckFont.Name = "lbMeterAckFont";
			this.lbMeterAckFont.Size = new Size(80, 18);
			this.lbMeterAckFont.TabIndex = 80;
			this.lbMeterAckFont.Text = "操作応答文字";
			//
			// btMeterClose
			//
			this.btMeterClose.AutoSize = true;
			this.btMeterClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btMeterClose.Location = new Point(407, 286);
			this.btMeterClose.MinimumSize = new Size(96, 28);
			this.btMeterClose.Name = "btMeterClose";
			this.btMeterClose.Size = new Size(96, 28);
			this.btMeterClose.TabIndex = 21;
			this.btMeterClose.Text = "現在値を記憶";
			this.btMeterClose.UseVisualStyleBackColor = true;
			this.btMeterClose.Click += new EventHandler(this.btMeterClose_Click);
			//
			// cmbMeterClose
			//
			this.cmbMeterClose.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterClose.Items.AddRange(new object[] { "　戻さない", "　位置左上を戻す", "　位置右上を戻す", "　位置左下を戻す", "　位置右下を戻す", "　サイズを戻す", "　位置とサイズを戻す" });
			this.cmbMeterClose.Location = new Point(218, 287);
			this.cmbMeterClose.Name = "cmbMeterClose";
			this.cmbMeterClose.Size = new Size(183, 26);
			this.cmbMeterClose.TabIndex = 20;
			this.cmbMeterClose.SelectedIndexChanged += new EventHandler(this.cmbMeterClose_SelectedIndexChanged);
			//
			// lbMeterClose
			//
			this.lbMeterClose.AutoSize = true;
			this.lbMeterClose.Location = new Point(37, 290);
			this.lbMeterClose.Name = "lbMeterClose";
			this.lbMeterClose.Size = new Size(140, 18);
			this.lbMeterClose.TabIndex = 19;
			this.lbMeterClose.Text = "閉じた後の位置・サイズ";
			//
			// lbMeterThU
			//
			this.lbMeterThU.AutoSize = true;
			this.lbMeterThU.Location = new Point(463, 422);
			this.lbMeterThU.Name = "lbMeterThU";
			this.lbMeterThU.Size = new Size(23, 18);
			this.lbMeterThU.TabIndex = 32;
			this.lbMeterThU.Text = "dB";
			//
			// cxMeterHideLevel
			//
			this.cxMeterHideLevel.AutoSize = true;
			this.cxMeterHideLevel.Location = new Point(40, 179);
			this.cxMeterHideLevel.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterHideLevel.Name = "cxMeterHideLevel";
			this.cxMeterHideLevel.Size = new Size(183, 22);
			this.cxMeterHideLevel.TabIndex = 12;
			this.cxMeterHideLevel.Text = "音の有無で表示を切り替える";
			this.cxMeterHideLevel.UseVisualStyleBackColor = true;
			this.cxMeterHideLevel.CheckedChanged += new EventHandler(this.cxMeterHideLevel_CheckedChanged);
			//
			// cxMeterHideOver
			//
			this.cxMeterHideOver.AutoSize = true;
			this.cxMeterHideOver.Location = new Point(300, 179);
			this.cxMeterHideOver.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterHideOver.Name = "cxMeterHideOver";
			this.cxMeterHideOver.Size = new Size(183, 22);
			this.cxMeterHideOver.TabIndex = 13;
			this.cxMeterHideOver.Text = "長時間他に覆われたら閉じる";
			this.cxMeterHideOver.UseVisualStyleBackColor = true;
			this.cxMeterHideOver.CheckedChanged += new EventHandler(this.cxMeterHideOver_CheckedChanged);
			//
			// cxMeterMouse
			//
			this.cxMeterMouse.AutoSize = true;
			this.cxMeterMouse.Location = new Point(40, 1241);
			this.cxMeterMouse.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterMouse.Name = "cxMeterMouse";
			this.cxMeterMouse.Size = new Size(171, 22);
			this.cxMeterMouse.TabIndex = 85;
			this.cxMeterMouse.Text = "マウスを乗せると表示する";
			this.cxMeterMouse.UseVisualStyleBackColor = true;
			this.cxMeterMouse.CheckedChanged += new EventHandler(this.cxMeterMouse_CheckedChanged);
			//
			// lbMeterAckDur
			//
			this.lbMeterAckDur.AutoSize = true;
			this.lbMeterAckDur.Location = new Point(37, 1217);
			this.lbMeterAckDur.Name = "lbMeterAckDur";
			this.lbMeterAckDur.Size = new Size(116, 18);
			this.lbMeterAckDur.TabIndex = 82;
			this.lbMeterAckDur.Text = "操作応答の表示時間";
			//
			// lbMeterAckDurU
			//
			this.lbMeterAckDurU.AutoSize = true;
			this.lbMeterAckDurU.Location = new Point(289, 1217);
			this.lbMeterAckDurU.Name = "lbMeterAckDurU";
			this.lbMeterAckDurU.Size = new Size(20, 18);
			this.lbMeterAckDurU.TabIndex = 84;
			this.lbMeterAckDurU.Text = "秒";
			//
			// nudMeterAckDur
			//
			this.nudMeterAckDur.DecimalPlaces = 1;
			this.nudMeterAckDur.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterAckDur.Location = new Point(218, 1213);
			this.nudMeterAckDur.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.nudMeterAckDur.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterAckDur.Name = "nudMeterAckDur";
			this.nudMeterAckDur.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterAckDur.TabIndex = 83;
			this.nudMeterAckDur.TextAlign = HorizontalAlignment.Center;
			this.nudMeterAckDur.Value = new decimal(new int[] { 3, 0, 0, 0 });
			this.nudMeterAckDur.ValueChanged += new EventHandler(this.nudMeterAckDur_ValueChanged);
			//
			// cmbMeterStart
			//
			this.cmbMeterStart.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterStart.Items.AddRange(new object[] { "　表示しない", "　表示する", "　終了時の状態に戻す" });
			this.cmbMeterStart.Location = new Point(218, 255);
			this.cmbMeterStart.Name = "cmbMeterStart";
			this.cmbMeterStart.Size = new Size(183, 26);
			this.cmbMeterStart.TabIndex = 18;
			this.cmbMeterStart.SelectedIndexChanged += new EventHandler(this.cmbMeterStart_SelectedIndexChanged);
			//
			// lbMeterStart
			//
			this.lbMeterStart.AutoSize = true;
			this.lbMeterStart.Location = new Point(37, 258);
			this.lbMeterStart.Name = "lbMeterStart";
			this.lbMeterStart.Size = new Size(116, 18);
			this.lbMeterStart.TabIndex = 17;
			this.lbMeterStart.Text = "起動時のメータ表示";
			//
			// btMeterSzLoc
			//
			this.btMeterSzLoc.Location = new Point(218, 333);
			this.btMeterSzLoc.Name = "btMeterSzLoc";
			this.btMeterSzLoc.Size = new Size(183, 46);
			this.btMeterSzLoc.TabIndex = 23;
			this.btMeterSzLoc.UseVisualStyleBackColor = true;
			this.btMeterSzLoc.Click += new EventHandler(this.btMeterSzLoc_Click);
			//
			// lbLocStzeMeter
			//
			this.lbLocStzeMeter.AutoSize = true;
			this.lbLocStzeMeter.Location = new Point(37, 337);
			this.lbLocStzeMeter.Name = "lbLocStzeMeter";
			this.lbLocStzeMeter.Size = new Size(140, 36);
			this.lbLocStzeMeter.TabIndex = 22;
			this.lbLocStzeMeter.Text = "内部の表示位置、サイズ\r\nメータバー・サイズ";
			//
			// lbMeterSensU
			//
			this.lbMeterSensU.AutoSize = true;
			this.lbMeterSensU.Location = new Point(449, 105);
			this.lbMeterSensU.Name = "lbMeterSensU";
			this.lbMeterSensU.Size = new Size(23, 18);
			this.lbMeterSensU.TabIndex = 7;
			this.lbMeterSensU.Text = "dB";
			//
			// cmbMeterAck
			//
			this.cmbMeterAck.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterAck.Items.AddRange(new object[] { "　個別に表示する", "　ミュート以外を個別表示", "　状況に合わせて表示する", "　常に固定書式で表示する", "　音量バーで表示する", "　音量バーで表示（上）", "　音量バーで表示（下）", "　音量バーで表示（左）", "　音量バーで表示（右）", "　音量バーで表示（重ねる）", "　表示しない" });
			this.cmbMeterAck.Location = new Point(218, 1147);
			this.cmbMeterAck.Name = "cmbMeterAck";
			this.cmbMeterAck.Size = new Size(183, 26);
			this.cmbMeterAck.TabIndex = 79;
			this.cmbMeterAck.SelectedIndexChanged += new EventHandler(this.cmbMeterAck_SelectedIndexChanged);
			//
			// cxMeterSmooth
			//
			this.cxMeterSmooth.AutoSize = true;
			this.cxMeterSmooth.Location = new Point(40, 829);
			this.cxMeterSmooth.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterSmooth.Name = "cxMeterSmooth";
			this.cxMeterSmooth.Size = new Size(159, 22);
			this.cxMeterSmooth.TabIndex = 62;
			this.cxMeterSmooth.Text = "ピーク間を連続的に下降";
			this.cxMeterSmooth.UseVisualStyleBackColor = true;
			this.cxMeterSmooth.CheckedChanged += new EventHandler(this.cxMeterSmooth_CheckedChanged);
			//
			// lbMeterShowAck
			//
			this.lbMeterShowAck.AutoSize = true;
			this.lbMeterShowAck.Location = new Point(37, 1150);
			this.lbMeterShowAck.Name = "lbMeterShowAck";
			this.lbMeterShowAck.Size = new Size(116, 18);
			this.lbMeterShowAck.TabIndex = 78;
			this.lbMeterShowAck.Text = "メータでの操作応答";
			//
			// cxMeterMaxZero
			//
			this.cxMeterMaxZero.AutoSize = true;
			this.cxMeterMaxZero.Location = new Point(40, 154);
			this.cxMeterMaxZero.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterMaxZero.Name = "cxMeterMaxZero";
			this.cxMeterMaxZero.Size = new Size(145, 22);
			this.cxMeterMaxZero.TabIndex = 11;
			this.cxMeterMaxZero.Text = "最大値を 0 dB にする";
			this.cxMeterMaxZero.UseVisualStyleBackColor = true;
			this.cxMeterMaxZero.CheckedChanged += new EventHandler(this.cxMeterMaxZero_CheckedChanged);
			//
			// cmbMeterChan1
			//
			this.cmbMeterChan1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterChan1.Location = new Point(218, 1040);
			this.cmbMeterChan1.Name = "cmbMeterChan1";
			this.cmbMeterChan1.Size = new Size(65, 26);
			this.cmbMeterChan1.TabIndex = 73;
			this.cmbMeterChan1.SelectedIndexChanged += new EventHandler(this.cmbMeterChan_SelectedIndexChanged);
			//
			// lbMeterChan1
			//
			this.lbMeterChan1.AutoSize = true;
			this.lbMeterChan1.Location = new Point(37, 1043);
			this.lbMeterChan1.Name = "lbMeterChan1";
			this.lbMeterChan1.Size = new Size(140, 18);
			this.lbMeterChan1.TabIndex = 72;
			this.lbMeterChan1.Text = "下側バーの音チャンネル";
			//
			// cmbMeterChan0
			//
			this.cmbMeterChan0.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterChan0.Location = new Point(218, 1008);
			this.cmbMeterChan0.Name = "cmbMeterChan0";
			this.cmbMeterChan0.Size = new Size(65, 26);
			this.cmbMeterChan0.TabIndex = 71;
			this.cmbMeterChan0.SelectedIndexChanged += new EventHandler(this.cmbMeterChan_SelectedIndexChanged);
			//
			// lbMeterChan0
			//
			this.lbMeterChan0.AutoSize = true;
			this.lbMeterChan0.Location = new Point(37, 1011);
			this.lbMeterChan0.Name = "lbMeterChan0";
			this.lbMeterChan0.Size = new Size(140, 18);
			this.lbMeterChan0.TabIndex = 70;
			this.lbMeterChan0.Text = "上側バーの音チャンネル";
			//
			// cxMeterBorder
			//
			this.cxMeterBorder.AutoSize = true;
			this.cxMeterBorder.Location = new Point(300, 205);
			this.cxMeterBorder.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterBorder.Name = "cxMeterBorder";
			this.cxMeterBorder.Size = new Size(159, 22);
			this.cxMeterBorder.TabIndex = 15;
			this.cxMeterBorder.Text = "ウインドウ枠を表示する";
			this.cxMeterBorder.UseVisualStyleBackColor = true;
			this.cxMeterBorder.CheckedChanged += new EventHandler(this.cxMeterBorder_CheckedChanged);
			//
			// pnBottom6
			//
			this.pnBottom6.Location = new Point(0, 1500);
			this.pnBottom6.Name = "pnBottom6";
			this.pnBottom6.Size = new Size(17, 17);
			this.pnBottom6.TabIndex = 87;
			//
			// grMeterMono
			//
			this.grMeterMono.Controls.Add(this.label17);
			this.grMeterMono.Controls.Add(this.label25);
			this.grMeterMono.Controls.Add(this.nudMeterSwitch);
			this.grMeterMono.Controls.Add(this.label16);
			this.grMeterMono.Controls.Add(this.label13);
			this.grMeterMono.Controls.Add(this.label11);
			this.grMeterMono.Controls.Add(this.nudMeterSilent);
			this.grMeterMono.Controls.Add(this.label10);
			this.grMeterMono.Controls.Add(this.label8);
			this.grMeterMono.Controls.Add(this.label9);
			this.grMeterMono.Controls.Add(this.nudMeterMono);
			this.grMeterMono.Controls.Add(this.nudMeterStereo);
			this.grMeterMono.Controls.Add(this.nudMeterDiff);
			this.grMeterMono.Location = new Point(40, 1297);
			this.grMeterMono.Name = "grMeterMono";
			this.grMeterMono.Size = new Size(293, 174);
			this.grMeterMono.TabIndex = 86;
			this.grMeterMono.TabStop = false;
			this.grMeterMono.Text = "モノラル切替調節";
			this.grMeterMono.VisibleChanged += new EventHandler(this.grMeterMono_VisibleChanged);
			//
			// label17
			//
			this.label17.AutoSize = true;
			this.label17.Location = new Point(249, 137);
			this.label17.Name = "label17";
			this.label17.Size = new Size(20, 18);
			this.label17.TabIndex = 12;
			this.label17.Text = "秒";
			//
			// label25
			//
			this.label25.AutoSize = true;
			this.label25.Location = new Point(20, 137);
			this.label25.Name = "label25";
			this.label25.Size = new Size(92, 18);
			this.label25.TabIndex = 10;
			this.label25.Text = "切替間隔の最小";
			//
			// nudMeterSwitch
			//
			this.nudMeterSwitch.DecimalPlaces = 1;
			this.nudMeterSwitch.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterSwitch.Location = new Point(178, 135);
			this.nudMeterSwitch.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterSwitch.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.nudMeterSwitch.Name = "nudMeterSwitch";
			this.nudMeterSwitch.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterSwitch.TabIndex = 11;
			this.nudMeterSwitch.TextAlign = HorizontalAlignment.Center;
			this.nudMeterSwitch.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.nudMeterSwitch.ValueChanged += new EventHandler(this.nudMeterSwitch_ValueChanged);
			//
			// label16
			//
			this.label16.AutoSize = true;
			this.label16.Location = new Point(249, 109);
			this.label16.Name = "label16";
			this.label16.Size = new Size(23, 18);
			this.label16.TabIndex = 9;
			this.label16.Text = "dB";
			//
			// label13
			//
			this.label13.AutoSize = true;
			this.label13.Location = new Point(249, 82);
			this.label13.Name = "label13";
			this.label13.Size = new Size(23, 18);
			this.label13.TabIndex = 6;
			this.label13.Text = "dB";
			//
			// label11
			//
			this.label11.AutoSize = true;
			this.label11.Location = new Point(20, 109);
			this.label11.Name = "label11";
			this.label11.Size = new Size(116, 18);
			this.label11.TabIndex = 7;
			this.label11.Text = "無音ノイズ・レベル";
			//
			// nudMeterSilent
			//
			this.nudMeterSilent.DecimalPlaces = 1;
			this.nudMeterSilent.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterSilent.Location = new Point(178, 107);
			this.nudMeterSilent.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterSilent.Maximum = new decimal(new int[] { 7, 0, 0, 0 });
			this.nudMeterSilent.Minimum = new decimal(new int[] { 61, 0, 0, -2147483648 });
			this.nudMeterSilent.Name = "nudMeterSilent";
			this.nudMeterSilent.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterSilent.TabIndex = 8;
			this.nudMeterSilent.TextAlign = HorizontalAlignment.Center;
			this.nudMeterSilent.Value = new decimal(new int[] { 50, 0, 0, -2147483648 });
			this.nudMeterSilent.ValueChanged += new EventHandler(this.nudMeterZeo_ValueChanged);
			//
			// label10
			//
			this.label10.AutoSize = true;
			this.label10.Location = new Point(20, 81);
			this.label10.Name = "label10";
			this.label10.Size = new Size(80, 18);
			this.label10.TabIndex = 4;
			this.label10.Text = "判定レベル差";
			//
			// label8
			//
			this.label8.AutoSize = true;
			this.label8.Location = new Point(20, 26);
			this.label8.Name = "label8";
			this.label8.Size = new Size(128, 18);
			this.label8.TabIndex = 0;
			this.label8.Text = "モノラル判定データ数";
			//
			// label9
			//
			this.label9.AutoSize = true;
			this.label9.Location = new Point(20, 53);
			this.label9.Name = "label9";
			this.label9.Size = new Size(128, 18);
			this.label9.TabIndex = 2;
			this.label9.Text = "ステレオ判定データ数";
			//
			// nudMeterMono
			//
			this.nudMeterMono.Location = new Point(178, 23);
			this.nudMeterMono.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterMono.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.nudMeterMono.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
			this.nudMeterMono.Name = "nudMeterMono";
			this.nudMeterMono.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterMono.TabIndex = 1;
			this.nudMeterMono.TextAlign = HorizontalAlignment.Center;
			this.nudMeterMono.Value = new decimal(new int[] { 50, 0, 0, 0 });
			this.nudMeterMono.ValueChanged += new EventHandler(this.nudMeterMono_ValueChanged);
			//
			// nudMeterStereo
			//
			this.nudMeterStereo.Location = new Point(178, 51);
			this.nudMeterStereo.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterStereo.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.nudMeterStereo.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
			this.nudMeterStereo.Name = "nudMeterStereo";
			this.nudMeterStereo.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterStereo.TabIndex = 3;
			this.nudMeterStereo.TextAlign = HorizontalAlignment.Center;
			this.nudMeterStereo.Value = new decimal(new int[] { 30, 0, 0, 0 });
			this.nudMeterStereo.ValueChanged += new EventHandler(this.nudMeterStereo_ValueChanged);
			//
			// nudMeterDiff
			//
			this.nudMeterDiff.DecimalPlaces = 2;
			this.nudMeterDiff.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.nudMeterDiff.Location = new Point(178, 79);
			this.nudMeterDiff.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterDiff.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.nudMeterDiff.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterDiff.Name = "nudMeterDiff";
			this.nudMeterDiff.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterDiff.TabIndex = 5;
			this.nudMeterDiff.TextAlign = HorizontalAlignment.Center;
			this.nudMeterDiff.Value = new decimal(new int[] { 35, 0, 0, 131072 });
			this.nudMeterDiff.ValueChanged += new EventHandler(this.nudMeterDiff_ValueChanged);
			//
			// pnBottom5
			//
			this.pnBottom5.Location = new Point(0, 683);
			this.pnBottom5.Name = "pnBottom5";
			this.pnBottom5.Size = new Size(16, 20);
			this.pnBottom5.TabIndex = 53;
			//
			// cxMeterMonoSt
			//
			this.cxMeterMonoSt.AutoSize = true;
			this.cxMeterMonoSt.Location = new Point(300, 54);
			this.cxMeterMonoSt.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterMonoSt.Name = "cxMeterMonoSt";
			this.cxMeterMonoSt.Size = new Size(159, 22);
			this.cxMeterMonoSt.TabIndex = 3;
			this.cxMeterMonoSt.Text = "モノラル時に切り替える";
			this.cxMeterMonoSt.UseVisualStyleBackColor = true;
			this.cxMeterMonoSt.CheckedChanged += new EventHandler(this.cxMeterMonoSt_CheckedChanged);
			//
			// cmbMeterPeakNum
			//
			this.cmbMeterPeakNum.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterPeakNum.Items.AddRange(new object[] { "　　バー内部　左端", "　　バー内部　中央", "　　バー内部　右端", "　　バー内部　レベル右", "　　表示しない" });
			this.cmbMeterPeakNum.Location = new Point(218, 664);
			this.cmbMeterPeakNum.Name = "cmbMeterPeakNum";
			this.cmbMeterPeakNum.Size = new Size(183, 26);
			this.cmbMeterPeakNum.TabIndex = 50;
			this.cmbMeterPeakNum.SelectedIndexChanged += new EventHandler(this.cmbMeterPeakNum_SelectedIndexChanged);
			//
			// lbMeterPeakNum
			//
			this.lbMeterPeakNum.AutoSize = true;
			this.lbMeterPeakNum.Location = new Point(37, 667);
			this.lbMeterPeakNum.Name = "lbMeterPeakNum";
			this.lbMeterPeakNum.Size = new Size(92, 18);
			this.lbMeterPeakNum.TabIndex = 49;
			this.lbMeterPeakNum.Text = "ピーク数値表示";
			//
			// lbMeterSpaceBarU
			//
			this.lbMeterSpaceBarU.AutoSize = true;
			this.lbMeterSpaceBarU.Location = new Point(289, 612);
			this.lbMeterSpaceBarU.Name = "lbMeterSpaceBarU";
			this.lbMeterSpaceBarU.Size = new Size(56, 18);
			this.lbMeterSpaceBarU.TabIndex = 48;
			this.lbMeterSpaceBarU.Text = "ピクセル";
			//
			// lbMeterSpaceFormU
			//
			this.lbMeterSpaceFormU.AutoSize = true;
			this.lbMeterSpaceFormU.Location = new Point(289, 581);
			this.lbMeterSpaceFormU.Name = "lbMeterSpaceFormU";
			this.lbMeterSpaceFormU.Size = new Size(56, 18);
			this.lbMeterSpaceFormU.TabIndex = 45;
			this.lbMeterSpaceFormU.Text = "ピクセル";
			//
			// lbMeterSpaceBar
			//
			this.lbMeterSpaceBar.AutoSize = true;
			this.lbMeterSpaceBar.Location = new Point(37, 612);
			this.lbMeterSpaceBar.Name = "lbMeterSpaceBar";
			this.lbMeterSpaceBar.Size = new Size(104, 18);
			this.lbMeterSpaceBar.TabIndex = 46;
			this.lbMeterSpaceBar.Text = "バーとバーの間隔";
			//
			// nudMeterSpaceBar
			//
			this.nudMeterSpaceBar.Location = new Point(218, 610);
			this.nudMeterSpaceBar.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterSpaceBar.Name = "nudMeterSpaceBar";
			this.nudMeterSpaceBar.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterSpaceBar.TabIndex = 47;
			this.nudMeterSpaceBar.TextAlign = HorizontalAlignment.Center;
			this.nudMeterSpaceBar.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.nudMeterSpaceBar.ValueChanged += new EventHandler(this.nudMeterSpaceBar_ValueChanged);
			//
			// lbMeterSpaceForm
			//
			this.lbMeterSpaceForm.AutoSize = true;
			this.lbMeterSpaceForm.Location = new Point(37, 581);
			this.lbMeterSpaceForm.Name = "lbMeterSpaceForm";
			this.lbMeterSpaceForm.Size = new Size(152, 18);
			this.lbMeterSpaceForm.TabIndex = 43;
			this.lbMeterSpaceForm.Text = "ウインドウ枠とバーの間隔";
			//
			// nudMeterSpaceForm
			//
			this.nudMeterSpaceForm.Location = new Point(218, 579);
			this.nudMeterSpaceForm.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterSpaceForm.Name = "nudMeterSpaceForm";
			this.nudMeterSpaceForm.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterSpaceForm.TabIndex = 44;
			this.nudMeterSpaceForm.TextAlign = HorizontalAlignment.Center;
			this.nudMeterSpaceForm.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.nudMeterSpaceForm.ValueChanged += new EventHandler(this.nudMeterSpaceForm_ValueChanged);
			//
			// cmbMeterMin
			//
			this.cmbMeterMin.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterMin.Items.AddRange(new object[] { " -10 dB", " -20 dB", " -30 dB", " -40 dB", " -50 dB", " -60 dB", " -70 dB", " -80 dB" });
			this.cmbMeterMin.Location = new Point(373, 129);
			this.cmbMeterMin.Name = "cmbMeterMin";
			this.cmbMeterMin.Size = new Size(70, 26);
			this.cmbMeterMin.TabIndex = 10;
			this.cmbMeterMin.SelectedIndexChanged += new EventHandler(this.cmbMeterMin_SelectedIndexChanged);
			//
			// lbMeterMin
			//
			this.lbMeterMin.AutoSize = true;
			this.lbMeterMin.Location = new Point(297, 132);
			this.lbMeterMin.Name = "lbMeterMin";
			this.lbMeterMin.Size = new Size(68, 18);
			this.lbMeterMin.TabIndex = 9;
			this.lbMeterMin.Text = "最小レベル";
			//
			// cxMeterSimple
			//
			this.cxMeterSimple.AutoSize = true;
			this.cxMeterSimple.Location = new Point(40, 884);
			this.cxMeterSimple.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterSimple.Name = "cxMeterSimple";
			this.cxMeterSimple.Size = new Size(159, 22);
			this.cxMeterSimple.TabIndex = 66;
			this.cxMeterSimple.Text = "ピーク保持を簡略化する";
			this.cxMeterSimple.UseVisualStyleBackColor = true;
			this.cxMeterSimple.CheckedChanged += new EventHandler(this.cxMeterSimple_CheckedChanged);
			//
			// btMeterFontColor
			//
			this.btMeterFontColor.FlatAppearance.BorderColor = Color.DimGray;
			this.btMeterFontColor.FlatStyle = FlatStyle.Flat;
			this.btMeterFontColor.Location = new Point(218, 730);
			this.btMeterFontColor.Name = "btMeterFontColor";
			this.btMeterFontColor.Size = new Size(57, 27);
			this.btMeterFontColor.TabIndex = 55;
			this.btMeterFontColor.UseVisualStyleBackColor = false;
			this.btMeterFontColor.Click += new EventHandler(this.btColor_Click);
			//
			// lbMeterFontColor
			//
			this.lbMeterFontColor.AutoSize = true;
			this.lbMeterFontColor.Location = new Point(37, 735);
			this.lbMeterFontColor.Name = "lbMeterFontColor";
			this.lbMeterFontColor.Size = new Size(80, 18);
			this.lbMeterFontColor.TabIndex = 54;
			this.lbMeterFontColor.Text = "ピーク数値色";
			//
			// cxMeterDecibel
			//
			this.cxMeterDecibel.AutoSize = true;
			this.cxMeterDecibel.Location = new Point(40, 129);
			this.cxMeterDecibel.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterDecibel.Name = "cxMeterDecibel";
			this.cxMeterDecibel.Size = new Size(130, 22);
			this.cxMeterDecibel.TabIndex = 8;
			this.cxMeterDecibel.Text = "dB 単位で表示する";
			this.cxMeterDecibel.UseVisualStyleBackColor = true;
			this.cxMeterDecibel.CheckedChanged += new EventHandler(this.cxMeterDecibel_CheckedChanged);
			//
			// cxMeterTransp
			//
			this.cxMeterTransp.AutoSize = true;
			this.cxMeterTransp.Location = new Point(40, 204);
			this.cxMeterTransp.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterTransp.Name = "cxMeterTransp";
			this.cxMeterTransp.Size = new Size(183, 22);
			this.cxMeterTransp.TabIndex = 14;
			this.cxMeterTransp.Text = "ウインドウ背景を透明にする";
			this.cxMeterTransp.UseVisualStyleBackColor = true;
			this.cxMeterTransp.CheckedChanged += new EventHandler(this.cxMeterTransp_CheckedChanged);
			//
			// lbMeterSens
			//
			this.lbMeterSens.AutoSize = true;
			this.lbMeterSens.Location = new Point(297, 105);
			this.lbMeterSens.Name = "lbMeterSens";
			this.lbMeterSens.Size = new Size(56, 18);
			this.lbMeterSens.TabIndex = 5;
			this.lbMeterSens.Text = "感度調節";
			//
			// nudMeterSens
			//
			this.nudMeterSens.DecimalPlaces = 1;
			this.nudMeterSens.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.nudMeterSens.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterSens.Location = new Point(373, 99);
			this.nudMeterSens.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterSens.Name = "nudMeterSens";
			this.nudMeterSens.Size = new Size(70, ciSceneMaxLen);
			this.nudMeterSens.TabIndex = 6;
			this.nudMeterSens.TextAlign = HorizontalAlignment.Center;
			this.nudMeterSens.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudMeterSens.ValueChanged += new EventHandler(this.nudMeterSens_ValueChanged);
			//
			// cxMeterPost
			//
			this.cxMeterPost.AutoSize = true;
			this.cxMeterPost.Location = new Point(40, 104);
			this.cxMeterPost.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterPost.Name = "cxMeterPost";
			this.cxMeterPost.Size = new Size(171, 22);
			this.cxMeterPost.TabIndex = 4;
			this.cxMeterPost.Text = "音量調節後の値を表示する";
			this.cxMeterPost.UseVisualStyleBackColor = true;
			this.cxMeterPost.CheckedChanged += new EventHandler(this.cxMeterPost_CheckedChanged);
			//
			// cxMeterSquare
			//
			this.cxMeterSquare.AutoSize = true;
			this.cxMeterSquare.Location = new Point(40, 858);
			this.cxMeterSquare.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterSquare.Name = "cxMeterSquare";
			this.cxMeterSquare.Size = new Size(375, 22);
			this.cxMeterSquare.TabIndex = 65;
			this.cxMeterSquare.Text = "ピーク連続変化を時間に比例ではなく、時間の二乗に比例にする";
			this.cxMeterSquare.UseVisualStyleBackColor = true;
			this.cxMeterSquare.CheckedChanged += new EventHandler(this.cxMeterSquare_CheckedChanged);
			//
			// cxMeterAxsis
			//
			this.cxMeterAxsis.AutoSize = true;
			this.cxMeterAxsis.Location = new Point(40, 933);
			this.cxMeterAxsis.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterAxsis.Name = "cxMeterAxsis";
			this.cxMeterAxsis.Size = new Size(147, 22);
			this.cxMeterAxsis.TabIndex = 67;
			this.cxMeterAxsis.Text = "ピーク目盛を記入する";
			this.cxMeterAxsis.UseVisualStyleBackColor = true;
			this.cxMeterAxsis.CheckedChanged += new EventHandler(this.cxMeterAxsis_CheckedChanged);
			//
			// lbThreshold
			//
			this.lbThreshold.AutoSize = true;
			this.lbThreshold.Location = new Point(354, 422);
			this.lbThreshold.Name = "lbThreshold";
			this.lbThreshold.Size = new Size(32, 18);
			this.lbThreshold.TabIndex = 30;
			this.lbThreshold.Text = "閾値";
			//
			// nudMeterTh
			//
			this.nudMeterTh.DecimalPlaces = 1;
			this.nudMeterTh.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterTh.Location = new Point(392, 420);
			this.nudMeterTh.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterTh.Name = "nudMeterTh";
			this.nudMeterTh.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterTh.TabIndex = 31;
			this.nudMeterTh.TextAlign = HorizontalAlignment.Center;
			this.nudMeterTh.ValueChanged += new EventHandler(this.nudMeterTh_ValueChanged);
			//
			// btMeterPkThColor
			//
			this.btMeterPkThColor.FlatAppearance.BorderColor = Color.DimGray;
			this.btMeterPkThColor.FlatStyle = FlatStyle.Flat;
			this.btMeterPkThColor.Location = new Point(281, 418);
			this.btMeterPkThColor.Name = "btMeterPkThColor";
			this.btMeterPkThColor.Size = new Size(57, 27);
			this.btMeterPkThColor.TabIndex = 29;
			this.btMeterPkThColor.Text = "閾値超";
			this.btMeterPkThColor.UseVisualStyleBackColor = false;
			this.btMeterPkThColor.Click += new EventHandler(this.btColor_Click);
			//
			// btMeterBackColor
			//
			this.btMeterBackColor.FlatAppearance.BorderColor = Color.DimGray;
			this.btMeterBackColor.FlatStyle = FlatStyle.Flat;
			this.btMeterBackColor.Location = new Point(218, 484);
			this.btMeterBackColor.Name = "btMeterBackColor";
			this.btMeterBackColor.Size = new Size(57, 27);
			this.btMeterBackColor.TabIndex = 36;
			this.btMeterBackColor.UseVisualStyleBackColor = false;
			this.btMeterBackColor.Click += new EventHandler(this.btColor_Click);
			//
			// lbMeterBackColor
			//
			this.lbMeterBackColor.AutoSize = true;
			this.lbMeterBackColor.Location = new Point(37, 489);
			this.lbMeterBackColor.Name = "lbMeterBackColor";
			this.lbMeterBackColor.Size = new Size(152, 18);
			this.lbMeterBackColor.TabIndex = 35;
			this.lbMeterBackColor.Text = "メータ・ウインドウ背景色";
			//
			// lbMeterPeakHold
			//
			this.lbMeterPeakHold.AutoSize = true;
			this.lbMeterPeakHold.Location = new Point(37, 765);
			this.lbMeterPeakHold.Name = "lbMeterPeakHold";
			this.lbMeterPeakHold.Size = new Size(92, 18);
			this.lbMeterPeakHold.TabIndex = 56;
			this.lbMeterPeakHold.Text = "ピーク保持時間";
			//
			// lbMeterUpdate
			//
			this.lbMeterUpdate.AutoSize = true;
			this.lbMeterUpdate.Location = new Point(37, 1098);
			this.lbMeterUpdate.Name = "lbMeterUpdate";
			this.lbMeterUpdate.Size = new Size(80, 18);
			this.lbMeterUpdate.TabIndex = 74;
			this.lbMeterUpdate.Text = "表示更新周期";
			//
			// cxMeterTopMost
			//
			this.cxMeterTopMost.AutoSize = true;
			this.cxMeterTopMost.Location = new Point(40, 229);
			this.cxMeterTopMost.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterTopMost.Name = "cxMeterTopMost";
			this.cxMeterTopMost.Size = new Size(147, 22);
			this.cxMeterTopMost.TabIndex = 16;
			this.cxMeterTopMost.Text = "常に最前面に表示する";
			this.cxMeterTopMost.UseVisualStyleBackColor = true;
			this.cxMeterTopMost.CheckedChanged += new EventHandler(this.cxMeterTopMost_CheckedChanged);
			//
			// pnBottom3
			//
			this.pnBottom3.Location = new Point(8, 1098);
			this.pnBottom3.Name = "pnBottom3";
			this.pnBottom3.Size = new Size(37, 53);
			this.pnBottom3.TabIndex = 77;
			//
			// btMeterFont
			//
			this.btMeterFont.AutoSize = true;
			this.btMeterFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btMeterFont.Location = new Point(218, 696);
			this.btMeterFont.MinimumSize = new Size(183, 28);
			this.btMeterFont.Name = "btMeterFont";
			this.btMeterFont.Size = new Size(183, 28);
			this.btMeterFont.TabIndex = 52;
			this.btMeterFont.UseVisualStyleBackColor = true;
			this.btMeterFont.Click += new EventHandler(this.btMeterFont_Click);
			//
			// lbMeterFont
			//
			this.lbMeterFont.AutoSize = true;
			this.lbMeterFont.Location = new Point(37, 701);
			this.lbMeterFont.Name = "lbMeterFont";
			this.lbMeterFont.Size = new Size(92, 18);
			this.lbMeterFont.TabIndex = 51;
			this.lbMeterFont.Text = "ピーク数値文字";
			//
			// btMeterBgColor
			//
			this.btMeterBgColor.FlatAppearance.BorderColor = Color.DimGray;
			this.btMeterBgColor.FlatStyle = FlatStyle.Flat;
			this.btMeterBgColor.Location = new Point(218, 451);
			this.btMeterBgColor.Name = "btMeterBgColor";
			this.btMeterBgColor.Size = new Size(57, 27);
			this.btMeterBgColor.TabIndex = 34;
			this.btMeterBgColor.UseVisualStyleBackColor = false;
			this.btMeterBgColor.Click += new EventHandler(this.btColor_Click);
			//
			// lbMeterBgColor
			//
			this.lbMeterBgColor.AutoSize = true;
			this.lbMeterBgColor.Location = new Point(37, 456);
			this.lbMeterBgColor.Name = "lbMeterBgColor";
			this.lbMeterBgColor.Size = new Size(104, 18);
			this.lbMeterBgColor.TabIndex = 33;
			this.lbMeterBgColor.Text = "メータバー背景色";
			//
			// cmbMeterBarStyle
			//
			this.cmbMeterBarStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMeterBarStyle.Items.AddRange(new object[] { "　　フラット", "　　沈ませる", "　　浮き出す" });
			this.cmbMeterBarStyle.Location = new Point(218, 547);
			this.cmbMeterBarStyle.Name = "cmbMeterBarStyle";
			this.cmbMeterBarStyle.Size = new Size(183, 26);
			this.cmbMeterBarStyle.TabIndex = 42;
			this.cmbMeterBarStyle.SelectedIndexChanged += new EventHandler(this.cmbMeterBarStyle_SelectedIndexChanged);
			//
			// lbMeterBarStyle
			//
			this.lbMeterBarStyle.AutoSize = true;
			this.lbMeterBarStyle.Location = new Point(37, 550);
			this.lbMeterBarStyle.Name = "lbMeterBarStyle";
			this.lbMeterBarStyle.Size = new Size(128, 18);
			this.lbMeterBarStyle.TabIndex = 41;
			this.lbMeterBarStyle.Text = "メータバー枠スタイル";
			//
			// btMeterPkColor
			//
			this.btMeterPkColor.FlatAppearance.BorderColor = Color.DimGray;
			this.btMeterPkColor.FlatStyle = FlatStyle.Flat;
			this.btMeterPkColor.Location = new Point(218, 418);
			this.btMeterPkColor.Name = "btMeterPkColor";
			this.btMeterPkColor.Size = new Size(57, 27);
			this.btMeterPkColor.TabIndex = 28;
			this.btMeterPkColor.UseVisualStyleBackColor = false;
			this.btMeterPkColor.Click += new EventHandler(this.btColor_Click);
			//
			// btMeterFgColor
			//
			this.btMeterFgColor.FlatAppearance.BorderColor = Color.DimGray;
			this.btMeterFgColor.FlatStyle = FlatStyle.Flat;
			this.btMeterFgColor.Location = new Point(218, 385);
			this.btMeterFgColor.Name = "btMeterFgColor";
			this.btMeterFgColor.Size = new Size(57, 27);
			this.btMeterFgColor.TabIndex = 26;
			this.btMeterFgColor.UseVisualStyleBackColor = false;
			this.btMeterFgColor.Click += new EventHandler(this.btColor_Click);
			//
			// lbMeterPkColor
			//
			this.lbMeterPkColor.AutoSize = true;
			this.lbMeterPkColor.Location = new Point(37, 422);
			this.lbMeterPkColor.Name = "lbMeterPkColor";
			this.lbMeterPkColor.Size = new Size(140, 18);
			this.lbMeterPkColor.TabIndex = 27;
			this.lbMeterPkColor.Text = "メータピーク保持バー色";
			//
			// lbMeterFgColor
			//
			this.lbMeterFgColor.AutoSize = true;
			this.lbMeterFgColor.Location = new Point(37, 389);
			this.lbMeterFgColor.Name = "lbMeterFgColor";
			this.lbMeterFgColor.Size = new Size(80, 18);
			this.lbMeterFgColor.TabIndex = ciSceneMaxLen;
			this.lbMeterFgColor.Text = "メータバー色";
			//
			// lbMeterUpdateU
			//
			this.lbMeterUpdateU.AutoSize = true;
			this.lbMeterUpdateU.Location = new Point(289, 1098);
			this.lbMeterUpdateU.Name = "lbMeterUpdateU";
			this.lbMeterUpdateU.Size = new Size(44, 18);
			this.lbMeterUpdateU.TabIndex = 76;
			this.lbMeterUpdateU.Text = "ミリ秒";
			//
			// nudMeterUpdate
			//
			this.nudMeterUpdate.Location = new Point(218, 1096);
			this.nudMeterUpdate.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterUpdate.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.nudMeterUpdate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudMeterUpdate.Name = "nudMeterUpdate";
			this.nudMeterUpdate.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterUpdate.TabIndex = 75;
			this.nudMeterUpdate.TextAlign = HorizontalAlignment.Center;
			this.nudMeterUpdate.Value = new decimal(new int[] { 50, 0, 0, 0 });
			this.nudMeterUpdate.ValueChanged += new EventHandler(this.nudMeterUpdate_ValueChanged);
			//
			// lbMeterPeakDownU
			//
			this.lbMeterPeakDownU.AutoSize = true;
			this.lbMeterPeakDownU.Location = new Point(289, 830);
			this.lbMeterPeakDownU.Name = "lbMeterPeakDownU";
			this.lbMeterPeakDownU.Size = new Size(29, 18);
			this.lbMeterPeakDownU.TabIndex = 64;
			this.lbMeterPeakDownU.Text = "/ 秒";
			//
			// nudMeterPeakDown
			//
			this.nudMeterPeakDown.DecimalPlaces = 1;
			this.nudMeterPeakDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterPeakDown.Location = new Point(218, 828);
			this.nudMeterPeakDown.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterPeakDown.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			this.nudMeterPeakDown.Name = "nudMeterPeakDown";
			this.nudMeterPeakDown.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterPeakDown.TabIndex = 63;
			this.nudMeterPeakDown.TextAlign = HorizontalAlignment.Center;
			this.nudMeterPeakDown.Value = new decimal(new int[] { 50, 0, 0, 0 });
			this.nudMeterPeakDown.ValueChanged += new EventHandler(this.nudMeterPeakDown_ValueChanged);
			//
			// lbMeterPeakHoldU
			//
			this.lbMeterPeakHoldU.AutoSize = true;
			this.lbMeterPeakHoldU.Location = new Point(289, 765);
			this.lbMeterPeakHoldU.Name = "lbMeterPeakHoldU";
			this.lbMeterPeakHoldU.Size = new Size(20, 18);
			this.lbMeterPeakHoldU.TabIndex = 58;
			this.lbMeterPeakHoldU.Text = "秒";
			//
			// nudMeterPeakHold
			//
			this.nudMeterPeakHold.DecimalPlaces = 1;
			this.nudMeterPeakHold.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudMeterPeakHold.Location = new Point(218, 763);
			this.nudMeterPeakHold.Margin = new Padding(3, 3, 3, 0);
			this.nudMeterPeakHold.Maximum = new decimal(new int[] { 99999, 0, 0, 65536 });
			this.nudMeterPeakHold.Name = "nudMeterPeakHold";
			this.nudMeterPeakHold.Size = new Size(65, ciSceneMaxLen);
			this.nudMeterPeakHold.TabIndex = 57;
			this.nudMeterPeakHold.TextAlign = HorizontalAlignment.Center;
			this.nudMeterPeakHold.Value = new decimal(new int[] { 3, 0, 0, 0 });
			this.nudMeterPeakHold.ValueChanged += new EventHandler(this.nudMeterPeakHold_ValueChanged);
			//
			// lbHeaderMeter
			//
			this.lbHeaderMeter.BorderStyle = BorderStyle.FixedSingle;
			this.lbHeaderMeter.Location = new Point(110, 18);
			this.lbHeaderMeter.Name = "lbHeaderMeter";
			this.lbHeaderMeter.Size = new Size(350, 22);
			this.lbHeaderMeter.TabIndex = 1;
			this.lbHeaderMeter.Text = "音量ピークメータの設定";
			this.lbHeaderMeter.TextAlign = ContentAlignment.BottomCenter;
			//
			// cxMeterSingleBar
			//
			this.cxMeterSingleBar.AutoSize = true;
			this.cxMeterSingleBar.Location = new Point(40, 54);
			this.cxMeterSingleBar.Margin = new Padding(3, 0, 3, 3);
			this.cxMeterSingleBar.Name = "cxMeterSingleBar";
			this.cxMeterSingleBar.Size = new Size(206, 22);
			this.cxMeterSingleBar.TabIndex = 2;
			this.cxMeterSingleBar.Text = "統合した値をバー 1つで表示する";
			this.cxMeterSingleBar.UseVisualStyleBackColor = true;
			this.cxMeterSingleBar.CheckedChanged += new EventHandler(this.cxMeterSingleBar_CheckedChanged);
			//
			// tpSilent
			//
			this.tpSilent.Controls.Add(this.cxSilentConfirm);
			this.tpSilent.Controls.Add(this.cxSilentEnable);
			this.tpSilent.Controls.Add(this.nudSilentMax);
			this.tpSilent.Controls.Add(this.lbSilentMax);
			this.tpSilent.Controls.Add(this.cxSilentForce);
			this.tpSilent.Controls.Add(this.cxSilentCancel);
			this.tpSilent.Controls.Add(this.cxSilentAuto);
			this.tpSilent.Controls.Add(this.lbSilentValue);
			this.tpSilent.Controls.Add(this.cmbSilentLevel);
			this.tpSilent.Controls.Add(this.lbSilentLevel);
			this.tpSilent.Controls.Add(this.cxBackRemove);
			this.tpSilent.Controls.Add(this.lbSilentParam);
			this.tpSilent.Controls.Add(this.lbSilentRun);
			this.tpSilent.Controls.Add(this.tbSilentParam);
			this.tpSilent.Controls.Add(this.btSilentRun);
			this.tpSilent.Controls.Add(this.tbSilentRun);
			this.tpSilent.Controls.Add(this.cxSilentRun);
			this.tpSilent.Controls.Add(this.label35);
			this.tpSilent.Controls.Add(this.nudSilentValue);
			this.tpSilent.Controls.Add(this.cxSilentMute);
			this.tpSilent.Controls.Add(this.btSilentSame);
			this.tpSilent.Controls.Add(this.dgvSilent);
			this.tpSilent.Controls.Add(this.lbHeaderSilent);
			this.tpSilent.Location = new System.Drawing.Point(4, 27);
			this.tpSilent.Margin = new Padding(3, 0, 3, 1);
			this.tpSilent.Name = "tpSilent";
			this.tpSilent.Padding = new Padding(3);
			this.tpSilent.Size = new System.Drawing.Size(583, 380);
			this.tpSilent.TabIndex = 2;
			this.tpSilent.Text = csSilent;
			this.tpSilent.UseVisualStyleBackColor = true;
			this.tpSilent.Validating += new CancelEventHandler(this.TabPage_Validating);
			//
			// cxSilentConfirm
			//
			this.cxSilentConfirm.AutoSize = true;
			this.cxSilentConfirm.Checked = true;
			this.cxSilentConfirm.CheckState = CheckState.Checked;
			this.cxSilentConfirm.Location = new Point(300, 54);
			this.cxSilentConfirm.Margin = new Padding(3, 0, 3, 1);
			this.cxSilentConfirm.Name = "cxSilentConfirm";
			this.cxSilentConfirm.Size = new Size(159, 22);
			this.cxSilentConfirm.TabIndex = 2;
			this.cxSilentConfirm.Text = "設定時に内容を確認する";
			this.cxSilentConfirm.ThreeState = true;
			this.cxSilentConfirm.UseVisualStyleBackColor = true;
			this.cxSilentConfirm.CheckStateChanged += new EventHandler(this.cxSilentConfirm_CheckStateChanged);
			//
			// cxSilentEnable
			//
			this.cxSilentEnable.AutoSize = true;
			this.cxSilentEnable.Location = new Point(11, 263);
			this.cxSilentEnable.Name = "cxSilentEnable";
			this.cxSilentEnable.Size = new Size(51, 22);
			this.cxSilentEnable.TabIndex = 8;
			this.cxSilentEnable.Text = "有効";
			this.cxSilentEnable.UseVisualStyleBackColor = true;
			this.cxSilentEnable.CheckedChanged += new EventHandler(this.cxSilentEnable_CheckedChanged);
			//
			// nudSilentMax
			//
			this.nudSilentMax.Location = new Point(404, 76);
			this.nudSilentMax.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudSilentMax.Name = "nudSilentMax";
			this.nudSilentMax.Size = new Size(64, ciSceneMaxLen);
			this.nudSilentMax.TabIndex = 5;
			this.nudSilentMax.TextAlign = HorizontalAlignment.Center;
			this.nudSilentMax.Value = new decimal(new int[] { 20, 0, 0, 0 });
		}
	}
}
