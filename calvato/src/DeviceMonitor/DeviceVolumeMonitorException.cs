/*
 * Exception type that only forwards a message to ApplicationException.
 */
using System;

namespace DeviceMonitor
{
    public class DeviceVolumeMonitorException : System.ApplicationException
    {
        public DeviceVolumeMonitorException(string aMessage) : base(aMessage) { }
    }
}
