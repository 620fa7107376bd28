using System;
using System.Windows.Forms;
using CoreAudioApi;

namespace EeSilent
{
    // 音響デバイスの変化の通知 (RegisterEndpointNotificationCallback)
    // Callbacks arrive on a worker thread: they never block, and hand on to the UI thread, where
    // fmBar reads and changes oDevice.
    internal class NotifyAudio : IMMNotificationClient
    {
        public void OnDefaultDeviceChanged(EDataFlow flow, ERole role, string defaultDeviceId)
        {
            // Only the default for media playback of the flow the program follows matters.
            if (role != ERole.Multimedia) return;
            ToUi(() => {
                if (!Params.oSetgs.oOther.bDeviceDef || flow != Params.oSetgs.oOther.eDeviceFlow) return;
                ChangeToDefault("既定の音量デバイス変更", defaultDeviceId);
            });
        }

        public void OnDeviceStateChanged(string deviceId, EDeviceState newState)
        {
            if ((newState & EDeviceState.DEVICE_STATE_ACTIVE) != 0) return;
            ToUi(() => { if (deviceId == fmBar.oDevice?.ID) ChangeToDefault("音量デバイスが無効", $"{deviceId}, {newState}"); });
        }

        public void OnDeviceRemoved(string deviceId)
        {
            ToUi(() => { if (deviceId == fmBar.oDevice?.ID) ChangeToDefault("音量デバイスの削除", deviceId); });
        }

        public void OnDeviceAdded(string deviceId) { }

        public void OnPropertyValueChanged(string deviceId, PropertyKey key) { }

        private static void ToUi(MethodInvoker oFunc)
        {
            fmBar oForm = fmBar.oFmBar;
            if (oForm == null || !oForm.IsHandleCreated || fmBar.eCloseRequest != EnumCloseRequest.None) return;
            oForm.BeginInvoke(oFunc);
        }

        // Follows the default endpoint of the current flow (on the UI thread).
        private static void ChangeToDefault(string sStatus, string sInfo)
        {
            fmBar.Log(DateTime.Now, EnumFlag.Other, sStatus, sInfo);
            MMDevice oDev;
            try {
                oDev = fmBar.oDeviceEnum.GetDefaultAudioEndpoint(Params.oSetgs.oOther.eDeviceFlow, ERole.Multimedia);
            }
            catch (Exception e) {   // no endpoint of the flow is left
                fmBar.Log(DateTime.Now, EnumFlag.Program, "GetDefaultAudioEndpoint()", e.Message);
                return;
            }
            Params.oSetgs.oOther.bDeviceDef = true;
            fmBar.SetAudioDevice(oDev, false);
        }
    }
}
