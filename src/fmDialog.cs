/*
 * Shows a message with an icon, three buttons and an optional countdown, either modelessly through
 * Show with a callback or modally through ShowDialog. A button click, the end of the countdown and
 * a user close of the window all lead to DoOnClosed. DoOnClosed stops the timer, sets DialogResult
 * and calls the stored callback at most once. When the countdown runs out it reports Yes. While
 * bCloseForm is false, a user close only hides the form, so the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Library;

namespace EeSilent
{
    class fmDialog : Form
    {
        private Icon oIconCurrent;
        internal bool bKeepInArea;
        internal double dTimeout;
        internal DateTime dtTimeout;
        internal OnDialogClosed onClosed;
        internal string sAction;
        private DateTime dtLastUpdate;
        private const int ciS = 10;
        internal static bool bCloseForm = false;
        internal delegate void OnDialogClosed(DialogResult eRes);
        private System.ComponentModel.IContainer components;
        private Panel pnTop;
        internal PictureBox pbIcon;
        internal Label lbMessage;
        private Timer tmTimer;
        internal Label lbTime;
        internal Button btRight;
        internal Button btLeft;
        internal Button btCenter;

        internal fmDialog()
        {
            InitializeComponent();
            Text = EeSilent.sMyName;
            DialogResult = DialogResult.Cancel;
        }

        internal void Show(IWin32Window oOwner, Icon oIcon, double dTimeout, OnDialogClosed onClosed, string sAction)
        {
            // A new bitmap is made only when a different Icon object is passed. The old image is
            // disposed after the swap, so the picture box never holds a disposed image.
            if (oIcon != oIconCurrent)
            {
                var oImageOld = pbIcon.Image;
                pbIcon.Image = oIcon == null ? null : oIcon.ToBitmap();
                oIconCurrent = oIcon;
                if (oImageOld != null)
                    oImageOld.Dispose();
            }

            this.dTimeout = dTimeout;
            this.onClosed = onClosed;
            this.sAction = sAction;
            DialogResult = DialogResult.Cancel;
            var dtNow = DateTime.Now;
            // A positive timeout starts the countdown: for example, 30 puts the deadline 30
            // seconds ahead and fills lbTime at once. Zero or less stops any running timer and
            // blanks the label.
            if (dTimeout > 0)
            {
                this.dtTimeout = dtNow.AddSeconds(dTimeout);
                UpdateTime(dtNow);
                tmTimer.Start();
            }
            else
            {
                tmTimer.Stop();
                lbTime.Text = "";
            }
            Show(oOwner);
        }

        internal DialogResult ShowDialog(IWin32Window oOwner, Icon oIcon)
        {
            if (oIcon != oIconCurrent)
            {
                var oImageOld = pbIcon.Image;
                pbIcon.Image = oIcon == null ? null : oIcon.ToBitmap();
                oIconCurrent = oIcon;
                if (oImageOld != null)
                    oImageOld.Dispose();
            }
            return ShowDialog(oOwner);
        }

        private void fmDialog_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The clicked button's Tag must already hold a DialogResult, because InitializeComponent
        /// sets no Tag, and that value becomes the result.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            this.Hide();
            DoOnClosed((DialogResult)((Control)sender).Tag);
        }


        private void lbMessage_SizeChanged(object sender, EventArgs e)
        {
            // The limits are replaced first because Width and Height are clamped to the current
            // MinimumSize and MaximumSize, so the old limits could block the new size.
            MinimumSize = fmBar.oSize0;
            MaximumSize = fmBar.oSize0;
            int iW;
            int iH;
            Util.GetBorderWidth(this, out iW, out iH);
            var iRightMargin = lbMessage.Right + ciS + iW;
            if (iRightMargin > this.Width)
                this.Width = lbMessage.Right + ciS + iW;
            lbTime.Top = lbMessage.Bottom;
            pnTop.Height = lbTime.Bottom + ciS;
            // The height stacks the panel, a 10-pixel gap, the button height, another gap and the
            // border sizes; all three buttons are then moved into the row below the panel.
            this.Height = pnTop.Bottom + ciS + btLeft.Height + ciS + iH + iW;
            this.MinimumSize = new Size(iRightMargin, this.Height);
            this.MaximumSize = new Size(Screen.FromControl(this).WorkingArea.Width, this.Height);
            var iTop = pnTop.Bottom + ciS;
            btLeft.Top = iTop;
            btCenter.Top = iTop;
            btRight.Top = iTop;
        }

        private void fmDialog_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticks every 300 ms. Past the deadline it hides the form and reports Yes; otherwise the
        /// label is redrawn only when the second or minute has changed since the last draw.
        /// </summary>
        private void tmTimer_Tick(object sender, EventArgs e)
        {
            var dtNow = DateTime.Now;
            if (dtNow > dtTimeout)
            {
                tmTimer.Stop();
                this.Hide();
                DoOnClosed(DialogResult.Yes);
            }
            else if (dtNow.Second != dtLastUpdate.Second ||
                     dtNow.Minute != dtLastUpdate.Minute)
                UpdateTime(dtNow);
        }

        private void DoOnClosed(DialogResult eResult)
        {
            tmTimer.Stop();
            DialogResult = eResult;
            // Cleared before the one call, so later paths such as the timer or the close box do not
            // fire it again. DialogResult is set first so the callback sees it.
            if (onClosed != null)
            {
                var onClosedOld = onClosed;
                onClosed = null;
                onClosedOld(eResult);
            }
        }

        private void UpdateTime(DateTime dtNow)
        {
            var dDelta = (dtTimeout - dtNow).TotalSeconds;
            if (dDelta < 0)
                dDelta = 0;

            // Shows the action text, or a default when sAction is empty, then the deadline as
            // HH:mm:ss and the remaining seconds with group separators (1234.6 becomes 1,235). At
            // zero the label is blank.
            lbTime.Text = dDelta <= 0 ? "" : string.Format("{0} {1:HH:mm:ss}、あと {2:#,0} 秒。",
                sAction == "" ? "表示終了" : sAction, dtTimeout, dDelta);
            dtLastUpdate = dtNow;
        }

        private void fmDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is intercepted; other close reasons, and any close once bCloseForm
            // is true, let the form close.
            if ((e.CloseReason == CloseReason.UserClosing) && !bCloseForm)
            {
                this.Hide();
                DoOnClosed(DialogResult.Cancel);
                e.Cancel = true;
            }
        }

        private void fmDialog_Move(object sender, EventArgs e)
        {
            if (bKeepInArea)
                Util.bAdjustLocation(this);
        }

        private void fmDialog_Resize(object sender, EventArgs e)
        {
            if (bKeepInArea)
                Util.bAdjustLocation(this);
        }

        private void fmDialog_Shown(object sender, EventArgs e)
        {
            EeSilent.SetUSERDATA(this.Handle, EUserData.fmDialog);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbIcon = new PictureBox();
            this.lbMessage = new Label();
            this.pnTop = new Panel();
            this.lbTime = new Label();
            this.btRight = new Button();
            this.btLeft = new Button();
            this.tmTimer = new Timer(this.components);
            this.btCenter = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            //
            // pbIcon
            //
            this.pbIcon.BackColor = SystemColors.ControlLightLight;
            this.pbIcon.Location = new Point(8, 8);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(48, 48);
            this.pbIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            //
            // lbMessage
            //
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new Point(59, 17);
            this.lbMessage.Margin = new Padding(0, 0, 3, 0);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(68, 18);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.Text = "lbMessage";
            this.lbMessage.SizeChanged += new EventHandler(this.lbMessage_SizeChanged);
            //
            // pnTop
            //
            this.pnTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnTop.BackColor = SystemColors.ControlLightLight;
            this.pnTop.Controls.Add(this.lbTime);
            this.pnTop.Controls.Add(this.lbMessage);
            this.pnTop.Location = new Point(0, 0);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new Size(346, 84);
            this.pnTop.TabIndex = 0;
            //
            // lbTime
            //
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new Point(59, 38);
            this.lbTime.Margin = new Padding(0, 0, 3, 0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new Size(48, 18);
            this.lbTime.TabIndex = 1;
            this.lbTime.Text = "lbTime";
            //
            // btRight
            //
            this.btRight.Anchor = AnchorStyles.Right;
            this.btRight.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btRight.Location = new Point(249, 90);
            this.btRight.Name = "btRight";
            this.btRight.Size = new Size(85, 28);
            this.btRight.TabIndex = 2;
            this.btRight.Text = "キャンセル(&C)";
            this.btRight.UseVisualStyleBackColor = true;
            this.btRight.Click += new EventHandler(this.Button_Click);
            //
            // btLeft
            //
            this.btLeft.Anchor = AnchorStyles.Right;
            this.btLeft.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btLeft.Location = new Point(67, 90);
            this.btLeft.Name = "btLeft";
            this.btLeft.Size = new Size(85, 28);
            this.btLeft.TabIndex = 1;
            this.btLeft.Text = "はい(&Y)";
            this.btLeft.UseVisualStyleBackColor = true;
            this.btLeft.Click += new EventHandler(this.Button_Click);
            //
            // tmTimer
            //
            this.tmTimer.Interval = 300;
            this.tmTimer.Tick += new EventHandler(this.tmTimer_Tick);
            //
            // btCenter
            //
            this.btCenter.Anchor = AnchorStyles.Right;
            this.btCenter.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btCenter.Location = new Point(158, 90);
            this.btCenter.Name = "btCenter";
            this.btCenter.Size = new Size(85, 28);
            this.btCenter.TabIndex = 3;
            this.btCenter.Text = "いいえ(&N)";
            this.btCenter.UseVisualStyleBackColor = true;
            this.btCenter.Click += new EventHandler(this.Button_Click);
            //
            // fmDialog
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(346, 127);
            this.Controls.Add(this.btCenter);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.btRight);
            this.Controls.Add(this.btLeft);
            this.Controls.Add(this.pnTop);
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "fmDialog";
            this.FormClosing += new FormClosingEventHandler(this.fmDialog_FormClosing);
            this.Load += new EventHandler(this.fmDialog_Load);
            this.Shown += new EventHandler(this.fmDialog_Shown);
            this.ClientSizeChanged += new EventHandler(this.fmDialog_ClientSizeChanged);
            this.Move += new EventHandler(this.fmDialog_Move);
            this.Resize += new EventHandler(this.fmDialog_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
