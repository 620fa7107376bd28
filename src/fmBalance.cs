using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Library;

namespace EeSilent
{
    /// <summary>
    /// Channel balance window: one row (name, numeric box, unit) per channel of the current audio
    /// device. The values are in percent (0-100) or, when the bar shows decibels, in normalized
    /// dB, as fmBar.fCurrentLevel gives them; a change sets that channel through
    /// fmBar.bSetVolume. A user close only hides the window.
    /// </summary>
    class fmBalance : Form
    {
        internal static fmBalance oFmBalance = null;
        internal static bool bCloseForm = false;
        // Set while the boxes are filled from the device, so that ValueChanged sets nothing.
        private static bool bIgnore = false;
        private readonly TableLayoutPanel tlpChannels;
        private readonly List<NumericUpDown> loNud = new List<NumericUpDown>();
        private bool bDecibel;

        internal fmBalance()
        {
            oFmBalance = this;
            Params.VolSetgs.VolBar oVolBar = Params.oSetgs.oVolBar;
            tlpChannels = new TableLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                ColumnCount = 3,
                Location = new Point(0, 0),
                Padding = new Padding(8),
            };
            Controls.Add(tlpChannels);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Icon = fmBar.oFmBar.Icon;
            Text = EeSilent.sMyName + " バランス調整";
            // The saved location is the window location (Params saves Bounds.Location).
            if (oVolBar.BalanceLocSaved)
            {
                StartPosition = FormStartPosition.Manual;
                Location = oVolBar.BalanceLoc;
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            FormClosing += fmBalance_FormClosing;
            FormClosed += fmBalance_FormClosed;
            BuildRows();
        }

        /// <summary>
        /// Shows the window (made on first use) with rows for the current channels and values.
        /// </summary>
        internal static void AdjustBalance()
        {
            if (fmBar.iChansCount < 1)
            {
                MsgBoxA.MBox(string.Format("調整すべきオーディオ・チャンネルがありません。"
                    + "\nAudioEndpointVolume.Channels.Count: {0}", fmBar.iChansCount));
                return;
            }
            if (oFmBalance == null || oFmBalance.IsDisposed)
                new fmBalance();
            UpdateNudValueAll();
            if (oFmBalance.WindowState == FormWindowState.Minimized)
                oFmBalance.WindowState = FormWindowState.Normal;
            if (!oFmBalance.Visible)
                oFmBalance.Show();
            oFmBalance.Activate();
        }

        /// <summary>
        /// Reloads every box from the device; the rows are rebuilt first when the channel count or
        /// the bar's unit has changed.
        /// </summary>
        internal static void UpdateNudValueAll()
        {
            fmBalance f = oFmBalance;
            if (f == null || f.IsDisposed)
                return;
            if (f.loNud.Count != fmBar.iChansCount || f.bDecibel != fmBar.bBar_dB)
                f.BuildRows();
            bool bIgnore_ = bIgnore;
            bIgnore = true;
            try
            {
                foreach (NumericUpDown nud in f.loNud)
                {
                    decimal de = (decimal)fmBar.fCurrentLevel((int)nud.Tag, f.bDecibel, true);
                    nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, de));
                }
            }
            finally
            {
                bIgnore = bIgnore_;
            }
        }

        private void BuildRows()
        {
            Params.VolSetgs.VolBar oVolBar = Params.oSetgs.oVolBar;
            decimal deNormal = Params.oSetgs.oVolNum.DecibelNormal;
            bDecibel = fmBar.bBar_dB;
            tlpChannels.SuspendLayout();
            foreach (Control c in tlpChannels.Controls)
                c.Dispose();
            tlpChannels.Controls.Clear();
            loNud.Clear();
            int iCount = fmBar.iChansCount;
            tlpChannels.RowCount = Math.Max(1, iCount);
            for (int i = 0; i < iCount; i++)
            {
                NumericUpDown nud = new NumericUpDown
                {
                    Tag = i,
                    Width = 90,
                    TextAlign = HorizontalAlignment.Right,
                    // The decimals follow the step (BalanceStep, 0.5 by default), at least one.
                    DecimalPlaces = Math.Max(1, (decimal.GetBits(oVolBar.BalanceStep)[3] >> 16) & 0xFF),
                    Increment = oVolBar.BalanceStep > 0 ? oVolBar.BalanceStep : 1,
                    Minimum = bDecibel ? (decimal)fmBar.oVolumeRange.MindB - deNormal : 0,
                    Maximum = bDecibel ? (decimal)fmBar.oVolumeRange.MaxdB - deNormal : 100,
                };
                nud.ValueChanged += nud_ValueChanged;
                loNud.Add(nud);
                tlpChannels.Controls.Add(new Label { Text = $"チャンネル{i}", AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                tlpChannels.Controls.Add(nud, 1, i);
                tlpChannels.Controls.Add(new Label { Text = bDecibel ? "dB" : "%", AutoSize = true, Anchor = AnchorStyles.Left }, 2, i);
            }
            tlpChannels.ResumeLayout(true);
        }

        private void nud_ValueChanged(object sender, EventArgs e)
        {
            if (bIgnore)
                return;
            NumericUpDown nud = (NumericUpDown)sender;
            int iChannel = (int)nud.Tag;
            float fLevel = (float)nud.Value;
            // The volume API takes a 0-1 scalar in percent mode, so 50 becomes 0.5.
            fmBar.bSetVolume(new fmBar.SetVolumeMute
            {
                Level = bDecibel ? fLevel : fLevel * 0.01F, Decibel = bDecibel, Channel = iChannel,
                Flag = EnumFlag.Manual, Status = "", Info = $"Balance Chan {iChannel}",
                State = EnumState.Manual, Request = EnumRequest.Balance
            });
        }

        private void fmBalance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the window. A real close (bCloseForm or a non-user reason)
            // lets it go.
            if (e.CloseReason == CloseReason.UserClosing && !bCloseForm)
            {
                Hide();
                e.Cancel = true;
            }
        }

        private void fmBalance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The location is kept as Params keeps it, so a window rebuilt after a channel-count
            // change opens at the same place.
            Params.VolSetgs.VolBar oVolBar = Params.oSetgs.oVolBar;
            oVolBar.BalanceLoc = (WindowState == FormWindowState.Normal ? Bounds : RestoreBounds).Location;
            oVolBar.BalanceLocSaved = true;
            bCloseForm = false;
            if (oFmBalance == this)
                oFmBalance = null;
        }
    }
}
