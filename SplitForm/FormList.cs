/*
 * Builds a details-view list that fills the client area above a 40-pixel bar holding OK and
 * Cancel, with single full-row selection that stays visible when focus leaves. Subclasses and
 * callers add rows to List and read the selection after ShowDialog. Its InitFile is loaded when
 * the form loads and saved when it closes, through a parent InitFile when one is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Library;

namespace SplitForm
{
    // A list dialog with OK and Cancel, scaled by the font factor; the base of the select, pool and open dialogs.
    public class FormList : Form
    {
        public InitFile Init = new InitFile();
        public ListView List = new ListView();

        public FormList(float font_factor, string caption, string[] columns)
        {
            // Spaces are dropped from the caption, so "Product Pool" gives the name
            // "FormListProductPool".
            Name = "FormList" + caption.Replace(" ", string.Empty);
            Text = caption;
            Font = new Font(Font.FontFamily, Font.Size * font_factor);
            ClientSize = new Size(640, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            List.View = View.Details;
            List.FullRowSelect = true;
            List.MultiSelect = false;
            List.HideSelection = false;
            List.Dock = DockStyle.Fill;
            foreach (string column in columns)
            {
                // 600 pixels are split evenly, so four columns get 150 each.
                List.Columns.Add(column, 600 / columns.Length);
            }
            Panel bar = new Panel();
            bar.Dock = DockStyle.Bottom;
            bar.Height = 40;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(440, 8);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(540, 8);
            bar.Controls.Add(ok);
            bar.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(bar);
            Controls.Add(List);
            // Docked controls lay out by z-order, so bringing the fill-docked list to the front
            // lets the bottom bar keep its 40 pixels while the list takes the rest.
            List.BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so Load handlers already see what FormLoad applied.
            Init.FormLoad(this);
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            (Init.Parent ?? Init).FormSave(this);
            base.OnFormClosed(e);
        }
    }
}
