// Stand-in for the maker's framework (Library): the graph model a graph plug-in fills, a plain GDI+ renderer and its file form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;

namespace Library
{
    public class GraphRow
    {
        public double Value;
        public string Label;

        public GraphRow(double value, string label)
        {
            Value = value;
            Label = label;
        }
    }

    public class GraphSeries
    {
        public string Name;
        public int XFrom;
        public int XTo;
        public Color Color;
        public int Width;
        public double[] Values;
    }

    public class Graph
    {
        public int ViewX;
        public int ViewY;
        public float TitleX;
        public float TitleY;
        public float TitleSize;
        public float LegendX;
        public float LegendY;
        public Color ColorOfMask;
        public Color ColorOfLabel;
        public Color ColorOfLegend;
        public Color ColorOfTitle;
        public Color ColorOfBase;
        public Color ColorOfFadeTop;
        public Color ColorOfFadeBottom;
        public string[] Title;
        public string Description;
        // The user's choice of parts shown, e.g. "Title=1,Legend=0,Labels=1"; a part not named shows.
        public string Layout;
        // 0 hides the part whatever the layout says (thumbnails).
        public int ModeLabel;
        public int ModeTitle;
        public int ModeLegend;
        public List<GraphSeries> Series = new List<GraphSeries>();
        public List<GraphRow> Rows = new List<GraphRow>();
        public List<GraphRow> Columns = new List<GraphRow>();

        public Graph()
        {
            Reset();
        }

        public void Reset()
        {
            ViewX = 0;
            ViewY = 0;
            TitleX = 0.5f;
            TitleY = 0.08f;
            TitleSize = 0.05f;
            LegendX = 0.8f;
            LegendY = 0.15f;
            ColorOfMask = Color.FromArgb(255, 0, 255);
            ColorOfLabel = Color.White;
            ColorOfLegend = Color.White;
            ColorOfTitle = Color.White;
            ColorOfBase = Color.Gray;
            ColorOfFadeTop = Color.FromArgb(24, 32, 88);
            ColorOfFadeBottom = Color.FromArgb(4, 6, 24);
            Title = new string[0];
            Description = "";
            Layout = "";
            ModeLabel = 1;
            ModeTitle = 1;
            ModeLegend = 1;
            Series.Clear();
            Rows.Clear();
            Columns.Clear();
        }

        public void BackdropFade(Color top, Color bottom)
        {
            ColorOfFadeTop = top;
            ColorOfFadeBottom = bottom;
        }

        // Title lines; size is the text height as a share of the picture's height.
        public void TitleText(string[] lines, float size)
        {
            Title = lines;
            TitleSize = size;
        }

        public void DataAdd(string name, int xFrom, int xTo, Color color, int width)
        {
            GraphSeries series = new GraphSeries();
            series.Name = name;
            series.XFrom = xFrom;
            series.XTo = xTo;
            series.Color = color;
            series.Width = width;
            series.Values = new double[Math.Max(0, xTo - xFrom + 1)];
            Series.Add(series);
        }

        public void SetValue(string name, int x, double y)
        {
            GraphSeries series = Series.Find(delegate(GraphSeries s) { return s.Name == name; });
            if (series == null)
            {
                throw new Exception("Graph has no series \"" + name + "\"");
            }
            if (x < series.XFrom || x > series.XTo)
            {
                throw new Exception("Graph series \"" + name + "\" has no point " + x);
            }
            series.Values[x - series.XFrom] = y;
        }

        // The x labels: every series' range in steps of 1, 2, 5, 10, ... so that at most ten show.
        public void AutoColumn()
        {
            Columns.Clear();
            if (Series.Count == 0)
            {
                return;
            }
            int from = int.MaxValue;
            int to = int.MinValue;
            foreach (GraphSeries series in Series)
            {
                from = Math.Min(from, series.XFrom);
                to = Math.Max(to, series.XTo);
            }
            int[] steps = { 1, 2, 5, 10, 20, 50, 100 };
            int step = steps[steps.Length - 1];
            foreach (int candidate in steps)
            {
                if ((to - from) / candidate < 10)
                {
                    step = candidate;
                    break;
                }
            }
            for (int x = (from + step - 1) / step * step; x <= to; x += step)
            {
                Columns.Add(new GraphRow(x, x.ToString()));
            }
        }

