/*
 * Prompts for one line of text under an icon and a message; OK sets DialogResult to OK before
 * closing, while Cancel only closes. All ShowDialog overloads go through the two-argument one.
 * That overload swaps the icon bitmap only when a different Icon is passed, and selects the whole
 * text or puts the caret at the start, depending on bSelectText. A resize of the message label
 * recomputes the form's height and minimum width. A change of client size stretches the text box.
 */
using System;
using System.Windows.Forms;

namespace EeSilent
{
    class fmInputText : Form
    {
        internal static fmInputText oFmInputText;
        private System.Drawing.Icon oIconCurrent;
        private const int ciS = 10;
        private System.ComponentModel.IContainer components;
        private Panel pnTop;
        private Button btCancel;
        private Button btOk;
        internal PictureBox pbIcon;
        internal Label lbMessage;
        internal TextBox tbInput;
        internal bool bSelectText = true;

        internal fmInputText()
        {
            InitializeComponent();
            oFmInputText = this;
            Icon = fmPreference.oFmPref.Icon;
            Text = EeSilent.sMyName;
            DialogResult = DialogResult.Cancel;
        }

        internal DialogResult ShowDialog()
        {
            return ShowDialog(null, null);
        }

        internal DialogResult ShowDialog(IWin32Window oOwner)
        {
            return ShowDialog(oOwner, null);
        }

        internal DialogResult ShowDialog(IWin32Window oOwner, System.Drawing.Icon oIcon)
        {
            if (oIcon != oIconCurrent)
            {
                var oImageOld = pbIcon.Image;
                pbIcon.Image = oIcon == null ? null : oIcon.ToBitmap();
                oIconCurrent = oIcon;
                if (oImageOld != null)
                    oImageOld.Dispose();
            }
            tbInput.Select();
            // For example, text "abc" gives Select(0, 3) when bSelectText is true, and an empty
            // selection at the start otherwise; the Load handler repeats this once the form loads.
            tbInput.Select(0, bSelectText ? tbInput.Text.Length : 0);
            return base.ShowDialog(oOwner);
        }

        private void fmInputText_Load(object sender, EventArgs e)
        {
            tbInput.Select();
            tbInput.Select(0, bSelectText ? tbInput.Text.Length : 0);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lbMessage_SizeChanged(object sender, EventArgs e)
        {
            // Skips layout until the constructor has stored oFmInputText, which happens only after
            // InitializeComponent, where the label can already change size.
            if (oFmInputText == null)
                return;
            MinimumSize = fmBar.oSize0;
            MaximumSize = fmBar.oSize0;
            int iW;
            int iH;
            Library.Util.GetBorderWidth(this, out iW, out iH);
            var iRightMargin = lbMessage.Right + ciS + iW;
            if (iRightMargin > oFmInputText.Width)
                this.Width = lbMessage.Right + ciS + iW;
            // The text box sits 10 pixels below the message, and the panel ends 10 pixels below
            // the text box.
            tbInput.Top = lbMessage.Bottom + ciS;
            pnTop.Height = tbInput.Bottom + ciS;
            this.Height = pnTop.Bottom + ciS + btOk.Height + ciS + iH + iW;
            this.MinimumSize = new System.Drawing.Size(iRightMargin, this.Height);
            this.MaximumSize = new System.Drawing.Size(Screen.FromControl(this).WorkingArea.Width, this.Height);
        }

        private void fmInputText_ClientSizeChanged(object sender, EventArgs e)
        {
            // Keeps a 10-pixel right margin: for example, a client width of 346 and a left edge of
            // 62 give a width of 274.
            tbInput.Width = ClientSize.Width - tbInput.Left - ciS;
        }

        private void fmInputText_Shown(object sender, EventArgs e)
        {
            EeSilent.SetUSERDATA(this.Handle, EUserData.fmInputText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pbIcon = new PictureBox();
            this.lbMessage = new Label();
            this.tbInput = new TextBox();
            this.pnTop = new Panel();
            this.btCancel = new Button();
            this.btOk = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnTop.SuspendLayout();
            this.SuspendLayout();
            //
            // pbIcon
            //
            this.pbIcon.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pbIcon.Location = new System.Drawing.Point(8, 8);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(48, 48);
            this.pbIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            //
            // lbMessage
            //
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(59, 17);
            this.lbMessage.Margin = new Padding(0, 0, 3, 0);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(68, 18);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.Text = "lbMessage";
            this.lbMessage.SizeChanged += new EventHandler(this.lbMessage_SizeChanged);
            //
            // tbInput
            //
            this.tbInput.Location = new System.Drawing.Point(62, 50);
            this.tbInput.MaxLength = 256;
            this.tbInput.Name = "tbInput";
            this.tbInput.Size = new System.Drawing.Size(275, 25);
            this.tbInput.TabIndex = 0;
            //
            // pnTop
            //
            this.pnTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnTop.Controls.Add(this.tbInput);
            this.pnTop.Controls.Add(this.lbMessage);
            this.pnTop.Location = new System.Drawing.Point(0, 0);
            this.pnTop.Name = "pnTop";
            this.pnTop.Size = new System.Drawing.Size(346, 84);
            this.pnTop.TabIndex = 0;
            //
            // btCancel
            //
            this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancel.Location = new System.Drawing.Point(259, 90);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(78, 28);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "キャンセル";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            //
            // btOk
            //
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new System.Drawing.Point(175, 90);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(78, 28);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            //
            // fmInputText
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(346, 127);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.pnTop);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmInputText";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "fmInputText";
            this.Load += new EventHandler(this.fmInputText_Load);
            this.Shown += new EventHandler(this.fmInputText_Shown);
            this.ClientSizeChanged += new EventHandler(this.fmInputText_ClientSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
