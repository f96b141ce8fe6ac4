using System;
using System.Drawing;

namespace SyviLio
{
    /// <summary>
    /// One sample of a graph: x along the horizontal axis, y along the vertical axis.
    /// </summary>
    public struct cPoint
    {
        public float x;
        public float y;
    }

    /// <summary>
    /// Gives the text shown under the X axis for the sample at index idx of the source.
    /// </summary>
    public delegate string XAxisLabelRenderer(DataSource src, int idx);

    /// <summary>
    /// Gives the text shown beside the Y axis for a grid line at value.
    /// </summary>
    public delegate string YAxisLabelRenderer(DataSource src, float value);

    /// <summary>
    /// A series of samples drawn by PlotterDisplayEx as one line, with its own Y range, grid step,
    /// colour, title and axis labels.
    /// </summary>
    public class DataSource
    {
        public string Name = "";
        public string GraphYLabel = "";
        public Color GraphColor = Color.DarkRed;

        /// <summary>
        /// With AutoScaleX on, the display shows this source from its first to its last x plus
        /// XAutoScaleOffset, instead of the display's X range.
        /// </summary>
        public bool AutoScaleX = false;
        public float XAutoScaleOffset = 0;

        /// <summary>
        /// With AutoScaleY on, the Y range is taken from the samples shown instead of
        /// SetDisplayRangeY.
        /// </summary>
        public bool AutoScaleY = false;

        /// <summary>
        /// Null renderers leave the display to print the plain numbers.
        /// </summary>
        public XAxisLabelRenderer OnRenderXAxisLabel;
        public YAxisLabelRenderer OnRenderYAxisLabel;

        private cPoint[] samples = new cPoint[0];
        private float yD0 = 0;
        private float yD1 = 0;
        private float gridDistY = 0;

        public cPoint[] Samples
        {
            get { return samples; }
        }

        /// <summary>
        /// Setting the length resizes Samples, keeping the samples that still fit; new ones are
        /// (0, 0).
        /// </summary>
        public int Length
        {
            get { return samples.Length; }
            set { Array.Resize(ref samples, value); }
        }

        public float YD0
        {
            get { return yD0; }
        }

        public float YD1
        {
            get { return yD1; }
        }

        /// <summary>
        /// Distance between horizontal grid lines in Y units; 0 lets the display choose one.
        /// </summary>
        public float GridDistanceY
        {
            get { return gridDistY; }
        }

        public void SetDisplayRangeY(float y0, float y1)
        {
            yD0 = y0;
            yD1 = y1;
        }

        public void SetGridDistanceY(float grid)
        {
            gridDistY = grid;
        }
    }
}
