/*
 * Keeps one About window in the static About field and creates it only on the first Show.
 * MakeFixed, SetSettings, Prepare and the public static fields store text and callbacks before any
 * window exists. UpdateInfo reads them on each Show and on resume. A user close only hides the
 * form. ReleaseResource sets bRelease, disposes the form and clears the callbacks.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Library
{
  /// <summary>バージョン情報のフォーム（一つだけ作り、閉じても隠すだけ）</summary>
  public class AboutC : Form
  {
    public delegate bool WndProcPreHandler(ref Message m);

    public static AboutC About;                 // 最初の Show() までは null
    public static string Title;
    public static string HelpText;
    public static Action OnHelp;
    public static WndProcPreHandler WndProcPre; // WndProc の最初に呼び、true でメッセージを捨てる
    public static Action<Control, string> SetToolTip;
    public static string LatestInfoUrl;
    /// <summary>ビルドからこの日数が過ぎると、最新情報へのリンクを強調する（設定ファイルに保存される）</summary>
    public static int Interval;

    /// <summary>
    /// Reads and writes CMy.DevEnv, so both names share one flag; when it is true, UpdateInfo adds
    /// the executable path.
    /// </summary>
    public static bool DevEnv
    {
      get { return CMy.DevEnv; }
      set { CMy.DevEnv = value; }
    }

    /// <summary>
    /// Holds the icon even while About is null; the constructor copies it into base.Icon, so an
    /// icon set before the first Show still reaches the form.
    /// </summary>
    static Icon Icon_;

    /// <summary>タイトルバーのアイコン（表示前でも設定できる）</summary>
    public new static Icon Icon
    {
      get { return Icon_; }
      set
      {
        Icon_ = value;
        // The cast reaches the Form's own Icon, which the static Icon hides.
        if (About != null && !About.IsDisposed) ((Form)About).Icon = value;
      }
    }

    /// <summary>
    /// These are read only by UpdateInfo; a null subtitle, description or configuration shows as
    /// empty text, while a null sOsBuild or sLinkText falls back to a computed or default value.
    /// </summary>
    static string sSubTitle, sDescription, sConfiguration, sOsBuild, sPathIni, sLinkText;
    static DateTime dtBuild;
    static bool bIniRead;
    static bool bRelease;

    public LinkLabel LlInfoLatest;

    /// <summary>表示する固定の内容：副題、説明、ビルド構成、ビルド日時</summary>
    public static void MakeFixed(string subTitle, string description, string configuration, DateTime buildDate)
    {
      sSubTitle = subTitle;
      sDescription = description;
      sConfiguration = configuration;
      dtBuild = buildDate;
    }

    /// <summary>設定ファイルの場所と、それを読んだか（false は既定値で起動）</summary>
    public static void SetSettings(string sPathIni, bool bLang)
    {
      AboutC.sPathIni = sPathIni;
      bIniRead = bLang;
    }

    /// <summary>表示前の準備：リンクの文字（null で既定）、Interval が未設定のときの日数、OS ビルドの文字</summary>
    public static void Prepare(string linkText, int intervalDefault, string osBuild)
    {
      sLinkText = linkText;
      // Only a value of zero or less is replaced, so a positive Interval set earlier is kept.
      if (Interval <= 0) Interval = intervalDefault;
      sOsBuild = osBuild;
    }

    /// <summary>表示する（表示中なら前に出す）。location は画面座標、null ではオーナーの中央</summary>
    public static void Show(IWin32Window owner, Point? location = null)
    {
      // A disposed form is replaced, so Show still works after the window was destroyed.
      if (About == null || About.IsDisposed) About = new AboutC();
      // The text is rebuilt even when the form is already visible, so the day count stays current.
      About.UpdateInfo();
      if (About.Visible)
      {
        About.Activate();
        return;
      }
      // Centring example: an owner client area of 800x600 at screen (100,100) and a 300x200 form
      // give Location (350,300). A hidden or non-control owner centres the form on the primary
      // working area instead.
      Rectangle r = owner is Control c && c.Visible ? c.RectangleToScreen(c.ClientRectangle) : Screen.PrimaryScreen.WorkingArea;
      About.Location = location ?? new Point(r.Left + (r.Width - About.Width) / 2, r.Top + (r.Height - About.Height) / 2);
      // The cast reaches Form.Show(owner); AboutC.Show would be picked otherwise.
      if (owner is Control oc && oc.Visible) ((Form)About).Show(owner); else About.Show();
    }

    /// <summary>スリープからの復帰で、表示中の内容（経過日数）を更新する</summary>
    public static void SuspendResume(bool suspend)
    {
      // Only a resume refreshes the text; a suspend does nothing.
      if (!suspend && About != null && !About.IsDisposed) About.UpdateInfo();
    }

    /// <summary>終了時にフォームを破棄する</summary>
    public static void ReleaseResource()
    {
      // This is set before Dispose, so OnFormClosing no longer turns a user close into a hide.
      bRelease = true;
      if (About != null && !About.IsDisposed) About.Dispose();
      Icon_ = null;
      OnHelp = null;
      WndProcPre = null;
      SetToolTip = null;
    }

    readonly Label lbInfo = new Label { AutoSize = true };
    readonly Label lbName = new Label { AutoSize = true };
    readonly Button btHelp = new Button { AutoSize = true };
    readonly Button btOk = new Button { AutoSize = true, Text = "OK", DialogResult = DialogResult.OK };

    AboutC()
    {
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      AutoSize = true;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      Padding = new Padding(12);
      base.Icon = Icon_;
      lbName.Font = new Font(Font.FontFamily, Font.SizeInPoints * 1.3f, FontStyle.Bold);
      LlInfoLatest = new LinkLabel { AutoSize = true };
      LlInfoLatest.LinkClicked += (s, e) =>
      {
        // Process.Start may return null, so the null-conditional guards the Dispose, which
        // releases the process handle at once.
        Process.Start(LatestInfoUrl)?.Dispose();
        LlInfoLatest.LinkVisited = true;
      };
      btHelp.Click += (s, e) => OnHelp?.Invoke();
      btOk.Click += (s, e) => Hide();
      var pnButtons = new FlowLayoutPanel { AutoSize = true, Controls = { btHelp, btOk } };
      var pn = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Dock = DockStyle.Fill };
      pn.Controls.AddRange(new Control[] { lbName, lbInfo, LlInfoLatest, pnButtons });
      Controls.Add(pn);
      // Enter and Esc both press OK, whose handler only hides the form.
      AcceptButton = CancelButton = btOk;
    }

    // 表示内容を作る
    void UpdateInfo()
    {
      Text = Title ?? "バージョン情報";
      lbName.Text = $"{Application.ProductName} {Application.ProductVersion}";
      string os = sOsBuild;
      if (os == null)
      {
        // Runs only when Prepare gave no OS text; for example, build 19045 with UBR 3803 gives
        // "19045.3803", and a negative UBR leaves only the build number.
        Util.OsBuildUbr(out int build, out int ubr);
        os = ubr >= 0 ? $"{build}.{ubr}" : build.ToString();
      }
      string s = $"{sSubTitle}\r\n\r\n{sDescription}\r\n\r\nビルド {dtBuild:yyyy/MM/dd HH:mm} {sConfiguration}\r\nOS ビルド {os}";
      // A marker is appended when the settings file was not read.
      if (!string.IsNullOrEmpty(sPathIni)) s += $"\r\n設定ファイル {sPathIni}" + (bIniRead ? "" : " (既定値で起動)");
      if (DevEnv) s += "\r\n" + Application.ExecutablePath;
      lbInfo.Text = s;
      btHelp.Text = HelpText ?? "説明表示";
      btHelp.Visible = OnHelp != null;
      int days = (int)(DateTime.Now - dtBuild).TotalDays;
      // Example: with Interval 180 and a build 200 days old, the link turns bold and shows the day
      // count; an unset dtBuild turns this off.
      bool bOld = Interval > 0 && dtBuild != default && days >= Interval;
      LlInfoLatest.Text = (sLinkText ?? "最新情報") + (bOld ? $" (ビルドから {days} 日)" : "");
      LlInfoLatest.Font = new Font(Font, bOld ? FontStyle.Bold : FontStyle.Regular);
      // Without a URL the link is hidden.
      LlInfoLatest.Visible = !string.IsNullOrEmpty(LatestInfoUrl);
      SetToolTip?.Invoke(LlInfoLatest, LatestInfoUrl);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // A user close only hides the form, so About stays the single instance.
      if (e.CloseReason == CloseReason.UserClosing && !bRelease)
      {
        e.Cancel = true;
        Hide();
      }
      base.OnFormClosing(e);
    }

    protected override void WndProc(ref Message m)
    {
      // WndProcPre sees every message first and may change it by reference.
      if (WndProcPre != null && WndProcPre(ref m)) return;
      base.WndProc(ref m);
    }
  }
}
