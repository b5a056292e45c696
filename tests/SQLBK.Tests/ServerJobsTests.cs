using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _001_SQLBK.Classes;
using Newtonsoft.Json.Linq;
using RSLink.SQLBK;
using SqlServerStandIn;
using Xunit;

namespace SQLBK.Tests
{
    /// <summary>
    /// The jobs that need a server, against the SQL Server stand-in on a free port, found as
    /// 127.0.0.1\SQLEXPRESS through its browser.
    /// </summary>
    public class ServerJobsTests : WindowTests
    {
        static readonly string Data = Path.Combine(Path.GetTempPath(), "sqlbk-standin-data");
        static readonly string[] Databases = { "master", "model", "msdb", "Sales", "Stock" };
        /// <summary>
        /// A static initializer, so every test shares one server. Port 0 lets the listener take any
        /// free port, which is read back through Port.
        /// </summary>
        static readonly Server StandIn = StartStandIn();

        static Server StartStandIn()
        {
            Directory.CreateDirectory(Data);
            // Each file holds "database NAME", which is the exact content a backup of that
            // database must have.
            foreach (string name in Databases) File.WriteAllText(Path.Combine(Data, name + ".mdf"), "database " + name);
            // The semicolon in the password must reach the server as part of it, not end it
            var server = new Server(0, "SQLEXPRESS", "sa", "sec;ret", Data);
            server.Start();
            return server;
        }

        /// <summary>Settings as a save stores them, the password encrypted with the window's key.</summary>
        static Settings Saved(string password, bool backupAll, params string[] databases)
        {
            // Reading StandIn forces the static initializer to run, so the server is listening
            // before any settings point at it.
            Assert.NotNull(StandIn);
            var settings = new Settings
            {
                Server = "127.0.0.1",
                Instance = "SQLEXPRESS",
                Username = "sa",
                Password = new Fun_Encrypter().EncryptString_AES("YOUR-32-CHARACTER-ENCRYPTION-KEY", password),
                OutputPath = Path.Combine(Path.GetTempPath(), "sqlbk-backups"),
                BackupAll = backupAll,
                Databases = databases
            };
            // Written to the settings file, so the next Start loads these values.
            Assert.True(new Fun_Settings().SaveSettings(settings));
            return settings;
        }

        static string[] Items(CheckedListBox list) => list.Items.Cast<string>().ToArray();
        static string[] Ticked(CheckedListBox list) => list.CheckedItems.Cast<string>().ToArray();
        static string Click(Form form, string button) => Ui.Message(() => Ui.Find<Button>(form, button).PerformClick());

        [Fact]
        public void TestConnectionSucceedsOnlyWithTheRightPassword()
        {
            Assert.NotNull(StandIn);
            Ui.Run(() =>
            {
                var form = Start();
                Ui.Find<TextBox>(form, "textBox_Server").Text = "127.0.0.1";
                Ui.Find<TextBox>(form, "textBox_Instance").Text = "SQLEXPRESS";
                Ui.Find<TextBox>(form, "textBox_UserName").Text = "sa";
                Ui.Find<TextBox>(form, "textBox_Password").Text = "sec;ret";
                Assert.Equal("Succesful Connection", Click(form, "button_TestConnection"));
                Ui.Find<TextBox>(form, "textBox_Password").Text = "Sec;ret";
                Assert.Equal("Failed Connection", Click(form, "button_TestConnection"));
                form.Close();
            });
        }

        [Fact]
        public void ControlDatabasesListsAllButTempdbAndTicksTheSavedOnes()
        {
            Saved("sec;ret", false, "Sales", "Gone");
            Ui.Run(() =>
            {
                var form = Start();
                var list = Ui.Find<CheckedListBox>(form, "checkedListBox_Databases");
                Assert.Null(Click(form, "buttonSelectDataBases"));
                Assert.True(list.Enabled);
                Assert.True(Ui.Find<CheckBox>(form, "checkBox_BackupAll").Enabled);
                Assert.Equal(Databases, Items(list));
                // Only names that were both saved and found on the server are ticked, so the saved
                // "Gone" disappears.
                Assert.Equal(new[] { "Sales" }, Ticked(list));
                form.Close();
            });
        }

        [Fact]
        public void ControlDatabasesWithAWrongPasswordFailsAndKeepsTheListDisabled()
        {
            Saved("wrong", false, "Sales");
            Ui.Run(() =>
            {
                var form = Start();
                Assert.Equal("Failed Connection", Click(form, "buttonSelectDataBases"));
                // After a failed login both the list and backup-all stay disabled.
                Assert.False(Ui.Find<CheckedListBox>(form, "checkedListBox_Databases").Enabled);
                Assert.False(Ui.Find<CheckBox>(form, "checkBox_BackupAll").Enabled);
                form.Close();
            });
        }

