using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Library
{
  /// <summary>
  /// 電源プラン（powrprof）の読み書き
  /// 戻り値：bXxx は成功で true、iXxx は失敗で -1、sXxx は失敗で null
  /// 失敗時は Win32 エラーコードを LastError に設定する（sWin32Error() で読める）
  /// </summary>
  public static partial class Util
  {
    #region 設定値の書き込み（アクティブな電源プランの、現在の電源 AC/DC 側）
    public static bool bSetScreenBrightness(int value)
    {
      return bPowerWriteActive(ref NativeMethods.GUID_VIDEO_SUBGROUP,
        ref NativeMethods.GUID_DEVICE_POWER_POLICY_VIDEO_BRIGHTNESS, iPowerPercent(value));
    }

    public static bool bSetCpuThrottleMin(int value)
    {
      return bPowerWriteActive(ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_PROCESSOR_THROTTLE_MINIMUM, iPowerPercent(value));
    }

    public static bool bSetCpuThrottleMax(int value)
    {
      return bPowerWriteActive(ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_PROCESSOR_THROTTLE_MAXIMUM, iPowerPercent(value));
    }

    /// <param name="value">0: パッシブ、1: アクティブ</param>
    public static bool bSetSystemCoolingPolicy(int value)
    {
      return bPowerWriteActive(ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_SYSTEM_COOLING_POLICY, value);
    }
    #endregion

    #region 設定値の書き込み（指定の電源プラン、ac: true で AC 側、false で DC 側）
    // scheme が ALL_POWERSCHEMES_GUID なら全プランに書く
    // apply: 書いたプランがアクティブなら PowerSetActiveScheme で反映する
    public static bool bSetScreenBrightness(ref Guid scheme, bool ac, int value, bool apply = true)
    {
      return bPowerWriteValue(ref scheme, ref NativeMethods.GUID_VIDEO_SUBGROUP,
        ref NativeMethods.GUID_DEVICE_POWER_POLICY_VIDEO_BRIGHTNESS, ac, iPowerPercent(value), apply);
    }

    public static bool bSetCpuThrottleMin(ref Guid scheme, bool ac, int value, bool apply = true)
    {
      return bPowerWriteValue(ref scheme, ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_PROCESSOR_THROTTLE_MINIMUM, ac, iPowerPercent(value), apply);
    }

    public static bool bSetCpuThrottleMax(ref Guid scheme, bool ac, int value, bool apply = true)
    {
      return bPowerWriteValue(ref scheme, ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_PROCESSOR_THROTTLE_MAXIMUM, ac, iPowerPercent(value), apply);
    }

    public static bool bSetSystemCoolingPolicy(ref Guid scheme, bool ac, int value, bool apply = true)
    {
      return bPowerWriteValue(ref scheme, ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_SYSTEM_COOLING_POLICY, ac, value, apply);
    }
    #endregion

    #region 設定値の読み込み（失敗時 -1）
    public static int iScreenBrightness(ref Guid scheme, bool ac)
    {
      return iPowerReadValue(ref scheme, ref NativeMethods.GUID_VIDEO_SUBGROUP,
        ref NativeMethods.GUID_DEVICE_POWER_POLICY_VIDEO_BRIGHTNESS, ac);
    }

    public static int iCpuThrottleMin(ref Guid scheme, bool ac)
    {
      return iPowerReadValue(ref scheme, ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_PROCESSOR_THROTTLE_MINIMUM, ac);
    }

    public static int iCpuThrottleMax(ref Guid scheme, bool ac)
    {
      return iPowerReadValue(ref scheme, ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_PROCESSOR_THROTTLE_MAXIMUM, ac);
    }

    public static int iSystemCoolingPolicy(ref Guid scheme, bool ac)
    {
      return iPowerReadValue(ref scheme, ref NativeMethods.GUID_PROCESSOR_SETTINGS_SUBGROUP,
        ref NativeMethods.GUID_SYSTEM_COOLING_POLICY, ac);
    }
    #endregion

    #region 電源プランの名前・説明・一覧
    public static string sPowerSchemeFrendyName(ref Guid scheme)
    {
      return sReadPowerString(ref scheme, false);
    }

    public static string sPowerSchemeDescription(ref Guid scheme)
    {
      return sReadPowerString(ref scheme, true);
    }

    /// <summary>
    /// 電源プランの GUID を lst に追加する
    /// scheme を指定するとそのサブグループ、subGroup も指定するとその設定の GUID を列挙する
    /// </summary>
    public static bool bPowerEnumerate(List<Guid> lst, Guid? scheme = null, Guid? subGroup = null)
    {
      // ACCESS_SCHEME 16, ACCESS_SUBGROUP 17, ACCESS_INDIVIDUAL_SETTING 18
      uint uiAccess = scheme == null ? NativeMethods.ACCESS_SCHEME
        : subGroup == null ? NativeMethods.ACCESS_SCHEME + 1 : NativeMethods.ACCESS_SCHEME + 2;
      IntPtr pScheme = pPowerGuid(scheme), pSub = pPowerGuid(subGroup);
      try
      {
        for (uint i = 0; ; i++)
        {
          Guid g = Guid.Empty;
          uint size = (uint)Marshal.SizeOf(typeof(Guid));
          uint uiRes = NativeMethods.PowerEnumerate(IntPtr.Zero, pScheme, pSub, uiAccess, i, ref g, ref size);
          if (uiRes == NativeMethods.ERROR_NO_MORE_ITEMS) return true;
          if (uiRes != 0) return bPowerFailed(uiRes);
          lst.Add(g);
        }
      }
      finally
      {
        if (pScheme != IntPtr.Zero) Marshal.FreeHGlobal(pScheme);
        if (pSub != IntPtr.Zero) Marshal.FreeHGlobal(pSub);
      }
    }

    /// <summary>
    /// 名前（完全一致）で電源プランを探す
    /// </summary>
    public static bool bFindPowerScheme(string name, out Guid scheme)
    {
      scheme = Guid.Empty;
      var lst = new List<Guid>();
      if (!bPowerEnumerate(lst)) return false;
      foreach (Guid g in lst)
      {
        Guid g1 = g;
        if (sPowerSchemeFrendyName(ref g1) == name)
        {
          scheme = g;
          return true;
        }
      }
      return false;
    }
    #endregion

    /// <summary>
    /// SystemInformation.PowerStatus。Mono の X11 版 WinForms には無い（例外になる）ので、その時は
    /// GetSystemPowerStatus の値から作る（その時点の値）
    /// </summary>
    public static System.Windows.Forms.PowerStatus PowerStatus
    {
      get
      {
        try { return System.Windows.Forms.SystemInformation.PowerStatus; }
        catch (Exception ex) when (ex is NotImplementedException || ex is ArgumentNullException)
        {
          NativeMethods.GetSystemPowerStatus(out var sps);
          return (System.Windows.Forms.PowerStatus)Activator.CreateInstance(typeof(System.Windows.Forms.PowerStatus),
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
            new object[] { (System.Windows.Forms.BatteryChargeStatus)sps.BatteryFlag, sps.BatteryFullLifeTime,
              sps.BatteryLifePercent / 100f, sps.BatteryLifeTime, (System.Windows.Forms.PowerLineStatus)sps.ACLineStatus }, null);
        }
      }
    }

    /// <summary>
    /// Application.SetSuspendState。Mono の WinForms は何もせず false を返すので、Mono では
    /// powrprof の SetSuspendState を直接呼ぶ
    /// </summary>
    public static bool SetSuspendState(System.Windows.Forms.PowerState state, bool force, bool disableWakeEvent)
    {
      if (Type.GetType("Mono.Runtime") == null)
        return System.Windows.Forms.Application.SetSuspendState(state, force, disableWakeEvent);
      return NativeMethods.SetSuspendState(state == System.Windows.Forms.PowerState.Hibernate, force, disableWakeEvent);
    }

    #region 下請け
    // 明るさ・CPU 速さは 0～100 %
    static int iPowerPercent(int value)
    {
      return Math.Max(0, Math.Min(100, value));
    }

    // 電源の状態が不明の時も AC とみなす
    static bool bPowerAcNow()
    {
      return !NativeMethods.GetSystemPowerStatus(out var sps) || sps.ACLineStatus != 0;
    }

    static bool bPowerFailed(uint uiRes)
    {
      NativeMethods.SetLastError(uiRes);
      return false;
    }

    static IntPtr pPowerGuid(Guid? g)
    {
      if (g == null) return IntPtr.Zero;
      IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
      Marshal.StructureToPtr(g.Value, p, false);
      return p;
    }

    static bool bPowerActiveScheme(out Guid scheme)
    {
      scheme = Guid.Empty;
      uint uiRes = NativeMethods.PowerGetActiveScheme(IntPtr.Zero, out IntPtr p);
      if (uiRes != 0) return bPowerFailed(uiRes);
      scheme = (Guid)Marshal.PtrToStructure(p, typeof(Guid));
      NativeMethods.LocalFree(p);
      return true;
    }

    static bool bPowerWriteActive(ref Guid subGroup, ref Guid setting, int value)
    {
      if (!bPowerActiveScheme(out Guid scheme)) return false;
      return bPowerWriteValue(ref scheme, ref subGroup, ref setting, bPowerAcNow(), value, true);
    }

    static bool bPowerWriteValue(ref Guid scheme, ref Guid subGroup, ref Guid setting, bool ac, int value, bool apply)
    {
      var lst = new List<Guid>();
      if (scheme == NativeMethods.ALL_POWERSCHEMES_GUID)
      {
        if (!bPowerEnumerate(lst)) return false;
      }
      else
      {
        lst.Add(scheme);
      }

      foreach (Guid g in lst)
      {
        Guid g1 = g;
        uint uiRes = ac
          ? NativeMethods.PowerWriteACValueIndex(IntPtr.Zero, ref g1, ref subGroup, ref setting, (uint)value)
          : NativeMethods.PowerWriteDCValueIndex(IntPtr.Zero, ref g1, ref subGroup, ref setting, (uint)value);
        if (uiRes != 0) return bPowerFailed(uiRes);
      }
      if (!apply) return true;

      // アクティブなプランへの書き込みは、アクティブに設定し直して反映させる
      if (!bPowerActiveScheme(out Guid active)) return false;
      if (!lst.Contains(active)) return true;
      uint uiSet = NativeMethods.PowerSetActiveScheme(IntPtr.Zero, ref active);
      return uiSet == 0 || bPowerFailed(uiSet);
    }

    static int iPowerReadValue(ref Guid scheme, ref Guid subGroup, ref Guid setting, bool ac)
    {
      uint uiRes = ac
        ? NativeMethods.PowerReadACValueIndex(IntPtr.Zero, ref scheme, ref subGroup, ref setting, out uint value)
        : NativeMethods.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref subGroup, ref setting, out value);
      if (uiRes != 0)
      {
        bPowerFailed(uiRes);
        return -1;
      }
      return (int)value;
    }

    // 名前・説明は UTF-16。最初にバッファ null でサイズを得る
    static string sReadPowerString(ref Guid scheme, bool bDescription)
    {
      uint size = 0;
      uint uiRes = bDescription
        ? NativeMethods.PowerReadDescription(IntPtr.Zero, ref scheme, IntPtr.Zero, IntPtr.Zero, null, ref size)
        : NativeMethods.PowerReadFriendlyName(IntPtr.Zero, ref scheme, IntPtr.Zero, IntPtr.Zero, null, ref size);
      if (uiRes != 0)
      {
        bPowerFailed(uiRes);
        return null;
      }
      byte[] buf = new byte[size];
      uiRes = bDescription
        ? NativeMethods.PowerReadDescription(IntPtr.Zero, ref scheme, IntPtr.Zero, IntPtr.Zero, buf, ref size)
        : NativeMethods.PowerReadFriendlyName(IntPtr.Zero, ref scheme, IntPtr.Zero, IntPtr.Zero, buf, ref size);
      if (uiRes != 0)
      {
        bPowerFailed(uiRes);
        return null;
      }
      string s = Encoding.Unicode.GetString(buf, 0, (int)Math.Min(size, (uint)buf.Length));
      int iNul = s.IndexOf('\0');
      return iNul < 0 ? s : s.Substring(0, iNul);
    }
    #endregion
  }
}
