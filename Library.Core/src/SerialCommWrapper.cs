/*
 * Exposes a native serial-port library to managed code as static P/Invoke entry points, all bound
 * to the SerialComm module. Settings go through void setters that take no port handle, so the port
 * state lives on the native side. Open, close and state queries return a bool that the caller must
 * check. Data moves through raw pointers that the caller owns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Library.Core
{
    internal class SerialCommWrapper
    {
        /// <summary>
        /// These two omit CallingConvention, so they use the platform default rather than the
        /// explicit StdCall of the rest.
        /// </summary>
        [DllImport("SerialComm")]
        public extern static bool IsOpen();
        [DllImport("SerialComm")]
        public extern static bool CloseX();
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void BaudRate([MarshalAs(UnmanagedType.U4), In] int baud);
        [DllImport( "SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void DataBits([MarshalAs(UnmanagedType.U4), In] int dataBits);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void StopBits([MarshalAs(UnmanagedType.U4), In] int stopBits);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void Parity([MarshalAs(UnmanagedType.U4), In] int parity);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void PortName([MarshalAs(UnmanagedType.LPWStr), In] string portName);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void WriteBufferSize([MarshalAs(UnmanagedType.U4), In] int bufferSize);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void ReadBufferSize([MarshalAs(UnmanagedType.U4), In] int bufferSize);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void WriteTimeout([MarshalAs(UnmanagedType.U4), In] int timeout);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static bool OpenX();
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void NewLine([MarshalAs(UnmanagedType.U1), In] char newLine);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static void WriteX(IntPtr buf, [MarshalAs(UnmanagedType.U4), In] int offset, [MarshalAs(UnmanagedType.U4), In] int length);
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static int BytesToRead();
        [DllImport("SerialComm", CallingConvention = CallingConvention.StdCall)]
        public extern static bool ReadByte(IntPtr buf, [MarshalAs(UnmanagedType.U4), In] int length);
    };
}
