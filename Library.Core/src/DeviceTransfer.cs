/*
 * Holds transfer state as public fields: last command, busy flag, completion event, timeout.
 */
using System;
using System.Threading;

namespace Library.Core
{
    internal class DeviceTransfer
    {
        public ICommand lastCommand;
        public bool cmdInProgress;
        public AutoResetEvent completeEvent;
        public Int32 timeout;
    }
}