        // The y labels, from the lowest to the highest.
        public void RowSet(ArrayList rows)
        {
            Rows.Clear();
            foreach (GraphRow row in rows)
            {
                Rows.Add(row);
            }
        }

        internal bool LayoutShows(string part)
        {
            foreach (string item in (Layout ?? "").Split(','))
            {
                string[] pair = item.Split('=');
                if (pair.Length == 2 && string.Compare(pair[0].Trim(), part, true) == 0)
                {
                    return pair[1].Trim() != "0";
                }
            }
            return true;
        }

        public Bitmap Draw(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                Rectangle whole = new Rectangle(0, 0, width, height);
                using (LinearGradientBrush fade = new LinearGradientBrush(whole, ColorOfFadeTop, ColorOfFadeBottom, LinearGradientMode.Vertical))
                {
                    graphics.FillRectangle(fade, whole);
                }
                bool showTitle = ModeTitle != 0 && LayoutShows("Title") && Title.Length > 0;
                bool showLegend = ModeLegend != 0 && LayoutShows("Legend") && Series.Count > 0;
                bool showLabels = ModeLabel != 0 && LayoutShows("Labels");
                float pad = Math.Max(2f, height * 0.03f);
                RectangleF plot = new RectangleF(pad, pad, width - 2 * pad, height - 2 * pad);
                using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(7f, height * 0.03f), GraphicsUnit.Pixel))
                {
                    if (showTitle)
                    {
                        plot = Shrink(plot, DrawTitle(graphics, width, height) + pad, plot.Right);
                    }
                    if (showLegend)
                    {
                        float left = DrawLegend(graphics, font, Math.Max(LegendY * height, plot.Top), width - pad, Math.Min(LegendX, 0.6f) * width, LegendX * width);
                        plot = Shrink(plot, plot.Top, left - pad);
                    }
                    DrawAxes(graphics, font, plot, showLabels);
                }
            }
            return bitmap;
        }

        private static RectangleF Shrink(RectangleF plot, float top, float right)
        {
            return RectangleF.FromLTRB(plot.Left, top, right, plot.Bottom);
        }

        // Draws the title centred on (TitleX, TitleY) and answers its bottom.
        private float DrawTitle(Graphics graphics, int width, int height)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(7f, height * TitleSize), FontStyle.Bold, GraphicsUnit.Pixel))
            using (SolidBrush brush = new SolidBrush(ColorOfTitle))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                string text = string.Join("\n", Title);
                SizeF size = graphics.MeasureString(text, font);
                RectangleF box = new RectangleF(TitleX * width - size.Width / 2, TitleY * height - size.Height / 2, size.Width + 1, size.Height);
                graphics.DrawString(text, font, brush, box, format);
                return box.Bottom;
            }
        }

        // Draws the legend from LegendX, or further left (not past least) so that the names fit; answers its left edge.
        private float DrawLegend(Graphics graphics, Font font, float top, float right, float least, float left)
        {
            float swatch = font.Height * 1.2f;
            foreach (GraphSeries series in Series)
            {
                left = Math.Max(least, Math.Min(left, right - swatch - 5 - graphics.MeasureString(series.Name, font).Width));
            }
            using (SolidBrush brush = new SolidBrush(ColorOfLegend))
            {
                foreach (GraphSeries series in Series)
                {
                    RectangleF box = new RectangleF(left + swatch + 4, top, Math.Max(1f, right - left - swatch - 4), 1000f);
                    SizeF size = graphics.MeasureString(series.Name, font, (int)box.Width);
                    using (Pen pen = new Pen(series.Color, Math.Max(2f, series.Width * 1.5f)))
                    {
                        graphics.DrawLine(pen, left, top + font.Height / 2f, left + swatch, top + font.Height / 2f);
                    }
                    graphics.DrawString(series.Name, font, brush, box);
                    top += size.Height + font.Height / 3f;
                }
            }
            return left;
        }

        // Grid lines and labels of the rows and columns, the base line, then one line a series.
        private void DrawAxes(Graphics graphics, Font font, RectangleF plot, bool showLabels)
        {
            double xFrom = double.MaxValue;
            double xTo = double.MinValue;
            double yFrom = 0;
            double yTo = 0;
            foreach (GraphSeries series in Series)
            {
                xFrom = Math.Min(xFrom, series.XFrom);
                xTo = Math.Max(xTo, series.XTo);
                foreach (double value in series.Values)
                {
                    yFrom = Math.Min(yFrom, value);
                    yTo = Math.Max(yTo, value);
                }
            }
            foreach (GraphRow row in Rows)
            {
                yFrom = Math.Min(yFrom, row.Value);
                yTo = Math.Max(yTo, row.Value);
            }
            if (xFrom >= xTo)
            {
                xFrom = Math.Min(xFrom, 0);
                xTo = xFrom + 1;
            }
            if (yFrom >= yTo)
            {
                yTo = yFrom + 1;
            }
            if (showLabels)
            {
                float labelWidth = 0;
                foreach (GraphRow row in Rows)
                {
                    labelWidth = Math.Max(labelWidth, graphics.MeasureString(row.Label, font).Width);
                }
                plot = RectangleF.FromLTRB(plot.Left + labelWidth + 4, plot.Top + font.Height / 2f, plot.Right - font.Height, plot.Bottom - font.Height - 4);
            }
            if (plot.Width < 4 || plot.Height < 4)
            {
                return;
            }
            Func<double, float> toX = delegate(double x) { return plot.Left + (float)((x - xFrom) / (xTo - xFrom)) * plot.Width; };
            Func<double, float> toY = delegate(double y) { return plot.Bottom - (float)((y - yFrom) / (yTo - yFrom)) * plot.Height; };
            using (Pen grid = new Pen(Color.FromArgb(72, ColorOfLabel)))
            using (Pen axis = new Pen(ColorOfLabel))
            using (Pen baseLine = new Pen(ColorOfBase, 2f))
            using (SolidBrush brush = new SolidBrush(ColorOfLabel))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Far;
                foreach (GraphRow row in Rows)
                {
                    float y = toY(row.Value);
                    graphics.DrawLine(grid, plot.Left, y, plot.Right, y);
                    if (showLabels)
                    {
                        graphics.DrawString(row.Label, font, brush, plot.Left - 4, y, format);
                    }
                }
                format.LineAlignment = StringAlignment.Near;
                format.Alignment = StringAlignment.Center;
                foreach (GraphRow column in Columns)
                {
                    float x = toX(column.Value);
                    graphics.DrawLine(axis, x, plot.Bottom, x, plot.Bottom + 3);
                    if (showLabels)
                    {
                        graphics.DrawString(column.Label, font, brush, x, plot.Bottom + 4, format);
                    }
                }
                graphics.DrawLine(axis, plot.Left, plot.Top, plot.Left, plot.Bottom);
                graphics.DrawLine(baseLine, plot.Left, toY(0), plot.Right, toY(0));
            }
            float scale = Math.Max(1f, plot.Height / 200f);
            for (int index = Series.Count - 1; index >= 0; index--)
            {
                GraphSeries series = Series[index];
                if (series.Values.Length == 0)
                {
                    continue;
                }
                PointF[] points = new PointF[series.Values.Length];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = new PointF(toX(series.XFrom + i) + index * ViewX, toY(series.Values[i]) - index * ViewY);
                }
                using (Pen shadow = new Pen(Color.FromArgb(72, Color.Black), series.Width * scale + 1f))
                using (Pen pen = new Pen(series.Color, series.Width * scale))
                {
                    shadow.LineJoin = LineJoin.Round;
                    pen.LineJoin = LineJoin.Round;
                    if (points.Length == 1)
                    {
                        graphics.DrawEllipse(pen, points[0].X - 1, points[0].Y - 1, 2, 2);
                    }
                    else
                    {
                        graphics.DrawLines(shadow, points);
                        graphics.DrawLines(pen, points);
                    }
                }
            }
        }

        // The whole graph as a packet in markup, one file.
        public void FileOut(string path)
        {
            Packet packet = new Packet();
            ArrayOut(packet, "View", new object[] { ViewX, ViewY });
            ArrayOut(packet, "Position", new object[] { (double)TitleX, (double)TitleY, (double)TitleSize, (double)LegendX, (double)LegendY });
            ArrayOut(packet, "Color", new object[] { ColorOfMask.ToArgb(), ColorOfLabel.ToArgb(), ColorOfLegend.ToArgb(), ColorOfTitle.ToArgb(), ColorOfBase.ToArgb(), ColorOfFadeTop.ToArgb(), ColorOfFadeBottom.ToArgb() });
            ArrayOut(packet, "Mode", new object[] { ModeLabel, ModeTitle, ModeLegend });
            ArrayOut(packet, "Title", Title);
            packet["Description"] = Description;
            packet["Layout"] = Layout;
            RowsOut(packet, "Row", Rows);
            RowsOut(packet, "Column", Columns);
            for (int i = 0; i < Series.Count; i++)
            {
                Packet item = new Packet();
                item["Name"] = Series[i].Name;
                ArrayOut(item, "Range", new object[] { Series[i].XFrom, Series[i].XTo, Series[i].Color.ToArgb(), Series[i].Width });
                ArrayOut(item, "Value", Array.ConvertAll(Series[i].Values, delegate(double value) { return (object)value; }));
                packet["Series", i] = item;
            }
            File.WriteAllText(path, "<Graph>\r\n" + packet.MarkupOut(false) + "</Graph>\r\n");
        }

        private static void ArrayOut(Packet packet, string key, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                packet[key, i] = values[i];
            }
        }

        private static void RowsOut(Packet packet, string key, List<GraphRow> rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                packet[key + "Value", i] = rows[i].Value;
                packet[key + "Label", i] = rows[i].Label;
            }
        }

        public void FileIn(string path)
        {
            Packet packet = new Packet();
            packet.MarkupIn(File.ReadAllText(path), "Graph");
            Reset();
            ViewX = (int)packet["View", 0];
            ViewY = (int)packet["View", 1];
            TitleX = (float)(double)packet["Position", 0];
            TitleY = (float)(double)packet["Position", 1];
            TitleSize = (float)(double)packet["Position", 2];
            LegendX = (float)(double)packet["Position", 3];
            LegendY = (float)(double)packet["Position", 4];
            ColorOfMask = Color.FromArgb((int)packet["Color", 0]);
            ColorOfLabel = Color.FromArgb((int)packet["Color", 1]);
            ColorOfLegend = Color.FromArgb((int)packet["Color", 2]);
            ColorOfTitle = Color.FromArgb((int)packet["Color", 3]);
            ColorOfBase = Color.FromArgb((int)packet["Color", 4]);
            ColorOfFadeTop = Color.FromArgb((int)packet["Color", 5]);
            ColorOfFadeBottom = Color.FromArgb((int)packet["Color", 6]);
            ModeLabel = (int)packet["Mode", 0];
            ModeTitle = (int)packet["Mode", 1];
            ModeLegend = (int)packet["Mode", 2];
            Title = new string[packet.SizeArray("Title")];
            for (int i = 0; i < Title.Length; i++)
            {
                Title[i] = packet.GetString("Title", i);
            }
            Description = packet.GetString("Description");
            Layout = packet.GetString("Layout");
            RowsIn(packet, "Row", Rows);
            RowsIn(packet, "Column", Columns);
            for (int i = 0; i < packet.SizeArray("Series"); i++)
            {
                Packet item = packet.GetPacket("Series", i);
                DataAdd(item.GetString("Name"), (int)item["Range", 0], (int)item["Range", 1], Color.FromArgb((int)item["Range", 2]), (int)item["Range", 3]);
                for (int x = 0; x < Series[i].Values.Length; x++)
                {
                    Series[i].Values[x] = (double)item["Value", x];
                }
            }
        }

        private static void RowsIn(Packet packet, string key, List<GraphRow> rows)
        {
            for (int i = 0; i < packet.SizeArray(key + "Value"); i++)
            {
                rows.Add(new GraphRow((double)packet[key + "Value", i], packet.GetString(key + "Label", i)));
            }
        }
    }
}
