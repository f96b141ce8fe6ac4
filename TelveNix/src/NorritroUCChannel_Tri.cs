namespace TelveNix
{
    /// <summary>
    /// Live view for three active channels: three slots stacked like the dual view's panels. A
    /// channel takes the slot after the active channels below it.
    /// </summary>
    public partial class NorritroUCChannel_Tri : NorritroUCChannel_Slots
    {
        public NorritroUCChannel_Tri()
            : base()
        {
            this.InitializeComponent();
            this.InitControls();
        }
    }
}
