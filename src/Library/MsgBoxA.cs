/*
 * Thin overloads over MsgBox.Show: each MBox overload supplies null for any missing owner, caption
 * or icon and passes everything to the full overload. That overload casts the three small enums to
 * their Windows Forms counterparts. The static properties forward the title icon, default caption
 * and default icon to MsgBox, and ClearResource clears them at exit.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Library
{
  /// <summary>
  /// MsgBox の簡易呼出し（オーナー、タイトル、ボタン、アイコン、既定ボタンは省略可）
  /// </summary>
  public static class MsgBoxA
  {
    // The values are those of the Forms enums, so a cast maps them.
    public enum MBBtns
    {
      OK = MessageBoxButtons.OK,
      OKCancel = MessageBoxButtons.OKCancel,
      YesNo = MessageBoxButtons.YesNo,
      YesNoCancel = MessageBoxButtons.YesNoCancel
    }

    public enum MBIcon
    {
      None = MessageBoxIcon.None,
      Question = MessageBoxIcon.Question,
      Information = MessageBoxIcon.Information,
      Exclamation = MessageBoxIcon.Exclamation
    }

    public enum MBDBtn
    {
      Bt1 = MessageBoxDefaultButton.Button1,
      Bt2 = MessageBoxDefaultButton.Button2,
      Bt3 = MessageBoxDefaultButton.Button3
    }

    /// <summary>
    /// タイトルバーのアイコン（表示中のダイアログも差し替わる）
    /// </summary>
    public static Icon MBIconTitle { set { MsgBox.Icon = value; } }

    /// <summary>
    /// タイトル省略時のタイトル
    /// </summary>
    public static string MBTitleDefault
    {
      get { return MsgBox.DefaultCaption; }
      set { MsgBox.DefaultCaption = value; }
    }

    /// <summary>
    /// アイコン省略時のアイコン
    /// </summary>
    public static MBIcon MBIconDefault
    {
      // The cast back keeps the numeric value, so an icon stored under another Forms value becomes
      // an unnamed MBIcon.
      get { return (MBIcon)MsgBox.DefaultIcon; }
      set { MsgBox.DefaultIcon = (MessageBoxIcon)value; }
    }

    /// <summary>
    /// A null caption is passed to MsgBox unchanged.
    /// </summary>
    public static DialogResult MBox(IWin32Window owner, string text, string caption = null,
      MBBtns btns = MBBtns.OK, MBIcon? icon = null, MBDBtn dbtn = MBDBtn.Bt1)
    {
      // A null icon lets MsgBox fall back to MBIconDefault.
      return MsgBox.Show(owner, text, caption, (MessageBoxButtons)btns,
        icon == null ? (MessageBoxIcon?)null : (MessageBoxIcon)icon.Value, (MessageBoxDefaultButton)dbtn);
    }

    /// <summary>
    /// Lets the buttons follow the text directly, without a caption.
    /// </summary>
    public static DialogResult MBox(IWin32Window owner, string text, MBBtns btns, MBIcon? icon = null, MBDBtn dbtn = MBDBtn.Bt1)
    {
      return MBox(owner, text, null, btns, icon, dbtn);
    }

    /// <summary>
    /// Takes a default button without an icon, so the icon falls back to the default.
    /// </summary>
    public static DialogResult MBox(IWin32Window owner, string text, MBBtns btns, MBDBtn dbtn)
    {
      return MBox(owner, text, null, btns, null, dbtn);
    }

    /// <summary>
    /// Without an owner, MsgBox.Show receives a null owner.
    /// </summary>
    public static DialogResult MBox(string text, string caption = null, MBBtns btns = MBBtns.OK, MBIcon? icon = null, MBDBtn dbtn = MBDBtn.Bt1)
    {
      return MBox(null, text, caption, btns, icon, dbtn);
    }

    public static DialogResult MBox(string text, MBBtns btns, MBIcon? icon = null, MBDBtn dbtn = MBDBtn.Bt1)
    {
      return MBox(null, text, null, btns, icon, dbtn);
    }

    public static DialogResult MBox(string text, MBBtns btns, MBDBtn dbtn)
    {
      return MBox(null, text, null, btns, null, dbtn);
    }

    /// <summary>
    /// 終了時の後始末（アイコンと、記録したダイアログのハンドルを放す）
    /// </summary>
    public static void ClearResource()
    {
      // The cancel flag is set first; then the icon and the recorded dialog handles are released.
      MsgBox.Cancel = true;
      MsgBox.Icon = null;
      MsgBox.Handles.Clear();
    }
  }
}
