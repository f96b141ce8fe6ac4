using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SyviLio
{
    /// <summary>
    /// Draws its DataSources as line graphs over a gradient background, sharing its area among
    /// them as PanelLayout says. Every source is drawn inside the X range set with
    /// SetDisplayRangeX (or its own with AutoScaleX) and its own Y range. Changes show on the next
    /// Refresh.
    /// </summary>
    public class PlotterDisplayEx : Control
    {
        public List<DataSource> DataSources = new List<DataSource>();

        public PlotterGraphPaneEx.LayoutMode PanelLayout = PlotterGraphPaneEx.LayoutMode.NORMAL;

        public Color BackgroundColorTop = Color.White;
        public Color BackgroundColorBot = Color.LightGray;
        public Color SolidGridColor = Color.DarkGray;
        public Color DashedGridColor = Color.Gray;

        public SmoothingMode Smoothing = SmoothingMode.None;

        /// <summary>
        /// Speed factor for playing the samples back over time. The display shows the samples as
        /// they are; it is kept for the callers that set it.
        /// </summary>
        public float PlaySpeed = 1.0f;

        private float displayRangeX0 = 0;
        private float displayRangeX1 = 100;

        public PlotterDisplayEx()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Paints into a buffer first, so a refresh does not flicker.
        /// </summary>
        public bool DoubleBuffering
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        internal float DisplayRangeX0
        {
            get { return displayRangeX0; }
        }

        internal float DisplayRangeX1
        {
            get { return displayRangeX1; }
        }

        public void SetDisplayRangeX(float x0, float x1)
        {
            displayRangeX0 = x0;
            displayRangeX1 = x1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = ClientRectangle;
            if (area.Width < 1 || area.Height < 1)
            {
                return;
            }
            using (LinearGradientBrush back = new LinearGradientBrush(area, BackgroundColorTop, BackgroundColorBot, LinearGradientMode.Vertical))
            {
                g.FillRectangle(back, area);
            }

            // Text is dark on a light background and light on a dark one.
            float brightness = (BackgroundColorTop.GetBrightness() + BackgroundColorBot.GetBrightness()) / 2;
            Color textColor = brightness < 0.5f ? Color.White : Color.Black;

            foreach (PlotterGraphPaneEx pane in LayoutPanes(area))
            {
                pane.Paint(g, this, textColor);
            }
            base.OnPaint(e);
        }

        private List<PlotterGraphPaneEx> LayoutPanes(Rectangle area)
        {
            List<PlotterGraphPaneEx> panes = new List<PlotterGraphPaneEx>();
            int count = DataSources.Count;
            if (count == 0)
            {
                return panes;
            }
            if (PanelLayout == PlotterGraphPaneEx.LayoutMode.NORMAL)
            {
                PlotterGraphPaneEx pane = new PlotterGraphPaneEx();
                pane.Bounds = area;
                pane.Sources.AddRange(DataSources);
                panes.Add(pane);
                return panes;
            }

            int cols = 1;
            int rows = count;
            if (PanelLayout == PlotterGraphPaneEx.LayoutMode.TILED_AUTO)
            {
                rows = (int)Math.Ceiling(Math.Sqrt(count));
                cols = (count + rows - 1) / rows;
            }
            else if (PanelLayout == PlotterGraphPaneEx.LayoutMode.TILED_HORIZONTAL_AUTO)
            {
                cols = (int)Math.Ceiling(Math.Sqrt(count));
                rows = (count + cols - 1) / cols;
            }
            for (int i = 0; i < count; i++)
            {
                int r = i / cols;
                int c = i % cols;
                PlotterGraphPaneEx pane = new PlotterGraphPaneEx();
                pane.Bounds = new Rectangle(area.Left + c * area.Width / cols, area.Top + r * area.Height / rows, area.Width / cols, area.Height / rows);
                pane.Sources.Add(DataSources[i]);
                panes.Add(pane);
            }
            return panes;
        }
    }
}
