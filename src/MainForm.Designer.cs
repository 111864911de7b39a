using System.Drawing;
using System.Windows.Forms;

namespace CyvoRa
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pictureBoxLogo;

        private System.Windows.Forms.GroupBox groupBoxConfig;
        private System.Windows.Forms.Button btnSaveSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUpdateToken;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numInterval;

        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCurrentIP;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox txtLog;
        private System.Windows.Forms.Button btnClearLog;

        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkMinimizeToTray;
        private System.Windows.Forms.CheckBox chkStartMinimized;

        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnUpdateNow;
        private System.Windows.Forms.Button btnShowHideToken;
        private CheckBox chkDebugMode;
        private Label appVersion;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            panelHeader = new Panel();
            lblTitle = new Label();
            pictureBoxLogo = new PictureBox();
            groupBoxConfig = new GroupBox();
            btnShowHideToken = new Button();
            label3 = new Label();
            numInterval = new NumericUpDown();
            label2 = new Label();
            txtUpdateToken = new TextBox();
            btnSaveSettings = new Button();
            groupBoxStatus = new GroupBox();
            btnClearLog = new Button();
            txtLog = new RichTextBox();
            label5 = new Label();
            lblCurrentIP = new Label();
            label4 = new Label();
            lblStatus = new Label();
            groupBoxOptions = new GroupBox();
            chkDebugMode = new CheckBox();
            chkStartMinimized = new CheckBox();
            chkMinimizeToTray = new CheckBox();
            chkAutoStart = new CheckBox();
            panelButtons = new Panel();
            appVersion = new Label();
            btnUpdateNow = new Button();
            btnStop = new Button();
            btnStart = new Button();
            panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogo).BeginInit();
            groupBoxConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numInterval).BeginInit();
            groupBoxStatus.SuspendLayout();
            groupBoxOptions.SuspendLayout();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(0, 102, 204);
            panelHeader.Controls.Add(lblTitle);
            panelHeader.Controls.Add(pictureBoxLogo);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(700, 80);
            panelHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Segoe UI", 20F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(80, 20);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(298, 37);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "GalraRen Update Client";
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.BackgroundImage = (Image)resources.GetObject("pictureBoxLogo.BackgroundImage");
            pictureBoxLogo.BackgroundImageLayout = ImageLayout.Stretch;
            pictureBoxLogo.Location = new Point(12, 8);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(67, 65);
            pictureBoxLogo.TabIndex = 0;
            pictureBoxLogo.TabStop = false;
            // 
            // groupBoxConfig
            // 
            groupBoxConfig.Controls.Add(btnShowHideToken);
            groupBoxConfig.Controls.Add(label3);
            groupBoxConfig.Controls.Add(numInterval);
            groupBoxConfig.Controls.Add(label2);
            groupBoxConfig.Controls.Add(txtUpdateToken);
            groupBoxConfig.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            groupBoxConfig.Location = new Point(12, 95);
            groupBoxConfig.Name = "groupBoxConfig";
            groupBoxConfig.Size = new Size(676, 101);
            groupBoxConfig.TabIndex = 1;
            groupBoxConfig.TabStop = false;
            groupBoxConfig.Text = "Configuration";
            // 
            // btnShowHideToken
            // 
            btnShowHideToken.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            btnShowHideToken.Location = new Point(590, 29);
            btnShowHideToken.Name = "btnShowHideToken";
            btnShowHideToken.Size = new Size(70, 23);
            btnShowHideToken.TabIndex = 7;
            btnShowHideToken.Text = "Show";
            btnShowHideToken.UseVisualStyleBackColor = true;
            btnShowHideToken.Click += btnShowHideToken_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            label3.Location = new Point(15, 61);
            label3.Name = "label3";
            label3.Size = new Size(139, 15);
            label3.TabIndex = 6;
            label3.Text = "Check Interval (minutes):";
            // 
            // numInterval
            // 
            numInterval.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            numInterval.Location = new Point(162, 59);
            numInterval.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            numInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numInterval.Name = "numInterval";
            numInterval.Size = new Size(100, 23);
            numInterval.TabIndex = 5;
            numInterval.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            label2.Location = new Point(15, 32);
            label2.Name = "label2";
            label2.Size = new Size(82, 15);
            label2.TabIndex = 4;
            label2.Text = "Update Token:";
            // 
            // txtUpdateToken
            // 
            txtUpdateToken.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            txtUpdateToken.Location = new Point(162, 29);
            txtUpdateToken.Name = "txtUpdateToken";
            txtUpdateToken.Size = new Size(422, 23);
            txtUpdateToken.TabIndex = 3;
            txtUpdateToken.UseSystemPasswordChar = true;
            // 
            // btnSaveSettings
            // 
            btnSaveSettings.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnSaveSettings.Location = new Point(540, 83);
            btnSaveSettings.Name = "btnSaveSettings";
            btnSaveSettings.Size = new Size(120, 30);
            btnSaveSettings.TabIndex = 0;
            btnSaveSettings.Text = "💾 Save Settings";
            btnSaveSettings.UseVisualStyleBackColor = true;
            btnSaveSettings.Click += btnSaveSettings_Click;
            // 
            // groupBoxStatus
            // 
            groupBoxStatus.Controls.Add(btnClearLog);
            groupBoxStatus.Controls.Add(txtLog);
            groupBoxStatus.Controls.Add(label5);
            groupBoxStatus.Controls.Add(lblCurrentIP);
            groupBoxStatus.Controls.Add(label4);
            groupBoxStatus.Controls.Add(lblStatus);
            groupBoxStatus.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            groupBoxStatus.Location = new Point(12, 345);
            groupBoxStatus.Name = "groupBoxStatus";
            groupBoxStatus.Size = new Size(676, 260);
            groupBoxStatus.TabIndex = 2;
            groupBoxStatus.TabStop = false;
            groupBoxStatus.Text = "Status && Activity Log";
            // 
            // btnClearLog
            // 
            btnClearLog.Font = new Font("Segoe UI", 8F);
            btnClearLog.Location = new Point(590, 55);
            btnClearLog.Name = "btnClearLog";
            btnClearLog.Size = new Size(70, 23);
            btnClearLog.TabIndex = 5;
            btnClearLog.Text = "Clear Log";
            btnClearLog.UseVisualStyleBackColor = true;
            btnClearLog.Click += btnClearLog_Click;
            // 
            // txtLog
            // 
            txtLog.BackColor = Color.Black;
            txtLog.Font = new Font("Consolas", 9F);
            txtLog.ForeColor = Color.White;
            txtLog.Location = new Point(15, 84);
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.Size = new Size(645, 160);
            txtLog.TabIndex = 4;
            txtLog.Text = "";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            label5.Location = new Point(15, 61);
            label5.Name = "label5";
            label5.Size = new Size(73, 15);
            label5.TabIndex = 3;
            label5.Text = "Activity Log:";
            // 
            // lblCurrentIP
            // 
            lblCurrentIP.AutoSize = true;
            lblCurrentIP.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            lblCurrentIP.ForeColor = Color.Gray;
            lblCurrentIP.Location = new Point(94, 38);
            lblCurrentIP.Name = "lblCurrentIP";
            lblCurrentIP.Size = new Size(82, 15);
            lblCurrentIP.TabIndex = 2;
            lblCurrentIP.Text = "Not detected";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            label4.Location = new Point(15, 38);
            label4.Name = "label4";
            label4.Size = new Size(63, 15);
            label4.TabIndex = 1;
            label4.Text = "Current IP:";
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblStatus.ForeColor = Color.Red;
            lblStatus.Location = new Point(15, 19);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(78, 19);
            lblStatus.TabIndex = 0;
            lblStatus.Text = "● Stopped";
            // 
            // groupBoxOptions
            // 
            groupBoxOptions.Controls.Add(chkDebugMode);
            groupBoxOptions.Controls.Add(chkStartMinimized);
            groupBoxOptions.Controls.Add(chkMinimizeToTray);
            groupBoxOptions.Controls.Add(chkAutoStart);
            groupBoxOptions.Controls.Add(btnSaveSettings);
            groupBoxOptions.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            groupBoxOptions.Location = new Point(12, 202);
            groupBoxOptions.Name = "groupBoxOptions";
            groupBoxOptions.Size = new Size(676, 128);
            groupBoxOptions.TabIndex = 3;
            groupBoxOptions.TabStop = false;
            groupBoxOptions.Text = "Options";
            // 
            // chkDebugMode
            // 
            chkDebugMode.AutoSize = true;
            chkDebugMode.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            chkDebugMode.Location = new Point(211, 58);
            chkDebugMode.Name = "chkDebugMode";
            chkDebugMode.Size = new Size(133, 19);
            chkDebugMode.TabIndex = 3;
            chkDebugMode.Text = "Enable Debug Mode";
            chkDebugMode.UseVisualStyleBackColor = true;
            // 
            // chkStartMinimized
            // 
            chkStartMinimized.AutoSize = true;
            chkStartMinimized.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            chkStartMinimized.Location = new Point(18, 58);
            chkStartMinimized.Name = "chkStartMinimized";
            chkStartMinimized.Size = new Size(109, 19);
            chkStartMinimized.TabIndex = 2;
            chkStartMinimized.Text = "Start minimized";
            chkStartMinimized.UseVisualStyleBackColor = true;
            // 
            // chkMinimizeToTray
            // 
            chkMinimizeToTray.AutoSize = true;
            chkMinimizeToTray.Checked = true;
            chkMinimizeToTray.CheckState = CheckState.Checked;
            chkMinimizeToTray.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            chkMinimizeToTray.Location = new Point(211, 25);
            chkMinimizeToTray.Name = "chkMinimizeToTray";
            chkMinimizeToTray.Size = new Size(152, 19);
            chkMinimizeToTray.TabIndex = 1;
            chkMinimizeToTray.Text = "Minimize to system tray";
            chkMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // chkAutoStart
            // 
            chkAutoStart.AutoSize = true;
            chkAutoStart.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            chkAutoStart.Location = new Point(18, 25);
            chkAutoStart.Name = "chkAutoStart";
            chkAutoStart.Size = new Size(128, 19);
            chkAutoStart.TabIndex = 0;
            chkAutoStart.Text = "Start with Windows";
            chkAutoStart.UseVisualStyleBackColor = true;
            // 
            // panelButtons
            // 
            panelButtons.BackColor = Color.FromArgb(240, 240, 240);
            panelButtons.Controls.Add(appVersion);
            panelButtons.Controls.Add(btnUpdateNow);
            panelButtons.Controls.Add(btnStop);
            panelButtons.Controls.Add(btnStart);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 615);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(700, 60);
            panelButtons.TabIndex = 4;
            // 
            // appVersion
            // 
            appVersion.Location = new Point(575, 30);
            appVersion.Name = "appVersion";
            appVersion.Size = new Size(116, 23);
            appVersion.TabIndex = 3;
            appVersion.Text = "version";
            appVersion.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnUpdateNow
            // 
            btnUpdateNow.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnUpdateNow.Location = new Point(305, 12);
            btnUpdateNow.Name = "btnUpdateNow";
            btnUpdateNow.Size = new Size(135, 38);
            btnUpdateNow.TabIndex = 2;
            btnUpdateNow.Text = "🔄 Update Now";
            btnUpdateNow.UseVisualStyleBackColor = true;
            btnUpdateNow.Click += btnUpdateNow_Click;
            // 
            // btnStop
            // 
            btnStop.Enabled = false;
            btnStop.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnStop.Location = new Point(155, 12);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(135, 38);
            btnStop.TabIndex = 1;
            btnStop.Text = "⏸ Stop Updates";
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += btnStop_Click;
            // 
            // btnStart
            // 
            btnStart.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnStart.Location = new Point(12, 12);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(135, 38);
            btnStart.TabIndex = 0;
            btnStart.Text = "▶ Start Updates";
            btnStart.UseVisualStyleBackColor = true;
            btnStart.Click += btnStart_Click;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(700, 675);
            Controls.Add(panelButtons);
            Controls.Add(groupBoxOptions);
            Controls.Add(groupBoxStatus);
            Controls.Add(groupBoxConfig);
            Controls.Add(panelHeader);
            Font = new Font("Segoe UI", 9F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "GalraRen Update Client";
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            Resize += MainForm_Resize;
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogo).EndInit();
            groupBoxConfig.ResumeLayout(false);
            groupBoxConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numInterval).EndInit();
            groupBoxStatus.ResumeLayout(false);
            groupBoxStatus.PerformLayout();
            groupBoxOptions.ResumeLayout(false);
            groupBoxOptions.PerformLayout();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
