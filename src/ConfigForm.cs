/*
 * Edits and saves the backup settings and the service schedule through a three-tab dialog. The
 * constructor loads both records into _settings and _serviceConfig, Load copies them into the
 * controls, and the handlers copy control values back, encrypting the SQL password and Azure
 * connection string with EncryptKey. Database selection stays disabled until a connection
 * succeeds; the list is then filled from the server without tempdb and checked from BackupAll or
 * the saved names. Save writes both records and clears the database choice when the connection
 * test fails.
 */
using RSLink.SQLBK;
using _001_SQLBK.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Windows.Forms;

namespace _001_SQLBK
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Set only by LoadDatabases and null before its first call; both list-building methods
        /// call LoadDatabases just before reading it.
        /// </summary>
        IEnumerable<string> all_Databases;

        private Fun_Encrypter funEncrypter = new Fun_Encrypter();
        private Settings _settings = new Settings();
        private ServiceConfig _serviceConfig = new ServiceConfig();

        private Fun_Settings funSettings = new Fun_Settings();
        private Fun_ServiceConfig funServiceConfig = new Fun_ServiceConfig();
        private Fun_SQLServer funSQLServer = new Fun_SQLServer();

        /// <summary>
        /// Every encrypt and decrypt call on this form passes this same key, so values written to
        /// the settings with one key are read back with it.
        /// </summary>
        private string EncryptKey = "YOUR-32-CHARACTER-ENCRYPTION-KEY";

        /// <summary>
        /// InitializeComponent must run first because HidePassword touches textBox_Password; the
        /// records are loaded here but shown only in Load.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
            HidePassword(true);
            LoadSettings();
            LoadServiceConfig();
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // The database controls start disabled and are enabled only after "Control Databases"
            // or Save connects.
            EnableDatabases(false, null);

            DisplaySettings();
            DisplayServiceConfig();
        }

        private void LoadSettings()
        {
            // When loading fails, _settings keeps the empty instance created with the field.
            if (funSettings.CreateLoad_Settings())
            {
                _settings = funSettings._settings;
            }
        }

        private void LoadServiceConfig()
        {
            if (funServiceConfig.CreateLoad_ServiceConfig())
            {
                _serviceConfig = funServiceConfig._serviceConfig;
            }
        }

        private void DisplayServiceConfig()
        {
            if (_serviceConfig != null )
            {
                dateTimePickerFirstRun.Value = _serviceConfig.FirstRun;
                maskedTextBoxTimeInterval.Text = _serviceConfig.TimeInterval;
            }
        }

        private void DisplaySettings()
        {
            if (_settings != null)
            {
                textBox_Server.Text = _settings.Server;
                textBox_Instance.Text = _settings.Instance;
                textBox_UserName.Text = _settings.Username;
                // The stored password is ciphertext, so it is decrypted for display and
                // re-encrypted by Settings_SetGeneral.
                textBox_Password.Text = funEncrypter.DecryptString_AES(EncryptKey, _settings.Password);

                textBox_OutputPath.Text = _settings.OutputPath;
                textBox_AwsKeyPublic.Text = _settings.AwsKeyPublic;
                textBox_AwsKeySecret.Text = _settings.AwsKeySecret;
                textBox_AwsKeyBucket.Text = _settings.AwsKeyBucket;

                textBoxAzureConnectionString.Text = funEncrypter.DecryptString_AES(EncryptKey, _settings.AzureConnectionString);
                textBoxAzureContainerName.Text = _settings.AzureContainerName;
                checkBoxAzureEnabled.Checked = _settings.AzureEnabled;
            }
        }

        /// <summary>
        /// Runs after a successful connection and refills the boxes from _settings. Setting
        /// checkBox_BackupAll.Checked to a different value raises CheckedChanged, which reloads the
        /// list and rewrites BackupAll and Databases.
        /// </summary>
        private void DisplaySettings_Connected()
        {
            textBox_Server.Text = _settings.Server;
            textBox_Instance.Text = _settings.Instance;
            textBox_UserName.Text = _settings.Username;
            textBox_Password.Text = funEncrypter.DecryptString_AES(EncryptKey, _settings.Password);

            checkBox_BackupAll.Checked = _settings.BackupAll;
            textBox_OutputPath.Text = _settings.OutputPath;
        }

        /// <summary>
        /// Rebuilds the list from the server each time. Example: with BackupAll off, saved names
        /// {"Sales"} and server names {"master","tempdb","Sales"}, the list gets master unchecked
        /// and Sales checked; with BackupAll on, both are checked.
        /// </summary>
        private void compareDatabasesToShow()
        {
            checkedListBox_Databases.Items.Clear();
            LoadDatabases();

            if (!checkBox_BackupAll.Checked)
            {
                foreach (string item in all_Databases)
                {
                    if (item != "tempdb")
                    {
                        checkedListBox_Databases.Items.Add(item, _settings.Databases.Contains(item));
                    }
                }
            }
            else
            {
                foreach (string item in all_Databases)
                {
                    if (item != "tempdb")
                    {
                        checkedListBox_Databases.Items.Add(item, true);
                    }
                }
            }
        }

        /// <summary>
        /// Used by the Back Up All checkbox: it refreshes the list from the server and checks or
        /// unchecks every entry except tempdb.
        /// </summary>
        private void SelectAllDatabases(bool select)
        {
            checkedListBox_Databases.Items.Clear();
            LoadDatabases();
            foreach (string item in all_Databases)
            {
                if (item != "tempdb")
                {
                    checkedListBox_Databases.Items.Add(item, select);
                }
            }
        }

        /// <summary>
        /// Turning Back Up All off also drops the saved names, matching the list that
        /// SelectAllDatabases(false) has just unchecked.
        /// </summary>
        private void Settings_AllDatabases(bool AllDatabases)
        {
            _settings.BackupAll = AllDatabases;
            if (!AllDatabases)
            {
                _settings.Databases = Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// When backUpAll is true, Databases stays empty and the flag alone stands for the full
        /// set; otherwise the checked entries are collected by their displayed text.
        /// </summary>
        private void Settings_SelectingDatabases(bool backUpAll)
        {

            _settings.BackupAll = backUpAll;
            _settings.Databases = Enumerable.Empty<string>();
            if (!backUpAll)
            {
                List<string> items = new List<string>();
                for (int i = 0; i <= this.checkedListBox_Databases.Items.Count - 1; i++)
                {
                    if (this.checkedListBox_Databases.GetItemChecked(i))
                    {
                        items.Add(this.checkedListBox_Databases.Items[i].ToString());
                    }
                }
                _settings.Databases = items;
            }

        }

        /// <summary>
        /// Without a working connection, no database choice can be confirmed, so both the flag and
        /// the names are reset.
        /// </summary>
        private void Settings_NO_SQLConnection()
        {
            _settings.BackupAll = false;
            _settings.Databases = Enumerable.Empty<string>();
        }

        /// <summary>
        /// Connects with the current _settings before listing, so changed server fields must be
        /// copied in first.
        /// </summary>
        private void LoadDatabases()
        {
            funSQLServer.Connect(_settings);
            all_Databases = funSQLServer.GetDatabasesAll(_settings);
        }

        /// <summary>
        /// OpenFileDialog serves as a folder picker: with name validation and the file-exists check
        /// off, the placeholder name can be accepted. Example: accepting it in C:\Backups gives
        /// FileName "C:\Backups\Folder Selection.", and GetDirectoryName returns "C:\Backups".
        /// </summary>
        private void Settings_SearchOutputFolder()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.InitialDirectory = "C:\\";

            openFileDialog.ValidateNames = false;
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = true;
            openFileDialog.FileName = @"Folder Selection.";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // When the folder selection is complete, obtain the path and set
                // the output path textbox and the settings' output path to it.
                String folderPath;
                folderPath = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                textBox_OutputPath.Text = folderPath;
                // OutputPath is written to _settings here, because Settings_SetGeneral does not
                // copy the output path box.
                _settings.OutputPath = folderPath;
            }
            openFileDialog.Dispose();
        }

        /// <summary>
        /// Copies the connection and Azure fields, encrypting the password and Azure connection
        /// string. OutputPath, BackupAll and Databases are set elsewhere.
        /// </summary>
        private void Settings_SetGeneral()
        {
            _settings.Server = textBox_Server.Text;
            _settings.Instance = textBox_Instance.Text;
            _settings.Username = textBox_UserName.Text;
            _settings.Password = funEncrypter.EncryptString_AES(EncryptKey, textBox_Password.Text);

            _settings.AzureConnectionString = funEncrypter.EncryptString_AES(EncryptKey, textBoxAzureConnectionString.Text);
            _settings.AzureContainerName = textBoxAzureContainerName.Text;
            _settings.AzureEnabled = checkBoxAzureEnabled.Checked;
        }

        private void Settings_SetServiceConfig()
        {
            _serviceConfig.FirstRun = dateTimePickerFirstRun.Value;
            _serviceConfig.TimeInterval = maskedTextBoxTimeInterval.Text;
        }

        /// <summary>
        /// A null onSave means the "Control Databases" button, which always refills the list. A
        /// non-null value means Save, which refills only while a control is still disabled, so
        /// checks already made in an enabled list survive for Settings_SelectingDatabases.
        /// </summary>
        private void EnableDatabases(bool enable, bool? onSave)
        {
            if (enable)
            {

                if (funSQLServer.TestConnection(_settings))
                {

                    funSQLServer.Connect(_settings);

                    if (onSave != null)
                    {
                        if (!checkBox_BackupAll.Enabled || !checkedListBox_Databases.Enabled)
                        {
                            checkBox_BackupAll.Enabled = enable;
                            checkedListBox_Databases.Enabled = enable;
                            DisplaySettings_Connected();
                            compareDatabasesToShow();
                        }
                    }
                    else
                    {
                        checkBox_BackupAll.Enabled = enable;
                        checkedListBox_Databases.Enabled = enable;
                        DisplaySettings_Connected();
                        compareDatabasesToShow();
                    }
                }
                else
                {
                    // Here enable is true, so !enable disables both controls after the connection
                    // test fails.
                    checkBox_BackupAll.Enabled = !enable;
                    checkedListBox_Databases.Enabled = !enable;
                    MessageBox.Show("Failed Connection", "Control databases", MessageBoxButtons.OK);
                }

            }
            else
            {
                checkBox_BackupAll.Enabled = enable;
                checkedListBox_Databases.Enabled = enable;
            }
        }

        private void HidePassword(bool hide)
        {
            if (hide)
            {
                textBox_Password.PasswordChar = '*';
            }
            else
            {
                // A zero char turns masking off, so the text shows in plain form.
                textBox_Password.PasswordChar = new char();
            }
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            // The test uses _settings as it stands before this click copies in the typed fields.
            if (funSQLServer.TestConnection(_settings))
            {
                // Copied in first: EnableDatabases can refill the text boxes from _settings.
                Settings_SetGeneral();
                EnableDatabases(true, true);
                // Read after EnableDatabases so that any list rebuilt from the server is captured.
                Settings_SelectingDatabases(checkBox_BackupAll.Checked);
            }
            else
            {
                Settings_SetGeneral();
                Settings_NO_SQLConnection();
            }
            // Written only here; other handlers change _settings in memory alone.
            funSettings.SaveSettings(_settings);

            Settings_SetServiceConfig();
            funServiceConfig.SaveServiceConfig(_serviceConfig);



            MessageBox.Show("Saved settings", "Saved", MessageBoxButtons.OK);
            // Masks the field again after Change Password unmasked it.
            HidePassword(true);
        }

        private void checkedListBox_Databases_ItemCheck(object sender, ItemCheckEventArgs e)
        {
        }

        private void checkBox_BackupAll_CheckedChanged(object sender, EventArgs e)
        {
            SelectAllDatabases(checkBox_BackupAll.Checked);
            Settings_AllDatabases(checkBox_BackupAll.Checked);
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            Settings_SearchOutputFolder();
        }

        /// <summary>
        /// Copies the typed fields into _settings first, so the test uses what is on screen;
        /// nothing is saved to disk.
        /// </summary>
        private void button_TestConnection_Click(object sender, EventArgs e)
        {
            Settings_SetGeneral();
            if (funSQLServer.TestConnection(_settings))
            {
                MessageBox.Show("Succesful Connection", "Test Connection", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show("Failed Connection", "Test Connection", MessageBoxButtons.OK);
            }
        }

        private void buttonSelectDataBases_Click(object sender, EventArgs e)
        {
            EnableDatabases(true, null);
        }

        private void label_ChangePassword_Click(object sender, EventArgs e)
        {
            // Clears the box and unmasks it so the new password is visible while typed; Save masks
            // it again.
            textBox_Password.Text = string.Empty;
            HidePassword(false);
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Closes without saving, so in-memory edits to _settings and _serviceConfig are
            // dropped with the form.
            Close();
        }
    }
}
