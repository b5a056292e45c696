/*
 * Connects to a SQL Server instance with a decrypted stored password, lists its databases and
 * writes a .bak file for each selected one into the output folder. Connect must run first: it sets
 * the shared sqlConnection that GetDatabasesAll and BackupDatabase each open and close again.
 * BackUpDatabases drives the run, and failedTask, set by either helper on error, decides whether
 * it ends with the success message and completedTask. TestConnection builds its own connection and
 * uses no shared state.
 */
using RSLink.SQLBK;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace _001_SQLBK.Classes
{
    internal class Fun_SQLServer
    {
        Fun_Encrypter funEncrypter = new Fun_Encrypter();
        /// <summary>
        /// Passed to DecryptString_AES for the stored password, so its UTF-8 length must be a valid
        /// AES key size.
        /// </summary>
        private string key = "YOUR-32-CHARACTER-ENCRYPTION-KEY";

        private SqlConnection sqlConnection;
        private string connectionString = string.Empty;

        private List<string> l_Databases = new List<string>();
        public bool completedTask;
        // Set when the listing or a backup fails, so that BackUpDatabases does not report success
        private bool failedTask;
        public static int bkPercentage;
        /// <summary>
        /// Static, so shared by every instance; it holds the database BackUpDatabases is currently
        /// working on.
        /// </summary>
        public static string databaseName;
        public void Connect(Settings settings)
        {
            // Without a user name or password no connection is made, and the later Open call in
            // GetDatabasesAll fails on the null field.
            if (string.IsNullOrEmpty(settings.Username) || string.IsNullOrEmpty(settings.Password))
            {
                sqlConnection = null;
                return;
            }
            // The data source joins server and instance with a backslash, e.g. SRV and SQLEXPRESS
            // give SRV\SQLEXPRESS; the password is decrypted here and the server certificate is
            // accepted without validation.
            string connectionStringWithInstance = new SqlConnectionStringBuilder { DataSource = settings.Server + @"\" + settings.Instance, UserID = settings.Username, Password = funEncrypter.DecryptString_AES(key, settings.Password), TrustServerCertificate = true }.ConnectionString;

            sqlConnection = new SqlConnection(connectionStringWithInstance);
        }


        public List<string> GetDatabasesAll(Settings settings)
        {
            // The list is a field reused by every call, so callers get the same instance back and
            // a later call clears it.
            l_Databases.Clear(); // Clear existing list before populating

            try
            {

                sqlConnection.Open();

                string query = "SELECT name FROM sys.databases";
                SqlCommand command = new SqlCommand(query, sqlConnection);
                SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    l_Databases.Add(reader["name"].ToString());
                }
            }
            catch (Exception ex)
            {
                // On any failure, including a null connection, the error is shown and the partial
                // or empty list is still returned.
                failedTask = true;
                MessageBox.Show("Error: " + ex.Message);
            }
            finally
            {
                // Close the connection; Connect leaves none without a user name or password
                sqlConnection?.Close();
            }
            return l_Databases;
        }

        public void BackUpDatabases(Settings _settings)
        {
            // Reset before listing, because GetDatabasesAll may set it when the listing fails.
            failedTask = false;
            List<string> l_Databases = GetDatabasesAll(_settings);
            completedTask = false;
            foreach (string database in l_Databases)
            {
                // check to back up all databases or specific databases
                if (_settings.BackupAll || _settings.Databases.Contains(database))
                {
                    Console.WriteLine("Attempting to backup database: {0}", database);
                    databaseName = database;
                }
                else
                {
                    Console.WriteLine("Skipping: {0}", database);
                    continue;
                }
                // Checked after the selection test, so a selected tempdb still becomes
                // databaseName before it is skipped.
                if (database == "tempdb")
                {
                    Console.WriteLine("Backup operations are not permitted on this database.");
                    continue;
                }
                else
                {
                    // Ensure the output path exists
                    if (!Directory.Exists(_settings.OutputPath))
                    {
                        Directory.CreateDirectory(_settings.OutputPath);
                    }

                    // Generate the backup file name
                    string backupFileName = $"{database}.bak";
                    // Each database writes to its name plus .bak in the output folder, e.g. master
                    // goes to master.bak there.
                    string backupFilePath = Path.Combine(_settings.OutputPath, backupFileName);

                    // Perform the backup
                    BackupDatabase(database, backupFilePath);

                    // Printed even when BackupDatabase failed; a failure shows only through
                    // failedTask.
                    Console.WriteLine($"Backup was saved to the following location:\n{backupFilePath}");
                }
            }
            // The errors have been shown; a failed run is neither reported nor flagged as completed
            if (failedTask) return;

            // Show message
            MessageBox.Show("Backup completed successfully.");

            // Set the completed task flag
            completedTask = true;
        }

        public void BackupDatabase(string databaseName, string destinationPath)
        {
            // SQL query to create a backup
            string backupQuery = "BACKUP DATABASE @databaseName TO DISK = @destinationPath";

            try
            {
                // The shared connection is opened and closed again for each database.
                sqlConnection.Open();
                // Execute the backup query
                SqlCommand backupCommand = new SqlCommand(backupQuery, sqlConnection);
                // Both values are bound as parameters; a null becomes DBNull.
                backupCommand.Parameters.AddWithValue("@databaseName", (object)databaseName ?? DBNull.Value);
                backupCommand.Parameters.AddWithValue("@destinationPath", (object)destinationPath ?? DBNull.Value);
                backupCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                failedTask = true;
                MessageBox.Show("Error: " + ex.Message);
            }
            finally
            {
                // Close the connection
                sqlConnection.Close();
            }
        }

        public bool TestConnection(Settings _settings)
        {
            try
            {

                // Uses its own local connection, not the field set by Connect, and this builder
                // does not set TrustServerCertificate.
                using (var sqlConnection = new SqlConnection(new SqlConnectionStringBuilder { DataSource = _settings.Server + "\\" + _settings.Instance, UserID = _settings.Username, Password = funEncrypter.DecryptString_AES(key, _settings.Password) }.ConnectionString))
                {
                    string cmdText = "select 1";
                    Console.WriteLine("Executing: {0}", cmdText);

                    var command = new SqlCommand(cmdText, sqlConnection);
                    sqlConnection.Open();
                    Console.WriteLine("SQL Connection successful.");
                    command.ExecuteScalar();
                    Console.WriteLine("SQL Query execution successful.");

                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failure: {0}", ex.Message);
                // Any failure, including a password that cannot be decrypted, is logged and
                // returns false.
                return false;
            }
        }
    }
}
