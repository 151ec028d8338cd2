// Stand-in for a sibling product system's illustration form XForm.dll: shows the product, person and inputs it was handed.
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Library;

namespace XSystem
{
    public class XForm : BaseProdForm
    {
        public override DialogResult DoForm(Form parent, ProdFormMode mode, Packet fullIn, Packet externIn, Packet prodIn, Packet prodDataIn, Packet prodDataOut, Packet moreIn, Canvas canvas, ArrayList graphs, InitFile init, ProxySetup setup, StateList states, CallbackProdFormAction action)
        {
            StringBuilder shown = new StringBuilder();
            shown.Append("Product: ").Append(fullIn.GetString("ProductIndex")).Append("\r\n");
            shown.Append("Client: ").Append(prodIn.GetString("ClientName")).Append(", age ").Append(prodIn.GetInt32("ClientAge"));
            shown.Append(", ").Append(prodIn.GetString("ClientStateCode")).Append("\r\n");
            shown.Append("Premium: ").Append(TextForm.SetDollar(prodDataIn.GetDecimal("Premium"), 2)).Append("\r\n\r\nInputs:\r\n");
            foreach (string key in prodDataIn.ListValue())
            {
                shown.Append(key).Append(" = ").Append(prodDataIn.GetString(key)).Append("\r\n");
            }

            TextBox text = new TextBox();
            text.Name = "TextShown";
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Vertical;
            text.Dock = DockStyle.Fill;
            text.Text = shown.ToString();
            Button close = new Button();
            close.Text = "Close";
            close.Dock = DockStyle.Bottom;
            close.DialogResult = DialogResult.OK;
            Controls.Add(text);
            Controls.Add(close);
            AcceptButton = close;
            CancelButton = close;
            Text = "Product illustration (" + mode + ")";
            ClientSize = new Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;
            return ShowDialog(parent);
        }
    }
}
