/*
 * Keeps a dynamic DNS record in step with this machine's public IP address. On start it asks the
 * configured API for the stored IP (action=get), asks the IpCheckUrl service for the current
 * public IP, and calls the API again to update only when the two differ; a repeating timer reruns
 * the same check every numInterval minutes. State shared across these steps is isRunning, which
 * gates the timer, and lastKnownIP, the value compared against. Settings round-trip through
 * Properties.Settings, and the tray icon stands in for the window while it is hidden.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Net.Http;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace CyvoRa
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Raises Elapsed on the UI thread because SynchronizingObject is the form, so handlers may
        /// touch controls directly; with the default AutoReset it repeats until stopped.
        /// </summary>
        private System.Timers.Timer updateTimer;
        private NotifyIcon trayIcon;
        /// <summary>
        /// Set true at the start of StartUpdates and false in StopUpdates; the timer starts only if
        /// this is still true when the initial check finishes.
        /// </summary>
        private bool isRunning = false;
        /// <summary>
        /// Read once when the form is constructed, so editing the config file takes effect only
        /// after a restart.
        /// </summary>
        private string ApiUrl = ConfigurationManager.AppSettings["ApiUrl"];
        private HttpClient httpClient;
        /// <summary>
        /// Holds the server's stored IP or the last IP returned by a successful update; starts
        /// empty, so the first comparison with a non-empty current IP counts as a mismatch when the
        /// stored IP cannot be fetched.
        /// </summary>
        private string lastKnownIP = "";

        public MainForm()
        {
            InitializeComponent();
            // Called only after InitializeComponent, because it reads and writes the designer
            // controls.
            InitializeApp();
        }

        /// <summary>
        /// The order matters: settings load before the AutoStart check reads chkAutoStart, and the
        /// tray icon and timer must exist before StartUpdates and UpdateStatusDisplay use them.
        /// </summary>
        private void InitializeApp()
        {
            appVersion.Text = "v" + Application.ProductVersion;
            httpClient = new HttpClient();
            // Requests taking longer than 30 seconds fail with TaskCanceledException, which the
            // callers' general catch blocks log.
            httpClient.Timeout = TimeSpan.FromSeconds(30);
            httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("GalraRen-Windows-Client/1.0");

            LoadSettings();
            SetupTrayIcon();

            updateTimer = new System.Timers.Timer();
            updateTimer.SynchronizingObject = this;
            updateTimer.Elapsed += UpdateTimer_Elapsed;

            // Async void, so it runs fire-and-forget; the label is filled in later, once the IP
            // service answers.
            DetectCurrentIP();

            if (chkAutoStart.Checked)
            {
                // If the saved token is empty, StartUpdates shows its warning box here, while the
                // form is still being constructed.
                StartUpdates();
            }

            UpdateStatusDisplay();
        }

        /// <summary>
        /// Writes the result only to the label and the debug log; it does not change lastKnownIP
        /// and does not contact the DNS API.
        /// </summary>
        private async void DetectCurrentIP()
        {
            string currentIP = await GetCurrentIP();
            if (!string.IsNullOrEmpty(currentIP))
            {
                lblCurrentIP.Text = currentIP;
                lblCurrentIP.ForeColor = Color.Blue;
                LogMessage($"Current IP detected: {currentIP}", Color.Blue, true);
            }
            else
            {
                lblCurrentIP.Text = "Not detected";
                lblCurrentIP.ForeColor = Color.Gray;
            }
        }

        private void SetupTrayIcon()
        {
            trayIcon = new NotifyIcon();
            trayIcon.Icon = Properties.Resources.galraren_icon_ico;
            trayIcon.Text = "GalraRen Update Client";
            trayIcon.Visible = false;

            ContextMenuStrip contextMenu = new ContextMenuStrip();
            contextMenu.Items.Add("Show", null, TrayIcon_Show);
            // Forces an update through the same path as the Update Now button, whether or not the
            // timer is running.
            contextMenu.Items.Add("Update Now", null, (s, e) => UpdateNow());
            contextMenu.Items.Add("-");
            contextMenu.Items.Add("Exit", null, TrayIcon_Exit);

            trayIcon.ContextMenuStrip = contextMenu;
            trayIcon.DoubleClick += TrayIcon_Show;
        }

        private void LoadSettings()
        {
            txtUpdateToken.Text = Properties.Settings.Default.UpdateToken;
            // Must be within the designer range 1–1440, or assigning Value throws.
            numInterval.Value = Properties.Settings.Default.UpdateInterval;
            chkAutoStart.Checked = Properties.Settings.Default.AutoStart;
            chkMinimizeToTray.Checked = Properties.Settings.Default.MinimizeToTray;
            chkStartMinimized.Checked = Properties.Settings.Default.StartMinimized;
            chkDebugMode.Checked = Properties.Settings.Default.DebugMode;
        }

        private void SaveSettings()
        {
            // Trimmed before storing, so surrounding spaces pasted with the token are not
            // persisted.
            Properties.Settings.Default.UpdateToken = txtUpdateToken.Text.Trim();
            Properties.Settings.Default.UpdateInterval = (int)numInterval.Value;
            Properties.Settings.Default.AutoStart = chkAutoStart.Checked;
            Properties.Settings.Default.MinimizeToTray = chkMinimizeToTray.Checked;
            Properties.Settings.Default.StartMinimized = chkStartMinimized.Checked;
            Properties.Settings.Default.DebugMode = chkDebugMode.Checked;
            // Save comes before SetStartup, so the settings persist even if the registry write
            // throws.
            Properties.Settings.Default.Save();

            SetStartup(chkAutoStart.Checked);
            LogMessage("Settings saved successfully", Color.Green, false);
        }

        private void SetStartup(bool enable)
        {
            // CreateSubKey opens the per-user Run key, creating it if absent; a value there
            // launches the executable at logon.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            if (enable)
            {
                key.SetValue("CyvoRa", Application.ExecutablePath);
            }
            else
            {
                // Passing false makes removal a no-op when no value named CyvoRa exists, so
                // turning auto-start off twice does not throw.
                key.DeleteValue("CyvoRa", false);
            }
            key.Close();
        }

        /// <summary>
        /// Returns the server's old_ip field, or null on an empty token, a non-success status,
        /// success false or missing, unparseable JSON or any exception.
        /// </summary>
        private async Task<string> GetStoredDnsIP()
        {
            try
            {
                string token = txtUpdateToken.Text.Trim();
                if (string.IsNullOrWhiteSpace(token))
                    return null;

                // Use action=get to retrieve stored IP without updating
                string getUrl = $"{ApiUrl}?token={Uri.EscapeDataString(token)}&action=get";
                HttpResponseMessage response = await httpClient.GetAsync(getUrl);
                string responseBody = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    LogMessage($"Failed to get stored IP: {response.StatusCode}", Color.Red, false);
                    return null;
                }

                JObject jsonResponse = JObject.Parse(responseBody);

                if (jsonResponse["success"]?.Value<bool>() == true)
                {
                    return jsonResponse["old_ip"]?.Value<string>();
                }

                return null;
            }
            catch (Exception ex)
            {
                LogMessage($"Error getting stored IP: {ex.Message}", Color.Red, false);
                return null;
            }
        }

        private async Task<string> GetCurrentIP()
        {
            try
            {
                // The setting is read on every call; the service is expected to return the bare
                // address, and Trim strips a trailing newline.
                string response = await httpClient.GetStringAsync(ConfigurationManager.AppSettings["IpCheckUrl"]);
                return response.Trim();
            }
            catch (Exception ex)
            {
                LogMessage($"Error getting IP: {ex.Message}", Color.Red, false);
                return null;
            }
        }

        /// <summary>
        /// The same API URL without action=get asks the server to change the record; the result is
        /// true only when the JSON reply has success true.
        /// </summary>
        private async Task<bool> UpdateDNS()
        {
            try
            {
                string token = txtUpdateToken.Text.Trim();

                if (string.IsNullOrWhiteSpace(token))
                {
                    LogMessage("Update token is empty", Color.Red, false);
                    return false;
                }

                string updateUrl = $"{ApiUrl}?token={Uri.EscapeDataString(token)}";
                // These debug lines show only the token length, never the token itself.
                LogMessage($"API URL: {ApiUrl}", Color.Gray, true);
                LogMessage($"Token length: {token.Length}", Color.Gray, true);

                HttpResponseMessage response = await httpClient.GetAsync(updateUrl);

                LogMessage($"Response status: {(int)response.StatusCode} {response.ReasonPhrase}", Color.Gray, true);

                string responseBody = await response.Content.ReadAsStringAsync();
                LogMessage($"Response body: {responseBody}", Color.Gray, true);

                if (!response.IsSuccessStatusCode)
                {
                    LogMessage($"✗ HTTP {(int)response.StatusCode}: {response.ReasonPhrase}", Color.Red, false);
                    LogMessage($"Server response: {responseBody}", Color.Red, false);
                    return false;
                }

                JObject jsonResponse = JObject.Parse(responseBody);

                if (jsonResponse["success"]?.Value<bool>() == true)
                {
                    string newIp = jsonResponse["new_ip"]?.Value<string>() ?? "Unknown";

                    LogMessage($"✓ DNS updated successfully: {newIp}", Color.Green, false);
                    lblCurrentIP.Text = newIp;
                    lblCurrentIP.ForeColor = Color.Green;
                    // Recording the new IP means a later comparison can skip an update even when
                    // the stored IP could not be fetched.
                    lastKnownIP = newIp;
                    return true;
                }
                else
                {
                    string message = jsonResponse["message"]?.Value<string>() ?? "Unknown error";
                    LogMessage($"✗ Update failed: {message}", Color.Red, false);
                    return false;
                }
            }
            catch (HttpRequestException ex)
            {
                LogMessage($"✗ Network error: {ex.Message}", Color.Red, false);
                if (ex.InnerException != null)
                {
                    LogMessage($"  Inner exception: {ex.InnerException.Message}", Color.Red, false);
                }
                return false;
            }
            catch (Exception ex)
            {
                LogMessage($"✗ Error updating DNS: {ex.Message}", Color.Red, false);
                LogMessage($"  Exception type: {ex.GetType().Name}", Color.Red, false);
                return false;
            }
        }

        /// <summary>
        /// Runs the same check as StartUpdates each interval; with a failed stored-IP lookup it
        /// compares against the previous lastKnownIP instead. If the current IP cannot be fetched,
        /// nothing is updated on this tick.
        /// </summary>
        private async void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Get stored DNS IP from server
            string storedIP = await GetStoredDnsIP();
            if (!string.IsNullOrEmpty(storedIP))
            {
                lastKnownIP = storedIP;
                LogMessage($"Stored DNS IP (from server): {storedIP}", Color.Blue, false);
            }
            else
            {
                LogMessage("Could not retrieve stored DNS IP from server.", Color.Orange, false);
            }

            // Get current IP from internet
            string currentIP = await GetCurrentIP();

            if (!string.IsNullOrEmpty(currentIP))
            {
                lblCurrentIP.Text = currentIP;
                lblCurrentIP.ForeColor = Color.Blue;
                LogMessage($"Current IP: {currentIP}", Color.Blue, false);

                // Compare current IP with stored DNS IP
                if (currentIP != lastKnownIP)
                {
                    LogMessage("Initial IP mismatch detected. Updating DNS...", Color.Blue, false);
                    await UpdateDNS();
                }
                else
                {
                    LogMessage("DNS already up to date.", Color.Green, false);
                }
            }
        }

        /// <summary>
        /// Debug entries are dropped unless Enable Debug Mode is ticked; calls from another thread
        /// are re-posted to the UI thread through Invoke.
        /// </summary>
        private void LogMessage(string message, Color color, bool isDebug = false)
        {
            if (isDebug && !chkDebugMode.Checked)
                return;

            if (txtLog.InvokeRequired)
            {
                txtLog.Invoke(new MethodInvoker(() => LogMessage(message, color, isDebug)));
                return;
            }

            // A 24-hour clock, e.g. 14:05:09; entries carry no date.
            string timestamp = DateTime.Now.ToString("HH:mm:ss");
            string logEntry = $"[{timestamp}] {message}\n";

            // Placing an empty selection at the end makes SelectionColor apply to the text
            // appended next, so each entry keeps its own color.
            txtLog.SelectionStart = txtLog.TextLength;
            txtLog.SelectionLength = 0;
            txtLog.SelectionColor = color;
            txtLog.AppendText(logEntry);
            // Resets the typing color so later text does not inherit this entry's color.
            txtLog.SelectionColor = txtLog.ForeColor;
            txtLog.ScrollToCaret();
        }

        /// <summary>
        /// Keeps Start and Stop mutually exclusive; both branches set the same icon, so only the
        /// tooltip tells running from stopped.
        /// </summary>
        private void UpdateStatusDisplay()
        {
            if (isRunning)
            {
                lblStatus.Text = "● Running";
                lblStatus.ForeColor = Color.Green;
                btnStart.Enabled = false;
                btnStop.Enabled = true;
                trayIcon.Icon = Properties.Resources.galraren_icon_ico;
                trayIcon.Text = "GalraRen - Running";
            }
            else
            {
                lblStatus.Text = "● Stopped";
                lblStatus.ForeColor = Color.Red;
                btnStart.Enabled = true;
                btnStop.Enabled = false;
                trayIcon.Icon = Properties.Resources.galraren_icon_ico;
                trayIcon.Text = "GalraRen - Stopped";
            }
        }

        private async void StartUpdates()
        {
            // Checks the raw text; UpdateDNS trims it, so a token of only spaces is caught here
            // rather than there.
            if (string.IsNullOrWhiteSpace(txtUpdateToken.Text))
            {
                MessageBox.Show("Please enter your update token first.", "Configuration Required",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            isRunning = true;
            UpdateStatusDisplay();
            LogMessage("Update service started", Color.Green, false);

            // Initial check on start
            string storedIP = await GetStoredDnsIP();
            if (!string.IsNullOrEmpty(storedIP))
            {
                lastKnownIP = storedIP;
                LogMessage($"Stored DNS IP (from server): {storedIP}", Color.Blue, false);
            }
            else
            {
                LogMessage("Could not retrieve stored DNS IP from server.", Color.Orange, false);
            }

            string currentIP = await GetCurrentIP();
            if (!string.IsNullOrEmpty(currentIP))
            {
                lblCurrentIP.Text = currentIP;
                lblCurrentIP.ForeColor = Color.Blue;
                LogMessage($"Current IP: {currentIP}", Color.Blue, false);

                if (currentIP != lastKnownIP)
                {
                    LogMessage("Initial IP mismatch detected. Updating DNS...", Color.Blue, false);
                    await UpdateDNS();
                }
                else
                {
                    LogMessage("DNS already up to date.", Color.Green, false);
                }
            }

            // Minutes to milliseconds: the default 120 gives 120 × 60 × 1000 = 7,200,000 ms; the
            // maximum 1440 gives 86,400,000 ms, which fits in an int.
            updateTimer.Interval = (int)numInterval.Value * 60 * 1000;
            // The first Elapsed fires one full interval from now. The check above covers the
            // moment of starting. A Stop clicked during that check leaves the timer off.
            if (isRunning)
                updateTimer.Start();
        }

        private void StopUpdates()
        {
            isRunning = false;
            // Stopping the timer does not cancel a check already awaiting a response; that check
            // still finishes and logs.
            updateTimer.Stop();
            UpdateStatusDisplay();
            LogMessage("Update service stopped", Color.Orange, false);
        }

        /// <summary>
        /// Sends an update without first comparing IPs and without needing the service to be
        /// running.
        /// </summary>
        private async void UpdateNow()
        {
            if (string.IsNullOrWhiteSpace(txtUpdateToken.Text))
            {
                MessageBox.Show("Please enter your update token first.", "Configuration Required",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            LogMessage("Forcing DNS update...", Color.Blue, false);
            await UpdateDNS();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            StartUpdates();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopUpdates();
        }

        private void btnUpdateNow_Click(object sender, EventArgs e)
        {
            UpdateNow();
        }

        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            txtLog.Clear();
        }

        private void btnShowHideToken_Click(object sender, EventArgs e)
        {
            if (txtUpdateToken.UseSystemPasswordChar)
            {
                txtUpdateToken.UseSystemPasswordChar = false;
                btnShowHideToken.Text = "Hide";
            }
            else
            {
                txtUpdateToken.UseSystemPasswordChar = true;
                btnShowHideToken.Text = "Show";
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Only a minimize with the tray option on hides the window; the balloon is requested
            // for 2000 ms.
            if (chkMinimizeToTray.Checked && this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                trayIcon.Visible = true;
                trayIcon.ShowBalloonTip(2000, "GalraRen", "Application minimized to tray", ToolTipIcon.Info);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box then only minimizes, which raises Resize and sends the window to the
            // tray; closes from Application.Exit or Windows shutdown have other reasons and
            // proceed.
            if (chkMinimizeToTray.Checked && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
            }
            else
            {
                StopUpdates();
                // Hiding the icon on exit keeps it from lingering in the notification area.
                trayIcon.Visible = false;
            }
        }

        private void TrayIcon_Show(object sender, EventArgs e)
        {
            // Show comes before restoring WindowState, since a hidden form would not reappear from
            // the state change alone.
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
            trayIcon.Visible = false;
        }

        private void TrayIcon_Exit(object sender, EventArgs e)
        {
            // Application.Exit then raises FormClosing with a non-user reason, so the close is not
            // cancelled.
            StopUpdates();
            trayIcon.Visible = false;
            Application.Exit();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Sends the window to the tray and shows the tray icon whether or not the
            // minimize-to-tray option is on, so the tray menu is the way back.
            if (chkStartMinimized.Checked)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
                trayIcon.Visible = true;
            }
        }
    }
}
