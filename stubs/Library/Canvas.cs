// Stand-in for the maker's framework (Library): the paged drawing surface in twips (a plain GDI+ renderer), its printing and PDF export.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Library
{
    // One placed piece of a page: a word with its trailing space in one font, or a picture; positions and sizes in twips.
    public class CanvasItem
    {
        public int X, Y, Width, Height;
        public string Text;
        public string FontName;
        public float FontSize;
        public FontStyle Style;
        public Image Picture;
    }

    public class CanvasPage
    {
        public Size Size;
        public List<CanvasItem> Items = new List<CanvasItem>();
    }

    public class Canvas
    {
        public string FontName;
        public int FontSize;
        public bool FontBold;
        public bool FontItalic;
        public bool FontUnder;
        public int Justify;
        public int MarginTop;
        public int MarginBottom;
        public int MarginLeft;
        public int MarginRight;
        public int MarginIndent;
        public int CursorY;
        public int DrawResolution = 96;
        public string ImageType = "JPEG";
        public readonly List<CanvasPage> Pages = new List<CanvasPage>();

        private static readonly Size Letter = new Size(12240, 15840);
        private static readonly Graphics Measure = Graphics.FromImage(new Bitmap(1, 1));
        private static readonly StringFormat Typographic = MakeFormat();
        private readonly List<CanvasItem> paragraph = new List<CanvasItem>();
        private int page;
        private bool breakPending;
        private string printer = "";

        public Canvas() { Reset(); }

        public int PageTotal { get { return Pages.Count; } }

        public int PageNumber
        {
            get { return page; }
            set
            {
                while (Pages.Count < value) Pages.Add(new CanvasPage { Size = Pages.Count > 0 ? Pages[Pages.Count - 1].Size : Letter });
                page = value;
                breakPending = false;
            }
        }

        public int PageMaxWidth
        {
            get
            {
                int width = 0;
                foreach (CanvasPage p in Pages) width = Math.Max(width, p.Size.Width);
                return width;
            }
        }

        public string[] Printers
        {
            get
            {
                if (PrinterSettings.InstalledPrinters.Count == 0) return null;
                string[] names = new string[PrinterSettings.InstalledPrinters.Count];
                for (int i = 0; i < names.Length; i++) names[i] = PrinterSettings.InstalledPrinters[i];
                return names;
            }
        }

        public string DefaultPrinter { get { return new PrinterSettings().PrinterName; } }

        public void SetPageSize(int number, Size size)
        {
            int keep = page;
            PageNumber = Math.Max(number, page);
            Pages[number - 1].Size = size;
            page = keep;
        }

        public void PutText(string text)
        {
            foreach (Match word in Regex.Matches(text, @"\S*\s*"))
            {
                if (word.Length == 0) continue;
                paragraph.Add(TextItem(word.Value));
            }
        }

        // A picture in the running paragraph, width and height in twips; the file may go once this returns.
        public void PutImage(string file, int width, int height)
        {
            using (Image image = Image.FromFile(file)) paragraph.Add(new CanvasItem { Picture = new Bitmap(image), Width = width, Height = height });
        }

        // Lays out the running paragraph between the margins, wrapping words and moving to a new page when the bottom is reached.
        public void NewParagraph()
        {
            if (paragraph.Count == 0) paragraph.Add(new CanvasItem { Text = "", Height = LineHeight() });
            int left = MarginLeft + MarginIndent;
            int width = CurrentPage().Size.Width - MarginRight - left;
            for (int first = 0; first < paragraph.Count;)
            {
                int last = first, used = paragraph[first].Width, height = paragraph[first].Height;
                while (last + 1 < paragraph.Count && used + paragraph[last + 1].Width <= width)
                {
                    last++;
                    used += paragraph[last].Width;
                    height = Math.Max(height, paragraph[last].Height);
                }
                int x = left + (Justify == 1 ? (width - used) / 2 : Justify == 2 ? width - used : 0);
                Room(height);
                for (int i = first; i <= last; x += paragraph[i].Width, i++)
                {
                    paragraph[i].X = x;
                    paragraph[i].Y = CursorY + height - paragraph[i].Height;
                    CurrentPage().Items.Add(paragraph[i]);
                }
                CursorY += height;
                first = last + 1;
            }
            paragraph.Clear();
        }

        // The next thing placed starts a new page.
        public void NewPage() { breakPending = true; }

        // One table row in the current font: cells between the left margin and their right edges (twips from the left margin),
        // each cell's words broken into lines inside its column; the row is as tall as its tallest cell.
        public void PutRow(string[] cells, int[] edges)
        {
            int line = LineHeight(), height = line;
            List<CanvasItem> items = new List<CanvasItem>();
            for (int i = 0; i < cells.Length && i < edges.Length; i++)
            {
                int left = MarginLeft + (i > 0 ? edges[i - 1] : 0) + 60, right = MarginLeft + edges[i] - 60;
                List<CanvasItem> lines = new List<CanvasItem> { TextItem("") };
                foreach (string word in cells[i].Trim().Split(' '))
                {
                    string last = lines[lines.Count - 1].Text;
                    CanvasItem joined = TextItem(last.Length == 0 ? word : last + " " + word);
                    if (last.Length == 0 || joined.Width <= right - left) lines[lines.Count - 1] = joined;
                    else lines.Add(TextItem(word));
                }
                for (int k = 0; k < lines.Count; k++)
                {
                    CanvasItem item = lines[k];
                    item.Y = k * line;
                    item.X = Justify == 1 ? (left + right - item.Width) / 2 : Justify == 2 ? right - item.Width : left;
                    items.Add(item);
                }
                height = Math.Max(height, lines.Count * line);
            }
            Room(height);
            foreach (CanvasItem item in items)
            {
                item.Y += CursorY;
                CurrentPage().Items.Add(item);
            }
            CursorY += height;
        }

        // The page (1-based) drawn at DrawResolution dots per inch.
        public Image Draw(int number)
        {
            CanvasPage p = Pages[number - 1];
            Bitmap bitmap = new Bitmap(Math.Max(1, p.Size.Width * DrawResolution / 1440), Math.Max(1, p.Size.Height * DrawResolution / 1440));
            bitmap.SetResolution(DrawResolution, DrawResolution);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                Render(g, p, DrawResolution);
            }
            return bitmap;
        }

        public void Import(Canvas other)
        {
            foreach (CanvasPage p in other.Pages) Pages.Add(new CanvasPage { Size = p.Size, Items = new List<CanvasItem>(p.Items) });
            if (page == 0 && Pages.Count > 0) page = 1;
        }

        public void Reset()
        {
            Pages.Clear();
            paragraph.Clear();
            page = 0;
            breakPending = false;
            FontName = "Times New Roman";
            FontSize = 11;
            FontBold = FontItalic = FontUnder = false;
            Justify = MarginTop = MarginBottom = MarginLeft = MarginRight = MarginIndent = CursorY = 0;
        }

        public void Reset(string printer)
        {
            Reset();
            this.printer = printer ?? "";
        }

        // True when the chosen printer cannot take a job.
        public bool Status()
        {
            PrinterSettings settings = new PrinterSettings();
            if (printer.Length > 0) settings.PrinterName = printer;
            return !settings.IsValid;
        }

        // Each page as a picture fitted to the paper, turned when the paper lies the other way.
        public void Print(string job)
        {
            using (PrintDocument document = new PrintDocument())
            {
                if (printer.Length > 0) document.PrinterSettings.PrinterName = printer;
                document.DocumentName = job;
                int next = 0;
                document.PrintPage += (s, e) =>
                {
                    using (Image image = new Bitmap(new MemoryStream(PageBytes(++next, 200))))
                    {
                        Rectangle bounds = e.PageBounds;
                        if (image.Width > image.Height != bounds.Width > bounds.Height) image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        float scale = Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height);
                        e.Graphics.DrawImage(image, (bounds.Width - image.Width * scale) / 2, (bounds.Height - image.Height * scale) / 2, image.Width * scale, image.Height * scale);
                    }
                    e.HasMorePages = next < Pages.Count;
                };
                document.Print();
            }
        }

        // One picture a page, handed on to PDFsharp.
        public void ExportToPDF(string file)
        {
            using (PdfDocument document = new PdfDocument())
            {
                for (int i = 1; i <= Pages.Count; i++)
                {
                    PdfPage pdfPage = document.AddPage();
                    pdfPage.Width = XUnit.FromPoint(Pages[i - 1].Size.Width / 20.0);
                    pdfPage.Height = XUnit.FromPoint(Pages[i - 1].Size.Height / 20.0);
                    using (MemoryStream stream = new MemoryStream(PageBytes(i, 150)))
                    using (XImage image = XImage.FromStream(stream))
                    using (XGraphics g = XGraphics.FromPdfPage(pdfPage))
                        g.DrawImage(image, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                }
                document.Save(file);
            }
        }

        // One file holding all pages: their count, then each page's size in twips and its picture in ImageType.
        public void FileOut(string file)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write(Pages.Count);
                for (int i = 1; i <= Pages.Count; i++)
                {
                    byte[] bytes = PageBytes(i, 150);
                    writer.Write(Pages[i - 1].Size.Width);
                    writer.Write(Pages[i - 1].Size.Height);
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                }
            }
        }

        public void FileIn(string file)
        {
            Pages.Clear();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
            {
                for (int n = reader.ReadInt32(); n > 0; n--)
                {
                    Size size = new Size(reader.ReadInt32(), reader.ReadInt32());
                    Image picture = new Bitmap(new MemoryStream(reader.ReadBytes(reader.ReadInt32())));
                    CanvasPage p = new CanvasPage { Size = size };
                    p.Items.Add(new CanvasItem { Picture = picture, Width = size.Width, Height = size.Height });
                    Pages.Add(p);
                }
            }
            page = Pages.Count > 0 ? 1 : 0;
        }

        private byte[] PageBytes(int number, int resolution)
        {
            int keep = DrawResolution;
            DrawResolution = resolution;
            using (Image image = Draw(number))
            using (MemoryStream stream = new MemoryStream())
            {
                DrawResolution = keep;
                image.Save(stream, ImageType == "JPEG" ? ImageFormat.Jpeg : ImageFormat.Png);
                return stream.ToArray();
            }
        }

        // Draws in pixels: libgdiplus scales text wrongly under other page units.
        private static void Render(Graphics g, CanvasPage p, int resolution)
        {
            float scale = resolution / 1440f;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            foreach (CanvasItem item in p.Items)
            {
                if (item.Picture != null) g.DrawImage(item.Picture, item.X * scale, item.Y * scale, item.Width * scale, item.Height * scale);
                else if (item.Text.Trim().Length > 0)
                    using (Font font = new Font(item.FontName, item.FontSize * resolution / 72f, item.Style, GraphicsUnit.Pixel))
                        g.DrawString(item.Text, font, Brushes.Black, item.X * scale, item.Y * scale, Typographic);
            }
        }

        private CanvasPage CurrentPage()
        {
            if (page == 0) PageNumber = 1;
            return Pages[page - 1];
        }

        // Moves to the next page when a pending break or the bottom margin asks for it.
        private void Room(int height)
        {
            CanvasPage p = CurrentPage();
            if (breakPending || (CursorY + height > p.Size.Height - MarginBottom && CursorY > MarginTop))
            {
                PageNumber = page + 1;
                CursorY = MarginTop;
            }
        }

        private int LineHeight() { return FontSize * 24; }

        // A piece of text in the current font, one line high, measured.
        private CanvasItem TextItem(string text)
        {
            CanvasItem item = new CanvasItem { Text = text, FontName = FontName, FontSize = FontSize, Style = Style(), Height = LineHeight() };
            item.Width = TextWidth(item);
            return item;
        }

        private FontStyle Style() { return (FontBold ? FontStyle.Bold : 0) | (FontItalic ? FontStyle.Italic : 0) | (FontUnder ? FontStyle.Underline : 0); }

        private static int TextWidth(CanvasItem item)
        {
            using (Font font = new Font(item.FontName, item.FontSize * 150 / 72f, item.Style, GraphicsUnit.Pixel))
                return (int)Math.Ceiling(Measure.MeasureString(item.Text, font, PointF.Empty, Typographic).Width * 1440 / 150);
        }

        private static StringFormat MakeFormat()
        {
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            return format;
        }
    }

    public static class CanvasEscape
    {
        // A file path as an RTF field instruction holds it (backslashes doubled); the caller escapes it again for the RTF text.
        public static string Out(string path) { return path.Replace("\\", "\\\\"); }
    }
}
