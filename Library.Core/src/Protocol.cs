/*
 * Names the two supported device links and declares a plug-and-play handler type.
 */
namespace Library.Core
{
    public enum Protocol
    {
        RS232,
        USB
    };
    public delegate void PnPEventHandler(PnPEventArgs e);
}
