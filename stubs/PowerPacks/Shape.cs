// Stand-in for Microsoft.VisualBasic.PowerPacks.Shape (Microsoft.VisualBasic.PowerPacks is served
// by no package registry). Only what the TelveNix designers use.
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// A shape drawn by the ShapeContainer that holds it.
    /// </summary>
    public abstract class Shape
    {
        private string name = "";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The container that holds and paints this shape; set when the shape is added to its
        /// Shapes collection.
        /// </summary>
        internal ShapeContainer Parent { get; set; }

        /// <summary>
        /// Asks the container to repaint after a change to the shape's geometry.
        /// </summary>
        protected void Invalidate()
        {
            if (this.Parent != null)
            {
                this.Parent.Invalidate();
            }
        }

        /// <summary>
        /// Draws the shape in the container's client coordinates.
        /// </summary>
        internal abstract void Draw(Graphics g);
    }
}
