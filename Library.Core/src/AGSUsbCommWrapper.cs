using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Library.Core
{
    public class AGSUsbCommWrapper : ICommunicationChannel
    {
        /// <summary>
        /// The delegate fields keep the callbacks reachable; if they were collected the native
        /// library would call freed function pointers.
        /// </summary>
        [DllImport("usbcomm.dll")]
        static extern void RegisterCallbacks([MarshalAs(UnmanagedType.FunctionPtr)]AGSDevicePnp pnpCallbackPtr, [MarshalAs(UnmanagedType.FunctionPtr)] AGSUSBDataIn dataInCallbackPtr);

        private AGSDevicePnp pnpCallback;
        private AGSUSBDataIn dataInCallback;
        
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate void AGSDevicePnp(int value);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate void AGSUSBDataIn(string dataIn);

        [DllImport("usbcomm.dll")]
        static extern void StartAGSUsbListener();
        [DllImport("usbcomm.dll")]
        static extern void StopAGSUsbListener();
        [DllImport("usbcomm.dll")]
        static extern public bool AGSDataOut(IntPtr buf, [MarshalAs(UnmanagedType.U4), In] int length);

        [DllImport("usbcomm.dll")]
        static extern public bool CloseConnection();

        [DllImport("usbcomm.dll")]
        static extern public bool OpenConnection();

        [DllImport("usbcomm.dll")]
        static extern public bool IsOpen();

        public event PnPEventHandler PnPEventReceived;
        public event EventHandler ReadyForNextCommandEvent;
        public event DataReceivedEventHandler DataReceived;

        private string buffer = string.Empty;
        private string prompt = string.Empty;
        private string newLine = "\r";

        private int cmdLength;
        private int echoIndex;

        private bool isAttached;

        public AGSUsbCommWrapper()
        {
            // Fields, not locals, hold these delegates for the lifetime of the wrapper for the
            // same reason.
            pnpCallback = new AGSDevicePnp(PnpCallback);
            dataInCallback = new AGSUSBDataIn(DataInCallback);
           
            isAttached = false;
            RegisterCallbacks(pnpCallback, dataInCallback);
        }

        ~AGSUsbCommWrapper()
        {
            // The finalizer calls into the native library to stop the listener, whose callbacks
            // are this wrapper's delegates, and to close the connection if it is still open.
            StopAGSUsbListener();
            CloseChannel();
        }

        public void StartUSBListener()
        {
            StartAGSUsbListener();
        }

        public bool IsUSBAttached()
        {
            return isAttached;
        }

        private void PnpCallback(int value)
        {
            // Only 0 and 1 are handled; other values leave the attached flag unchanged and raise
            // nothing.
            if (value == 0)
            {
                Console.WriteLine("AGS Departure");
                isAttached = false;
                if (PnPEventReceived != null)
                {
                    PnPEventReceived(new PnPEventArgs(false));
                }
            }
            else if (value == 1)
            {
                Console.WriteLine("AGS Arrival");
                isAttached = true;
                if (PnPEventReceived != null)
                {
                    PnPEventReceived(new PnPEventArgs(true));
                }
            }

        }
        
        private void DataInCallback(string dataIn)
        {
            List<byte> rxData = new List<byte>();
            // Non-ASCII characters become '?' here, so the later per-byte checks see one byte per
            // character.
            foreach (byte b in ASCIIEncoding.ASCII.GetBytes(dataIn))
            {
                rxData.Add(b);
            }

            // Check if no data stream
            if (rxData.ToArray().Length == 0)
                return;

            byte[] rxBytes = rxData.ToArray(); // Copy List to array

            //make string from array
            string inStr = System.Text.ASCIIEncoding.ASCII.GetString(rxBytes);

            // Each control byte is replaced by one character, so indexes into inStr stay aligned
            // with rxBytes.
            for (int i = 0; i < rxBytes.Length; i++)
            {
                // STX (2) and ETX (3) are swapped for visible markers so they survive later string
                // handling.
                if (rxBytes[i] == 2)  //STX
                {
                    inStr = inStr.Remove(i, 1);
                    inStr = inStr.Insert(i, "µ");
                }
                if (rxBytes[i] == 3)  //ETX
                {
                    inStr = inStr.Remove(i, 1);
                    inStr = inStr.Insert(i, "˚");
                }
            }

            // Check the case where there's no data stream
            if (inStr.Length == 0)
            {
                return;
            }

            // Processing the received message
            if (!inStr.Contains(newLine))
            {
                // A fragment without the line terminator is held until a terminator arrives.
                buffer += inStr;

                // Check to raise ready for next command event
                if (!String.IsNullOrEmpty(Prompt) && buffer.Contains(Prompt))
                {
                    // Raise Ready for next command event
                    OnReadyForNextCommandEvent(this, EventArgs.Empty);
                    buffer = string.Empty;
                    return;
                }
            }
            else  // Assuming buffer should be null
            {
                do
                {
                    // Process until no newline is found
                    int nIndex = inStr.IndexOf(newLine);
                    if (nIndex >= 0)
                    {
                        // Text buffered from earlier fragments is joined with the part before this
                        // terminator.
                        buffer += inStr.Substring(0, nIndex);

                        // Main output of this function after receiving the end of response
                        if (buffer.Length > 0 && HasValidData(buffer))
                        {
                            OnDataReceived(new DataReceivedEventArgs(buffer));
                            buffer = string.Empty;
                        }

                        // Prepare to process for the rest of the string
                        inStr = inStr.Substring(nIndex + newLine.Length);
                    }

                    // At this point, all strings before newline have been processed and after newline still remained the prompt
                    // e.g. dataIn = "int count=Defaulted to 8\n>" #$
                    //
                    // When the buffer is still full it means there's no response before the prompt.
                    //
                    if (!String.IsNullOrEmpty(Prompt) && inStr.Contains(Prompt) && !inStr.Contains(newLine))
                    {
                        // Rasie Ready for next command event
                        OnReadyForNextCommandEvent(this, EventArgs.Empty);

                        // Clear temporary variables after the prompt found
                        inStr = string.Empty;
                        buffer = string.Empty;
                    }
                } while (inStr.Contains(newLine));

                // Whatever follows the last terminator is kept for the next fragment.
                buffer += inStr;
            }

        }

        public void SendMessage(string msg)
        {
            // Convert message to byte array
            byte[] data = System.Text.ASCIIEncoding.ASCII.GetBytes(msg);
            System.Text.ASCIIEncoding.ASCII.GetChars(data);

            if (!IsOpen())
            {
                Open();
            }

            // cmdLength and echoIndex feed RejectByte, which nothing here calls.
            cmdLength = data.Length - 1;
            echoIndex = 0;

            buffer = string.Empty;

            // Copy array to input variable
            IntPtr input = System.Runtime.InteropServices.Marshal.AllocHGlobal(data.Length);     //unmanaged block allocate
            for (int i = 0; i < data.Length; i++)
            {
                System.Runtime.InteropServices.Marshal.WriteByte(new IntPtr(input.ToInt64() + i), data[i]);
            }

            // Assigned function will be very helpful for later write request
           AGSDataOut(input, data.Length);

            // Free the unmanaged block -- for every request
            System.Runtime.InteropServices.Marshal.FreeHGlobal(input);
        }

        public void Open()
        {
            // An open connection is closed first, so Open always gives a fresh connection.
            if (IsOpen() == true)
            {
                CloseConnection();
            }

            OpenConnection();
        }

        public void CloseChannel()
        {
            if (IsOpen())
            {
                CloseConnection();
            }
        }

        private void OnDataReceived(DataReceivedEventArgs e)
        {
            if (DataReceived != null)
            {
                DataReceived(e);
            }
        }

        private void OnReadyForNextCommandEvent(object sender, EventArgs e)
        {
            if (ReadyForNextCommandEvent != null)
            {
                ReadyForNextCommandEvent(sender, e);
            }
        }

        public string Prompt
        {
            get
            {
                return this.prompt;
            }
            set
            {
                this.prompt = value;
            }
        }

        public string NewLine
        {
            get
            {
                return this.newLine;
            }
            set
            {
                this.newLine = value;
            }
        }

        private bool RejectByte(byte b)
        {
            bool rejectFlag = true;

            //Reject the byte if it is part of the echo - especially during a pass-through operation - No processing should occur
            if (echoIndex < cmdLength)
            {
                echoIndex++;
            }
            else // Already echoed - accept the rest of them
            {
                rejectFlag = false;
            }

            return rejectFlag;
        }

        //This is fix part for the string check function
        private bool HasValidData(string buffer)
        {
            return buffer.Trim(' ', '\n', '\r').Length > 0;
        }

    }
}
