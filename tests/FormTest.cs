using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyvoRa.Tests
{
    /// <summary>
    /// Opens MainForm as Program does, finds its controls by name and pumps the message loop while
    /// its async handlers run. The stand-in of stubs/ runs on the port that App.config names.
    /// Closing puts back the settings that a test changed.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        private readonly List<MainForm> forms = new List<MainForm>();
        private Process stub;

        protected MainForm Form { get; private set; }

        protected string Log
        {
            get { return Get<RichTextBox>("txtLog").Text; }
        }

        protected void StartStub(params string[] tokens)
        {
            int port = new Uri(ConfigurationManager.AppSettings["ApiUrl"]).Port;
            ProcessStartInfo info = new ProcessStartInfo("python3", "galraren_stub.py " + port + " " + string.Join(" ", tokens));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            stub = Process.Start(info);
            stub.StandardOutput.ReadLine();
        }

        protected void StopStub()
        {
            stub.Kill();
            stub.WaitForExit();
        }

        protected void Open()
        {
            // Program creates the form on a thread without a synchronization context; the form
            // installs the WinForms one, so the awaits in MainForm come back to this thread.
            SynchronizationContext.SetSynchronizationContext(null);
            Form = new MainForm();
            forms.Add(Form);
            Form.Show();
        }

        protected T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        protected void Click(string name)
        {
            Get<Button>(name).PerformClick();
        }

        protected int Count(string text)
        {
            return Log.Split('\n').Count(line => line.Contains(text));
        }

        protected bool Pump(Func<bool> until, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        protected void WaitFor(Func<bool> condition, double seconds = 10)
        {
            Assert.True(Pump(condition, seconds), "Timed out. Log:\n" + Log);
        }

        public void Dispose()
        {
            Pump(() => false, 0.5);
            foreach (MainForm form in forms)
            {
                // Without minimize-to-tray, closing stops updates and hides the tray icon.
                ((CheckBox)form.Controls.Find("chkMinimizeToTray", true)[0]).Checked = false;
                form.Close();
            }
            Properties.Settings.Default.Reset();
            if (stub != null && !stub.HasExited)
            {
                StopStub();
            }
        }
    }
}
