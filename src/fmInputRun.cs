/*
 * Collects an executable path and an argument string for a hotkey action, with tooltips on the two
 * labels describing what the fields accept. OK and Cancel set DialogResult and close the form. The
 * browse button fills the path field through fmPreference.sSelectRunFile. Each construction also
 * stores the instance in the static oFmInputRun.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EeSilent
{
    class fmInputRun : Form
    {
        internal static fmInputRun oFmInputRun;
        private System.ComponentModel.IContainer components;
        private Button btCancel;
        private Button btOK;
        internal Label lbTitle;
        internal TextBox tbFile;
        internal TextBox tbArgs;
        private Button btFile;
        private ToolTip toolTip;
        internal Label lbFile;
        internal Label lbArgs;

        internal fmInputRun()
        {
            InitializeComponent();
            oFmInputRun = this;

            // Fixes the height at MinimumSize.Height and caps the width at the screen's working
            // area, so the form can be resized only sideways.
            MaximumSize = new System.Drawing.Size(Screen.FromControl(this).WorkingArea.Width, MinimumSize.Height);

            Text = string.Format("{0} ホットキー実行内容設定", EeSilent.sMyName);

            toolTip.SetToolTip(lbFile
                , "実行ファイル、パラメータ欄では、環境変数も使用\r\n" +
                  "できます。（例）%WINDIR%\\notepad.exe");

            toolTip.SetToolTip(lbArgs,
                  "--- パラメータに使用可能な変数一覧 ---\r\n" +
                  "LEVEL\t音量レベル\r\n" +
                  "MUTE\tミュート状態\r\n" +
                  "PID\tEeSilent のプロセスID\r\n" +
                  "（$REASON$ のように $ で囲んで記入）");
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void fmInputRun_Shown(object sender, EventArgs e)
        {
            EeSilent.SetUSERDATA(this.Handle, EUserData.fmInputRun);
            tbFile.Focus();
        }

        private void btFile_Click(object sender, EventArgs e)
        {
            var sFile = fmPreference.sSelectRunFile(this);
            // An empty string from the file picker leaves the current path untouched.
            if (sFile != "")
                tbFile.Text =  sFile;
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
            this.lbTitle = new Label();
            this.lbFile = new Label();
            this.lbArgs = new Label();
            this.tbFile = new TextBox();
            this.tbArgs = new TextBox();
            this.btCancel = new Button();
            this.btOK = new Button();
            this.btFile = new Button();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            //
            // lbTitle
            //
            this.lbTitle.AutoSize = true;
            this.lbTitle.BorderStyle = BorderStyle.FixedSingle;
            this.lbTitle.Location = new Point(14, 14);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(309, 20);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "実行0： XXXXXXXXXX で実行する内容を指定します。";
            //
            // lbFile
            //
            this.lbFile.AutoSize = true;
            this.lbFile.Location = new Point(12, 49);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new Size(80, 18);
            this.lbFile.TabIndex = 1;
            this.lbFile.Text = "実行ファイル";
            //
            // lbArgs
            //
            this.lbArgs.AutoSize = true;
            this.lbArgs.Location = new Point(12, 80);
            this.lbArgs.Name = "lbArgs";
            this.lbArgs.Size = new Size(68, 18);
            this.lbArgs.TabIndex = 4;
            this.lbArgs.Text = "パラメータ";
            //
            // tbFile
            //
            this.tbFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbFile.Location = new Point(98, 46);
            this.tbFile.Name = "tbFile";
            this.tbFile.Size = new Size(287, 25);
            this.tbFile.TabIndex = 2;
            //
            // tbArgs
            //
            this.tbArgs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbArgs.Location = new Point(98, 77);
            this.tbArgs.Name = "tbArgs";
            this.tbArgs.Size = new Size(324, 25);
            this.tbArgs.TabIndex = 5;
            //
            // btCancel
            //
            this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancel.Location = new Point(343, 111);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(79, 28);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "キャンセル";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            //
            // btOK
            //
            this.btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOK.Location = new Point(258, 111);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(79, 28);
            this.btOK.TabIndex = 6;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            //
            // btFile
            //
            this.btFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btFile.Location = new Point(391, 44);
            this.btFile.Name = "btFile";
            this.btFile.Size = new Size(31, 28);
            this.btFile.TabIndex = 3;
            this.btFile.Text = "…";
            this.btFile.UseVisualStyleBackColor = true;
            this.btFile.Click += new EventHandler(this.btFile_Click);
            //
            // fmInputRun
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(434, 148);
            this.Controls.Add(this.btFile);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.tbArgs);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.lbArgs);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.lbTitle);
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(350, 185);
            this.Name = "fmInputRun";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "fmInputRun";
            this.Shown += new EventHandler(this.fmInputRun_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
