/*
 * Event data carrying a read-only attach flag, fixed when the object is constructed.
 */
using System;

namespace Library.Core
{
    public class PnPEventArgs : System.EventArgs
    {
        
        private bool attached;

        public PnPEventArgs(bool attach)
        {
            attached = attach;
        }

        public bool Attached
        {
            get { return attached; }
        }

    }

}
