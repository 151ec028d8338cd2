// Stand-in for the maker's framework (Library): the window that shows one graph and the graph layout editor (plain WinForms).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Library
{
    public class FormGraph : Form
    {
        public InitFile Init = new InitFile();
        private readonly Graph TheGraph;
        private readonly PictureBox Picture = new PictureBox();

        public FormGraph(Graph graph)
        {
            TheGraph = graph;
            Name = "FormGraph";
            Text = "Graph";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            Picture.Dock = DockStyle.Fill;
            Controls.Add(Picture);
            Picture.SizeChanged += delegate { Redraw(); };
            KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
            Load += delegate { Init.FormLoad(this); Redraw(); };
            FormClosing += delegate { (Init.Parent ?? Init).FormSave(this); };
        }

        private void Redraw()
        {
            if (Picture.Image != null)
            {
                Picture.Image.Dispose();
                Picture.Image = null;
            }
            if (Picture.Width > 0 && Picture.Height > 0)
            {
                Picture.Image = TheGraph.Draw(Picture.Width, Picture.Height);
            }
        }
    }

    // Lets the user choose which parts of TheGraph show; on OK TheGraph.Layout holds the choice.
    public class FormGraphView : Form
    {
        public InitFile Init = new InitFile();
        public Graph TheGraph;
        private readonly string[] Parts = { "Title", "Legend", "Labels" };
        private readonly CheckBox[] Checks = new CheckBox[3];
        private readonly PictureBox Picture = new PictureBox();
        private string LayoutBefore;

        public FormGraphView()
        {
            Name = "FormGraphView";
            Text = "Graph Layout";
            ClientSize = new Size(456, 304);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Picture.Bounds = new Rectangle(8, 8, 320, 240);
            Controls.Add(Picture);
            for (int i = 0; i < Parts.Length; i++)
            {
                Checks[i] = new CheckBox();
                Checks[i].Text = Parts[i];
                Checks[i].Bounds = new Rectangle(340, 8 + i * 28, 108, 24);
                Checks[i].CheckedChanged += delegate { Preview(); };
                Controls.Add(Checks[i]);
            }
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Bounds = new Rectangle(292, 264, 75, 28);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Bounds = new Rectangle(373, 264, 75, 28);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Load += delegate { ShowLayout(); };
            FormClosed += delegate
            {
                (Init.Parent ?? Init).FormSave(this);
                if (DialogResult != DialogResult.OK)
                {
                    TheGraph.Layout = LayoutBefore;
                }
            };
        }

        private void ShowLayout()
        {
            Init.FormLoad(this);
            for (int i = 0; i < Parts.Length; i++)
            {
                Checks[i].Checked = TheGraph.LayoutShows(Parts[i]);
            }
            LayoutBefore = TheGraph.Layout ?? "";
            Preview();
        }

        // Puts the boxes' choice in TheGraph.Layout and redraws the preview.
        private void Preview()
        {
            if (TheGraph == null || LayoutBefore == null)
            {
                return;
            }
            string layout = "";
            for (int i = 0; i < Parts.Length; i++)
            {
                layout += (i > 0 ? "," : "") + Parts[i] + "=" + (Checks[i].Checked ? "1" : "0");
            }
            TheGraph.Layout = layout;
            if (Picture.Image != null)
            {
                Picture.Image.Dispose();
            }
            Picture.Image = TheGraph.Draw(Picture.Width, Picture.Height);
        }
    }
}
