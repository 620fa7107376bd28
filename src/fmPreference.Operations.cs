using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Library;
using Microsoft.Win32;
using Util = Library.Util;

//! @file
//! @brief Implementation of \link EeSilent::fmPreference fmPreference \endlink class.

namespace EeSilent
{
    //! Preference window.
    /*! Preference window */
    internal partial class fmPreference : Form
    {
        #region Font, Color

        //! %Window font and other text are set.
        /*!
          %Window font and other text are set bu oFmPref.Font.

          @param[in]    eTarger    Target. */
        internal static void WriteFont(EnumTarget eTarger)
        {
            if ((eTarger & EnumTarget.Bar) != 0)
            {
                // A Number value of 0 shows the Font setting; any other value shows FontBar.
                var oFont = (int)oVolNum.Number == 0 ? oVolNum.Font : oVolNum.FontBar;
                int iClientHeight = oFmBar.ClientSize.Height;
                WriteFont(oFmPref.btNumFont, oFont, iClientHeight);
                WriteFont(oFmPref.btCursorFont, oVolNum.CursorFont, iClientHeight);
                WriteFont(oFmPref.btVolLimitFont, oVolNum.VolLimitFont, iClientHeight);
                WriteFont(oFmPref.btStsFont, oVolView.StsFont, iClientHeight);
            }
            if ((eTarger & EnumTarget.Meter) != 0)
            {
                var iClientHeight = oFmMeter.ClientSize.Height;
                // A single bar, or a mono view of a stereo-capable meter, uses the height that
                // MeterSize() computes instead of the window's client height.
                if (fmMeter.bSingleBar || (oVolMeter.MonoStereo && !fmMeter.MonoStData.bStereo))
                { fmMeter.MeterSize(false, oFmMeter.dpsBar0.Width, oFmMeter.dpsBar0.Height, out _, out iClientHeight); }
                WriteFont(oFmPref.btMeterFont, oVolMeter.PeakFont,       iClientHeight);
                WriteFont(oFmPref.btMeterAckFont, oVolMeter.ShowAck.Font, iClientHeight);
                WriteFont(oFmPref.btMeterAxisFont, oVolMeter.AxisFont,   iClientHeight);
            }
            if ((eTarger & EnumTarget.Icon) != 0)
            {
                WriteFont( oFmPref.btIconFont, oOther.IconFont, 0);
                WriteFont( oFmPref.btIconFontMute, oOther.IconFontMute, 0);
                WriteFont( oFmPref.btIconPassiveFont, oOther.IconPassiveFont, 0);
                WriteFont( oFmPref.btIconActiveFont, oOther.IconActiveFont, 0);
            }
            if ((eTarger & EnumTarget.Pref) != 0)
            {
                WriteFont(oFmPref.btPrefFont, oFmPref.Font, 0);
            }
        }   //WriteFont()

        //! Button color and font color set.
        /*!
          Button color and font color set.
      
          @param[in,out]  oButton      Button.
          @param[in]      oBackColor   Back color. */
        private static void SetButtonColor(Button oButton, Color oBackColor)
        {
            float fBright = oBackColor.GetBrightness();
            oButton.BackColor = oBackColor;
            // Dark text goes on backgrounds darker than the threshold in GeneColorParam[0], and
            // light text on the rest, so the label stays readable.
            oButton.ForeColor = fBright < oVolView.GeneColorParam[0] ? oDark : oBright;
        }   //SetButtonColor()

        #endregion Font, Color

        
        #region Operation

        //! Set when preference window is closed.
        /*! Set when preference window is closed
         * 
         * Added 1.5.3. */
        internal static void EndPreference()
        {
            oFmPref.Visible = false;
            oFmPref.tmClock.Stop();
            oFmPref.lbTime.Text = "時刻";
            // Windows that were showing a title bar for editing are switched back to their normal
            // appearance.
            if (oFmBar.ControlBox)
            { fmBar.SettingFmBar(); }
            if (oFmMeter.ControlBox)
            { fmMeter.SwitchTitleBar(); }

            // Each window is hidden on close only when its hide-at-close option is set and the
            // window is currently visible.
            if (bBarHideAtClose && oFmBar.Visible)
            { fmBar.ShowHideBar(false); }
            if (bMeterHideAtClose && oFmMeter.Visible)
            { fmMeter.ShowHideMeter(false); }
            if (bBarEachHideAtClose && oFmBarEach.Visible)
            { fmBarEach.ShowHideBarEach(false); }
        }   //EndPreference()

        //! Add scene.
        /*!
          Add scene.
      
          @param[in]  sScene  sw name.
          @retval     0-      index.
        
          @note Called from btNewRun_Click() only. */
        private static int iNewScene(string sScene)
        {
            Params.VolSetgs.VolTime.Scene oScene = new(sScene);
            oVolTime.ListScene.Add(oScene);

            int iIndex = oFmPref.cmbScene.Items.Add(sScene);
            return iIndex;
        }   //iNewScene()

