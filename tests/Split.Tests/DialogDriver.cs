using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Library;

namespace Split.Tests
{
    // Runs the dialog SplitForm as the program does (BaseFormLoad.Invoke) and acts on the shown forms from timer ticks:
    // each tick answers an open message box (recording its text) or runs the next step; when the steps are done it
    // closes what is open until Invoke returns. The per-user folder is a fresh one behind a finished update check.
    public class DialogDriver
    {
        public static readonly string RPath = new AssemblyInfo().RPath;
        public readonly string ConfigHome, UserFolder;
        public Packet Describe = new Packet(), Person = new Packet(), In = new Packet(), Out = new Packet(), OptPrint = new Packet();
        public Canvas Canvas = new Canvas();
        public ArrayList Graphs = new ArrayList();
        public CallbackBaseFormAction Action;
        public DialogResult Reply = DialogResult.No;          // the answer to the next message boxes
        public readonly List<string> Messages = new List<string>();
        public BaseForm Dialog;
        public Form Top;                                       // the topmost open form when a step runs
        private readonly Queue<Action<DialogDriver>> steps = new Queue<Action<DialogDriver>>();
        private Exception error;
        private bool done;
        private int ticks, running;

        public DialogDriver(string configHome = null, bool updateChecked = true)
        {
            ConfigHome = configHome ?? Path.Combine(Path.GetTempPath(), "SplitUser" + Guid.NewGuid().ToString("N"));
            // This is set for the whole process before FolderBuild, so the per-user folder lands
            // under ConfigHome. The newest driver wins, and passing an earlier ConfigHome reuses
            // that folder's stored settings.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            UserFolder = WorkPath.FolderBuild(WorkPathType.Local, "SSL", "SSL_Split");
            if (updateChecked)
            {
                // A start path and an update time of now keep the update question from being asked
                // on opening. Without this file the dialog asks first.
                File.WriteAllText(UserFolder + "Registry.Init", "StartUp=" + RPath + "\r\nUpdateLast=" + DateTime.Now.Ticks + "\r\n");
            }
        }

        public DialogResult Run(BaseFormMode mode, params Action<DialogDriver>[] actions)
        {
            Form splash = new Form();
            splash.Tag = "Splash";
            DialogResult result = DialogResult.None;
            Run(() => result = BaseFormLoad.Invoke(RPath, "SplitForm", splash, mode, Describe, Person, In, Out, OptPrint, Canvas, Graphs, null, null, null, Action), actions);
            return result;
        }

        // Runs the steps on what open shows (a host's command that opens the dialog, for one).
        public void Run(Action open, params Action<DialogDriver>[] actions)
        {
            foreach (Action<DialogDriver> a in actions) steps.Enqueue(a);
            // Scheduled before open, because open blocks in the dialog's modal loop and the ticks
            // run inside that loop.
            Schedule();
            open();
            done = true;
            // A step's failure is caught in its tick so the modal loop keeps running, and is
            // rethrown here on the test's own call.
            if (error != null) throw new Exception("A step failed", error);
        }

        // A new timer for every tick: one timer does not tick again while its own tick waits in a modal dialog.
        private void Schedule()
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                timer.Stop();
                timer.Dispose();
                if (done) return;
                // The next tick is set up before this one's step runs, since the step may block in
                // a modal form.
                Schedule();
                // Only the first failure is kept. Clearing the steps makes the later ticks close
                // the open forms.
                try { Tick(); }
                catch (Exception e) { error = error ?? e; steps.Clear(); }
            };
            timer.Start();
        }

        private void Tick()
        {
            Top = null;
            Dialog = null;
            // The last visible form in OpenForms is taken as the topmost.
            foreach (Form f in Application.OpenForms)
            {
                if (!f.Visible) continue;
                Top = f;
                if (f is BaseForm) Dialog = (BaseForm)f;
            }
            if (Top == null) return;
            if (Top.GetType().Name == "MessageBoxForm")
            {
                // Read from the message box form's private field msgbox_text.
                Messages.Add((string)Top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Top));
                // Message boxes are answered without counting a tick, so they do not use up the
                // timeout.
                Top.DialogResult = Reply;
                return;
            }
            // At 50 ms a tick, the timeout comes after about 60 s, then there are about 10 s of
            // closing before forms are disposed.
            if (++ticks > 1400) { Top.Dispose(); return; }            // one that refuses to close
            if (ticks > 1200 && error == null) throw new TimeoutException("The steps took too long");
            bool free = running == 0 || Top != Dialog;   // a step waiting in DoEvents is not done; one waiting in a modal dialog is
            if (steps.Count > 0 && Dialog != null && free)
            {
                running++;
                try { steps.Dequeue()(this); }
                finally { running--; }
            }
            else if (steps.Count == 0 && free) Top.Close();
        }

        // A field of the dialog (a control, a menu item, a packet) by its name.
        public T Get<T>(string name)
        {
            // A wrong name gives no field, so the call throws and the step is reported as failed.
            return (T)Dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Dialog);
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public void Click(string name)
        {
            object item = Get<object>(name);
            if (item is MenuItem) ((MenuItem)item).PerformClick();
            else ((Button)item).PerformClick();
        }

        public void Tab(string page)
        {
            Get<TabControl>("TabMain").SelectedTab = Get<TabPage>(page);
        }

        // Types a value into a text box the way a user does: enter the box, change the text, leave it.
        public void Enter(string name, string text)
        {
            TextBox box = Get<TextBox>(name);
            // Setting Text alone raises no enter or leave, so the dialog's handlers for those
            // would not run.
            Raise(box, "OnEnter");
            box.Text = text;
            Raise(box, "OnLeave");
        }

        // Answers the open file dialog (Save or Open) with the file name given.
        public void FileDialog(string file)
        {
            // Mono lists the dialog's folder on a worker thread that fails if the dialog closes first: let it finish.
            System.Threading.Thread.Sleep(500);
            foreach (Control c in Top.Controls)
            {
                // Every editable combo box directly on the form gets the name before any Save or
                // Open button is pressed.
                if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = file;
            }
            foreach (Control c in Top.Controls)
            {
                if (c is Button && (c.Text == "Save" || c.Text == "Open")) ((Button)c).PerformClick();
            }
        }

        public static void Raise(Control control, string method)
        {
            // Only for handlers taking EventArgs. A mouse press needs MouseEventArgs and is
            // invoked directly.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        // The client and account data a calculation needs: a 65-year-old in New Mexico with an account of 200,000.
        public void Client()
        {
            Enter("TextClientNameFirst", "Ann");
            Enter("TextClientNameLast", "Smith");
            Enter("TextClientAge", "65");
            Enter("TextAccountValue", "200000");
        }
    }
}
