/*
 * Event data carrying an ErrorCode. NoUSBResponse is an alias with the same value as
 * METER_DISCONNECTED.
 */
using System;

namespace Library.Core
{
    public class ErrorEventArgs : System.EventArgs
    {
        public enum ErrorCode
        {
            NONE,
            DATA_NOT_AVAILABLE_ERROR, // 1
            METER_DISCONNECTED,       // 2
            NoUSBResponse = METER_DISCONNECTED,
            NoComPortAvailable
        }

        public ErrorCode Error { get; set; }

    }

}
