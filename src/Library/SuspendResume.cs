using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Library
{
  /// <summary>
  /// スタンバイ・休止と復帰の通知（PowerRegisterSuspendResumeNotification）
  /// </summary>
  public static class SuspendResume
  {
    // 通知先は解放されないように保持する
    static NativeMethods.DeviceNotifyCallbackRoutine Callback;
    static IntPtr pParams = IntPtr.Zero;
    static Action<bool> OnSuspendResume;
    static int iLastType;

    /// <summary>
    /// onSuspendResume(true) がスタンバイ・休止、onSuspendResume(false) が復帰
    /// 戻り値は登録ハンドル、失敗時は IntPtr.Zero で iError にエラーコード
    /// </summary>
    public static IntPtr RegisterNotification(Action<bool> onSuspendResume, bool bDevEnv, out int iError)
    {
      OnSuspendResume = onSuspendResume;
      if (Callback == null)
      {
        Callback = DeviceNotifyCallback;
        pParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeMethods.DEVICE_NOTIFY_SUBSCRIBE_PARAMETERS)));
        Marshal.StructureToPtr(new NativeMethods.DEVICE_NOTIFY_SUBSCRIBE_PARAMETERS {
          Callback = Callback, Context = IntPtr.Zero }, pParams, false);
      }

      iError = (int)NativeMethods.PowerRegisterSuspendResumeNotification(
        NativeMethods.DEVICE_NOTIFY_CALLBACK, pParams, out IntPtr hNotify);
      if (iError != 0)
      {
        if (bDevEnv)
        {
          MessageBox.Show("PowerRegisterSuspendResumeNotification() failed. "
            + new System.ComponentModel.Win32Exception(iError).Message);
        }
        return IntPtr.Zero;
      }
      return hNotify;
    }

    static uint DeviceNotifyCallback(IntPtr context, uint type, IntPtr setting)
    {
      try
      {
        switch ((int)type)
        {
          case NativeMethods.PBT_APMSUSPEND:
            iLastType = (int)type;
            OnSuspendResume?.Invoke(true);
            break;
          case NativeMethods.PBT_APMRESUMEAUTOMATIC:
          case NativeMethods.PBT_APMRESUMESUSPEND:
            // ユーザー操作による復帰では両方が来るので、一度だけ通知する
            bool bFirst = iLastType != NativeMethods.PBT_APMRESUMEAUTOMATIC
              && iLastType != NativeMethods.PBT_APMRESUMESUSPEND;
            iLastType = (int)type;
            if (bFirst) OnSuspendResume?.Invoke(false);
            break;
        }
      }
      catch (Exception)
      {
        // システムのスレッドに例外を返さない
      }
      return 0;
    }
  }
}
