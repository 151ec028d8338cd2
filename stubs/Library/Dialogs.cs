// Stand-in for the maker's framework (Library): the notes editor, the About box and the presentation player (plain WinForms).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Library
{
    public class FormEditNotes : Form
    {
        public InitFile Init = new InitFile();
        public TextBox TextNotes = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Dock = DockStyle.Fill };

        public FormEditNotes(float fontFactor)
        {
            Name = "FormEditNotes";
            Text = "Notes";
            Font = new Font(Font.FontFamily, Font.Size * fontFactor);
            ClientSize = Size.Round(new SizeF(400 * fontFactor, 260 * fontFactor));
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(TextNotes);
            Controls.Add(buttons);
            CancelButton = cancel;
            Load += delegate { Init.FormLoad(this); };
            FormClosing += delegate { Init.FormSave(this); };
        }
    }

    // The product's About box: the About.BMP picture of its resource container, the version of the DLL beside it, the
    // licence code and dates, the next update check and the company links ("text,url" each).
    public class FormAbout : Form
    {
        public FormAbout(string resFile, string code, string dateOn, string dateOff, string updateNext, ArrayList links)
        {
            Name = "FormAbout";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            Image picture = Picture(resFile, "About.BMP");
            if (picture != null) panel.Controls.Add(new PictureBox { Image = picture, SizeMode = PictureBoxSizeMode.AutoSize });
            string dll = Path.ChangeExtension(resFile, ".dll");
            string text = File.Exists(dll) ? "Version " + AssemblyName.GetAssemblyName(dll).Version : "";
            if (code.Length > 0) text += "\r\nProduct code: " + code;
            if (dateOn.Length > 0 || dateOff.Length > 0) text += "\r\nLicensed from " + dateOn + " to " + dateOff;
            if (updateNext.Length > 0) text += "\r\nNext update check: " + updateNext;
            panel.Controls.Add(new Label { Text = text, AutoSize = true });
            foreach (string link in links)
            {
                string[] parts = link.Split(new[] { ',' }, 2);
                LinkLabel label = new LinkLabel { Text = parts[0].Trim(), AutoSize = true, Tag = parts[parts.Length - 1].Trim() };
                label.LinkClicked += delegate { try { Process.Start((string)label.Tag); } catch (Exception) { } };
                panel.Controls.Add(label);
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.Add(ok);
            AcceptButton = CancelButton = ok;
            Controls.Add(panel);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        // A picture entry of a resource container; null if there is none.
        private static Image Picture(string resFile, string entry)
        {
            try { return Image.FromStream(new MemoryStream(ResLoad.LoadBytes(resFile + "|" + entry))); }
            catch (FileNotFoundException) { return null; }
        }
    }

    // A .NETPresent show: Token=Value text (an InitFile) with Title=<show title> and, for n = 1, 2, ... until one is
    // missing, Slide<n>.Title=<heading> and Slide<n>.Text=<lines separated by \n>. $Key in a slide is replaced by
    // the DataBank's value of Key (numbers as 1,234.56; write $$Key for a dollar amount).
    public class ShowFile
    {
        public string Title = "";
        public List<string[]> Slides = new List<string[]>();

        public void FileIn(string path)
        {
            InitFile init = new InitFile();
            init.FileLoad(path.Replace('\\', Path.DirectorySeparatorChar));
            Title = init.GetString("Title");
            Slides.Clear();
            for (int n = 1; init.Exists("Slide" + n + ".Title"); n++)
                Slides.Add(new[] { init.GetString("Slide" + n + ".Title"), init.GetString("Slide" + n + ".Text") });
        }
    }

    // Plays a show slide by slide; Print closes it with OK (the caller then calls Output), Close with Cancel.
    public class FormShow : Form
    {
        public InitFile Init = new InitFile();
        public string RPath = "";
        public ShowFile TheShow = new ShowFile();
        public Packet DataBank = new Packet();
        private int slide;
        private readonly Label heading = new Label { Dock = DockStyle.Top, Height = 48, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(12, 0, 0, 0) };
        private readonly Label body = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
        private readonly Label counter = new Label { AutoSize = true, Padding = new Padding(0, 6, 12, 0) };
        private readonly Button back = new Button { Text = "< Back" };
        private readonly Button next = new Button { Text = "Next >" };

        public FormShow()
        {
            Name = "FormShow";
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            heading.Font = new Font(Font.FontFamily, 16f, FontStyle.Bold);
            body.Font = new Font(Font.FontFamily, 12f);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            Button print = new Button { Text = "Print", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { close, print, next, back, counter });
            back.Click += delegate { ShowSlide(slide - 1); };
            next.Click += delegate { ShowSlide(slide + 1); };
            Controls.Add(body);
            Controls.Add(heading);
            Controls.Add(buttons);
            CancelButton = close;
            Load += delegate { Init.FormLoad(this); ShowSlide(0); };
            FormClosing += delegate { Init.FormSave(this); };
        }

        public DialogResult DoShow(Form parent) { return ShowDialog(parent); }

        public DialogResult DoShow() { return ShowDialog(); }

        private void ShowSlide(int n)
        {
            int count = TheShow.Slides.Count;
            slide = Math.Max(0, Math.Min(count - 1, n));
            Text = TheShow.Title;
            heading.Text = count > 0 ? Fill(TheShow.Slides[slide][0]) : "";
            body.Text = count > 0 ? Fill(TheShow.Slides[slide][1]) : "";
            counter.Text = count > 0 ? (slide + 1) + " / " + count : "";
            back.Enabled = slide > 0;
            next.Enabled = slide < count - 1;
        }

        // Lays the show out on a Canvas, one page a slide, and prints it on the default printer or saves it as a PDF
        // file (the folder is kept in init as PresentFolder).
        public void Output(Form parent, InitFile init, float fontFactor)
        {
            Canvas canvas = new Canvas();
            bool print = canvas.Printers != null;
            DialogResult choice = print
                ? MessageBox.Show(parent, "Print the presentation on " + canvas.DefaultPrinter + "?\r\n\r\nNo: save it as a PDF file.", TheShow.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)
                : MessageBox.Show(parent, "No printer is installed. Save the presentation as a PDF file?", TheShow.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (choice == DialogResult.Cancel) return;
            print = choice == DialogResult.Yes;
            string file = "";
            if (!print)
            {
                using (SaveFileDialog save = new SaveFileDialog { Filter = "PDF files (*.pdf)|*.pdf", FileName = FileStore.Filter(TheShow.Title) + ".pdf", InitialDirectory = init.GetString("PresentFolder") })
                {
                    if (save.ShowDialog(parent) != DialogResult.OK) return;
                    file = save.FileName;
                }
                init["PresentFolder"] = Path.GetDirectoryName(file);
            }
            canvas.Reset(print ? canvas.DefaultPrinter : "");
            canvas.MarginTop = canvas.MarginBottom = canvas.MarginLeft = canvas.MarginRight = 1440;
            for (int i = 0; i < TheShow.Slides.Count; i++)
            {
                if (i > 0) canvas.NewPage();
                canvas.FontSize = 20;
                canvas.FontBold = true;
                canvas.PutText(Fill(TheShow.Slides[i][0]));
                canvas.NewParagraph();
                canvas.FontSize = 12;
                canvas.FontBold = false;
                foreach (string line in Fill(TheShow.Slides[i][1]).Replace("\r", "").Split('\n'))
                {
                    canvas.PutText(line);
                    canvas.NewParagraph();
                }
            }
            if (!print) canvas.ExportToPDF(file);
            else if (canvas.Status()) MessageBox.Show(parent, "The printer " + canvas.DefaultPrinter + " cannot print.", TheShow.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else canvas.Print(TheShow.Title);
        }

        // The text with each $Key of the DataBank replaced by its value.
        internal string Fill(string text)
        {
            return Regex.Replace(text, @"\$(\w+)", m =>
            {
                object v = DataBank[m.Groups[1].Value];
                if (v == null) return m.Value;
                if (v is decimal || v is double) return Convert.ToDecimal(v).ToString("#,##0.##", CultureInfo.InvariantCulture);
                return Packet.AsString(v);
            });
        }
    }
}
