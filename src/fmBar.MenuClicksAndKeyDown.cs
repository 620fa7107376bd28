/*
 * Handles the bar's context-menu clicks, clicks on the two tray icons, and key presses on the bar.
 * Each menu handler reads the clicked text through sSplitClicked and closes the menu with
 * CloseContextMenu before acting. It then dispatches on that text or on the type of the item's
 * Tag, which holds a preference control, an index or an enum value. The tray handler maps the
 * mouse button and modifier to an EnumClick from the oOther settings, then shows or hides forms or
 * runs a command and logs it. The key handler turns a key into an up/down level step, scales the
 * step by a modifier multiplier and applies it.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Library;
using static Library.MsgBoxA;
using static Library.NativeMethods;
using static Library.Util;
using static Library.Sound;
using static System.Convert;
using static System.Math;
using static EeSilent.Params;
using static EeSilent.fmPreference;
using static EeSilent.fmMeter;
using static EeSilent.fmBarEach;
using static EeSilent.fmInputText;

namespace EeSilent {
  /******************************************************************
  * Form   fmBar
  *        ee-Sound-Silent の本体。メインとなる（調整）バー。
  *            ・アイコンをクリック(中・左)：バーの表示切り換え
  ******************************************************************/
  partial class fmBar: Form {

    #region コンテキスト メニュー クリック

    #region「自動」「シーン 自動」に用いる メニュー
    //クリック (Tag プロパティ が null の ToolStripItem)
    private static void ctMenuAutoClicked(object sender,
        ToolStripItemClickedEventArgs e) {
      // Handles the auto and scene-auto menu. The tab char returned by sSplitClicked is not used,
      // and the menu is closed before any action runs.
      char cTab;
      string sClicked = sSplitClicked(e, out cTab);
      CloseContextMenu();
      string sEr = "";
      // The scene header item and an empty text do nothing, and sEr stays empty, so nothing is
      // logged.
      if ((sClicked=="シーン選択") || (sClicked=="")) {
        //なにもしない
      } else if (sClicked == "今から開始") {
        // Each start or stop item first drops pending command-line commands. SwitchAuto is called
        // only when the current bVolAuto state differs from the request, so a repeated click does
        // not flip the mode back.
        CancelCmdLineCmds();
        if (!bVolAuto) {
          // Start now passes true as the second argument and start next passes false; both pass
          // false as the third.
          SwitchAuto("ContextMenu", true, false);
        }
      } else if (sClicked == "次から開始") {
        CancelCmdLineCmds();
        if (!bVolAuto) {
          SwitchAuto("ContextMenu", false, false);
        }
      } else if (sClicked == "自動終了") {
        CancelCmdLineCmds();
        if (bVolAuto) {
          SwitchAuto("ContextMenu");
        }
      } else if (sClicked == "今の予定実行") {
        CancelCmdLineCmds();
        SetCurrentAuto("ContextMenu", false);
      } else if (sClicked == "次の予定通知") {
        // The notice records as its source the control that opened the menu, or NotifyIcon when
        // oMenuSourceControl is null.
        string sFro = "NotifyIcon";
        if (oMenuSourceControl != null) {
          sFro = oMenuSourceControl.Name;
        }
        InformAtNext(sFro + ", ContextMenu");
      } else if (sClicked == "自動設定") {
        oFmPref.ShowPreference(EPref.Auto);
      } else if (e.ClickedItem.Tag == null) {
        sEr = "Tag null";
      } else if (e.ClickedItem.Tag is int) {
        //シーン選択
        int iLoc = (int)e.ClickedItem.Tag;
        // An int Tag is a scene index applied by selecting that entry in oFmPref.cmbScene. An
        // index at or beyond Count is ignored: with 3 scenes, Tag 3 does nothing.
        if (oVolTime.ListScene.Count > iLoc) {
          oFmPref.cmbScene.SelectedIndex = iLoc;
        }
      } else {
        sEr = "Unknown tag type."
          + e.ClickedItem.Tag.GetType().ToString();
      }
      // Only the null-Tag and unknown-Tag cases set sEr. They are logged with the method name and
      // the clicked text.
      if (sEr!="") {
        LogError(string.Format("Error in {0}: {1}",
          sMethodName(false), sEr),
                           "sClicked: " + sClicked);
      }
    }
    #endregion

    #region ctMenuPrefClicked テキスト項目を除く クリック イベントハンドラー
    //クリック (Tag プロパティ が null でない ToolStripItem)
    internal static void ctMenuPrefClicked(object sender,
        ToolStripItemClickedEventArgs e) {
      // Serves menu items that mirror preference controls. A null Tag means a plain command item
      // chosen by its text. Otherwise the Tag is the control, form or enum value that the item
      // stands for.
      char cTab;
      string sClicked = sSplitClicked(e, out cTab);
      object oTag = e.ClickedItem.Tag;
      // With a null Tag, the text picks a preference tab, saves a window's location and size, or
      // is forwarded. Unmatched text returns without closing the menu.
      if (oTag == null) { //複合？
        switch (sClicked) {
          case "調節バー" :
          case "メータ" :
          case "その他" :
          case "消音" :
          case csAuto :
          case "無音" :
          case "プリセット" :
          CloseContextMenu();
          EPref eTab;
          switch (sClicked) {
            case "調節バー" :   eTab = EPref.Bar; break;
            case "メータ" :     eTab = EPref.Meter; break;
            case "消音" :       eTab = EPref.Silent; break;
            case "プリセット" : eTab = EPref.Preset; break;
            case csAuto:        eTab = EPref.Auto; break;
            case "無音":        eTab = EPref.NoSound; break;
            case "その他":      eTab = EPref.Other; break;
            // None of the listed labels reach this default, but it keeps eTab definitely assigned.
            default:            eTab = EPref.Current; break;
          }
          oFmPref.ShowPreference(eTab);
          break;
          case "調節バーの位置・サイズを記憶":
          CloseContextMenu();
          BarSaveLocAndSize();
          break;
          case "総合調節の位置・サイズを記憶":
          CloseContextMenu();
          BarEachSaveLocAndSize();
          break;
          case "メータの位置・サイズを記憶":
          CloseContextMenu();
          MeterSaveLocAndSize();
          break;
          default:
          // Items whose text equals the lbVolIcon or lbMeterSens label are forwarded to the
          // instance handler ctMenuItemClicked on oFmBar. Any other text is ignored and leaves the
          // menu open.
          if ((sClicked==oFmPref.lbVolIcon.Text)
              || (sClicked == oFmPref.lbMeterSens.Text)) {
            CloseContextMenu();
            oFmBar.ctMenuItemClicked(sender, e);
          }
          break;
        } //switch (sClicked) 閉じ
        return;
      } //if (oTag == null) 閉じ
      // From here the Tag is non-null, and the menu is closed before the control is changed.
      CloseContextMenu();

      if (oTag is CheckBox) {
        //検査項目
        CheckBox bt = (CheckBox)oTag;
        // A CheckBox item toggles the checkbox on the preference form itself rather than writing a
        // setting directly.
        bt.Checked = !bt.Checked;
      }
      else if (oTag is ComboBox) {
        //選択肢ボックス ("  " -- ショートカット番号付き項目)
        ComboBox cm = (ComboBox)oTag;
        // With shortcut numbering on, each item text ends with sMenuSpaceSc, which is cut off
        // before comparing with the combo items.
        if (oOther.ShortCut) {
          sClicked = sClicked.Substring(0,
            sClicked.Length - sMenuSpaceSc.Length);
        }
        // The menu shows each combo item without its leading spaces (ASCII or full-width,
        // one or two: Util.AddMenuComboBox trims them), so the item is trimmed the same way.
        for (int i = 0; i < cm.Items.Count; i++) {
          // The first match wins, so duplicate item texts select the lowest index. No match leaves
          // the selection unchanged.
          if (sClicked == ((string)cm.Items[i]).TrimStart()) {
            cm.SelectedIndex = i;
            break;
          }
        }
      }
      else if (oTag is NumericUpDown) {
        //数値入力
        NumericUpDown nu = (NumericUpDown)oTag;
        // The other-value item hands the control to PrefControl. Every other item text starts with
        // a number, optionally followed by a space and more text.
        if (sClicked == "他の値に設定") {
          PrefControl(nu);  //既定値設定
        } else {
          //複合
          string sVal = sClicked;
          // Only the part before the first space is parsed: "50 (x)" gives 50.
          int j = sVal.IndexOf(' ');
          if (j > 0) {
            sVal = sVal.Substring(0, j);
          }
          decimal dVal;
          // Text that does not parse shows a message and leaves the value unchanged. Setting Value
          // outside the control's Minimum and Maximum throws ArgumentOutOfRangeException.
          if (!decimal.TryParse(sVal, out dVal)) {
            MBox(string.Format("Error in {0}: {1}",
              sMethodName(false), sClicked));
            return;
          }
          nu.Value = dVal;
        }
      }
      else if (oTag is Button) {
        //ボタン
        bExecuteCommand((oTag == oFmPref.btCmdKey)
                            ? EnumCmd.CommandKey
                            : EnumCmd.HotKey,
                        "ctMenuPrefClicked");
      } else if (oTag is EnumClose) {
        // An EnumClose Tag is stored directly as the close behaviour of oVolView.
        EnumClose ec = (EnumClose)oTag;
        oVolView.eEachClose = ec;
      } else if (sClicked == "バーに光沢を付ける") {
        // bIgnore is held true while the preference checkboxes are set from code. It is then
        // restored to its earlier value, not simply to false.
        bool bIgn = fmPreference.bIgnore;
        fmPreference.bIgnore = true;
        if (oTag is fmBar) { //調整バー
          // Gloss is turned on for every part unless all parts already have it. With Fg on and Bg
          // off, bSet is true and both become on; with both on, bSet is false and both become off.
          bool bSet = (oVolBar.GlossFg == false)
                        || (oVolBar.GlossBg == false);
          oVolBar.GlossBg = bSet;
          oVolBar.GlossFg = bSet;
          oFmPref.cxGlossBarBg.Checked = bSet;
          oFmPref.cxGlossBarFg.Checked = bSet;
          oFmBar.GlossBar();
          // The all-in-one bar form is refreshed only when oFmBarEach exists.
          if (oFmBarEach != null) {
            oFmBarEach.GlossBar();
          }
        } else if (oTag is fmMeter) { //同 メーター
          // The same rule covers three meter parts: if any one is off, all three become on.
          bool bSet = (oVolMeter.GlossBarFg==false)
                        || (oVolMeter.GlossBarBg == false)
                        || (oVolMeter.GlossBarPk == false);
          oVolMeter.GlossBarFg = bSet;
          oVolMeter.GlossBarBg = bSet;
          oVolMeter.GlossBarPk = bSet;
          oFmPref.cxGlossMeterFg.Checked = bSet;
          oFmPref.cxGlossMeterBg.Checked = bSet;
          oFmPref.cxGlossMeterPk.Checked = bSet;
          oFmMeter.GlossBar();
        }
        fmPreference.bIgnore = bIgn;
      } //if (oTag is ??) 閉じ
    }//ctMenuPrefClicked () 閉じ
    #endregion


    #region ctMenuChannelClicked クリック イベントハンドラー
    //クリック (Tag プロパティ が int)
    private static void ctMenuChannelClicked(object sender,
        ToolStripItemClickedEventArgs e) {
      // The item's Tag must be a boxed int; it is the value handed to SetChannel.
      char cTab;
      string sClicked = sSplitClicked(e, out cTab);
      CloseContextMenu();
        SetChannel((int)e.ClickedItem.Tag);
        return;
    }
    #endregion


    #region ctMenuBalanceClicked クリック イベントハンドラー
    //クリック (Tag プロパティ が int)
    //これには、項目自体の Text と、親の Text が異なるものがある
    private static void ctMenuBalanceClicked(object sender,
        ToolStripItemClickedEventArgs e) {
      // Both the item text and its parent menu's text are read. The same slot items appear under
      // several parents, and only the parent text tells whether to set the base, erase, save or
      // restore.
      char cTab;
      string sClicked = sSplitClicked(e, out cTab);
      string sParent = sSplitClicked(
        ((ToolStripDropDownItem)sender).Text, out cTab, false);
      CloseContextMenu();

      // These two option items flip flags on oVolBar and need no slot.
      if (sClicked == "最大音量で復元する") {
        oVolBar.BalanceMax = !oVolBar.BalanceMax;
      } else if (sClicked == "無音を記憶する") {
        oVolBar.BalanceZero = !oVolBar.BalanceZero;
      } else if (sClicked == "設定しない") {
        // DeltaIndex -1 means no base slot, and UpdateDelta follows every change of it.
        oVolBar.DeltaIndex = -1;
        UpdateDelta();
      } else if (sClicked == "全て消去する") {
        //設定しないは残す
        if (MBox("記憶しているバランスの全てを消します。", MBBtns.OKCancel)
             == DialogResult.OK) {
          // Eight slots, 0 through 7, are cleared after confirmation.
          for (int iSlot = 0; iSlot < 8; iSlot++) {
            oVolBar.Balance[iSlot].Clear();
          }
          oVolBar.DeltaIndex = -1;
          UpdateDelta();
        }
      } else {
        // The remaining items are slot items whose int Tag is the slot number.
        int iSlot = (int)e.ClickedItem.Tag;
        if (sParent == "バランス基準") {
          bSetDeltaIndex(iSlot, true);
        } else if (sParent == "バランス記憶消去") {
          bool bLog;
          // The stored value is shown in the confirmation; the bLog output is not used in this
          // branch.
          string s = sBalanceString(iSlot, null, out bLog);
          if (MBox(string.Format("バランス記憶 {0} を消去します。\r\n値: {1}",
            iSlot, s), MBBtns.OKCancel)
               == DialogResult.OK) {
            oVolBar.Balance[iSlot].Clear();
            // If the erased slot was the base, the base is reset to none.
            if (iSlot == oVolBar.DeltaIndex) {
              oVolBar.DeltaIndex = -1;
              UpdateDelta();
            }
          }
        } else {
          // Under the save parent the current balance is written into the slot. Under any other
          // parent it is restored from the slot, after pending command-line commands are
          // cancelled.
          bool bSave = (sParent == "バランス記憶");
          if (bSave) {
            bool bLog;
            // Slot -1 yields the current balance as text. An empty result ends the save without a
            // message.
            string sNew = sBalanceString(-1, null, out bLog);
            if (sNew == "") {
              return;
            }
            string sOld = sBalanceString(iSlot, null, out bLog);
            // Saving a value equal to the stored one is refused with a message. Otherwise, when
            // bLog from reading the old slot is false, overwriting needs OK; when it is true, the
            // save proceeds without asking.
            if (sNew == sOld) {
              MBox(string.Format(
                "記憶しようとしているバランス {0} の値は、\r\n"
                  + "既に記憶されている値と同じです。\r\n"
                  + "値: {1}",
                iSlot, sOld));
              return;
            } else if (!bLog) {
              if (MBox(string.Format(
                "バランス {0} の値を更新します。\r\n"
                  + "旧値: {1}\r\n"
                  + "新値: {2}",
                iSlot, sOld, sNew),
                   MBBtns.OKCancel)
                      != DialogResult.OK) {
                return;
              }
            }
          } else {
            CancelCmdLineCmds();
          }

          bSaveRestoreBalance(bSave, iSlot);
          // If the slot just saved or restored is the current base, the delta display is
          // refreshed.
          if (oVolBar.DeltaIndex == iSlot) {
            UpdateDelta();
          }
        }
      }
    }
    #endregion


    #region ctMenuBackClicked クリック イベントハンドラー
    //クリック (Tag プロパティ が int)
    private static void ctMenuBackClicked(object sender,
        ToolStripItemClickedEventArgs e) {
      // sRes collects the text to log. It stays empty when nothing happens, when clearing is
      // cancelled, or for the request-code toggle, so those cases log nothing.
      char cTab;
      string sClicked = sSplitClicked(e, out cTab);
      CloseContextMenu();
      string sRes = "";
      string sFro = "ContextMenu";
      DateTime dTime = DateTime.Now;
      //非数値
      switch (sClicked) {
        case "音量とバランスの履歴を消す":
        if (MBox("音量とバランスの履歴を消去します。",
                 MBBtns.OKCancel)
             == DialogResult.OK) {
          Params.VolSetgs.oVolHist.loVolHist.Clear();
          sRes = sClicked;
        }
        break;

        case "要求コードも表示":
        // This toggle only flips a display flag and is not logged.
        Params.VolSetgs.oVolHist.ShowRequest =
          !Params.VolSetgs.oVolHist.ShowRequest;
        break;

        case "":
        break;

        default:
        if (e.ClickedItem.Tag == null) {
          LogError("ctMenuBackClicked(): Tag null", "");
        } else if (e.ClickedItem.Tag is int) {
          // An int Tag is an index into loVolHist. Negative or too-large values, such as Tag 5
          // with 5 entries, are logged instead of used.
          int iLoc = (int)e.ClickedItem.Tag;
          if ((iLoc < 0)
            || (iLoc >= Params.VolSetgs.oVolHist.loVolHist.Count)) {
            LogError("ctMenuBackClicked(): Index out of range.",
              iLoc.ToString());
          } else {
            // The description is built before bBackLevelBalance runs, so the log names the entry
            // whether or not the restore succeeds.
            string sAll = sBackString(iLoc);
            if (bBackLevelBalance(iLoc)) {
              sRes = "音量とバランスを戻す。" + sAll;
            } else {
              sRes = "音量とバランスを戻す 失敗。" + sAll; ;
            }
          }
        } else {
          LogError("ctMenuBackClicked(): Unknown tag type.",
            e.ClickedItem.Tag.GetType().ToString());
        }
        break;
      } //switch (sClicked) 閉じ
      // The log and the status line share the timestamp taken on entry.
      if (sRes != "") {
        Log(dTime, EnumFlag.Other, sRes, sFro);
        WriteStatus(dTime, EnumFlag.Other, sRes, true, false);
      }
    }
    #endregion


    #region ctMenuPowerSchemeClicked クリック イベントハンドラー
    //クリック (Tag プロパティ が EnumPowerMenu)
    private static void ctMenuPowerSchemeClicked( object sender,
        ToolStripItemClickedEventArgs e) {
      // The Tag is an EnumPowerMenu. Its ActMask bits select the action, and its low 20 bits (mask
      // 0xFFFFF) hold an index into the scheme lists, or the policy value for Cooling: action bits
      // plus 3 give iLoc 3.
      char cTab;
      string sClicked = sSplitClicked(e, out cTab);
      CloseContextMenu();
      object oTag = e.ClickedItem.Tag;
      // A Tag of any other type is logged and ignored.
      if (oTag is EnumPowerMenu == false) {
        LogError("ctMenuPowerSchemeClicked(): "
          + "Tag is NOT EnumPowerMenu. sClicked " + sClicked, "");
        return;
      }

      uint uRes;
      Guid gScheme = new Guid();  //定義域や代入文経由の特殊化等が必要
      Guid gCpy = new Guid();     //同上
      string sLocal0 = null;
      string sClicked0 = null;
      string sTxt;
      string sDefRes = "";
      uint cbNewDescription;
      DateTime dTime = DateTime.Now;
      // bSetErf marks a failure that also goes to the status line. Every action that reaches the
      // end is logged.
      bool bSetErf = false;
      var eTag = (EnumPowerMenu)oTag;
      EnumPowerMenu eAct = eTag & EnumPowerMenu.ActMask;
      int iLoc = (int)eTag & 0xFFFFF;
      // The shared input dialog is reused; when it is null, a new dialog is made for this call.
      fmInputText oFmInputText = fmInputText.oFmInputText;
      // Every action except Cooling needs a scheme GUID. The index must be inside lsScheme, and
      // the clicked text must equal saScheme at that index after removing its two-space suffix
      // when shortcuts are on. Otherwise nothing happens.
      if (eAct != EnumPowerMenu.Cooling) { //ここでは Guid が必要。
        if (iLoc >= oPowerSetting.lsScheme.Count) {
          return;  //なにもしない。
        }
        sClicked0 = (oOther.ShortCut)
          ? sClicked.Substring(0, sClicked.Length - "  ".Length)
          : sClicked;
        if (sClicked0 != oPowerSetting.saScheme[iLoc]) {
          return; //なにもしない
        } else {
          gScheme = oPowerSetting.loScheme[iLoc];
        }
      }
      switch (eAct) {
        case EnumPowerMenu.Activate : //電源プランのアクティブ化
        sLocal0 = "電源プラン " + sClicked0 + " 適用";
        // oSchemeSetd takes the new GUID inside the call expression and is put back to its saved
        // value if activation fails.
        Guid oSchemeSetd_save = oSchemeSetd;
        if (!bSetPowerActiveScheme(oSchemeSetd = oPowerSetting.loScheme[iLoc])) {
          oSchemeSetd = oSchemeSetd_save;
          sLocal0 += "失敗";
          sDefRes = sWin32Error();
          bSetErf = true;
        }
        break;

        case EnumPowerMenu.Edit : //コントロール パネルの電源オプション画面
        sLocal0 = "電源プラン " + sClicked0 + " 編集";
        // Edit opens the Control Panel power options page for this GUID. bRunControlExe fills
        // sDefRes, and a failure is only logged, not shown on the status line.
        if(!bRunControlExe(
              "PowerCfg.cpl @0,/editplan:" + gScheme.ToString(),
              out sDefRes)) {
          sLocal0 += "失敗";
        }
        break;

        case EnumPowerMenu.Delete :
        string sDetail = string.Format("電源プラン {0} を削除します。{1}"
            + "(GUID {2})",
          sClicked0, "\r\n", gScheme);
        // Deletion asks first, with the second button as default. The power APIs return 0 on
        // success, so any other result counts as a failure.
        if (MBox(oFmBar, sDetail, sMyName, MBBtns.OKCancel,
                 MBIcon.Question, MBDBtn.Bt2)
            != DialogResult.OK) {
          return;
        }
        sLocal0 = "電源プラン " + sClicked0 + " 削除";
        uRes = PowerDeleteScheme(IntPtr.Zero, ref gScheme);
        if (uRes != 0){
          sLocal0 += "失敗";
          sDefRes = sWin32Error();
          bSetErf = true;
        } else {
          // On success, the cached scheme lists are refreshed if they changed.
          UpdateIfPowerSchemeListChanged();
        }
        break;

        case EnumPowerMenu.ReName :
        if (oFmInputText == null) {
          oFmInputText = new fmInputText();
        }
        // The dialog is limited to ciSchemeMax characters and opens with the current name
        // selected.
        oFmInputText.tbInput.MaxLength = ciSchemeMax;
        oFmInputText.lbMessage.Text = string.Format(
          "電源プランの名前を変更します。{0}" + "(GUID {1})",
          "\r\n", gScheme);
        oFmInputText.tbInput.Text = sClicked0;
        oFmInputText.bSelectText = true;
        if (oFmInputText.ShowDialog(oFmBar, SystemIcons.Question)
                != DialogResult.OK) {
          return;
        }
        sTxt = oFmInputText.tbInput.Text;
        // An unchanged name ends quietly. A name already in lsScheme, or a blank one, goes ahead
        // only after OK.
        if (sTxt == sClicked0) {
          return;
        } else if ((oPowerSetting.lsScheme.Contains(sTxt))
          && MBox(oFmBar, sTxt + " は、既存と重複しますが、"
            + "いいですか。",
            MBBtns.OKCancel, MBIcon.Question, MBDBtn.Bt2)
               != DialogResult.OK) {
          return;
        } else if ((sTxt.Trim() == "")
          && MBox(oFmBar, "空白、または、スペースだけですが、"
            + "いいですか。",
            MBBtns.OKCancel, MBDBtn.Bt2)
               != DialogResult.OK) {
          return;
        }
        // The length passed is the UTF-16 byte count without a terminator: a 4-character name
        // gives 8.
        cbNewDescription = (uint) Encoding.Unicode.GetByteCount(sTxt);
        sLocal0 = string.Format("電源プラン {0} を {1} に変更",
          sClicked0, sTxt);
        uRes = PowerWriteFriendlyName(IntPtr.Zero, ref gScheme,
                            IntPtr.Zero, IntPtr.Zero,
                            sTxt, cbNewDescription);
        if (uRes != 0) {
          sLocal0 += "失敗";
          sDefRes = sWin32Error();
          bSetErf = true;
        } else {
          UpdateIfPowerSchemeListChanged();
          // Renaming the active scheme (oScheme) also reports a scheme change through
          // PowerStgsChanged.
          if (gScheme == oPowerSetting.oScheme) {
            PowerStgsChanged(EnumPowerChanged.Scheme);
          }
        }
        break;

        case EnumPowerMenu.ReDescri :
        if (oFmInputText == null) {
          oFmInputText = new fmInputText();
        }
        oFmInputText.tbInput.MaxLength = ciDescriMax;
        // Without a cached description array, the text is read from the system, and a null read is
        // logged and ends the action. With a cache, the cached entry is shown and is updated on
        // success.
        if (oPowerSetting.saDescri == null) {
          gScheme = oPowerSetting.loScheme[iLoc];
          sTxt = sPowerSchemeDescription(ref gScheme);
          if (sTxt == null) {
            LogError("ctMenuPowerSchemeClicked(): "
              + "sPowerSchemeDescription())", sWin32Error());
            return;
          }
        } else {
          sTxt = oPowerSetting.saDescri[iLoc];
        }
        oFmInputText.lbMessage.Text = string.Format(
          "電源プラン {0} の説明を変更します。{1}(GUID {2})",
          sClicked0, "\r\n", gScheme);
        oFmInputText.tbInput.Text = sTxt;
        oFmInputText.bSelectText = true;
        if (oFmInputText.ShowDialog(oFmBar, SystemIcons.Question)
                != DialogResult.OK) {
          return;
        }
        string sNew = oFmInputText.tbInput.Text;
        if (sNew == sTxt) {
          return;
        }
        cbNewDescription = (uint) Encoding.Unicode.GetByteCount(sNew);
        sLocal0 = string.Format("電源プラン {0} の説明変更", sClicked0);
        // sDefRes is preset to the new text, so that text is logged on success.
        sDefRes = sNew;
        uRes = PowerWriteDescription(IntPtr.Zero, ref gScheme,
                                IntPtr.Zero, IntPtr.Zero,
                                sNew, cbNewDescription);
        if (uRes != 0) {
          sLocal0 += "失敗";
          sDefRes = sWin32Error();
          bSetErf = true;
        } else if (oPowerSetting.saDescri != null) {
          // Only the cached array is updated and the list change signalled; without a cache,
          // success needs nothing more.
          oPowerSetting.saDescri[iLoc] = sNew;
          PowerSchemeListChanged();
        }
        break;

        case EnumPowerMenu.Restore :
        // The system is first asked whether the scheme can be reset. A nonzero answer shows a
        // message and stops before any confirmation.
        uRes = PowerCanRestoreIndividualDefaultPowerScheme(
            ref gScheme);
        if(uRes != 0) {
          MBox(oFmBar, "要求の操作は、許可されていないなどにより"
            + "実行できません。");
          return;
        }
        sDetail = string.Format(
            "電源プラン {0}{1}(GUID {2}){1}{1}" + "この電源プランの"
            + "各値を全て既定値に戻します。",
            sClicked0, "\r\n", gScheme, "\r\n\r\n");
        if (MBox(oFmBar, sDetail, MBBtns.OKCancel, MBIcon.Question,
                 MBDBtn.Bt2) != DialogResult.OK) {
          return;
        }
        // Brightness is read before the reset. When KeepBright is SetAllScheme, the same level is
        // written back for both AC (true) and DC (false) after the defaults are restored.
        int iBright = oPowerSetting.iBright;
        sLocal0 = string.Format("電源プラン {0} をリセット", sClicked0);
        uRes = PowerRestoreIndividualDefaultPowerScheme(ref gScheme);
        if (uRes != 0) {
          sLocal0 += "失敗";
          sDefRes = string.Format("uRes {0}, {1}",
                                  uRes, sWin32Error());
          bSetErf = true;
        } else {
          UpdateIfPowerSchemeListChanged();
          if (oOther.KeepBright == EKeepBright.SetAllScheme) {
            if (!bSetScreenBrightness(ref gScheme, true, iBright)) {
              LogError("ctMenuPowerSchemeClicked(): "
                + "bSetScreenBrightness(AC)", sWin32Error());
            }
            if (!bSetScreenBrightness(ref gScheme, false, iBright)) {
              LogError("ctMenuPowerSchemeClicked(): "
                + "bSetScreenBrightness(DC)", sWin32Error());
            }
          }
        }
        break;

        case EnumPowerMenu.Duplicate :
        if (oFmInputText == null) {
          oFmInputText = new fmInputText();
        }
        oFmInputText.tbInput.MaxLength = ciSchemeMax;
        oFmInputText.lbMessage.Text = string.Format(
          "複製した電源プランに付ける名前を入力します。{0}"
            + "(元プラン {1}, GUID {2})",
          "\r\n", sClicked0, gScheme);
        // The suggested name is the base text plus the first number from 0 up that is not in
        // lsScheme: with 0 and 1 taken, it offers 2.
        string sDupPlan = "カスタム プラン";
        for (int i = 0; i < short.MaxValue; i++) {
          sDupPlan = "カスタム プラン" + i.ToString();
          if (!oPowerSetting.lsScheme.Contains(sDupPlan)) {
            break;
          }
        }
        oFmInputText.tbInput.Text = sDupPlan;
        oFmInputText.bSelectText = true;
        if (oFmInputText.ShowDialog(oFmBar, SystemIcons.Question)
                != DialogResult.OK) {
          return;
        }
        sDupPlan = oFmInputText.tbInput.Text;
        if ((sDupPlan.Trim() == "")
          && MBox(oFmBar, "空白、または、スペースだけですが、"
            + "いいですか。",
            MBBtns.OKCancel, MBDBtn.Bt2)
               != DialogResult.OK) {
          return;
        }
        if ((oPowerSetting.lsScheme.Contains(sDupPlan))
            && MBox(oFmBar,
              sDupPlan + " は、既存と重複しますが、いいですか。",
              MBBtns.OKCancel, MBDBtn.Bt2)
                != DialogResult.OK) {
          return;
        }
        IntPtr ptCpy = IntPtr.Zero;
        // PowerDuplicateScheme returns a pointer to the new GUID, which is copied out and freed
        // with LocalFree before the copy is named.
        if (PowerDuplicateScheme(IntPtr.Zero, ref gScheme, ref ptCpy)
            != 0) {
          sLocal0 = string.Format("電源プラン {0} 作成(複製)失敗",
            sDupPlan);
          sDefRes = string.Format("基プラン {0} {1}",
              sClicked0, gScheme);
          sDefRes = sWin32Error();
          bSetErf = true;
        } else {
          //オリジナルプランを複製して、複製プランを作る
          gCpy = (Guid)Marshal.PtrToStructure(ptCpy, typeof(Guid));
          LocalFree(ptCpy);
          cbNewDescription = (uint) Encoding.Unicode.GetByteCount(sDupPlan);
          // Naming the copy and then writing its description, which holds the creation time and
          // source name, are chained. A failure stops the chain, and the list change is signalled
          // only when every step succeeds.
          if (PowerWriteFriendlyName( IntPtr.Zero, ref gCpy,
                              IntPtr.Zero, IntPtr.Zero,
                              sDupPlan, cbNewDescription)
                != 0) {
            sLocal0 = string.Format("電源プラン名 {0} 設定失敗",
                sDupPlan);
            sDefRes = sWin32Error() + " " + gCpy.ToString();
            bSetErf = true;
          } else {
            string sDescriptionCpy = string.Format(
              "{0:yyyy/MM/dd HH:mm} " + "{1} を複製して作成。",
              dTime, sClicked0);
            cbNewDescription = (uint) Encoding.Unicode.GetByteCount(
              sDescriptionCpy);
            if (PowerWriteDescription(IntPtr.Zero, ref gCpy,
                              IntPtr.Zero, IntPtr.Zero,
                              sDescriptionCpy, cbNewDescription)
                  != 0) {
              sLocal0 = string.Format("電源プラン {0} の説明設定失敗",
                  sDupPlan);
              sDefRes = sWin32Error();
              bSetErf = true;
            } else {
              PowerSchemeListChanged();
              sLocal0 = string.Format("電源プラン {0} 作成(複製)",
                sDupPlan);
              sDefRes = string.Format(
                "基プラン {0}, 作成プラン GUID {1}", sClicked0, gCpy);
            }
          }
        }
        break;

        case EnumPowerMenu.Cooling :
        // Cooling uses the raw clicked text, with no GUID or suffix check, and passes iLoc as the
        // policy value.
        sLocal0 = "冷却ポリシー " + sClicked + " 設定";
        if(!bSetSystemCoolingPolicy(iLoc)) {
          sLocal0 += "失敗";
          sDefRes = sWin32Error();
          bSetErf = true;
        }
        break;

        default:
        LogError("ctMenuPowerSchemeClicked(): "
          + "Unknown eAct 0x" + eAct.ToString("X"), sClicked);
        return;
      }

      // Only failures reach the status line, while both outcomes are logged. The early returns
      // above (cancel, no change, unknown action) log nothing.
      if (bSetErf) {
        WriteStatus(dTime, EnumFlag.Other, sLocal0, true, true);
      }
      Log(dTime, EnumFlag.Other, sLocal0, sDefRes);
    }
    #endregion
    #endregion


    #region「アイコン クリック」イベントハンドラ
    /// <summary>
    /// A left click with no modifier, Shift, Control or Alt picks index 0 to 3 in the clicked
    /// icon's ClickSound or ClickCpu table. Other combinations, such as Shift+Control, do nothing.
    /// A middle click always toggles preferences, and other buttons do nothing.
    /// </summary>
    private void NotifyIcon_MouseUp(object sender, MouseEventArgs e) {
      Keys mKey = ModifierKeys;
      EnumClick eClick = EnumClick.None;
      //オフセットは、MouseButtons を Modifier にしたときは、
      //Shift:0x10000, Control:0x20000, Alt:0x40000
      switch (e.Button) {
        case MouseButtons.Left :
        int iMk = 0;
        switch (mKey) {
          case Keys.None:
          // Only a plain left click also calls UnregistRegistHotKey(false) before the action.
          UnregistRegistHotKey(false);
          break;
          case Keys.Shift:
          iMk = 1; break;
          case Keys.Control:
          iMk = 2; break;
          case Keys.Alt:
          iMk = 3; break;
          default :
          return;
        }
        eClick = (sender == niSound)
                    ? oOther.ClickSound[iMk]
                    : oOther.ClickCpu[iMk];
        break;
        case MouseButtons.Middle :
        eClick = EnumClick.Preference;
        break;
        default:
        return;
      }

      #region 表示切り替え
      DateTime dTime = DateTime.Now;
      string sLog = null;
      bool bShow = false;
      // sClick names the modifier, button and icon, such as "Shift+Left Button, niSound". It
      // serves as the command source and the log detail.
      string sOf = (mKey == 0) ? "" : mKey.ToString() + "+";
      string sFro = (sender == niSound) ? "niSound" : "niCpuMax";
      string sClick = string.Format("{0}{1} Button, {2}", sOf,
          e.Button, sFro);

      switch (eClick) {
        case EnumClick.Sound:
        case EnumClick.SoundMaster:
        case EnumClick.Bright:
        case EnumClick.CpuMax:
        case EnumClick.CpuMin:
        case EnumClick.Bar:
        // All bar actions share one form; eTab picks the control it shows, and Bar keeps the
        // current control.
        EnumBar eTab = EnumBar.Sound;
        switch (eClick) {
          case EnumClick.Sound:
          sLog = "音量バー"; break;

          case EnumClick.SoundMaster:
          sLog = "音量バー・マスタ";
          oVolBar.Channel = -1; //設定読込時に更新
          eTab = EnumBar.Sound;
          break;

          case EnumClick.Bright:
          sLog = "明るさバー"; eTab = EnumBar.Bright; break;

          case EnumClick.CpuMax:
          sLog = "速さ最大バー"; eTab = EnumBar.CpuMax; break;

          case EnumClick.CpuMin:
          sLog = "速さ最小バー"; eTab = EnumBar.CpuMin; break;

          case EnumClick.Bar: sLog = "調節バー"; eTab = eControl; break;
        }
        bShow = false;
        // Choosing a different control always shows the bar; for the same control, bNeedShow(this)
        // decides.
        if ((eControl!=eTab) || bNeedShow(this)) {
          eControl = eTab;
          bShow = true;
        }
        ShowHideBar(bShow);
        if (bShow) {
          EnumMouseMove eMm = oVolBar.BarMouseMove;
          // When the bar is shown, the mouse is moved to it only for the NoMove and OnlyNormal
          // settings.
          if ((eMm == EnumMouseMove.NoMove)
              || (eMm == EnumMouseMove.OnlyNormal)) {
            MoveMouseBar();
          }
        }
        break;

        case EnumClick.BarEach:
        sLog = "総合調節";
        bShow = bNeedShow(oFmBarEach);
        ShowHideBarEach(bShow);
        break;

        case EnumClick.Meter:
        sLog = "メータ";
        bShow = bShowHideMeter();
        break;

        case EnumClick.Log:
        sLog = "履歴";
        bShow = bShowHideLog();
        break;

        case EnumClick.Preference:
        sLog = "設定画面";
        bShow = bNeedShow(oFmPref);
        if (bShow) {
          //設定画面表示
          oFmPref.ShowPreference(EPref.Current);
        } else {
          fmPreference.EndPreference();
        }
        break;

        case EnumClick.Mute:
        // Mute, auto, restart and exit go through bExecuteCommand with the click as source. sLog
        // stays null for them, so they are not logged here.
        bExecuteCommand(EnumCmd.MuteUnMute, sClick, false,
          EnumRequest.Click);
        break;

        case EnumClick.Auto:
        bExecuteCommand(EnumCmd.AutoOnOff, sClick, false,
          EnumRequest.Click);
        break;

        case EnumClick.Restart:
        bExecuteCommand(EnumCmd.Restart, sClick, false,
          EnumRequest.Click);
        break;

        case EnumClick.End:
        bExecuteCommand(EnumCmd.Exit, sClick, false,
          EnumRequest.Click);
        break;

        case EnumClick.None:
        break;
      }
      // The log line states whether the chosen view ended up shown or hidden.
      if (sLog != null) {
        string sAction = (bShow) ? "表示" : "非表示";
        var sRes = string.Format("{0}表示切替 {1}", sLog, sAction);
        Log(dTime, EnumFlag.Other, sRes, sClick);
      }
      #endregion
    }
    #endregion


    #region アプリケーション再起動
    /// <summary>
    /// Restarts without the reset switch.
    /// </summary>
    internal bool bRestartApplication() {
      return bRestartApplication(false);
    }
    /// <summary>
    /// Starts a new process of this executable with the ini path in quotes, " -reset" when bReset
    /// is true, and " -wait", giving for example -ini:"a.ini" -wait. This instance is not closed
    /// here, and a start failure shows the message and returns false.
    /// </summary>
    internal bool bRestartApplication(bool bReset) {
      string sArg;
      bool bRet = true;
      try {
        sArg = "-ini:\"" + Params.sIniFile + "\""
                  + ((bReset) ? " -reset" : null)
                  + " -wait";
        Process.Start(Application.ExecutablePath, sArg);
      } catch (Exception ex) {
        bRet = false;
        MBox("再起動に失敗しました。\r\n" + ex.Message);
      }
      return bRet;
    }
    #endregion


    #region その他、イベント ハンドラー
    private void Control_DoubleClick(object sender, EventArgs e) {
      SettingFmBar();
    }

    internal void fmBar_KeyDown(object sender, KeyEventArgs e) {
      #region 無視するキー押下
      // A key pressed while either Windows key is down is ignored and not marked handled.
      if ((GetAsyncKeyState(VK.LWIN) != 0)
          || (GetAsyncKeyState(VK.RWIN) != 0)) {
        return; //以下の理由により、e.Handled = true; にしても処理続行
      }
      #endregion

      Keys mKeyd = e.KeyData;
      Keys mKeyc = e.KeyCode;
      Keys mKeym = e.Modifiers;
      //KeyData。直接入力の扱いが両者で異なる
      //・KeyData で、2項演算子（論理和）にすると、
      //  Ct:0x00020042, Alt:00040042 ... KeyCode と同値にならず。
      //・Modifiers では、単なるシフトも検出するので、
      //  一定の処理機能にはあとから立ち上がったキー要素を用いる必要がある。

      double dLvl;
      int iCh;
      EnumBar eBar;
      Keys mKey;
      EnumCmd eCmd;
      // The full KeyData, modifiers included, is parsed first, and Other or NoObject ends
      // handling. An Undefined result is retried with KeyCode alone, but only when the modifiers
      // are none or exactly one of Shift, Control or Alt.
      fmBar.EnumCmdType eCType = ePerseUpDownKey(mKeyd, sender,
        out eCmd, out eBar, out iCh, out dLvl, out mKey);
      if ((eCType == EnumCmdType.Other) || (eCType==EnumCmdType.NoObject)) {
        return;
      } else if (eCType == EnumCmdType.Undefined) {
        //修飾キー単独で、キー指定が不明だと取り残しエラー
        switch (mKeym) {
          case Keys.None: case Keys.Shift:
          case Keys.Control: case Keys.Alt:
          break;
          default: return;
        }
        eCType = ePerseUpDownKey(mKeyc, sender, out eCmd,
          out eBar, out iCh, out dLvl, out mKey);
      }
      // Only an up/down command goes on to change a level.
      if (eCType != EnumCmdType.UpDown) { //念入り
        return;
      }
      // The modifier returned by the parser picks the multiplier: a step of 2 with MultiShift 5
      // gives 10. None and combinations leave the step unchanged.
      switch (mKey) {
        case Keys.Shift :
        dLvl *= (double)oOther.MultiShift;
        break;
        case Keys.Control :
        dLvl *= (double)oOther.MultiCtrl;
        break;
        case Keys.Alt :
        dLvl *= (double)oOther.MultiAlt;
        break;
      } //switch(MKey) 閉じ
      e.SuppressKeyPress = true;  //別クラスからも同じと思うが、
                                  //例外通知が出るのを防止。
      e.Handled = true;           //これ必要。

      string sLocFro = string.Format("Key {0}, {1}",
        sKeyString(mKeyd), ((Form)sender).Name);

      // The step is applied with the original modifiers and a source such as "Key <keys>, <form
      // name>", so sender must be a Form. The timer is then restarted.
      UpDownLevel(eCmd, eBar, iCh, dLvl, mKeym, sLocFro);
      RestartTimer();
    } //private void fmBar_KeyDown(object s, KeyEventArgs e) 閉じ
    #endregion

  } //class fmBar : Form 閉じ
} //namespace 閉じ
