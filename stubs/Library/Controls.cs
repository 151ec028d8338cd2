// Stand-in for the maker's framework (Library): drop-down items, font sizes, form sizing, progress popup, date/ledger/preview controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Library
{
    // A drop-down entry: shows its text and carries a value (an int or a string code).
    public class ProfileItem
    {
        private readonly string text;
        public object ItemData;

        public ProfileItem(string text, object itemData)
        {
            this.text = text;
            ItemData = itemData;
        }

        public override string ToString() { return text; }
    }

    // The five font sizes 0 (smallest, the designed size) .. 4 (largest); each step grows a form by 12.5%.
    public static class FontSize
    {
        internal static float Factor(int size) { return 1f + 0.125f * Validate(size); }

        public static int Validate(int size) { return Math.Max(0, Math.Min(4, size)); }

        // The first run's size: the largest up to medium (2) at which a form of this minimum size fits the screen.
        public static int StartUp(Size minimum)
        {
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            for (int size = 2; size > 0; size--)
                if (minimum.Width * Factor(size) <= screen.Width && minimum.Height * Factor(size) <= screen.Height) return size;
            return 0;
        }
    }

    // Grows or shrinks a form's controls, their fonts and the form in proportion to a font factor.
    public class Sizer
    {
        private class Item
        {
            public RectangleF Bounds;
            public float FontSize;
            public Rectangle Last;
        }

        private readonly Form form;
        private readonly Dictionary<Control, Item> items = new Dictionary<Control, Item>();
        private float factor = 1f;
        private SizeF clientSize, minimumSize;
        private Size lastClient;

        public Sizer(Form form)
        {
            this.form = form;
            clientSize = lastClient = form.ClientSize;
            minimumSize = form.MinimumSize;
            Take(form, false);
        }

        // Takes the control's (and its children's) present bounds as their bounds at the present factor.
        public void Reset(Control control) { Take(control, true); }

        private void Take(Control parent, bool self)
        {
            if (self)
            {
                Rectangle b = parent.Bounds;
                items[parent] = new Item
                {
                    Bounds = new RectangleF(b.X / factor, b.Y / factor, b.Width / factor, b.Height / factor),
                    FontSize = parent.Font.Size / factor,
                    Last = b
                };
            }
            foreach (Control c in parent.Controls) Take(c, true);
        }

        // Lays the form out at factor times its designed size; a control (or the form) sized since by the code or the
        // system is taken as it is now.
        public void Resize(float newFactor)
        {
            foreach (KeyValuePair<Control, Item> kv in new List<KeyValuePair<Control, Item>>(items))
                if (kv.Key.Bounds != kv.Value.Last) Take(kv.Key, true);
            if (form.ClientSize != lastClient) clientSize = new SizeF(form.ClientSize.Width / factor, form.ClientSize.Height / factor);
            factor = newFactor;
            // Anchors are let go while sizing, else a control would also follow its parent's change of size.
            Dictionary<Control, AnchorStyles> anchors = new Dictionary<Control, AnchorStyles>();
            foreach (Control c in items.Keys)
            {
                anchors[c] = c.Anchor;
                c.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
            form.MinimumSize = Size.Round(new SizeF(minimumSize.Width * factor, minimumSize.Height * factor));
            form.ClientSize = Size.Round(new SizeF(clientSize.Width * factor, clientSize.Height * factor));
            foreach (KeyValuePair<Control, Item> kv in items)
            {
                Control c = kv.Key;
                Item i = kv.Value;
                if (Math.Abs(c.Font.Size - i.FontSize * factor) > 0.01f) c.Font = new Font(c.Font.FontFamily, i.FontSize * factor, c.Font.Style);
                // A tab control sizes its pages itself, before their controls are placed.
                if (!(c.Parent is TabControl)) c.Bounds = Rectangle.Round(new RectangleF(i.Bounds.X * factor, i.Bounds.Y * factor, i.Bounds.Width * factor, i.Bounds.Height * factor));
                // Mono draws no caption on a button of 21 px or less.
                if (c is Button && c.Height < 22) c.Height = 22;
                if (c is TabControl) c.PerformLayout();
            }
            foreach (KeyValuePair<Control, Item> kv in items) kv.Key.Anchor = anchors[kv.Key];
            // Kept on the screen: the anchored controls follow.
            Rectangle screen = Screen.FromControl(form).WorkingArea;
            form.Size = new Size(Math.Min(form.Width, screen.Width), Math.Min(form.Height, screen.Height));
            // A control anchored on both sides stays inside its parent, whatever the system made of it.
            int margin = (int)(4 * factor);
            foreach (Control c in items.Keys)
            {
                if (c.Parent == null) continue;
                Size room = c.Parent.ClientSize;
                if ((c.Anchor & AnchorStyles.Right) != 0 && (c.Anchor & AnchorStyles.Left) != 0 && c.Right > room.Width - margin)
                    c.Width = Math.Max(0, room.Width - margin - c.Left);
                if ((c.Anchor & AnchorStyles.Bottom) != 0 && (c.Anchor & AnchorStyles.Top) != 0 && c.Bottom > room.Height - margin)
                    c.Height = Math.Max(0, room.Height - margin - c.Top);
            }
            foreach (KeyValuePair<Control, Item> kv in items) kv.Value.Last = kv.Key.Bounds;
            lastClient = form.ClientSize;
        }
    }

    // A small window with a progress bar shown while a form loads its data.
    public class PopupMeter
    {
        private readonly float growRate;
        private Form popup;
        private ProgressBar bar;

        public PopupMeter(Form parent, float growRate) { this.growRate = growRate; }

        public void MeterOn()
        {
            popup = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedDialog,
                Text = "Loading",
                ShowInTaskbar = false,
                ControlBox = false,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = Size.Round(new SizeF(300 * growRate, 40 * growRate))
            };
            bar = new ProgressBar { Minimum = 0, Maximum = 100, Dock = DockStyle.Fill };
            popup.Controls.Add(bar);
            popup.Show();
            Application.DoEvents();
        }

        public void CallbackProgress(int percent)
        {
            if (bar == null) return;
            bar.Value = Math.Max(0, Math.Min(100, percent));
            Application.DoEvents();
        }

        public void MeterOff()
        {
            if (popup != null) popup.Close();
            popup = null;
            bar = null;
        }
    }

    // A date picker that can show no date: with AllowNull, NullValue true blanks the text.
    public class CtrlDate : DateTimePicker
    {
        private bool nullValue;
        private string format = "";

        public CtrlDate() { Format = DateTimePickerFormat.Custom; }

        public bool AllowNull { get; set; }

        // Mono's DateTimePicker does not redraw when its format changes.
        public new string CustomFormat
        {
            get { return base.CustomFormat; }
            set { base.CustomFormat = value; Invalidate(); }
        }

        public bool NullValue
        {
            get { return nullValue; }
            set
            {
                if (value == nullValue || (value && !AllowNull)) return;
                nullValue = value;
                if (value) { format = CustomFormat; CustomFormat = " "; }
                else CustomFormat = format;
            }
        }
    }

    public enum LedgerAutoSelect
    {
        None
    }

    public enum LedgerGridLines
    {
        None
    }

    // A grid of text cells: SetData(headings, rows) fills it. Headings: one per column (wrapped at spaces, '\n' breaks);
    // rows: the cells of each row. The first column is left-aligned, the others
    // by CellAlignX (0 right, 1 center, 2 left); CellAlignY: 0 middle, 1 top, 2 bottom.
    // Clicking a cell sets SelectedX/SelectedY (-1 = none).
    public class CtrlLedger : ScrollableControl
    {
        private string[] headings = new string[0];
        private List<string[]> rows = new List<string[]>();
        private int hotRow = -1;
        private readonly ToolTip tip = new ToolTip();

        public CtrlLedger()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            SelectedX = SelectedY = -1;
        }

        public LedgerAutoSelect AutoSelect { get; set; }
        public bool CanScrollH { get; set; }
        public bool CanScrollV { get; set; }
        public int CellAlignX { get; set; }
        public int CellAlignY { get; set; }
        public bool Effects { get; set; }
        public int FootnoteSize { get; set; }
        public LedgerGridLines GridLines { get; set; }
        public int HeadingSize { get; set; }
        public bool HotTracking { get; set; }
        public int SelectedX { get; set; }
        public int SelectedY { get; set; }
        public bool TipActive { get; set; }

        public List<string[]> Rows { get { return rows; } }

        public void SetData(string[] headings, List<string[]> rows)
        {
            this.headings = headings ?? new string[0];
            this.rows = rows ?? new List<string[]>();
            SelectedX = SelectedY = -1;
            Measure();
            Invalidate();
        }

        private Font headFont;
        private int[] widths = new int[0];
        private int headHeight, rowHeight;

        private void Measure()
        {
            headFont = new Font(Font.FontFamily, HeadingSize > 0 ? HeadingSize : Font.Size, FontStyle.Bold);
            int columns = headings.Length;
            foreach (string[] r in rows) columns = Math.Max(columns, r.Length);
            widths = new int[columns];
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                // A column is as wide as its widest cell or heading word; headings wrap within it.
                for (int c = 0; c < headings.Length; c++)
                    foreach (string word in headings[c].Split(' ', '\n'))
                        widths[c] = Math.Max(widths[c], (int)Math.Ceiling(g.MeasureString(word, headFont).Width));
                rowHeight = Font.Height + 4;
                foreach (string[] r in rows)
                    for (int c = 0; c < r.Length; c++) widths[c] = Math.Max(widths[c], (int)Math.Ceiling(g.MeasureString(r[c] ?? "", Font).Width));
                int total = 0;
                headHeight = 0;
                for (int c = 0; c < columns; c++)
                {
                    if (c < headings.Length) headHeight = Math.Max(headHeight, (int)Math.Ceiling(g.MeasureString(headings[c], headFont, widths[c] + 1).Height));
                    total += widths[c] += 12;
                }
                AutoScrollMinSize = new Size(CanScrollH ? total : 0, CanScrollV ? headHeight + 4 + rows.Count * rowHeight + 4 : 0);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Measure();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            if (headFont == null) Measure();
            StringAlignment[] alignX = { StringAlignment.Far, StringAlignment.Center, StringAlignment.Near };
            StringAlignment[] alignY = { StringAlignment.Center, StringAlignment.Near, StringAlignment.Far };
            StringFormat cell = new StringFormat { Alignment = alignX[Math.Max(0, Math.Min(2, CellAlignX))], LineAlignment = alignY[Math.Max(0, Math.Min(2, CellAlignY))] };
            StringFormat near = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = cell.LineAlignment };
            int x = 0, y = headHeight + 4;
            for (int c = 0; c < headings.Length; c++)
            {
                StringFormat head = new StringFormat { Alignment = c == 0 ? StringAlignment.Near : cell.Alignment, LineAlignment = StringAlignment.Far };
                g.DrawString(headings[c], headFont, SystemBrushes.WindowText, new RectangleF(x + 6, 0, widths[c] - 11, headHeight), head);
                x += widths[c];
            }
            g.DrawLine(SystemPens.WindowText, 0, y - 2, x, y - 2);
            for (int r = 0; r < rows.Count; r++, y += rowHeight)
            {
                Rectangle line = new Rectangle(0, y, Math.Max(x, ClientSize.Width), rowHeight);
                if (r == SelectedY) g.FillRectangle(SystemBrushes.Highlight, line);
                else if (HotTracking && r == hotRow) g.FillRectangle(SystemBrushes.ControlLight, line);
                else if (Effects && r % 2 == 1) g.FillRectangle(SystemBrushes.Control, line);
                Brush text = r == SelectedY ? SystemBrushes.HighlightText : SystemBrushes.WindowText;
                int cx = 0;
                for (int c = 0; c < rows[r].Length; c++)
                {
                    g.DrawString(rows[r][c] ?? "", Font, text, new RectangleF(cx + 6, y, widths[c] - 12, rowHeight), c == 0 ? near : cell);
                    cx += widths[c];
                }
            }
        }

        private bool CellAt(Point p, out int column, out int row)
        {
            p.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
            column = -1;
            row = rowHeight > 0 && p.Y >= headHeight + 4 ? (p.Y - headHeight - 4) / rowHeight : -1;
            for (int c = 0, x = 0; c < widths.Length; x += widths[c++])
                if (p.X >= x && p.X < x + widths[c]) column = c;
            return row >= 0 && row < rows.Count && column >= 0;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int c, r;
            if (!CellAt(e.Location, out c, out r)) c = r = -1;
            SelectedX = c;
            SelectedY = r;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int c, r;
            if (!CellAt(e.Location, out c, out r)) r = -1;
            if (r == hotRow) return;
            hotRow = r;
            if (HotTracking) Invalidate();
            if (TipActive) tip.SetToolTip(this, r >= 0 && c < rows[r].Length ? rows[r][c] : "");
        }
    }

    // Pages of a print preview, stacked top to bottom under a "Page n of m" title each. Set a page's picture by
    // index (the list grows to hold it); Clear() empties it; PageCount tells how many there are.
    public class CtrlPreview : ScrollableControl
    {
        private readonly List<Image> pages = new List<Image>();
        private const int Gap = 8;

        public CtrlPreview()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.AppWorkspace;
            AutoScroll = true;
            TitleFont = Font;
        }

        public Font TitleFont { get; set; }

        public int PageCount { get { return pages.Count; } }

        public Image this[int page]
        {
            set
            {
                while (pages.Count <= page) pages.Add(null);
                pages[page] = value;
                Relayout();
            }
        }

        public void Clear()
        {
            pages.Clear();
            Relayout();
        }

        // The drawing resolution at which a page this many inches wide fills the width beside the scroll bar.
        public int PixelPerInch(decimal pageWidthInches)
        {
            if (pageWidthInches <= 0) return 96;
            int width = ClientSize.Width - 2 * Gap - SystemInformation.VerticalScrollBarWidth;
            return Math.Max(10, (int)(width / pageWidthInches));
        }

        private void Relayout()
        {
            int height = Gap;
            foreach (Image p in pages) height += TitleFont.Height + (p != null ? p.Height : 0) + Gap;
            AutoScrollMinSize = new Size(0, height);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            int y = Gap;
            for (int i = 0; i < pages.Count; i++)
            {
                g.DrawString("Page " + (i + 1) + " of " + pages.Count, TitleFont, Brushes.White, Gap, y);
                y += TitleFont.Height;
                if (pages[i] == null) continue;
                g.DrawImage(pages[i], Gap, y, pages[i].Width, pages[i].Height);
                g.DrawRectangle(Pens.Black, Gap, y, pages[i].Width - 1, pages[i].Height - 1);
                y += pages[i].Height + Gap;
            }
        }
    }
}
