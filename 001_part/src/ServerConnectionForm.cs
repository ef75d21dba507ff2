/*
 * Dialog that collects a server name and a Windows or SQL login for one of two server slots and
 * connects through SqlHelpers.OpenConnections. The constructor fills the combo box from a
 * ';'-separated recent-servers setting. It prefills fields from the slot's current server, or from
 * saved settings when there is none. A successful connect saves the server, auth mode, login and
 * recent list to MySettings and sets DialogResult to OK. The remove link edits the list in memory
 * only, so removals are saved only by a later successful connect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SQLDog.Global;

public sealed class ServerConnectionForm : Form
{
    // Fields
    private int serverSlot;
    private IContainer components;
    private Label serverLabel;
    private GroupBox loginGroupBox;
    private Label passwordLabel;
    private Label loginLabel;
    private TextBox loginTextBox;
    private TextBox passwordTextBox;
    private GroupBox authenticationGroupBox;
    private RadioButton sqlAuthRadioButton;
    private RadioButton windowsAuthRadioButton;
    private Button cancelButton;
    private Panel buttonPanel;
    private ComboBox serverComboBox;
    private LinkLabel removeServerLinkLabel;
    private Button connectButton;
    /// <summary>
    /// In-memory copy of the recent-servers setting, kept in step with the combo box items.
    /// </summary>
    private List<string> recentServers = new List<string>();

    // Methods
    public ServerConnectionForm(int serverSlot)
    {
        this.InitializeComponent();
        this.serverSlot = serverSlot;
        this.loginGroupBox.Enabled = false;
        Microsoft.SqlServer.Management.Smo.Server server;
        // Slot 1 uses the primary server, and any other value uses the secondary one.
        if (serverSlot == 1)
        {
            server = SqlHelpers.GetPrimaryServer();
        }
        else
        {
            server = SqlHelpers.GetSecondaryServer();
        }
        string history = Convert.ToString(MySettings.GetValue(ResourceStrings.aek(902691774), string.Empty, typeof(string)));
        foreach (string entry in history.Split(new char[] { ';' }))
        {
            // Blank entries are skipped, so an empty setting adds no items.
            if (entry.Trim() != string.Empty)
            {
                this.recentServers.Add(entry);
                this.serverComboBox.Items.Add(entry);
            }
        }
        // Casting to object forces a reference null check, bypassing any overloaded == on the
        // server type.
        if ((object) server != null)
        {
            this.serverComboBox.Text = server.ConnectionContext.ServerInstance;
            if (server.ConnectionContext.LoginSecure)
            {
                this.windowsAuthRadioButton.Checked = true;
            }
            else
            {
                this.loginGroupBox.Enabled = true;
                this.sqlAuthRadioButton.Checked = true;
            }
            this.loginTextBox.Text = server.ConnectionContext.Login;
            this.passwordTextBox.Text = server.ConnectionContext.Password;
        }
        else
        {
            // With no current server, the saved login is loaded only when the saved mode is not
            // Windows auth.
            this.serverComboBox.Text = Convert.ToString(MySettings.GetValue(ResourceStrings.aek(902691747), ResourceStrings.aek(902691780), typeof(string)));
            if (Convert.ToBoolean(MySettings.GetValue(ResourceStrings.aek(902691826), ResourceStrings.aek(902663178), typeof(bool))))
            {
                this.windowsAuthRadioButton.Checked = true;
            }
            else
            {
                this.loginGroupBox.Enabled = true;
                this.sqlAuthRadioButton.Checked = true;
                this.loginTextBox.Text = Convert.ToString(MySettings.GetValue(ResourceStrings.aek(902691604), ResourceStrings.aek(902691780), typeof(string)));
            }
        }
        this.Activated += new EventHandler(this.ServerConnectionForm_Activated);
    }

    private void ServerConnectionForm_Activated(object sender, EventArgs e)
    {
        // Each activation marks the splash as finished and processes pending messages so the
        // dialog comes to the front.
        DisplayDefaults.SplashDone = true;
        this.Activate();
        Application.DoEvents();
    }

    private void connectButton_Click(object sender, EventArgs e)
    {
        // SQL auth with a blank login stops here with a message and makes no connection attempt.
        if (this.sqlAuthRadioButton.Checked && (this.loginTextBox.Text.Trim() == string.Empty))
        {
            SqlHelpers.ShowInfo(ResourceStrings.aek(902691639));
            return;
        }
        this.Cursor = Cursors.WaitCursor;
        if (SqlHelpers.OpenConnections(this.serverComboBox.Text.Trim(), this.loginTextBox.Text, this.passwordTextBox.Text, this.windowsAuthRadioButton.Checked, this.serverSlot))
        {
            MySettings.SetValue(ResourceStrings.aek(902691747), this.serverComboBox.Text.Trim());
            // The password is never written to settings. Under Windows auth the saved login is
            // left unchanged.
            if (this.windowsAuthRadioButton.Checked)
            {
                MySettings.SetValue(ResourceStrings.aek(902691826), ResourceStrings.aek(902663178));
            }
            else
            {
                MySettings.SetValue(ResourceStrings.aek(902691826), ResourceStrings.aek(902663296));
                MySettings.SetValue(ResourceStrings.aek(902691604), this.loginTextBox.Text);
            }
            // Duplicates are checked against the trimmed text, case-sensitively.
            if (!this.recentServers.Contains(this.serverComboBox.Text.Trim()))
            {
                this.recentServers.Add(this.serverComboBox.Text.Trim());
            }
            StringBuilder builder = new StringBuilder();
            foreach (string serverName in this.recentServers)
            {
                builder.Append(serverName);
                builder.Append(ResourceStrings.aek(902662479));
            }
            if (this.recentServers.Count > 0)
            {
                MySettings.SetValue(ResourceStrings.aek(902691774), builder.Remove(builder.Length - 1, 1).ToString());
            }
            else
            {
                MySettings.SetValue(ResourceStrings.aek(902691774), string.Empty);
            }
            // Setting DialogResult closes the modal dialog. When the connection fails, the dialog
            // stays open for another try.
            this.DialogResult = DialogResult.OK;
        }
        this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Switching to Windows auth clears the login and password, so earlier SQL credentials do not
    /// stay in the fields.
    /// </summary>
    private void windowsAuthRadioButton_Click(object sender, EventArgs e)
    {
        this.loginGroupBox.Enabled = false;
        this.loginTextBox.Text = string.Empty;
        this.passwordTextBox.Text = string.Empty;
    }

    private void sqlAuthRadioButton_Click(object sender, EventArgs e)
    {
        this.loginGroupBox.Enabled = true;
    }

    /// <summary>
    /// Removes by trimmed text. A name that is not in the list leaves everything unchanged.
    /// </summary>
    private void removeServerLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        if (this.recentServers.Contains(this.serverComboBox.Text.Trim()))
        {
            this.recentServers.Remove(this.serverComboBox.Text.Trim());
            this.serverComboBox.Items.Remove(this.serverComboBox.Text.Trim());
            this.serverComboBox.Text = string.Empty;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The zero-size cancelButton is the form's CancelButton, so Escape closes the dialog with
    /// Cancel. connectButton is the AcceptButton, so Enter connects.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ServerConnectionForm));
        this.serverLabel = new Label();
        this.loginGroupBox = new GroupBox();
        this.passwordLabel = new Label();
        this.loginLabel = new Label();
        this.loginTextBox = new TextBox();
        this.passwordTextBox = new TextBox();
        this.authenticationGroupBox = new GroupBox();
        this.sqlAuthRadioButton = new RadioButton();
        this.windowsAuthRadioButton = new RadioButton();
        this.cancelButton = new Button();
        this.buttonPanel = new Panel();
        this.connectButton = new Button();
        this.serverComboBox = new ComboBox();
        this.removeServerLinkLabel = new LinkLabel();
        this.loginGroupBox.SuspendLayout();
        this.authenticationGroupBox.SuspendLayout();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        // serverLabel
        this.serverLabel.AutoSize = true;
        this.serverLabel.Font = new Font(ResourceStrings.aek(902663260), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        this.serverLabel.ForeColor = SystemColors.ControlText;
        this.serverLabel.Location = new Point(12, 12);
        this.serverLabel.Name = ResourceStrings.aek(902662365);
        this.serverLabel.Size = new Size(106, 13);
        this.serverLabel.TabIndex = 25;
        this.serverLabel.Text = ResourceStrings.aek(902691679);
        // loginGroupBox
        this.loginGroupBox.Controls.Add(this.passwordLabel);
        this.loginGroupBox.Controls.Add(this.loginLabel);
        this.loginGroupBox.Controls.Add(this.loginTextBox);
        this.loginGroupBox.Controls.Add(this.passwordTextBox);
        this.loginGroupBox.Location = new Point(15, 147);
        this.loginGroupBox.Name = ResourceStrings.aek(902691705);
        this.loginGroupBox.Size = new Size(222, 75);
        this.loginGroupBox.TabIndex = 24;
        this.loginGroupBox.TabStop = false;
        this.loginGroupBox.Text = ResourceStrings.aek(902691680);
        // passwordLabel
        this.passwordLabel.AutoSize = true;
        this.passwordLabel.Font = new Font(ResourceStrings.aek(902663260), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        this.passwordLabel.Location = new Point(15, 46);
        this.passwordLabel.Name = ResourceStrings.aek(902663842);
        this.passwordLabel.Size = new Size(53, 13);
        this.passwordLabel.TabIndex = 21;
        this.passwordLabel.Text = ResourceStrings.aek(902689940);
        // loginLabel
        this.loginLabel.AutoSize = true;
        this.loginLabel.Font = new Font(ResourceStrings.aek(902663260), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        this.loginLabel.Location = new Point(15, 22);
        this.loginLabel.Name = ResourceStrings.aek(902667726);
        this.loginLabel.Size = new Size(55, 13);
        this.loginLabel.TabIndex = 20;
        this.loginLabel.Text = ResourceStrings.aek(902689923);
        // loginTextBox
        this.loginTextBox.Location = new Point(76, 19);
        this.loginTextBox.Name = ResourceStrings.aek(902689970);
        this.loginTextBox.Size = new Size(129, 20);
        this.loginTextBox.TabIndex = 9;
        // passwordTextBox
        this.passwordTextBox.Location = new Point(76, 44);
        this.passwordTextBox.Name = ResourceStrings.aek(902689956);
        this.passwordTextBox.PasswordChar = '*';
        this.passwordTextBox.Size = new Size(129, 20);
        this.passwordTextBox.TabIndex = 10;
        // authenticationGroupBox
        this.authenticationGroupBox.Controls.Add(this.sqlAuthRadioButton);
        this.authenticationGroupBox.Controls.Add(this.windowsAuthRadioButton);
        this.authenticationGroupBox.Location = new Point(15, 64);
        this.authenticationGroupBox.Name = ResourceStrings.aek(902690006);
        this.authenticationGroupBox.Size = new Size(222, 75);
        this.authenticationGroupBox.TabIndex = 23;
        this.authenticationGroupBox.TabStop = false;
        this.authenticationGroupBox.Text = ResourceStrings.aek(902689990);
        // sqlAuthRadioButton
        this.sqlAuthRadioButton.AutoSize = true;
        this.sqlAuthRadioButton.Location = new Point(18, 42);
        this.sqlAuthRadioButton.Name = ResourceStrings.aek(902690027);
        this.sqlAuthRadioButton.Size = new Size(80, 17);
        this.sqlAuthRadioButton.TabIndex = 1;
        this.sqlAuthRadioButton.Text = ResourceStrings.aek(902689816);
        this.sqlAuthRadioButton.UseVisualStyleBackColor = true;
        this.sqlAuthRadioButton.Click += new EventHandler(this.sqlAuthRadioButton_Click);
        // windowsAuthRadioButton
        this.windowsAuthRadioButton.AutoSize = true;
        this.windowsAuthRadioButton.Checked = true;
        this.windowsAuthRadioButton.Location = new Point(18, 20);
        this.windowsAuthRadioButton.Name = ResourceStrings.aek(902689801);
        this.windowsAuthRadioButton.Size = new Size(69, 17);
        this.windowsAuthRadioButton.TabIndex = 0;
        this.windowsAuthRadioButton.TabStop = true;
        this.windowsAuthRadioButton.Text = ResourceStrings.aek(902689798);
        this.windowsAuthRadioButton.UseVisualStyleBackColor = true;
        this.windowsAuthRadioButton.Click += new EventHandler(this.windowsAuthRadioButton_Click);
        // cancelButton
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new Point(15, 252);
        this.cancelButton.Name = ResourceStrings.aek(902668746);
        this.cancelButton.Size = new Size(0, 0);
        this.cancelButton.TabIndex = 27;
        this.cancelButton.Text = ResourceStrings.aek(902668742);
        this.cancelButton.UseVisualStyleBackColor = true;
        // buttonPanel
        this.buttonPanel.BackColor = Color.WhiteSmoke;
        this.buttonPanel.Controls.Add(this.connectButton);
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Location = new Point(0, 231);
        this.buttonPanel.Name = ResourceStrings.aek(902662606);
        this.buttonPanel.Size = new Size(250, 47);
        this.buttonPanel.TabIndex = 28;
        // connectButton
        this.connectButton.BackColor = Color.Lavender;
        this.connectButton.Font = new Font(ResourceStrings.aek(902663260), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        this.connectButton.ForeColor = Color.Black;
        this.connectButton.Image = ImageResources.GetBitmap44();
        this.connectButton.ImageAlign = ContentAlignment.MiddleLeft;
        this.connectButton.Location = new Point(128, 10);
        this.connectButton.Name = ResourceStrings.aek(902669265);
        this.connectButton.Padding = new Padding(3, 0, 0, 0);
        this.connectButton.Size = new Size(110, 25);
        this.connectButton.TabIndex = 45;
        this.connectButton.Text = ResourceStrings.aek(902689844);
        this.connectButton.UseVisualStyleBackColor = false;
        this.connectButton.Click += new EventHandler(this.connectButton_Click);
        // serverComboBox
        this.serverComboBox.FormattingEnabled = true;
        this.serverComboBox.Location = new Point(15, 28);
        this.serverComboBox.Name = ResourceStrings.aek(902689826);
        this.serverComboBox.Size = new Size(222, 21);
        this.serverComboBox.TabIndex = 29;
        // removeServerLinkLabel
        this.removeServerLinkLabel.AutoSize = true;
        this.removeServerLinkLabel.Location = new Point(191, 49);
        this.removeServerLinkLabel.Name = ResourceStrings.aek(902663700);
        this.removeServerLinkLabel.Size = new Size(47, 13);
        this.removeServerLinkLabel.TabIndex = 30;
        this.removeServerLinkLabel.TabStop = true;
        this.removeServerLinkLabel.Text = ResourceStrings.aek(902689876);
        this.removeServerLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.removeServerLinkLabel_LinkClicked);
        // ServerConnectionForm
        this.AcceptButton = this.connectButton;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.WhiteSmoke;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(250, 278);
        this.Controls.Add(this.removeServerLinkLabel);
        this.Controls.Add(this.serverComboBox);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.serverLabel);
        this.Controls.Add(this.loginGroupBox);
        this.Controls.Add(this.authenticationGroupBox);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Icon = (Icon) resources.GetObject(ResourceStrings.aek(902662637));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = ResourceStrings.aek(902689857);
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = ResourceStrings.aek(902689910);
        this.loginGroupBox.ResumeLayout(false);
        this.loginGroupBox.PerformLayout();
        this.authenticationGroupBox.ResumeLayout(false);
        this.authenticationGroupBox.PerformLayout();
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
