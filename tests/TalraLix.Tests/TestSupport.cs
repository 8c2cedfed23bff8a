using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The simulated bus and the screens' one-at-a-time flags are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalraLix.Tests
{
    /// <summary>
    /// A scratch folder, the simulated bus's frame files, and one UI thread for every form.
    /// </summary>
    static class TestSupport
    {
        public static readonly string Home;
        public static readonly string Frames;
        public static readonly string Sent;

        static Thread uiThread;
        static Control invoker;

        static TestSupport()
        {
            Home = Path.Combine(Path.GetTempPath(), "talralix-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Frames = Path.Combine(Home, "frames.txt");
            Sent = Path.Combine(Home, "sent.txt");
            Environment.SetEnvironmentVariable("TALRALIX_BUS_FRAMES", Frames);
            Environment.SetEnvironmentVariable("TALRALIX_BUS_SENT", Sent);
        }

        static void StartUi()
        {
            if (uiThread != null)
                return;
            ManualResetEvent ready = new ManualResetEvent(false);
            uiThread = new Thread(() =>
            {
                invoker = new Control();
                IntPtr handle = invoker.Handle;
                ready.Set();
                Application.Run();
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            ready.WaitOne();
        }

        public static string LogFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SOLMEDEX Data Logs"); }
        }

        /// <summary>Writes the frames the bus hands out, and empties the sent-frames file.</summary>
        public static void Bus(params string[] frames)
        {
            File.WriteAllLines(Frames, frames);
            File.WriteAllText(Sent, "");
        }

        public static string[] SentFrames()
        {
            return File.Exists(Sent) ? File.ReadAllLines(Sent) : new string[0];
        }

        /// <summary>A control or other private field of a form.</summary>
        public static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs a form's click handler, as its button does.</summary>
        public static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>Shows the Data screen with the given log chosen in its list, if one is given.</summary>
        public static Data OpenData(string log = null)
        {
            Data data = OnUi(() => new Data());
            OnUi(() => data.Show());
            if (log != null)
                OnUi(() => Field<ListBox>(data, "listBoxLogs").SelectedItem = log);
            return data;
        }

        /// <summary>Closes the forms an earlier test left open, so none of them reads the bus.</summary>
        public static void CloseForms()
        {
            using (new DialogAnswerer())
            {
                OnUi(() => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close(); });
                WaitFor(() => Application.OpenForms.Count == 0);
            }
        }

        /// <summary>Runs the action on the UI thread.</summary>
        public static T OnUi<T>(Func<T> action)
        {
            StartUi();
            T result = default(T);
            Exception error = null;
            invoker.Invoke((MethodInvoker)(() =>
            {
                try { result = action(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null)
                throw new Exception("UI action failed", error);
            return result;
        }

        public static void OnUi(Action action)
        {
            OnUi<object>(() => { action(); return null; });
        }

        /// <summary>Waits, with the UI thread free to run, until the condition holds on it.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (OnUi(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// Answers every dialog that opens while it is in use: an InputBox gets its text and OK,
        /// a device or adapter choice gets OK, and a message box is closed. The texts of the
        /// message boxes are kept.
        /// </summary>
        public sealed class DialogAnswerer : IDisposable
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>The file an open-file dialog is answered with.</summary>
            public string FileToOpen;
            System.Windows.Forms.Timer timer;

            public DialogAnswerer(string inputText = "")
            {
                OnUi(() =>
                {
                    timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            if (!form.Modal)
                                continue;
                            // A dialog that a worker thread shows is answered on that thread.
                            Form dialog = form;
                            MethodInvoker answer = () => Answer(dialog, inputText);
                            if (dialog.InvokeRequired)
                                dialog.BeginInvoke(answer);
                            else
                                answer();
                        }
                    };
                    timer.Start();
                });
            }

            void Answer(Form form, string inputText)
            {
                if (form.IsDisposed || form.DialogResult != DialogResult.None)
                    return;
                if (form is InputBox)
                {
                    form.Controls.OfType<TextBox>().First().Text = inputText;
                    form.DialogResult = DialogResult.OK;
                }
                else if (FileToOpen != null && form.Controls.OfType<ComboBox>().Any() && form.Controls.OfType<Button>().Any(b => b.Text == "Open"))
                {
                    // Mono's file dialog: the editable combo box holds the file name.
                    form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FileToOpen;
                    form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
                else if (form is SOLMEDEX_DeviceSelectDialog || form is AdapterSelectDialog)
                {
                    form.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                }
                else
                {
                    // Mono's message box keeps its text in a field of its own.
                    var text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    lock (Messages)
                        Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.DialogResult = DialogResult.OK;
                }
            }

            public void Dispose()
            {
                OnUi(() => timer.Dispose());
            }
        }
    }
}
