/*
 * Contract that DataManager drives: send text, open or close, and receive incoming text and a
 * ready-for-next-command signal through events.
 */
using System;

namespace Library.Core
{
    public delegate void DataReceivedEventHandler(DataReceivedEventArgs e);
    public interface ICommunicationChannel
    {
        void SendMessage(string message);
        void Open();
        void CloseChannel();

        event DataReceivedEventHandler DataReceived;
        string Prompt { get; set; }
        string NewLine { get; set; }

        event EventHandler ReadyForNextCommandEvent;
    }
}
