using System;
using System.Windows.Forms;

namespace Library
{
  /// <summary>
  /// ホイールとキーを横取りできる ComboBox
  /// </summary>
  public class ComboBoxA : ComboBox
  {
    /// <summary>
    /// ホイール時に呼ばれる。true で ComboBox が自分で処理し、false では処理済み（値を変えない）
    /// </summary>
    public static Func<ComboBoxA, MouseEventArgs, bool> OnMouseWheelA;

    /// <summary>
    /// キー押下時に先に呼ばれる。e.Handled にすると ComboBox は処理しない
    /// </summary>
    public static Action<ComboBoxA, KeyEventArgs> OnKeyDownA;

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      if (OnMouseWheelA == null || OnMouseWheelA(this, e))
      {
        base.OnMouseWheel(e);
        return;
      }
      // Marked handled so the native control does not change the selection.
      if (e is HandledMouseEventArgs he) he.Handled = true;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      OnKeyDownA?.Invoke(this, e);
      if (!e.Handled) base.OnKeyDown(e);
    }
  }

  /// <summary>
  /// ホイールを横取りできる NumericUpDown
  /// </summary>
  public class NumericUpDownA : NumericUpDown
  {
    /// <summary>
    /// ホイール時に呼ばれる。true で値を増減し、false では値を変えない
    /// </summary>
    public static Func<NumericUpDownA, MouseEventArgs, bool> OnMouseWheelA;

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      if (OnMouseWheelA == null || OnMouseWheelA(this, e))
      {
        base.OnMouseWheel(e);
        return;
      }
      if (e is HandledMouseEventArgs he) he.Handled = true;
    }
  }

  /// <summary>
  /// 外からホイールでスクロールさせられる TabPage
  /// </summary>
  public class TabPageA : TabPage
  {
    public void OnMouseWheelA(MouseEventArgs e)
    {
      OnMouseWheel(e);
    }
  }

  /// <summary>
  /// 外からホイールでスクロールさせられる DataGridView
  /// </summary>
  public class DataGridViewA : DataGridView
  {
    public void OnMouseWheelA(MouseEventArgs e)
    {
      OnMouseWheel(e);
    }
  }
}
