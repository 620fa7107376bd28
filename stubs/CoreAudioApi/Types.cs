// Stand-in for the Windows audio device API (Core Audio / MMDevice API): enums, the delegate and
// the endpoint notification interface, with the Windows values.
using System;

namespace CoreAudioApi
{
  public enum EDataFlow { Render = 0, eRender = 0, Capture = 1, eCapture = 1, All = 2, eAll = 2 }

  public enum ERole { Console = 0, Multimedia = 1, Communications = 2 }

  [Flags]
  public enum EDeviceState
  {
    DEVICE_STATE_ACTIVE = 1, DEVICE_STATE_DISABLED = 2, DEVICE_STATE_NOTPRESENT = 4, DEVICE_STATE_UNPLUGGED = 8
  }

  /// <summary>PROPERTYKEY: format ID and property ID.</summary>
  public struct PropertyKey
  {
    public Guid fmtid;
    public int pid;
    public PropertyKey(Guid fmtid, int pid) { this.fmtid = fmtid; this.pid = pid; }
  }

  public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);

  /// <summary>IMMNotificationClient: device events, called on a worker thread.</summary>
  public interface IMMNotificationClient
  {
    void OnDeviceStateChanged(string deviceId, EDeviceState newState);
    void OnDeviceAdded(string deviceId);
    void OnDeviceRemoved(string deviceId);
    void OnDefaultDeviceChanged(EDataFlow flow, ERole role, string defaultDeviceId);
    void OnPropertyValueChanged(string deviceId, PropertyKey key);
  }
}

namespace CoreAudio
{
  // Stand-in: the program only names this namespace (using CoreAudio;).
  internal static class Placeholder { }
}
