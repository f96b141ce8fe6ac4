/*
 * Talks to a meter over a serial port. SendMessage writes an ASCII command, opening the port first
 * if needed. The port's DataReceived handler drops the meter's echo of that command and splits the
 * rest of the reply into lines. The echo counters cmdLength and echoIndex are reset by each
 * SendMessage, so a command must be sent before its reply arrives. Text is collected in buffer
 * across events; each non-blank line is raised through DataReceived, and a prompt not followed by
 * a terminator raises ReadyForNextCommandEvent. Two further routines read the same way from a
 * native buffer through SerialCommWrapper, and MyCallback calls one of them each time waitHandle
 * is signalled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace Library.Core
{
    public class RS232CommunicationChannel : ICommunicationChannel
    {
        private static bool createdNew;
        /// <summary>
        /// This handle is static, so it is shared by every instance. MyCallback blocks on it
        /// between native reads.
        /// </summary>
        private static WaitHandle waitHandle;
        private const bool UseNative = false;
        /// <summary>
        /// Holds the number of incoming bytes to discard as echo. SendMessage sets it to the
        /// message length minus one.
        /// </summary>
        private int cmdLength;
        /// <summary>
        /// Counts the echo bytes discarded since the last SendMessage.
        /// </summary>
        private int echoIndex;
        /// <summary>
        /// Points to the native receive area. The native handlers fill it with
        /// SerialCommWrapper.ReadByte and read it back byte by byte at rxBuf + j.
        /// </summary>
        private IntPtr rxBuf;

        private string baudRate = string.Empty;
        private string parity = string.Empty;
        private string stopBits = string.Empty;
        private string dataBits = string.Empty;
        private string portName = string.Empty;
        private SerialPort comPort = new SerialPort();
        /// <summary>
        /// Holds the partial line carried between receive events. It is cleared when a line is
        /// raised, when the prompt is seen, and before each send.
        /// </summary>
        private string buffer = string.Empty;
        /// <summary>
        /// While this stays empty, prompt detection is off and ReadyForNextCommandEvent is never
        /// raised.
        /// </summary>
        private string prompt = string.Empty;
        /// <summary>
        /// This terminator is given to the port and also used to split replies into lines. It
        /// defaults to a single carriage return.
        /// </summary>
        private string newLine = "\r";

        public event DataReceivedEventHandler DataReceived;
        public event EventHandler ReadyForNextCommandEvent;

        public string BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public string Parity
        {
            get { return parity; }
            set { parity = value; }
        }

        public string StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }

        public string DataBits
        {
            get { return dataBits; }
            set { dataBits = value; }
        }

        public string PortName
        {
            get { return portName; }
            set { portName = value; }
        }

        public string Prompt
        {
            get { return prompt; }
            set { prompt = value; }
        }

        public string NewLine
        {
            get { return newLine; }
            set { newLine = value; }
        }

        /// <summary>
        /// The settings are kept as strings and parsed only in Open. Parity "0" and stopBits "1" go
        /// through Enum.Parse as numeric values, giving Parity.None and StopBits.One.
        /// </summary>
        public RS232CommunicationChannel()
        {
                baudRate = GlobalData.BaudRateToUse;
                parity = "0";
                stopBits = "1";
                dataBits = "8";
                portName = GlobalData.CommPortToUse;

                    comPort.NewLine = newLine;
               
                    // The handler is attached once, here. SerialPort raises DataReceived on a
                    // secondary thread, so both events of this class fire off the caller's thread.
                    comPort.DataReceived += new SerialDataReceivedEventHandler(comPort_DataReceived);
        }

        ~RS232CommunicationChannel()
        {
        }


        /// <summary>
        /// Closing first lets new settings take effect on a port that is already open. Port name
        /// and baud rate are read again from GlobalData, which overwrites anything set through the
        /// properties. Parse errors in the settings propagate to the caller. A failure of
        /// comPort.Open itself is only written to the console, so the port stays closed and a later
        /// Write fails.
        /// </summary>
        public void Open()
        {
                if (comPort.IsOpen)
                    comPort.Close();
                portName = GlobalData.CommPortToUse;
                baudRate = GlobalData.BaudRateToUse;
                comPort.BaudRate = int.Parse(baudRate);
                comPort.DataBits = int.Parse(dataBits);
                comPort.StopBits = (System.IO.Ports.StopBits)System.Enum.Parse(typeof(System.IO.Ports.StopBits), stopBits);
                comPort.Parity = (System.IO.Ports.Parity)System.Enum.Parse(typeof(System.IO.Ports.Parity), parity);
                comPort.PortName = portName;
                comPort.Encoding = Encoding.ASCII;
                comPort.WriteBufferSize = 4096;
                comPort.ReadBufferSize = 4096;
                // A write that cannot finish within 500 ms throws. No read timeout is set because
                // the handler reads only while BytesToRead is above zero.
                comPort.WriteTimeout = 500;
                try
                {
                    comPort.Open();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    if (ex.InnerException != null)
                        Console.WriteLine(ex.InnerException.ToString());
                    Console.WriteLine(ex.StackTrace);
                }
        }
        /// <summary>
        /// This thread runs MyCallback, the loop that drives the native receive path.
        /// </summary>
        Thread t = new Thread(MyCallback);


        /// <summary>
        /// Errors from closing are written to the console and not passed on to the caller.
        /// </summary>
        public void CloseChannel()
        {
            try
            {
                    comPort.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                if (ex.InnerException != null)
                    Console.WriteLine(ex.InnerException.ToString());
                Console.WriteLine(ex.StackTrace);
            }
        }

        #region Data receive event handlers
        /// <summary>
        /// This is called only with lines that HasValidData accepts.
        /// </summary>
        private void OnDataReceived(DataReceivedEventArgs e)
        {
            if (DataReceived != null)
                DataReceived(e);
        }

        private void OnReadyForNextCommandEvent(object sender, EventArgs e)
        {
            if (ReadyForNextCommandEvent != null)
                ReadyForNextCommandEvent(sender, e);
        }
        #endregion
        #region Send and Receive messages

        /// <summary>
        /// Suppose msg is "GETMODE\r", 8 bytes. Then cmdLength is 7, so the first 7 received bytes
        /// are dropped as echo. The echoed "\r" gets through and ends an empty line, which is not
        /// raised because buffer is empty. An empty msg gives cmdLength -1, so no byte is dropped.
        /// </summary>
        public void SendMessage(string msg)
        {

            var messageBytes = Encoding.ASCII.GetBytes(msg);
            // Any character outside ASCII has already become '?' in GetBytes, so only 7-bit
            // characters are written.
            var messageChars = Encoding.ASCII.GetChars(messageBytes);
            cmdLength = messageBytes.Length - 1;
            echoIndex = 0;

            //Open the port before sending the message
            if (!comPort.IsOpen)
            {
                try
                {
                    Open();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    if (ex.InnerException != null)
                        Console.WriteLine(ex.InnerException.ToString());
                    Console.WriteLine(ex.StackTrace);
                    throw ex;
                }
            }

                // Clearing here stops unfinished text from an earlier reply from being put in
                // front of this command's reply.
                buffer = string.Empty;

				try
                {
                    comPort.Write(messageChars, 0, messageChars.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    if (ex.InnerException != null)
                        Console.WriteLine(ex.InnerException.ToString());
                    Console.WriteLine(ex.StackTrace);
                    throw ex;
                }
        }

        /// <summary>
        /// Drains every byte available at this moment. A reply can arrive over several events,
        /// which is why partial text waits in buffer.
        /// </summary>
        void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
                List<byte> rep = new List<byte>();

                while (comPort.BytesToRead > 0)
                {
                    byte b = (byte)comPort.ReadByte();
                    
                    if (!RejectByte(b))
                    {
                        rep.Add(b);
                    }
                }

                // Returns if every byte was part of the echo.
                if (rep.ToArray().Length < 1)
                    return;

                byte[] data = rep.ToArray();

                string r = Encoding.ASCII.GetString(data);

                // ASCII decoding gives one character per byte, so index i in data matches index i
                // in r. Each replacement also keeps r the same length, so the indices still line
                // up afterwards. The bytes 0xE6 and 0xF8, which decoding turned into '?', are
                // replaced with µ and ˚ at the same position.
                for (int i = 0; i < data.Length; i++)
                {
                    if (data[i] == 0xE6)
                    {
                        r = r.Remove(i, 1);
                        r = r.Insert(i, "µ");
                    }
                    if (data[i] == 0xF8)
                    {
                        r = r.Remove(i, 1);
                        r = r.Insert(i, "˚");
                    }
                }

                if (r.Length < 1)
                    return;

                        // With no terminator yet, the text is added to buffer. The prompt is
                        // searched for in the whole buffer because it can be split across two
                        // events.
                        if (!r.Contains(newLine))
                        {
                            buffer = buffer + r;
                            //Detect prompt so we know the meter is not busy
                            if (!string.IsNullOrEmpty(prompt))
                            {
                                if (buffer.Contains(prompt))
                                {
                                    OnReadyForNextCommandEvent(sender, System.EventArgs.Empty);
                                    buffer = string.Empty;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Each terminator ends one line. Example with prompt ">": buffer is ""
                            // and r is "7.01 pH\r> ". At the terminator, "7.01 pH" is raised and r
                            // becomes "> ". That r contains the prompt and no terminator, so
                            // readiness is raised, r and buffer are cleared, and the loop ends.
                            do
                            {
                                int i = r.IndexOf(newLine);
                                if (i >= 0)
                                {
                                    buffer = buffer + r.Substring(0, i);
                                    // Text made only of spaces, CR or LF is not raised and not
                                    // cleared, so it stays at the front of the next line.
                                    if ((buffer.Length > 0) && HasValidData(buffer))
                                    {
                                        OnDataReceived(new DataReceivedEventArgs(buffer));
                                        buffer = string.Empty;
                                    }
                                    r = r.Substring(i + newLine.Length);
                                }
                                //Detect prompt so we know the meter is not busy
                                if (!string.IsNullOrEmpty(prompt))
                                {
                                    // The prompt counts only when no terminator follows it, so a
                                    // prompt character inside a later data line is not taken as
                                    // ready.
                                    if (r.Contains(prompt) && (!r.Contains(newLine)))
                                    {
                                        OnReadyForNextCommandEvent(sender, System.EventArgs.Empty);
                                        r = string.Empty;
                                        buffer = string.Empty;
                                    }
                                }

                            }
                            while (r.Contains(newLine));
                            // Any text after the last terminator is kept for the next event.
                            buffer = buffer + r;
                        }
        }

        /// <summary>
        /// Returns true for the first cmdLength bytes after a send, counting each one, and false
        /// after that until the next SendMessage. When cmdLength is zero or negative, no byte is
        /// rejected.
        /// </summary>
        private bool RejectByte(byte b)
        {
            bool reject=true;
            if (echoIndex < cmdLength)
            {
                    echoIndex++;
            }
            else
                reject = false;
            return reject;
        }



        #endregion

        /// <summary>
        /// A line is valid if anything is left after trimming spaces, CR and LF.
        /// </summary>
        bool HasValidData(string buffer)
        {
            return buffer.Trim(' ', '\n', '\r').Length > 0;
        }

        /// <summary>
        /// Parses the same way as the serial handler, but reads ib bytes from rxBuf and writes the
        /// raised text to the console between A or B markers. Unlike the serial handler, it checks
        /// for the prompt once after all lines are split, and does not require the remainder to be
        /// free of terminators.
        /// </summary>
        private void NativeComPort_DataReceived1()
        {

            List<byte> rep = new List<byte>();

            int ib = SerialCommWrapper.BytesToRead();

            if (ib == 0)
                return;

            // Bytes are copied from rxBuf only when this call returns true. Otherwise rep stays
            // empty and the method returns at the check below.
            bool dataFetched = SerialCommWrapper.ReadByte(rxBuf, ib);

            //Reading the datas from the receiving buffer
            if (dataFetched)
            {
                for (int j = 0; j < ib; j++)
                {
                    byte bx = Marshal.ReadByte((IntPtr)(rxBuf.ToInt32() + j));
                    if (!RejectByte(bx))
                    {
                        rep.Add(bx);
                    }
                }
            }

            if (rep.ToArray().Length < 1)
                return;
            byte[] data = rep.ToArray();

            string r = Encoding.ASCII.GetString(data);

            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == 0xE6)
                {
                    r = r.Remove(i, 1);
                    r = r.Insert(i, "µ");
                }
                if (data[i] == 0xF8)
                {
                    r = r.Remove(i, 1);
                    r = r.Insert(i, "˚");
                }
            }

            if (r.Length < 1)
                return;

            if (!r.Contains(newLine))
            {
                buffer = buffer + r;
                //Detect prompt so we know the meter is not busy
                if (!string.IsNullOrEmpty(prompt))
                {
                    if (buffer.Contains(prompt))
                    {
                        Console.Write("B" + buffer + "B");
                        OnReadyForNextCommandEvent(this, EventArgs.Empty);
                        r = string.Empty;
                        buffer = string.Empty;
                        return;
                    }
                }
            }
            else
            {
                do
                {
                    int i = r.IndexOf(newLine);
                    if (i >= 0)
                    {
                        buffer = buffer + r.Substring(0, i);
                        if (buffer.Length > 0 && HasValidData(buffer))
                        {
                            Console.Write("A" + buffer + "A");
                            OnDataReceived(new DataReceivedEventArgs(buffer));
                            buffer = string.Empty;
                        }
                        r = r.Substring(i + newLine.Length);
                    }

                }
                while (r.Contains(newLine));

                //Detect prompt so we know the meter is not busy
                if (!string.IsNullOrEmpty(prompt))
                {
                    // By this point the loop has used up every terminator, so any prompt left in r
                    // is a trailing one.
                    if (r.Contains(prompt))
                    {
                        buffer = string.Empty;

                        r = string.Empty;

                        OnReadyForNextCommandEvent(this, EventArgs.Empty);

                        Console.Write("B" + r + "B");


                    }
                }

                buffer = buffer + r;

            }
        }




        /// <summary>
        /// Matches comPort_DataReceived step for step, with the bytes read from rxBuf through
        /// SerialCommWrapper instead of from the serial port.
        /// </summary>
        private void NativeComPort_DataReceived()
        {

            List<byte> rep = new List<byte>();

            int ib = SerialCommWrapper.BytesToRead();

            if (ib == 0)
                return;

            bool dataFetched = SerialCommWrapper.ReadByte(rxBuf, ib);

            //Reading the datas from the receiving buffer
            if (dataFetched)
            {
                for (int j = 0; j < ib; j++)
                {
                    byte bx = Marshal.ReadByte((IntPtr)(rxBuf.ToInt32() + j));
                    if (!RejectByte(bx))
                    {
                        rep.Add(bx);
                    }
                }
            }

            if (rep.ToArray().Length < 1)
                return;
            byte[] data=rep.ToArray();

            string r = Encoding.ASCII.GetString(data);

            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == 0xE6)
                {
                    r = r.Remove(i, 1);
                    r = r.Insert(i, "µ");
                }
                if (data[i] == 0xF8)
                {
                    r = r.Remove(i, 1);
                    r = r.Insert(i, "˚");
                }
            }

            if (r.Length < 1)
                return;

            if (!r.Contains(newLine))
            {
                buffer = buffer + r;
                //Detect prompt so we know the meter is not busy
                if (!string.IsNullOrEmpty(prompt))
                {
                    if (buffer.Contains(prompt))
                    {
                        OnReadyForNextCommandEvent(this, EventArgs.Empty);
                        buffer = string.Empty;
                        return;
                    }
                }
            }
            else
            {
                do
                {
                    int i = r.IndexOf(newLine);
                    if (i >= 0)
                    {
                        buffer = buffer + r.Substring(0, i);
                        if ((buffer.Length > 0) && HasValidData(buffer))
                        {
                            OnDataReceived(new DataReceivedEventArgs(buffer));
                            buffer = string.Empty;
                        }
                        r = r.Substring(i + newLine.Length);
                    }
                    //Detect prompt so we know the meter is not busy
                    if (!string.IsNullOrEmpty(prompt))
                    {
                        if (r.Contains(prompt) && (!r.Contains(newLine)))
                        {
                            OnReadyForNextCommandEvent(this, EventArgs.Empty);
                            r = string.Empty;
                            buffer = string.Empty;
                        }
                    }

                }
                while (r.Contains(newLine));
                buffer = buffer + r;
            }
        }

        /// <summary>
        /// Takes the channel that ChannelFactory returns for Protocol.RS232 and casts it to this
        /// class. If that object has another type, the cast throws InvalidCastException. The loop
        /// then runs forever, doing one native read and parse each time waitHandle is signalled.
        /// </summary>
        static void MyCallback()
        {
            RS232CommunicationChannel c = (RS232CommunicationChannel)ChannelFactory.GetCommunicationChannel(Protocol.RS232);
            while (true)
            {
                waitHandle.WaitOne();
                c.NativeComPort_DataReceived1();
            }
        }
    }
}
