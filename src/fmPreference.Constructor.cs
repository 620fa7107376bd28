/*
 * Builds the preferences window: it lays out the designer controls, links the window to the bar
 * and meter windows, and fills every tab from the shared settings in Params.oSetgs. First it sets
 * up the parts that do not depend on stored values: DPI scaling, shared mouse-wheel and key hooks,
 * size limits, control groups and lookup tables. Then it raises bIgnore, copies each stored value
 * into its checkbox, combo box, numeric box or grid row, and enables or disables the dependent
 * controls to match. It lowers bIgnore only at the very end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.Diagnostics;
using System.Media;

using System.Linq;
using Library;
using CoreAudio;

namespace EeSilent
{
	internal partial class fmPreference : Form
	{
		/// <summary>
		/// Runs once per preferences window. Every step after InitializeComponent reads or changes
		/// designer-created controls, so that call must stay first.
		/// </summary>
		internal fmPreference()
		{
			InitializeComponent();
			// The DPI adjustment runs only when the bar form has DPI scaling switched on. The list
			// covers the tab control, the section headers and the four data grids.
			if (fmBar.DpiScaling)
			{
				SetDpis(new Control[]{tabControl, lbHeaderBar, lbHeaderMeter, lbHeaderSilent, lbHeaderPreset, lbHeaderAuto, lbHeaderNoSound, lbHeaderOther,
					dgvSilent, dgvPreset, dgvTime, dgvNoSound});
			}
			// Stores this instance, then caches the setting groups from Params.oSetgs so the
			// loading code below can reach each group through a short field.
			oFmPref = this;
			oVolBar = Params.oSetgs.oVolBar;
			oVolNum = Params.oSetgs.oVolNum;
			oVolView = Params.oSetgs.oVolView;
			oVolMeter = Params.oSetgs.oVolMeter;
			oVolTime = Params.oSetgs.oVolTime;
			oVolSilent = Params.oSetgs.oVolSilent;
			oNoSound = Params.oSetgs.oNoSound;
			oOther = Params.oSetgs.oOther;
			oPref = Params.oSetgs.oVolPreference;

			oTooltipA = fmBar.oTooltipA;

			// The callback runs once the color dialog has a window handle, and tags that handle
			// through Util.SetUSERDATA.
			colorDialog.OnSetHandle = () =>
			{
				Util.SetUSERDATA(colorDialog.Handle, 13);
			};

			// These hooks are assigned through the type names, so they are static. Every
			// NumericUpDownA and ComboBoxA then routes wheel and key events to this form's
			// handlers, and each assignment replaces the previous handler.
			NumericUpDownA.OnMouseWheelA = NudOnMouseWheel;
			ComboBoxA.OnMouseWheelA = CmbOnMouseWheel;
			ComboBoxA.OnKeyDownA = CmbOnKeyDown;

			MouseWheel += FmPreferenceMouseWheel;
			btAudioDevice.MouseWheel += btAudioDevice_MouseWheel;

			// Saves the designer size before the font is changed, for use as the minimum size.
			oMinimumSize = Size;
			// 上下のパネルのすぐ下がプロファイルのあるパネル
			// そのあたりの位置が最大値
			int ipBottom = int.MinValue;
			// Finds the lowest bottom edge among the four panels. Example: Height 600,
			// tpBar.Height 500 and a lowest panel bottom of 450 allow at most 600 - 500 + 450 =
			// 550 pixels. The width is capped at the current width.
			foreach (Panel pn in new Panel[]{pnBottom0, pnBottom6, pnBottom8, pnBottom2})
				ipBottom = Math.Max(ipBottom, pn.Bottom);
			MaximumSize = new Size(Width, Height - tpBar.Height + ipBottom);

			// A stored preference font replaces the designer font. The form starts fully
			// transparent.
			if (oPref.Font != null) Font = oPref.Font;
			Opacity = 0;
			// Each of these font buttons also sets a color when it is Shift-clicked, and the
			// tooltip tells the user so.
			foreach (Control ch in new Control[]{btStsFont, btVolLimitFont, btCursorFont, btMeterAxisFont, btIconFontMute, btIconFont})
			{
				toolTip.SetToolTip(ch, "Shift キーを押しながらクリックすると\r\n色を設定します。");
			}

			oFmBar = fmBar.oFmBar;

			// ボタンの配列
			oRbNumIcons = new RadioButton[]{rbI0, rbI1, rbI2, rbI3, rbI4, rbI5, rbI6, rbI7};
			// CPU最大時アイコンのボタンの配列
			oRbCpuMaxIcons = new RadioButton[]{rbIT0, rbIT1, rbIT2, rbIT3, rbIT4, rbIT5, rbIT6, rbIT7};
			// PictureBoxの配列
			oPbIcons = new PictureBox[]{pbIcon0, pbIcon1, pbIcon2, pbIcon3, pbIcon4, pbIcon5, pbIcon6, pbIconMute};
			// Labelの配列
			oLbIcons = new Label[]{lbIcon0, lbIcon1, lbIcon2, lbIcon3, lbIcon4, lbIcon5, lbIcon6, lbIconMute};
			// プリセットプロファイルのタブページのデータグリッドビューの配列
			tpaDataGridView = new TabPage[]{tpSilent, tpPreset, tpAuto};

			// CPU最大時アイコンのコントロール
			oaIconCpuMaxControls = new Control[]{
				lbIconPassiveFont, btIconPassiveFont, lbIconActiveFont, btIconActiveFont,
				grIconCpuMax, btIconCpuMax90, lbClickCpu, cmbClickModCpu, cmbClickCpu,
			};

			// ミュート時鳴動コントロール
			oaNoSound = new Control[]{lbNoSoundName, tbNoSoundName,
				lbNoSoundTime, nudNoSoundTime, lbNoSoundTimeUnit,
				lbNoSoundLevel, nudNoSoundLevel, lbNoSoundLevelUnit,
				lbNoSoundAct, cmbNoSoundAct, lbNoSoundDialog, nudNoSoundDialog, lbNoSoundDialogUnit,
				cxNoSoundRepeat};
			// These program-launch controls are kept apart from oaNoSound, and oaSilentProg below
			// is kept apart from oaSilent in the same way, so each launch group can be handled
			// separately from its tab's other controls.
			oaNoSoundProg = new Control[]{lbNoSoundProg, tbNoSoundProg, btNoSoundProg, lbNoSoundParam, tbNoSoundParam};

			// サイレントモードコントロール
			oaSilent = new Control[]{
				cxSilentEnable,
				lbSilentLevel, cmbSilentLevel, cxSilentMute, cxSilentAuto, cxSilentForce};
			oaSilentProg = new Control[]{lbSilentRun, tbSilentRun, btSilentRun, lbSilentParam, tbSilentParam};

			// プリセットプロファイルコントロール
			oaPreset = new Control[]{
				btPsClear, btPsCurrent,
				lbPsLevel, cmbPsLevel, nudPsLevel,
				lbPsMute, cxPsMute, cxPsUnmute,
				lbPsLimit, cxPsLimit, nudPsLimit,
				lbPsPowerScheme, cmbPsPowerScheme,
				lbPsBright, cmbPsBright, nudPsBright,
				lbPsCpuMin, cmbPsCpuMin, nudPsCpuMin, lbPsCpuMax, cmbPsCpuMax, nudPsCpuMax,
				lbPsCooling, cxPsCoolingPassive, cxPsCoolingActive,
				lbPsMemo, tbPsMemo,
			};

			// 動作設定コントロール
			oaOptControl = new Control[]{cxShowKeyList,
				lbNormal, nudNormal, lbNormalUnit, cxCpuSwitch, cxDefaultColor,
				cxButtonNotKey, cxStsProg, cxBarEachAddi,
				nudMeterSens, lbMeterSens, lbMeterSensU, cxMeterBorder, cxChattering,
			};

			// The title shows the settings file name only when it differs from the default name,
			// ignoring case. Otherwise the null operand adds nothing to the title.
			sMyName = EeSilent.sMyName;
			Text = sMyName + " 設定" + ((Params.sIniFile.ToLower() != Params.sIniFileDefault.ToLower()) ? "  " + Params.sIniFile : null);

			// Registers this form's font in the bar's shared font list, skipping it if the list
			// already holds it.
			if (!fmBar.loTopFont.Contains(Font)) fmBar.loTopFont.Add(Font);

			// Gives the bar and meter forms a reference back to this window. The 1-second clock is
			// built on the form's tmClock timer.
			fmBar.oFmPref = this;
			fmMeter.oFmPref = this;
			oClock1Sec = new Util.Clock1Sec(tmClock, ciMaxScene, 0.5);

			// InitBtColorCover runs before the label and button arrays for the three color slots
			// are built. Each array keeps the same M, A, S order.
			InitBtColorCover();
			oLbBtFgCover = new Label[]{lbBtFgCoverM, lbBtFgCoverA, lbBtFgCoverS};
			oLbBtBgCover = new Label[]{lbBtBgCoverM, lbBtBgCoverA, lbBtBgCoverS};
			oaBtNumFgColor = new Button[]{btNumFgColorM, btNumFgColorA, btNumFgColorS};
			oaBtNumBgColor = new Button[]{btNumBgColorM, btNumBgColorA, btNumBgColorS};

			// プロファイル選択画面のグリッドビューの最後列の幅
			iWidthPreset = dgvPreset.Columns[dgvPreset.Columns.Count-2].Width;
			// スケジュールのグリッドビューの最後列の幅
			iWidthTime = dgvTime.Columns[dgvTime.Columns.Count-2].Width;

			// A single flat array of controls from most tabs, with the related options grouped by
			// the inline comments. A few controls appear more than once.
			oControlNotMain = new Control[]{
			cxDecibel, lbDecibelMin, nudDecibelMin, lbDecibelMinUnit,/*dB表示dB単位*/
			cxShowMinMax, /*最小と最大を表示*/ cxTransparent,
			cxDefaultColor, /*規定値に戻す*/ cxButtonNotKey, /*ボタンとキーによる設定を無効にする*/
			cxTranspAll,
			lbNormal, nudNormal, lbNormalUnit, /*規定値*/ cxCpuSwitch, /*CPU状態による切換*/
			cxShowKeyList, cxCloseInactive, cxDeltaSet,
			cxTopMost, /*常に手前*/ lbBarClose, cmbBarClose, btBarClose, /*閉じる*/
			lbMouseMove, cmbMouseMove, /*ドラッグでバー移動*/
			cxGeneColor, /*バー等組み合わせで色指定*/
			lbGlossBar, cxGlossBarFg, cxGlossBarBg, /*ガラス風バー*/
			lbBarBgColor, btBarBgColorM, btBarBgColorA, btBarBgColorS, /*バー背景色*/
			btEachBarBgColor, btEachBackColor, /*バー別背景色とフォーム別背景色*/
			lbBgColor, btBgColorM, btBgColorA, btBgColorS, /*背景色*/
			lbBarStyle, cmbBarStyle, /*バー線種*/
			lbCursorFont, btCursorFont, /*カーソルフォント*/
			lbNumFont, btNumFont, lbNumFgColor, cxNumAutoColor, /*番号フォント色*/
			btNumFgColorM, btNumFgColorA, btNumFgColorS, lbNumBgColor,
			cxSameFmColor, btNumBgColorM, btNumBgColorA, btNumBgColorS,
			lbVolLimitFont, btVolLimitFont,
			lbPowerBar, cxControlItem, cxPolicy, cxPowerPlan, cxPowerAcDc, cxBattRemain,
			cxSaver, cxSaverTime, cxSaverLock, cxVideoOff,
			lbBtSound, cmbBtSound, cxAudioName, lbBtCooling, cmbBtCooling, cxBtPowerLimit,
			lbStatus, cmbStatus, lbStsFont, btStsFont, lbStsDateFmt, cmbStsDateFmt, cxStatusBarEach,
			lbStatusItem, cxStsSilent, cxStsAuto, cxStsPreset, cxStsManual, cxStsExternal, cxStsOther, cxStsProg, cxStsClear,
			nudStsTime, lbStsTimeUnit, lbStsViewSize, nudStsViewSize, /*ステータス*/
			lbBarObject, cmbBarObject, nudBarObject, lbBarObjectUnit, /*バーの意味*/
			cxMaster, nudMaster, lbMasterU,
			lbBarHideSpeed, nudBarHideSpeed, lbBarHideSpeedU,
			lbBarHideDelay, nudBarHideDelay, lbBarHideDelayU,
			cxBarMouse, cxShortNormal, cxEachTitle, cxEachEachChan, cxDbRelative, /*画面表示*/
			lbDelta, tbDelta, cxBarEachAddi, /*デルタ設定*/
			pnBottom0,
			cxMeterMaxZero, cxMeterHideOver, cxMeterHideLevel, cxMeterDecibel, cxMeterTransp, cxMeterTopMost,
			lbMeterClose, cmbMeterClose, btMeterClose, cxMeterMonoSt, cmbMeterMin, lbMeterMin,
			cxMeterSimple, /*単純フォーム*/
			btMeterPkThColor, lbThreshold, lbMeterFontColor, btMeterFontColor, lbMeterBackColor, btMeterBackColor, /*色*/
			nudMeterTh, lbMeterThU,
			lbMeterBarStyle, cmbMeterBarStyle, /*バー線種*/
			lbGlossMeter, cxGlossMeterFg, cxGlossMeterPk, cxGlossMeterBg, /*ガラス風バー*/
			lbMeterChan0, cmbMeterChan0, lbMeterChan1, cmbMeterChan1, /*チャンネル*/
			lbMeterFont, btMeterFont, /*フォント*/
			lbMeterPeakHold, nudMeterPeakHold, cxMeterPeakHold, lbMeterPeakDate, cmbMeterPeakDate, lbMeterPeakHoldU, /*ピークホールド*/
			cxMeterSmooth, nudMeterPeakDown, lbMeterPeakDownU, /*ピークなめらか減衰*/
			cxMeterAxsis, lbMeterAxsis, btMeterAxisFont, lbMeterUpdate, nudMeterUpdate, lbMeterUpdateU, /*目盛り*/
			cxMeterSquare,
			lbMeterSpaceForm, lbMeterSpaceFormU, nudMeterSpaceForm, lbMeterSpaceBar, lbMeterSpaceBarU, nudMeterSpaceBar, /*余白*/
			lbMeterShowAck, cmbMeterAck, lbMeterAckFont, btMeterAckFont, cxMeterMouse, lbMeterAckDur, nudMeterAckDur, lbMeterAckDurU, /*音が出ていない時*/
			grMeterMono, pnBottom3,
			lbSilentMax, nudSilentMax, /*サイレント最大記憶数*/ cxSilentRun, lbSilentRun, tbSilentRun, btSilentRun, lbSilentParam, tbSilentParam,
			lbPsMemo, tbPsMemo,
			cxResumeAuto, nudResumeAutoTime, lbResumeUnit,
			cxAtDispNext, nudAtDispNext, cxAtInform, cxAtSoundMaster, lbAtDispUnit, cxAtNewClear,
			lbAtPowerScheme, cmbAtPowerScheme,
			lbAtBright, cmbAtBright, nudAtBright,
			lbAtCpuMin, cmbAtCpuMin, nudAtCpuMin, lbAtCpuMax, cmbAtCpuMax, nudAtCpuMax,
			lbAtCooling, cxAtCoolingPassive, cxAtCoolingActive,
			lbAtMemo, tbAtMemo,
			pnBottom8,
			btPsCurrent,
			lbPsPowerScheme, cmbPsPowerScheme,
			lbPsBright, cmbPsBright, nudPsBright,
			lbPsCpuMin, cmbPsCpuMin, nudPsCpuMin, lbPsCpuMax, cmbPsCpuMax, nudPsCpuMax,
			lbPsCooling, cxPsCoolingPassive, cxPsCoolingActive,
			cxAdjustPos, cxMoveDrag, cxMouseMove, cxKeepInArea, cxKeepInAreaWob,
			cxDecibelBarMin, cxOpenAtPref, cxShortCut, cxNumNatural, cxVolRound,
			cxMenuExtend, cxFixMenuFont, cxKeepBright, cxCancelRevert,
			cxPowerStdFirst, cxHideUnits, cxMeterSound, cxBarEachMouse,
			cxCheckRunFile, cxPrefRestore,
			cxPrefWheel, cxWheelPolar, lbMuteTime, nudMuteTime, lbMuteTimeU, lbMuteTimeEx, nudMuteTimeEx, cmbMuteTimeEx,
			lbVolHist, nudVolHist, cxVolRequest,
			cxTtTitle, cxTooltipMouse, btAudioName,
			cxFadeManual, lbFadeManual, lbFadeSpeedM, nudFadeManual, lbFadeManualU, lbFadeMuteM, cmbFadeMuteM,
			cxFadeAuto, lbFadeSpeedA, nudFadeAuto, lbFadeAutoU, lbFadeMuteA, cmbFadeMuteA,
			cxFadeFixSpeedMan, cxFadeFixSpeedAuto, cxFadeUpdate,
			lbSchemeAC, cmbSchemeAC, lbSchemeDC, cmbSchemeDC, cxChattering,
			lbVolIcon, cmbVolIcon, lbIconFont, btIconFont, lbIconFontMute, btIconFontMute, grIcon, btIcon90,
			lbIconScale, nudIconScale, pbIcon0, pbIcon1, pbIcon2, pbIcon3, pbIcon4, pbIcon5, pbIcon6,	pbIconMute,
			lbIcon0, lbIcon1, lbIcon2, lbIcon3, lbIcon4, lbIcon5, lbIcon6, lbIconMute,
			lbClickSound, cmbClickModSound, cmbClickSound,
			cxIconCpuMax, cxIconCpuMaxBright, lbIconPassiveFont, btIconPassiveFont,
			lbIconActiveFont, btIconActiveFont, grIconCpuMax, btIconCpuMax90,
			lbClickCpu, cmbClickModCpu, cmbClickCpu,
			lbNumIcon100, cmbNumIcon100, lbIconTooltip, cmbIconTooltip, lbIconTitlebar, cmbIconTitlebar,
			lbHotKey, lbCmdKey, btCmdKey, lbHotKey, btHotKey, lbPrefFont, btPrefFont, pnBottom2,
		};
			// Runs after oControlNotMain is built.
			PrepareDcFocus();

			// メーターのチャンネル数
			int icChan = fmBar.oDevice.AudioMeterInformation.PeakValues.Count;
			// Adds one entry per peak-meter channel of the current device, then a master entry at
			// position icChan. Example: a stereo device gives entries 0, 1 and the master entry at
			// position 2.
			for (int i = 0; i < icChan; i++) cmbMeterChan0.Items.Add("\u3000  " + i);
			for (int i = 0; i < icChan; i++) cmbMeterChan1.Items.Add("\u3000  " + i);
			cmbMeterChan0.Items.Add("マスタ");
			cmbMeterChan1.Items.Add("マスタ");

			// Shares the bar window's context menu with this window.
			ContextMenuStrip = oFmBar.ContextMenuStrip;

			// Every tab starts marked as not yet displayed.
			foreach (TabPage tp in tabControl.TabPages)
				dcPageDisplayed.Add(tp, false);

			dcFlagStatus = new Dictionary<CheckBox, EnumFlag>
				{{cxStsManual, EnumFlag.Manual},{cxStsSilent, EnumFlag.Silent},{cxStsAuto, EnumFlag.Auto},
				{cxStsPreset, EnumFlag.Preset},{cxStsExternal, EnumFlag.External},{cxStsOther, EnumFlag.Other},{cxStsProg, EnumFlag.Program}};

			//region[ 設定値の読み込みと設定の前設定 ]

			// 設定値の読み込みと設定
			bIgnore = true;
			// 左フォーム
			cxOnlyMain.Checked = oVolView.OnlyMain;	// 排他モード
			// The default-level box and its labels are enabled only in decibel mode.
			cxDecibel.Checked = oVolView.Decibel;	// dB表示
			bool bEnableDecibel = oVolView.Decibel;
			SetNumericUpDown(nudNormal, oVolNum.DecibelNormal, bEnableDecibel);	// 規定値
			lbNormal.Enabled = bEnableDecibel;
			lbNormalUnit.Enabled = bEnableDecibel;
			nudDecibelMin.Value = oVolView.DecibelMin;	// 床値
			cxShowButton.Checked = oVolView.ShowButton;	// ボタンを表示
			cxButtonNotKey.Checked = oVolView.ButtonNotKey;	// ボタンのみ
			// The "buttons only" option is usable only while buttons are shown.
			cxButtonNotKey.Enabled = oVolView.ShowButton;	// ボタンのみ
			cxShowKeyList.CheckState = oVolView.ShowKeyList;	// ターゲット外も表示
			// The key list option is usable only when the number display mode is OutBar.
			cxShowKeyList.Enabled = oVolNum.Number == EnumNumber.OutBar;
			cxDefaultColor.Checked = oVolView.DefaultColor;	//規定値に戻す
			cxTransparent.Checked = oVolView.Transparent;
			cxTranspAll.Checked = oVolView.TranspAll;
			cxTranspAll.Enabled = oVolView.Transparent;
			// The tooltip is added only when the all-transparent option is enabled, that is, only
			// when transparency is on.
			if (cxTranspAll.Enabled) toolTip.SetToolTip(cxTranspAll, csTranspAll);

			cxShowMinMax.Checked = oVolNum.ShowMinMax;
			lbVolLimitFont.Enabled = oVolNum.ShowMinMax;
			btVolLimitFont.Enabled = oVolNum.ShowMinMax;
			// The decibel floor controls need both decibel display and min/max display.
			bEnableDecibel = oVolView.Decibel && oVolNum.ShowMinMax;
			lbDecibelMin.Enabled = bEnableDecibel;
			nudDecibelMin.Enabled = bEnableDecibel;
			lbDecibelMinUnit.Enabled = bEnableDecibel;

			cxCloseInactive.Checked = oVolView.CloseInactive;	// 不活性時終了
			cxDeltaSet.CheckState = oVolBar.DeltaSet;	// デルタ制御
			cxTopMost.Checked = oVolView.TopMost;	// 最前面
			cxCpuSwitch.Checked = oVolView.CpuSwitch;	// CPU状態で配色切換

			// Enum values are used directly as combo positions here. The close mode is different:
			// a linear search finds the position of eClose in eaClose. Example: a match at
			// eaClose[2] selects entry 2.
			cmbMouseMove.SelectedIndex = (int)oVolBar.BarMouseMove;	// バー移動モード
			cmbBarStart.SelectedIndex = (int)oVolView.StartState;	// 起動時
			int ic = 0;
			for (; ic < eaClose.Length; ic++) if (eaClose[ic] == oVolView.eClose) break;
			cmbBarClose.SelectedIndex = ic;	// 終了方法

			cxNumAutoColor.Checked = oVolNum.AutoColor;	// 番号文字色自動
			cxGeneColor.Checked = oVolView.GeneColor;	// バー等組み合わせで色指定
			cxGlossBarFg.Checked = oVolBar.GlossFg;	// 光沢のあるバー前景
			cxGlossBarBg.Checked = oVolBar.GlossBg;	// 光沢のあるバー背景
			cxFixColor.Checked = oVolView.FixColor;	// 配色固定
			// Sets the bar color buttons after the color options above are loaded.
			SetColorButtonBar();	// バーの色

			cmbBarStyle.SelectedIndex = (int)oVolBar.BorderStyle;	// バー線種
			cmbNumber.SelectedIndex = (int)oVolNum.Number;	// 番号

			cxSameFmColor.Checked = oVolNum.BgSameFmColor;	// フォーム背景色と同じ

			// 右フォーム
			cxControlItem.Checked = oVolView.ControlItem;
			cxPolicy.Checked = oVolView.Policy;
			cxPowerPlan.Checked = oVolView.PowerScheme;
			// The AC/DC option is usable only on a machine with a battery. The remaining-charge
			// option is usable only while AC/DC display is on.
			cxPowerAcDc.Checked = fmBar.bPowerAcDc;
			cxPowerAcDc.Enabled = fmBar.bBattery;
			cxBattRemain.Checked = fmBar.bBattRemain;
			cxBattRemain.Enabled = fmBar.bPowerAcDc;
			// ディスプレイを消す
			cxSaver.CheckState = oVolView.Saver;
			cxSaverTime.Checked = oVolView.SaverTime;
			// The saver sub-options are enabled when the saver box is Checked or Indeterminate,
			// that is, any state except Unchecked.
			bool bCheck = oVolView.Saver != CheckState.Unchecked;
			cxSaverTime.Enabled = bCheck;
			cxSaverLock.Checked = oVolView.SaverLock;
			cxSaverLock.Enabled = bCheck;

			cxVideoOff.Checked = oVolView.VideoOff;
			// 再生デバイスの配列のサイズは偶数
			int icBtSound = oVolView.saBtSound.Length/2;
			for (int i = 0, j = 0; i<icBtSound; i++) cmbBtSound.Items.Add("\u3000" + oVolView.saBtSound[j++] + "\u3000" + oVolView.saBtSound[j++]);
			// カスタマイズ値
			cmbBtSound.Items.Add("\u3000（カスタマイズ値）");
			// BtSound indexes the combo built above, with the custom entry last.
			cmbBtSound.SelectedIndex = oVolView.BtSound;
			cxAudioName.Checked = oVolBar.ShowAudioName;

			// Same pair layout as the sound list, ending with a custom entry.
			int icBtCooling = oVolView.saBtCooling.Length/2;
			for (int i = 0, j = 0; i<icBtCooling;i++) cmbBtCooling.Items.Add("\u3000" + oVolView.saBtCooling[j++] + "\u3000" + oVolView.saBtCooling[j++]);
			// カスタマイズ値
			cmbBtCooling.Items.Add("\u3000（カスタマイズ値）");
			cmbBtCooling.SelectedIndex = oVolView.BtCooling;
			cxBtPowerLimit.Checked = oVolView.BtPowerLimit;

			// Same linear search as for the close mode, here matching eStatus in eaStatus.
			ic = 0;
			for (; ic < eaStatus.Length; ic++) if (eaStatus[ic] == oVolView.eStatus) break;
			cmbStatus.SelectedIndex = ic;	// ステータス
			// Each date format except the last is shown as a sample by formatting one fixed time.
			// The final position holds the "do not show" entry. Example: 4 formats give 3 samples,
			// and "do not show" takes position 3.
			DateTime dt = new DateTime(2013, 11, 23, 10, 35, 58);
			for (ic = 0; ic < oVolView.sStsDateFmts.Length - 1; ic++) {
				string sTimetAll = "\u3000\u3000" + dt.ToString(oVolView.sStsDateFmts[ic]);
				cmbStsDateFmt.Items.Add(sTimetAll);
			}
			cmbStsDateFmt.Items.Add("\u3000\u3000（表示しない）");
			cmbStsDateFmt.SelectedIndex = oVolView.StsDateFmt;

			foreach (KeyValuePair<CheckBox, EnumFlag> kvp in dcFlagStatus) kvp.Key.Checked = (oVolView.FlagStatus & kvp.Value) != 0;
			cxStsClear.Checked = oVolView.StsClear;	// ステータス解除
			// Here, and in most calls below, the third argument to SetNumericUpDown goes with
			// whether the box should be usable. The status time box follows the status-clear
			// option.
			SetNumericUpDown(nudStsTime, (decimal)oVolView.StatusTime, oVolView.StsClear);	// ステータス時間
			// The maximum is raised before the value is assigned, because NumericUpDown checks a
			// value against Maximum when it is set.
			nudStsViewSize.Maximum = 50;
			SetNumericUpDown(nudStsViewSize, oVolView.StsViewSize, true);	// ステータス画面表示倍率

			cmbBarObject.SelectedIndex = (int)oVolBar.BarObject;	// バー値の意味
			// The time box is usable unless the bar carries no meaning (None).
			bCheck = oVolBar.BarObject != EnumBarObject.None;
			SetNumericUpDown(nudBarObject, (decimal)oVolBar.BarObjectTime, bCheck);	// 意味の時間

			cxMaster.Checked = oVolBar.Master;	// マスタ音量
			SetNumericUpDown(nudMaster, (decimal)oVolBar.MasterTime, oVolBar.Master);	//マスタ音量

			SetNumericUpDown(nudBarHideDelay, (decimal)oVolBar.HideDelay, true);	// バーの開閉速度->フォームのディレイ
			SetNumericUpDown(nudBarHideSpeed, (decimal)oVolBar.HideSpeed, true);	// フォームの開閉時間

			cxBarMouse.Checked = oVolBar.BarMouse;	// その他＆カーソル
			cxShortNormal.Checked = oVolBar.ShortNormal;
			cxEachTitle.Checked = oVolView.EachTitle;	// 画面表示の変更
			cxEachEachChan.Checked = oVolView.EachEachChan;
			cxStatusBarEach.Checked = oVolView.bStatusBarEach;
			cxBarEachAddi.CheckState = oVolBar.eBarEachAddi;
			cxDbRelative.Checked = oVolBar.DbRelative;	// デルタを相対表示
			tbDelta.Text = oVolBar.DeltaText;	// デルタプレフィックス

			// サイレント環境下対策
			cxSilentConfirm.CheckState = oVolSilent.Confirm;
			cxSilentCancel.Checked = oVolSilent.SilentCancel;
			SetNumericUpDown(nudSilentMax, oVolSilent.MaxSilentData, true);
			cxBackRemove.Checked = oVolSilent.BackRemove;

			//文字列配列saSilentと項目dgvSilentColEnable（有効）、dgvSilentColAct（実行する処理）のデータグリッドビューへの登録
			string sTip;
			// Adds one row per silent-mode name. The enabled column shows the column's own header
			// text as the mark, or stays empty. sSilentAction returns the action text and its
			// tooltip. oSilent must have at least as many entries as saSilent.
			string[] sas = Params.saSilent;
			for (int i=0, iLen=sas.Length; i<iLen; i++) {
				dgvSilent.Rows.Add(sas[i], oVolSilent.oSilent[i].Enabled?dgvSilentColEnable.HeaderText:"", sSilentAction(i, out sTip));
				dgvSilent[dgvSilentColAct.Index, i].ToolTipText = sTip;
				// Row 5 is shown only when fmBar.bSilentRequire reports that Resume is needed.
				if (i == 5) dgvSilent.Rows[i].Visible = fmBar.bSilentRequire(EnumSilent.Resume);
			}
			toolTip.SetToolTip(lbSilentRun, csTipRunFile);
			toolTip.SetToolTip(lbSilentParam, csTipRunParam);

			// 時間条件
			cxAtManualCancel.Checked = oVolTime.ManualCancel; // 手動設定で予約をキャンセルする
			// The following options load the start behavior and scene schedule.
			cxAtStartCurrent.Checked = oVolTime.StartCurrent; // 手動設定で起動したシーンを選択する

			cxResumeAuto.Checked = oVolTime.Resume;
			SetNumericUpDown(nudResumeAutoTime, oVolTime.ResumeTime, cxResumeAuto.Checked); // 復帰時自動予約（再起動用）
			cxAtDispNext.CheckState = oVolTime.InformNext;
			cxAtInform.Checked = oVolTime.Inform;	// スケジュール通知
			cxAtSoundMaster.Checked = oVolTime.SoundMaster;	// スケジュールサウンドマスタ

			cmbStartAuto.SelectedIndex = (int)oVolTime.Start;
			cxStartAutoC.Checked = oVolTime.StartStartCurrent;
			// The "start current" option is usable unless start is set to NotDo.
			cxStartAutoC.Enabled = oVolTime.Start!=EnumStartAuto.NotDo;

			//文字列配列saSceneNameのシーン名をcmbSceneに登録
			List<Params.VolSetgs.VolTime.Scene> ists = oVolTime.ListScene;
			// Clears the scene combo first so that repeated loads do not duplicate names.
			cmbScene.Items.Clear();
			foreach (Params.VolSetgs.VolTime.Scene sc in ists) cmbScene.Items.Add(sc.SceneName);

			// 電源設定プランのリストをコンボボックスに設定する
			fmBar.SetCmbPowerScheme(cmbAtPowerScheme);

			// シーン名が空でない
			if (ists.Count > 0 && oVolTime.SceneIndex >= 0 && oVolTime.SceneIndex < ists.Count) {
				// シーン選択時のイベントを発生させる
				bool bIgnoreFlg = bIgnore;
				// Lowers bIgnore just for this selection so that its change is processed, then
				// restores the earlier value.
				if (bIgnore) bIgnore = false;

				//項目cmbSceneのSelectedIndexに対象シーンを選択
				cmbScene.SelectedIndex = oVolTime.SceneIndex;
				bIgnore = bIgnoreFlg;
			}

			// 新しく設定しなおす場合は設定値をクリア
			cxAtNewClear.Checked = oVolTime.NewClear;

			// 設定値に基づいて画面のコントロールを設定
			EnableAtControl();

			// プリセットプロファイル設定値
			Params.TimeAct[] taPs = Params.VolSetgs.Preset;
			// Entry 0 ( -) means no balance. Each balance channel i follows at position i + 1,
			// formatted with a leading space.
			if (cmbPsBalance.Items.Count != 0) cmbPsBalance.Items.Clear();
			cmbPsBalance.Items.Add(" -");
			for (int i = 0; i < oVolBar.Balance.Length; i++) cmbPsBalance.Items.Add(i.ToString(" 0"));
			int icTiAct = taPs.Length;
			// Each preset row holds its number, the description built by sTimeAct and its memo.
			for (int i = 0; i < icTiAct; i++) dgvPreset.Rows.Add(i, sTimeAct(taPs[i], null, 0), taPs[i].Memo);
			fmBar.SetCmbPowerScheme(cmbPsPowerScheme);

			//region[ メーター設定値の読み込みと設定 ]

			cxMeterSingleBar.Checked = oVolMeter.SingleBar;	// メーター単一
			cxMeterMonoSt.Checked = oVolMeter.MonoStereo;	// A0モノ、ステレオ表示
			// Mono/stereo display is usable only with separate channel bars.
			cxMeterMonoSt.Enabled = !oVolMeter.SingleBar;
			cxMeterPost.Checked = oVolMeter.PostValue;	// ポスト音量
			SetNudMeterSens();	// 感度
			cxMeterDecibel.Checked = oVolMeter.Decibel;	// dB表示
			cmbMeterMin.SelectedIndex = oVolMeter.ScaleMin;
			// These read the checkbox that was just set, so this order is needed.
			cmbMeterMin.Enabled = cxMeterDecibel.Checked;
			cxMeterMaxZero.Checked = oVolMeter.MeterMaxZero;	// dB ゼロ点を100%とする
			cxMeterMaxZero.Enabled = cxMeterDecibel.Checked;
			cxMeterHideLevel.Checked = oVolMeter.HideMeter.Level;	// メーター
			cxMeterHideOver.Checked = oVolMeter.HideMeter.Over;
			cxMeterTransp.Checked = oVolMeter.Transparent;
			cxMeterBorder.Checked = oVolMeter.Border;
			// The border option is usable only when the meter is not transparent.
			cxMeterBorder.Enabled = !oVolMeter.Transparent;

			cxMeterTopMost.Checked = oVolMeter.TopMost;	// メーターの表示終了
			cmbMeterStart.SelectedIndex = (int)oVolMeter.ShowStart;
			ic = 0;
			for (; ic < eaClose.Length; ic++) if (eaClose[ic] == oVolMeter.eClose) break;
			cmbMeterClose.SelectedIndex = ic;	// 終了方法

			SetNudThreshold();	// 閾値
			SetColorButtonMeter();	// メーターの色
			cxGlossMeterFg.Checked = oVolMeter.GlossBarFg;	// 光沢のあるバー
			cxGlossMeterPk.Checked = oVolMeter.GlossBarPk;
			cxGlossMeterBg.Checked = oVolMeter.GlossBarBg;

			cmbMeterBarStyle.SelectedIndex = (int)oVolMeter.BorderStyle;	// バー線種
			SetNumericUpDown(nudMeterSpaceForm, oVolMeter.SpaceForm, true);	// メーターの余白
			SetNumericUpDown(nudMeterSpaceBar, oVolMeter.SpaceBar, true);
			cmbMeterPeakNum.SelectedIndex = (int)oVolMeter.PeakNumber;
			SetNumericUpDown(nudMeterPeakHold, (decimal)oVolMeter.PeakHoldTime, !oVolMeter.PeakHold);	// ピークホールド秒
			cxMeterPeakHold.Checked = oVolMeter.PeakHold;
			cmbMeterPeakDate.SelectedIndex = (int)oVolMeter.PeakDate;
			cxMeterSmooth.Checked = oVolMeter.Smooth;	//# ピークなめらか減衰
			// The decay rate box shows the logarithmic rate in decibel mode and the linear
			// percentage otherwise.
			double dPdr = oVolMeter.PeakDownRate;	// Peakの減衰率（%）
			if (oVolMeter.Decibel) dPdr = oVolMeter.PeakDownRateLog;
			SetNumericUpDown(nudMeterPeakDown, (decimal)dPdr, oVolMeter.Smooth);
			cxMeterSimple.Checked = oVolMeter.Simple;	// 単純な表示
			cxMeterAxsis.Checked = oVolMeter.MeterAxis;	// 目盛りをメーターに表示
			lbMeterAxsis.Enabled = oVolMeter.MeterAxis;
			btMeterAxisFont.Enabled = oVolMeter.MeterAxis;
			SetNumericUpDown(nudMeterUpdate, oVolMeter.UpdateRate, true);	// バーの表示更新
			cxMeterSquare.Checked = oVolMeter.TimeSquare;	// [段を四角にする]オプション

			// Runs after all the peak-hold values above are loaded.
			EnablePeakHoldControls();

			// A negative stored channel selects the master entry at position icChan.
			cmbMeterChan0.SelectedIndex = oVolMeter.Channel0 < 0 ? icChan : oVolMeter.Channel0;
			cmbMeterChan1.SelectedIndex = oVolMeter.Channel1 < 0 ? icChan : oVolMeter.Channel1;

			// A single bar uses no channel choice, so both channel combos are disabled.
			if (oVolMeter.SingleBar) {
				cmbMeterChan0.Enabled = false;
				cmbMeterChan1.Enabled = false;
			}

			// The mouse option and duration box are usable unless the acknowledgment is set to
			// NotShow.
			cmbMeterAck.SelectedIndex = (int)oVolMeter.ShowAck.Ack;	// 確認できない時
			bCheck = oVolMeter.ShowAck.Ack != EnumShowAck.NotShow;
			cxMeterMouse.Checked = oVolMeter.ShowAck.MouseEnter;
			cxMeterMouse.Enabled = bCheck;
			SetNumericUpDown(nudMeterAckDur, (decimal)oVolMeter.ShowAck.Duration, bCheck);

			// The mono parameter group is usable only when mono/stereo is both checked and
			// enabled. Its bottom panel follows the group's visibility.
			grMeterMono.Enabled = cxMeterMonoSt.Checked && cxMeterMonoSt.Enabled;
			pnBottom6.Visible = grMeterMono.Visible;	// A0モノ、ステレオ表示
			SetNumericUpDown(nudMeterMono, oVolMeter.MonoParameter.Monaural, true);
			SetNumericUpDown(nudMeterStereo, oVolMeter.MonoParameter.Stereo, true);
			SetNumericUpDown(nudMeterDiff, (decimal)oVolMeter.MonoParameter.Different, true);
			SetNumericUpDown(nudMeterSilent, (decimal)oVolMeter.MonoParameter.Silent, true);
			SetNumericUpDown(nudMeterSwitch, (decimal)oVolMeter.MonoParameter.Switch, true);

			//endregion

			//region[ ミュート時鳴動設定値の読み込みと設定 ]

			for (ic = 0; ic < oNoSound.oItems.Length; ic++) {
				// One grid row per sound item: name, time, level and the action text from
				// sNoSoundAct.
				Params.VolSetgs.NoSoundItem ni = oNoSound.oItems[ic];
				dgvNoSound.Rows.Add(ni.Name, ni.Time, ni.Level, sNoSoundAct(ic));
			}

			for (ic = 0; ic < oNoSound.oItems.Length; ic++) cmbNoSound.Items.Add(oNoSound.oItems[ic].Name);
			// iNoSound is stored one lower than the combo position: -1 selects position 0 and 0
			// selects position 1.
			cmbNoSound.SelectedIndex = oNoSound.iNoSound + 1;	// 選択音
			cxNoSoundConfirm.CheckState = oNoSound.eConfirm;	// 確認

			// The action choices come from Params.saNoSound.
			for (ic = 0; ic < Params.saNoSound.Length; ic++) cmbNoSoundAct.Items.Add(Params.saNoSound[ic]);

			//endregion

			//region[ バー詳細オプション設定値の読み込みと設定 ]

			cxFixFontSize.Checked = oOther.FixFontSize;	// 文字サイズ固定
			cxAdjustPos.Checked = oOther.AdjustPos;	// プログレスバー以外に隠れた時回避
			cxMoveDrag.Checked = oOther.MoveDrag;	// ドラッグでカーソル移動を禁止
			// Cursor moving counts as on when its speed is above zero. The wobble option is usable
			// only with keep-in-area on.
			cxMouseMove.Checked = oOther.MouseMoveSpeed > 0;	// マウスを移動
			cxKeepInArea.Checked = oOther.KeepInArea;	// カーソルを画面内に保つ
			cxKeepInAreaWob.Enabled = oOther.KeepInArea;	// ぐらつき防止
			cxKeepInAreaWob.Checked = oOther.KeepInAreaWob;	// ぐらつき防止
			cxCancelRevert.Checked = oOther.CancelRevert;	// キャンセル戻し
			cxShortCut.Checked = oOther.ShortCut;	// ショートカットキー
			cxMenuExtend.Checked = oOther.PrefMenuExtend;	// 「設定」を特別に表示
			cxFixMenuFont.CheckState = oOther.FixMenuFont;	// フォーム別メニュー文字サイズ固定
			cxVolRound.Checked = oOther.VolRound;	// 四捨五入で丸める
			cxNumNatural.Checked = oOther.NumNatural;	// マウスオーバー時の番号の書式
			cxDecibelBarMin.Checked = oOther.DecibelBarMin;	// 最小値を-60dBにしない
			cxOpenAtPref.Checked = oOther.OpenAtPreference;	// 設定を開いた時に開く
			// Brightness keeping counts as on for any non-zero value.
			cxKeepBright.Checked = oOther.KeepBright != 0;	// 設定終了後も輝度維持
			cxHideUnits.Checked = oOther.HideUnits;	// 単位を非表示にする
			cxMeterSound.Checked = oOther.MeterSound;	// 目安としての音量メーター
			cxBarEachMouse.CheckState = oOther.BarEachMouse;	// マウスポインタ上にあるバー

			cxTtTitle.CheckState = oOther.TtTitle;	// ツールチップにタイトルを表示
			cxTooltipMouse.Checked = oOther.TooltipMouse;	// ドラッグ中はポインタの場所に
			cxPrefRestore.CheckState = Params.oSetgs.oVolPreference.Restore;	// 設定の状態を保存して再起動する
			cxPrefWheel.Checked = Params.oSetgs.oVolPreference.WheelAndKey;	// マウスホイールで調整＆キーで調整

			// The following options load click steps, wheel and key steps, and multipliers.
			cxCheckRunFile.Checked = oOther.CheckRunFile;	// テキストで入力を終了したら存在を確認
			SetNumericUpDown(nudAtDispNext, oVolTime.DispNextTime, cxAtDispNext.Checked);
			cxNotDirect.Checked = !oOther.DirectLevel;	// クリックで段階的に設定
			// The click step boxes and the centering option are usable only when clicks set values
			// step by step, that is, when DirectLevel is false.
			SetNumericUpDown(nudClickStepSound, oOther.ClickStepSound, !oOther.DirectLevel);
			SetNumericUpDown(nudClickStepBright, oOther.ClickStepBright, !oOther.DirectLevel);
			SetNumericUpDown(nudClickStepCpuMax, oOther.ClickStepCpu, !oOther.DirectLevel);
			cxBarCenter.Checked = oOther.BarCenter;	// クリックした位置が中央になるよう
			cxBarCenter.Enabled = !oOther.DirectLevel;
			cxWheelPolar.Checked = oOther.WheelPolar;	// マウスホイールの向き
			SetNumericUpDown(nudStepWheelSound, oOther.StepWheelSound, true);	// マウスステップ
			SetNumericUpDown(nudStepWheelBright, oOther.StepWheelBright, true);
			SetNumericUpDown(nudStepWheelCpuMax, oOther.StepWheelCpu, true);
			SetNumericUpDown(nudStepKeySound, oOther.StepKeySound, true);	// キーステップ
			SetNumericUpDown(nudStepKeyBright, oOther.StepKeyBright, true);
			SetNumericUpDown(nudStepKeyCpuMax, oOther.StepKeyCpu, true);
			SetNumericUpDown(nudMultiShift, oOther.MultiShift, true);	// 倍率
			SetNumericUpDown(nudMultiCtrl, oOther.MultiCtrl, true);
			SetNumericUpDown(nudMultiAlt, oOther.MultiAlt, true);

			// Clicks on the audio device menu are handled by the bar form's handler.
			SetBtAudioDevice();	// 音声デバイス
			ctAudioDevice.ItemClicked += fmBar.ctAudioDeviceClicked;
			SetNudVolume(nudVolLimit, oOther.VolLimit);	// 音量上限
			SetNumericUpDown(nudMuteTime, (decimal)oOther.MuteTime);
			// The sign of MuteTimeEx is stored separately: the box shows the absolute value, and
			// the combo picks entry 1 for zero or more, entry 0 for below zero. Example: -30 gives
			// 30 and entry 0.
			SetNumericUpDown(nudMuteTimeEx, (decimal)Math.Abs(oOther.MuteTimeEx));
			cmbMuteTimeEx.SelectedIndex = oOther.MuteTimeEx >= 0 ? 1 : 0;
			SetNumericUpDown(nudVolHist, (decimal)Params.VolSetgs.oVolHist.VolHistMax, true);
			cxVolRequest.Checked = Params.VolSetgs.oVolHist.ShowRequest;	//「履歴」＆「要求値」

			cxFadeManual.Checked = Params.VolSetgs.Fade.AtManual;
			// When the fixed-speed option is on, the box shows the fixed speed instead of the
			// normal one. The same rule applies to automatic fades.
			double fSpeedManual = Params.VolSetgs.Fade.SpeedManual;
			if (Params.VolSetgs.Fade.FixSpeedManual) fSpeedManual = Params.VolSetgs.Fade.SpeedManualFix;
			SetNumericUpDown(nudFadeManual, (decimal)fSpeedManual, Params.VolSetgs.Fade.AtManual);	// フェード速度手動
			cxFadeFixSpeedMan.Checked = Params.VolSetgs.Fade.FixSpeedManual;
			cmbFadeMuteM.SelectedIndex = (int)Params.VolSetgs.Fade.MuteManual;	// フェード手動停止
			cxFadeAuto.Checked = Params.VolSetgs.Fade.AtAuto;
			double fSpeedAuto = Params.VolSetgs.Fade.SpeedAuto;
			if (Params.VolSetgs.Fade.FixSpeedAuto) fSpeedAuto = Params.VolSetgs.Fade.SpeedAutoFix;
			SetNumericUpDown(nudFadeAuto, (decimal)fSpeedAuto, Params.VolSetgs.Fade.AtAuto);	// フェード速度自動
			cxFadeFixSpeedAuto.Checked = Params.VolSetgs.Fade.FixSpeedAuto;
			cmbFadeMuteA.SelectedIndex = (int)Params.VolSetgs.Fade.MuteAuto;	// フェード自動停止
			cxFadeUpdate.Checked = Params.VolSetgs.Fade.BarUpdate;	// フェード順次表示

			// With a battery, entry 0 means no scheme, and a stored scheme selects its list
			// position plus one. If IndexOf reports -1 for a missing scheme, the result is 0, the
			// same as null. The chattering option needs at least one scheme set.
			if (fmBar.bBattery) {
				fmBar.SetCmbPowerScheme(cmbSchemeAC);
				fmBar.SetCmbPowerScheme(cmbSchemeDC);
				cmbSchemeAC.SelectedIndex = oOther.SchemeAC==null ? 0 : fmBar.oPowerSetting.lsScheme.IndexOf(oOther.SchemeAC)+1;	// 電源設定切り替え
				cmbSchemeDC.SelectedIndex = oOther.SchemeDC==null ? 0 : fmBar.oPowerSetting.lsScheme.IndexOf(oOther.SchemeDC)+1;
				cxChattering.Checked = oOther.SchemeChattering;
				cxChattering.Enabled = oOther.SchemeAC!=null || oOther.SchemeDC!=null;
			} else {
				// Without a battery, the AC and DC scheme choices are disabled.
				foreach (Control ch in new Control[]	{lbSchemeAC,cmbSchemeAC,lbSchemeDC,cmbSchemeDC})
					ch.Enabled = false;
			}

			// 数字の音量ボタンのイメージをボタンの数に応じて設定してから
			for (int i = 0; i < oRbNumIcons.Length; i++) {
				// Each number button gets its icon and tooltip from the bar form's arrays, which
				// must hold at least as many entries as the buttons.
				oRbNumIcons[i].Image = fmBar.oNumIcons[i].ToBitmap();
				toolTip.SetToolTip(oRbNumIcons[i], fmBar.sNumIcons[i]);
			}
			// 音量ボタンの回転位置
			for (int i = 0; i < oOther.IconVolRotate; i++) btIcon90_Click(null, null);
			cmbVolIcon.SelectedIndex = (int)oOther.SoundIcon;	// ボリュームアイコン

			// IconVol must be a valid button index, 0 to 7.
			oRbNumIcons[oOther.IconVol].Checked = true;
			for (int i = 0; i < oPbIcons.Length; i++) oPbIcons[i].Image = fmBar.oVolIcons[i].ToBitmap();
			nudIconScale.Value = oOther.IconScale;
			// Runs after the icon images and scale are set.
			SetIconLabel();	// アイコンのフォント

			cmbClickModSound.SelectedIndex = 0;
			// The modifier combo is reset to its first entry before the click actions are loaded
			// into the tooltip combos.
			SetTooltipClick(cmbClickModSound, cmbClickSound, cmbClickModSound, oOther.ClickSound);	// クリックで動作（左クリック、右クリック、ホイールクリック）

			cxIconCpuMax.Checked = oOther.CpuMaxIcon;	// CPU最大時アイコンを使用する
			cxIconCpuMaxBright.Checked = oOther.IconCpuMaxBright;
			for (int i = 0; i < oRbCpuMaxIcons.Length; i++) {
				oRbCpuMaxIcons[i].Image = fmBar.oNumIcons[i].ToBitmap();
				toolTip.SetToolTip(oRbCpuMaxIcons[i], fmBar.sNumIcons[i]);
			}
			// Same rotation replay as for the volume icons, here for the CPU-maximum buttons.
			for (int i = 0; i < oOther.IconCpuMaxRotate; i++) btIconCpuMax90_Click(null, null);
			oRbCpuMaxIcons[oOther.IconCpuMax].Checked = true;	// 数字ボタン

			// The CPU-maximum controls follow the option. The brightness option is set afterward
			// from the tooltip mode instead.
			foreach (Control ch in oaIconCpuMaxControls) ch.Enabled = oOther.CpuMaxIcon;
			cxIconCpuMaxBright.Enabled = fmBar.eIconTooltip != EnumIconTooltip.Setting;
			cmbClickModCpu.SelectedIndex = 0;
			SetTooltipClick(cmbClickModCpu, cmbClickCpu, cmbClickModCpu, oOther.ClickCpu);	// クリックで動作（左クリック、右クリック、ホイールクリック）
			cmbNumIcon100.SelectedIndex = oOther.NumIcon100;
			cmbIconTooltip.SelectedIndex = (int)oOther.IconTooltip;
			// Runs after the tooltip mode is selected. The bar then updates its own tooltip mode
			// from the settings.
			EnableIconTooltip();

			cmbIconTitlebar.SelectedIndex = (int)oOther.IconTitlebar;
			fmBar.SetEnumIconTooltip();

			// Refreshes the command key and hot key button captions.
			UpdateBtCmdKeyText();
			UpdateBtHotKeyText();

			// Tooltips are prepared last. Lowering bIgnore ends the loading phase, so later
			// control changes are processed as user edits.
			PrepareTooltip();
			bIgnore = false;

			//endregion
		}
	}
}
