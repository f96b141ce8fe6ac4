// Stand-in for Microsoft.VisualBasic.PowerPacks.LineShape (Microsoft.VisualBasic.PowerPacks is
// served by no package registry). Only what the TelveNix designers use.
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// A one-pixel line from (X1, Y1) to (X2, Y2) in the container's client coordinates.
    /// </summary>
    public class LineShape : Shape
    {
        private int x1;
        private int y1;
        private int x2;
        private int y2;

        public int X1
        {
            get { return x1; }
            set { x1 = value; this.Invalidate(); }
        }

        public int Y1
        {
            get { return y1; }
            set { y1 = value; this.Invalidate(); }
        }

        public int X2
        {
            get { return x2; }
            set { x2 = value; this.Invalidate(); }
        }

        public int Y2
        {
            get { return y2; }
            set { y2 = value; this.Invalidate(); }
        }

        internal override void Draw(Graphics g)
        {
            g.DrawLine(SystemPens.WindowText, x1, y1, x2, y2);
        }
    }
}
