/*
 * Drives the configuration window with no server behind it and checks what it shows and what it
 * leaves in the settings and schedule files. Each test opens the window through the inherited
 * Start, sets or reads controls looked up by their names, and closes it. Where saved state
 * matters, a second Start reads back what the first one wrote.
 */
using System;
using System.IO;
using System.Windows.Forms;
using _001_SQLBK;
using _001_SQLBK.Classes;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SQLBK.Tests
{
    /// <summary>
    /// The Config window's jobs without a server.
    /// </summary>
    public class ConfigFormTests : WindowTests
    {

        [Fact]
        public void FirstStartWritesTheDefaultsAndShowsThem()
        {
            Ui.Run(() =>
            {
                var form = Start();
                // Each tab page is looked up by its control name and mapped to its caption, so
                // both the captions and their order are checked.
                Assert.Equal(new[] { "SQL Server", "Azure", "Service" }, Array.ConvertAll(new[] { "tabPageSQLServer", "tabPageAzure", "tabPageService" }, n => Ui.Find<TabPage>(form, n).Text));
                // On a first start the stored password is an empty string, not the ciphertext of
                // one.
                Assert.Equal("", (string)JObject.Parse(File.ReadAllText(SettingsFile))["Password"]);
                Assert.True(File.Exists(ServiceConfigFile));
                Assert.Equal("", Ui.Find<TextBox>(form, "textBox_Password").Text);
                // Backup-all stays disabled until a database list has been fetched from a server,
                // as ServerJobsTests shows.
                Assert.False(Ui.Find<CheckBox>(form, "checkBox_BackupAll").Enabled);
                // The first run defaults to the moment the schedule is created. The five-minute
                // window allows for elapsed time.
                Assert.InRange(Ui.Find<DateTimePicker>(form, "dateTimePickerFirstRun").Value, DateTime.Now.AddMinutes(-5), DateTime.Now);
                form.Close();
            });
        }

        [Fact]
        public void SavedSettingsAndScheduleComeBackOnTheNextStart()
        {
            var firstRun = new DateTime(2027, 1, 2, 3, 4, 0);
            Ui.Run(() =>
            {
                var form = Start();
                Ui.Find<TextBox>(form, "textBox_Server").Text = "db.example";
                Ui.Find<TextBox>(form, "textBox_Password").Text = "s3cret";
                Ui.Find<TextBox>(form, "textBoxAzureConnectionString").Text = "AccountName=backups";
                Ui.Find<DateTimePicker>(form, "dateTimePickerFirstRun").Value = firstRun;
                // The mask supplies the colon, so the digits 0130 come back as 01:30 after a
                // reload.
                Ui.Find<MaskedTextBox>(form, "maskedTextBoxTimeInterval").Text = "0130";
                Assert.Equal("Saved settings", Ui.Message(() => Ui.Find<Button>(form, "button_Save").PerformClick()));
                form.Close();
            });
            JObject saved = JObject.Parse(File.ReadAllText(SettingsFile));
            // The password and the Azure connection string must not be stored in plain text. The
            // reload below proves that they decrypt back to what was typed.
            Assert.NotEqual("s3cret", (string)saved["Password"]);
            Assert.NotEqual("AccountName=backups", (string)saved["AzureConnectionString"]);
            Ui.Run(() =>
            {
                var form = Start();
                Assert.Equal("db.example", Ui.Find<TextBox>(form, "textBox_Server").Text);
                var password = Ui.Find<TextBox>(form, "textBox_Password");
                Assert.Equal("s3cret", password.Text);
                // After the reload the password is masked again with '*'.
                Assert.Equal('*', password.PasswordChar);
                Assert.Equal("AccountName=backups", Ui.Find<TextBox>(form, "textBoxAzureConnectionString").Text);
                Assert.Equal(firstRun, Ui.Find<DateTimePicker>(form, "dateTimePickerFirstRun").Value);
                Assert.Equal("01:30", Ui.Find<MaskedTextBox>(form, "maskedTextBoxTimeInterval").Text);
                form.Close();
            });
        }

        [Fact]
        public void SearchTakesTheFolderOfTheChosenFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sqlbk-search");
            Directory.CreateDirectory(folder);
            Ui.Run(() =>
            {
                var form = Start();
                Ui.Answer(() => Ui.Find<Button>(form, "button_Search").PerformClick(), dialog =>
                {
                    foreach (Control control in dialog.Controls)
                    {
                        // The dialog's file-name box holds the text "Folder Selection.". Putting
                        // the test folder in front of it makes the chosen path lie in that folder,
                        // and the window is expected to keep only the folder.
                        if (control.Text == "Folder Selection.") control.Text = Path.Combine(folder, "Folder Selection.");
                    }
                    foreach (Control control in dialog.Controls)
                    {
                        if (control.Text == "Open") ((Button)control).PerformClick();
                    }
                    return null;
                });
                Assert.Equal(folder, Ui.Find<TextBox>(form, "textBox_OutputPath").Text);
                form.Close();
            });
        }

        [Fact]
        public void ChangePasswordEmptiesTheBoxAndUnmasksIt()
        {
            Ui.Run(() =>
            {
                var form = Start();
                var password = Ui.Find<TextBox>(form, "textBox_Password");
                password.Text = "old";
                Ui.Click(Ui.Find<Label>(form, "label_ChangePassword"));
                Assert.Equal("", password.Text);
                // After a change request the box starts empty and shows plain text, since '\0'
                // means no mask character.
                Assert.Equal('\0', password.PasswordChar);
                form.Close();
            });
        }

        [Fact]
        public void CancelClosesTheWindow()
        {
            Ui.Run(() =>
            {
                var form = Start();
                Ui.Find<Button>(form, "button_Cancel").PerformClick();
                // Cancel must dispose of the form, not just hide it.
                Assert.True(form.IsDisposed);
            });
        }
    }
}
