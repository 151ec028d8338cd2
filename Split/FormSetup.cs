// The Split module's setup dialog: which parts the host's tree-node picture shows.
using System.Drawing;
using System.Windows.Forms;
using Library;

namespace Split
{
    public class FormSetup : Form
    {
        /// <summary>
        /// Its FormLoad runs from the Load handler set below, so it acts on the dialog after
        /// construction, by which time the caller has already set the three Show properties.
        /// </summary>
        public InitFile Init = new InitFile();
        private readonly CheckBox checkDiagram = new CheckBox { Text = "Show the split diagram" };
        private readonly CheckBox checkCompare = new CheckBox { Text = "Show the Year 1 / last year comparison" };
        private readonly CheckBox checkGraph = new CheckBox { Text = "Show the graphs" };

        public FormSetup(float fontFactor)
        {
            Name = "FormSetup";
            // The font is scaled by the factor passed in; a factor of 1.5 turns 8-point text into
            // 12-point text.
            Font = new Font(Font.FontFamily, Font.Size * fontFactor);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // The top-down panel stacks the three check boxes and then the button row, and with
            // AutoSize set below, the dialog grows or shrinks to fit them.
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            foreach (CheckBox check in new[] { checkDiagram, checkCompare, checkGraph })
            {
                check.AutoSize = true;
                panel.Controls.Add(check);
            }
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            panel.Controls.Add(buttons);
            Controls.Add(panel);
            // Enter and Escape press OK and Cancel, and each button's DialogResult closes the
            // dialog with that result.
            AcceptButton = ok;
            CancelButton = cancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Load += delegate { Init.FormLoad(this); };
        }

        /// <summary>
        /// Each Show property reads and writes its check box directly, so a caller sets them before
        /// ShowDialog and reads them back after OK; the dialog keeps no other copy.
        /// </summary>
        public bool ShowDiagram
        {
            get { return checkDiagram.Checked; }
            set { checkDiagram.Checked = value; }
        }

        public bool ShowCompare
        {
            get { return checkCompare.Checked; }
            set { checkCompare.Checked = value; }
        }

        public bool ShowGraph
        {
            get { return checkGraph.Checked; }
            set { checkGraph.Checked = value; }
        }
    }
}