        //! %Scene and act can be selected.
        /*! */
        private void EnableAtControl()
        {
            cmbScene.Enabled = oVolTime.ListScene.Count > 0;
            // New scenes are allowed only below ciMaxScene.
            btAtNew.Enabled = oVolTime.ListScene.Count < ciMaxScene;
            bool bIndex = cmbScene.SelectedIndex >= 0;
            btAtDelete.Enabled = bIndex;
            btAtMod.Enabled = bIndex;
            dgvTime.Enabled = bIndex;

            bool bTime = dgvTime.SelectedRows.Count > 0;
            btAtDeleteAct.Enabled = bTime;
            btAtAddAct.Enabled = bIndex;

            dtpTime.Enabled = bTime;
            tbAtMemo.Enabled = bTime;
            lbAtMemo.Enabled = tbAtMemo.Enabled; 
            lbAtLevel.Enabled = bTime;
            cmbAtLevel.Enabled = bTime;
            lbAtMute.Enabled = bTime;
            cxAtMute.Enabled = bTime;
            cxAtUnmute.Enabled = bTime;
            lbAtLimit.Enabled = bTime;
            cxAtLimit.Enabled = bTime;
            lbAtPowerScheme.Enabled = bTime;
            cmbAtPowerScheme.Enabled = bTime;
            lbAtBright.Enabled = bTime;
            cmbAtBright.Enabled = bTime;
            lbAtCpuMin.Enabled = bTime;
            cmbAtCpuMin.Enabled = bTime;
            lbAtCpuMax.Enabled = bTime;
            cmbAtCpuMax.Enabled = bTime;
            lbAtCooling.Enabled = bTime;
            cxAtCoolingPassive.Enabled = bTime;
            cxAtCoolingActive.Enabled = bTime;

            if (bTime)
            {
                SetActControlsEnable(cmbAtLevel, nudAtLevel, 
                    cxAtLimit, nudAtLimit, 
                    cmbAtBright, nudAtBright, 
                    cmbAtCpuMin, nudAtCpuMin, 
                    cmbAtCpuMax, nudAtCpuMax);
            }
            else
            {
                // With no time point selected, every numeric field is disabled regardless of its
                // combo.
                foreach (Control oControl in new Control[] { nudAtLevel, nudAtLimit, nudAtBright, 
                    nudAtCpuMin, nudAtCpuMax })
                { oControl.Enabled = false; }
            }
        }   //EnableAtControl()

        //! Control name whici has focus is saved.
        /*!
          Control name whici has focus is saved.
      
          @param[in]  oPage  oPage. */
        internal void SaveFocused(TabPage oPage)
        {
            Control oFocused = null;
            foreach (Control oControl in oPage.Controls)
            {
                if (oControl.Focused)
                {
                    oFocused = oControl;
                    break;
                }
                else if (oControl is GroupBox oGroupBox)
                {
                    foreach (Control oControlEach in oGroupBox.Controls)
                    {
                        if (oControlEach.Focused)
                        {
                            oFocused = oControlEach;
                            break;
                        }
                    }
                    if (oFocused != null)
                    { break; }
                }
            }
            // Null is stored when nothing on the page, or in a group box one level down, has
            // focus. Deeper nesting is not searched.
            dcFocus[oPage] = oFocused;
        }   //SaveFocused()

        //! Delete point of act time
        /*!
          Point of act time is removed.
      
          @return  Returned Value
      
          @note Called from oFmPref.btAtDeleteAct_Click() only.
      
          @remarks    Added 1.11.5 */
        private static bool bAtDeleteAct()
        {
            int iScene = oFmPref.cmbScene.SelectedIndex;
            if (iScene < 0)
            { return false; }
            if (oFmPref.dgvTime.SelectedRows.Count <= 0)
            { return false; }

            // The row index is used directly as the index into the scene's TimeList, so the grid
            // rows and the list entries must stay in the same order.
            int iIndex = oFmPref.dgvTime.SelectedRows[0].Index;
            // A row whose first cell is empty has no matching time entry, so nothing is removed.
            if (oFmPref.dgvTime[0, iIndex].Value == null)
            { return false; }

            //Added 1.13.0.
            oVolTime.ListScene[iScene].TimeList.RemoveAt(iIndex);

            //Changed 1.13.0.
            int iRows = oFmPref.dgvTime.Rows.Count - 1;
            if (fmBar.bVolAuto && iRows == 0)
            { fmBar.CancelAuto(DateTime.Now, EnumState.Manual, "Empty TimeList", true); }

            oFmPref.dgvTime.Rows.RemoveAt(iIndex);

            //Added 1.13.0.
            bool bLower = iRows > 0;
            // The lower button on the bar follows whether any time points remain, and it is
            // touched only when the bar is visible and its control mode is -2 or higher.
            if (oFmBar.Visible && (int)fmBar.eControl >= -2
            && oFmBar.btLower.Enabled != bLower)
            { oFmBar.btLower.Enabled = bLower; }

            return true;
        }   //bAtDeleteAct()

        //! Add point of act time
        /*!
          New line is added.
      
          @return  Returned Value
      
          @note Called from  oFmPref.btAtAddAct_Click() only.
      
          @remarks    Reviced 1.11.5 */
        private bool bAtAddAct()
        {
            int iScene = cmbScene.SelectedIndex;
            if (iScene < 0)
            { return false; }

            // The new point starts from the time of the selected row, or from the last point of
            // the scene when no row is selected. With an empty scene the result is -1, and the
            // time falls back to dtOrigin.
            int iNext = dgvTime.SelectedRows.Count > 0 ? dgvTime.SelectedRows[0].Index : oVolTime.ListScene[iScene].TimeList.Count - 1;

            // Raising bIgnore while the new row is selected and the act controls are reset keeps
            // their change handlers from writing half-set values into the scene.
            // dtpTime_ValueChanged() then runs once, by hand, after the flag is cleared.
            bIgnore = true;
            int iLine = dgvTime.Rows.Add();
            dgvTime.Rows[iLine].Selected = true;
            // The time list keys are offsets added to dtOrigin. For example, an offset of 07:30
            // shows as dtOrigin plus 7 h 30 min.
            dtpTime.Value = (iNext < 0) ? dtOrigin : dtOrigin.Add(oVolTime.ListScene[iScene].TimeList.Keys[iNext]);
            if (oVolTime.NewClear)
            {
                const int iSet = 0;
                if (cmbAtLevel.SelectedIndex != iSet)
                { cmbAtLevel.SelectedIndex = iSet; }
                if (cxAtMute.Checked)
                { cxAtMute.Checked = false; }
                if (cxAtUnmute.Checked)
                { cxAtUnmute.Checked = false; }
                if (cxAtLimit.Checked)
                { cxAtLimit.Checked = false; }

                // Indexes from 0 up to the count of user schemes hold known entries. A list longer
                // than that by one or more has an extra item at index iUser, and that item is
                // removed before the list returns to index 0.
                int iUser = fmBar.oPowerSetting.saScheme.Length;
                if (cmbAtPowerScheme.Items.Count > iUser + 1)
                { cmbAtPowerScheme.Items.RemoveAt(iUser); }
                if (cmbAtPowerScheme.SelectedIndex != 0)
                { cmbAtPowerScheme.SelectedIndex = 0; }

                if (cmbAtBright.SelectedIndex != iSet)
                { cmbAtBright.SelectedIndex = iSet; }
                if (cmbAtCpuMin.SelectedIndex != iSet)
                { cmbAtCpuMin.SelectedIndex = iSet; }
                if (cmbAtCpuMax.SelectedIndex != iSet)
                { cmbAtCpuMax.SelectedIndex = iSet; }

                if (cxAtCoolingPassive.Checked)
                { cxAtCoolingPassive.Checked = false; }
                if (cxAtCoolingActive.Checked)
                { cxAtCoolingActive.Checked = false; }

                if (tbAtMemo.Text != "")
                { tbAtMemo.Text = ""; }
            }
            bIgnore = false;
            dtpTime_ValueChanged(null, null);

            // Adding a point means the scene now has at least one time, so the bar's lower button
            // can be enabled when the bar shows it.
            if (oFmBar.Visible && (int)fmBar.eControl >= -2 
            && !oFmBar.btLower.Enabled)
            { oFmBar.btLower.Enabled = true; }
        
            EnableAtControl();
            return true;
        }   //bAtAddAct()

