/*
 * Event data carrying one received string, set in the constructor and read-only afterwards.
 */
using System;

namespace Library.Core
{
    public class DataReceivedEventArgs : System.EventArgs
    {
        
        private string receivedData;

        public DataReceivedEventArgs(string data)
        {
            receivedData = data;
        }

        public string ReceivedData
        {
            get { return receivedData; }
        }

    }

}
