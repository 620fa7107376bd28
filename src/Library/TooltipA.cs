using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Library
{
  /// <summary>
  /// タイトル付きのツールチップ（枠なし最前面フォーム）。登録したコントロールや通知アイコンに
  /// マウスが乗ると表示し、離れるか表示時間が過ぎると閉じる
  /// </summary>
  public class TooltipA : Form
  {
    public delegate void ShowHandler(object sender, out string title, out string text, out ToolTipIcon icon);

    /// <summary>表示の設定値（Params が ref で読むのでフィールド）。時間はミリ秒</summary>
    public class CParameter
    {
      public bool bNotHideMouseIn;   // ツールチップ内にマウスがある間は、表示時間で閉じない
      public bool bNotHideDuration;  // 対象の上にマウスがある間は、表示時間で閉じない
      public bool bWorkingArea;      // タスクバーに重ねない
      public bool bShowAlways;       // 非アクティブでも表示
      public int iShowDelay = 500;   // マウスが乗ってから表示まで
      public int iLocInterval = 50;  // マウス位置を調べる間隔
      public int iHideDelay = 300;   // 離れてから閉じるまで
      public int iShowOpaTime = 150; // 現れる時間
      public int iHideOpaTime = 200; // 消える時間
      public int iOpacityInterval = 25; // 不透明度を変える間隔
      public int iShowDuration = 5000;  // 表示時間
      public double dMaxSizeRatio = 0.8; // 画面に対する最大サイズの比率
    }

    /// <summary>マウス位置に表示するとき、マウスに合わせるツールチップの位置（None はカーソルの下）</summary>
    public enum EMouseLoc { None, TopLeft, TopRight, BottomLeft, BottomRight, Center, TopLeftMouse }

    public CParameter oTtParam, oTtParamNi;
    public EMouseLoc MouseLoc;
    public bool InMouse;               // マウスをツールチップ内に入れる
    public int InMousePixcels;         // その量
    public Font TextFont = SystemFonts.MessageBoxFont;
    public Font TitleFont;
    public bool bNiParam;              // 通知アイコンには oTtParamNi を使う
    public bool bDisableShowNew;       // 新たに表示しない（終了時）
    public ContextMenuStrip ctmTooltip = new ContextMenuStrip();
    public Action onHide;

    readonly Dictionary<Component, object> dcTarget = new Dictionary<Component, object>(); // string or ShowHandler
    readonly Timer tm = new Timer();
    object oPending, oSource;          // 表示待ち、表示中の対象（Show() では null）
    int iPendingAt, iShownAt, iLeftAt, iHideAt;
    bool bEntered, bHiding;
    Point pNiMove;                     // 通知アイコン上の最後のマウス位置
    string sTitle, sText;
    ToolTipIcon eIcon;
    const int ciPad = 6;

    public TooltipA()
    {
      FormBorderStyle = FormBorderStyle.None;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      TopMost = true;
      DoubleBuffered = true;
      BackColor = SystemColors.Info;
      ForeColor = SystemColors.InfoText;
      ContextMenuStrip = ctmTooltip;
      TitleFont = new Font(TextFont, FontStyle.Bold);
      InitParameter(true, true);
      tm.Tick += Tm_Tick;
    }

    protected override bool ShowWithoutActivation => true;

    /// <summary>設定値を既定に戻す（マウス位置の設定も）</summary>
    public void InitParameter(bool bNormal, bool bNi)
    {
      if (bNormal) oTtParam = new CParameter();
      if (bNi) oTtParamNi = new CParameter { bShowAlways = true };
      MouseLoc = EMouseLoc.None;
      InMouse = false;
      InMousePixcels = 8;
    }

    CParameter Param(object o) => o is NotifyIcon && bNiParam ? oTtParamNi : oTtParam;

    public void SetTooltip(Component c, string text) { Register(c, text); }

    public void SetTooltip(Component c, ShowHandler handler) { Register(c, handler); }

    void Register(Component c, object content)
    {
      bool bNew = !dcTarget.ContainsKey(c);
      dcTarget[c] = content;
      if (!bNew) return;
      if (c is NotifyIcon ni) ni.MouseMove += Ni_MouseMove;
      else if (c is Control ct) { ct.MouseEnter += Target_MouseEnter; ct.MouseLeave += Target_MouseLeave; }
    }

    public bool bUnsetTooltip(Label lb)
    {
      if (!dcTarget.Remove(lb)) return false;
      lb.MouseEnter -= Target_MouseEnter;
      lb.MouseLeave -= Target_MouseLeave;
      if (oPending == lb) oPending = null;
      if (oSource == lb && Visible) Hide();
      return true;
    }

    void Target_MouseEnter(object sender, EventArgs e) { Begin(sender); }

    void Target_MouseLeave(object sender, EventArgs e) { if (oPending == sender) oPending = null; }

    void Ni_MouseMove(object sender, MouseEventArgs e)
    {
      pNiMove = Cursor.Position;
      if (oPending != sender && !(oSource == sender && Visible)) Begin(sender);
    }

    // 表示待ちを始める（Tm_Tick が iShowDelay 後に表示する）
    void Begin(object src)
    {
      if (bDisableShowNew || IsDisposed) return;
      if (!Param(src).bShowAlways && !(src is NotifyIcon) && Form.ActiveForm == null) return;
      if (oSource == src && Visible) { bHiding = false; Opacity = 1; return; }
      oPending = src;
      iPendingAt = Environment.TickCount;
      Restart(Param(src));
    }

    void Restart(CParameter p)
    {
      tm.Interval = Math.Max(1, Math.Min(p.iLocInterval, p.iOpacityInterval));
      tm.Start();
    }

    bool bUnderMouse(object o)
    {
      Point m = Cursor.Position;
      if (o is NotifyIcon)
      {
        Size s = SystemInformation.SmallIconSize;
        return Math.Abs(m.X - pNiMove.X) <= s.Width / 2 && Math.Abs(m.Y - pNiMove.Y) <= s.Height / 2;
      }
      return o is Control c && !c.IsDisposed && c.Visible && c.RectangleToScreen(c.ClientRectangle).Contains(m);
    }

    void Tm_Tick(object sender, EventArgs e)
    {
      int now = Environment.TickCount;
      if (oPending != null)
      {
        if (!bUnderMouse(oPending)) oPending = null;
        else if (now - iPendingAt >= Param(oPending).iShowDelay)
        {
          object src = oPending;
          oPending = null;
          ShowFor(src);
        }
      }
      if (!Visible) { if (oPending == null) tm.Stop(); return; }
      CParameter p = Param(oSource ?? Tag);
      if (bHiding)
      {
        double d = p.iHideOpaTime <= 0 ? 1 : (double)(now - iHideAt) / p.iHideOpaTime;
        if (d >= 1) Hide(); else Opacity = 1 - d;
        return;
      }
      if (Opacity < 1) Opacity = p.iShowOpaTime <= 0 ? 1 : Math.Min(1, (double)(now - iShownAt) / p.iShowOpaTime);
      bool bInSrc = oSource != null && bUnderMouse(oSource);
      bool bInMe = Bounds.Contains(Cursor.Position) || ctmTooltip.Visible;
      if (bInSrc || bInMe) { iLeftAt = now; bEntered = true; }
      bool bTimeUp = now - iShownAt >= p.iShowDuration && !(p.bNotHideDuration && bInSrc)
        && !(p.bNotHideMouseIn && bInMe) && !ctmTooltip.Visible;
      if (bTimeUp || bEntered && now - iLeftAt >= p.iHideDelay)
      {
        bHiding = true;
        iHideAt = now;
      }
    }

    // 登録した内容で表示する
    void ShowFor(object src)
    {
      string title = null, text = null;
      ToolTipIcon icon = ToolTipIcon.None;
      Tag = src;
      object content = src is Component c && dcTarget.TryGetValue(c, out object o) ? o : null;
      if (content is ShowHandler h) h(src, out title, out text, out icon);
      else text = content as string;
      if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(text))
      {
        if (Visible) Hide(); else Tag = null;
        return;
      }
      Display(src, title, text, icon, null);
    }

    /// <summary>表示する。p は画面座標の左上、null ではマウス位置（MouseLoc）</summary>
    public void Show(Control owner, string title, string text, ToolTipIcon icon, Point? p)
    {
      if (bDisableShowNew || IsDisposed) return;
      oPending = null;
      Display(null, title, text, icon, p);
    }

    void Display(object src, string title, string text, ToolTipIcon icon, Point? p)
    {
      oSource = src;
      sTitle = title; sText = text; eIcon = icon;
      CParameter prm = Param(src ?? Tag);
      Point m = Cursor.Position;
      Rectangle a = prm.bWorkingArea ? Screen.GetWorkingArea(m) : Screen.GetBounds(m);
      Size sz = Measure(prm, a.Size);
      Point loc = p ?? MouseLocation(sz, m);
      loc.X = Math.Max(a.Left, Math.Min(loc.X, a.Right - sz.Width));
      loc.Y = Math.Max(a.Top, Math.Min(loc.Y, a.Bottom - sz.Height));
      Bounds = new Rectangle(loc, sz);
      iShownAt = iLeftAt = Environment.TickCount;
      bEntered = src != null;
      bHiding = false;
      if (!Visible) Opacity = prm.iShowOpaTime > 0 ? 0.01 : 1;
      Invalidate();
      Show();
      Restart(prm);
    }

    Point MouseLocation(Size sz, Point m)
    {
      int d = InMouse ? -InMousePixcels : 2;   // 正ではマウスの外側に、負では内側に置く
      Size cs = Cursor.Current?.Size ?? Size.Empty;
      if (cs.IsEmpty) cs = SystemInformation.CursorSize;
      switch (MouseLoc)
      {
        case EMouseLoc.TopLeft: return new Point(m.X + d, m.Y + d);
        case EMouseLoc.TopRight: return new Point(m.X - sz.Width - d, m.Y + d);
        case EMouseLoc.BottomLeft: return new Point(m.X + d, m.Y - sz.Height - d);
        case EMouseLoc.BottomRight: return new Point(m.X - sz.Width - d, m.Y - sz.Height - d);
        case EMouseLoc.Center: return new Point(m.X - sz.Width / 2, m.Y - sz.Height / 2);
        case EMouseLoc.TopLeftMouse: return new Point(m.X + cs.Width / 2 + d, m.Y + cs.Height / 2 + d);
        default: return new Point(m.X, m.Y + cs.Height * 2 / 3);
      }
    }

    // '\0' で始まる部分は横に並べる段
    string[] Columns() => (sText ?? "").TrimStart('\0').Split('\0');

    Size Measure(CParameter p, Size area)
    {
      Size s = Arrange(null) + new Size(ciPad, ciPad);
      return new Size(Math.Min(s.Width, (int)(area.Width * p.dMaxSizeRatio)), Math.Min(s.Height, (int)(area.Height * p.dMaxSizeRatio)));
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Arrange(e.Graphics);
      ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
    }

    // 描く（g が null では測るだけ）。アイコンとタイトルの行、その下に本文の段を横に並べる。右下端を返す
    Size Arrange(Graphics g)
    {
      var f = TextFormatFlags.NoPrefix;
      int x = ciPad, y = ciPad, w = 0, h = 0;
      if (!string.IsNullOrEmpty(sTitle) || eIcon != ToolTipIcon.None)
      {
        Size st = TextRenderer.MeasureText(sTitle ?? "", TitleFont, Size.Empty, f);
        Icon ic = eIcon == ToolTipIcon.Info ? SystemIcons.Information : eIcon == ToolTipIcon.Warning ? SystemIcons.Warning
          : eIcon == ToolTipIcon.Error ? SystemIcons.Error : null;
        if (ic != null) { g?.DrawIcon(ic, new Rectangle(x, y, st.Height, st.Height)); x += st.Height + ciPad; }
        if (g != null) TextRenderer.DrawText(g, sTitle ?? "", TitleFont, new Point(x, y), ForeColor, f);
        w = x + st.Width;
        x = ciPad;
        y += st.Height + ciPad;
      }
      foreach (string col in Columns())
      {
        Size sc = TextRenderer.MeasureText(col, TextFont, Size.Empty, f);
        if (g != null) TextRenderer.DrawText(g, col, TextFont, new Point(x, y), ForeColor, f);
        w = Math.Max(w, x + sc.Width);
        h = Math.Max(h, y + sc.Height);
        x += sc.Width + ciPad * 2;
      }
      return new Size(w, Math.Max(h, y));
    }

    /// <summary>表示中の内容を差し替える（位置はそのまま、表示時間は始めから）</summary>
    public void UpdateView(string title, string text, ToolTipIcon icon)
    {
      sTitle = title; sText = text; eIcon = icon;
      CParameter p = Param(oSource ?? Tag);
      Rectangle a = p.bWorkingArea ? Screen.GetWorkingArea(this) : Screen.GetBounds(this);
      Size = Measure(p, a.Size);
      iShownAt = Environment.TickCount;
      Invalidate();
    }

    /// <summary>表示中の内容を更新する。bHandler では表示対象の ShowHandler で作り直す</summary>
    public void UpdateView(bool bHandler)
    {
      if (bHandler && Tag is Component c && dcTarget.TryGetValue(c, out object o) && o is ShowHandler h)
      {
        h(c, out string title, out string text, out ToolTipIcon icon);
        UpdateView(title, text, icon);
      }
      else UpdateView(sTitle, sText, eIcon);
    }

    /// <summary>表示内容（タイトルと本文）をクリップボードへ</summary>
    public void CopyText()
    {
      string s = string.Join("\r\n", Columns());
      Util.bWriteToClipboard(string.IsNullOrEmpty(sTitle) ? s : sTitle + "\r\n" + s);
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (Visible) return;
      oSource = null;
      bHiding = false;
      if (oPending == null) tm.Stop();
      onHide?.Invoke();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing) tm.Dispose();
      base.Dispose(disposing);
    }
  }
}
