/*
 * Wraps MessageBox.Show so that a custom window icon can be put on the dialog, which can also be
 * raised in the Z-order. When Icon is set, Show starts SetIconAndTop asynchronously through
 * BeginInvoke before making the blocking ShowCore call. The worker polls the calling thread's
 * top-level windows for a new dialog-class window and records it in Handles. It then waits until
 * that window is visible, sends WM_SETICON and adjusts the window's Z-order. Handles is shared
 * across threads under HandlesLock: the Icon setter re-sends the icon to listed visible dialogs,
 * and ShowCore drops entries whose windows no longer exist.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Library
{
  /// <summary>
  /// MessageBoxで、Iconを設定できるようにする
  /// </summary>
  static class MsgBox
  {
    static System.Drawing.Icon Icon_;

    /// <summary>
    /// 表示するアイコン
    /// </summary>
    internal static System.Drawing.Icon Icon
    {
      get { return Icon_; }
      set
      {
        // The new icon is stored even when no dialog is listed; the early return only skips
        // re-sending it.
        Icon_ = value;

        //表示済みの場合は、アイコンを差し替える
        lock (HandlesLock)
        {
          if (Handles.Count == 0) return;

          // Clearing Icon sends IntPtr.Zero to every open listed dialog.
          IntPtr iconHandle = Icon_ == null ? IntPtr.Zero : Icon_.Handle;

          foreach (IntPtr hWnd in Handles)
          {
            if (!NativeMethods.IsWindowVisible(hWnd)) continue;

            SendSetIcon(hWnd, iconHandle);
          }
        }
      }
    }

    /// <summary>
    /// 見つからなかった時のデフォルトのアイコン
    /// </summary>
    internal static System.Windows.Forms.MessageBoxIcon DefaultIcon =
      System.Windows.Forms.MessageBoxIcon.None;

    /// <summary>
    /// ダイアログが見つかって最初に待つ時間（ミリ秒）
    /// </summary>
    internal static int DelayFirst = 100;

    /// <summary>
    /// 以降、繰返しの時間（ミリ秒）
    /// </summary>
    internal static int Delay = 50;

    /// <summary>
    /// ダイアログが見つかるまでのタイムアウト
    /// </summary>
    internal static double TimeoutSec = 30;

    /// <summary>
    /// 見つかったときの指定（実際は、オーナーウィンドウがなかった場合のみ）
    /// </summary>
    internal static ETop Top = ETop.TopIfNoOwner;

    internal enum ETop
    {
      None = 0, //トップにしない
      TopIfNoOwner = 1, //ダイアログに親がない場合は、トップにする
      Top = 2, //トップMODE=TOP
      TopMost = 3 //トップMODE=TOP(最前面)
    }

    /// <summary>
    /// 見つかったダイアログのハンドルのリスト
    /// </summary>
    internal static List<IntPtr> Handles = new List<IntPtr>();

    static object HandlesLock = new object();

    /// <summary>
    /// iconを検索するスレッドのタイムアウト用
    /// </summary>
    internal static bool Cancel;

    /// <summary>
    /// MessageBoxを表示する
    /// </summary>
    /// <param name="owner">オーナー</param>
    /// <param name="msg">メッセージ</param>
    /// <param name="btns">表示するボタン</param>
    /// <param name="icon">アイコン</param>
    /// <param name="dbtn">デフォルトのボタン</param>
    internal static DialogResult Show(IWin32Window owner, string msg,
      string caption, MessageBoxButtons btns,
      MessageBoxIcon? icon, MessageBoxDefaultButton dbtn)
    {
      // With no icon there is nothing to apply, so no worker is started and the box is shown
      // directly.
      if (Icon == null)
      {
        return ShowCore(owner, msg, caption, btns, icon, dbtn);
      }

      Cancel = false;
      // The worker runs on another thread and must match windows owned by this thread, which is
      // the one that will create the message box.
      myThreadId = NativeMethods.GetCurrentThreadId();

      //表示するダイアログのオーナーのハンドルの取得用
      IntPtr hOwner = owner == null ? IntPtr.Zero : owner.Handle;
      MethodInvoker ajAsyncSetIcon = delegate { SetIconAndTop(hOwner); };
      IAsyncResult r = ajAsyncSetIcon.BeginInvoke(null, null);

      DialogResult result = ShowCore(owner, msg, caption, btns, icon, dbtn);

      // If the worker is still searching or waiting after the box has closed, Cancel makes it
      // return at its next timeout check; EndInvoke then waits for it, so Show does not return
      // while the worker is running.
      if (!r.IsCompleted) Cancel = true;
      ajAsyncSetIcon.EndInvoke(r);
      return result;
    }

    //一瞬だけ表示して、アイコンを差し替える
    static void SetIconAndTop(IntPtr owner)
    {
      // Sized to hold the dialog class name plus its terminating null.
      var className = new StringBuilder(NativeMethods.WC_DIALOG.Length + 1);
      // With the defaults the worker waits 100 ms before the first scan and 50 ms between later
      // scans, so about 600 scans fit into the 30-second limit.
      var limit = DateTime.Now.AddSeconds(TimeoutSec);
      int delay = DelayFirst;
      WaitVisibleCount = 0;
      IntPtr hTargetWindow = IntPtr.Zero;
      SearchCount = 1;

      while (true)
      {
        System.Threading.Thread.Sleep(delay);

        // Returning false stops EnumWindows at the first dialog-class window of the calling thread
        // that is not already in Handles, so boxes already open from earlier calls are skipped.
        NativeMethods.EnumWinCallback cb = delegate(IntPtr hWnd, int lParam)
        {
          //「自分－＞MessageBox.show()」で実行しているスレッドと一致するか
          if (NativeMethods.GetWindowThreadProcessId(hWnd, new IntPtr(0)) != myThreadId)
          {
            return true; //continue;
          }

          //MessageBox（ダイアログ）かどうか
          if (NativeMethods.GetClassName(hWnd, className, className.Capacity) == 0)
          {
            return true;
          }
          if (className.ToString() != NativeMethods.WC_DIALOG)
          {
            return true; //continue;
          }

          //既に登録済みは処理しない
          if (Handles.Contains(hWnd)) return true;

          //ここに来るということは条件を満たしているので登録対象
          hTargetWindow = hWnd;
          return false;
        };

        // Enumerating and adding under the lock keeps the Contains check consistent with the Icon
        // setter and with ShowCore's pruning.
        lock (HandlesLock)
        {
          NativeMethods.EnumWindows(cb, 0);

          //見つかった
          if (hTargetWindow != IntPtr.Zero)
          {
            Handles.Add(hTargetWindow);
            break;
          }
        }

        //いつまでたっても見つからない
        if (Cancel || DateTime.Now > limit)
        {
          return;
        }

        delay = Delay;
        SearchCount++;
      }

      // The wait for visibility gets its own fresh timeout.
      limit = DateTime.Now.AddSeconds(TimeoutSec);

      //表示されたことを確認する
      while (true)
      {
        if (NativeMethods.IsWindowVisible(hTargetWindow))
        {
          break;
        }

        //いつまでたっても見つからない
        if (Cancel || DateTime.Now > limit)
        {
          return;
        }
        System.Threading.Thread.Sleep(Delay);
        WaitVisibleCount++;
      }

      //ここまで来ると表示が確認できている


      IntPtr iconHandle = Icon == null ? IntPtr.Zero : Icon.Handle;

      // Icon is read again because it may have changed during the search; a zero handle means no
      // message is sent.
      if (iconHandle != IntPtr.Zero)
      {
        SendSetIcon(hTargetWindow, iconHandle);
      }

      {
        bool bContinue = false;

        //オーナーがない、あるいは、オーナーが破棄されているとき

        if (Top == ETop.TopIfNoOwner ? (owner == IntPtr.Zero || !NativeMethods.IsWindow(owner)) : Top != ETop.None)
        {//最初にTOPにしておく

          // Setting topmost and then clearing it moves the window to the top without leaving it
          // topmost, and SWP_NOACTIVATE leaves focus where it was; only TopMost skips the clearing
          // step.
          bContinue = NativeMethods.SetWindowPos(hTargetWindow, NativeMethods.HWND_TOPMOST,
                0, 0, 0, 0, NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOACTIVATE);

          if (Top != ETop.TopMost && bContinue)
          {//最前面ではないのならば、TOPの解除
            NativeMethods.SetWindowPos(hTargetWindow, NativeMethods.HWND_NOTOPMOST,
                0, 0, 0, 0, NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOSIZE | NativeMethods.SWP_NOACTIVATE);
          }
        }
      }
    }

    static void SendSetIcon(IntPtr hWnd, IntPtr iconHandle)
    {
      //表示するアイコンの設定（ICON_SMALL）
      NativeMethods.SendMessage(hWnd, NativeMethods.WM_SETICON, 0, iconHandle);
    }

    internal static string DefaultCaption;

    /// <summary>
    /// MessageBoxを表示し、閉じられたダイアログのハンドルをリストから除く
    /// </summary>
    static DialogResult ShowCore(IWin32Window owner, string msg,
      string caption, MessageBoxButtons btns,
      MessageBoxIcon? icon, MessageBoxDefaultButton dbtn)
    {
      // A null caption falls back to DefaultCaption, then to an empty string.
      string _caption = caption ?? DefaultCaption ?? "";
      MessageBoxIcon _icon = (icon == null ? DefaultIcon : icon.Value);

      DialogResult result = MessageBox.Show(owner, msg, _caption, btns, _icon, dbtn);
      // Mono の MessageBox は閉じた画面を所有者（指定なしはメインフォーム）に残すので、ここで放す
      foreach (Form f in Application.OpenForms.Cast<Form>().SelectMany(o => o.OwnedForms)
        .Where(o => !o.Visible && o.GetType().DeclaringType == typeof(MessageBox)).ToArray()) f.Dispose();

      lock (HandlesLock)
      {//削除可能な場合はリストから（ダイアログが）見つからなかったことにする
        // Only handles of windows that no longer exist are removed, so dialogs still open from
        // other Show calls stay listed for later Icon changes.
        for (int i = Handles.Count - 1; i >= 0; i--)//for を降順にして削除の安定化を狙っている
        {
          if (NativeMethods.IsWindow(Handles[i])) continue;

          Handles.RemoveAt(i);
        }
      }

      return result;
    }

    //エラー時、特に原因の調査用の下請け（）
    internal static uint SearchCount { get; private set; }

    internal static uint WaitVisibleCount { get; private set; }

    static uint myThreadId;
  }
}