        #endregion Operation


        #region Dialog

        //! Action file is selected by dialog box.
        /*!
          @brief Action file

          Changed to variable 1.5.3.

          @param[in]  oOwner    Owner form
          @retval     ""        Cancel
          @retval     "FILE"  File name */
        internal static string sSelectRunFile(Form oOwner)
        {
            OpenFileDialog oDialog = oFmPref.openFileDialog;

            string sFileName = oDialog.FileName;
            // On first use the dialog opens in Program Files. Later it opens in the folder of the
            // last file when that folder still exists, and the dialog shows only the file name.
            if (sFileName == "")
            { oDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles); }
            else
            {
                string sDirecory = Path.GetDirectoryName(sFileName);
                if (Directory.Exists(sDirecory))
                { oDialog.InitialDirectory = sDirecory; }
                oDialog.FileName = Path.GetFileName(sFileName);
            }
            oDialog.Title = "実行するファイルを選択します。";

            // Cancelling returns an empty string.
            sFileName = "";
            if (oDialog.ShowDialog(oOwner) == DialogResult.OK) //Moved from Window 1.13.0.
            { sFileName = oDialog.FileName; }
            return sFileName;
        }   //sSelectRunFile()

        //! NumericUpDown control is set value
        /*!
          Meter sensitivity. NumericUpDown control is set value.
      
          @note    This function called from fmPreference.fmPreference_Load() only. */
        private static void SetNudMeterSens()
        {
            NumericUpDownA nmMeterSens = oFmPref.nudMeterSens;

            decimal deMin = default, deMax = new(1000);
            double lfValue = oVolMeter.Sensitivity;
            int iDecimalPlaces = 2;
            decimal deIncrement = new(1, 0, 0, false, 1);
            string sMeterUnit = "";
            double lfDefault = 1;
            // In decibel mode the range is -80 to 80 with a step of 1 and one decimal place.
            // Otherwise it is 0 to 1000 with a step of 0.1 and two decimals. The default value
            // differs too: 0 dB or 1.
            if (oVolMeter.Decibel)
            {
                deMin = new(-80);
                deMax = new(80);
                lfValue = oVolMeter.Sens_dB;               //If out of range, Value set later.
                sMeterUnit = fmBar.sDecibel.Trim();     //Omitte space.
                iDecimalPlaces = 1;
                deIncrement = Decimal.One;
                lfDefault = 0;
            }

            // The previous bIgnore value is restored afterwards rather than cleared, so a caller
            // that had already suppressed events stays suppressed.
            bool bEvent = bIgnore;
            bIgnore = true;
            oFmPref.lbMeterSensU.Text = sMeterUnit;
            nmMeterSens.Minimum = deMin;
            nmMeterSens.Maximum = deMax;
            nmMeterSens.DecimalPlaces = iDecimalPlaces;
            nmMeterSens.Increment = deIncrement;
            SetNumericUpDown(nmMeterSens, (decimal)lfValue, true);

            oFmPref.nudMeterSens_ValueChanged(null, null);
            bIgnore = bEvent;

            //Added 1.14.2.
            if (! oFmPref.cxOnlyMain.Checked && ! oFmPref.lbMeterSens.Visible 
                //Different from default value
                && lfValue != lfDefault)
            {
                oFmPref.lbMeterSens.Visible = true;
                oFmPref.lbMeterSensU.Visible = true;
                oFmPref.nudMeterSens.Visible = true;
            }
        }   //SetNudMeterSens()

        //! Update DataGridView of Silent control.
        /*!
        * 
        * Added 1.15.0 */
        private static void UpdateDgvSilentValue(int iIndex)
        {
            DataGridViewCell dgvButton = oFmPref.dgvSilent[oFmPref.dgvSilentColAct.Index, iIndex];
            dgvButton.Value = sSilentAction(iIndex, out string sValueMemo);
            dgvButton.ToolTipText = sValueMemo;
        }   //UpdateDgvSilentValue()