        [Fact]
        public void BackUpAllTicksEveryDatabaseAndUntickingEmptiesTheSelection()
        {
            Saved("sec;ret", false, "Sales");
            Ui.Run(() =>
            {
                var form = Start();
                var list = Ui.Find<CheckedListBox>(form, "checkedListBox_Databases");
                var backUpAll = Ui.Find<CheckBox>(form, "checkBox_BackupAll");
                Click(form, "buttonSelectDataBases");
                // Ticking backup-all ticks every database. Unticking it clears them all rather
                // than restoring the earlier Sales tick.
                Assert.Null(Ui.Message(() => backUpAll.Checked = true));
                Assert.Equal(Databases, Ticked(list));
                Assert.Null(Ui.Message(() => backUpAll.Checked = false));
                Assert.Empty(Ticked(list));
                Assert.Equal("Saved settings", Click(form, "button_Save"));
                form.Close();
            });
            JObject saved = JObject.Parse(File.ReadAllText(SettingsFile));
            Assert.False((bool)saved["BackupAll"]);
            // The save reflects the unticked state: BackupAll false and an empty Databases array.
            Assert.Empty(saved["Databases"]);
        }

        [Fact]
        public void SaveKeepsTheTickedDatabasesAfterAGoodConnectionAndNoneAfterAFailedOne()
        {
            Saved("sec;ret", false);
            Ui.Run(() =>
            {
                var form = Start();
                Click(form, "buttonSelectDataBases");
                var list = Ui.Find<CheckedListBox>(form, "checkedListBox_Databases");
                list.SetItemChecked(list.Items.IndexOf("Stock"), true);
                Assert.Equal("Saved settings", Click(form, "button_Save"));
                form.Close();
            });
            Assert.Equal(new[] { "Stock" }, JObject.Parse(File.ReadAllText(SettingsFile))["Databases"].ToObject<string[]>());

            // Here the login fails, so the saved BackupAll true and Sales are not kept: the next
            // save writes false and an empty list.
            Saved("wrong", true, "Sales");
            Ui.Run(() =>
            {
                var form = Start();
                Assert.Equal("Saved settings", Click(form, "button_Save"));
                form.Close();
            });
            JObject saved = JObject.Parse(File.ReadAllText(SettingsFile));
            Assert.False((bool)saved["BackupAll"]);
            Assert.Empty(saved["Databases"]);

            // An edit saved while the database list is still disabled is kept
            Saved("sec;ret", false);
            Ui.Run(() =>
            {
                var form = Start();
                Ui.Find<TextBox>(form, "textBox_Server").Text = "localhost";
                Assert.Equal("Saved settings", Click(form, "button_Save"));
                form.Close();
            });
            // Fields that need no connection, such as the server name, still reach the file.
            Assert.Equal("localhost", (string)JObject.Parse(File.ReadAllText(SettingsFile))["Server"]);
        }

        [Fact]
        public void BackUpWritesOneFileForEachSelectedDatabaseButTempdbIntoAMadeFolder()
        {
            // tempdb is saved as selected but must never be backed up.
            Settings settings = Saved("sec;ret", false, "Sales", "tempdb");
            // An ordinal sort puts upper case before lower case, so the full set reads
            // Sales,Stock,master,model,msdb.
            string Backups() => string.Join(",", Directory.GetFiles(settings.OutputPath).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            // The output folder is removed first, so the backup has to create it.
            if (Directory.Exists(settings.OutputPath)) Directory.Delete(settings.OutputPath, true);
            try
            {
                Ui.Run(() =>
                {
                    var backup = new Fun_SQLServer();
                    backup.Connect(settings);
                    Assert.Equal("Backup completed successfully.", Ui.Message(() => backup.BackUpDatabases(settings)));
                    Assert.Equal("Sales.bak", Backups());
                    Assert.Equal("database Sales", File.ReadAllText(Path.Combine(settings.OutputPath, "Sales.bak")));

                    settings.BackupAll = true;
                    Assert.Equal("Backup completed successfully.", Ui.Message(() => backup.BackUpDatabases(settings)));
                    // With BackupAll set, the saved selection is ignored and every database except
                    // tempdb is written.
                    Assert.Equal("Sales.bak,Stock.bak,master.bak,model.bak,msdb.bak", Backups());

                    // A failed backup, a failed listing or no connection is not reported as success
                    string Failed()
                    {
                        string message = Ui.Message(() => backup.BackUpDatabases(settings));
                        Assert.DoesNotContain("Backup completed successfully.", message);
                        // completedTask must also stay false whenever the run fails.
                        Assert.False(backup.completedTask);
                        return message;
                    }
                    File.Delete(Path.Combine(settings.OutputPath, "Stock.bak"));
                    Directory.CreateDirectory(Path.Combine(settings.OutputPath, "Stock.bak"));
                    Assert.StartsWith("Error: Cannot open backup device", Failed());
                    backup.Connect(Saved("wrong", true));
                    Assert.StartsWith("Error: Login failed for user 'sa'.", Failed());
                    // Empty settings name no server. Only the absence of a success message is
                    // checked.
                    backup.Connect(new Settings());
                    Failed();
                });
            }
            finally
            {
                // The backup runs created this folder, so it exists to be deleted.
                Directory.Delete(settings.OutputPath, true);
            }
        }
    }
}
