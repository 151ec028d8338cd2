// Stand-in for the maker's framework (Library): the preview of a stored canvas file, which can print its pages.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Library
{
    public class FormOutput : Form
    {
        public InitFile Init = new InitFile();
        public readonly Canvas TheCanvas = new Canvas();

        public FormOutput(string printer, string canvasFile)
        {
            TheCanvas.Reset(printer);
            TheCanvas.FileIn(canvasFile);
            Name = "FormOutput";
            Size = new Size(900, 700);
            FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
            for (int i = 1; i <= TheCanvas.PageTotal; i++)
                pages.Controls.Add(new PictureBox { Image = TheCanvas.Draw(i), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(8) });
            Button print = new Button { Text = "&Print", Dock = DockStyle.Top, Enabled = TheCanvas.PageTotal > 0 };
            print.Click += (s, e) =>
            {
                try
                {
                    if (TheCanvas.Status()) throw new Exception("Status Error");
                    TheCanvas.Print(Text);
                }
                catch
                {
                    MessageBox.Show(this, "The printer is offline, out of paper, or otherwise unavailable.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            };
            Controls.Add(pages);
            Controls.Add(print);
            Load += (s, e) => Init.FormLoad(this);
            FormClosing += (s, e) => Init.FormSave(this);
        }
    }
}