        //! Updata the font to used by the software.
        /*!
          Font is set to controls of preference window, bar and meter window.
      
          @param[in]    oFont    Set font. */
        private static void ApplyFontAll(Font oFont)
        {
            //Save the old font. After each UpdateLayout() is discard.
            var loOldFont = new List<Font>();

            // Old fonts are collected here and disposed only after every window has re-laid itself
            // out, because the bar, meter and icons may still draw with the old objects until
            // their updates run.
            ApplyFont(ref oVolNum.Font, oFont, loOldFont);
            ApplyFont(ref oVolNum.FontBar, oFont, loOldFont);
            ApplyFont(ref oVolNum.CursorFont, oFont, loOldFont);
            ApplyFont(ref oVolNum.VolLimitFont, oFont, loOldFont);
            ApplyFont(ref oVolView.StsFont, oFont, loOldFont);
            int iClientHeight = oFmBar.ClientSize.Height;
            WriteFont(oFmPref.btCursorFont, oVolNum.CursorFont, iClientHeight);
            WriteFont(oFmPref.btVolLimitFont, oVolNum.VolLimitFont, iClientHeight);
            WriteFont(oFmPref.btStsFont, oVolView.StsFont, iClientHeight);
            //fmBarSettingFmBar() call(next line) Update oVolNum, oVolView.StsBounds 1.15.0
            ApplyFont(ref oVolView.ButtonFont, oFont, loOldFont);
            oFmBar.UpdateButton();
            //fmBarSettingFmBar() call(next line) Update only colBar.
            fmBar.ApplySettings(-1);

            ApplyFont(ref oVolMeter.PeakFont, oFont, loOldFont);
            ApplyFont(ref oVolMeter.AxisFont, oFont, loOldFont);
            ApplyFont(ref oVolMeter.ShowAck.Font, oFont, loOldFont);
            iClientHeight = oFmMeter.ClientSize.Height;
            WriteFont(oFmPref.btMeterFont, oVolMeter.PeakFont, iClientHeight);
            WriteFont(oFmPref.btMeterAckFont, oVolMeter.ShowAck.Font, iClientHeight);
            WriteFont(oFmPref.btMeterAxisFont, oVolMeter.AxisFont, iClientHeight);
            //fmBarSettingFmMeter() call(next line) Update oVolMeter
            fmMeter.ApplySettings();

            //Added 1.13.1.
            ApplyFont(ref oVolBar.BarEachFont, oFont, loOldFont);
            //fmBarSettingBarEach() call(next line) Update oVolBar
            if (oFmBarEach != null)
            { oFmBarEach.UpdateLayout(); }

            ApplyFont(ref oOther.IconFont, oFont, loOldFont);
            //Added 1.15.0.
            ApplyFont(ref oOther.IconFontMute, oFont, loOldFont);
            // The preference buttons get the selected font directly, and the icons are redrawn
            // right after the icon fonts change.
            WriteFont(oFmPref.btIconFont, oFont, 0);
            WriteFont(oFmPref.btIconFontMute, oFont, 0);
            fmBar.SetIconSound(true);

            ApplyFont(ref oOther.IconPassiveFont, oFont, loOldFont);
            ApplyFont(ref oOther.IconActiveFont, oFont, loOldFont);
            WriteFont(oFmPref.btIconPassiveFont, oFont, 0);
            //Fixed 1.15.0.
            WriteFont(oFmPref.btIconActiveFont, oFont, 0);
            fmBar.SetIconCpuMax(true);

            //After read all fonts, discard.
            for (int iFont = 0; iFont < loOldFont.Count; iFont++)
            { fmBar.DisposeFont(loOldFont[iFont]); }
        }   //ApplyFontAll()

        //! Apply font. Save old font.
        /*!
          @param[in,out]  oFontDest         Font (dest)
          @param[in]      oFont             Font
          @param[in,out]  loOldFont  List of old font */
        private static void ApplyFont(ref Font oFontDest, Font oFont, List<Font> loOldFont)
        {
            // When the destination already uses the requested family, the font object is kept as
            // it is, so its size and style stay untouched and nothing is queued for disposal.
            if (oFontDest.FontFamily == oFont.FontFamily)
            { return; }

            // Each replaced font is queued only once, even when several settings share the same
            // object, so the later disposal loop never disposes the same font twice.
            if (oFontDest != null && !loOldFont.Contains(oFontDest))
            { loOldFont.Add(oFontDest); }
            // Only the family comes from the chosen font; the size and style of the setting being
            // replaced are carried over. For example, a 12 pt bold setting stays 12 pt bold in the
            // new family.
            oFontDest = new(oFont.FontFamily, oFontDest.Size, oFontDest.Style);
        }   //ApplyFont()

        //! The tolltip of button to show bar and meter is set.
        /*!
          Copy to (oButton)ToolTipText. <br>
          @anchor S-2014-ToolTip
          @htmlonly <u> @endhtmlonly
          1.5.4 changed summary to remarks.
          @htmlonly </u> @endhtmlonly
          @remarks For example: 
          <pre><code>
          2014-12-28 16:38:13 (725, -69, 144, 1)
          2014-12-28 16:37:03 (720, -69, 150, 13)  &lt;-Before closing.
          </Code></pre> 
          @param[in,out]  oClose    Window rectangle at close.
          @param[in,out]  oButton   Button to display.
          @param[in,out]  oSize     Bar window size at close.
          @param[in,out]  dtDate    Date and time of closing.
        */
        internal static void SetBtShow(Rectangle oClose, Button oButton, Size oSize, DateTime dtDate)
        {
            string sCloseLoc = fmBar.sTipLocAndSize(oClose, oSize, dtDate);
            oFmPref.toolTip.SetToolTip(oButton, sCloseLoc);
        }   //SetBtShow()

        //! When an app exits, location and size of bar are saved.
        /*!
          @brief Location and size of bar when closed
      
          Format "(left, top, width, height)"
      
          @sa fmPreference.SetBtShow() */
        internal static void BarSaveLocAndSize()
        {
            oVolView.eCancel = EnumClose.None;
            oVolView.dtClose = DateTime.Now;
            oVolView.oCloseSize = oFmBar.pbeBar.Size;
            // The client rectangle in screen coordinates is saved, together with the bar size and
            // the close time, for the tooltip on the show button.
            oVolView.oClose = oFmBar.RectangleToScreen(oFmBar.ClientRectangle);
            
            if (oFmPref != null)
            { SetBtShow(oVolView.oClose, oFmPref.btBarClose, oVolView.oCloseSize, oVolView.dtClose); }

            //Font size.
            var fSaves = oOther.SizeSave;
            fSaves[0] = oVolNum.Font.Size;
            fSaves[1] = oVolNum.FontBar.Size;
            fSaves[2] = oVolNum.CursorFont.Size;
            fSaves[3] = oVolNum.VolLimitFont.Size;
            fSaves[4] = oVolView.StsFont.Size;
            fSaves[5] = oVolView.ButtonFont.Size;
        }   //BarSaveLocAndSize()

