namespace Library.Core
{
    /// <summary>
    /// Factory class to create different types of communication channel instances.
    /// This gets used if more than one type of communication channels are supported 
    /// by the meter. For e.g. Meter can support both RS232 port as well as USB port.
    /// </summary>
    public class ChannelFactory
    {
        //Singleton move to channel factory
        private static ICommunicationChannel rs232Channel;
        private static ICommunicationChannel usbChannel;

        /// <summary>
        /// Returns the particualr instance of communication port requested by the user.
        /// </summary>
        public static ICommunicationChannel GetCommunicationChannel(Protocol protocol)
        {
            switch (protocol)
            {
                case Protocol.RS232:
                {
                    if (rs232Channel == null)
                    {
                        rs232Channel = new RS232CommunicationChannel();
                    }
                    return rs232Channel;
                }
                case Protocol.USB:
                {
                    if (usbChannel == null)
                    {
                        usbChannel = new AGSUsbCommWrapper();
                    }
                    return usbChannel;
                }
                default:
                    return null;
            }
        }
    }
}
