namespace NorroTor
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.SettingsTabControl = new System.Windows.Forms.TabControl();
            this.userSettingsTabPage = new System.Windows.Forms.TabPage();
            this.penSettingsTabPage = new System.Windows.Forms.TabPage();
            this.generalSettingsTabPage = new System.Windows.Forms.TabPage();
            this.serverTextBoxLabel = new System.Windows.Forms.Label();
            this.serverTextBox = new System.Windows.Forms.TextBox();
            this.usernameTextBoxLabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.passwordTextBoxLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.proxyHostTextBoxLabel = new System.Windows.Forms.Label();
            this.proxyHostTextBox = new System.Windows.Forms.TextBox();
            this.proxyPortNumericUpDownLabel = new System.Windows.Forms.Label();
            this.proxyPortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.proxyUsernameTextBoxLabel = new System.Windows.Forms.Label();
            this.proxyUsernameTextBox = new System.Windows.Forms.TextBox();
            this.proxyPasswordTextBoxLabel = new System.Windows.Forms.Label();
            this.proxyPasswordTextBox = new System.Windows.Forms.TextBox();
            this.connectionStatusLabel = new System.Windows.Forms.Label();
            this.testConnectionButton = new System.Windows.Forms.Button();
            this.logoutButton = new System.Windows.Forms.Button();
            this.pensListBox = new System.Windows.Forms.ListBox();
            this.penPasswordLabel = new System.Windows.Forms.Label();
            this.penPasswordTextBox = new System.Windows.Forms.TextBox();
            this.setPenPasswordButton = new System.Windows.Forms.Button();
            this.clearPenPasswordButton = new System.Windows.Forms.Button();
            this.hideWhenMinimizedCheckBox = new System.Windows.Forms.CheckBox();
            this.enablePenDataInboxCheckBox = new System.Windows.Forms.CheckBox();
            this.penDataInboxLabel = new System.Windows.Forms.Label();
            this.penDataInboxTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SettingsTabControl
            // 
            this.SettingsTabControl.Location = new System.Drawing.Point(8, 8);
            this.SettingsTabControl.Size = new System.Drawing.Size(368, 270);
            this.SettingsTabControl.TabIndex = 0;
            this.SettingsTabControl.Name = "SettingsTabControl";
            this.SettingsTabControl.Controls.Add(this.userSettingsTabPage);
            this.SettingsTabControl.Controls.Add(this.penSettingsTabPage);
            this.SettingsTabControl.Controls.Add(this.generalSettingsTabPage);
            // 
            // userSettingsTabPage
            // 
            this.userSettingsTabPage.Text = "User settings";
            this.userSettingsTabPage.UseVisualStyleBackColor = true;
            this.userSettingsTabPage.Name = "userSettingsTabPage";
            this.userSettingsTabPage.Controls.Add(this.serverTextBoxLabel);
            this.userSettingsTabPage.Controls.Add(this.serverTextBox);
            this.userSettingsTabPage.Controls.Add(this.usernameTextBoxLabel);
            this.userSettingsTabPage.Controls.Add(this.usernameTextBox);
            this.userSettingsTabPage.Controls.Add(this.passwordTextBoxLabel);
            this.userSettingsTabPage.Controls.Add(this.passwordTextBox);
            this.userSettingsTabPage.Controls.Add(this.proxyHostTextBoxLabel);
            this.userSettingsTabPage.Controls.Add(this.proxyHostTextBox);
            this.userSettingsTabPage.Controls.Add(this.proxyPortNumericUpDownLabel);
            this.userSettingsTabPage.Controls.Add(this.proxyPortNumericUpDown);
            this.userSettingsTabPage.Controls.Add(this.proxyUsernameTextBoxLabel);
            this.userSettingsTabPage.Controls.Add(this.proxyUsernameTextBox);
            this.userSettingsTabPage.Controls.Add(this.proxyPasswordTextBoxLabel);
            this.userSettingsTabPage.Controls.Add(this.proxyPasswordTextBox);
            this.userSettingsTabPage.Controls.Add(this.connectionStatusLabel);
            this.userSettingsTabPage.Controls.Add(this.testConnectionButton);
            this.userSettingsTabPage.Controls.Add(this.logoutButton);
            // 
            // penSettingsTabPage
            // 
            this.penSettingsTabPage.Text = "Pen settings";
            this.penSettingsTabPage.UseVisualStyleBackColor = true;
            this.penSettingsTabPage.Name = "penSettingsTabPage";
            this.penSettingsTabPage.Controls.Add(this.pensListBox);
            this.penSettingsTabPage.Controls.Add(this.penPasswordLabel);
            this.penSettingsTabPage.Controls.Add(this.penPasswordTextBox);
            this.penSettingsTabPage.Controls.Add(this.setPenPasswordButton);
            this.penSettingsTabPage.Controls.Add(this.clearPenPasswordButton);
            // 
            // generalSettingsTabPage
            // 
            this.generalSettingsTabPage.Text = "General settings";
            this.generalSettingsTabPage.UseVisualStyleBackColor = true;
            this.generalSettingsTabPage.Name = "generalSettingsTabPage";
            this.generalSettingsTabPage.Controls.Add(this.hideWhenMinimizedCheckBox);
            this.generalSettingsTabPage.Controls.Add(this.enablePenDataInboxCheckBox);
            this.generalSettingsTabPage.Controls.Add(this.penDataInboxLabel);
            this.generalSettingsTabPage.Controls.Add(this.penDataInboxTextBox);
            // 
            // serverTextBoxLabel
            // 
            this.serverTextBoxLabel.Location = new System.Drawing.Point(10, 13);
            this.serverTextBoxLabel.Size = new System.Drawing.Size(110, 20);
            this.serverTextBoxLabel.Text = "Server address";
            this.serverTextBoxLabel.Name = "serverTextBoxLabel";
            // 
            // serverTextBox
            // 
            this.serverTextBox.Location = new System.Drawing.Point(125, 10);
            this.serverTextBox.Size = new System.Drawing.Size(220, 20);
            this.serverTextBox.TabIndex = 0;
            this.serverTextBox.Name = "serverTextBox";
            // 
            // usernameTextBoxLabel
            // 
            this.usernameTextBoxLabel.Location = new System.Drawing.Point(10, 39);
            this.usernameTextBoxLabel.Size = new System.Drawing.Size(110, 20);
            this.usernameTextBoxLabel.Text = "User name";
            this.usernameTextBoxLabel.Name = "usernameTextBoxLabel";
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.Location = new System.Drawing.Point(125, 36);
            this.usernameTextBox.Size = new System.Drawing.Size(220, 20);
            this.usernameTextBox.TabIndex = 1;
            this.usernameTextBox.Name = "usernameTextBox";
            // 
            // passwordTextBoxLabel
            // 
            this.passwordTextBoxLabel.Location = new System.Drawing.Point(10, 65);
            this.passwordTextBoxLabel.Size = new System.Drawing.Size(110, 20);
            this.passwordTextBoxLabel.Text = "Password";
            this.passwordTextBoxLabel.Name = "passwordTextBoxLabel";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(125, 62);
            this.passwordTextBox.Size = new System.Drawing.Size(220, 20);
            this.passwordTextBox.TabIndex = 2;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.Name = "passwordTextBox";
            // 
            // proxyHostTextBoxLabel
            // 
            this.proxyHostTextBoxLabel.Location = new System.Drawing.Point(10, 91);
            this.proxyHostTextBoxLabel.Size = new System.Drawing.Size(110, 20);
            this.proxyHostTextBoxLabel.Text = "Proxy host";
            this.proxyHostTextBoxLabel.Name = "proxyHostTextBoxLabel";
            // 
            // proxyHostTextBox
            // 
            this.proxyHostTextBox.Location = new System.Drawing.Point(125, 88);
            this.proxyHostTextBox.Size = new System.Drawing.Size(220, 20);
            this.proxyHostTextBox.TabIndex = 3;
            this.proxyHostTextBox.Name = "proxyHostTextBox";
            // 
            // proxyPortNumericUpDownLabel
            // 
            this.proxyPortNumericUpDownLabel.Location = new System.Drawing.Point(10, 117);
            this.proxyPortNumericUpDownLabel.Size = new System.Drawing.Size(110, 20);
            this.proxyPortNumericUpDownLabel.Text = "Proxy port";
            this.proxyPortNumericUpDownLabel.Name = "proxyPortNumericUpDownLabel";
            // 
            // proxyPortNumericUpDown
            // 
            this.proxyPortNumericUpDown.Location = new System.Drawing.Point(125, 114);
            this.proxyPortNumericUpDown.Size = new System.Drawing.Size(220, 20);
            this.proxyPortNumericUpDown.TabIndex = 4;
            this.proxyPortNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.proxyPortNumericUpDown.Name = "proxyPortNumericUpDown";
            // 
            // proxyUsernameTextBoxLabel
            // 
            this.proxyUsernameTextBoxLabel.Location = new System.Drawing.Point(10, 143);
            this.proxyUsernameTextBoxLabel.Size = new System.Drawing.Size(110, 20);
            this.proxyUsernameTextBoxLabel.Text = "Proxy user name";
            this.proxyUsernameTextBoxLabel.Name = "proxyUsernameTextBoxLabel";
            // 
            // proxyUsernameTextBox
            // 
            this.proxyUsernameTextBox.Location = new System.Drawing.Point(125, 140);
            this.proxyUsernameTextBox.Size = new System.Drawing.Size(220, 20);
            this.proxyUsernameTextBox.TabIndex = 5;
            this.proxyUsernameTextBox.Name = "proxyUsernameTextBox";
            // 
            // proxyPasswordTextBoxLabel
            // 
            this.proxyPasswordTextBoxLabel.Location = new System.Drawing.Point(10, 169);
            this.proxyPasswordTextBoxLabel.Size = new System.Drawing.Size(110, 20);
            this.proxyPasswordTextBoxLabel.Text = "Proxy password";
            this.proxyPasswordTextBoxLabel.Name = "proxyPasswordTextBoxLabel";
            // 
            // proxyPasswordTextBox
            // 
            this.proxyPasswordTextBox.Location = new System.Drawing.Point(125, 166);
            this.proxyPasswordTextBox.Size = new System.Drawing.Size(220, 20);
            this.proxyPasswordTextBox.TabIndex = 6;
            this.proxyPasswordTextBox.UseSystemPasswordChar = true;
            this.proxyPasswordTextBox.Name = "proxyPasswordTextBox";
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.Location = new System.Drawing.Point(10, 194);
            this.connectionStatusLabel.Size = new System.Drawing.Size(335, 20);
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            // 
            // testConnectionButton
            // 
            this.testConnectionButton.Location = new System.Drawing.Point(10, 215);
            this.testConnectionButton.Size = new System.Drawing.Size(110, 23);
            this.testConnectionButton.TabIndex = 7;
            this.testConnectionButton.Text = "Test connection";
            this.testConnectionButton.Click += new System.EventHandler(this.testConnectionButton_Click);
            this.testConnectionButton.Name = "testConnectionButton";
            // 
            // logoutButton
            // 
            this.logoutButton.Location = new System.Drawing.Point(270, 215);
            this.logoutButton.Size = new System.Drawing.Size(75, 23);
            this.logoutButton.TabIndex = 8;
            this.logoutButton.Text = "Log out";
            this.logoutButton.Click += new System.EventHandler(this.logoutButton_Click);
            this.logoutButton.Name = "logoutButton";
            // 
            // pensListBox
            // 
            this.pensListBox.Location = new System.Drawing.Point(10, 10);
            this.pensListBox.Size = new System.Drawing.Size(335, 134);
            this.pensListBox.TabIndex = 0;
            this.pensListBox.SelectedIndexChanged += new System.EventHandler(this.pensListBox_SelectedIndexChanged);
            this.pensListBox.Name = "pensListBox";
            // 
            // penPasswordLabel
            // 
            this.penPasswordLabel.Location = new System.Drawing.Point(10, 155);
            this.penPasswordLabel.Size = new System.Drawing.Size(110, 20);
            this.penPasswordLabel.Text = "Pen password";
            this.penPasswordLabel.Name = "penPasswordLabel";
            // 
            // penPasswordTextBox
            // 
            this.penPasswordTextBox.Location = new System.Drawing.Point(125, 152);
            this.penPasswordTextBox.Size = new System.Drawing.Size(220, 20);
            this.penPasswordTextBox.TabIndex = 1;
            this.penPasswordTextBox.UseSystemPasswordChar = true;
            this.penPasswordTextBox.Name = "penPasswordTextBox";
            // 
            // setPenPasswordButton
            // 
            this.setPenPasswordButton.Location = new System.Drawing.Point(189, 180);
            this.setPenPasswordButton.Size = new System.Drawing.Size(75, 23);
            this.setPenPasswordButton.TabIndex = 2;
            this.setPenPasswordButton.Text = "Set";
            this.setPenPasswordButton.Click += new System.EventHandler(this.setPenPasswordButton_Click);
            this.setPenPasswordButton.Name = "setPenPasswordButton";
            // 
            // clearPenPasswordButton
            // 
            this.clearPenPasswordButton.Location = new System.Drawing.Point(270, 180);
            this.clearPenPasswordButton.Size = new System.Drawing.Size(75, 23);
            this.clearPenPasswordButton.TabIndex = 3;
            this.clearPenPasswordButton.Text = "Clear";
            this.clearPenPasswordButton.Click += new System.EventHandler(this.clearPenPasswordButton_Click);
            this.clearPenPasswordButton.Name = "clearPenPasswordButton";
            // 
            // hideWhenMinimizedCheckBox
            // 
            this.hideWhenMinimizedCheckBox.Location = new System.Drawing.Point(10, 10);
            this.hideWhenMinimizedCheckBox.Size = new System.Drawing.Size(335, 20);
            this.hideWhenMinimizedCheckBox.TabIndex = 0;
            this.hideWhenMinimizedCheckBox.Text = "Hide when minimized";
            this.hideWhenMinimizedCheckBox.Name = "hideWhenMinimizedCheckBox";
            // 
            // enablePenDataInboxCheckBox
            // 
            this.enablePenDataInboxCheckBox.Location = new System.Drawing.Point(10, 36);
            this.enablePenDataInboxCheckBox.Size = new System.Drawing.Size(335, 20);
            this.enablePenDataInboxCheckBox.TabIndex = 1;
            this.enablePenDataInboxCheckBox.Text = "Read pen files put into the inbox folder";
            this.enablePenDataInboxCheckBox.Name = "enablePenDataInboxCheckBox";
            // 
            // penDataInboxLabel
            // 
            this.penDataInboxLabel.Location = new System.Drawing.Point(10, 65);
            this.penDataInboxLabel.Size = new System.Drawing.Size(110, 20);
            this.penDataInboxLabel.Text = "Inbox folder";
            this.penDataInboxLabel.Name = "penDataInboxLabel";
            // 
            // penDataInboxTextBox
            // 
            this.penDataInboxTextBox.Location = new System.Drawing.Point(125, 62);
            this.penDataInboxTextBox.Size = new System.Drawing.Size(220, 20);
            this.penDataInboxTextBox.TabIndex = 2;
            this.penDataInboxTextBox.Name = "penDataInboxTextBox";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(220, 286);
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            this.saveButton.Name = "saveButton";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(301, 286);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.saveButton;
            this.CancelButton = this.cancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 318);
            this.Controls.Add(this.SettingsTabControl);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.Text = "Settings";
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.TabControl SettingsTabControl;
        private System.Windows.Forms.TabPage userSettingsTabPage;
        private System.Windows.Forms.TabPage penSettingsTabPage;
        private System.Windows.Forms.TabPage generalSettingsTabPage;
        private System.Windows.Forms.Label serverTextBoxLabel;
        private System.Windows.Forms.TextBox serverTextBox;
        private System.Windows.Forms.Label usernameTextBoxLabel;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.Label passwordTextBoxLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label proxyHostTextBoxLabel;
        private System.Windows.Forms.TextBox proxyHostTextBox;
        private System.Windows.Forms.Label proxyPortNumericUpDownLabel;
        private System.Windows.Forms.NumericUpDown proxyPortNumericUpDown;
        private System.Windows.Forms.Label proxyUsernameTextBoxLabel;
        private System.Windows.Forms.TextBox proxyUsernameTextBox;
        private System.Windows.Forms.Label proxyPasswordTextBoxLabel;
        private System.Windows.Forms.TextBox proxyPasswordTextBox;
        private System.Windows.Forms.Label connectionStatusLabel;
        private System.Windows.Forms.Button testConnectionButton;
        private System.Windows.Forms.Button logoutButton;
        private System.Windows.Forms.ListBox pensListBox;
        private System.Windows.Forms.Label penPasswordLabel;
        private System.Windows.Forms.TextBox penPasswordTextBox;
        private System.Windows.Forms.Button setPenPasswordButton;
        private System.Windows.Forms.Button clearPenPasswordButton;
        private System.Windows.Forms.CheckBox hideWhenMinimizedCheckBox;
        private System.Windows.Forms.CheckBox enablePenDataInboxCheckBox;
        private System.Windows.Forms.Label penDataInboxLabel;
        private System.Windows.Forms.TextBox penDataInboxTextBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