        //! BarEach saves position and size.
        /*!
        * 
        * Added 1.13.1.
        */
        internal static void BarEachSaveLocAndSize()
        {
            //Save location and size.
            oVolView.eEachCancel = EnumClose.None;
            oVolView.dtEachClose = DateTime.Now;
            oVolView.oEachCloseSize = oFmBarEach.pbeMaster.Size;
            oVolView.oEachClose = oFmBarEach.RectangleToScreen(oFmBarEach.ClientRectangle);
            // The saved height is recomputed from the bar height rather than taken from the
            // window.
            oVolView.oEachClose.Height = fmBarEach.iClientHeight(oVolBar.BarEachBarHeight, false);

            //Font size.
            oOther.SizeSave[10] = oVolBar.BarEachFont.Size;
        }   //BarEachSaveLocAndSize()

        //! When an app exits, location and hight of meter are saved.
        /*! See fmPreference.barSaveLocAndSize() */
        internal static void MeterSaveLocAndSize()
        {
            oVolMeter.eCancel = EnumClose.None;
            oVolMeter.dtClose = DateTime.Now;
            oVolMeter.oCloseSize = oFmMeter.dpsBar0.Size;
            oVolMeter.oClose = oFmMeter.RectangleToScreen(oFmMeter.ClientRectangle);
            // In single-bar or mono view the saved height is the computed window height, matching
            // the one used for the meter fonts.
            if (fmMeter.bSingleBar || (oVolMeter.MonoStereo 
                && !fmMeter.MonoStData.bStereo))
            {
                fmMeter.MeterSize(false, oFmMeter.dpsBar0.Width, oFmMeter.dpsBar0.Height, 
                    out _, out int iWindowHeight);
                oVolMeter.oClose.Height = iWindowHeight;
            }

            if (oFmPref != null)
            { SetBtShow(oVolMeter.oClose, oFmPref.btMeterClose, oVolMeter.oCloseSize, oVolMeter.dtClose); }
            
            //Font size.
            var fSaves = oOther.SizeSave;
            fSaves[6] = oVolMeter.PeakFont.Size;
            fSaves[7] = oVolMeter.ShowAck.Font.Size;
            fSaves[8] = oVolMeter.AxisFont.Size;
            fSaves[9] = oVolMeter.MeterFont.Size;
        }   //MeterSaveLocAndSize()

        //! Update the tootip of button.
        /*!
          fmPreference.cst_btAssignKeyText
          
          @note   This function called from fmPreference.fmPreference_Load() and logotype panel only. */
        internal static void UpdateBtCmdKeyText()
        {
            var dcCmd = oOther.dcCmdKey;
            int iCount = dcCmd.Count;
            var loId = new List<EnumCmd>();
            // Keys and commands are counted separately, because several keys may map to the same
            // command.
            foreach (var kvp in dcCmd)
            {
                if (!loId.Contains(kvp.Value))
                { loId.Add(kvp.Value); }
            }

            oFmPref.btCmdKey.Text = $"{iCount} キー、{loId.Count} コマンド";
        }   //UpdateBtCmdKeyText()

        //! Update the text of hot key button.
        internal static void UpdateBtHotKeyText()
        {
            int iCount = 0;
            for (int iSet = 0; iSet < Params.saCommand.Length; iSet++)
            {
                // The MaxCount slot is skipped, and only slots with a key assigned are counted.
                if (iSet != (int)EnumCmd.HotKeyRecover && oOther.HotKey[iSet].KeyData != 0)
                { iCount++; }
            }


            oFmPref.btHotKey.Text = $"{iCount} キー（コマンド）";
        }   //UpdateBtHotKeyText()

        //! DataGridView is updated
        /*!
          @brief DataGridView of preset tab
        
          Any items are updated by table
      
          @param[in]  iIndex    Data index. */
        private void UpdateDgvPreset(int iIndex = -1)
        {
            if (iIndex < 0)
            {
                // With no index given, the selected grid row is used. When nothing is selected,
                // nothing is updated.
                iIndex = iDgvPresetIndex();
                if (iIndex < 0)
                { return; }
            }

            var oTimeAct = Params.VolSetgs.Preset[iIndex];
            dgvPreset[1, iIndex].Value = sTimeAct(oTimeAct, null, 0);
            dgvPreset[2, iIndex].Value = oTimeAct.Memo;
        }   //UpdateDgvPreset()

        //! Get index of DGV in preset tab if RowCount > 0. 
        /*!
          @retval   -1  Cannot get because RowCount is 0
          @retval   0-  Selected index
          
          @note Called from oFmPref.UpdatePreset(int) and fmPreference.bPresetApplyNow() only. */
        private static int iDgvPresetIndex()
        {
            if (oFmPref.dgvPreset.SelectedRows.Count <= 0)
            { return -1; }

            return oFmPref.dgvPreset.SelectedRows[0].Index;
        }   //iDgvPresetIndex()

