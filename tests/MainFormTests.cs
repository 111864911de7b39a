using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace CyvoRa.Tests
{
    public class MainFormTests : FormTest
    {
        /// <summary>
        /// Each user's start-with-Windows entries live under this key, and the tests read and
        /// restore the value named CyvoRa.
        /// </summary>
        private const string RunKey = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        [Fact]
        public void Start_ShowsTheStoppedWindowWithLogoAndVersion()
        {
            Open();
            Assert.Equal("● Stopped", Get<Label>("lblStatus").Text);
            Assert.True(Get<Button>("btnStart").Enabled);
            Assert.False(Get<Button>("btnStop").Enabled);
            Assert.Equal("v1.0.0", Get<Label>("appVersion").Text);
            Assert.NotNull(Get<PictureBox>("pictureBoxLogo").BackgroundImage);
        }

        [Fact]
        public void Launch_ShowsThePublicIPInBlue()
        {
            StartStub();
            Open();
            WaitFor(() => Get<Label>("lblCurrentIP").Text == "127.0.0.1");
            Assert.Equal(Color.Blue, Get<Label>("lblCurrentIP").ForeColor);
            Assert.DoesNotContain("Current IP detected", Log);
        }

        [Fact]
        public void SaveSettings_ComeBackAtTheNextLaunch_AndStartWithWindowsFollowsThem()
        {
            // Keeps any existing entry so it can be put back at the end.
            object before = Registry.GetValue(RunKey, "CyvoRa", null);
            Open();
            // The padding checks that saving trims the token.
            Get<TextBox>("txtUpdateToken").Text = "  kept-token ";
            Get<NumericUpDown>("numInterval").Value = 15;
            Get<CheckBox>("chkAutoStart").Checked = true;
            Get<CheckBox>("chkMinimizeToTray").Checked = false;
            Get<CheckBox>("chkStartMinimized").Checked = true;
            Get<CheckBox>("chkDebugMode").Checked = true;
            Click("btnSaveSettings");
            Assert.Contains("Settings saved successfully", Log);
            // Turning on auto-start writes the executable path under the Run key.
            Assert.Equal(Application.ExecutablePath, Registry.GetValue(RunKey, "CyvoRa", null));

            // Reload drops the cached values, so the second form reads what Save stored.
            Properties.Settings.Default.Reload();
            Open();
            Assert.Equal("kept-token", Get<TextBox>("txtUpdateToken").Text);
            Assert.Equal(15, Get<NumericUpDown>("numInterval").Value);
            Assert.True(Get<CheckBox>("chkAutoStart").Checked);
            Assert.False(Get<CheckBox>("chkMinimizeToTray").Checked);
            Assert.True(Get<CheckBox>("chkStartMinimized").Checked);
            Assert.True(Get<CheckBox>("chkDebugMode").Checked);

            Get<CheckBox>("chkAutoStart").Checked = false;
            Click("btnSaveSettings");
            // Saving with auto-start off removes the entry instead of leaving it in place.
            Assert.Null(Registry.GetValue(RunKey, "CyvoRa", null));
            if (before != null)
            {
                Registry.SetValue(RunKey, "CyvoRa", before);
            }
        }

        [Fact]
        public void StartUpdates_UpdatesAMovedRecord_AndLeavesAMatchingOneAlone()
        {
            // Each argument maps a token to the IP the server holds for it.
            StartStub("moved=192.0.2.1", "same=127.0.0.1");
            Open();
            // Waits for the IP lookup made at launch, so the check compares against a known
            // address.
            WaitFor(() => Get<Label>("lblCurrentIP").Text == "127.0.0.1");
            Get<TextBox>("txtUpdateToken").Text = "moved";
            Click("btnStart");
            Assert.Equal("● Running", Get<Label>("lblStatus").Text);
            Assert.False(Get<Button>("btnStart").Enabled);
            Assert.True(Get<Button>("btnStop").Enabled);
            // The stored IP differs from the detected one, so one update is expected.
            WaitFor(() => Log.Contains("✓ DNS updated successfully: 127.0.0.1"));
            Assert.Contains("Stored DNS IP (from server): 192.0.2.1", Log);
            Assert.Contains("Initial IP mismatch detected", Log);
            Assert.Equal(Color.Green, Get<Label>("lblCurrentIP").ForeColor);

            // The token whose record already matches must not trigger an update.
            Open();
            Get<TextBox>("txtUpdateToken").Text = "same";
            Click("btnStart");
            WaitFor(() => Log.Contains("DNS already up to date."));
            Assert.DoesNotContain("Updating DNS", Log);
        }

        [Fact]
        public void StartUpdates_WithABlankToken_WarnsAndStaysStopped()
        {
            Open();
            Get<TextBox>("txtUpdateToken").Text = "   ";
            string warning = null;
            // The message box blocks the click. This Windows Forms timer still ticks inside the
            // box's own message loop and closes it, so the test can go on.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Configuration Required");
                if (box != null)
                {
                    warning = box.Text;
                    closer.Stop();
                    box.Close();
                }
            };
            closer.Start();
            Click("btnStart");
            // Stays null if the box never appeared.
            Assert.Equal("Configuration Required", warning);
            Assert.Equal("● Stopped", Get<Label>("lblStatus").Text);
            Assert.DoesNotContain("Update service started", Log);
        }

        [Fact]
        public void Timer_RunsTheCheckAgainAfterTheInterval()
        {
            StartStub("same=127.0.0.1");
            Open();
            Get<TextBox>("txtUpdateToken").Text = "same";
            // The second check must arrive within 75 seconds of the first with the interval at 1.
            Get<NumericUpDown>("numInterval").Value = 1;
            Click("btnStart");
            WaitFor(() => Count("DNS already up to date.") == 1);
            WaitFor(() => Count("DNS already up to date.") == 2, 75);
            // Every timed check asks the server for the stored IP again, not just the first one.
            Assert.Equal(2, Count("Stored DNS IP (from server)"));
        }

        [Fact]
        public void StopUpdates_StopsTheChecks()
        {
            StartStub("same=127.0.0.1");
            Open();
            Get<TextBox>("txtUpdateToken").Text = "same";
            Get<NumericUpDown>("numInterval").Value = 1;
            Click("btnStart");
            WaitFor(() => Log.Contains("DNS already up to date."));
            Click("btnStop");
            Assert.Equal("● Stopped", Get<Label>("lblStatus").Text);
            Assert.True(Get<Button>("btnStart").Enabled);
            Assert.Contains("Update service stopped", Log);
            // Stopped while the first check still waits on the service.
            Click("btnStart");
            Click("btnStop");
            // The check already in flight still finishes and logs; stopping only prevents the
            // later ones.
            WaitFor(() => Count("DNS already up to date.") == 2);
            // A timer left running would add a third line during this wait.
            Pump(() => false, 70);
            Assert.Equal(2, Count("DNS already up to date."));
        }

        [Fact]
        public void UpdateNow_SendsAnUpdateEvenWhenTheRecordMatches()
        {
            StartStub("same=127.0.0.1");
            Open();
            Get<TextBox>("txtUpdateToken").Text = "same";
            // Update Now skips the stored-IP lookup and sends the update anyway.
            Click("btnUpdateNow");
            WaitFor(() => Log.Contains("✓ DNS updated successfully: 127.0.0.1"));
            Assert.Contains("Forcing DNS update...", Log);
            Assert.DoesNotContain("Stored DNS IP", Log);
        }

        [Fact]
        public void Failures_AreLogged_AndTheCheckGoesOn()
        {
            StartStub("known=127.0.0.1");
            Open();
            // A token the server does not know makes both the lookup and the update fail.
            Get<TextBox>("txtUpdateToken").Text = "unknown";
            Click("btnStart");
            WaitFor(() => Log.Contains("✗ Update failed: Invalid token"));
            Assert.Contains("Could not retrieve stored DNS IP from server.", Log);

            // With the server gone, the request fails at the connection and logs a network error
            // instead of a server reply.
            StopStub();
            Click("btnUpdateNow");
            WaitFor(() => Log.Contains("✗ Network error"));

            // A new form has no server to ask, so it cannot detect its IP at launch.
            Open();
            WaitFor(() => Log.Contains("Error getting IP"));
            Assert.Equal("Not detected", Get<Label>("lblCurrentIP").Text);
        }

        [Fact]
        public void DebugMode_ShowsTheDebugLinesOnlyWhenOn()
        {
            StartStub("same=127.0.0.1");
            // This is set before Open because the form reads its settings when it starts.
            Properties.Settings.Default.DebugMode = true;
            Open();
            WaitFor(() => Log.Contains("Current IP detected: 127.0.0.1"));
            Get<TextBox>("txtUpdateToken").Text = "same";
            Click("btnUpdateNow");
            WaitFor(() => Log.Contains("✓ DNS updated successfully"));
            Assert.Contains("API URL: " + ConfigurationManager.AppSettings["ApiUrl"], Log);
            // Only the token's length is logged, which is 4 for "same".
            Assert.Contains("Token length: 4", Log);
            Assert.Contains("Response status: 200 OK", Log);
            Assert.Contains("Response body: {", Log);

            // Unchecking takes effect at once, without saving.
            Get<CheckBox>("chkDebugMode").Checked = false;
            Click("btnClearLog");
            Click("btnUpdateNow");
            WaitFor(() => Log.Contains("✓ DNS updated successfully"));
            Assert.DoesNotContain("Token length", Log);
            Assert.DoesNotContain("Response", Log);
        }

        [Fact]
        public void AutoStart_StartsUpdatesAtLaunch()
        {
            StartStub("same=127.0.0.1");
            Properties.Settings.Default.UpdateToken = "same";
            Properties.Settings.Default.AutoStart = true;
            Open();
            // This is checked straight after Open, before any message pumping, so auto-start must
            // already have run.
            Assert.Equal("● Running", Get<Label>("lblStatus").Text);
            WaitFor(() => Log.Contains("DNS already up to date."));
            Assert.Contains("Update service started", Log);
        }

        [Fact]
        public void Tray_CloseHidesTheWindow_AndStartMinimizedStartsHidden()
        {
            Open();
            Form.Close();
            // With minimize-to-tray on by default, closing hides and minimizes the window and does
            // not dispose it.
            WaitFor(() => !Form.Visible);
            Assert.False(Form.IsDisposed);
            Assert.Equal(FormWindowState.Minimized, Form.WindowState);

            Properties.Settings.Default.StartMinimized = true;
            Open();
            // The window is hidden straight after Show when start-minimized is set.
            Assert.False(Form.Visible);
        }

        [Fact]
        public void ShowHideToken_FlipsTheMask_AndClearLogEmptiesTheLog()
        {
            Open();
            Click("btnShowHideToken");
            Assert.False(Get<TextBox>("txtUpdateToken").UseSystemPasswordChar);
            Assert.Equal("Hide", Get<Button>("btnShowHideToken").Text);
            Click("btnShowHideToken");
            Assert.True(Get<TextBox>("txtUpdateToken").UseSystemPasswordChar);
            Assert.Equal("Show", Get<Button>("btnShowHideToken").Text);

            // The log gets text at launch, and waiting for it means clearing has something to
            // remove.
            WaitFor(() => Log.Length > 0);
            Click("btnClearLog");
            Assert.Equal("", Log);
        }
    }
}
