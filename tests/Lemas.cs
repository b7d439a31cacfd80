using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRAVOLIO.RichTextBox;
using NKH.MindSqualls;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LEMAS.Tests
{
    /// <summary>
    /// MainLEMAS as Program creates it, shown, with a stand-in brick COM1 in a temporary NXT_BRICKS
    /// folder. Handlers and fields are reached by name; what the brick prints is kept in Console.
    /// </summary>
    public class Lemas : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "lemas-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string Brick;
        public readonly StringWriter Console = new StringWriter();
        private readonly TextWriter consoleOut = System.Console.Out;
        private MainLEMAS main;
        private readonly Timer dialogs = new Timer();
        private int answering;
        private string unexpected = "";

        public Lemas()
        {
            Brick = Path.Combine(Folder, "bricks", "COM1");
            Directory.CreateDirectory(Brick);
            Environment.SetEnvironmentVariable("NXT_BRICKS", Path.Combine(Folder, "bricks"));
            System.Console.SetOut(Console);
            dialogs.Interval = 100;
            dialogs.Tick += delegate {
                Form modal = Modal();
                if (answering == 0 && modal != null) {
                    unexpected += " \"" + modal.Text + "\"";
                    modal.DialogResult = DialogResult.Cancel;
                }
            };
            dialogs.Start();
        }

        public MainLEMAS Start(string document)
        {
            main = new MainLEMAS();
            if (document != null) main.SelectedFile = document;
            main.Show();
            return main;
        }

        public string Write(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        public RenmeVan Editor
        {
            get { return Field<RenmeVan>("dravolioRtb"); }
        }

        public T Field<T>(string name)
        {
            return (T) typeof(MainLEMAS).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        public string Status(string name)
        {
            return Field<ToolStripItem>(name).Text;
        }

        public void Click(string handler)
        {
            Call(main, handler);
        }

        public void Connect()
        {
            Field<ToolStripTextBox>("ltsPortNumber").Text = "1";
            Click("ltsConnect_Click");
        }

        public NxtBrick ConnectedBrick()
        {
            NxtBrick brick = new NxtBrick("COM1");
            brick.Connect();
            return brick;
        }

        /// <summary>
        /// Hands a control a key message as its window would.
        /// </summary>
        public static void Send(Control control, int msg, int key)
        {
            object[] args = { Message.Create(control.Handle, msg, (IntPtr) key, IntPtr.Zero) };
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        }

        /// <summary>
        /// Handles the messages that are pending or arrive within a moment, as the program's loop would.
        /// </summary>
        public static void Handle()
        {
            for (int i = 0; i < 20; i++) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Calls an event handler of form with no sender and no arguments.
        /// </summary>
        public static void Call(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
        }

        /// <summary>
        /// Runs action; each modal window it opens is handed to answer from a timer, which closes it.
        /// A modal window that no test answers is closed by the timer of the fixture, and fails the test.
        /// </summary>
        public void Answering(Action<Form> answer, Action action)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                Form modal = Modal();
                if (modal != null) answer(modal);
            };
            answering++;
            timer.Start();
            try {
                action();
            } finally {
                timer.Dispose();
                answering--;
            }
        }

        public void Answering(DialogResult result, Action action)
        {
            Answering(delegate(Form form) { form.DialogResult = result; }, action);
        }

        private static Form Modal()
        {
            Form modal = null;
            foreach (Form form in Application.OpenForms) {
                if (form.Modal) modal = form;
            }
            return modal;
        }

        public void Dispose()
        {
            dialogs.Dispose();
            System.Console.SetOut(consoleOut);
            if (main != null) main.Dispose();
            Directory.Delete(Folder, true);
            if (unexpected != "") throw new Xunit.Sdk.XunitException("Unexpected dialogs:" + unexpected);
        }
    }
}