        //! Actlevel section is read and value is set.
        /*!
          Read from oCombo, set value from Act and deLevel
          and set the minimum value of the NumericUdDown control.
         
          @param[in]      oCombo  oCombo.
          @param[in,out]  eAct       Act, var.
          @param[in]      deLevel    Default Level.
          @param[in]      deInc      Defalult Increase, Added 1.14.2.
          @param[in,out]  oNud       oNud.
          @retval         true   Success
          @retval         false  No item is selectd */
        private static bool bReadActLevelAndSetNudMinMax(ComboBox oCombo, ref EnumActLevel eAct, decimal deLevel, decimal deInc, NumericUpDown oNud)
        {
            int iIndex = oCombo.SelectedIndex;
            if (iIndex < 0)
              return false;

            // The combo order must match EnumActLevel, because the selected index is cast straight
            // to it.
            eAct = (EnumActLevel)iIndex;
            oNud.Enabled = eAct != EnumActLevel.Nop;
            if (eAct != EnumActLevel.Nop)
            {
                // Increase allows values down to -100, so a negative increase can lower the level.
                // The other acts keep a minimum of 0.
                decimal deMin = default;
                if (eAct == EnumActLevel.Increase)
                { deMin = new(-100); }

                //NumericUpDown.Minimum property change NumericUpDown.Value
                bIgnore = true;
                if (oNud.Minimum != deMin)
                { oNud.Minimum = deMin; }
                if (eAct == EnumActLevel.Increase)
                { oNud.Value = deInc; }
                else
                { oNud.Value = deLevel; }
            }

            bIgnore = false;
            return true;
        }   //bReadActLevelAndSetNudMinMax()


        //! Select font and read a number.
        /*!
          ShowDialog will be called.
      
          @param[in]  oControl  oControl.
          @param[in]  oTitle    oTitle.
          @retval     true   Succeed and changed.
          @retval     false  Otherwise.
          
          @note   This function overloading. One string is called. */
        private static bool bInputFont(Control oControl, ref Font oFont, Label oTitle)
        { return bInputFont(oControl, ref oFont, oTitle.Text); }

        //! Select font and read a number or string.
        /*!
          ShowDialog will be called.
      
          @param[in]  oControl  oControl.
          @param[in]  sTitle    sTitle.
          @retval     true   Succeed and changed.
          @retval     false  Otherwise. */
        private static bool bInputFont(Control oControl, ref Font oFont, string sTitle)
        {
            fontDialog.Title = sMyName + ' ' + sTitle + "設定";

            bool bChanged = false;
            Util.FontDialogWithTitle oDialog = fontDialog;
            string sTmp = oControl.Text;
            // The caller's text is replaced with csSetting while the dialog is open and is
            // restored afterwards on every path.
            oControl.Text = csSetting;
            var eDialogResult = DialogResult.None;
            // ShowDialog is tried at most twice. A first exception is logged and the dialog is
            // reset and shown again. After a second failure the result stays None, and the method
            // reports no change.
            for (int iTry = 0; iTry < 2; iTry++)
            {
                try
                {
                    oDialog.Reset();
                    if (oDialog.Font != oFont)
                    { oDialog.Font = oFont; }
                    oDialog.AllowVerticalFonts = false;

                    eDialogResult = oDialog.ShowDialog(oControl);
                }
                catch (Exception oExcept)
                {
                    fmBar.Log(DateTime.Now, EnumFlag.Program, "bInputFont() oFontDialog.ShowDialog Exception", oExcept.Message);
                    if (EeSilent.bDevelopEnv)
                    { MsgBoxA.MBox("bInputFont() oFontDialog.ShowDialog Exception"); }
                    continue;
                }
                break;
            }

            oControl.Text = sTmp;
            if (eDialogResult != DialogResult.OK)
            { return bChanged; }

            //ファイル作成時の言語設定と違う言語で実行すると、変更されても変更がない扱いになる。v1.11.1
            //フォント名から言語専用フォント又は選択肢に無いオリジナルフォントを選んだ場合も同様。
            bChanged = oFont != oDialog.Font;   //ダイアログにない文字を含むフォント名かつOK（お気に入りフォント）なら変わる
            if (bChanged)
            { oFont = oDialog.Font; }
            return bChanged;
        }   //bInputFont()

        //! Select color. oOwner ok anytime?
        /*!
          ShowDialog will be called.
      
          @param[in]  oOwner    Owner form.
          @param[in]  oColor    oColor.
          @param[in]  oTitle    oTitle.
          @retval     true   Succeed and changed.
          @retval     false  No changed.
          
          @note   This function overloading. One string is called. */
        private bool bInputColor(System.Windows.Forms.IWin32Window oOwner, ref Color oColor, Label oTitle)
        { return bInputColor(oOwner, ref oColor, oTitle.Text); }

        //! Select color.
        /*!
          ShowDialog will be called.
      
          @param[in]  oOwner    Owner form.
          @param[in,out]  oColor    oColor.
          @param[in]  sTitle    Dialog title.
          @retval     true   Succeed and changed.
          @retval     false  Otherwise. */
        private bool bInputColor(System.Windows.Forms.IWin32Window oOwner, ref Color oColor, string sTitle)
        {
            colorDialog.Title = sMyName + ' ' + sTitle + "色設定";
            colorDialog.Color = oColor;
            colorDialog.FullOpen = true;

            DialogResult oDialogResult = colorDialog.ShowDialog(oOwner);
            // bLocation is set after the first display, whether or not the user pressed OK.
            colorDialog.bLocation = true;
            if (oDialogResult != DialogResult.OK)
            { return false; }

            oColor = colorDialog.Color;
            return true;
        }   //bInputColor()

        //! Check key state for color input.
        /*!
          When some button of fgColor and bgColor is pressed, it returns true.
          And cxDefaultColor or cxBgColor is checked, confirm the cancel of the setting
          by a dialog boc.
      
          @param[out]  bColorFg      bColorFg
          @param[out]  bColorBg      bColorBg
          @param[in]   bCkDefault    bCkDefault
          @retval      true    Continue to select color.
          @retval      false   Cancel to select color. */
        private bool bColorRequest(out bool bColorFg, out bool bColorBg, bool bCkDefault)
        {
            Keys oKeysModifier = ModifierKeys;
            bColorFg = (oKeysModifier & Keys.Shift) == Keys.Shift;
            // Colour selection starts only while Shift is held. The background colour is also
            // skipped when the bar is fully transparent, that is, when Transparent and TranspAll
            // are both set.
            bColorBg = bColorFg;
            if (bCkDefault)
            { bColorBg &= !oVolView.Transparent || !oVolView.TranspAll; }

            if (!bColorFg && !bColorBg)
            { return false; }

            // When the default colour option is on and the user declines to turn it off, the
            // method still returns true with both flags false. The caller then continues, but no
            // colour is changed.
            if (bCkDefault && oVolView.DefaultColor)
            {
                string sMsg = $"現在\"{cxDefaultColor.Text}\"が指定されています。\r\n" +
                    "この指定を変更して色を設定しますか。\r\n\r\n" +
                    "（カーソル、最小最大、ステータスがこの指定に影響します。）";
                if (MsgBoxA.MBox(this, sMsg,
                    MsgBoxA.MBBtns.YesNo, MsgBoxA.MBIcon.Question, MsgBoxA.MBDBtn.Bt2) 
                    != DialogResult.Yes)
                {
                    bColorFg = false;
                    bColorBg = false;
                    return true;
                }
                // Answering yes turns the default colour option off and shows its checkbox.
                cxDefaultColor.Checked = false;
                cxDefaultColor.Visible = true;
            }
            return true;
        }   //bColorRequest()

