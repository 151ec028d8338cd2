using System;
using System.Windows.Forms;

namespace SplitForm
{
    // A rejected entry: the message, the control that holds it and the tab page that shows the control.
    public class Validation : Exception
    {
        public Control TheControl;
        public TabPage TheTab;

        public Validation(string message, Control control) : base(message)
        {
            TheControl = control;
            Control parent = control;
            // Walks up the parent chain; TheTab stays null when no TabPage encloses the control.
            while (parent != null && !(parent is TabPage))
            {
                parent = parent.Parent;
            }
            TheTab = (TabPage)parent;
        }
    }
}
