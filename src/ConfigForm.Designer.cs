namespace _001_SQLBK
{
    partial class ConfigForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.textBox_Server = new System.Windows.Forms.TextBox();
            this.label_ServerName = new System.Windows.Forms.Label();
            this.textBox_Instance = new System.Windows.Forms.TextBox();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.textBox_OutputPath = new System.Windows.Forms.TextBox();
            this.textBox_AwsKeyPublic = new System.Windows.Forms.TextBox();
            this.textBox_AwsKeySecret = new System.Windows.Forms.TextBox();
            this.textBox_AwsKeyBucket = new System.Windows.Forms.TextBox();
            this.checkBox_BackupAll = new System.Windows.Forms.CheckBox();
            this.checkedListBox_Databases = new System.Windows.Forms.CheckedListBox();
            this.button_Save = new System.Windows.Forms.Button();
            this.label_InstanceName = new System.Windows.Forms.Label();
            this.label_SQLServer_User = new System.Windows.Forms.Label();
            this.labelSQLPassword = new System.Windows.Forms.Label();
            this.label_OutputPath = new System.Windows.Forms.Label();
            this.button_Search = new System.Windows.Forms.Button();
            this.button_TestConnection = new System.Windows.Forms.Button();
            this.buttonSelectDataBases = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_ChangePassword = new System.Windows.Forms.Label();
            this.tabControl_Settings = new System.Windows.Forms.TabControl();
            this.tabPageSQLServer = new System.Windows.Forms.TabPage();
            this.tabPageService = new System.Windows.Forms.TabPage();
            this.maskedTextBoxTimeInterval = new System.Windows.Forms.MaskedTextBox();
            this.label_TimeInterval = new System.Windows.Forms.Label();
            this.label_FirstRun = new System.Windows.Forms.Label();
            this.dateTimePickerFirstRun = new System.Windows.Forms.DateTimePicker();
            this.tabPageAzure = new System.Windows.Forms.TabPage();
            this.textBoxAzureContainerName = new System.Windows.Forms.TextBox();
            this.textBoxAzureConnectionString = new System.Windows.Forms.TextBox();
            this.label_AzureConnectionString = new System.Windows.Forms.Label();
            this.label_AzureContainerName = new System.Windows.Forms.Label();
            this.checkBoxAzureEnabled = new System.Windows.Forms.CheckBox();
            this.tabControl_Settings.SuspendLayout();
            this.tabPageSQLServer.SuspendLayout();
            this.tabPageService.SuspendLayout();
            this.tabPageAzure.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Server
            // 
            this.textBox_Server.Location = new System.Drawing.Point(24, 34);
            this.textBox_Server.Name = "textBox_Server";
            this.textBox_Server.Size = new System.Drawing.Size(277, 20);
            this.textBox_Server.TabIndex = 0;
            // 
            // label_ServerName
            // 
            this.label_ServerName.AutoSize = true;
            this.label_ServerName.Location = new System.Drawing.Point(21, 18);
            this.label_ServerName.Name = "label_ServerName";
            this.label_ServerName.Size = new System.Drawing.Size(69, 13);
            this.label_ServerName.TabIndex = 1;
            this.label_ServerName.Text = "Server Name";
            // 
            // textBox_Instance
            // 
            this.textBox_Instance.Location = new System.Drawing.Point(24, 82);
            this.textBox_Instance.Name = "textBox_Instance";
            this.textBox_Instance.Size = new System.Drawing.Size(277, 20);
            this.textBox_Instance.TabIndex = 2;
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.Location = new System.Drawing.Point(24, 124);
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(277, 20);
            this.textBox_UserName.TabIndex = 3;
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(24, 172);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.Size = new System.Drawing.Size(277, 20);
            this.textBox_Password.TabIndex = 4;
            // 
            // textBox_OutputPath
            // 
            this.textBox_OutputPath.Location = new System.Drawing.Point(24, 261);
            this.textBox_OutputPath.Name = "textBox_OutputPath";
            this.textBox_OutputPath.Size = new System.Drawing.Size(372, 20);
            this.textBox_OutputPath.TabIndex = 5;
            // 
            // textBox_AwsKeyPublic
            // 
            this.textBox_AwsKeyPublic.Location = new System.Drawing.Point(697, 34);
            this.textBox_AwsKeyPublic.Name = "textBox_AwsKeyPublic";
            this.textBox_AwsKeyPublic.Size = new System.Drawing.Size(100, 20);
            this.textBox_AwsKeyPublic.TabIndex = 6;
            this.textBox_AwsKeyPublic.Visible = false;
            // 
            // textBox_AwsKeySecret
            // 
            this.textBox_AwsKeySecret.Location = new System.Drawing.Point(697, 82);
            this.textBox_AwsKeySecret.Name = "textBox_AwsKeySecret";
            this.textBox_AwsKeySecret.Size = new System.Drawing.Size(100, 20);
            this.textBox_AwsKeySecret.TabIndex = 7;
            this.textBox_AwsKeySecret.Visible = false;
            // 
            // textBox_AwsKeyBucket
            // 
            this.textBox_AwsKeyBucket.Location = new System.Drawing.Point(697, 135);
            this.textBox_AwsKeyBucket.Name = "textBox_AwsKeyBucket";
            this.textBox_AwsKeyBucket.Size = new System.Drawing.Size(100, 20);
            this.textBox_AwsKeyBucket.TabIndex = 8;
            this.textBox_AwsKeyBucket.Visible = false;
            // 
            // checkBox_BackupAll
            // 
            this.checkBox_BackupAll.AutoSize = true;
            this.checkBox_BackupAll.Location = new System.Drawing.Point(21, 306);
            this.checkBox_BackupAll.Name = "checkBox_BackupAll";
            this.checkBox_BackupAll.Size = new System.Drawing.Size(82, 17);
            this.checkBox_BackupAll.TabIndex = 9;
            this.checkBox_BackupAll.Text = "Back Up All";
            this.checkBox_BackupAll.UseVisualStyleBackColor = true;
            this.checkBox_BackupAll.CheckedChanged += new System.EventHandler(this.checkBox_BackupAll_CheckedChanged);
            // 
            // checkedListBox_Databases
            // 
            this.checkedListBox_Databases.FormattingEnabled = true;
            this.checkedListBox_Databases.Location = new System.Drawing.Point(18, 329);
            this.checkedListBox_Databases.Name = "checkedListBox_Databases";
            this.checkedListBox_Databases.Size = new System.Drawing.Size(280, 124);
            this.checkedListBox_Databases.TabIndex = 10;
            this.checkedListBox_Databases.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_Databases_ItemCheck);
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(737, 506);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(75, 23);
            this.button_Save.TabIndex = 11;
            this.button_Save.Text = "Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // label_InstanceName
            // 
            this.label_InstanceName.AutoSize = true;
            this.label_InstanceName.Location = new System.Drawing.Point(21, 66);
            this.label_InstanceName.Name = "label_InstanceName";
            this.label_InstanceName.Size = new System.Drawing.Size(79, 13);
            this.label_InstanceName.TabIndex = 12;
            this.label_InstanceName.Text = "Instance Name";
            // 
            // label_SQLServer_User
            // 
            this.label_SQLServer_User.AutoSize = true;
            this.label_SQLServer_User.Location = new System.Drawing.Point(21, 108);
            this.label_SQLServer_User.Name = "label_SQLServer_User";
            this.label_SQLServer_User.Size = new System.Drawing.Size(87, 13);
            this.label_SQLServer_User.TabIndex = 13;
            this.label_SQLServer_User.Text = "SQL Server User";
            // 
            // labelSQLPassword
            // 
            this.labelSQLPassword.AutoSize = true;
            this.labelSQLPassword.Location = new System.Drawing.Point(21, 156);
            this.labelSQLPassword.Name = "labelSQLPassword";
            this.labelSQLPassword.Size = new System.Drawing.Size(111, 13);
            this.labelSQLPassword.TabIndex = 14;
            this.labelSQLPassword.Text = "SQL Server Password";
            // 
            // label_OutputPath
            // 
            this.label_OutputPath.AutoSize = true;
            this.label_OutputPath.Location = new System.Drawing.Point(21, 245);
            this.label_OutputPath.Name = "label_OutputPath";
            this.label_OutputPath.Size = new System.Drawing.Size(64, 13);
            this.label_OutputPath.TabIndex = 15;
            this.label_OutputPath.Text = "Output Path";
            // 
            // button_Search
            // 
            this.button_Search.Location = new System.Drawing.Point(402, 259);
            this.button_Search.Name = "button_Search";
            this.button_Search.Size = new System.Drawing.Size(75, 23);
            this.button_Search.TabIndex = 16;
            this.button_Search.Text = "Search";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // button_TestConnection
            // 
            this.button_TestConnection.Location = new System.Drawing.Point(24, 203);
            this.button_TestConnection.Name = "button_TestConnection";
            this.button_TestConnection.Size = new System.Drawing.Size(95, 23);
            this.button_TestConnection.TabIndex = 17;
            this.button_TestConnection.Text = "Test Connection";
            this.button_TestConnection.UseVisualStyleBackColor = true;
            this.button_TestConnection.Click += new System.EventHandler(this.button_TestConnection_Click);
            // 
            // buttonSelectDataBases
            // 
            this.buttonSelectDataBases.Location = new System.Drawing.Point(304, 430);
            this.buttonSelectDataBases.Name = "buttonSelectDataBases";
            this.buttonSelectDataBases.Size = new System.Drawing.Size(103, 23);
            this.buttonSelectDataBases.TabIndex = 18;
            this.buttonSelectDataBases.Text = "Control Databases";
            this.buttonSelectDataBases.UseVisualStyleBackColor = true;
            this.buttonSelectDataBases.Click += new System.EventHandler(this.buttonSelectDataBases_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(656, 506);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 19;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // label_ChangePassword
            // 
            this.label_ChangePassword.AutoSize = true;
            this.label_ChangePassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_ChangePassword.ForeColor = System.Drawing.Color.Red;
            this.label_ChangePassword.Location = new System.Drawing.Point(307, 179);
            this.label_ChangePassword.Name = "label_ChangePassword";
            this.label_ChangePassword.Size = new System.Drawing.Size(93, 13);
            this.label_ChangePassword.TabIndex = 20;
            this.label_ChangePassword.Text = "Change Password";
            this.label_ChangePassword.Click += new System.EventHandler(this.label_ChangePassword_Click);
            // 
            // tabControl_Settings
            // 
            this.tabControl_Settings.Controls.Add(this.tabPageSQLServer);
            this.tabControl_Settings.Controls.Add(this.tabPageAzure);
            this.tabControl_Settings.Controls.Add(this.tabPageService);
            this.tabControl_Settings.Location = new System.Drawing.Point(2, 2);
            this.tabControl_Settings.Name = "tabControl_Settings";
            this.tabControl_Settings.SelectedIndex = 0;
            this.tabControl_Settings.Size = new System.Drawing.Size(821, 498);
            this.tabControl_Settings.TabIndex = 21;
            // 
            // tabPageSQLServer
            // 
            this.tabPageSQLServer.Controls.Add(this.label_ServerName);
            this.tabPageSQLServer.Controls.Add(this.label_ChangePassword);
            this.tabPageSQLServer.Controls.Add(this.textBox_Server);
            this.tabPageSQLServer.Controls.Add(this.textBox_Instance);
            this.tabPageSQLServer.Controls.Add(this.buttonSelectDataBases);
            this.tabPageSQLServer.Controls.Add(this.textBox_UserName);
            this.tabPageSQLServer.Controls.Add(this.button_TestConnection);
            this.tabPageSQLServer.Controls.Add(this.textBox_Password);
            this.tabPageSQLServer.Controls.Add(this.button_Search);
            this.tabPageSQLServer.Controls.Add(this.textBox_OutputPath);
            this.tabPageSQLServer.Controls.Add(this.label_OutputPath);
            this.tabPageSQLServer.Controls.Add(this.textBox_AwsKeyPublic);
            this.tabPageSQLServer.Controls.Add(this.labelSQLPassword);
            this.tabPageSQLServer.Controls.Add(this.textBox_AwsKeySecret);
            this.tabPageSQLServer.Controls.Add(this.label_SQLServer_User);
            this.tabPageSQLServer.Controls.Add(this.textBox_AwsKeyBucket);
            this.tabPageSQLServer.Controls.Add(this.label_InstanceName);
            this.tabPageSQLServer.Controls.Add(this.checkBox_BackupAll);
            this.tabPageSQLServer.Controls.Add(this.checkedListBox_Databases);
            this.tabPageSQLServer.Location = new System.Drawing.Point(4, 22);
            this.tabPageSQLServer.Name = "tabPageSQLServer";
            this.tabPageSQLServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSQLServer.Size = new System.Drawing.Size(813, 472);
            this.tabPageSQLServer.TabIndex = 0;
            this.tabPageSQLServer.Text = "SQL Server";
            this.tabPageSQLServer.UseVisualStyleBackColor = true;
            // 
            // tabPageService
            // 
            this.tabPageService.Controls.Add(this.maskedTextBoxTimeInterval);
            this.tabPageService.Controls.Add(this.label_TimeInterval);
            this.tabPageService.Controls.Add(this.label_FirstRun);
            this.tabPageService.Controls.Add(this.dateTimePickerFirstRun);
            this.tabPageService.Location = new System.Drawing.Point(4, 22);
            this.tabPageService.Name = "tabPageService";
            this.tabPageService.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageService.Size = new System.Drawing.Size(813, 472);
            this.tabPageService.TabIndex = 1;
            this.tabPageService.Text = "Service";
            this.tabPageService.UseVisualStyleBackColor = true;
            // 
            // maskedTextBoxTimeInterval
            // 
            this.maskedTextBoxTimeInterval.Location = new System.Drawing.Point(148, 76);
            this.maskedTextBoxTimeInterval.Mask = "00:00";
            this.maskedTextBoxTimeInterval.Name = "maskedTextBoxTimeInterval";
            this.maskedTextBoxTimeInterval.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxTimeInterval.TabIndex = 3;
            this.maskedTextBoxTimeInterval.ValidatingType = typeof(System.DateTime);
            // 
            // label_TimeInterval
            // 
            this.label_TimeInterval.AutoSize = true;
            this.label_TimeInterval.Location = new System.Drawing.Point(18, 79);
            this.label_TimeInterval.Name = "label_TimeInterval";
            this.label_TimeInterval.Size = new System.Drawing.Size(68, 13);
            this.label_TimeInterval.TabIndex = 2;
            this.label_TimeInterval.Text = "Time Interval";
            // 
            // label_FirstRun
            // 
            this.label_FirstRun.AutoSize = true;
            this.label_FirstRun.Location = new System.Drawing.Point(18, 30);
            this.label_FirstRun.Name = "label_FirstRun";
            this.label_FirstRun.Size = new System.Drawing.Size(49, 13);
            this.label_FirstRun.TabIndex = 1;
            this.label_FirstRun.Text = "First Run";
            // 
            // dateTimePickerFirstRun
            // 
            this.dateTimePickerFirstRun.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerFirstRun.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerFirstRun.Location = new System.Drawing.Point(148, 23);
            this.dateTimePickerFirstRun.Name = "dateTimePickerFirstRun";
            this.dateTimePickerFirstRun.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerFirstRun.TabIndex = 0;
            // 
            // tabPageAzure
            // 
            this.tabPageAzure.Controls.Add(this.checkBoxAzureEnabled);
            this.tabPageAzure.Controls.Add(this.label_AzureContainerName);
            this.tabPageAzure.Controls.Add(this.label_AzureConnectionString);
            this.tabPageAzure.Controls.Add(this.textBoxAzureContainerName);
            this.tabPageAzure.Controls.Add(this.textBoxAzureConnectionString);
            this.tabPageAzure.Location = new System.Drawing.Point(4, 22);
            this.tabPageAzure.Name = "tabPageAzure";
            this.tabPageAzure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAzure.Size = new System.Drawing.Size(813, 472);
            this.tabPageAzure.TabIndex = 2;
            this.tabPageAzure.Text = "Azure";
            this.tabPageAzure.UseVisualStyleBackColor = true;
            // 
            // textBoxAzureContainerName
            // 
            this.textBoxAzureContainerName.Location = new System.Drawing.Point(9, 97);
            this.textBoxAzureContainerName.Name = "textBoxAzureContainerName";
            this.textBoxAzureContainerName.Size = new System.Drawing.Size(797, 20);
            this.textBoxAzureContainerName.TabIndex = 24;
            // 
            // textBoxAzureConnectionString
            // 
            this.textBoxAzureConnectionString.Location = new System.Drawing.Point(6, 42);
            this.textBoxAzureConnectionString.Name = "textBoxAzureConnectionString";
            this.textBoxAzureConnectionString.Size = new System.Drawing.Size(800, 20);
            this.textBoxAzureConnectionString.TabIndex = 23;
            // 
            // label_AzureConnectionString
            // 
            this.label_AzureConnectionString.AutoSize = true;
            this.label_AzureConnectionString.Location = new System.Drawing.Point(6, 26);
            this.label_AzureConnectionString.Name = "label_AzureConnectionString";
            this.label_AzureConnectionString.Size = new System.Drawing.Size(91, 13);
            this.label_AzureConnectionString.TabIndex = 25;
            this.label_AzureConnectionString.Text = "Connection String";
            // 
            // label_AzureContainerName
            // 
            this.label_AzureContainerName.AutoSize = true;
            this.label_AzureContainerName.Location = new System.Drawing.Point(6, 81);
            this.label_AzureContainerName.Name = "label_AzureContainerName";
            this.label_AzureContainerName.Size = new System.Drawing.Size(83, 13);
            this.label_AzureContainerName.TabIndex = 26;
            this.label_AzureContainerName.Text = "Container Name";
            // 
            // checkBoxAzureEnabled
            // 
            this.checkBoxAzureEnabled.AutoSize = true;
            this.checkBoxAzureEnabled.Location = new System.Drawing.Point(6, 6);
            this.checkBoxAzureEnabled.Name = "checkBoxAzureEnabled";
            this.checkBoxAzureEnabled.Size = new System.Drawing.Size(71, 17);
            this.checkBoxAzureEnabled.TabIndex = 27;
            this.checkBoxAzureEnabled.Text = "Activated";
            this.checkBoxAzureEnabled.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 541);
            this.Controls.Add(this.tabControl_Settings);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Save);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.Text = "Config";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.tabControl_Settings.ResumeLayout(false);
            this.tabPageSQLServer.ResumeLayout(false);
            this.tabPageSQLServer.PerformLayout();
            this.tabPageService.ResumeLayout(false);
            this.tabPageService.PerformLayout();
            this.tabPageAzure.ResumeLayout(false);
            this.tabPageAzure.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBox_Server;
        private System.Windows.Forms.Label label_ServerName;
        private System.Windows.Forms.TextBox textBox_Instance;
        private System.Windows.Forms.TextBox textBox_UserName;
        private System.Windows.Forms.TextBox textBox_Password;
        private System.Windows.Forms.TextBox textBox_OutputPath;
        private System.Windows.Forms.TextBox textBox_AwsKeyPublic;
        private System.Windows.Forms.TextBox textBox_AwsKeySecret;
        private System.Windows.Forms.TextBox textBox_AwsKeyBucket;
        private System.Windows.Forms.CheckBox checkBox_BackupAll;
        private System.Windows.Forms.CheckedListBox checkedListBox_Databases;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Label label_InstanceName;
        private System.Windows.Forms.Label label_SQLServer_User;
        private System.Windows.Forms.Label labelSQLPassword;
        private System.Windows.Forms.Label label_OutputPath;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.Button button_TestConnection;
        private System.Windows.Forms.Button buttonSelectDataBases;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_ChangePassword;
        private System.Windows.Forms.TabControl tabControl_Settings;
        private System.Windows.Forms.TabPage tabPageSQLServer;
        private System.Windows.Forms.TabPage tabPageService;
        private System.Windows.Forms.Label label_FirstRun;
        private System.Windows.Forms.DateTimePicker dateTimePickerFirstRun;
        private System.Windows.Forms.Label label_TimeInterval;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxTimeInterval;
        private System.Windows.Forms.TabPage tabPageAzure;
        private System.Windows.Forms.Label label_AzureContainerName;
        private System.Windows.Forms.Label label_AzureConnectionString;
        private System.Windows.Forms.TextBox textBoxAzureContainerName;
        private System.Windows.Forms.TextBox textBoxAzureConnectionString;
        private System.Windows.Forms.CheckBox checkBoxAzureEnabled;
    }
}