        //! Preset is updated.
        /*!
          @brief
      
          Preset button Enabled
      
          Preset is printed on each widget.
        
          @param[in]  iPreset   14/10/09 1.10.0 */
        private void UpdatePreset(int iPreset)
        {
            // The edit controls are rewritten only when this preset is the selected row. The grid
            // row itself is always refreshed.
            if (iPreset == iDgvPresetIndex())
            {
                bool bEvent = bIgnore;
                bIgnore = true;

                SetActControls(Params.VolSetgs.Preset[iPreset],
                    cmbPsLevel, nudPsLevel,
                    cxPsUnmute, cxPsMute,
                    cxPsLimit, nudPsLimit,
                    cmbPsPowerScheme, cmbPsBright, nudPsBright,
                    cmbPsCpuMin, nudPsCpuMin,
                    cmbPsCpuMax, nudPsCpuMax,
                    cxPsCoolingPassive, cxPsCoolingActive,
                    tbPsMemo,
                    dgvPreset[1, iPreset]);
                SetActControlsEnable(cmbPsLevel, nudPsLevel,
                    cxPsLimit, nudPsLimit,
                    cmbPsBright, nudPsBright,
                    cmbPsCpuMin, nudPsCpuMin,
                    cmbPsCpuMax, nudPsCpuMax);

                // After the shared enable rules, the limit number is enabled only while its
                // checkbox is checked.
                nudPsLimit.Enabled = cxPsLimit.Checked;

                var oaControl = new Control[] {
                    btPsClear, btPsCurrent, cmbPsLevel,
                    cxPsMute, cxPsUnmute, cxPsLimit,
                    cmbPsPowerScheme, cmbPsBright,
                    cmbPsCpuMin, cmbPsCpuMax,
                    cxPsCoolingPassive, cxPsCoolingActive,
                    tbPsMemo};
                foreach (Control oControl in oaControl)
                { oControl.Enabled = true; }
                
                bIgnore = bEvent;
            }

            UpdateDgvPreset(iPreset);
        }   //UpdatePreset()

        //! Set volume, muted, etc. to time point widgets on the specified preset sw.
        /*!
          Current value is set in each widget.
  
          @param[in]  iPreset    Preset index.
          @param[in]  bAllItem   true:ALL value. false:vol, bright, cpu set max. null:here.
          @param[in]  bLogAndStatus  If true, status and log.
          @param[in]  sInfo     sInfo */
        internal static void SetPresetCurrent(int iPreset, bool? bAllItem = null, bool bLogAndStatus = true, string sInfo = "")
        {
            if (iPreset < 0 || iPreset >= Params.VolSetgs.Preset.Length)
            { return; }

            bool bAll;
            if (bAllItem == null)
            {
                // With no modifier, all items are captured. With Shift, only volume, brightness
                // and CPU speeds are captured. Any other modifier combination cancels the call.
                switch (ModifierKeys)
                {
                    case Keys.None:
                        bAll = true;
                        break;
                    case Keys.Shift:
                        bAll = false;
                        break;
                    default:
                        return;
                }
            }
            else
            { bAll = (bool)bAllItem; }
            var oTimeAct = Params.VolSetgs.Preset[iPreset];
            oTimeAct.ActLevel = EnumActLevel.Set;
            // The current level is rounded to one decimal place, so 42.37 is stored as 42.4.
            oTimeAct.Level = Math.Round((decimal)fmBar.fCurrentLevel(-1, false, true, true), 1);
            oTimeAct.ActMute = EnumActMute.Nop;
            // Without bAll, mute, limit, power scheme and cooling are left as Nop, off or null, so
            // applying the preset does not change them.
            if (bAll)
            { oTimeAct.ActMute = fmBar.bMuteNow ? EnumActMute.Mute : EnumActMute.Unmute; }
            oTimeAct.Balance = -1;
            oTimeAct.ActLimit = bAll;
            // The limit is stored as a percentage, so a scalar of 0.75 becomes 75.
            if (bAll)
            { oTimeAct.LimitLevel = (decimal)(oOther.VolLimitScalar * 100); }
            oTimeAct.PowerScheme = bAll ? fmBar.oPowerSetting.sScheme : null;
            oTimeAct.ActBright = EnumActLevel.Set;
            oTimeAct.Bright = fmBar.oPowerSetting.iBright;
            oTimeAct.ActCpuMin = EnumActLevel.Set;
            oTimeAct.CpuMin = fmBar.oPowerSetting.iCpuMin;
            oTimeAct.ActCpuMax = EnumActLevel.Set;
            oTimeAct.CpuMax = fmBar.oPowerSetting.iCpuMax;

            //Added 1.13.1.
            if (bAll)
            { oTimeAct.ActCoolingPolicy = fmBar.oPowerSetting.iCooling == 0 ? EnumActCoolingPolicy.Passive : EnumActCoolingPolicy.Active; }

            if (bLogAndStatus)
            {
                var dtNow = DateTime.Now;
                string sSentence = $"{iPreset} へ{(bAll ? "全項目" : "音量、明るさ、速さ最大")}の現在値を設定";
                fmBar.WriteStatus(dtNow, EnumFlag.Preset, sSentence, true, false);
                fmBar.Log(dtNow, EnumFlag.Preset, sSentence, sInfo);
            }

            oFmPref.UpdatePreset(iPreset);
        }   //SetPresetCurrent()

