using System;
using System.Drawing;
using System.Windows.Forms;

namespace EeSilent
{
    internal partial class fmPreference : Form
    {
        private void InitializeComponentPart2()
        {
            // 
            // lbDecibelMinUnit
            // 
            this.lbDecibelMinUnit.Text = @"dB";
            // 
            // nudDecibelMin
            // 
            this.nudDecibelMin.DecimalPlaces = 1;
            this.nudDecibelMin.Increment = new Decimal(new int[] { 1, 0, 0, 65536 });
            this.nudDecibelMin.Location = new Point(323, 823);
            this.nudDecibelMin.Margin = new Padding(3, 3, 3, 0);
            this.nudDecibelMin.Maximum = new Decimal(new int[] { 0, 0, 0, 0 });
            this.nudDecibelMin.Minimum = new Decimal(new int[] { 90, 0, 0, -2147483648 });
            this.nudDecibelMin.Name = "nudDecibelMin";
            this.nudDecibelMin.Size = new Size(65, ciSceneMaxLen);
            this.nudDecibelMin.TabIndex = 77;
            this.nudDecibelMin.TextAlign = HorizontalAlignment.Center;
            this.nudDecibelMin.Value = new Decimal(new int[] { 50, 0, 0, -2147483648 });
            this.nudDecibelMin.ValueChanged += new EventHandler(this.nudDecibelMin_ValueChanged);
            // 
            // lbNormal
            // 
            this.lbNormal.AutoSize = true;
            this.lbNormal.Location = new Point(297, 127);
            this.lbNormal.Name = "lbNormal";
            this.lbNormal.Size = new Size(56, 18);
            this.lbNormal.TabIndex = 9;
            this.lbNormal.Text = @"基準音量";
            this.lbNormal.DoubleClick += new EventHandler(this.lbNormal_DoubleClick);
            // 
            // cxEachEachChan
            // 
            this.cxEachEachChan.AutoSize = true;
            this.cxEachEachChan.Location = new Point(281, 1607);
            this.cxEachEachChan.Margin = new Padding(3, 0, 3, 3);
            this.cxEachEachChan.Name = "cxEachEachChan";
            this.cxEachEachChan.Size = new Size(255, 22);
            this.cxEachEachChan.TabIndex = 131;
            this.cxEachEachChan.Text = @"総合調節で音量の各チャンネルを表示する";
            this.cxEachEachChan.UseVisualStyleBackColor = true;
            this.cxEachEachChan.CheckedChanged += new EventHandler(this.cxEachEachChan_CheckedChanged);
            // 
            // nudNormal
            // 
            this.nudNormal.DecimalPlaces = 1;
            this.nudNormal.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.nudNormal.Increment = new Decimal(new int[] { 1, 0, 0, 65536 });
            this.nudNormal.Location = new Point(365, 124);
            this.nudNormal.Margin = new Padding(3, 3, 3, 0);
            this.nudNormal.Maximum = new Decimal(new int[] { 0, 0, 0, 0 });
            this.nudNormal.Minimum = new Decimal(new int[] { 999, 0, 0, -2147418112 });
            this.nudNormal.Name = "nudNormal";
            this.nudNormal.Size = new Size(70, ciSceneMaxLen);
            this.nudNormal.TabIndex = 9;
            this.nudNormal.TextAlign = HorizontalAlignment.Center;
            this.nudNormal.ValueChanged += new EventHandler(this.nudNormal_ValueChanged);
            // 
            // cxCpuSwitch
            // 
            this.cxCpuSwitch.AutoSize = true;
            this.cxCpuSwitch.Location = new Point(300, 174);
            this.cxCpuSwitch.Margin = new Padding(3, 0, 3, 2);
            this.cxCpuSwitch.Name = "cxCpuSwitch";
            this.cxCpuSwitch.Size = new Size(219, 22);
            this.cxCpuSwitch.TabIndex = 13;
            this.cxCpuSwitch.Text = @"速さ表示要求の連続で最大最小切替";
            this.cxCpuSwitch.UseVisualStyleBackColor = true;
            this.cxCpuSwitch.CheckedChanged += new EventHandler(this.cxCpuSwitch_CheckedChanged);
            // 
            // cxEachTitle
            // 
            this.cxEachTitle.AutoSize = true;
            this.cxEachTitle.Location = new Point(40, 1607);
            this.cxEachTitle.Margin = new Padding(3, 0, 3, 3);
            this.cxEachTitle.Name = "cxEachTitle";
            this.cxEachTitle.Size = new Size(219, 22);
            this.cxEachTitle.TabIndex = 130;
            this.cxEachTitle.Text = @"総合調節にタイトルバーを表示する";
            this.cxEachTitle.UseVisualStyleBackColor = true;
            this.cxEachTitle.CheckedChanged += new EventHandler(this.cxEachTitle_CheckedChanged);
            // 
            // cxDbRelative
            // 
            this.cxDbRelative.AutoSize = true;
            this.cxDbRelative.Location = new Point(40, 1657);
            this.cxDbRelative.Margin = new Padding(3, 0, 3, 3);
            this.cxDbRelative.Name = "cxDbRelative";
            this.cxDbRelative.Size = new Size(230, 22);
            this.cxDbRelative.TabIndex = 134;
            this.cxDbRelative.Text = @"音量相対レベルは常に dB で表示する";
            this.cxDbRelative.UseVisualStyleBackColor = true;
            this.cxDbRelative.CheckedChanged += new EventHandler(this.cxDbRelative_CheckedChanged);
            // 
            // lbNormalUnit
            // 
            this.lbNormalUnit.AutoSize = true;
            this.lbNormalUnit.Location = new Point(441, 128);
            this.lbNormalUnit.Name = "lbNormalUnit";
            this.lbNormalUnit.Size = new Size(23, 18);
            this.lbNormalUnit.TabIndex = 11;
            this.lbNormalUnit.Text = @"dB";
            // 
            // lbBarObjectUnit
            // 
            this.lbBarObjectUnit.AutoSize = true;
            this.lbBarObjectUnit.Location = new Point(488, 1341);
            this.lbBarObjectUnit.Name = "lbBarObjectUnit";
            this.lbBarObjectUnit.Size = new Size(20, 18);
            this.lbBarObjectUnit.TabIndex = 116;
            this.lbBarObjectUnit.Text = @"秒";
            // 
            // nudBarObject
            // 
            this.nudBarObject.Location = new Point(417, 1339);
            this.nudBarObject.Margin = new Padding(3, 3, 3, 0);
            this.nudBarObject.Maximum = new Decimal(new int[] { 30000, 0, 0, 0 });
            this.nudBarObject.Minimum = new Decimal(new int[] { 1, 0, 0, 0 });
            this.nudBarObject.Name = "nudBarObject";
            this.nudBarObject.Size = new Size(65, ciSceneMaxLen);
            this.nudBarObject.TabIndex = 115;
            this.nudBarObject.TextAlign = HorizontalAlignment.Center;
            this.nudBarObject.Value = new Decimal(new int[] { 300, 0, 0, 0 });
            this.nudBarObject.ValueChanged += new EventHandler(this.nudObject_ValueChanged);
            // 
            // cmbBarObject
            // 
            this.cmbBarObject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBarObject.Items.AddRange(new object[] { "　設定しない", "　音量", "　明るさ", "　速さ最大", "　速さ最小" });
            this.cmbBarObject.Location = new Point(218, 1338);
            this.cmbBarObject.Name = "cmbBarObject";
            this.cmbBarObject.Size = new Size(183, 26);
            this.cmbBarObject.TabIndex = 114;
            this.cmbBarObject.SelectedIndexChanged += new EventHandler(this.cmbObject_SelectedIndexChanged);
            // 
            // lbBarObject
            // 
            this.lbBarObject.AutoSize = true;
            this.lbBarObject.Location = new Point(37, 1341);
            this.lbBarObject.Name = "lbBarObject";
            this.lbBarObject.Size = new Size(140, 18);
            this.lbBarObject.TabIndex = 113;
            this.lbBarObject.Text = @"時間経過で調節対象設定";
            // 
            // cxGlossBarBg
            // 
            this.cxGlossBarBg.AutoSize = true;
            this.cxGlossBarBg.Location = new Point(281, 531);
            this.cxGlossBarBg.Margin = new Padding(3, 0, 3, 0);
            this.cxGlossBarBg.Name = "cxGlossBarBg";
            this.cxGlossBarBg.Size = new Size(75, 22);
            this.cxGlossBarBg.TabIndex = 49;
            this.cxGlossBarBg.Text = @"バー背景";
            this.cxGlossBarBg.UseVisualStyleBackColor = true;
            this.cxGlossBarBg.CheckedChanged += new EventHandler(this.cxGlossBar_CheckedChanged);
            // 
            // lbGlossBar
            // 
            this.lbGlossBar.AutoSize = true;
            this.lbGlossBar.Location = new Point(37, 532);
            this.lbGlossBar.Name = "lbGlossBar";
            this.lbGlossBar.Size = new Size(56, 18);
            this.lbGlossBar.TabIndex = 47;
            this.lbGlossBar.Text = @"バー光沢";
            // 
            // cxGlossBarFg
            // 
            this.cxGlossBarFg.AutoSize = true;
            this.cxGlossBarFg.Location = new Point(217, 531);
            this.cxGlossBarFg.Margin = new Padding(3, 0, 3, 0);
            this.cxGlossBarFg.Name = "cxGlossBarFg";
            this.cxGlossBarFg.Size = new Size(51, 22);
            this.cxGlossBarFg.TabIndex = 48;
            this.cxGlossBarFg.Text = @"バー";
            this.cxGlossBarFg.UseVisualStyleBackColor = true;
            this.cxGlossBarFg.CheckedChanged += new EventHandler(this.cxGlossBar_CheckedChanged);
            // 
            // cxStatusBarEach
            // 
            this.cxStatusBarEach.AutoSize = true;
            this.cxStatusBarEach.Location = new Point(40, 1632);
            this.cxStatusBarEach.Margin = new Padding(3, 0, 3, 3);
            this.cxStatusBarEach.Name = "cxStatusBarEach";
            this.cxStatusBarEach.Size = new Size(207, 22);
            this.cxStatusBarEach.TabIndex = 132;
            this.cxStatusBarEach.Text = @"総合調節にステータスを表示する";
            this.cxStatusBarEach.UseVisualStyleBackColor = true;
            this.cxStatusBarEach.CheckedChanged += new EventHandler(this.cxStatusBarEach_CheckedChanged);
            // 
            // lbEachBarBgColor
            // 
            this.lbEachBarBgColor.Cursor = Cursors.Arrow;
            this.lbEachBarBgColor.Location = new Point(436, 479);
            this.lbEachBarBgColor.Name = "lbEachBarBgColor";
            this.lbEachBarBgColor.Size = new Size(60, 27);
            this.lbEachBarBgColor.TabIndex = 41;
            this.lbEachBarBgColor.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbEachBarFgColor
            // 
            this.lbEachBarFgColor.Cursor = Cursors.Arrow;
            this.lbEachBarFgColor.Location = new Point(436, 444);
            this.lbEachBarFgColor.Name = "lbEachBarFgColor";
            this.lbEachBarFgColor.Size = new Size(60, 27);
            this.lbEachBarFgColor.TabIndex = 35;
            this.lbEachBarFgColor.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cxFixColor
            // 
            this.cxFixColor.AutoSize = true;
            this.cxFixColor.Location = new Point(40, 387);
            this.cxFixColor.Margin = new Padding(3, 0, 3, 0);
            this.cxFixColor.Name = "cxFixColor";
            this.cxFixColor.Size = new Size(195, 22);
            this.cxFixColor.TabIndex = 27;
            this.cxFixColor.Text = @"色を調節対象別にして固定する";
            this.cxFixColor.UseVisualStyleBackColor = true;
            this.cxFixColor.CheckedChanged += new EventHandler(this.cxFixColor_CheckedChanged);
            // 
            // lbBtFgCoverS
            // 
            this.lbBtFgCoverS.Cursor = Cursors.Arrow;
            this.lbBtFgCoverS.Location = new Point(361, 734);
            this.lbBtFgCoverS.Name = "lbBtFgCoverS";
            this.lbBtFgCoverS.Size = new Size(60, 27);
            this.lbBtFgCoverS.TabIndex = 66;
            this.lbBtFgCoverS.Text = @"S";
            this.lbBtFgCoverS.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbBtFgCoverA
            // 
            this.lbBtFgCoverA.Cursor = Cursors.Arrow;
            this.lbBtFgCoverA.Location = new Point(298, 734);
            this.lbBtFgCoverA.Name = "lbBtFgCoverA";
            this.lbBtFgCoverA.Size = new Size(60, 27);
            this.lbBtFgCoverA.TabIndex = 64;
            this.lbBtFgCoverA.Text = @"A";
            this.lbBtFgCoverA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbBtFgCoverM
            // 
            this.lbBtFgCoverM.Cursor = Cursors.Arrow;
            this.lbBtFgCoverM.Location = new Point(232, 734);
            this.lbBtFgCoverM.Name = "lbBtFgCoverM";
            this.lbBtFgCoverM.Size = new Size(60, 27);
            this.lbBtFgCoverM.TabIndex = 62;
            this.lbBtFgCoverM.Text = @"M";
            this.lbBtFgCoverM.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cxNumAutoColor
            // 
            this.cxNumAutoColor.AutoSize = true;
            this.cxNumAutoColor.Location = new Point(40, 731);
            this.cxNumAutoColor.Margin = new Padding(3, 0, 3, 3);
            this.cxNumAutoColor.Name = "cxNumAutoColor";
            this.cxNumAutoColor.Size = new Size(99, 22);
            this.cxNumAutoColor.TabIndex = 60;
            this.cxNumAutoColor.Text = @"自動設定する";
            this.cxNumAutoColor.UseVisualStyleBackColor = true;
            this.cxNumAutoColor.CheckedChanged += new EventHandler(this.cxNumColor_CheckedChanged);
            // 
            // btEachBarBgColor
            // 
            this.btEachBarBgColor.FlatAppearance.BorderColor = Color.DimGray;
            this.btEachBarBgColor.FlatStyle = FlatStyle.Flat;
            this.btEachBarBgColor.Location = new Point(424, 464);
            this.btEachBarBgColor.Name = "btEachBarBgColor";
            this.btEachBarBgColor.Size = new Size(57, 27);
            this.btEachBarBgColor.TabIndex = 40;
            this.btEachBarBgColor.UseVisualStyleBackColor = false;
            this.btEachBarBgColor.Click += new EventHandler(this.btColor_Click);
            // 
            // btEachBarFgColor
            // 
            this.btEachBarFgColor.FlatAppearance.BorderColor = Color.DimGray;
            this.btEachBarFgColor.FlatStyle = FlatStyle.Flat;
            this.btEachBarFgColor.Location = new Point(424, 431);
            this.btEachBarFgColor.Name = "btEachBarFgColor";
            this.btEachBarFgColor.Size = new Size(57, 27);
            this.btEachBarFgColor.TabIndex = 34;
            this.btEachBarFgColor.UseVisualStyleBackColor = false;
            this.btEachBarFgColor.Click += new EventHandler(this.btColor_Click);
            // 
            // btEachBackColor
            // 
            this.btEachBackColor.FlatAppearance.BorderColor = Color.DimGray;
            this.btEachBackColor.FlatStyle = FlatStyle.Flat;
            this.btEachBackColor.Location = new Point(424, 497);
            this.btEachBackColor.Name = "btEachBackColor";
            this.btEachBackColor.Size = new Size(57, 27);
            this.btEachBackColor.TabIndex = 46;
            this.btEachBackColor.UseVisualStyleBackColor = false;
            this.btEachBackColor.Click += new EventHandler(this.btColor_Click);
            // 
            // lbBarEachColor
            // 
            this.lbBarEachColor.AutoSize = true;
            this.lbBarEachColor.Location = new Point(425, 410);
            this.lbBarEachColor.Name = "lbBarEachColor";
            this.lbBarEachColor.Size = new Size(56, 18);
            this.lbBarEachColor.TabIndex = 29;
            this.lbBarEachColor.Text = @"総合調節";
            // 
            // cxBattRemain
            // 
            this.cxBattRemain.AutoSize = true;
            this.cxBattRemain.Location = new Point(414, 1046);
            this.cxBattRemain.Name = "cxBattRemain";
            this.cxBattRemain.Size = new Size(99, 22);
            this.cxBattRemain.TabIndex = 91;
            this.cxBattRemain.Text = @"バッテリ残量";
            this.cxBattRemain.UseVisualStyleBackColor = true;
            this.cxBattRemain.CheckedChanged += new EventHandler(this.cxBattRemain_CheckedChanged);
            // 
            // cxBtPowerLimit
            // 
            this.cxBtPowerLimit.AutoSize = true;
            this.cxBtPowerLimit.Location = new Point(40, 987);
            this.cxBtPowerLimit.Margin = new Padding(3, 0, 3, 3);
            this.cxBtPowerLimit.Name = "cxBtPowerLimit";
            this.cxBtPowerLimit.Size = new Size(207, 22);
            this.cxBtPowerLimit.TabIndex = 85;
            this.cxBtPowerLimit.Text = @"電源プラン名の表示幅を制限する";
            this.cxBtPowerLimit.UseVisualStyleBackColor = true;
            this.cxBtPowerLimit.CheckedChanged += new EventHandler(this.cxBtPowerLimit_CheckedChanged);
            // 
            // lbBtCooling
            // 
            this.lbBtCooling.AutoSize = true;
            this.lbBtCooling.Location = new Point(37, 962);
            this.lbBtCooling.Name = "lbBtCooling";
            this.lbBtCooling.Size = new Size(152, 18);
            this.lbBtCooling.TabIndex = 135;
            this.lbBtCooling.Text = @"冷却ポリシー・ボタン表示";
            // 
            // cmbBtCooling
            // 
            this.cmbBtCooling.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBtCooling.Location = new Point(218, 959);
            this.cmbBtCooling.Name = "cmbBtCooling";
            this.cmbBtCooling.Size = new Size(183, 26);
            this.cmbBtCooling.TabIndex = 84;
            this.cmbBtCooling.SelectedIndexChanged += new EventHandler(this.cmbBtCooling_SelectedIndexChanged);
            // 
            // lbBtSound
            // 
            this.lbBtSound.AutoSize = true;
            this.lbBtSound.Location = new Point(37, 900);
            this.lbBtSound.Name = "lbBtSound";
            this.lbBtSound.Size = new Size(128, 18);
            this.lbBtSound.TabIndex = 81;
            this.lbBtSound.Text = @"音量バーのボタン表示";
            // 
            // cmbBtSound
            // 
            this.cmbBtSound.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBtSound.Location = new Point(218, 897);
            this.cmbBtSound.Name = "cmbBtSound";
            this.cmbBtSound.Size = new Size(183, 26);
            this.cmbBtSound.TabIndex = 82;
            this.cmbBtSound.SelectedIndexChanged += new EventHandler(this.cmbBtSound_SelectedIndexChanged);
            // 
            // lbPowerBar
            // 
            this.lbPowerBar.AutoSize = true;
            this.lbPowerBar.Location = new Point(37, 1025);
            this.lbPowerBar.Name = "lbPowerBar";
            this.lbPowerBar.Size = new Size(152, 18);
            this.lbPowerBar.TabIndex = 86;
            this.lbPowerBar.Text = @"明るさ、速さ、バー内表示";
            // 
            // cxPowerAcDc
            // 
            this.cxPowerAcDc.AutoSize = true;
            this.cxPowerAcDc.Location = new Point(337, 1046);
            this.cxPowerAcDc.Name = "cxPowerAcDc";
            this.cxPowerAcDc.Size = new Size(65, 22);
            this.cxPowerAcDc.TabIndex = 90;
            this.cxPowerAcDc.Text = @"AC/DC";
            this.cxPowerAcDc.UseVisualStyleBackColor = true;
            this.cxPowerAcDc.CheckedChanged += new EventHandler(this.cxPowerAcDc_CheckedChanged);
            // 
            // cxPowerPlan
            // 
            this.cxPowerPlan.AutoSize = true;
            this.cxPowerPlan.Location = new Point(226, 1046);
            this.cxPowerPlan.Name = "cxPowerPlan";
            this.cxPowerPlan.Size = new Size(99, 22);
            this.cxPowerPlan.TabIndex = 89;
            this.cxPowerPlan.Text = @"電源プラン名";
            this.cxPowerPlan.UseVisualStyleBackColor = true;
            this.cxPowerPlan.CheckedChanged += new EventHandler(this.cxPowerPlan_CheckedChanged);
            // 
            // cxControlItem
            // 
            this.cxControlItem.AutoSize = true;
            this.cxControlItem.Location = new Point(40, 1046);
            this.cxControlItem.Name = "cxControlItem";
            this.cxControlItem.Size = new Size(63, 22);
            this.cxControlItem.TabIndex = 87;
            this.cxControlItem.Text = @"調節名";
            this.cxControlItem.UseVisualStyleBackColor = true;
            this.cxControlItem.CheckedChanged += new EventHandler(this.cxControlItem_CheckedChanged);
            // 
            // btBarDefault
            // 
            this.btBarDefault.AutoSize = true;
            this.btBarDefault.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btBarDefault.Location = new Point(407, 337);
            this.btBarDefault.MinimumSize = new Size(96, 28);
            this.btBarDefault.Name = "btBarDefault";
            this.btBarDefault.Size = new Size(96, 28);
            this.btBarDefault.TabIndex = 26;
            this.btBarDefault.Text = @"サイズ初期化";
            this.btBarDefault.UseVisualStyleBackColor = true;
            this.btBarDefault.Click += new EventHandler(this.btBarDefault_Click);
            // 
            // cxButtonNotKey
            // 
            this.cxButtonNotKey.AutoSize = true;
            this.cxButtonNotKey.Location = new Point(300, 78);
            this.cxButtonNotKey.Margin = new Padding(3, 0, 3, 2);
            this.cxButtonNotKey.Name = "cxButtonNotKey";
            this.cxButtonNotKey.Size = new Size(171, 22);
            this.cxButtonNotKey.TabIndex = 5;
            this.cxButtonNotKey.Text = @"キーではボタンを押さない";
            this.cxButtonNotKey.UseVisualStyleBackColor = true;
            this.cxButtonNotKey.CheckedChanged += new EventHandler(this.cxButtonNotKey_CheckedChanged);
            // 
            // btBarClose
            // 
            this.btBarClose.AutoSize = true;
            this.btBarClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btBarClose.Location = new Point(407, 258);
            this.btBarClose.MinimumSize = new Size(96, 28);
            this.btBarClose.Name = "btBarClose";
            this.btBarClose.Size = new Size(96, 28);
            this.btBarClose.TabIndex = 21;
            this.btBarClose.Text = @"現在値を記憶";
            this.btBarClose.UseVisualStyleBackColor = true;
            this.btBarClose.Click += new EventHandler(this.btBarClose_Click);
            // 
            // lbBarClose
            // 
            this.lbBarClose.AutoSize = true;
            this.lbBarClose.Location = new Point(37, 262);
            this.lbBarClose.Name = "lbBarClose";
            this.lbBarClose.Size = new Size(140, 18);
            this.lbBarClose.TabIndex = 19;
            this.lbBarClose.Text = @"閉じた後の位置・サイズ";
            // 
            // cmbBarClose
            // 
            this.cmbBarClose.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBarClose.Items.AddRange(new object[] { "　戻さない", "　位置左上を戻す", "　位置右上を戻す", "　位置左下を戻す", "　位置右下を戻す", "　サイズを戻す", "　位置とサイズを戻す" });
            this.cmbBarClose.Location = new Point(218, 259);
            this.cmbBarClose.Name = "cmbBarClose";
            this.cmbBarClose.Size = new Size(183, 26);
            this.cmbBarClose.TabIndex = 20;
            this.cmbBarClose.SelectedIndexChanged += new EventHandler(this.cmbBarClose_SelectedIndexChanged);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new Point(37, 1113);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new Size(92, 18);
            this.lbStatus.TabIndex = 94;
            this.lbStatus.Text = @"ステータス表示";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStatus.Items.AddRange(new object[] { "　実時間、履歴共に表示する", "　実時間は表示する", "　履歴は表示する", "　実時間は通知、履歴は表示", "　実時間は通知する", "　どちらも表示・通知しない" });
            this.cmbStatus.Location = new Point(218, 1110);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new Size(183, 26);
            this.cmbStatus.TabIndex = 96;
            this.cmbStatus.SelectedIndexChanged += new EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // cxDefaultColor
            // 
            this.cxDefaultColor.AutoSize = true;
            this.cxDefaultColor.Location = new Point(300, 54);
            this.cxDefaultColor.Margin = new Padding(3, 0, 3, 2);
            this.cxDefaultColor.Name = "cxDefaultColor";
            this.cxDefaultColor.Size = new Size(207, 22);
            this.cxDefaultColor.TabIndex = 3;
            this.cxDefaultColor.Text = @"文字の色は背景色で自動設定する";
            this.cxDefaultColor.UseVisualStyleBackColor = true;
            this.cxDefaultColor.CheckedChanged += new EventHandler(this.cxDefaultColor_CheckedChanged);
            // 
            // cxShortNormal
            // 
            this.cxShortNormal.AutoSize = true;
            this.cxShortNormal.Location = new Point(40, 1500);
            this.cxShortNormal.Margin = new Padding(3, 0, 3, 3);
            this.cxShortNormal.Name = "cxShortNormal";
            this.cxShortNormal.Size = new Size(207, 22);
            this.cxShortNormal.TabIndex = 127;
            this.cxShortNormal.Text = @"少し表示中の表示切替で通常表示";
            this.cxShortNormal.UseVisualStyleBackColor = true;
            this.cxShortNormal.CheckedChanged += new EventHandler(this.cxShortNormal_CheckedChanged);
            // 
            // cmbMouseMove
            // 
            this.cmbMouseMove.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMouseMove.Items.AddRange(new object[] { "　移動する", "　少し表示時に移動する", "　通常表示時に移動する", "　移動しない" });
            this.cmbMouseMove.Location = new Point(218, 291);
            this.cmbMouseMove.Name = "cmbMouseMove";
            this.cmbMouseMove.Size = new Size(183, 26);
            this.cmbMouseMove.TabIndex = 23;
            this.cmbMouseMove.SelectedIndexChanged += new EventHandler(this.cmbMouseMove_SelectedIndexChanged);
            // 
            // lbMouseMove
            // 
            this.lbMouseMove.AutoSize = true;
            this.lbMouseMove.Location = new Point(37, 296);
            this.lbMouseMove.Name = "lbMouseMove";
            this.lbMouseMove.Size = new Size(164, 18);
            this.lbMouseMove.TabIndex = 22;
            this.lbMouseMove.Text = @"調節バー表示時のマウス移動";
            // 
            // cxBarMouse
            // 
            this.cxBarMouse.AutoSize = true;
            this.cxBarMouse.Location = new Point(40, 1475);
            this.cxBarMouse.Name = "cxBarMouse";
            this.cxBarMouse.Size = new Size(183, 22);
            this.cxBarMouse.TabIndex = 126;
            this.cxBarMouse.Text = @"少し表示はマウス位置に表示";
            this.cxBarMouse.UseVisualStyleBackColor = true;
            this.cxBarMouse.CheckedChanged += new EventHandler(this.cxBarMouse_CheckedChanged);
            // 
            // cxFadeUpdate
            // 
            this.cxFadeUpdate.AutoSize = true;
            this.cxFadeUpdate.Enabled = false;
            this.cxFadeUpdate.Location = new Point(300, 150);
            this.cxFadeUpdate.Margin = new Padding(3, 0, 3, 2);
            this.cxFadeUpdate.Name = "cxFadeUpdate";
            this.cxFadeUpdate.Size = new Size(183, 22);
            this.cxFadeUpdate.TabIndex = 11;
            this.cxFadeUpdate.Text = @"フェード中も表示を更新する";
            this.cxFadeUpdate.UseVisualStyleBackColor = true;
            this.cxFadeUpdate.CheckedChanged += new EventHandler(this.cxFadeUpdate_CheckedChanged);
            // 
            // lbMasterU
            // 
            this.lbMasterU.AutoSize = true;
            this.lbMasterU.Location = new Point(352, 1372);
            this.lbMasterU.Name = "lbMasterU";
            this.lbMasterU.Size = new Size(20, 18);
            this.lbMasterU.TabIndex = 119;
            this.lbMasterU.Text = @"秒";
            // 
            // nudMaster
            // 
            this.nudMaster.Location = new Point(281, 1370);
            this.nudMaster.Margin = new Padding(3, 3, 3, 0);
            this.nudMaster.Maximum = new Decimal(new int[] { 30000, 0, 0, 0 });
            this.nudMaster.Minimum = new Decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaster.Name = "nudMaster";
            this.nudMaster.Size = new Size(65, ciSceneMaxLen);
            this.nudMaster.TabIndex = 118;
            this.nudMaster.TextAlign = HorizontalAlignment.Center;
            this.nudMaster.Value = new Decimal(new int[] { 300, 0, 0, 0 });
            this.nudMaster.ValueChanged += new EventHandler(this.nudMaster_ValueChanged);
            // 
            // cxMaster
            // 
            this.cxMaster.AutoSize = true;
            this.cxMaster.Location = new Point(40, 1371);
            this.cxMaster.Name = "cxMaster";
            this.cxMaster.Size = new Size(207, 22);
            this.cxMaster.TabIndex = 117;
            this.cxMaster.Text = @"音量では時間経過でマスタに戻す";
            this.cxMaster.UseVisualStyleBackColor = true;
            this.cxMaster.CheckedChanged += new EventHandler(this.cxMaster_CheckedChanged);
            // 
            // lbBarHideDelayU
            // 
            this.lbBarHideDelayU.AutoSize = true;
            this.lbBarHideDelayU.Location = new Point(352, 1451);
            this.lbBarHideDelayU.Name = "lbBarHideDelayU";
            this.lbBarHideDelayU.Size = new Size(20, 18);
            this.lbBarHideDelayU.TabIndex = ciMeterMonoRateMax;
            this.lbBarHideDelayU.Text = @"秒";
            // 
            // lbBarHideDelay
            // 
            this.lbBarHideDelay.AutoSize = true;
            this.lbBarHideDelay.Location = new Point(37, 1450);
            this.lbBarHideDelay.Name = "lbBarHideDelay";
            this.lbBarHideDelay.Size = new Size(140, 18);
            this.lbBarHideDelay.TabIndex = 123;
            this.lbBarHideDelay.Text = @"消え始めまでの遅れ時間";
            // 
            // nudBarHideDelay
            // 
            this.nudBarHideDelay.DecimalPlaces = 1;
            this.nudBarHideDelay.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.nudBarHideDelay.Increment = new Decimal(new int[] { 1, 0, 0, 65536 });
            this.nudBarHideDelay.Location = new Point(281, 1448);
            this.nudBarHideDelay.Margin = new Padding(3, 3, 3, 0);
            this.nudBarHideDelay.Maximum = new Decimal(new int[] { 10, 0, 0, 0 });
            this.nudBarHideDelay.Name = "nudBarHideDelay";
            this.nudBarHideDelay.Size = new Size(65, ciSceneMaxLen);
            this.nudBarHideDelay.TabIndex = 124;
            this.nudBarHideDelay.TextAlign = HorizontalAlignment.Center;
            this.nudBarHideDelay.Value = new Decimal(new int[] { 3, 0, 0, 65536 });
            this.nudBarHideDelay.ValueChanged += new EventHandler(this.nudBarHideDelay_ValueChanged);
            // 
            // lbBarHideSpeedU
            // 
            this.lbBarHideSpeedU.AutoSize = true;
            this.lbBarHideSpeedU.Location = new Point(352, 1423);
            this.lbBarHideSpeedU.Name = "lbBarHideSpeedU";
            this.lbBarHideSpeedU.Size = new Size(29, 18);
            this.lbBarHideSpeedU.TabIndex = 122;
            this.lbBarHideSpeedU.Text = @"/ 秒";
            // 
            // cmbBarStart
            // 
            this.cmbBarStart.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBarStart.Items.AddRange(new object[] { "　表示しない", "　音量を表示する", "　明るさを表示する", "　速さ最小を表示する", "　速さ最大を表示する", "　総合を表示する", "　総合と音量を表示する", "　総合と明るさを表示する", "　総合と速さ最小を表示する", "　総合と速さ最大を表示する", "　終了時の状態に戻す" });
            this.cmbBarStart.Location = new Point(218, 227);
            this.cmbBarStart.Name = "cmbBarStart";
            this.cmbBarStart.Size = new Size(183, 26);
            this.cmbBarStart.TabIndex = 18;
            this.cmbBarStart.SelectedIndexChanged += new EventHandler(this.cmbBarStart_SelectedIndexChanged);
            // 
            // lbBarStart
            // 
            this.lbBarStart.AutoSize = true;
            this.lbBarStart.Location = new Point(37, 232);
            this.lbBarStart.Name = "lbBarStart";
            this.lbBarStart.Size = new Size(128, 18);
            this.lbBarStart.TabIndex = 17;
            this.lbBarStart.Text = @"起動時の調節バー表示";
            // 
            // lbBtBgCoverS
            // 
            this.lbBtBgCoverS.Cursor = Cursors.Arrow;
            this.lbBtBgCoverS.Location = new Point(361, 780);
            this.lbBtBgCoverS.Name = "lbBtBgCoverS";
            this.lbBtBgCoverS.Size = new Size(60, 27);
            this.lbBtBgCoverS.TabIndex = 74;
            this.lbBtBgCoverS.Text = @"S";
            this.lbBtBgCoverS.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbBarHideSpeed
            // 
            this.lbBarHideSpeed.AutoSize = true;
            this.lbBarHideSpeed.Location = new Point(37, 1422);
            this.lbBarHideSpeed.Name = "lbBarHideSpeed";
            this.lbBarHideSpeed.Size = new Size(140, 18);
            this.lbBarHideSpeed.TabIndex = 120;
            this.lbBarHideSpeed.Text = @"少し表示後に消える速度";
            // 
            // nudBarHideSpeed
            // 
            this.nudBarHideSpeed.DecimalPlaces = 1;
            this.nudBarHideSpeed.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.nudBarHideSpeed.Increment = new Decimal(new int[] { 1, 0, 0, 65536 });
            this.nudBarHideSpeed.Location = new Point(281, 1420);
            this.nudBarHideSpeed.Margin = new Padding(3, 3, 3, 0);
            this.nudBarHideSpeed.Minimum = new Decimal(new int[] { 1, 0, 0, 65536 });
            this.nudBarHideSpeed.Name = "nudBarHideSpeed";
            this.nudBarHideSpeed.Size = new Size(65, ciSceneMaxLen);
            this.nudBarHideSpeed.TabIndex = 121;
            this.nudBarHideSpeed.TextAlign = HorizontalAlignment.Center;
            this.nudBarHideSpeed.Value = new Decimal(new int[] { 2, 0, 0, 0 });
            this.nudBarHideSpeed.ValueChanged += new EventHandler(this.nudBarHideSpeed_ValueChanged);
            // 
            // lbBtBgCoverA
            // 
            this.lbBtBgCoverA.Cursor = Cursors.Arrow;
            this.lbBtBgCoverA.Location = new Point(298, 780);
            this.lbBtBgCoverA.Name = "lbBtBgCoverA";
            this.lbBtBgCoverA.Size = new Size(60, 27);
            this.lbBtBgCoverA.TabIndex = 72;
            this.lbBtBgCoverA.Text = @"A";
            this.lbBtBgCoverA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbBtBgCoverM
            // 
            this.lbBtBgCoverM.Cursor = Cursors.Arrow;
            this.lbBtBgCoverM.Location = new Point(232, 780);
            this.lbBtBgCoverM.Name = "lbBtBgCoverM";
            this.lbBtBgCoverM.Size = new Size(60, 27);
            this.lbBtBgCoverM.TabIndex = 70;
            this.lbBtBgCoverM.Text = @"M";
            this.lbBtBgCoverM.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbNumber
            // 
            this.cmbNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbNumber.Items.AddRange(new object[] { "　　バーの左隣", "　　バー内部　左端", "　　バー内部　中央", "　　バー内部　右端", "　　バー内部　レベル左", "　　バー内部　レベル右", "　　表示しない" });
            this.cmbNumber.Location = new Point(218, 645);
            this.cmbNumber.Name = "cmbNumber";
            this.cmbNumber.Size = new Size(183, 26);
            this.cmbNumber.TabIndex = 55;
            this.cmbNumber.SelectedIndexChanged += new EventHandler(this.cmbNumber_SelectedIndexChanged);
            // 
            // lbNumber
            // 
            this.lbNumber.AutoSize = true;
            this.lbNumber.Location = new Point(37, 648);
            this.lbNumber.Name = "lbNumber";
            this.lbNumber.Size = new Size(116, 18);
            this.lbNumber.TabIndex = 54;
            this.lbNumber.Text = @"設定レベル数値表示";
            // 
            // lbDecibelMin
            // 
            this.lbDecibelMin.AutoSize = true;
            this.lbDecibelMin.Location = new Point(214, 825);
            this.lbDecibelMin.Name = "lbDecibelMin";
            this.lbDecibelMin.Size = new Size(103, 18);
            this.lbDecibelMin.TabIndex = 76;
            this.lbDecibelMin.Text = @"音量 dB 時の最小";
            // 
            // cxDecibel
            // 
            this.cxDecibel.AutoSize = true;
            this.cxDecibel.Location = new Point(40, 126);
            this.cxDecibel.Margin = new Padding(3, 0, 3, 2);
            this.cxDecibel.Name = "cxDecibel";
            this.cxDecibel.Size = new Size(170, 22);
            this.cxDecibel.TabIndex = 8;
            this.cxDecibel.Text = @"音量を dB 単位で表示する";
            this.cxDecibel.UseVisualStyleBackColor = true;
            this.cxDecibel.CheckedChanged += new EventHandler(this.cxDecibel_CheckedChanged);
            // 
            // pnBottom4
            // 
            this.pnBottom4.Location = new Point(5, 645);
            this.pnBottom4.Name = "pnBottom4";
            this.pnBottom4.Size = new Size(26, 53);
            this.pnBottom4.TabIndex = 58;
            // 
            // lbStsViewSize
            // 
            this.lbStsViewSize.AutoSize = true;
            this.lbStsViewSize.Location = new Point(37, 1286);
            this.lbStsViewSize.Name = "lbStsViewSize";
            this.lbStsViewSize.Size = new Size(152, 18);
            this.lbStsViewSize.TabIndex = 111;
            this.lbStsViewSize.Text = @"ステータス履歴表示項目数";
            // 
            // nudStsViewSize
            // 
            this.nudStsViewSize.Location = new Point(281, 1284);
            this.nudStsViewSize.Margin = new Padding(3, 3, 3, 0);
            this.nudStsViewSize.Maximum = new Decimal(new int[] { 30, 0, 0, 0 });
            this.nudStsViewSize.Name = "nudStsViewSize";
            this.nudStsViewSize.Size = new Size(65, ciSceneMaxLen);
            this.nudStsViewSize.TabIndex = 112;
            this.nudStsViewSize.TextAlign = HorizontalAlignment.Center;
            this.nudStsViewSize.Value = new Decimal(new int[] { 20, 0, 0, 0 });
            this.nudStsViewSize.ValueChanged += new EventHandler(this.nudStsViewSize_ValueChanged);
            // 
            // cxStsProg
            // 
            this.cxStsProg.AutoSize = true;
            this.cxStsProg.Location = new Point(466, 1229);
            this.cxStsProg.Name = "cxStsProg";
            this.cxStsProg.Size = new Size(43, 22);
            this.cxStsProg.TabIndex = 107;
            this.cxStsProg.Text = @"PG";
            this.cxStsProg.UseVisualStyleBackColor = true;
            this.cxStsProg.CheckedChanged += new EventHandler(this.cxSts_CheckedChanged);
            // 
            // cmbStsDateFmt
            // 
            this.cmbStsDateFmt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStsDateFmt.Location = new Point(218, 1176);
            this.cmbStsDateFmt.Name = "cmbStsDateFmt";
            this.cmbStsDateFmt.Size = new Size(183, 26);
            this.cmbStsDateFmt.TabIndex = 99;
            this.cmbStsDateFmt.SelectedIndexChanged += new EventHandler(this.cmbStsDateFmt_SelectedIndexChanged);
            // 
            // lbStsDateFmt
            // 
            this.lbStsDateFmt.AutoSize = true;
            this.lbStsDateFmt.Location = new Point(37, 1179);
            this.lbStsDateFmt.Name = "lbStsDateFmt";
            this.lbStsDateFmt.Size = new Size(116, 18);
            this.lbStsDateFmt.TabIndex = 98;
            this.lbStsDateFmt.Text = @"ステータス時刻書式";
            // 
            // cxShowKeyList
            // 
            this.cxShowKeyList.AutoSize = true;
            this.cxShowKeyList.Location = new Point(300, 198);
            this.cxShowKeyList.Margin = new Padding(3, 0, 3, 2);
            this.cxShowKeyList.Name = "cxShowKeyList";
            this.cxShowKeyList.Size = new Size(195, 22);
            this.cxShowKeyList.TabIndex = 15;
            this.cxShowKeyList.Text = @"調節バーでキー一覧を表示する";
            this.cxShowKeyList.ThreeState = true;
            this.cxShowKeyList.UseVisualStyleBackColor = true;
            this.cxShowKeyList.CheckStateChanged += new EventHandler(this.cxShowKeyList_CheckStateChanged);
            // 
            // cxTranspAll
            // 
            this.cxTranspAll.AutoSize = true;
            this.cxTranspAll.Location = new Point(300, 102);
            this.cxTranspAll.Margin = new Padding(3, 0, 3, 2);
            this.cxTranspAll.Name = "cxTranspAll";
            this.cxTranspAll.Size = new Size(171, 22);
            this.cxTranspAll.TabIndex = 7;
            this.cxTranspAll.Text = @"ラベルの背景も透明にする";
            this.cxTranspAll.UseVisualStyleBackColor = true;
            this.cxTranspAll.CheckedChanged += new EventHandler(this.cxTranspAll_CheckedChanged);
            // 
            // cxGeneColor
            // 
            this.cxGeneColor.AutoSize = true;
            this.cxGeneColor.Location = new Point(40, 409);
            this.cxGeneColor.Margin = new Padding(3, 0, 3, 0);
            this.cxGeneColor.Name = "cxGeneColor";
            this.cxGeneColor.Size = new Size(339, 22);
            this.cxGeneColor.TabIndex = 28;
            this.cxGeneColor.Text = @"バー色設定時、背景色、ウィンドウ背景色を自動生成する";
            this.cxGeneColor.UseVisualStyleBackColor = true;
            this.cxGeneColor.CheckedChanged += new EventHandler(this.cxGeneColor_CheckedChanged);
            // 
            // cxSameFmColor
            // 
            this.cxSameFmColor.AutoSize = true;
            this.cxSameFmColor.Location = new Point(40, 780);
            this.cxSameFmColor.Margin = new Padding(3, 0, 3, 3);
            this.cxSameFmColor.Name = "cxSameFmColor";
            this.cxSameFmColor.Size = new Size(159, 22);
            this.cxSameFmColor.TabIndex = 68;
            this.cxSameFmColor.Text = @"ウインドウ背景色と同じ";
            this.cxSameFmColor.UseVisualStyleBackColor = true;
            this.cxSameFmColor.CheckedChanged += new EventHandler(this.cxNumColor_CheckedChanged);
            // 
            // btStsFont
            // 
            this.btStsFont.AutoSize = true;
            this.btStsFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btStsFont.Location = new Point(218, 1142);
            this.btStsFont.MinimumSize = new Size(183, 28);
            this.btStsFont.Name = "btStsFont";
            this.btStsFont.Size = new Size(183, 28);
            this.btStsFont.TabIndex = 97;
            this.btStsFont.UseVisualStyleBackColor = true;
            this.btStsFont.Click += new EventHandler(this.btStsFont_Click);
            // 
            // lbStsFont
            // 
            this.lbStsFont.AutoSize = true;
            this.lbStsFont.Location = new Point(37, 1147);
            this.lbStsFont.Name = "lbStsFont";
            this.lbStsFont.Size = new Size(92, 18);
            this.lbStsFont.TabIndex = 96;
            this.lbStsFont.Text = @"ステータス文字";
            // 
            // btVolLimitFont
            // 
            this.btVolLimitFont.AutoSize = true;
            this.btVolLimitFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btVolLimitFont.Location = new Point(218, 852);
            this.btVolLimitFont.MinimumSize = new Size(183, 28);
            this.btVolLimitFont.Name = "btVolLimitFont";
            this.btVolLimitFont.Size = new Size(183, 28);
            this.btVolLimitFont.TabIndex = 80;
            this.btVolLimitFont.UseVisualStyleBackColor = true;
            this.btVolLimitFont.Click += new EventHandler(this.btVolLimitFont_Click);
            // 
            // lbVolLimitFont
            // 
            this.lbVolLimitFont.AutoSize = true;
            this.lbVolLimitFont.Location = new Point(37, 857);
            this.lbVolLimitFont.Name = "lbVolLimitFont";
            this.lbVolLimitFont.Size = new Size(116, 18);
            this.lbVolLimitFont.TabIndex = 79;
            this.lbVolLimitFont.Text = @"バーの最小最大文字";
            // 
            // btCursorFont
            // 
            this.btCursorFont.AutoSize = true;
            this.btCursorFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btCursorFont.Location = new Point(218, 594);
            this.btCursorFont.MinimumSize = new Size(183, 28);
            this.btCursorFont.Name = "btCursorFont";
            this.btCursorFont.Size = new Size(183, 28);
            this.btCursorFont.TabIndex = 53;
            this.btCursorFont.UseVisualStyleBackColor = true;
            this.btCursorFont.Click += new EventHandler(this.btCursorFont_Click);
            // 
            // lbCursorFont
            // 
            this.lbCursorFont.AutoSize = true;
            this.lbCursorFont.Location = new Point(37, 599);
            this.lbCursorFont.Name = "lbCursorFont";
            this.lbCursorFont.Size = new Size(116, 18);
            this.lbCursorFont.TabIndex = 52;
            this.lbCursorFont.Text = @"バー・カーソル文字";
            // 
            // btBgColorS
            // 
            this.btBgColorS.FlatAppearance.BorderColor = Color.DimGray;
            this.btBgColorS.FlatStyle = FlatStyle.Flat;
            this.btBgColorS.Location = new Point(344, 497);
            this.btBgColorS.Name = "btBgColorS";
            this.btBgColorS.Size = new Size(57, 27);
            this.btBgColorS.TabIndex = 45;
            this.btBgColorS.Text = @"消音時";
            this.btBgColorS.UseVisualStyleBackColor = false;
            this.btBgColorS.Click += new EventHandler(this.btColor_Click);
            // 
            // btBgColorA
            // 
            this.btBgColorA.FlatAppearance.BorderColor = Color.DimGray;
            this.btBgColorA.FlatStyle = FlatStyle.Flat;
            this.btBgColorA.Location = new Point(281, 497);
            this.btBgColorA.Name = "btBgColorA";
            this.btBgColorA.Size = new Size(57, 27);
            this.btBgColorA.TabIndex = 44;
            this.btBgColorA.Text = @"自動時";
            this.btBgColorA.UseVisualStyleBackColor = false;
            this.btBgColorA.Click += new EventHandler(this.btColor_Click);
            // 
            // btBgColorM
            // 
            this.btBgColorM.FlatAppearance.BorderColor = Color.DimGray;
            this.btBgColorM.FlatStyle = FlatStyle.Flat;
            this.btBgColorM.Location = new Point(218, 497);
            this.btBgColorM.Name = "btBgColorM";
            this.btBgColorM.Size = new Size(57, 27);
            this.btBgColorM.TabIndex = 43;
            this.btBgColorM.Text = @"手動時";
            this.btBgColorM.UseVisualStyleBackColor = false;
            this.btBgColorM.Click += new EventHandler(this.btColor_Click);
            // 
            // lbBgColor
            // 
            this.lbBgColor.AutoSize = true;
            this.lbBgColor.Location = new Point(37, 501);
            this.lbBgColor.Name = "lbBgColor";
            this.lbBgColor.Size = new Size(104, 18);
            this.lbBgColor.TabIndex = 42;
            this.lbBgColor.Text = @"ウインドウ背景色";
            // 
            // cxShowMinMax
            // 
            this.cxShowMinMax.AutoSize = true;
            this.cxShowMinMax.Location = new Point(40, 824);
            this.cxShowMinMax.Margin = new Padding(3, 0, 3, 3);
            this.cxShowMinMax.Name = "cxShowMinMax";
            this.cxShowMinMax.Size = new Size(171, 22);
            this.cxShowMinMax.TabIndex = 75;
            this.cxShowMinMax.Text = @"バーの最小最大を表示する";
            this.cxShowMinMax.UseVisualStyleBackColor = true;
            this.cxShowMinMax.CheckedChanged += new EventHandler(this.cxShowMinMax_CheckedChanged);
            // 
            // cmbBarStyle
            // 
            this.cmbBarStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBarStyle.Items.AddRange(new object[] { "　　フラット", "　　沈ませる", "　　浮き出す" });
            this.cmbBarStyle.Location = new Point(218, 562);
            this.cmbBarStyle.Name = "cmbBarStyle";
            this.cmbBarStyle.Size = new Size(183, 26);
            this.cmbBarStyle.TabIndex = 51;
            this.cmbBarStyle.SelectedIndexChanged += new EventHandler(this.cmbBarStyle_SelectedIndexChanged);
            // 
            // lbBarStyle
            // 
            this.lbBarStyle.AutoSize = true;
            this.lbBarStyle.Location = new Point(37, 565);
            this.lbBarStyle.Name = "lbBarStyle";
            this.lbBarStyle.Size = new Size(92, 18);
            this.lbBarStyle.TabIndex = 50;
            this.lbBarStyle.Text = @"バー枠スタイル";
            // 
            // cxStsPreset
            // 
            this.cxStsPreset.AutoSize = true;
            this.cxStsPreset.Location = new Point(229, 1229);
            this.cxStsPreset.Name = "cxStsPreset";
            this.cxStsPreset.Size = new Size(87, 22);
            this.cxStsPreset.TabIndex = 104;
            this.cxStsPreset.Text = @"プリセット";
            this.cxStsPreset.UseVisualStyleBackColor = true;
            this.cxStsPreset.CheckedChanged += new EventHandler(this.cxSts_CheckedChanged);
            // 
            // pnBottom0
            // 
            this.pnBottom0.Location = new Point(3, 1689);
            this.pnBottom0.Name = "pnBottom0";
            this.pnBottom0.Size = new Size(19, 24);
            this.pnBottom0.TabIndex = 135;
            // 
            // cxStsExternal
            // 
            this.cxStsExternal.AutoSize = true;
            this.cxStsExternal.Location = new Point(328, 1229);
            this.cxStsExternal.Name = "cxStsExternal";
            this.cxStsExternal.Size = new Size(51, 22);
            this.cxStsExternal.TabIndex = 105;
            this.cxStsExternal.Text = @"外部";
            this.cxStsExternal.UseVisualStyleBackColor = true;
            this.cxStsExternal.CheckedChanged += new EventHandler(this.cxSts_CheckedChanged);
            // 
            // cxStsOther
            // 
            this.cxStsOther.AutoSize = true;
            this.cxStsOther.Location = new Point(391, 1229);
            this.cxStsOther.Name = "cxStsOther";
            this.cxStsOther.Size = new Size(63, 22);
            this.cxStsOther.TabIndex = 106;
            this.cxStsOther.Text = @"その他";
            this.cxStsOther.UseVisualStyleBackColor = true;
            this.cxStsOther.CheckedChanged += new EventHandler(this.cxSts_CheckedChanged);
            // 
            // cxStsSilent
            // 
            this.cxStsSilent.AutoSize = true;
            this.cxStsSilent.Location = new Point(103, 1229);
            this.cxStsSilent.Name = "cxStsSilent";
            this.cxStsSilent.Size = new Size(51, 22);
            this.cxStsSilent.TabIndex = 102;
            this.cxStsSilent.Text = csSilent;
            this.cxStsSilent.UseVisualStyleBackColor = true;
            this.cxStsSilent.CheckedChanged += new EventHandler(this.cxSts_CheckedChanged);
            // 
            // cxStsManual
            // 
            this.cxStsManual.AutoSize = true;
            this.cxStsManual.Location = new Point(40, 1229);
            this.cxStsManual.Name = "cxStsManual";
            this.cxStsManual.Size = new Size(51, 22);
            this.cxStsManual.TabIndex = 101;
            this.cxStsManual.Text = csManual;
            this.cxStsManual.UseVisualStyleBackColor = true;
            this.cxStsManual.CheckedChanged += new EventHandler(this.cxSts_CheckedChanged);
            // 
            // cxStsAuto
            // 
            this.cxStsAuto.AutoSize = true;
            this.cxStsAuto.Location = new Point(166, 1229);
            this.cxStsAuto.Name = "cxStsAuto";
            this.cxStsAuto.Size = new Size(51, 22);
            this.cxStsAuto.TabIndex = 103;
            this.cxStsAuto.Text = csAuto;
            this.cxStsAuto.UseVisualStyleBackColor = true;
            this.cxStsAuto.CheckedChanged += new EventHandler(this.cxSts_CheckedChanged);
            // 
            // lbStatusItem
            // 
            this.lbStatusItem.AutoSize = true;
            this.lbStatusItem.Location = new Point(37, 1208);
            this.lbStatusItem.Name = "lbStatusItem";
            this.lbStatusItem.Size = new Size(128, 18);
            this.lbStatusItem.TabIndex = ciMaxScene;
            this.lbStatusItem.Text = @"表示・記憶ステータス";
            this.lbStatusItem.DoubleClick += new EventHandler(this.lbStatus_DoubleClick);
            // 
            // lbStsTimeUnit
            // 
            this.lbStsTimeUnit.AutoSize = true;
            this.lbStsTimeUnit.Location = new Point(352, 1258);
            this.lbStsTimeUnit.Name = "lbStsTimeUnit";
            this.lbStsTimeUnit.Size = new Size(20, 18);
            this.lbStsTimeUnit.TabIndex = 110;
            this.lbStsTimeUnit.Text = @"秒";
            // 
            // nudStsTime
            // 
            this.nudStsTime.DecimalPlaces = 1;
            this.nudStsTime.Increment = new Decimal(new int[] { 1, 0, 0, 65536 });
            this.nudStsTime.Location = new Point(281, 1256);
            this.nudStsTime.Margin = new Padding(3, 3, 3, 0);
            this.nudStsTime.Maximum = new Decimal(new int[] { 30000, 0, 0, 0 });
            this.nudStsTime.Minimum = new Decimal(new int[] { 1, 0, 0, 65536 });
            this.nudStsTime.Name = "nudStsTime";
            this.nudStsTime.Size = new Size(65, ciSceneMaxLen);
            this.nudStsTime.TabIndex = 109;
            this.nudStsTime.TextAlign = HorizontalAlignment.Center;
            this.nudStsTime.Value = new Decimal(new int[] { 60, 0, 0, 0 });
            this.nudStsTime.ValueChanged += new EventHandler(this.nudStsTime_ValueChanged);
            // 
            // cxStsClear
            // 
            this.cxStsClear.AutoSize = true;
            this.cxStsClear.Location = new Point(40, 1257);
            this.cxStsClear.Name = "cxStsClear";
            this.cxStsClear.Size = new Size(183, 22);
            this.cxStsClear.TabIndex = 108;
            this.cxStsClear.Text = @"時間経過でステータスを消す";
            this.cxStsClear.UseVisualStyleBackColor = true;
            this.cxStsClear.CheckedChanged += new EventHandler(this.cxStsClear_CheckedChanged);
            // 
            // btNumFont
            // 
            this.btNumFont.AutoSize = true;
            this.btNumFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btNumFont.Location = new Point(218, 677);
            this.btNumFont.MinimumSize = new Size(183, 28);
            this.btNumFont.Name = "btNumFont";
            this.btNumFont.Size = new Size(183, 28);
            this.btNumFont.TabIndex = 57;
            this.btNumFont.UseVisualStyleBackColor = true;
            this.btNumFont.Click += new EventHandler(this.btNumFont_Click);
            // 
            // btNumBgColorS
            // 
            this.btNumBgColorS.FlatAppearance.BorderColor = Color.DimGray;
            this.btNumBgColorS.FlatStyle = FlatStyle.Flat;
            this.btNumBgColorS.Location = new Point(344, 766);
            this.btNumBgColorS.Name = "btNumBgColorS";
            this.btNumBgColorS.Size = new Size(57, 27);
            this.btNumBgColorS.TabIndex = 73;
            this.btNumBgColorS.Text = @"消音時";
            this.btNumBgColorS.UseVisualStyleBackColor = false;
            this.btNumBgColorS.Click += new EventHandler(this.btColor_Click);
            // 
            // btNumBgColorA
            // 
            this.btNumBgColorA.FlatAppearance.BorderColor = Color.DimGray;
            this.btNumBgColorA.FlatStyle = FlatStyle.Flat;
            this.btNumBgColorA.Location = new Point(281, 766);
            this.btNumBgColorA.Name = "btNumBgColorA";
            this.btNumBgColorA.Size = new Size(57, 27);
            this.btNumBgColorA.TabIndex = 71;
            this.btNumBgColorA.Text = @"自動時";
            this.btNumBgColorA.UseVisualStyleBackColor = false;
            this.btNumBgColorA.Click += new EventHandler(this.btColor_Click);
            // 
            // btNumBgColorM
            // 
            this.btNumBgColorM.FlatAppearance.BorderColor = Color.DimGray;
            this.btNumBgColorM.FlatStyle = FlatStyle.Flat;
            this.btNumBgColorM.Location = new Point(218, 766);
            this.btNumBgColorM.Name = "btNumBgColorM";
            this.btNumBgColorM.Size = new Size(57, 27);
            this.btNumBgColorM.TabIndex = 69;
            this.btNumBgColorM.Text = @"手動時";
            this.btNumBgColorM.UseVisualStyleBackColor = false;
            this.btNumBgColorM.Click += new EventHandler(this.btColor_Click);
            // 
            // btNumFgColorS
            // 
            this.btNumFgColorS.FlatAppearance.BorderColor = Color.DimGray;
            this.btNumFgColorS.FlatStyle = FlatStyle.Flat;
            this.btNumFgColorS.Location = new Point(344, 720);
            this.btNumFgColorS.Name = "btNumFgColorS";
            this.btNumFgColorS.Size = new Size(57, 27);
            this.btNumFgColorS.TabIndex = 65;
            this.btNumFgColorS.Text = @"消音時";
            this.btNumFgColorS.UseVisualStyleBackColor = false;
            this.btNumFgColorS.Click += new EventHandler(this.btColor_Click);
            // 
            // btNumFgColorA
            // 
            this.btNumFgColorA.FlatAppearance.BorderColor = Color.DimGray;
            this.btNumFgColorA.FlatStyle = FlatStyle.Flat;
            this.btNumFgColorA.Location = new Point(281, 720);
            this.btNumFgColorA.Name = "btNumFgColorA";
            this.btNumFgColorA.Size = new Size(57, 27);
            this.btNumFgColorA.TabIndex = 63;
            this.btNumFgColorA.Text = @"自動時";
            this.btNumFgColorA.UseVisualStyleBackColor = false;
            this.btNumFgColorA.Click += new EventHandler(this.btColor_Click);
            // 
            // btNumFgColorM
            // 
            this.btNumFgColorM.FlatAppearance.BorderColor = Color.DimGray;
            this.btNumFgColorM.FlatStyle = FlatStyle.Flat;
            this.btNumFgColorM.Location = new Point(218, 720);
            this.btNumFgColorM.Name = "btNumFgColorM";
            this.btNumFgColorM.Size = new Size(57, 27);
            this.btNumFgColorM.TabIndex = 61;
            this.btNumFgColorM.Text = @"手動時";
            this.btNumFgColorM.UseVisualStyleBackColor = false;
            this.btNumFgColorM.Click += new EventHandler(this.btColor_Click);
            // 
            // btBarBgColorS
            // 
            this.btBarBgColorS.FlatAppearance.BorderColor = Color.DimGray;
            this.btBarBgColorS.FlatStyle = FlatStyle.Flat;
            this.btBarBgColorS.Location = new Point(344, 464);
            this.btBarBgColorS.Name = "btBarBgColorS";
            this.btBarBgColorS.Size = new Size(57, 27);
            this.btBarBgColorS.TabIndex = 39;
            this.btBarBgColorS.Text = @"消音時";
            this.btBarBgColorS.UseVisualStyleBackColor = false;
            this.btBarBgColorS.Click += new EventHandler(this.btColor_Click);
            // 
            // btBarBgColorA
            // 
            this.btBarBgColorA.FlatAppearance.BorderColor = Color.DimGray;
            this.btBarBgColorA.FlatStyle = FlatStyle.Flat;
            this.btBarBgColorA.Location = new Point(281, 464);
            this.btBarBgColorA.Name = "btBarBgColorA";
            this.btBarBgColorA.Size = new Size(57, 27);
            this.btBarBgColorA.TabIndex = 38;
            this.btBarBgColorA.Text = @"自動時";
            this.btBarBgColorA.UseVisualStyleBackColor = false;
            this.btBarBgColorA.Click += new EventHandler(this.btColor_Click);
            // 
            // btBarBgColorM
            // 
            this.btBarBgColorM.FlatAppearance.BorderColor = Color.DimGray;
            this.btBarBgColorM.FlatStyle = FlatStyle.Flat;
            this.btBarBgColorM.Location = new Point(218, 464);
            this.btBarBgColorM.Name = "btBarBgColorM";
            this.btBarBgColorM.Size = new Size(57, 27);
            this.btBarBgColorM.TabIndex = 37;
            this.btBarBgColorM.Text = @"手動時";
            this.btBarBgColorM.UseVisualStyleBackColor = false;
            this.btBarBgColorM.Click += new EventHandler(this.btColor_Click);
            // 
            // btBarFgColorS
            // 
            this.btBarFgColorS.FlatAppearance.BorderColor = Color.DimGray;
            this.btBarFgColorS.FlatStyle = FlatStyle.Flat;
            this.btBarFgColorS.Location = new Point(344, 431);
            this.btBarFgColorS.Name = "btBarFgColorS";
            this.btBarFgColorS.Size = new Size(57, 27);
            this.btBarFgColorS.TabIndex = 33;
            this.btBarFgColorS.Text = @"消音時";
            this.btBarFgColorS.UseVisualStyleBackColor = false;
            this.btBarFgColorS.Click += new EventHandler(this.btColor_Click);
            // 
            // btBarFgColorA
            // 
            this.btBarFgColorA.FlatAppearance.BorderColor = Color.DimGray;
            this.btBarFgColorA.FlatStyle = FlatStyle.Flat;
            this.btBarFgColorA.Location = new Point(281, 431);
            this.btBarFgColorA.Name = "btBarFgColorA";
            this.btBarFgColorA.Size = new Size(57, 27);
            this.btBarFgColorA.TabIndex = 32;
            this.btBarFgColorA.Text = @"自動時";
            this.btBarFgColorA.UseVisualStyleBackColor = false;
            this.btBarFgColorA.Click += new EventHandler(this.btColor_Click);
            // 
            // btBarFgColorM
            // 
            this.btBarFgColorM.FlatAppearance.BorderColor = Color.DimGray;
            this.btBarFgColorM.FlatStyle = FlatStyle.Flat;
            this.btBarFgColorM.Location = new Point(218, 431);
            this.btBarFgColorM.Name = "btBarFgColorM";
            this.btBarFgColorM.Size = new Size(57, 27);
            this.btBarFgColorM.TabIndex = 31;
            this.btBarFgColorM.Text = @"手動時";
            this.btBarFgColorM.UseVisualStyleBackColor = false;
            this.btBarFgColorM.Click += new EventHandler(this.btColor_Click);
            // 
            // btSizeAndLocation
            // 
            this.btSizeAndLocation.Location = new Point(218, 328);
            this.btSizeAndLocation.Name = "btSizeAndLocation";
            this.btSizeAndLocation.Size = new Size(183, 46);
            this.btSizeAndLocation.TabIndex = ciSceneMaxLen;
            this.btSizeAndLocation.UseVisualStyleBackColor = true;
            this.btSizeAndLocation.Click += new EventHandler(this.btSizeAndLocation_Click);
            // 
            // cxTopMost
            // 
            this.cxTopMost.AutoSize = true;
            this.cxTopMost.Location = new Point(40, 198);
            this.cxTopMost.Margin = new Padding(3, 0, 3, 2);
            this.cxTopMost.Name = "cxTopMost";
            this.cxTopMost.Size = new Size(147, 22);
            this.cxTopMost.TabIndex = 14;
            this.cxTopMost.Text = @"常に最前面に表示する";
            this.cxTopMost.UseVisualStyleBackColor = true;
            this.cxTopMost.CheckedChanged += new EventHandler(this.cxTopMost_CheckedChanged);
            // 
            // lbNumBgColor
            // 
            this.lbNumBgColor.AutoSize = true;
            this.lbNumBgColor.Location = new Point(37, 761);
            this.lbNumBgColor.Name = "lbNumBgColor";
            this.lbNumBgColor.Size = new Size(152, 18);
            this.lbNumBgColor.TabIndex = 67;
            this.lbNumBgColor.Text = @"設定レベル数値文字背景色";
            // 
            // cxTransparent
            // 
            this.cxTransparent.AutoSize = true;
            this.cxTransparent.Location = new Point(40, 102);
            this.cxTransparent.Margin = new Padding(3, 0, 3, 2);
            this.cxTransparent.Name = "cxTransparent";
            this.cxTransparent.Size = new Size(183, 22);
            this.cxTransparent.TabIndex = 6;
            this.cxTransparent.Text = @"調節バーの背景を透明にする";
            this.cxTransparent.UseVisualStyleBackColor = true;
            this.cxTransparent.CheckedChanged += new EventHandler(this.cxTranceparent_CheckedChanged);
            // 
            // cxShowButton
            // 
            this.cxShowButton.AutoSize = true;
            this.cxShowButton.Location = new Point(40, 78);
            this.cxShowButton.Margin = new Padding(3, 0, 3, 2);
            this.cxShowButton.Name = "cxShowButton";
            this.cxShowButton.Size = new Size(123, 22);
            this.cxShowButton.TabIndex = 4;
            this.cxShowButton.Text = @"ボタンを表示する";
            this.cxShowButton.UseVisualStyleBackColor = true;
            this.cxShowButton.CheckedChanged += new EventHandler(this.cxShowButton_CheckedChanged);
            // 
            // cxCloseInactive
            // 
            this.cxCloseInactive.AutoSize = true;
            this.cxCloseInactive.Location = new Point(40, 54);
            this.cxCloseInactive.Margin = new Padding(3, 0, 3, 2);
            this.cxCloseInactive.Name = "cxCloseInactive";
            this.cxCloseInactive.Size = new Size(147, 22);
            this.cxCloseInactive.TabIndex = 2;
            this.cxCloseInactive.Text = @"非アクティブで閉じる";
            this.cxCloseInactive.UseVisualStyleBackColor = true;
            this.cxCloseInactive.CheckedChanged += new EventHandler(this.cxCloseInactive_CheckedChanged);
            // 
            // lbLocSize
            // 
            this.lbLocSize.AutoSize = true;
            this.lbLocSize.Location = new Point(37, 335);
            this.lbLocSize.Name = "lbLocSize";
            this.lbLocSize.Size = new Size(140, 36);
            this.lbLocSize.TabIndex = 24;
            this.lbLocSize.Text = "内部の表示位置、サイズ\r\nバーのサイズ";
            // 
            // lbBarBgColor
            // 
            this.lbBarBgColor.AutoSize = true;
            this.lbBarBgColor.Location = new Point(37, 467);
            this.lbBarBgColor.Name = "lbBarBgColor";
            this.lbBarBgColor.Size = new Size(68, 18);
            this.lbBarBgColor.TabIndex = 36;
            this.lbBarBgColor.Text = @"バー背景色";
            // 
            // lbNumFgColor
            // 
            this.lbNumFgColor.AutoSize = true;
            this.lbNumFgColor.Location = new Point(37, 713);
            this.lbNumFgColor.Name = "lbNumFgColor";
            this.lbNumFgColor.Size = new Size(128, 18);
            this.lbNumFgColor.TabIndex = 59;
            this.lbNumFgColor.Text = @"設定レベル数値文字色";
            // 
            // lbNumFont
            // 
            this.lbNumFont.AutoSize = true;
            this.lbNumFont.Location = new Point(37, 682);
            this.lbNumFont.Name = "lbNumFont";
            this.lbNumFont.Size = new Size(116, 18);
            this.lbNumFont.TabIndex = 56;
            this.lbNumFont.Text = @"設定レベル数値文字";
            // 
            // lbBarFgColor
            // 
            this.lbBarFgColor.AutoSize = true;
            this.lbBarFgColor.Location = new Point(37, 435);
            this.lbBarFgColor.Name = "lbBarFgColor";
            this.lbBarFgColor.Size = new Size(44, 18);
            this.lbBarFgColor.TabIndex = 30;
            this.lbBarFgColor.Text = @"バー色";
            // 
            // lbHeaderBar
            // 
            this.lbHeaderBar.BorderStyle = BorderStyle.FixedSingle;
            this.lbHeaderBar.Location = new Point(110, 18);
            this.lbHeaderBar.Name = "lbHeaderBar";
            this.lbHeaderBar.Size = new Size(350, 22);
        }
    }
}
