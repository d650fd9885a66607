using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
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
        // under the user's home, where the folder dialog can reach it
        public static readonly string Home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "p2j-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        // what the program handed to the desktop's opener (a stand-in xdg-open first on the PATH)
        public static readonly string OpenedLog = Path.Combine(Home, "opened.log");
        public static readonly string AppData = Path.Combine(Home, "config", Application.CompanyName, "PDF to JPG Converter");
        public static readonly string LicenseFile = Path.Combine(AppData, "license.xml");
        public const string BlankLicense = "<license><email/><key/></license>";
        // how long a test may take, unless it asks for more for its slow conversions, before the dialogs it left open are closed and it fails
        private const int Seconds = 40;
        private static BlockingCollection<Action> Work;
        private static readonly Queue<Func<Form, bool>> Answers = new Queue<Func<Form, bool>>();
        // the dialog the first answer was given to: the answer counts as given once that dialog has gone
        private static Form answered;
        // the click of an answer that has not run to its end yet, and when the last one did
        private static object clicking;
        private static DateTime clicked;
        private static DateTime deadline;
        private static readonly List<Form> read = new List<Form>();
        // Mono's own field: a dialog is on the screen once it has raised its Shown event
        private static readonly FieldInfo Shown = typeof(Form).GetField("shown_raised", BindingFlags.Instance | BindingFlags.NonPublic);
        // the text of every message box the program showed; each is closed as soon as it is seen
        public static readonly List<string> Said = new List<string>();

        static Desktop()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Directory.CreateDirectory(AppData);
            // Mono's file dialog falls back to the desktop folder once the folder it last showed is gone, and
            // refuses every answer where that is missing
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            File.Copy(Path.Combine(Root, "stubs", "pdftopng"), Path.Combine(AppData, "pdftopng"), true);
            Directory.CreateDirectory(Path.Combine(Home, "bin"));
            File.WriteAllText(Path.Combine(Home, "bin", "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + OpenedLog + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + Path.Combine(Home, "bin", "xdg-open") + "'").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Home, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(Home, true);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            StartUiThread();
        }

        // the thread the program runs on; a new one takes over from one that is stuck
        private static void StartUiThread()
        {
            BlockingCollection<Action> work = Work = new BlockingCollection<Action>();
            Thread ui = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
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

        // starts frmMain as a new run of the program would, waits for its load, runs the body, then closes it;
        // a test still running after its time closes what it left open and fails, so the next one runs
        public static void Run(Action<frmMain> body, string license = BlankLicense, int seconds = Seconds)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                frmMain form = null;
                System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer();
                guard.Interval = 100;
                guard.Tick += (sender, e) =>
                {
                    string left = AnswerDialogs(form);
                    if (left != null && error == null)
                        error = new TimeoutException("the test ran out of time with this dialog open: " + left + "; the program said: " + string.Join(" | ", Said));
                };
                try
                {
                    Said.Clear();
                    File.Delete(OpenedLog);
                    Answers.Clear();
                    answered = null;
                    clicking = null;
                    read.Clear();
                    deadline = DateTime.Now.AddSeconds(seconds);
                    guard.Start();
                    File.WriteAllText(LicenseFile, license);
                    frmMain.frmActivated = false;
                    frmMain.Registered = false;
                    frmMain.CheckedService = false;
                    form = new frmMain();
                    form.Show();
                    WaitFor(() => Find<Button>(form, "AddFilesButton").Enabled);
                    body(form);
                }
                catch (Exception e)
                {
                    if (error == null)
                        error = e;
                }
                finally
                {
                    guard.Stop();
                    guard.Dispose();
                    foreach (Form open in OpenForms())
                        if (open != form)
                            open.Close();
                    if (form != null)
                        form.Dispose();
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromSeconds(seconds + 20)))
            {
                Work.CompleteAdding();
                StartUiThread();
                throw new TimeoutException("the program's thread is stuck; the program said: " + string.Join(" | ", Said));
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        // the answers are given in order, each to the first open dialog that it takes
        public static void Answer(params Func<Form, bool>[] answers)
        {
            foreach (Func<Form, bool> answer in answers)
                Answers.Enqueue(answer);
        }

        // how many of the answers no dialog has taken yet
        public static int Pending
        {
            get { return Answers.Count - (answered == null ? 0 : 1); }
        }

        // only the dialog on top, the last one opened, is answered, and only once it is on the screen;
        // after the test's time it is closed instead, and what it was is returned
        private static string AnswerDialogs(Form main)
        {
            Form top = null;
            foreach (Form open in OpenForms())
                if (open != main && open.Visible)
                    top = open;
            if (answered != null && top != answered)
                Given(answered, EventArgs.Empty);
            if (top == null || !(bool)Shown.GetValue(top))
                return null;
            if (DateTime.Now > deadline)
            {
                top.Close();
                return top.GetType().Name + " \"" + top.Text + "\"";
            }
            FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text != null)
            {
                if (!read.Contains(top))
                {
                    read.Add(top);
                    Said.Add((string)text.GetValue(top));
                }
                top.Close();
            }
            // an answer whose click ran to its end without its dialog going is given again
            else if (Answers.Count > 0 && (answered == null || clicking == null && DateTime.Now > clicked.AddSeconds(2)) && Answers.Peek()(top) && answered == null)
            {
                answered = top;
                top.FormClosed += Given;
            }
            return null;
        }

        // the first answer has been given: its dialog has closed, or a dialog that its click opened stands on it
        private static void Given(object sender, EventArgs e)
        {
            ((Form)sender).FormClosed -= Given;
            if (sender != answered)
                return;
            answered = null;
            Answers.Dequeue();
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until || DateTime.Now > deadline)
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

        [StructLayout(LayoutKind.Sequential)]
        private struct MallInfo2
        {
            public UIntPtr arena, ordblks, smblks, hblks, hblkhd, usmblks, fsmblks, uordblks, fordblks, keepcost;
        }

        [DllImport("libc.so.6")]
        private static extern MallInfo2 mallinfo2();

        // the bytes of native memory the process holds now, the page bitmaps of the image library among them
        public static long NativeMemory()
        {
            MallInfo2 info = mallinfo2();
            return (long)info.uordblks + (long)info.hblkhd;
        }

        public static string[] Opened()
        {
            return File.Exists(OpenedLog) ? File.ReadAllLines(OpenedLog) : new string[0];
        }

        // a person types the quoted file names into "File name" and clicks Open
        public static Func<Form, bool> ChooseFiles(params string[] files)
        {
            return dialog =>
            {
                Label label = FindByText<Label>(dialog, "File name:");
                if (label == null)
                    return false;
                foreach (Control control in dialog.Controls)
                    if (control is ComboBox && Math.Abs(control.Top - label.Top) < 10)
                        control.Text = "\"" + string.Join("\" \"", files) + "\"";
                Later(FindByText<Button>(dialog, "Open"));
                return true;
            };
        }

        // a person selects the folder in the folder tree and clicks OK
        public static Func<Form, bool> ChooseFolder(string folder)
        {
            return dialog =>
            {
                TreeView tree = null;
                foreach (Control control in dialog.Controls)
                    if (control is TreeView)
                        tree = (TreeView)control;
                if (tree == null)
                    return false;
                tree.GetType().GetProperty("SelectedPath").SetValue(tree, folder, null);
                Later(FindByText<Button>(dialog, "OK"));
                return true;
            };
        }

        // the click happens after the answer returns, so that a dialog it opens is answered too
        public static void Later(Button button)
        {
            object click = clicking = new object();
            button.BeginInvoke((Action)(() =>
            {
                try
                {
                    button.PerformClick();
                }
                finally
                {
                    if (clicking == click)
                        clicking = null;
                    clicked = DateTime.Now;
                }
            }));
        }

        public static Func<Form, bool> Click(string button)
        {
            return dialog =>
            {
                Button found = FindByText<Button>(dialog, button);
                if (found == null)
                    return false;
                Later(found);
                return true;
            };
        }

        // a person reads which file the password dialog names, types the password and clicks OK
        public static Func<Form, bool> GivePassword(string password, List<string> asked)
        {
            return dialog =>
            {
                if (!(dialog is frmPassword))
                    return false;
                asked.Add(Find<Label>(dialog, "lblFile").Text);
                Find<TextBox>(dialog, "txtPassword").Text = password;
                Later(FindByText<Button>(dialog, "OK"));
                return true;
            };
        }

        public static T FindByText<T>(Control parent, string text) where T : Control
        {
            foreach (Control control in parent.Controls)
                if (control is T && control.Text == text)
                    return (T)control;
            return null;
        }

        // a person clicks the cell with the mouse
        public static void ClickCell(DataGridView grid, int column, int row)
        {
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            System.Drawing.Point point = grid.PointToScreen(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
            System.Diagnostics.Process.Start("xdotool", "mousemove " + point.X + " " + point.Y + " click 1").WaitForExit();
            DateTime until = DateTime.Now.AddSeconds(1);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static DataGridView Grid(Form form)
        {
            return Find<DataGridView>(form, "fileGrid");
        }

        // a person clicks Add PDF Files and chooses the files
        public static void AddFiles(Form form, params string[] files)
        {
            Answer(ChooseFiles(files));
            Find<Button>(form, "AddFilesButton").PerformClick();
        }

        // a person types into the DPI box, then moves on to the track bar
        public static void TypeDpi(Form form, string text)
        {
            TextBox box = Find<TextBox>(form, "QualityTextBox");
            box.Focus();
            box.Text = text;
            Find<TrackBar>(form, "QualityTrackBar").Focus();
            Application.DoEvents();
        }

        public static ToolStripMenuItem Menu(Form form, string name)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (ToolStripItem item in form.MainMenuStrip.Items)
                items.Add(item);
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Name == name)
                    return (ToolStripMenuItem)items[i];
                foreach (ToolStripItem child in ((ToolStripMenuItem)items[i]).DropDownItems)
                    items.Add(child);
            }
            return null;
        }
    }
}
