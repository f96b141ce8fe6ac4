using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SyviLio
{
    /// <summary>
    /// One graph pane of a PlotterDisplayEx: a title, a framed plot area with its grid, the axis
    /// labels and the lines of the sources given to it. The first source sets the Y range, grid,
    /// labels and title; every source is drawn as a line in its own colour.
    /// </summary>
    public class PlotterGraphPaneEx
    {
        /// <summary>
        /// How PlotterDisplayEx shares its area among its sources. NORMAL draws all of them in one
        /// pane; STACKED and VERTICALLY_ALIGNED give each a full-width pane, one under the other;
        /// TILED_AUTO tiles them with at least as many rows as columns, TILED_HORIZONTAL_AUTO with
        /// at least as many columns as rows.
        /// </summary>
        public enum LayoutMode
        {
            NORMAL,
            STACKED,
            VERTICALLY_ALIGNED,
            TILED_AUTO,
            TILED_HORIZONTAL_AUTO
        }

        internal List<DataSource> Sources = new List<DataSource>();
        internal Rectangle Bounds;

        /// <summary>
        /// Returns a step of 1, 2 or 5 times a power of ten that divides range into about
        /// divisions parts.
        /// </summary>
        internal static float NiceStep(float range, int divisions)
        {
            if (range <= 0 || divisions < 1)
            {
                return 1;
            }
            float raw = range / divisions;
            float mag = Math.Abs(Utilities.MostSignificantDigit(raw));
            if (mag <= 0)
            {
                mag = 1;
            }
            float norm = raw / mag;
            if (norm <= 1)
                return mag;
            if (norm <= 2)
                return 2 * mag;
            if (norm <= 5)
                return 5 * mag;
            return 10 * mag;
        }

        internal void Paint(Graphics g, PlotterDisplayEx owner, Color textColor)
        {
            if (Sources.Count == 0 || Bounds.Width < 40 || Bounds.Height < 40)
            {
                return;
            }
            DataSource first = Sources[0];
            Font font = owner.Font;
            int fontH = (int)Math.Ceiling(font.GetHeight(g));

            float x0, x1;
            GetRangeX(first, owner, out x0, out x1);
            float y0, y1;
            GetRangeY(first, x0, x1, out y0, out y1);

            using (Font titleFont = new Font(font.FontFamily, font.Size + 1, FontStyle.Bold))
            using (SolidBrush textBrush = new SolidBrush(textColor))
            using (Pen solidPen = new Pen(owner.SolidGridColor))
            using (Pen dashedPen = new Pen(owner.DashedGridColor))
            using (StringFormat centered = new StringFormat())
            {
                string title = first.Name ?? "";
                string yName = first.GraphYLabel ?? "";
                dashedPen.DashStyle = DashStyle.Dash;
                int titleH = (int)Math.Ceiling(titleFont.GetHeight(g));

                // Y grid step: the source's, else about eight divisions; doubled until the lines
                // are far enough apart for their labels.
                float stepY = first.GridDistanceY > 0 ? first.GridDistanceY : NiceStep(y1 - y0, 8);
                int top = Bounds.Top + (title.Length > 0 ? titleH + 8 : 8);
                int bottom = Bounds.Bottom - fontH - 8;
                if (bottom - top < 20)
                {
                    return;
                }
                float pxPerY = (bottom - top) / (y1 - y0);
                while (stepY * pxPerY < fontH + 2)
                {
                    stepY *= 2;
                }

                List<float> gridY = new List<float>();
                double firstY = Math.Ceiling(y0 / stepY) * stepY;
                for (int k = 0; firstY + k * stepY <= y1 + stepY * 1e-4; k++)
                {
                    gridY.Add((float)(firstY + k * stepY));
                }

                List<string> labelsY = new List<string>();
                float labelW = 0;
                foreach (float v in gridY)
                {
                    string txt = first.OnRenderYAxisLabel != null ? first.OnRenderYAxisLabel(first, v) : FormatNumber(v);
                    labelsY.Add(txt);
                    labelW = Math.Max(labelW, g.MeasureString(txt, font).Width);
                }

                int left = Bounds.Left + 6 + (int)Math.Ceiling(labelW) + 4;
                if (yName.Length > 0)
                {
                    left += fontH + 6;
                }
                int right = Bounds.Right - 16;
                Rectangle plot = new Rectangle(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));
                pxPerY = plot.Height / (y1 - y0);
                float pxPerX = plot.Width / (x1 - x0);

                // Title over the plot area and the Y axis name turned up beside the labels.
                centered.Alignment = StringAlignment.Center;
                centered.LineAlignment = StringAlignment.Center;
                centered.Trimming = StringTrimming.EllipsisCharacter;
                centered.FormatFlags = StringFormatFlags.NoWrap;
                if (title.Length > 0)
                {
                    g.DrawString(title, titleFont, textBrush, new RectangleF(Bounds.Left, Bounds.Top + 4, Bounds.Width, titleH), centered);
                }
                if (yName.Length > 0)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(Bounds.Left + 4 + fontH / 2.0f, plot.Top + plot.Height / 2.0f);
                    g.RotateTransform(-90);
                    g.DrawString(yName, font, textBrush, new RectangleF(-plot.Height / 2.0f, -fontH / 2.0f, plot.Height, fontH), centered);
                    g.Restore(state);
                }

                // Horizontal grid: solid at every step with its label, dashed half-way between
                // where there is room.
                bool halfLines = stepY * pxPerY >= 3 * fontH;
                for (int k = 0; k < gridY.Count; k++)
                {
                    float py = plot.Bottom - (gridY[k] - y0) * pxPerY;
                    g.DrawLine(solidPen, plot.Left, py, plot.Right, py);
                    SizeF sz = g.MeasureString(labelsY[k], font);
                    g.DrawString(labelsY[k], font, textBrush, plot.Left - 4 - sz.Width, py - sz.Height / 2);
                }
                if (halfLines)
                {
                    for (double v = firstY - stepY / 2.0; v <= y1; v += stepY)
                    {
                        if (v >= y0)
                        {
                            float py = plot.Bottom - (float)(v - y0) * pxPerY;
                            g.DrawLine(dashedPen, plot.Left, py, plot.Right, py);
                        }
                    }
                }

                // Vertical grid, dashed, at about one line per 80 pixels. The lines sit on the
                // first sample at or past each step, so the label renderer is given that sample.
                float stepX = NiceStep(x1 - x0, Math.Max(1, plot.Width / 80));
                float lastLabelRight = float.MinValue;
                cPoint[] pts = first.Samples;
                double nextX = Math.Ceiling(x0 / stepX) * stepX;
                if (pts.Length > 0)
                {
                    for (int i = 0; i < pts.Length && nextX <= x1; i++)
                    {
                        if (pts[i].x < nextX - stepX * 1e-4)
                        {
                            continue;
                        }
                        if (pts[i].x > x1)
                        {
                            break;
                        }
                        string txt = first.OnRenderXAxisLabel != null ? first.OnRenderXAxisLabel(first, i) : FormatNumber(pts[i].x);
                        DrawXMark(g, plot, dashedPen, font, textBrush, plot.Left + (pts[i].x - x0) * pxPerX, txt, ref lastLabelRight);
                        while (nextX <= pts[i].x + stepX * 1e-4)
                        {
                            nextX += stepX;
                        }
                    }
                }
                else
                {
                    for (; nextX <= x1 + stepX * 1e-4; nextX += stepX)
                    {
                        DrawXMark(g, plot, dashedPen, font, textBrush, plot.Left + (float)(nextX - x0) * pxPerX, FormatNumber((float)nextX), ref lastLabelRight);
                    }
                }

                g.DrawRectangle(solidPen, plot);

                // Each source's samples inside the X range, with the neighbour on either side so
                // the line runs to the frame, clipped to the plot area.
                g.SetClip(plot);
                g.SmoothingMode = owner.Smoothing;
                foreach (DataSource src in Sources)
                {
                    DrawLine(g, src, plot, x0, x1, y0, pxPerX, pxPerY);
                }
                g.SmoothingMode = SmoothingMode.None;
                g.ResetClip();
            }
        }

        private void GetRangeX(DataSource src, PlotterDisplayEx owner, out float x0, out float x1)
        {
            x0 = owner.DisplayRangeX0;
            x1 = owner.DisplayRangeX1;
            if (src.AutoScaleX && src.Length > 0)
            {
                x0 = src.Samples[0].x;
                x1 = src.Samples[src.Length - 1].x + src.XAutoScaleOffset;
            }
            if (x1 < x0)
            {
                float t = x0; x0 = x1; x1 = t;
            }
            if (x1 - x0 <= 0)
            {
                x1 = x0 + 1;
            }
        }

        private void GetRangeY(DataSource src, float x0, float x1, out float y0, out float y1)
        {
            y0 = src.YD0;
            y1 = src.YD1;
            if (src.AutoScaleY)
            {
                bool any = false;
                foreach (cPoint p in src.Samples)
                {
                    if (p.x < x0 || p.x > x1 || float.IsNaN(p.y))
                        continue;
                    if (!any)
                    {
                        y0 = y1 = p.y;
                        any = true;
                    }
                    y0 = Math.Min(y0, p.y);
                    y1 = Math.Max(y1, p.y);
                }
            }
            if (y1 < y0)
            {
                float t = y0; y0 = y1; y1 = t;
            }
            if (y1 - y0 <= 0)
            {
                y0 -= 1;
                y1 += 1;
            }
        }

        private static void DrawXMark(Graphics g, Rectangle plot, Pen pen, Font font, Brush brush, float px, string txt, ref float lastLabelRight)
        {
            g.DrawLine(pen, px, plot.Top, px, plot.Bottom);
            SizeF sz = g.MeasureString(txt, font);
            float lx = px - sz.Width / 2;
            if (lx > lastLabelRight + 2)
            {
                g.DrawString(txt, font, brush, lx, plot.Bottom + 3);
                lastLabelRight = lx + sz.Width;
            }
        }

        private static void DrawLine(Graphics g, DataSource src, Rectangle plot, float x0, float x1, float y0, float pxPerX, float pxPerY)
        {
            cPoint[] pts = src.Samples;
            List<PointF> line = new List<PointF>();
            for (int i = 0; i < pts.Length; i++)
            {
                bool inside = pts[i].x >= x0 && pts[i].x <= x1;
                bool nextInside = i + 1 < pts.Length && pts[i + 1].x >= x0 && pts[i + 1].x <= x1;
                bool prevInside = i > 0 && pts[i - 1].x >= x0 && pts[i - 1].x <= x1;
                if (!(inside || nextInside || prevInside) || float.IsNaN(pts[i].y) || float.IsInfinity(pts[i].y))
                {
                    continue;
                }
                line.Add(new PointF(plot.Left + (pts[i].x - x0) * pxPerX, plot.Bottom - (pts[i].y - y0) * pxPerY));
            }
            using (Pen pen = new Pen(src.GraphColor, 2))
            using (SolidBrush dot = new SolidBrush(src.GraphColor))
            {
                if (line.Count > 1)
                {
                    g.DrawLines(pen, line.ToArray());
                }
                // Few samples also get a dot on each, so a single sample is seen too.
                if (line.Count > 0 && plot.Width / line.Count >= 8)
                {
                    foreach (PointF p in line)
                    {
                        g.FillEllipse(dot, p.X - 3, p.Y - 3, 6, 6);
                    }
                }
            }
        }

        private static string FormatNumber(float v)
        {
            return v.ToString("0.###");
        }
    }
}
