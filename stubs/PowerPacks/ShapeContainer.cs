// Stand-in for Microsoft.VisualBasic.PowerPacks.ShapeContainer and ShapeCollection
// (Microsoft.VisualBasic.PowerPacks is served by no package registry). Only what the TelveNix
// designers use.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// A transparent control that holds shapes and paints them over its parent's background.
    /// </summary>
    public class ShapeContainer : Control
    {
        private readonly ShapeCollection shapes;

        public ShapeContainer()
        {
            this.shapes = new ShapeCollection(this);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            this.BackColor = System.Drawing.Color.Transparent;
        }

        public ShapeCollection Shapes
        {
            get { return shapes; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape shape in shapes)
            {
                shape.Draw(e.Graphics);
            }
        }
    }

    /// <summary>
    /// The shapes of one ShapeContainer. Adding a shape makes the container its parent and repaints.
    /// </summary>
    public class ShapeCollection : Collection<Shape>
    {
        private readonly ShapeContainer owner;

        internal ShapeCollection(ShapeContainer owner)
        {
            this.owner = owner;
        }

        public void AddRange(Shape[] shapes)
        {
            foreach (Shape shape in shapes)
            {
                this.Add(shape);
            }
        }

        protected override void InsertItem(int index, Shape item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
            owner.Invalidate();
        }
    }
}