        //! Enable icon tooltip control.
        private void EnableIconTooltip()
        {
            bool bEnable = oOther.CpuMaxIcon || oOther.SoundIcon != EnumIconTooltip.No;
            lbIconTooltip.Enabled = bEnable;
            cmbIconTooltip.Enabled = bEnable;
        }   //EnableIconTooltip()

        //! Enable no sound control.
        /*!
          Enable Preference window no sound control.
        * 
        * bool bDisableForce  true:All disable
        * 
        * Remarks #179 */
        private void EnableNoSoundControl(bool bDisableForce = false)
        {
            // Forced disabling turns off every control in the group, whatever row is selected.
            if (bDisableForce)
            {
                foreach (Control oControl in oaNoSound)
                { oControl.Enabled = false; }
                cxNoSoundForce.Enabled = false;

                foreach (Control oControl in oaNoSoundProg)
                { oControl.Enabled = false; }

                return;
            }

            int iIndex = dgvNoSound.SelectedRows.Count > 0 ? dgvNoSound.SelectedRows[0].Index : -1;
            bool bEnable = iIndex >= 0 && iIndex != oNoSound.iNoSound;
            // The row at index oNoSound.iNoSound never gets editable controls. The force checkbox
            // additionally needs an act other than Nop, and the program controls need the Program
            // act.
            foreach (Control oControl in oaNoSound)
            { oControl.Enabled = bEnable; }
            cxNoSoundForce.Enabled = bEnable && oNoSound.oItems[iIndex].Act != EnumNoSound.Program;

            bool bEnableProg = bEnable && oNoSound.oItems[iIndex].Act == EnumNoSound.Program;
            foreach (Control oControl in oaNoSoundProg)
            { oControl.Enabled = bEnableProg; }
        }   //EnableNoSoundControl()


        //! Enable silent control.
        /*!
          Enable Preference window silent control.
      
          @param[in]  bDisableForce   true:All disable
        
          @remarks  #179 */
        private void EnableSilentControl(bool bDisableForce = false)
        {
            if (bDisableForce)
            {
                foreach (Control oControl in oaSilent)
                { oControl.Enabled = false; }

                //Preset/Act
                lbSilentValue.Enabled = false;
                nudSilentValue.Enabled = false;

                foreach (Control oControl in oaSilentProg)
                { oControl.Enabled = false; }

                return;
            }

            int iIndex = dgvSilent.SelectedRows.Count > 0 ? dgvSilent.SelectedRows[0].Index : -1;
            Params.VolSetgs.VolSilent.Silent oSilent = iIndex >= 0 ? oVolSilent.oSilent[iIndex] : null;
            {
                bool bEnable = oSilent != null; 
                foreach (Control oControl in oaSilent)
                { oControl.Enabled = bEnable; }
                // The run checkbox stays disabled for the Startup entry unless PermitRun allows
                // it.
                cxSilentRun.Enabled = bEnable && (oVolSilent.PermitRun || iIndex != (int)EnumSilent.Startup);

                //Preset/Act
                {
                    // The value field is enabled only when the entry sets a level. The program
                    // controls follow SetRun, and every check here also needs a selected entry.
                    bool bLevel = bEnable && oSilent.SetLevel != EnumSilentLevel.Nop;
                    lbSilentValue.Enabled = bLevel;
                    nudSilentValue.Enabled = bLevel;

                    bEnable = bEnable && oSilent.SetRun;
                    foreach (Control oControl in oaSilentProg)
                    { oControl.Enabled = bEnable; }
                }
            }
        }   //EnableSilentControl()

        //! Enable widgets of setting of peak hold.
        /*!
          Enable widgets of setting of meter peak hold.
        * 
          @remarks Called in updateing control state.
          @sa cxMeterPeakHold_CheckedChanged() */
        private void EnablePeakHoldControls()
        {
            bool bPeakHold = oVolMeter.PeakHold;
            lbMeterPeakDate.Enabled = bPeakHold;
            cmbMeterPeakDate.Enabled = bPeakHold;
            nudMeterPeakHold.Enabled = !bPeakHold;
            lbMeterPeakHoldU.Enabled = !bPeakHold;
            cxMeterSmooth.Enabled = !bPeakHold;
            bool bSmooth = !bPeakHold && oVolMeter.Smooth;
            nudMeterPeakDown.Enabled = bSmooth;
            lbMeterPeakDownU.Enabled = bSmooth;
            cxMeterSquare.Enabled = bSmooth;
            cxMeterSimple.Enabled = !bPeakHold;
        }   //EnablePeakHoldControls()

        //! Tooltip of bar window button. cmbSoundIcon.
        /*!
          Tooltip of bar window button.
      
          cmbSoundIcon
      
          @note Called from fmPreference.fmPreference and fmPreference.cmbSoundIcon_SelectedIndexChanged() only. */
        private void SetTooltipClick(ComboBox oCmbMod, ComboBox oCmb, Control oControl, EnumClick[] eaClick)
        {
            string[] saTooltip = new string[oCmbMod.Items.Count];
            for (int iMod = 0; iMod < oCmbMod.Items.Count; iMod++)
            {
                // The first character of each modifier item is dropped. The click array maps each
                // modifier row to an index in oCmb, so it needs at least as many entries as
                // oCmbMod has items.
                saTooltip[iMod] = $"{oCmbMod.Items[iMod].ToString().Substring(1)}： {oCmb.Items[(int)eaClick[iMod]]}";
            }
            
            //Version 1.6.0. Change the order. left button, right,… to left, right button,…
            toolTip.SetToolTip(oControl, string.Join("\r\n", saTooltip));
        }   //SetTooltipClick()
        
        #endregion Dialog
    }   //Class fmPreference
}   //Namespace EeSilent
