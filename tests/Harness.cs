using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps one working directory, one INI folder and one serial line at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ST4030A_DEMO_APP.Tests
{
    /// <summary>
    /// A fresh folder for one test: the working directory, where Mono opens "COM<n>", and the
    /// configuration folder of the INI file. Lines linked there are closed with it.
    /// </summary>
    sealed class Bench : IDisposable
    {
        public readonly string Dir;
        readonly List<Process> lines = new List<Process>();
        readonly List<FileStream> holds = new List<FileStream>();

        public Bench()
        {
            Dir = Path.Combine(Path.GetTempPath(), "st4030a-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "cfg"));
        }

        /// <summary>The instrument stand-in on COM<port>, simulating the coil given.</summary>
        public void Instrument(string coil = "1e-3 5 0", int port = 1)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(Bench).Assembly.Location), "Instrument.exe");
            Link(port, "EXEC:mono " + exe + " " + coil);
        }

        /// <summary>A line on COM<port> answered by a shell script reading it.</summary>
        public void Script(string shell, int port = 1)
        {
            string file = Path.Combine(Dir, "line" + port + ".sh");
            File.WriteAllText(file, shell);
            Link(port, "SYSTEM:sh " + file);
        }

        void Link(int port, string address)
        {
            string name = Path.Combine(Dir, "COM" + port);
            lines.Add(Process.Start(new ProcessStartInfo("socat", "PTY,link=" + name + ",raw,echo=0 \"" + address + "\"") { UseShellExecute = false }));
            for (int i = 0; i < 200 && !File.Exists(name); i++) Thread.Sleep(25);
            // Held open so that the pty outlives the program's Close between its steps.
            holds.Add(new FileStream(name, FileMode.Open, FileAccess.ReadWrite));
        }

        public void Dispose()
        {
            foreach (FileStream hold in holds) hold.Dispose();
            foreach (Process p in lines) { if (!p.HasExited) p.Kill(); p.WaitForExit(); }
        }
    }

    /// <summary>
    /// Answers the program's modal dialogs from a timer on the UI thread, as a person would click
    /// them: by default OK to every message, each message kept in Messages.
    /// </summary>
    sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public Func<Form, bool> OnDialog;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        // Forms whose handler is queued or still running: a click that opens a nested dialog
        // must not be repeated while that dialog is answered.
        readonly HashSet<Form> busy = new HashSet<Form>();

        public Ui()
        {
            OnDialog = f => Answer(f, DialogResult.OK);
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || !busy.Add(f)) continue;
                    // Posted, not run in the tick: Mono fires no tick while one is running, so
                    // a dialog that the click opens would never be answered.
                    f.BeginInvoke((Action)(() => { try { OnDialog(f); } finally { busy.Remove(f); } }));
                }
            };
            timer.Start();
        }

        public bool Answer(Form f, DialogResult inResult)
        {
            var message = f as FormBigMessageDialog;
            if (message == null) return false;
            Messages.Add(message.textBoxMessage.Text);
            (inResult == DialogResult.OK ? message.ButtonOK : message.ButtonCANCEL).PerformClick();
            return true;
        }

        public static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        /// <summary>Raises a mouse event on a control as the mouse itself would.</summary>
        public static void Mouse(Control c, string inEvent)
        {
            typeof(Control).GetMethod(inEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        public void Dispose() => timer.Dispose();
    }

    static class Run
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Run()
        {
            var ui = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>Runs a test's body on the one UI thread that every form of the tests lives on.</summary>
        public static void Sta(Action body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) throw new Exception("UI thread: " + error.Message, error);
        }

        public static void Until(Func<bool> done, int seconds = 120)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Events(int milliseconds = 300)
        {
            var clock = Stopwatch.StartNew();
            Until(() => clock.ElapsedMilliseconds > milliseconds);
        }

        /// <summary>Starts the program as Program.Main does; it may have ended already.</summary>
        public static FormMain Start()
        {
            var fm = new FormMain();
            fm.Show();
            Events();
            return fm;
        }

        public static bool Ended(FormMain fm) => fm.IsDisposed || !fm.Visible;

        /// <summary>START, then waits until the run is over and the controls are idle again.</summary>
        public static void Measure(FormMain fm, int seconds = 120)
        {
            fm.ButtonSTART.PerformClick();
            Until(() => fm.ButtonSTART.Enabled, seconds);
        }

        /// <summary>An English user starts the program against the coil given, then does the job.</summary>
        public static void AfterStart(Action<FormMain, Ui> job, string coil = "1e-3 5 0") => Run.Sta(() =>
        {
            using (var bench = new Bench())
            using (var ui = new Ui())
            {
                bench.Instrument(coil);
                Run.English();
                FormMain fm = Run.Start();
                job(fm, ui);
                fm.Close();
            }
        });

        /// <summary>
        /// As AfterStart, with one measurement of five degauss pulses and the other settings as
        /// <paramref name="settings"/> leaves them before the job.
        /// </summary>
        public static void AfterARun(Action<FormMain, Ui> job, string coil = "1e-3 5 0", Action<FormMain> settings = null) => AfterStart((fm, ui) =>
        {
            fm.ComboBoxDegaussNum.SelectedIndex = 0;
            settings?.Invoke(fm);
            Run.Measure(fm);
            job(fm, ui);
        }, coil);

        public static void Ini(string inKey, string inValue)
        {
            new CIniFile.CLASS_IniFile().SetString("SETTING", inKey, inValue);
        }

        /// <summary>An English user whose INI already names COM1.</summary>
        public static void English()
        {
            Ini("LANGAGE", "ENGLISH");
            Ini("COMMPORTNO", "1");
        }
    }
}
