/*
 * Tests a SQL Server login against server\instance with the decrypted stored password, and keeps
 * static progress state: the last reported percentage and a database name, both shared by every
 * instance.
 */
using RSLink.SQLBK;
using System;
using System.Data.SqlClient;

namespace _001_SQLBK.Classes
{
    internal class Fun_SQLServer_BK
    {
        Fun_Encrypter funEncrypter = new Fun_Encrypter();
        /// <summary>
        /// Must match the key used to encrypt the stored password, since TestConnection decrypts it
        /// with this value.
        /// </summary>
        private string key = "YOUR-32-CHARACTER-ENCRYPTION-KEY";
        public bool completedTask;
        public void Connect(Settings _settings)
        {
        }
        public void BackUpDatabases(Settings _settings)
        {

        }

        public static int bkPercentage;
        public static string databaseName;
        /// <summary>
        /// Stores the percentage in the static bkPercentage, so the latest value can be read
        /// without an instance, and logs it with the message, e.g. 50 and "done" print "50% -
        /// done".
        /// </summary>
        private static void CompletionCallback(int i, string s)
        {
            bkPercentage = i;
            Console.WriteLine("{0}% - {1}", i, s);
        }

        private static void ErrorCallback(SqlError sqlError)
        {
            Console.WriteLine(sqlError.Message);
        }

        /// <summary>
        /// Opens a fresh connection and runs select 1; true means both the login and a query
        /// worked, and any exception, including a failed decryption, gives false.
        /// </summary>
        public bool TestConnection(Settings _settings)
        {
            try
            {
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
                return false;
            }
        }
    }
}
