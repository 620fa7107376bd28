namespace EeSilent {
    internal partial class fmBarEach {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lbCursor = new System.Windows.Forms.Label();
            this.lbLevel = new System.Windows.Forms.Label();
            this.lbBarMax = new System.Windows.Forms.Label();
            this.lbHeader = new System.Windows.Forms.Label();
            this.lbMaster = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbAdditional = new System.Windows.Forms.Label();
            this.lbBarMin = new System.Windows.Forms.Label();
            this.lbForSize = new System.Windows.Forms.Label();
            this.lbOtherUnit = new System.Windows.Forms.Label();
            this.lbRelative = new System.Windows.Forms.Label();
            this.lbInfoBright = new System.Windows.Forms.Label();
            this.lbTitleBright = new System.Windows.Forms.Label();
            this.lbBright = new System.Windows.Forms.Label();
            this.lbInfoCpu = new System.Windows.Forms.Label();
            this.lbTitleCpu = new System.Windows.Forms.Label();
            this.lbCpu = new System.Windows.Forms.Label();
            this.lbMin = new System.Windows.Forms.Label();
            this.lbMax = new System.Windows.Forms.Label();
            this.lbTitleSound = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.pbeCpu = new ProgressODoom.ProgressBarEx();
            this.pbpCpuMax = new ProgressODoom.PlainBackgroundPainter();
            this.pppCpuMax = new ProgressODoom.PlainProgressPainter();
            this.pbeBright = new ProgressODoom.ProgressBarEx();
            this.pbpBright = new ProgressODoom.PlainBackgroundPainter();
            this.pppBright = new ProgressODoom.PlainProgressPainter();
            this.pbeMaster = new ProgressODoom.ProgressBarEx();
            this.pbpSound = new ProgressODoom.PlainBackgroundPainter();
            this.pppSound = new ProgressODoom.PlainProgressPainter();
            this.SuspendLayout();
            // 
            // lbCursor
            // 
            this.lbCursor.AutoSize = true;
            this.lbCursor.Location = new System.Drawing.Point(219, 6);
            this.lbCursor.Margin = new System.Windows.Forms.Padding(0);
            this.lbCursor.Name = "lbCursor";
            this.lbCursor.Size = new System.Drawing.Size(46, 18);
            this.lbCursor.TabIndex = 11;
            this.lbCursor.Text = "-33 dB";
            this.lbCursor.Visible = false;
            // 
            // lbLevel
            // 
            this.lbLevel.Location = new System.Drawing.Point(49, 117);
            this.lbLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lbLevel.Name = "lbLevel";
            this.lbLevel.Size = new System.Drawing.Size(66, 18);
            this.lbLevel.TabIndex = 13;
            this.lbLevel.Text = "-99.9 dB";
            this.lbLevel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lbLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbLevel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbBarMax
            // 
            this.lbBarMax.AutoSize = true;
            this.lbBarMax.Location = new System.Drawing.Point(381, 141);
            this.lbBarMax.Margin = new System.Windows.Forms.Padding(0);
            this.lbBarMax.Name = "lbBarMax";
            this.lbBarMax.Size = new System.Drawing.Size(57, 18);
            this.lbBarMax.TabIndex = 18;
            this.lbBarMax.Text = "-99.9 dB";
            this.lbBarMax.DoubleClick += new System.EventHandler(this.lbBarMax_DoubleClick);
            this.lbBarMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbBarMax.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbHeader
            // 
            this.lbHeader.AutoSize = true;
            this.lbHeader.Location = new System.Drawing.Point(71, 6);
            this.lbHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(44, 18);
            this.lbHeader.TabIndex = 19;
            this.lbHeader.Text = "レベル";
            this.lbHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbMaster
            // 
            this.lbMaster.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbMaster.Location = new System.Drawing.Point(3, 115);
            this.lbMaster.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbMaster.Name = "lbMaster";
            this.lbMaster.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lbMaster.Size = new System.Drawing.Size(56, 18);
            this.lbMaster.TabIndex = 22;
            this.lbMaster.Text = "マスタ";
            this.lbMaster.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbMaster.Click += new System.EventHandler(this.oLbObject_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbInfo.Location = new System.Drawing.Point(122, 118);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(41, 18);
            this.lbInfo.TabIndex = 24;
            this.lbInfo.Text = "lbInfo";
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbInfo.MouseLeave += new System.EventHandler(this.Bar_MouseLeave);
            this.lbInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Bar_MouseMove);
            this.lbInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BarLbInfo_MouseUp);
            // 
            // lbAdditional
            // 
            this.lbAdditional.AutoSize = true;
            this.lbAdditional.Location = new System.Drawing.Point(195, 160);
            this.lbAdditional.Margin = new System.Windows.Forms.Padding(0);
            this.lbAdditional.Name = "lbAdditional";
            this.lbAdditional.Size = new System.Drawing.Size(68, 18);
            this.lbAdditional.TabIndex = 25;
            this.lbAdditional.Text = "追加表示：";
            this.lbAdditional.DoubleClick += new System.EventHandler(this.lbAdditional_DoubleClick);
            this.lbAdditional.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbAdditional.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbBarMin
            // 
            this.lbBarMin.AutoSize = true;
            this.lbBarMin.Location = new System.Drawing.Point(115, 141);
            this.lbBarMin.Margin = new System.Windows.Forms.Padding(0);
            this.lbBarMin.Name = "lbBarMin";
            this.lbBarMin.Size = new System.Drawing.Size(57, 18);
            this.lbBarMin.TabIndex = 26;
            this.lbBarMin.Text = "-99.9 dB";
            this.lbBarMin.DoubleClick += new System.EventHandler(this.lbMin_DoubleClick);
            this.lbBarMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbBarMin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbForSize
            // 
            this.lbForSize.AutoSize = true;
            this.lbForSize.Location = new System.Drawing.Point(0, 0);
            this.lbForSize.Margin = new System.Windows.Forms.Padding(0);
            this.lbForSize.Name = "lbForSize";
            this.lbForSize.Size = new System.Drawing.Size(0, 18);
            this.lbForSize.TabIndex = 27;
            this.lbForSize.Visible = false;
            // 
            // lbOtherUnit
            // 
            this.lbOtherUnit.AutoSize = true;
            this.lbOtherUnit.Location = new System.Drawing.Point(356, 160);
            this.lbOtherUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lbOtherUnit.Name = "lbOtherUnit";
            this.lbOtherUnit.Size = new System.Drawing.Size(82, 18);
            this.lbOtherUnit.TabIndex = 28;
            this.lbOtherUnit.Text = "☐ 他方の単位";
            this.lbOtherUnit.Click += new System.EventHandler(this.lbOtherUnit_Click);
            // 
            // lbRelative
            // 
            this.lbRelative.AutoSize = true;
            this.lbRelative.Location = new System.Drawing.Point(263, 160);
            this.lbRelative.Margin = new System.Windows.Forms.Padding(0);
            this.lbRelative.Name = "lbRelative";
            this.lbRelative.Size = new System.Drawing.Size(82, 18);
            this.lbRelative.TabIndex = 29;
            this.lbRelative.Text = "☐ 相対レベル";
            this.lbRelative.Click += new System.EventHandler(this.lbRelative_Click);
            // 
            // lbInfoBright
            // 
            this.lbInfoBright.BackColor = System.Drawing.Color.Transparent;
            this.lbInfoBright.Location = new System.Drawing.Point(122, 27);
            this.lbInfoBright.Name = "lbInfoBright";
            this.lbInfoBright.Size = new System.Drawing.Size(82, 18);
            this.lbInfoBright.TabIndex = 33;
            this.lbInfoBright.Text = "lbInfoBright";
            this.lbInfoBright.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbInfoBright.MouseLeave += new System.EventHandler(this.Bar_MouseLeave);
            this.lbInfoBright.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Bar_MouseMove);
            this.lbInfoBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BarLbInfo_MouseUp);
            // 
            // lbTitleBright
            // 
            this.lbTitleBright.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbTitleBright.Location = new System.Drawing.Point(3, 27);
            this.lbTitleBright.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbTitleBright.Name = "lbTitleBright";
            this.lbTitleBright.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lbTitleBright.Size = new System.Drawing.Size(56, 18);
            this.lbTitleBright.TabIndex = 32;
            this.lbTitleBright.Text = "明るさ";
            this.lbTitleBright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbTitleBright.Click += new System.EventHandler(this.oLbObject_Click);
            // 
            // lbBright
            // 
            this.lbBright.Location = new System.Drawing.Point(49, 27);
            this.lbBright.Margin = new System.Windows.Forms.Padding(0);
            this.lbBright.Name = "lbBright";
            this.lbBright.Size = new System.Drawing.Size(66, 18);
            this.lbBright.TabIndex = 30;
            this.lbBright.Text = "33 %";
            this.lbBright.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lbBright.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbBright.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbInfoCpu
            // 
            this.lbInfoCpu.BackColor = System.Drawing.Color.Transparent;
            this.lbInfoCpu.Location = new System.Drawing.Point(122, 63);
            this.lbInfoCpu.Name = "lbInfoCpu";
            this.lbInfoCpu.Size = new System.Drawing.Size(67, 18);
            this.lbInfoCpu.TabIndex = 37;
            this.lbInfoCpu.Text = "lbInfoCpu";
            this.lbInfoCpu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbInfoCpu.MouseLeave += new System.EventHandler(this.Bar_MouseLeave);
            this.lbInfoCpu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Bar_MouseMove);
            this.lbInfoCpu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BarLbInfo_MouseUp);
            // 
            // lbTitleCpu
            // 
            this.lbTitleCpu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbTitleCpu.Location = new System.Drawing.Point(3, 63);
            this.lbTitleCpu.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbTitleCpu.Name = "lbTitleCpu";
            this.lbTitleCpu.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lbTitleCpu.Size = new System.Drawing.Size(56, 18);
            this.lbTitleCpu.TabIndex = 36;
            this.lbTitleCpu.Text = "速さ最大";
            this.lbTitleCpu.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbTitleCpu.Click += new System.EventHandler(this.oLbObject_Click);
            // 
            // lbCpu
            // 
            this.lbCpu.Location = new System.Drawing.Point(49, 63);
            this.lbCpu.Margin = new System.Windows.Forms.Padding(0);
            this.lbCpu.Name = "lbCpu";
            this.lbCpu.Size = new System.Drawing.Size(66, 18);
            this.lbCpu.TabIndex = 34;
            this.lbCpu.Text = "33 %";
            this.lbCpu.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lbCpu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbCpu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbMin
            // 
            this.lbMin.AutoSize = true;
            this.lbMin.Location = new System.Drawing.Point(115, 86);
            this.lbMin.Margin = new System.Windows.Forms.Padding(0);
            this.lbMin.Name = "lbMin";
            this.lbMin.Size = new System.Drawing.Size(31, 18);
            this.lbMin.TabIndex = 39;
            this.lbMin.Text = "0 %";
            this.lbMin.DoubleClick += new System.EventHandler(this.lbMin_DoubleClick);
            this.lbMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbMin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbMax
            // 
            this.lbMax.AutoSize = true;
            this.lbMax.Location = new System.Drawing.Point(393, 86);
            this.lbMax.Margin = new System.Windows.Forms.Padding(0);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(45, 18);
            this.lbMax.TabIndex = 38;
            this.lbMax.Text = "100 %";
            this.lbMax.DoubleClick += new System.EventHandler(this.lbMin_DoubleClick);
            this.lbMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.lbMax.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            // 
            // lbTitleSound
            // 
            this.lbTitleSound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbTitleSound.Location = new System.Drawing.Point(3, 97);
            this.lbTitleSound.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbTitleSound.Name = "lbTitleSound";
            this.lbTitleSound.Size = new System.Drawing.Size(56, 18);
            this.lbTitleSound.TabIndex = 40;
            this.lbTitleSound.Text = "音量";
            this.lbTitleSound.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbTitleSound.Click += new System.EventHandler(this.oLbObject_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoEllipsis = true;
            this.lbStatus.BackColor = System.Drawing.Color.Transparent;
            this.lbStatus.Location = new System.Drawing.Point(3, 160);
            this.lbStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lbStatus.MinimumSize = new System.Drawing.Size(50, 0);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(192, 18);
            this.lbStatus.TabIndex = 41;
            this.lbStatus.Text = "lbStatus";
            this.lbStatus.DoubleClick += new System.EventHandler(this.lbStatus_DoubleClick);
            // 
            // pbeCpu
            // 
            this.pbeCpu.BackgroundPainter = this.pbpCpuMax;
            this.pbeCpu.Location = new System.Drawing.Point(118, 60);
            this.pbeCpu.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.pbeCpu.MarqueePercentage = 25;
            this.pbeCpu.MarqueeSpeed = 30;
            this.pbeCpu.MarqueeStep = 1;
            this.pbeCpu.Maximum = 100;
            this.pbeCpu.Minimum = 0;
            this.pbeCpu.Name = "pbeCpu";
            this.pbeCpu.ProgressPadding = 0;
            this.pbeCpu.ProgressPainter = this.pppCpuMax;
            this.pbeCpu.ProgressType = ProgressODoom.ProgressType.Smooth;
            this.pbeCpu.ShowPercentage = false;
            this.pbeCpu.Size = new System.Drawing.Size(320, 23);
            this.pbeCpu.TabIndex = 35;
            this.pbeCpu.Text = "pbeCpu";
            this.pbeCpu.Value = 33;
            this.pbeCpu.MouseLeave += new System.EventHandler(this.Bar_MouseLeave);
            this.pbeCpu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Bar_MouseMove);
            this.pbeCpu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BarLbInfo_MouseUp);
            // 
            // pbpCpuMax
            // 
            this.pbpCpuMax.Color = System.Drawing.Color.FromArgb(220, 220, 255);
            this.pbpCpuMax.GlossPainter = null;
            // 
            // pppCpuMax
            // 
            this.pppCpuMax.Color = System.Drawing.Color.FromArgb(151, 151, 234);
            this.pppCpuMax.GlossPainter = null;
            this.pppCpuMax.LeadingEdge = System.Drawing.Color.Transparent;
            this.pppCpuMax.ProgressBorderPainter = null;
            // 
            // pbeBright
            // 
            this.pbeBright.BackgroundPainter = this.pbpBright;
            this.pbeBright.Location = new System.Drawing.Point(118, 24);
            this.pbeBright.MarqueePercentage = 25;
            this.pbeBright.MarqueeSpeed = 30;
            this.pbeBright.MarqueeStep = 1;
            this.pbeBright.Maximum = 100;
            this.pbeBright.Minimum = 0;
            this.pbeBright.Name = "pbeBright";
            this.pbeBright.ProgressPadding = 0;
            this.pbeBright.ProgressPainter = this.pppBright;
            this.pbeBright.ProgressType = ProgressODoom.ProgressType.Smooth;
            this.pbeBright.ShowPercentage = false;
            this.pbeBright.Size = new System.Drawing.Size(320, 23);
            this.pbeBright.TabIndex = 31;
            this.pbeBright.Text = "pbeBright";
            this.pbeBright.Value = 33;
            this.pbeBright.MouseLeave += new System.EventHandler(this.Bar_MouseLeave);
            this.pbeBright.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Bar_MouseMove);
            this.pbeBright.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BarLbInfo_MouseUp);
            // 
            // pbpBright
            // 
            this.pbpBright.Color = System.Drawing.Color.FromArgb(220, 220, 255);
            this.pbpBright.GlossPainter = null;
            // 
            // pppBright
            // 
            this.pppBright.Color = System.Drawing.Color.FromArgb(151, 151, 234);
            this.pppBright.GlossPainter = null;
            this.pppBright.LeadingEdge = System.Drawing.Color.Transparent;
            this.pppBright.ProgressBorderPainter = null;
            // 
            // pbeMaster
            // 
            this.pbeMaster.BackgroundPainter = this.pbpSound;
            this.pbeMaster.Location = new System.Drawing.Point(118, 115);
            this.pbeMaster.MarqueePercentage = 25;
            this.pbeMaster.MarqueeSpeed = 30;
            this.pbeMaster.MarqueeStep = 1;
            this.pbeMaster.Maximum = 100;
            this.pbeMaster.Minimum = 0;
            this.pbeMaster.Name = "pbeMaster";
            this.pbeMaster.ProgressPadding = 0;
            this.pbeMaster.ProgressPainter = this.pppSound;
            this.pbeMaster.ProgressType = ProgressODoom.ProgressType.Smooth;
            this.pbeMaster.ShowPercentage = false;
            this.pbeMaster.Size = new System.Drawing.Size(320, 23);
            this.pbeMaster.TabIndex = 21;
            this.pbeMaster.Text = "pbeMaster";
            this.pbeMaster.Value = 33;
            this.pbeMaster.MouseLeave += new System.EventHandler(this.Bar_MouseLeave);
            this.pbeMaster.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Bar_MouseMove);
            this.pbeMaster.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BarLbInfo_MouseUp);
            // 
            // pbpSound
            // 
            this.pbpSound.Color = System.Drawing.Color.FromArgb(220, 220, 255);
            this.pbpSound.GlossPainter = null;
            // 
            // pppSound
            // 
            this.pppSound.Color = System.Drawing.Color.FromArgb(151, 151, 234);
            this.pppSound.GlossPainter = null;
            this.pppSound.LeadingEdge = System.Drawing.Color.Transparent;
            this.pppSound.ProgressBorderPainter = null;
            // 
            // fmBarEach
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(450, 182);
            this.Controls.Add(this.lbTitleSound);
            this.Controls.Add(this.lbMin);
            this.Controls.Add(this.lbMax);
            this.Controls.Add(this.lbInfoCpu);
            this.Controls.Add(this.lbTitleCpu);
            this.Controls.Add(this.pbeCpu);
            this.Controls.Add(this.lbCpu);
            this.Controls.Add(this.lbInfoBright);
            this.Controls.Add(this.lbTitleBright);
            this.Controls.Add(this.pbeBright);
            this.Controls.Add(this.lbBright);
            this.Controls.Add(this.lbRelative);
            this.Controls.Add(this.lbOtherUnit);
            this.Controls.Add(this.lbBarMin);
            this.Controls.Add(this.lbAdditional);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.lbMaster);
            this.Controls.Add(this.pbeMaster);
            this.Controls.Add(this.lbHeader);
            this.Controls.Add(this.lbBarMax);
            this.Controls.Add(this.lbLevel);
            this.Controls.Add(this.lbCursor);
            this.Controls.Add(this.lbForSize);
            this.Controls.Add(this.lbStatus);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "fmBarEach";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.Text = "fmBarEach";
            this.Deactivate += new System.EventHandler(this.fmBarEach_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmBarEach_FormClosing);
            this.Load += new System.EventHandler(this.fmBarEach_Load);
            this.Shown += new System.EventHandler(this.fmBarEach_Shown);
            this.ResizeEnd += new System.EventHandler(this.fmBarEach_ResizeEnd);
            this.ClientSizeChanged += new System.EventHandler(this.fmBarEach_ClientSizeChanged);
            this.LocationChanged += new System.EventHandler(this.fmBarEach_LocationChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmBarEach_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.fmBarEach_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbLevel;
        internal ProgressODoom.ProgressBarEx pbeMaster;
        private System.Windows.Forms.Label lbMaster;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbAdditional;
        private System.Windows.Forms.Label lbForSize;
        private System.Windows.Forms.Label lbOtherUnit;
        private System.Windows.Forms.Label lbRelative;
        internal System.Windows.Forms.Label lbBarMax;
        internal System.Windows.Forms.Label lbBarMin;
        private System.Windows.Forms.Label lbInfoBright;
        private System.Windows.Forms.Label lbTitleBright;
        internal ProgressODoom.ProgressBarEx pbeBright;
        private System.Windows.Forms.Label lbBright;
        private System.Windows.Forms.Label lbInfoCpu;
        internal ProgressODoom.ProgressBarEx pbeCpu;
        internal System.Windows.Forms.Label lbMin;
        internal System.Windows.Forms.Label lbMax;
        private System.Windows.Forms.Label lbTitleSound;
        internal System.Windows.Forms.Label lbHeader;
        internal System.Windows.Forms.Label lbCursor;
        internal ProgressODoom.PlainBackgroundPainter pbpBright;
        internal ProgressODoom.PlainProgressPainter pppBright;
        internal System.Windows.Forms.Label lbStatus;
        internal ProgressODoom.PlainBackgroundPainter pbpCpuMax;
        internal ProgressODoom.PlainBackgroundPainter pbpSound;
        internal ProgressODoom.PlainProgressPainter pppCpuMax;
        internal ProgressODoom.PlainProgressPainter pppSound;
        internal System.Windows.Forms.Label lbCpu;
        private System.Windows.Forms.Label lbTitleCpu;
    }
}
