/*
 * Reads the current user's screen saver settings from the registry into static properties and lets
 * a window-message callback refresh them. bGetValues opens Control Panel\Desktop, walks the three
 * keys in saKey by index, checks each value, and on any failure stores a message in sError and
 * returns false. SettingChanged calls fmBar.GetScreenSaverValues and then the dlgChanged delegate,
 * if one is set.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;
using static Library.Util;

namespace EeSilent {
	class ScreenSaver {
		//===== デリゲート =====
		internal delegate void DlgChanged();

		//===== プロパティ =====
		internal static DlgChanged dlgChanged { get; set; }

		internal static bool bActive { get; private set; }
		internal static bool bIsSecure { get; private set; }
		internal static int iTimeOut  { get; private set; }
		internal static string sExe  { get; private set; }
		internal static string sDescription  { get; private set; }
		internal static string sDescriptionA  { get; private set; }

		internal static string sError  { get; private set; }

		//===== 内部定数 =====
		const string csRegPath = @"Control Panel\Desktop";

		//===== 読み込み元キー =====
		static readonly string[] saKey = {"ScreenSaverIsSecure",
		                      "ScreenSaveTimeOut",
		                      "SCRNSAVE.EXE"};

		//===== ロックオブジェクト =====
		static object oLock = new object();

		internal static bool bGetValues() {
			RegistryKey rgKey = null;
			// Values assigned before a failing key stay set, so after a false return the
			// properties can mix new and old data.
			lock (oLock) {
				try {
					rgKey = Registry.CurrentUser.OpenSubKey(csRegPath);
					if (rgKey == null) {
						sError = @"Registory SubKey ""Control Panel\Desktop"" が存在しません。";
						return false;
					}
					// The loop index, not the key name, picks the parsing rule, so saKey order
					// must match the case labels.
					for (int i=0; i<saKey.Length; ++i) {
						string sKey = saKey[i];
						var oVal = rgKey.GetValue(sKey);
						bool bGetNull = (oVal == null);
						string sVal = bGetNull ? null : oVal.ToString();
						bool bOk = true;
						switch (i) {
							// A missing value counts as not secure; anything other than "0" or "1"
							// is rejected.
							case 0:
								switch (sVal) {
									case null:			// 0c不要..無指定でNull
									case "0":
										bIsSecure = false;
									break;

									case "1":
										bIsSecure = true;
									break;

									default:
										bOk = false;
									break;
								}
							break;

							case 1:
								int iVal;
								// A missing value reaches TryParse as null and fails; "600" yields
								// 600.
								if (Int32.TryParse(sVal, out iVal)) {
									iTimeOut = iVal;
								}
								else {
									bOk = false;
								}
							break;

							case 2:
								// A missing SCRNSAVE.EXE makes bActive false and both descriptions
								// null.
								bActive = ! bGetNull;

								sExe = sVal;
								if (sExe != null) {
									if (File.Exists(sExe)) {
										sDescription = FileVersionInfo.GetVersionInfo(sExe)
											.FileDescription;
										// Strips an English or Japanese screen saver phrase, so
										// "Mystify Screen Saver" becomes "Mystify".
										sDescriptionA = Regex.Replace(
											sDescription,
											@"\s*(screen|スクリーン|ｽｸﾘｰﾝ)(\s*|.)(saver|セーバー?|ｾｰﾊﾞｰ?)\s*",
											"", RegexOptions.IgnoreCase);
									}
									else {
										sDescription = Path.GetFileName(sExe);
										sDescriptionA = sDescription;
									}
								}
								else {
									sDescription = sDescriptionA = null;
								}
							break;
						}
						if (! bOk) {
							sError = @"Rgistory Key ""Control Panel\Desktop\" + sKey +
							         @""" の値 """ + sVal + @""" が不正です。";
							return false;
						}
					}
				}
				catch (Exception e) {
					sError = "Exception 発生。" + e.Message;
					return false;
				}
				finally {
					// Runs on every exit, including early returns and exceptions.
					if (rgKey != null){
						rgKey.Close();
					}
				}
			}
			return true;
		}

		//============ コールバック ============
		internal static void SettingChanged(ref Message oMessage) {		// コールバック関数
			fmBar.GetScreenSaverValues();

			if (dlgChanged != null) {
				dlgChanged();
			}
		}
	}
}
