// Stand-in for the Windows audio device API (Core Audio): endpoint volume, channels, volume range,
// volume notification and peak meter of one endpoint. Reads and writes are synchronous; every
// change is announced afterwards, asynchronously and in order, as Windows does from its own thread.
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CoreAudioApi
{
  public class AudioEndPointVolumeVolumeRange
  {
    public float MindB => -65.25f;
    public float MaxdB => 0f;
    public float IncrementdB => 0.03125f;
  }

  public class AudioVolumeNotificationData
  {
    internal AudioVolumeNotificationData(float masterVolume, bool muted) { MasterVolume = masterVolume; Muted = muted; }
    public float MasterVolume { get; }
    public bool Muted { get; }
  }

  public class AudioEndpointVolume
  {
    static readonly AudioEndPointVolumeVolumeRange oRange = new AudioEndPointVolumeVolumeRange();
    static readonly double dFloor = Math.Pow(10, oRange.MindB / 20d);   // linear gain at MindB
    static readonly object oQueueLock = new object();
    static Task tQueue = Task.CompletedTask;            // one queue for all endpoints keeps the order

    internal readonly double[] adLevel;                 // per-channel level in dB (the state)
    bool bMute;

    internal AudioEndpointVolume(int channels, float scalar)
    {
      adLevel = Enumerable.Repeat(ToDecibel(scalar), channels).ToArray();
      Channels = new AudioEndpointVolumeChannels(this);
    }

    public event AudioEndpointVolumeNotificationDelegate OnVolumeNotification;

    public AudioEndPointVolumeVolumeRange VolumeRange => oRange;
    public AudioEndpointVolumeChannels Channels { get; }

    // The master is the loudest channel.
    public float MasterVolumeLevel
    {
      get { return (float)adLevel.Max(); }
      set { SetMaster(value); }
    }

    public float MasterVolumeLevelScalar
    {
      get { return (float)ToScalar(adLevel.Max()); }
      set { SetMaster(ToDecibel(value)); }
    }

    public bool Mute
    {
      get { return bMute; }
      set { if (bMute != value) { bMute = value; Notify(); } }
    }

    // Audio taper: dB = 20 log10(floor + (1 - floor) s); exactly MindB at 0 and MaxdB (0 dB) at 1.
    internal static double ToDecibel(double scalar)
    {
      if (double.IsNaN(scalar) || scalar <= 0) return oRange.MindB;
      if (scalar >= 1) return oRange.MaxdB;
      return Clamp(20 * Math.Log10(dFloor + (1 - dFloor) * scalar));
    }

    internal static double ToScalar(double decibel)
    {
      if (decibel <= oRange.MindB) return 0;
      if (decibel >= oRange.MaxdB) return 1;
      return Math.Min(1, Math.Max(0, (Math.Pow(10, decibel / 20) - dFloor) / (1 - dFloor)));
    }

    static double Clamp(double decibel)
    {
      return double.IsNaN(decibel) ? oRange.MindB : Math.Min(oRange.MaxdB, Math.Max(oRange.MindB, decibel));
    }

    // Moves every channel by the same dB, so the balance is kept (until a channel meets a limit).
    void SetMaster(double decibel)
    {
      double dNew = Clamp(decibel), dOld = adLevel.Max();
      if (dNew == dOld) return;
      for (int i = 0; i < adLevel.Length; i++)
        adLevel[i] = adLevel[i] == dOld ? dNew : Clamp(adLevel[i] + (dNew - dOld));
      Notify();
    }

    internal void SetChannel(int channel, double decibel)
    {
      double dNew = Clamp(decibel);
      if (adLevel[channel] == dNew) return;
      adLevel[channel] = dNew;
      Notify();
    }

    // The handlers registered now get the state of now, after the setter has returned.
    void Notify()
    {
      AudioEndpointVolumeNotificationDelegate dlg = OnVolumeNotification;
      if (dlg == null) return;
      var oData = new AudioVolumeNotificationData(MasterVolumeLevelScalar, bMute);
      lock (oQueueLock)
        tQueue = tQueue.ContinueWith(_ => dlg(oData), TaskScheduler.Default);
    }
  }

  public class AudioEndpointVolumeChannels
  {
    readonly AudioEndpointVolumeChannel[] aoChannels;
    internal AudioEndpointVolumeChannels(AudioEndpointVolume volume)
    {
      aoChannels = Enumerable.Range(0, volume.adLevel.Length).Select(i => new AudioEndpointVolumeChannel(volume, i)).ToArray();
    }
    public int Count => aoChannels.Length;
    public AudioEndpointVolumeChannel this[int index] => aoChannels[index];
  }

  public class AudioEndpointVolumeChannel
  {
    readonly AudioEndpointVolume oVolume;
    readonly int iChannel;
    internal AudioEndpointVolumeChannel(AudioEndpointVolume volume, int channel) { oVolume = volume; iChannel = channel; }

    public float VolumeLevel
    {
      get { return (float)oVolume.adLevel[iChannel]; }
      set { oVolume.SetChannel(iChannel, value); }
    }

    public float VolumeLevelScalar
    {
      get { return (float)AudioEndpointVolume.ToScalar(oVolume.adLevel[iChannel]); }
      set { oVolume.SetChannel(iChannel, AudioEndpointVolume.ToDecibel(value)); }
    }
  }

  /// <summary>Peak meter reading a steady test signal: each channel's peak is its volume scalar, 0 when muted.</summary>
  public class AudioMeterInformation
  {
    readonly AudioEndpointVolume oVolume;
    internal AudioMeterInformation(AudioEndpointVolume volume)
    {
      oVolume = volume;
      PeakValues = new AudioMeterInformationChannels(volume);
    }
    public float MasterPeakValue => oVolume.Mute ? 0 : oVolume.MasterVolumeLevelScalar;
    public AudioMeterInformationChannels PeakValues { get; }
  }

  public class AudioMeterInformationChannels
  {
    readonly AudioEndpointVolume oVolume;
    internal AudioMeterInformationChannels(AudioEndpointVolume volume) { oVolume = volume; }
    public int Count => oVolume.Channels.Count;
    public float this[int index] => oVolume.Mute ? 0 : oVolume.Channels[index].VolumeLevelScalar;
  }
}
