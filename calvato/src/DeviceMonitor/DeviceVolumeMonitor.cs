using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DeviceMonitor
{
    /// <summary>
    /// Hooks the messages of a window and calls the registered actions when a volume (drive
    /// letter) arrives or is removed (WM_DEVICECHANGE). The action gets the unit mask: bit 0 is
    /// drive A, bit 1 drive B, and so on.
    /// </summary>
    public class DeviceVolumeMonitor : NativeWindow
    {
        public delegate void DeviceVolumeAction(int mask);

        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_VOLUME = 2;

        private DeviceVolumeAction insertAction;
        private DeviceVolumeAction removalAction;

        public DeviceVolumeMonitor(IntPtr hwnd)
        {
            if (hwnd == IntPtr.Zero)
                throw new DeviceVolumeMonitorException("Kein gültiges Fensterhandle.");
            AssignHandle(hwnd);
        }

        public void NotifyDeviceInsert(DeviceVolumeAction action)
        {
            insertAction += action;
        }

        public void NotifyDeviceRemoval(DeviceVolumeAction action)
        {
            removalAction += action;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE && m.LParam != IntPtr.Zero)
            {
                int evt = m.WParam.ToInt32();
                if (evt == DBT_DEVICEARRIVAL || evt == DBT_DEVICEREMOVECOMPLETE)
                {
                    // DEV_BROADCAST_HDR: size, device type, reserved; a volume adds its unit mask.
                    if (Marshal.ReadInt32(m.LParam, 4) == DBT_DEVTYP_VOLUME)
                    {
                        DeviceVolumeAction action = evt == DBT_DEVICEARRIVAL ? insertAction : removalAction;
                        if (action != null) action(Marshal.ReadInt32(m.LParam, 12));
                    }
                }
            }
            base.WndProc(ref m);
        }
    }
}
