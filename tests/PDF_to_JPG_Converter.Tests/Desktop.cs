using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PDF_to_JPG_Converter;

namespace PDF_to_JPG_Converter.Tests
{
    // Runs the real program on one UI thread, the way Program.Main starts it, as an unregistered user
    // whose application data folder holds what the installer puts there (the renderer and a blank licence).
    internal static class Desktop
    {
        public static readonly string Root = FindRoot();
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "p2j-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        public static readonly string AppData = Path.Combine(Home, "config", Application.CompanyName, "PDF to JPG Converter");
        public static readonly string LicenseFile = Path.Combine(AppData, "license.xml");
        public const string BlankLicense = "<license><email/><key/></license>";
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static readonly Queue<Func<Form, bool>> Answers = new Queue<Func<Form, bool>>();
        // the text of every message box the program showed; each is closed as soon as it is seen
        public static readonly List<string> Said = new List<string>();

        static Desktop()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Directory.CreateDirectory(AppData);
            File.Copy(Path.Combine(Root, "stubs", "pdftopng"), Path.Combine(AppData, "pdftopng"), true);
            Thread ui = new Thread(() =>
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                foreach (Action action in Work.GetConsumingEnumerable())
                    action();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        // starts frmMain as a new run of the program would, waits for its load, runs the body, then closes it
        public static void Run(Action<frmMain> body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                frmMain form = null;
                System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer();
                guard.Interval = 100;
                guard.Tick += (sender, e) => AnswerDialogs(form);
                try
                {
                    Said.Clear();
                    Answers.Clear();
                    guard.Start();
                    File.WriteAllText(LicenseFile, BlankLicense);
                    frmMain.frmActivated = false;
                    frmMain.Registered = false;
                    frmMain.CheckedService = false;
                    form = new frmMain();
                    form.Show();
                    WaitFor(() => Find<Button>(form, "BrowseButton").Enabled);
                    body(form);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    guard.Dispose();
                    foreach (Form open in OpenForms())
                        if (open != form)
                            open.Close();
                    if (form != null)
                        form.Dispose();
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromMinutes(5)))
                throw new TimeoutException("the program did not finish the test in time");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        // the answers are given in order, each to the first open dialog that it takes
        public static void Answer(params Func<Form, bool>[] answers)
        {
            foreach (Func<Form, bool> answer in answers)
                Answers.Enqueue(answer);
        }

        private static void AnswerDialogs(Form main)
        {
            foreach (Form open in OpenForms())
            {
                if (open == main || !open.Visible)
                    continue;
                if (Answers.Count > 0 && Answers.Peek()(open))
                {
                    Answers.Dequeue();
                    return;
                }
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    Said.Add((string)text.GetValue(open));
                    open.Close();
                    return;
                }
            }
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException("gave up waiting for the program; it said: " + string.Join(" | ", Said));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            return forms;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static ToolStripMenuItem Menu(Form form, string name)
        {
            return (ToolStripMenuItem)form.MainMenuStrip.Items.Find(name, true)[0];
        }
    }
}
