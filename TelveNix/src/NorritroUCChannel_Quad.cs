namespace TelveNix
{
    /// <summary>
    /// Live view for four active channels: four slots, two by two, each like a panel of the dual
    /// view. Channel n is on slot n.
    /// </summary>
    public partial class NorritroUCChannel_Quad : NorritroUCChannel_Slots
    {
        public NorritroUCChannel_Quad()
            : base()
        {
            this.InitializeComponent();
            this.InitControls();
        }
    }
}
