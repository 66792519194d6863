/*
 * Shared base for the UI fixtures: every test starts with no save files, language 0 and the static
 * options cleared, then gets a shown MainForm; teardown stops its alarm timer, hides the tray
 * icon, disposes every open form and deletes the saves again. Private fields and protected Control
 * methods are reached through reflection. Modal dialogs are handled by a WinForms timer armed
 * before the call that shows them, which ticks inside the dialog's own message loop. Helper server
 * processes are started from stubs/ and used once their port answers.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using WindowsFormsApplication1;

namespace ElvoVo.Tests
{
    // What the tests share: the running MainForm, clicks, private fields, modal forms, stand-in servers.
    public class ElvoVoFixture
    {
        protected MainForm mainForm;
        /// <summary>
        /// The folder where the tests place and delete options.cfg, calendar.cal and the event_*.ev
        /// files.
        /// </summary>
        protected static readonly string startupPath = Application.StartupPath;
        /// <summary>
        /// Parent of the test binaries' folder, holding bin/ and stubs/.
        /// </summary>
        public static readonly string top = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        [SetUp]
        public void StartElvoVo()
        {
            // Saves are removed and the statics cleared before MainForm is built, because the
            // statics outlive each MainForm instance.
            RemoveSaves();
            MainForm.ChangeLanguage(0);
            MainForm.autorun = MainForm.shiftMod = MainForm.alarmSoundOnly = false;
            MainForm.scKey = Keys.None;
            mainForm = Start();
        }

        [TearDown]
        public void StopElvoVo()
        {
            Stop();
            RemoveSaves();
        }

        protected MainForm Start()
        {
            MainForm form = new MainForm();
            form.Show();
            // Pumping messages once lets the form's load and show handlers run before a test
            // touches it.
            Application.DoEvents();
            return form;
        }

        protected void Stop()
        {
            // The alarm timer stops and the tray icon hides first; forms are disposed from the
            // last index down because each Dispose removes that form from OpenForms.
            Get<System.Windows.Forms.Timer>(mainForm, "alarmTimer").Enabled = false;
            mainForm.trayIcon.Visible = false;
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--) Application.OpenForms[i].Dispose();
            mainForm.Dispose();
        }

        protected MainForm Restart()
        {
            Stop();
            return mainForm = Start();
        }

        static void RemoveSaves()
        {
            // File.Delete does not throw for a missing file, so any save may be absent.
            foreach (string name in new[] { "options.cfg", "calendar.cal" })
                File.Delete(Path.Combine(startupPath, name));
            foreach (string file in Directory.GetFiles(startupPath, "event_*.ev")) File.Delete(file);
        }

        protected static T Get<T>(object o, string name)
        {
            // GetField with NonPublic does not return private fields declared in base classes, so
            // each type up the chain is searched in turn; a name found nowhere throws
            // MissingFieldException.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        protected static void Click(Control control)
        {
            // OnClick is protected, so reflection raises the Click event directly, without mouse
            // input.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        // Opens a form through its item in the tray menu and returns it.
        protected T OpenFromMenu<T>(string item) where T : Form
        {
            // PerformClick opens the form, and one pass of DoEvents lets it appear in OpenForms;
            // the first open form of type T is returned.
            Get<ToolStripMenuItem>(mainForm, item).PerformClick();
            Application.DoEvents();
            foreach (Form form in Application.OpenForms)
                if (form is T) return (T)form;
            throw new AssertionException(typeof(T).Name + " did not open");
        }

        // Acts on a form of type T once it shows, inside the modal loop of the ShowDialog that opens it.
        protected static IDisposable OnForm<T>(Action<T> act) where T : Form
        {
            // Every 100 ms the timer looks for a visible form of type T; it stops before calling
            // act, so a dialog opened inside act is not handled twice. Disposing the returned
            // timer at the end of the using stops it even when no form appeared.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible)
                    {
                        timer.Stop();
                        act((T)form);
                        return;
                    }
            };
            timer.Start();
            return timer;
        }

        protected static Color Pixel(Image image)
        {
            // Images are compared by their top-left pixel, because equal pictures are distinct
            // objects.
            return ((Bitmap)image).GetPixel(0, 0);
        }

        // A stand-in of stubs/ on 127.0.0.1, ready once its port answers.
        public static Process StartStub(string name, string args, int port)
        {
            // The port is polled up to 100 times, 100 ms apart, about ten seconds; if it never
            // answers the process is killed and the test fails.
            Process stub = Process.Start(new ProcessStartInfo(Path.Combine(top, "stubs/" + name), args) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return stub; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            stub.Kill();
            throw new AssertionException(name + " did not start");
        }

        protected static void WaitFor(Func<bool> condition, int seconds)
        {
            // Messages are pumped every 100 ms until the condition holds or seconds times ten
            // rounds pass; a timeout does not fail, so the caller's assert decides.
            for (int i = 0; i < seconds * 10 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }
    }
}
