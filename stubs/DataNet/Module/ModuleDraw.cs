// Stand-in for the DataNet host's tree-node picture: the module draws its record's node into a bitmap with links.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DataNetModule
{
    public enum DrawTextXAlign { Left, Center, Right }
    public enum DrawTextYAlign { Top }
    public enum DrawMatShape { Ell16, Box16 }

    public class ModuleDraw
    {
        public string FontHead = FontFamily.GenericSansSerif.Name;
        public string FontText = FontFamily.GenericSansSerif.Name;
        public Bitmap Image = new Bitmap(1, 1);
        // One "x,y,width,height|action|tip" entry per clickable area.
        public ArrayList Links = new ArrayList();
        private Graphics g = Graphics.FromImage(new Bitmap(1, 1));

        // A text size is its line height in pixels.
        private static Font MakeFont(string font, int size, FontStyle style)
        {
            return new Font(font, size * 0.75f, style, GraphicsUnit.Pixel);
        }

        public Size GetSize(string text, string font, int size, FontStyle style)
        {
            using (Font f = MakeFont(font, size, style))
                return Size.Ceiling(g.MeasureString(text, f));
        }

        public void Reset(Size size)
        {
            Image = new Bitmap(size.Width, size.Height);
            g = Graphics.FromImage(Image);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);
            Links.Clear();
        }

        public void PutHead(string text, Point pt, DrawTextXAlign x, DrawTextYAlign y, int size, FontStyle style)
        {
            Put(FontHead, text, pt, x, size, style);
        }

        public void PutText(string text, Point pt, DrawTextXAlign x, DrawTextYAlign y, int size, FontStyle style)
        {
            Put(FontText, text, pt, x, size, style);
        }

        private void Put(string font, string text, Point pt, DrawTextXAlign x, int size, FontStyle style)
        {
            using (Font f = MakeFont(font, size, style))
            {
                float width = g.MeasureString(text, f).Width;
                float left = x == DrawTextXAlign.Left ? pt.X : x == DrawTextXAlign.Center ? pt.X - width / 2 : pt.X - width;
                g.DrawString(text, f, Brushes.Black, left, pt.Y);
            }
        }

        public void PutLine(Point from, Point to, int width)
        {
            using (Pen pen = new Pen(Color.SteelBlue, width))
                g.DrawLine(pen, from, to);
        }

        public void PutMat(DrawMatShape shape, Rectangle r) { PutMat(shape, r, 1f); }

        // A filled mat with a 16-step shade; opacity 0..1.
        public void PutMat(DrawMatShape shape, Rectangle r, float opacity)
        {
            using (Brush fill = new LinearGradientBrush(r, Color.FromArgb((int)(255 * opacity), Color.White), Color.FromArgb((int)(255 * opacity), Color.LightSteelBlue), 90f))
            {
                if (shape == DrawMatShape.Ell16)
                {
                    g.FillEllipse(fill, r);
                    g.DrawEllipse(Pens.SteelBlue, r);
                }
                else
                {
                    g.FillRectangle(fill, r);
                    g.DrawRectangle(Pens.SteelBlue, r);
                }
            }
        }

        public void PutBorder(Point from, Point to) { g.DrawLine(Pens.Gray, from, to); }

        public void PutImage(Image image, bool stretch, bool frame, Rectangle r)
        {
            if (stretch) g.DrawImage(image, r);
            else g.DrawImageUnscaled(image, r.Location);
            if (frame) g.DrawRectangle(Pens.Gray, r);
        }

        public void LinkAdd(Rectangle r, string tip, string action)
        {
            Links.Add(r.X + "," + r.Y + "," + r.Width + "," + r.Height + "|" + action + "|" + tip);
        }
    }
}
